/*
 * Drives the installer's main window. It tracks the page on screen and the sidebar step, handles
 * navigation and close messages from the messenger, switches the UI language, and packs log files
 * into a zip the user chooses. A navigation message is handled synchronously through the
 * JoinableTaskFactory: the old page is disposed, CurrentPage is set on the main thread, and its
 * OpenAsync is awaited before the step changes. CurrentPage determines IsClosingEnabled, which in
 * turn gates the close command. Dispose releases the current page and undoes the messenger
 * registration made in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using evmeMex.Core;
using evmeMex.Pages;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.VisualStudio.Threading;

namespace evmeMex.UI;

internal sealed partial class MainWindowViewModel : ObservableObject, IRecipient<Messages.NavigationRequestedMessage>, IRecipient<Messages.CloseRequest>, IDisposable
{
    private readonly IBootstrapperControl _baControl;
    private readonly IMessenger  _messenger;
    private readonly JoinableTaskFactory _jtf;
    private readonly ILogCollector _logCollector;

    /// <summary>
    /// Changing the page re-raises IsClosingEnabled and re-queries CloseCommand, since both depend
    /// on the page's CanCloseApplication.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsClosingEnabled))]
    [NotifyCanExecuteChangedFor(nameof(CloseCommand))]
    public partial IPage? CurrentPage { get; set; }

    /// <summary>
    /// A negative step hides the step bar. For example, -1 makes DisplayStepBar false, while 0 or
    /// more shows it.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(DisplayStepBar))]
    public partial int SideBarStep { get; set; }

    [ObservableProperty]
    public partial ObservableCollection<LanguageTuple> SupportedLanguages { get; [MemberNotNull(nameof(SupportedLanguages))] set; } =
        [
            new ("English", new CultureInfo("en")),
            new ("Polish", new CultureInfo("pl")),
            new ("German", new CultureInfo("de")),
            new ("Dutch", new CultureInfo("nl")),
            new ("Spanish", new CultureInfo("es")),
            new ("French", new CultureInfo("fr")),
            new ("Italian", new CultureInfo("it")),
            new ("Czech", new CultureInfo("cs")),
        ];

    /// <summary>
    /// This stays the choice when the current culture's two-letter name matches no entry in
    /// SupportedLanguages.
    /// </summary>
    [ObservableProperty]
    public partial LanguageTuple SelectedLanguage { get; [MemberNotNull(nameof(SelectedLanguage))]  set; } = new ("English", new CultureInfo("en"));

    public MainWindowViewModel(IBootstrapperControl baControl, IMessenger messenger, JoinableTaskFactory jtf, ILogCollector logCollector)
    {
        this._baControl = baControl ?? throw new ArgumentNullException(nameof(baControl));
        this._messenger = messenger ?? throw new ArgumentNullException(nameof(messenger));
        this._jtf = jtf ?? throw new ArgumentNullException(nameof(jtf));
        this._logCollector = logCollector ?? throw new ArgumentNullException(nameof(logCollector));

        // Registers for both message types this class receives; UnregisterAll in Dispose removes
        // the registration.
        messenger.RegisterAll(this);

        // Matches only on the two-letter language name, so a culture such as de-AT selects German.
        // A culture not in the list leaves English selected.
        var currentLanguage = this.SupportedLanguages.FirstOrDefault(l => l.Culture.TwoLetterISOLanguageName.Equals(CultureInfo.CurrentCulture.TwoLetterISOLanguageName));
        if (currentLanguage is not null)
            this.SelectedLanguage = currentLanguage;
    }

    public string BundleName => this._baControl.Engine.GetVariableString("WixBundleName");

    public string WindowTitle => this.BundleName + " Installer";

    public bool IsClosingEnabled => this.CurrentPage is not null && this.CurrentPage.CanCloseApplication;

    public bool DisplayStepBar => SideBarStep >= 0;
    
    [RelayCommand]
    private async Task OpenLogsAsync()
    {
        // Logs are copied into a fresh, randomly named temp folder, and the zip is built from
        // those copies.
        var tempFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));

        foreach (var file in this._logCollector.LogFiles)
        {
            if (!file.Exists)
                continue;

            var tempPath = Path.Combine(tempFolder.FullName, file.Name);

            // FileShare.Write allows the file to be opened while another process still has it open
            // for writing.
            await using var inStream = new FileStream(file.FullName, FileMode.Open, FileAccess.Read, FileShare.Write);
            await using var outStream = File.Create(tempPath);
            await inStream.CopyToAsync(outStream).ConfigureAwait(false);
            await outStream.FlushAsync();
        }

        // The save dialog is created and shown on the UI thread.
        await this._jtf.SwitchToMainThreadAsync();
        var saveFileDialog = new Microsoft.Win32.SaveFileDialog
        {
            AddExtension = true,
            DefaultExt = ".zip",
            DefaultDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
            InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
            FileName = $"{this.BundleName} Logs {DateTime.Now:yyyy-MM-dd HH-mm-ss}.zip",
            Title = "Save all relevant logs to...",
            ValidateNames = true,
            Filter = "Zip files (*.zip)|*.zip|All files (*.*)|*.*",
        };
        var dialogResult = saveFileDialog.ShowDialog(Application.Current.MainWindow);
        // FileName is read even when the dialog is cancelled, but the zip is written only when
        // ShowDialog returned true.
        var zipFile = new FileInfo(saveFileDialog.FileName);

        // Moves back to a thread-pool thread for compression and cleanup.
        await TaskScheduler.Default;
        if (dialogResult is true && zipFile != null)
        {
            await System.IO.Compression.ZipFile.CreateFromDirectoryAsync(tempFolder.FullName, zipFile.FullName);
        }

        // The temp copies are removed whether the user saved the zip or cancelled.
        Directory.Delete(tempFolder.FullName, true);
    }

    [RelayCommand(CanExecute = nameof(IsClosingEnabled))]
    private async Task CloseAsync()
    {
        await this._baControl.CloseMainWindowAsync().ConfigureAwait(true);
    }

    [RelayCommand]
    private void ExternalClose()
    {
        // Only a progress page reacts to an external close, by running its cancel command with no
        // parameter. Other pages ignore it.
        if (this.CurrentPage is ProgressPage progressPage)
        {
            progressPage.CancelCommand.Execute(null);
        }

    }

    internal async Task NavigateToAsync<TPage>(TPage page) where TPage : IPage
    {
        // CurrentPage raises change notifications, so it is set on the main thread.
        await this._jtf.SwitchToMainThreadAsync();

        // The outgoing page is disposed before it is replaced, and the new page is opened only
        // after it becomes current.
        if (this.CurrentPage is IDisposable disposable)
            disposable.Dispose();
        
        this.CurrentPage = page;
        await this.CurrentPage.OpenAsync();
    }

    public void Receive(Messages.NavigationRequestedMessage message)
    {
        // Run blocks the sender until navigation and OpenAsync finish, so SideBarStep changes only
        // after the new page is open.
        this._jtf.Run(async () => await this.NavigateToAsync(message.Value));
        this.SideBarStep = message.SidebarStep;
    }

    public void Receive(Messages.CloseRequest message)
    {
        // The close is awaited synchronously before the request is answered with true.
        this._jtf.Run(this.CloseAsync);
        message.Reply(true);
    }

    public void Dispose()
    {
        if (this.CurrentPage is IDisposable disposable)
            disposable.Dispose();
        this._messenger.UnregisterAll(this);
    }

    internal void ToggleExpertMode()
    {
        this._jtf.Run(async () =>
        {
            await this._jtf.SwitchToMainThreadAsync();
            // The flag is flipped on the main thread, and Run blocks the caller until the flip is
            // done.
            this._baControl.IsExpertMode = !this._baControl.IsExpertMode;
        });
    }

    partial void OnSelectedLanguageChanged(LanguageTuple oldValue, LanguageTuple newValue)
    {
        // Skipped when there is no previous language.
        if (oldValue is not null)
        {
            var dict = new ResourceDictionary
            {
                Source = new Uri($"/evmeMex;component/Resources/i18n/LanguageDictionary.{oldValue.Culture.TwoLetterISOLanguageName}.xaml", UriKind.RelativeOrAbsolute)
            };
            Application.Current.Resources.MergedDictionaries.Remove(dict);
        }

        // The dictionary URI is built from the two-letter name. For example, pl resolves to
        // LanguageDictionary.pl.xaml in the evmeMex assembly.
        var newDict = new ResourceDictionary
        {
            Source = new Uri($"/evmeMex;component/Resources/i18n/LanguageDictionary.{newValue.Culture.TwoLetterISOLanguageName}.xaml", UriKind.RelativeOrAbsolute)
        };
        Application.Current.Resources.MergedDictionaries.Add(newDict);
        // The UI culture follows the chosen language, and listeners receive its two-letter code
        // through LanguageChangedMessage.
        CultureInfo.CurrentUICulture = newValue.Culture;

        this._messenger.Send(new Messages.LanguageChangedMessage(newValue.Culture.TwoLetterISOLanguageName));
    }
}
