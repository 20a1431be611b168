/*
 * Holds the state of the license step. It tracks two consent checkboxes, and Next stays disabled
 * until both are ticked. It also picks the EULA PDF to show for the current UI language, both at
 * construction and whenever a language-change message arrives.
 */
using evmeMex.Core;
using static evmeMex.UI.Messages;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.VisualStudio.Threading;
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;

namespace evmeMex.Pages
{
    internal partial class LicensePage : Page
    {
        public LicensePage(IBootstrapperControl baControl, IMessenger messenger, JoinableTaskFactory joinableTaskFactory)
            : base(baControl, messenger, joinableTaskFactory)
        {
            this.RefreshURIFromCurrentUICulture();
        }

        /// <summary>
        /// NotifyPropertyChangedFor raises a change for NextPageEnabled as well, so bindings to the
        /// derived property refresh whenever either checkbox flips.
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(NextPageEnabled))]
        private bool agreeToLicense;

        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(NextPageEnabled))]
        private bool agreeToGdpr;

        public bool NextPageEnabled => AgreeToLicense && AgreeToGdpr;

        [ObservableProperty]
        private Uri _EULAFilePath;

        [RelayCommand]
        private void NextPage()
        {
            NavigateTo<InstallLocationPage>(step: 1);
        }

        [RelayCommand]
        private void Close()
        {
            Messenger.Send(new CloseRequest());
        }

        /// <summary>
        /// Called through the base page's LanguageChangedMessage handler, so the EULA document
        /// follows the newly selected language.
        /// </summary>
        protected override Task OnLanguageChangedAsync()
        {
            this.RefreshURIFromCurrentUICulture();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Looks in an EULA folder beside the executing assembly for eula-&lt;two-letter
        /// language&gt;.pdf. For example, a ru-RU UI culture gives "ru" and so eula-ru.pdf. If that
        /// file does not exist, the path to eula-en.pdf is used instead.
        /// </summary>
        private void RefreshURIFromCurrentUICulture()
        {
            string EULAPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "EULA");
            string russanEulaFilePath = Path.Combine(EULAPath, "eula-" + System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName + ".pdf");

            if (russanEulaFilePath is not null)
            {
                var eulaFile = new FileInfo(russanEulaFilePath);

                if (eulaFile is not null && eulaFile.Exists)
                {
                    this.EULAFilePath = new Uri(russanEulaFilePath);
                    return;
                }
            }
            // This fallback path is not checked for existence.
            this.EULAFilePath = new Uri(Path.Combine(EULAPath, "eula-en.pdf"));
        }
    }
}
