/*
 * Builds one shared set of design-time view models for the installer pages so they can be
 * constructed without a running bootstrapper. The constructor first creates placeholder
 * dependencies: a controller, a messenger, an SMA service factory, a log collector and a joinable
 * task factory. It then builds the pages, filling several of them with sample data. Last comes the
 * main window view model, which shows one of those pages. A static Instance holds the object, and
 * Dispose releases the JoinableTaskContext behind the task factory.
 */
using evmeMex.Core;
using evmeMex.Core.Licensing;
using evmeMex.Pages;
using evmeMex.UI;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.VisualStudio.Threading;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography.X509Certificates;
using WixToolset.BootstrapperApplicationApi;

namespace evmeMex.DesignTime;

/// <summary>
/// Convenient BootstrapperControl and Messenger instances that prevent the designer from failing.
/// Class name should be "DummyVMs" in each project so Designers can initialize it.
/// VM Instances cannot be created in the designer due to the MessageBoxService not existing.
/// </summary>
internal class DummyVMs : IDisposable
{
    public DummyVMs()
    {
        // The controller starts with Intent.VersionChange, and every page below reads intent
        // through this same controller instance.
        BootstrapperControl = new DesigntimeBAControllerDummy
        {
            Intent = Intent.VersionChange
        };
        Messenger = new DummyMessenger();
        SMAServiceFactory = new FakeSMAServiceFactory();
        LogCollector = new DummyLogCollector();
        // The context is kept in a field so Dispose can release it, while the factory built on it
        // is handed to every page and to the license-missing page factory.
        _jtContext = new JoinableTaskContext();
        _jtf = new JoinableTaskFactory(_jtContext);
        // Error arguments built only to feed the ErrorPage constructor further down.
        var error = new ErrorEventArgs(ErrorType.WindowsInstaller, Guid.NewGuid().ToString(), 123, "dummy error", IntPtr.Size, ["additional", "dummy", "data"], Result.Error, Result.None);
        // This one factory instance goes into SqlPage and later builds UpdateLicenseMissingPage,
        // so both share the controller, messenger and task factory.
        var updateLicenseMissingPageFactory = new UpdateLicenseMissingPageFactory(BootstrapperControl, Messenger, _jtf);
        var smaService = new FakeSMAService();
        var locator = new Core.StringLocator();
        var errorPageFactory = new DummyErrorPageFactory();
        // SetCurrentStackTrace fills in a stack trace on an exception that is never thrown, so
        // ErrorPage has a trace to show.
        Exception exception = ExceptionDispatchInfo.SetCurrentStackTrace(new Exception("This is a dummy exception for testing purposes. It should not be shown to the user, but it is here to test the error handling in the UI."));
        WelcomePage = new WelcomePage(BootstrapperControl, Messenger, _jtf);
        LicensePage = new LicensePage(BootstrapperControl, Messenger, _jtf);
        InstallLocationPage = new InstallLocationPage(BootstrapperControl, Messenger, _jtf);
        SqlPage = new SqlPage(BootstrapperControl, Messenger, _jtf, SMAServiceFactory, updateLicenseMissingPageFactory)
        {
            IsCytanexEncryption = true
        };
        // These three entries cover the Error, Success and Warning severities. Together they show
        // a multi-line text with markup characters, a format argument and a help link.
        SqlPage.Diagnostics.Add(new AdvancedDiagnosticMessage(nameof(DiagnosticCode.SqlConnectionStringEmpty), DiagnosticSeverity.Error, """
            This is a detailed error message that provides more information about the error.
            It can be multiple lines long and contain special characters like <, >, &, etc.
            """));
        SqlPage.Diagnostics.Add(new DiagnosticMessage(nameof(DiagnosticCode.SqlServerInstanceNameDoesNotExist), DiagnosticSeverity.Success, ["DUMMYINSTANCENAME123"]));
        SqlPage.Diagnostics.Add(new AdvancedDiagnosticMessage(nameof(DiagnosticCode.DisableSqlTestsChecked), DiagnosticSeverity.Warning, null, HelpUrl: "https://stackoverflow.com/questions/38082655/how-to-fill-width-with-wrapped-controls"));
        RestartPage = new RestartRequiredPage(BootstrapperControl, Messenger, _jtf);
        ErrorPage = new ErrorPage(BootstrapperControl, Messenger, _jtf, "This is a dummy error message", error)
        {
            Logs = [
              new("This is a dummy log entry", LogEntryType.Important),
              new("This is an error log entry", LogEntryType.Error),
              new("This is another dummy log entry", LogEntryType.Default)
            ],
            Exception = exception
        };
        // HTTPS with a non-default port and a generated certificate fills the port and certificate
        // fields rather than leaving them at defaults.
        ServerConfigurationPage = new HttpsConfigurationPage(BootstrapperControl, Messenger, _jtf)
        {
            InstallOnServer = true,
            UseHTTPS = true,
            UseDefaultPort = false,
            Port = 4026,
            ServerCertificate = CreateSelfSignedCertificate()
        };
        FinishPage = new FinishPage(BootstrapperControl, Messenger, _jtf);
        // The page comes from the factory created above, given the fake service, rather than from
        // a direct constructor call.
        UpdateLicenseMissingPage = updateLicenseMissingPageFactory.CreateLicenseMissingPage(smaService);
        ConfirmInstallationPage = new ConfirmInstallationPage(BootstrapperControl, Messenger, _jtf);
        ResumeAfterRebootPage = new ResumeAfterRebootPage(BootstrapperControl, Messenger, _jtf);
        ModifyPage = new ModifyPage(BootstrapperControl, Messenger, _jtf);
        UninstallPage = new UninstallPage(BootstrapperControl, Messenger, _jtf);
        // A zero window handle is wrapped because no real window exists here, and the status text
        // comes from a StringLocator key formatted with one sample argument.
        ProgressPage = new ProgressPage(BootstrapperControl, Messenger, _jtf, locator, errorPageFactory, new WindowHandleHolder(IntPtr.Zero))
        {
            StatusMessage = locator.GetFormatted("ProgressPage.OnExecutePackageBeginStatusMessage.Default", "ABCD-ASDASD"),
            Logs = [
              new("This is a dummy log entry", LogEntryType.Important),
              new("This is an error log entry", LogEntryType.Error),
              new("This is another dummy log entry", LogEntryType.Default)
            ],
            IsPreparing = false
        };
        // The main window is built after the pages because CurrentPage must point at one that
        // already exists.
        MainWindow = new MainWindowViewModel(BootstrapperControl, Messenger, _jtf, LogCollector)
        {
            // You can preview individual pages by setting CurrentPage here
            CurrentPage = ServerConfigurationPage,
            SideBarStep = 1,
        };
    }

    public IBootstrapperControl BootstrapperControl { get; init; }
    public IMessenger Messenger { get; init; }
    public ISMAServiceFactory SMAServiceFactory { get; init; }
    public ILogCollector LogCollector { get; init; }
    private readonly JoinableTaskFactory _jtf;
    private readonly JoinableTaskContext _jtContext;
    public WelcomePage WelcomePage { get; init; }
    public LicensePage LicensePage { get; init; }
    public InstallLocationPage InstallLocationPage { get; init; }
    public SqlPage SqlPage { get; init; }
    public RestartRequiredPage RestartPage { get; init; }
    public ErrorPage ErrorPage { get; init; }
    public HttpsConfigurationPage ServerConfigurationPage { get; init; }
    public FinishPage FinishPage { get; init; }
    public UpdateLicenseMissingPage UpdateLicenseMissingPage { get; init; }
    public ConfirmInstallationPage ConfirmInstallationPage { get; init; }
    public ResumeAfterRebootPage ResumeAfterRebootPage { get; init; }
    public ModifyPage ModifyPage { get; init; }
    public UninstallPage UninstallPage { get; init; }
    public ProgressPage ProgressPage { get; init; }
    public MainWindowViewModel MainWindow { get; init; }

    /// <summary>
    /// The static initializer builds the single instance when the class is first used, which is the
    /// object that designers bind to.
    /// </summary>
    public static DummyVMs Instance { get; } = new();

    /// <summary>
    /// Creates a fresh ECDSA key and a self-signed SHA-256 certificate for a fixed subject, so the
    /// HTTPS page has a certificate object to show.
    /// </summary>
    private static X509Certificate2 CreateSelfSignedCertificate()
    {
        // The key object is disposed when the method returns, after CreateSelfSigned has produced
        // the certificate.
        using var ecdsa = System.Security.Cryptography.ECDsa.Create();

        var req = new CertificateRequest(
            new X500DistinguishedName("CN=DummyCert, O=DummyOrg, C=DE"),
            ecdsa,
            System.Security.Cryptography.HashAlgorithmName.SHA256);

        // SAN (wichtig für Chrome/Edge)
        var sanBuilder = new SubjectAlternativeNameBuilder();
        // The subject alternative name extension lists two DNS names, localhost and dummy.local.
        sanBuilder.AddDnsName("localhost");
        sanBuilder.AddDnsName("dummy.local");
        req.CertificateExtensions.Add(sanBuilder.Build());

        // Both timestamps are read as now, and only the end is moved, so the certificate is valid
        // from creation until two months later.
        var start = DateTimeOffset.Now;
        var end = DateTimeOffset.Now;

        return req.CreateSelfSigned(start, end.AddMonths(2));
    }

    public void Dispose()
    {
        // The null-conditional call makes Dispose harmless if the context is absent.
        _jtContext?.Dispose();
    }
}

/// <summary>
/// Always hands back completed tasks, with a fixed URL and a true result for the unlicensed-update
/// check.
/// </summary>
internal class FakeSMAService : ISMAService
{
    public Task<Uri> GetSMAUrlAsync()
    {
        return Task.FromResult(new Uri("https://www.example.com"));
    }

    public Task<bool> IsUnlicensedUpdateAsync()
    {
        return Task.FromResult(true);
    }
}

/// <summary>
/// Each connect method ignores its inputs, including the connection string, and returns a new
/// FakeSMAService, synchronously or as an already-completed task.
/// </summary>
internal class FakeSMAServiceFactory : ISMAServiceFactory
{
    public ISMAService TryConnectFromAllMethods()
    {
        return new FakeSMAService();
    }

    public Task<ISMAService> TryConnectFromAllMethodsAsync()
    {
        return Task.FromResult<ISMAService>(new FakeSMAService());
    }

    public Task<ISMAService> TryConnectFromAppSettingsAsync()
    {
        return Task.FromResult<ISMAService>(new FakeSMAService());
    }

    public Task<ISMAService> TryConnectFromDefaultsAsync()
    {
        return Task.FromResult<ISMAService>(new FakeSMAService());
    }

    public Task<ISMAService> TryConnectFromExplicitConnectionStringAsync(string rootConnectionString)
    {
        return Task.FromResult<ISMAService>(new FakeSMAService());
    }
}
