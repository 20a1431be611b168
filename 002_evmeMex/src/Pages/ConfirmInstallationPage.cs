/*
 * Drives the confirmation step of the installer: on initialization it reads the backup choice, may
 * lock backup to skipped, subscribes to the engine's plan events and asks the engine to plan an
 * action chosen from the current intent. When the engine reports that planning is complete, a flag
 * is set on the main thread, and that flag enables the Install command. Install writes the backup
 * choice back to an engine variable and moves to the progress page. Dispose removes the two
 * handlers that initialization adds, so it pairs with OnInitializeAsync.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using evmeMex.Core;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Data.SqlClient;
using Microsoft.VisualStudio.Threading;
using WixToolset.BootstrapperApplicationApi;

namespace evmeMex.Pages
{
    internal partial class ConfirmInstallationPage : Page, IDisposable
    {
        /// <summary>
        /// Bound to the backup option and kept in step with the numeric SkipBackup engine variable,
        /// which is read at initialization and written on install.
        /// </summary>
        [ObservableProperty]
        private bool _skipBackup;

        /// <summary>
        /// Turned off only when the SQL login case below forces backup to be skipped, so the user
        /// cannot turn it back on.
        /// </summary>
        [ObservableProperty]
        private bool _canToggleBackup = true;

        /// <summary>
        /// Acts as InstallCommand's CanExecute, and the attribute re-queries that command on every
        /// change, so Install stays disabled until planning reports completion.
        /// </summary>
        [ObservableProperty]
        [NotifyCanExecuteChangedFor(nameof(InstallCommand))]
        private bool _planSuccessfullyCompleted;

        public ConfirmInstallationPage(IBootstrapperControl baControl, IMessenger messenger, JoinableTaskFactory joinableTaskFactory)
            : base(baControl, messenger, joinableTaskFactory)
        {
        }

        public bool IsFirstInstall => BAControl.Intent == Intent.FirstInstall;
        public bool IsUpdating => BAControl.Intent == Intent.VersionChange;

        /// <summary>
        /// Fills the localized template with the installed version as {0} and the bundle version as
        /// {1}, and is re-announced on language change so the new template is used.
        /// </summary>
        public string UpdateText => string.Format(Application.Current.FindResource("UpdateToVersion") as string,
                BAControl.InstalledDisplayVersion, BAControl.BundleDisplayVersion);

        [RelayCommand(CanExecute = nameof(PlanSuccessfullyCompleted))]
        private void Install()
        {
            // Stored as 1 or 0; OnInitializeAsync reads it back treating any nonzero value as
            // skip.
            BAControl.Engine.SetVariableNumeric("SkipBackup", SkipBackup ? 1 : 0);

            if (BAControl.Intent == Intent.FirstInstall)
                NavigateTo<ProgressPage>(4);
            else
                NavigateTo<ProgressPage>(-1);
        }

        /// <summary>
        /// Going back is offered only for a first install, since the command's CanExecute is
        /// IsFirstInstall.
        /// </summary>
        [RelayCommand(CanExecute = nameof(IsFirstInstall))]
        private void PreviousPage()
        {
            NavigateTo<HttpsConfigurationPage>(3);
        }

        protected override Task OnInitializeAsync()
        {
            // Any nonzero value means skip, so a previously saved choice is restored.
            SkipBackup = BAControl.Engine.GetVariableNumeric("SkipBackup") != 0;

            var serviceAccountUser = BAControl.Engine.GetVariableString("BundleVar_ServiceAccountUser");
            // Only custom service accounts are checked: an empty value or one starting with NT
            // SERVICE\ (any case) leaves the backup option as read.
            if (!String.IsNullOrEmpty(serviceAccountUser) && !serviceAccountUser.StartsWith(@"NT SERVICE\", StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    // The builder throws on a string it cannot parse, and the catch below then
                    // leaves the backup settings unchanged.
                    var csb = new SqlConnectionStringBuilder(BAControl.Engine.GetVariableString("SqlUserConnectionString"));
                    var isUsingWindowsAuth = csb.IntegratedSecurity;
                    if (!isUsingWindowsAuth)
                    {
                        // It's SQL Login credentials, and the service account user might not have permission to open a connection with
                        // the saved SQL login. The backup generally won't be necessary anyway, so force it to be skipped.
                        CanToggleBackup = false;
                        SkipBackup = true;
                    }
                }
                catch
                {
                    // Can't parse the SQL connection string because it has a custom provider.
                }
            }

            // Subscribed before Plan is called so that completion is not missed; Dispose removes
            // both handlers.
            BAControl.PlanComplete += OnPlanComplete;
            BAControl.PlanPackageComplete += OnPlanPackageComplete;

            // Maps intent to launch action: first install and version change both plan Install,
            // with version change also setting IsUpdating to 1 first; any other intent throws.
            switch (BAControl.Intent)
            {
                case Intent.FirstInstall:
                    BAControl.Engine.Plan(LaunchAction.Install);
                    break;
                case Intent.VersionChange:
                    BAControl.Engine.SetVariableNumeric("IsUpdating", 1);
                    BAControl.Engine.Plan(LaunchAction.Install);
                    break;
                case Intent.Uninstall:
                    BAControl.Engine.Plan(LaunchAction.Uninstall);
                    break;
                case Intent.ChangeSettings:
                    BAControl.Engine.Plan(LaunchAction.Modify);
                    break;
                case Intent.Repair:
                    BAControl.Engine.Plan(LaunchAction.Repair);
                    break;
                default:
                    throw new NotSupportedException($"Unsupported intent: {BAControl.Intent}");
            }

            return Task.CompletedTask;
        }

        private void OnPlanPackageComplete(object sender, PlanPackageCompleteEventArgs e)
        {
            // Diagnostic only: logs each package's result, ID, requested state and status.
            BAControl.Engine.Log(LogLevel.Standard, $"PlanPackageComplete, R: {e.HResult}, P: {e.PackageId}, Req: {e.Requested} S: {e.Status}");
        }

        private void OnPlanComplete(object sender, PlanCompleteEventArgs e)
        {
            // Run blocks the raising thread until the flag has been set on the main thread, where
            // the property change and the Install command's re-query happen.
            JoinableTaskFactory.Run(async () =>
            {
                await JoinableTaskFactory.SwitchToMainThreadAsync();
                PlanSuccessfullyCompleted = true;
            });
        }

        protected override Task OnLanguageChangedAsync()
        {
            // Forces bindings to re-read UpdateText, which looks up its template in the current
            // resources.
            OnPropertyChanged(nameof(UpdateText));
            return Task.CompletedTask;
        }

        public void Dispose()
        {
            // Detaches from BAControl so its events no longer reach this page.
            BAControl.PlanComplete -= OnPlanComplete;
            BAControl.PlanPackageComplete -= OnPlanPackageComplete;
        }
    }
}
