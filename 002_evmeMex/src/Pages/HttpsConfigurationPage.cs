/*
 * Backs the installer step that picks the backend port, HTTP or HTTPS, and a PFX certificate. It
 * reads its starting values from bundle engine variables and writes them back when moving on.
 * Change hooks are chained: picking a file clears the password and certificate, entering a
 * password loads the certificate, and each port change rechecks the active TCP listeners. The
 * loaded certificate drives the validity and expiry flags, the display object and, together with
 * the port checks, whether NextPageCommand can run.
 */
using evmeMex.Core;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.VisualStudio.Threading;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using WixToolset.BootstrapperApplicationApi;

namespace evmeMex.Pages
{
    internal partial class HttpsConfigurationPage : Page
    {
        /// <summary>
        /// Setting this to true resets the port to 80 or 443 for the current protocol; setting it
        /// to false leaves the port unchanged.
        /// </summary>
        [ObservableProperty]
        bool useDefaultPort;

        [ObservableProperty, NotifyCanExecuteChangedFor(nameof(NextPageCommand))]
        ushort port = 0;

        /// <summary>
        /// Port the existing installation already uses. It is filled only when changing settings,
        /// repairing or changing versions, so that port is not reported as taken by our own service.
        /// </summary>
        [ObservableProperty]
        ushort? inUsePort;

        [ObservableProperty]
        bool installOnServer = false;

        [ObservableProperty, NotifyCanExecuteChangedFor(nameof(NextPageCommand))]
        bool useHTTPS = false;

        [ObservableProperty, NotifyPropertyChangedFor(nameof(IsCertificateFileLocationEmpty))]
        string certificateFileLocation = string.Empty;

        [ObservableProperty, NotifyPropertyChangedFor(nameof(IsPasswordEmpty))]
        string certificatePassword = string.Empty;

        /// <summary>
        /// This is null when no file is chosen, the password is blank or loading failed; every
        /// dependent flag and NextPageCommand refresh when it changes.
        /// </summary>
        [ObservableProperty, NotifyCanExecuteChangedFor(nameof(NextPageCommand)),
            NotifyPropertyChangedFor(nameof(IsCertificateValid)),
            NotifyPropertyChangedFor(nameof(IsCertificateExpired)),
            NotifyPropertyChangedFor(nameof(IsCertificateExpiring)),
            NotifyPropertyChangedFor(nameof(IsCertificatePasswordCorrect)),
            NotifyPropertyChangedFor(nameof(CertificateInfo)),
            NotifyPropertyChangedFor(nameof(ShowCertificateSelector))]
        X509Certificate2? serverCertificate = null;

        [ObservableProperty]
        bool isPortInUse = false;

        private long CertificateMaxExpiration { get; init; }

        public HttpsConfigurationPage(IBootstrapperControl baControl, IMessenger messenger, JoinableTaskFactory joinableTaskFactory) : base(baControl, messenger, joinableTaskFactory)
        {
            BAControl.Engine.Log(LogLevel.Standard, "loading CertificateMaxExpiration");
            CertificateMaxExpiration = BAControl.Engine.GetVariableNumeric("CertificateMaxExpiration");

            BAControl.Engine.Log(LogLevel.Standard, "loading configure https");
            UseHTTPS = BAControl.Engine.GetVariableNumeric("ConfigureHttps") != 0;

            BAControl.Engine.Log(LogLevel.Standard, "loading PrivateKeyPath");
            // The location must be assigned before the password: its change hook clears the
            // password, and the later password assignment is what loads the certificate.
            CertificateFileLocation = BAControl.Engine.GetVariableString("CertificateFileLocation");

            BAControl.Engine.Log(LogLevel.Standard, "loading PublicKeyPath");
            CertificatePassword = BAControl.Engine.GetVariableString("CertificatePassword");

            BAControl.Engine.Log(LogLevel.Standard, "loading default port");

            // For an existing installation, its own port is recorded before Port is assigned, so
            // OnPortChanged does not flag the port the installed service already listens on.
            switch (BAControl.Intent)
            {
                case Intent.ChangeSettings:
                case Intent.Repair:
                case Intent.VersionChange:
                    InUsePort = (ushort)BAControl.Engine.GetVariableNumeric("BackendPort");
                    break;
                default:
                    break;
            }
            Port = (ushort)BAControl.Engine.GetVariableNumeric("BackendPort");
            // The port counts as default only when it matches the protocol: HTTPS on 443 or HTTP
            // on 80; HTTPS on 80 stays custom.
            UseDefaultPort = (UseHTTPS && Port == 443) || (!UseHTTPS && Port == 80);

            BAControl.Engine.Log(LogLevel.Standard, "loading install type");
            InstallOnServer = BAControl.Engine.GetVariableNumeric("InstallOnServer") != 0;
        }

        public bool IsModify => BAControl.Intent == Intent.ChangeSettings;
        public bool IsCertificateFileLocationEmpty => string.IsNullOrWhiteSpace(CertificateFileLocation);
        public bool IsPasswordEmpty => string.IsNullOrWhiteSpace(CertificatePassword);
        public bool IsCertificatePasswordCorrect => ServerCertificate is not null && CertificatePassword is not null;
        public CertificateViewModel? CertificateInfo
            => ServerCertificate is null ? null : new CertificateViewModel(ServerCertificate);

        public bool IsCertificateValid =>
            ServerCertificate is not null && ServerCertificate.NotAfter > DateTime.Now;

        public bool IsCertificateExpired =>
            ServerCertificate is not null && ServerCertificate.NotAfter <= DateTime.Now;

        /// <summary>
        /// This is also true for certificates that have already expired. For example, with
        /// CertificateMaxExpiration set to 10, any certificate ending within the next 12 months
        /// counts as expiring.
        /// </summary>
        public bool IsCertificateExpiring =>
            ServerCertificate is not null && ServerCertificate.NotAfter < DateTime.Now.AddMonths((int)CertificateMaxExpiration + 2);

        public bool ShowCertificateSelector => CertificateInfo is null;

        [RelayCommand]
        void CertificateFileBrowse()
        {
            var dialog = new OpenFileDialog()
            {
                Filter = "Certificate file|*.pfx"
            };
            if (dialog.ShowDialog() == true)
            {
                // Only the path is stored; its hook clears the password, so the user must enter it
                // again to load the chosen file.
                CertificateFileLocation = dialog.FileName;
            }
        }

        [RelayCommand]
        void ResetCertificateSelection()
        {
            // Clearing the location also clears the password and certificate through its hook; the
            // explicit password reset covers a location that was already empty, where no hook
            // runs.
            CertificateFileLocation = string.Empty;
            CertificatePassword = string.Empty;
        }

        /// <summary>
        /// Requires a nonzero port that is not taken, plus a loaded, unexpired certificate only
        /// when HTTPS is on; with HTTP the certificate is ignored.
        /// </summary>
        public bool IsConfigurationValid
            => Port > 0
               && (!UseHTTPS || IsCertificateValid)
               && !IsPortInUse;

        [RelayCommand(CanExecute = nameof(IsConfigurationValid))]
        void NextPage()
        {
            // Each forward move marks the server configuration as changed and writes the page
            // values back to the variables the constructor read.
            BAControl.Engine.SetVariableNumeric("ServerConfigurationChanged", 1);
            BAControl.Engine.SetVariableNumeric("ConfigureHttps", UseHTTPS ? 1 : 0);
            BAControl.Engine.SetVariableNumeric("BackendPort", Port);
            BAControl.Engine.SetVariableNumeric("InstallOnServer", InstallOnServer ? 1 : 0);

            BAControl.Engine.SetVariableString("CertificateFileLocation", CertificateFileLocation, escape: false);
            BAControl.Engine.SetVariableString("CertificatePassword", CertificatePassword, escape: false);

            BAControl.Engine.SetVariableString("ShortcutProtocol", UseHTTPS ? "https" : "http", escape: false);

            // New installs, repairs and version changes go on to confirmation; a settings change,
            // or any other intent, plans a modify at once and jumps to progress.
            switch (BAControl.Intent)
            {
                case Intent.VersionChange:
                case Intent.Repair:
                case Intent.FirstInstall:
                    NavigateTo<ConfirmInstallationPage>(evmeMex.View.WizardPage.ConfirmInstallation);
                    break;

                case Intent.ChangeSettings:
                default:
                    BAControl.Engine.Plan(LaunchAction.Modify);
                    NavigateTo<ProgressPage>(-1);
                    break;
            }
        }

        [RelayCommand]
        void PreviousPage()
        {
            switch (BAControl.Intent)
            {
                case Intent.FirstInstall:
                    NavigateTo<SqlPage>(evmeMex.View.WizardPage.Sql);
                    break;

                case Intent.ChangeSettings:
                    NavigateTo<ModifyPage>(-1);
                    break;

                default:
                    NavigateTo<WelcomePage>(-1);
                    break;
            }
        }

        void SetDefaultPort()
        {
            Port = UseHTTPS ? (ushort)443 : (ushort)80;
        }

        partial void OnUseDefaultPortChanged(bool value)
        {
            if (value)
            {
                SetDefaultPort();
            }
        }

        /// <summary>
        /// The hook runs before Port raises its change notifications, so IsPortInUse is already
        /// updated when NextPageCommand re-evaluates.
        /// </summary>
        partial void OnPortChanged(ushort value)
        {
            // For example, with InUsePort set to 8080, choosing 8080 is never flagged; any other
            // value is compared against the active TCP listeners.
            if (value == InUsePort)
            {
                IsPortInUse = false;
                return;
            }

            try
            {
                var listenPorts = IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners();
                IsPortInUse = listenPorts.Any(ep => ep.Port == value);
            }
            catch
            {
                // If the listener list cannot be read, the port is treated as free rather than
                // blocking the page.
                IsPortInUse = false;
            }
        }

        partial void OnUseHTTPSChanged(bool value)
        {
            // This keeps a default port in step with the protocol, so switching to HTTPS moves 80
            // to 443; custom ports are left alone.
            if (UseDefaultPort)
            {
                SetDefaultPort();
            }
        }

        partial void OnCertificateFileLocationChanged(string? oldValue, string? newValue)
        {
            // A new file invalidates the loaded certificate and its password; clearing the
            // password also nulls the certificate through its own hook.
            CertificatePassword = string.Empty;
            ServerCertificate = null;
        }

        partial void OnCertificatePasswordChanged(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                ServerCertificate = null;
                return;
            }
            try
            {
                // Any load failure, such as a wrong password or a missing file, is logged and
                // leaves the certificate null, so an HTTPS setup cannot pass validation.
                ServerCertificate = X509CertificateLoader.LoadPkcs12FromFile(CertificateFileLocation, value);
            }
            catch(Exception ex)
            {
                BAControl.Engine.Log(LogLevel.Error, ex.ToString());
                ServerCertificate = null;
            }
        }

        public class CertificateViewModel
        {
            public string IssuedBy { get; }
            public string IssuedTo { get; }
            public DateTime NotAfter { get; }
            public DateTime NotBefore { get; }
            public string DnsNames { get; }
            public string Thumbprint { get; }

            public CertificateViewModel(X509Certificate2 cert)
            {
                IssuedBy = cert.IssuerName.Name;
                IssuedTo = cert.SubjectName.Name;
                NotAfter = cert.NotAfter;
                Thumbprint = cert.Thumbprint;
                NotBefore = cert.NotBefore;
                DnsNames = GetDnsNames(cert);
            }

            /// <summary>
            /// Reads only the first Subject Alternative Name extension and joins its DNS names with
            /// commas, returning an empty string when there is none.
            /// </summary>
            static string GetDnsNames(X509Certificate2 cert)
            {
                var dnsList = new List<string>();

                var sanExt = cert.Extensions
                    .OfType<X509SubjectAlternativeNameExtension>()
                    .FirstOrDefault();

                if (sanExt != null)
                {
                    dnsList.AddRange(sanExt.EnumerateDnsNames());
                }

                return string.Join(", ", dnsList);
            }
        }
    }
}
