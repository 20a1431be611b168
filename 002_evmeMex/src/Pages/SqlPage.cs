/*
 * Drives the installer page where the user chooses between installing a new SQL Server instance
 * and using an existing one, picks the service account and picks how the database key is
 * encrypted. The constructor seeds the observable properties from bootstrapper engine variables,
 * and the partial On...Changed handlers keep the mutually exclusive options in step. NextPageAsync
 * validates the choices, writes them back to the engine and navigates on. For an existing server
 * it parses the connection string, can test it for CREATE ANY DATABASE permission and checks for
 * an unlicensed update. For a new instance it checks the sector size of the Program Files drive
 * through WMI.
 */
using System;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Management;
using System.Security.Principal;
using System.Threading.Tasks;
using gartaTia;
using evmeMex.Core;
using evmeMex.Core.Licensing;
using evmeMex.Helper;
using evmeMex.UI.Controls;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Data.SqlClient;
using Microsoft.VisualStudio.Threading;
using WixToolset.BootstrapperApplicationApi;

namespace evmeMex.Pages
{
    internal partial class SqlPage : PageWithDiagnostics
    {
        /// <summary>
        /// Default service account when the engine holds no account, and the value restored
        /// whenever gMSA use is switched off.
        /// </summary>
        private const string DefaultVirtualAccount = "NT SERVICE\\blueControl";
        /// <summary>
        /// Largest disk sector size in bytes accepted for a new instance: a disk reporting 8192
        /// bytes per sector fails the check, while 4096 passes.
        /// </summary>
        private const int maximumSectorSize = 4096;

        /// <summary>
        /// Drive of the Program Files folder without its trailing separator, for example "C:\"
        /// becomes "C:", which is the form of the logical disk DeviceID compared against it in
        /// HasIllegalPhysicalStorage.
        /// </summary>
        private static readonly string driveLetterToSearchFor = Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles)).TrimEnd(Path.DirectorySeparatorChar);

        private readonly ISMAServiceFactory _smaServiceFactory;
        private readonly UpdateLicenseMissingPageFactory _updateLicenseMissingPageFactory;

        /// <summary>
        /// True when the account lacks the NT SERVICE prefix; the constructor derives it from the
        /// account and the UI toggles it.
        /// </summary>
        [ObservableProperty]
        private bool useGmsa;

        [ObservableProperty]
        private string accountUser = DefaultVirtualAccount;

        /// <summary>
        /// UseExistingSqlServer and InstallSQLServer act as opposites, but only a change to true
        /// pushes the other flag to false.
        /// </summary>
        [ObservableProperty]
        private bool useExistingSqlServer;

        [ObservableProperty]
        private bool installSQLServer;

        [ObservableProperty]
        private string userConnectionString;

        /// <summary>
        /// When true, NextPageAsync skips the permission test; selecting gMSA forces it on.
        /// </summary>
        [ObservableProperty]
        private bool disableConnectivityTests;

        /// <summary>
        /// Mirrored into IsTpmEncryption and IsCytanexEncryption, giving the view one bool per
        /// option.
        /// </summary>
        [ObservableProperty]
        private DbKeyEncryptionType databaseKeyEncryption;

        [ObservableProperty]
        private bool isTpmEncryption;

        [ObservableProperty]
        private bool isCytanexEncryption;

        public SqlPage(IBootstrapperControl baControl, IMessenger messenger, JoinableTaskFactory joinableTaskFactory, ISMAServiceFactory smaServiceFactory, UpdateLicenseMissingPageFactory updateLicenseMissingPageFactory)
            : base(baControl, messenger, joinableTaskFactory)
        {
            _smaServiceFactory = smaServiceFactory ?? throw new ArgumentNullException(nameof(smaServiceFactory));
            _updateLicenseMissingPageFactory = updateLicenseMissingPageFactory ?? throw new ArgumentNullException(nameof(updateLicenseMissingPageFactory));

            // Assigning observable properties runs their change handlers here too: a true value
            // replaces UserConnectionString with the default string, so the stored string must be
            // read only after this line.
            UseExistingSqlServer = BAControl.Engine.GetVariableNumeric("UseExistingSqlServer") != 0;
            InstallSQLServer = !UseExistingSqlServer;
            UserConnectionString = BAControl.Engine.GetVariableString("SqlUserConnectionString");

            string serviceAccountUser = BAControl.Engine.GetVariableString("BundleVar_ServiceAccountUser");
            if (!string.IsNullOrWhiteSpace(serviceAccountUser))
            {
                AccountUser = serviceAccountUser;
            }

            // Setting UseGmsa to true here also turns on DisableConnectivityTests through
            // OnUseGmsaChanged.
            UseGmsa = !AccountUser.StartsWith("NT SERVICE\\", StringComparison.OrdinalIgnoreCase);

            // Without a detected TPM the user cannot choose, so the key encryption is pinned to
            // Argon2AESGCM and the stored engine value is not read.
            AllowEncryptionSelection = CheckTpmAvailable(true);
            if (!AllowEncryptionSelection)
            {
                DatabaseKeyEncryption = DbKeyEncryptionType.Argon2AESGCM;
                return;
            }

            // The stored number maps straight onto the enum, matching how NextPageAsync writes it
            // back as a long.
            DatabaseKeyEncryption = (DbKeyEncryptionType)BAControl.Engine.GetVariableNumeric("DatabaseKeyEncryption");
        }

        public bool AllowEncryptionSelection { get; init; }

        /// <summary>
        /// Connection string offered when the user switches to an existing server: a named local
        /// instance using Windows authentication and trusting the server certificate.
        /// </summary>
        private static string GetDefaultConnectstring()
        {
            return new SqlConnectionStringBuilder
            {
                DataSource = "localhost\\BLUECONTROL",
                IntegratedSecurity = true,
                TrustServerCertificate = true
            }.ConnectionString;
        }

        /// <summary>
        /// Each failed check emits its error and returns before any engine variable is written, so
        /// nothing is stored until every check passes. The gMSA name is normalized first, so
        /// validation and the stored value use the same form. The TPM check runs after both server
        /// branches, so an unlicensed-update redirect takes precedence over it.
        /// </summary>
        [RelayCommand]
        private async Task NextPageAsync()
        {
            if (UseGmsa)
            {
                AccountUser = GmsaHelper.NormalizeGMSAAccountName(AccountUser);
            }

            if (UseExistingSqlServer)
            {
                if (string.IsNullOrWhiteSpace(UserConnectionString))
                {
                    EmitError("SqlConnectionStringEmpty");
                    return;
                }

                if (!ValidateServiceAccount())
                {
                    return;
                }

                if (!TryParseConnectionString(UserConnectionString, out SqlConnectionStringBuilder parsedConnectionString))
                {
                    EmitError("SqlConnectionStringInvalid");
                    return;
                }

                // Drops any database name, so the stored string and the license lookup refer to
                // the server; the permission test sets master itself.
                parsedConnectionString.Remove("Initial Catalog");

                if (!DisableConnectivityTests && !await TestSqlConnectionStringAsync(parsedConnectionString.ConnectionString))
                {
                    return;
                }

                // When no service comes back, the license check is skipped and setup continues.
                ISMAService smaService = await _smaServiceFactory.TryConnectFromExplicitConnectionStringAsync(parsedConnectionString.ConnectionString);
                if (smaService != null && await smaService.IsUnlicensedUpdateAsync())
                {
                    // An update without a license diverts to the license-missing page, and nothing
                    // from this page is written to the engine.
                    NavigateTo(_updateLicenseMissingPageFactory.CreateLicenseMissingPage(smaService), -1);
                    return;
                }

                BAControl.Engine.SetVariableString("SqlUserConnectionString", parsedConnectionString.ConnectionString, false);
                BAControl.Engine.SetVariableNumeric("UseExistingSqlServer", 1);
            }
            else
            {
                // Rejects a new instance when the Program Files drive is on a disk with sectors
                // larger than 4096 bytes.
                if (HasIllegalPhysicalStorage())
                {
                    EmitErrorWithHelpUrl("SQLPage.SQLServerIllegalSectorSize", "https://learn.microsoft.com/troubleshoot/sql/database-engine/database-file-operations/troubleshoot-os-4kb-disk-sector-size");
                    return;
                }

                ISMAService smaService = await _smaServiceFactory.TryConnectFromAllMethodsAsync();
                if (smaService != null && await smaService.IsUnlicensedUpdateAsync())
                {
                    NavigateTo(_updateLicenseMissingPageFactory.CreateLicenseMissingPage(smaService), -1);
                    return;
                }

                // Clears any earlier user connection string, so the engine state describes only
                // the new-instance choice.
                BAControl.Engine.SetVariableString("SqlUserConnectionString", string.Empty, false);
                BAControl.Engine.SetVariableNumeric("UseExistingSqlServer", 0);
            }

            // Checked again at commit time without suppressing the error, so the user sees
            // TpmNotFound if the registry marker is no longer present.
            if (DatabaseKeyEncryption == DbKeyEncryptionType.TPM && !CheckTpmAvailable(false))
            {
                EmitError("TpmNotFound");
                return;
            }

            BAControl.Engine.SetVariableString("BundleVar_ServiceAccountUser", AccountUser, false);
            BAControl.Engine.SetVariableNumeric("DatabaseKeyEncryption", (long)DatabaseKeyEncryption);
            // Set on every successful pass through this page, even when no value changed.
            BAControl.Engine.SetVariableNumeric("DatabaseConfigurationChanged", 1);
            this.NavigateTo<HttpsConfigurationPage>(3);
        }

        /// <summary>
        /// Virtual accounts pass without checks, and only the existing-server path calls this
        /// method. For a gMSA, CanInstall and Installed pass. NotServiceAccount and CannotInstall
        /// report that the account is not allowed on this host, and any other state is reported as
        /// not found.
        /// </summary>
        private bool ValidateServiceAccount()
        {
            if (!UseGmsa)
            {
                return true;
            }

            if (string.IsNullOrWhiteSpace(AccountUser))
            {
                EmitError("SqlPage.GmsaAccountNotFound");
                return false;
            }

            switch (GmsaHelper.QueryServiceAccountState(AccountUser))
            {
                case GmsaHelper.AccountState.NotServiceAccount:
                case GmsaHelper.AccountState.CannotInstall:
                    EmitError("SqlPage.GmsaAccountNotAllowedOnHost");
                    return false;
                case GmsaHelper.AccountState.CanInstall:
                case GmsaHelper.AccountState.Installed:
                    return true;
                default:
                    EmitError("SqlPage.GmsaAccountNotFound");
                    return false;
            }
        }

        /// <summary>
        /// Parse failures are logged with the full exception and turned into a false result; the
        /// caller shows the user-facing error.
        /// </summary>
        private bool TryParseConnectionString(string connectionString, [System.Diagnostics.CodeAnalysis.NotNullWhen(true)] out SqlConnectionStringBuilder sqlConnectionStringBuilder)
        {
            sqlConnectionStringBuilder = null;
            try
            {
                sqlConnectionStringBuilder = new SqlConnectionStringBuilder(connectionString);
                return true;
            }
            catch (Exception ex)
            {
                BAControl.Engine.Log(LogLevel.Error, "Parsing user provided ConnectionString failed. Exception: " + ex);
                return false;
            }
        }

        /// <summary>
        /// With integrated security the query impersonates a login inside SQL Server, so the
        /// permission checked belongs to that login rather than to the connecting user. That login
        /// is the system account for a local server and the machine account for a remote one.
        /// Single quotes are doubled to keep the name inside the literal, so a'b becomes a''b. With
        /// SQL authentication the query runs as the given user. Any exception becomes a
        /// ConnectionError carrying its message.
        /// </summary>
        private async Task<bool> TestSqlConnectionStringAsync(string connectionString)
        {
            // Forces master, so the test does not depend on whether the target database exists.
            SqlConnectionStringBuilder testConnectionString = new SqlConnectionStringBuilder(connectionString)
            {
                InitialCatalog = "master"
            };

            bool isLocal = SqlServerLocality.IsLocalDataSource(testConnectionString.DataSource);
            string databaseUser = testConnectionString.IntegratedSecurity ? GetLocalizedSystemAccount() : testConnectionString.UserID;
            string loginName = isLocal ? databaseUser : GetFullMachineName();
            string sqlCommand = testConnectionString.IntegratedSecurity
                ? "EXECUTE AS LOGIN = '" + (loginName ?? string.Empty).Replace("'", "''") + "';SELECT has_perms_by_name(null, null, 'CREATE ANY DATABASE');REVERT;"
                : "SELECT has_perms_by_name(null, null, 'CREATE ANY DATABASE');";

            try
            {
                if (await CheckDatabaseAccessRightsAsync(testConnectionString, sqlCommand))
                {
                    return true;
                }

                string errorKey = isLocal ? "SqlServerNoPermissions" : "SqlServerNoPermissionsOnRemote";
                // The error names both the database user and the machine account, so the user
                // knows which login needs the permission.
                EmitError(errorKey, databaseUser, GetFullMachineName());
                return false;
            }
            catch (Exception ex)
            {
                EmitErrorWithDetails("ConnectionError", ex.Message);
                BAControl.Engine.Log(LogLevel.Standard, ex.Message);
                return false;
            }
        }

        private static string GetFullMachineName()
        {
            try
            {
                // Resolves the computer account through the machine's own domain, so a local user
                // running the installer still gets the domain form of the name.
                return new NTAccount(Environment.MachineName + "$").Translate(typeof(SecurityIdentifier)).Translate(typeof(NTAccount)).ToString();
            }
            catch (SystemException)
            {
                // When translation throws, builds the same form from environment values: user
                // domain CORP and machine PC01 give CORP\PC01$.
                return Environment.UserDomainName + "\\" + Environment.MachineName + "$";
            }
        }

        /// <summary>
        /// Looks the name up from a fixed SID instead of hard-coding it, so the result follows the
        /// operating system's localized account name.
        /// </summary>
        private static string GetLocalizedSystemAccount()
        {
            return new SecurityIdentifier("S-1-5-18").Translate(typeof(NTAccount)).ToString();
        }

        /// <summary>
        /// Opens its own connection, runs the query and reads the first column of the first row.
        /// Only a value whose text is exactly "1" counts as granted, so NULL or 0 give false.
        /// Connection and query exceptions propagate to the caller.
        /// </summary>
        private static async Task<bool> CheckDatabaseAccessRightsAsync(SqlConnectionStringBuilder parsedConnectionString, string sqlCommand)
        {
            bool sqlResponse = false;

            await using SqlConnection connection = new SqlConnection(parsedConnectionString.ConnectionString);
            await connection.OpenAsync().ConfigureAwait(false);

            await using SqlCommand command = new SqlCommand(sqlCommand, connection);
            await using SqlDataReader reader = await command.ExecuteReaderAsync().ConfigureAwait(false);

            await reader.ReadAsync().ConfigureAwait(false);
            if (reader.HasRows)
            {
                sqlResponse = reader[0].ToString() == "1";
            }

            return sqlResponse;
        }

        /// <summary>
        /// Detects TPM 2.0 only by the presence of a registry value, without querying the device.
        /// The silent flag suppresses the user-facing error so the constructor can probe quietly;
        /// the log line is written either way.
        /// </summary>
        private bool CheckTpmAvailable(bool silent)
        {
            if (RegistryHelper.RegistryKeyExists("SYSTEM\\CurrentControlSet\\Control\\IntegrityServices", "TPMActivePCRBanks"))
            {
                BAControl.Engine.Log(LogLevel.Standard, "Key TPMActivePCRBanks found in Registry. Assuming TPM 2.0 is available.");
                return true;
            }

            BAControl.Engine.Log(LogLevel.Standard, "TPM 2.0 chip was not found.");
            if (!silent)
            {
                EmitError("TpmNotFound");
            }

            return false;
        }

        [RelayCommand]
        private void PreviousPage()
        {
            this.NavigateTo<InstallLocationPage>(1);
        }

        /// <summary>
        /// Walks WMI from each physical disk to its partitions and then to their logical drives
        /// until it finds the Program Files drive, then reports whether that disk's sector size
        /// exceeds 4096. Disks without an ID or sector size are skipped, and the result is false
        /// when no disk holds the drive.
        /// </summary>
        private static bool HasIllegalPhysicalStorage()
        {
            using ManagementObjectSearcher diskSearcher = new ManagementObjectSearcher("SELECT DeviceID, BytesPerSector FROM Win32_DiskDrive");
            foreach (ManagementBaseObject disk in diskSearcher.Get())
            {
                string diskId = disk["DeviceID"]?.ToString();
                if (diskId == null)
                {
                    continue;
                }

                string bytesPerSector = disk["BytesPerSector"]?.ToString();
                if (bytesPerSector == null)
                {
                    continue;
                }

                using ManagementObjectSearcher partitionSearcher = new ManagementObjectSearcher("ASSOCIATORS OF {Win32_DiskDrive.DeviceID='" + diskId + "'} WHERE AssocClass = Win32_DiskDriveToDiskPartition");
                foreach (ManagementBaseObject partition in partitionSearcher.Get())
                {
                    using ManagementObjectSearcher logicalDiskSearcher = new ManagementObjectSearcher($"ASSOCIATORS OF {{Win32_DiskPartition.DeviceID='{partition["DeviceID"]}'}} WHERE AssocClass = Win32_LogicalDiskToPartition");
                    foreach (ManagementObject logicalDisk in logicalDiskSearcher.Get().Cast<ManagementObject>())
                    {
                        if (logicalDisk["DeviceID"] is string driveLetter && string.Equals(driveLetter, driveLetterToSearchFor, StringComparison.OrdinalIgnoreCase))
                        {
                            // The first matching drive decides, and the remaining disks are not
                            // examined.
                            return Convert.ToInt32(bytesPerSector) > maximumSectorSize;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Choosing gMSA turns the tests off, which fires the warning in
        /// OnDisableConnectivityTestsChanged. Returning to a virtual account resets both the
        /// account and the test flag.
        /// </summary>
        partial void OnUseGmsaChanged(bool value)
        {
            if (!value)
            {
                AccountUser = DefaultVirtualAccount;
                DisableConnectivityTests = false;
            }
            else
            {
                DisableConnectivityTests = true;
            }
        }

        /// <summary>
        /// Choosing an existing server always overwrites the connection string with the default.
        /// Leaving it forces a virtual account, which through OnUseGmsaChanged also resets
        /// AccountUser.
        /// </summary>
        partial void OnUseExistingSqlServerChanged(bool value)
        {
            if (value)
            {
                UserConnectionString = GetDefaultConnectstring();
                InstallSQLServer = false;
            }
            else
            {
                UseGmsa = false;
            }
        }

        /// <summary>
        /// Only the true case is handled, so InstallSQLServer going false does not select an
        /// existing server.
        /// </summary>
        partial void OnInstallSQLServerChanged(bool value)
        {
            if (value)
            {
                UseExistingSqlServer = false;
            }
        }

        /// <summary>
        /// Fires on every switch to true, including the one caused by selecting gMSA.
        /// </summary>
        partial void OnDisableConnectivityTestsChanged(bool value)
        {
            if (value)
            {
                EmitWarning("DisableSqlTestsChecked");
            }
        }

        /// <summary>
        /// The two bools call their own handlers, which assign the value DatabaseKeyEncryption
        /// already holds; the generated setter ignores equal values, so the cycle stops there.
        /// </summary>
        partial void OnDatabaseKeyEncryptionChanged(DbKeyEncryptionType value)
        {
            IsTpmEncryption = value == DbKeyEncryptionType.TPM;
            IsCytanexEncryption = value == DbKeyEncryptionType.Argon2AESGCM;
        }

        /// <summary>
        /// Only a true value writes back, leaving the choice to whichever option turns true.
        /// </summary>
        partial void OnIsTpmEncryptionChanged(bool value)
        {
            if (value)
            {
                DatabaseKeyEncryption = DbKeyEncryptionType.TPM;
            }
        }

        partial void OnIsCytanexEncryptionChanged(bool value)
        {
            if (value)
            {
                DatabaseKeyEncryption = DbKeyEncryptionType.Argon2AESGCM;
            }
        }
    }
}
