/*
 * Builds a service export package for the current installation. It checks the SQL permissions and
 * whether the upload endpoint answers its ping. It then restores copies of the AV and API
 * databases under "Service_" names, anonymizes both copies, re-encrypts the API copy with a fresh
 * random key that is recorded in the AV copy, takes copy-only backups of both, and streams a JSON
 * metadata entry plus both backup files into a zip. CreateServiceExportAsync drives these stages
 * and reports them on one shared ProgressStep through the message broker. Cleanup of the copies
 * and backup files runs in its finally block on failure, but on success only when the caller
 * invokes the callback handed to onCompleted, which must happen after the archive stream has been
 * written.
 */
using AutoMapper;
using blueControlAPI.ApiControllers;
using blueControlAPI.Anlagenverwaltung.DataManager;
using blueControlAPI.Anlagenverwaltung.Datamodell.DatabaseContext;
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.Anlagenverwaltung.Datamodell.DTO;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Resources.Localization;
using blueControlAPI.SignalR.Main;
using blueControlAPI.SignalR.Progress;
using blueControlAPI.WhComm.Info;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Microsoft.SqlServer.Management.Smo;
using System;
using System.Buffers;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace blueControlAPI.Worker;

internal sealed partial class ServiceExportWorker(IApiEnvironment apiEnvironment, ISystemeinstellungenManager systemeinstellungenManager, IAnlagenManager anlagenManager, IBackupDatabaseWorker backupDatabaseWorker, IAnonymizeDatabaseWorker anonymizeDatabaseWorker, IOptions<AppSettings> appSettingsOptions, DbContextOptions<AvDbContext> avDbContextOptions, TimeProvider timeProvider, ILogger<ServiceExportWorker> logger, IServiceProvider serviceProvider, MainMessageBroker mainMessageBroker) : IServiceExportWorker
{
    /// <summary>
    /// Shape of the ping endpoint's JSON body; only Status is inspected.
    /// </summary>
    private record PingResponse(string Status);

    /// <summary>
    /// Reads every permission in one single-row query and turns it into a three-level support
    /// status, then probes the upload endpoint separately, so a missing upload service never lowers
    /// the database status and vice versa.
    /// </summary>
    public async Task<CheckServiceExportPreconditionsDTO> CheckPreconditionsAsync()
    {
        // Names come from the live connections, so the permission query checks exactly the
        // databases that CopyDatabaseAsync will later copy.
        string avDbName = apiEnvironment.AvDbContext.Database.GetDbConnection().Database;
        string apiDbName = apiEnvironment.DbContext.Database.GetDbConnection().Database;

        // The interpolated SqlQuery sends the database names as parameters. HAS_PERMS_BY_NAME
        // yields 1, 0 or NULL, hence the nullable ints in SqlPermissions. Drop and bulk rights
        // combine a server-wide grant with a database-level grant using bitwise OR, so either
        // grant alone gives 1.
        SqlPermissions? sqlPermissions = await apiEnvironment.DbContext.Database.SqlQuery<SqlPermissions>($"""
            SELECT
                ViewServerState = HAS_PERMS_BY_NAME(null, null, 'VIEW SERVER STATE'),
                ViewServerPerformanceState = HAS_PERMS_BY_NAME(null, null, 'VIEW SERVER PERFORMANCE STATE'),
                CreateDatabase = HAS_PERMS_BY_NAME(null, null, 'CREATE ANY DATABASE'),
                
                BackupAvDb = HAS_PERMS_BY_NAME({avDbName}, 'DATABASE', 'BACKUP DATABASE'),
                BackupAvLog = HAS_PERMS_BY_NAME({avDbName}, 'DATABASE', 'BACKUP LOG'),
                CreateAvDb = HAS_PERMS_BY_NAME({avDbName}, 'DATABASE', 'CREATE DATABASE'),
                DropAvDb = HAS_PERMS_BY_NAME(null, null, 'ALTER ANY DATABASE')
                    | HAS_PERMS_BY_NAME({avDbName}, 'DATABASE', 'CONTROL'),
                BulkImportAv = HAS_PERMS_BY_NAME(null, null, 'ADMINISTER BULK OPERATIONS')
                    | HAS_PERMS_BY_NAME({avDbName}, 'DATABASE', 'ADMINISTER DATABASE BULK OPERATIONS'),
                
                BackupApiDb = HAS_PERMS_BY_NAME({apiDbName}, 'DATABASE', 'BACKUP DATABASE'),
                BackupApiLog = HAS_PERMS_BY_NAME({apiDbName}, 'DATABASE', 'BACKUP LOG'),
                CreateApiDb = HAS_PERMS_BY_NAME({apiDbName}, 'DATABASE', 'CREATE DATABASE'),
                DropApiDb = HAS_PERMS_BY_NAME(null, null, 'ALTER ANY DATABASE')
                    | HAS_PERMS_BY_NAME({apiDbName}, 'DATABASE', 'CONTROL'),
                BulkImportApi = HAS_PERMS_BY_NAME(null, null, 'ADMINISTER BULK OPERATIONS')
                    | HAS_PERMS_BY_NAME({apiDbName}, 'DATABASE', 'ADMINISTER DATABASE BULK OPERATIONS')
            """).SingleAsync();

        // Stays DbAccessRightsMissing unless every required permission below equals exactly 1; a 0
        // or NULL in any of them keeps it.
        CheckServiceExportPreconditionsDTO.SupportStatus status = CheckServiceExportPreconditionsDTO.SupportStatus.DbAccessRightsMissing;

        // A NULL column compares unequal to 1, so an unknown permission counts as missing. The
        // server-state columns are not required here; they only lift Minimal to AllSet.
        if (sqlPermissions is not null
            && sqlPermissions.CreateDatabase == 1
            && sqlPermissions.BackupAvDb == 1
            && sqlPermissions.BackupAvLog == 1
            && sqlPermissions.CreateAvDb == 1
            && sqlPermissions.DropAvDb == 1
            && sqlPermissions.BulkImportAv == 1
            && sqlPermissions.BackupApiDb == 1
            && sqlPermissions.BackupApiLog == 1
            && sqlPermissions.CreateApiDb == 1
            && sqlPermissions.DropApiDb == 1
            && sqlPermissions.BulkImportApi == 1)
        {
            status = CheckServiceExportPreconditionsDTO.SupportStatus.DbAccessRightsMinimal;

            // ?? falls back to ViewServerState only when the performance-state column is NULL.
            // Example: NULL and 1 gives AllSet; 0 and 1 stays Minimal, because 0 is not null.
            if ((sqlPermissions.ViewServerPerformanceState ?? sqlPermissions.ViewServerState) == 1)
            {
                status = CheckServiceExportPreconditionsDTO.SupportStatus.AllSet;
            }
        }

        // Any failure in creating the client, sending the request or parsing the reply is logged
        // at Information level and leaves this false, so the precondition check itself does not
        // throw for network problems.
        bool uploadSupported = false;
        try
        {
            IHttpClientFactory httpClientFactory = apiEnvironment.ResolveService<IHttpClientFactory>();
            using HttpClient httpClient = httpClientFactory.CreateClient("ServiceExport");
            using var httpRequest = new HttpRequestMessage(HttpMethod.Get, "https://service-export.example/service/ping");
            httpRequest.Headers.Authorization = new AuthenticationHeaderValue("Bearer", KeyRing.GetKey(KeyRing.Key.ServiceUploadToken));
            using HttpResponseMessage httpResponse = await httpClient.SendAsync(httpRequest);
            if (httpResponse.IsSuccessStatusCode)
            {
                PingResponse? pingResponse = await httpResponse.Content.ReadFromJsonAsync<PingResponse>();
                // string.Equals is ordinal and case-sensitive: a status of "OK" or a missing
                // status yields false.
                uploadSupported = pingResponse is not null && string.Equals(pingResponse.Status, "ok");
            }
        }
        catch (Exception e)
        {
            LogUploadUnavailable(e);
        }

        return new CheckServiceExportPreconditionsDTO(status, uploadSupported);
    }

    /// <summary>
    /// Runs the full export with a result builder that wraps the deferred stream writer in a
    /// push-stream body, so the zip is produced while the POST body is being sent. At send time
    /// CreateServiceExportAsync has already returned but the database copies and backups still
    /// exist, because cleanup waits for onCompleted's callback.
    /// </summary>
    public async Task<ServiceExportResponseDTO> UploadServiceExportAsync(string? password, string? backupPath, Action<Func<object?, Task>, object?> onCompleted)
    {

        (string fileName, PushStreamHttpContent content) = await CreateServiceExportAsync(password, backupPath, (exportBegin, fileName, streamWriterCallback) =>
        {
            // The body is only a wrapper around the writer callback; nothing is read from the
            // backups until the HTTP client starts sending.
            var content = new PushStreamHttpContent(streamWriterCallback)
            {
                Headers =
                {
                    ContentType = new MediaTypeHeaderValue("application/zip"),
                    LastModified = exportBegin
                }
            };
            // The archive name from CreateArchiveResult is passed out to become the X-Filename
            // header.
            return (fileName, content);
        }, onCompleted);

        IHttpClientFactory httpClientFactory = apiEnvironment.ResolveService<IHttpClientFactory>();
        using HttpClient httpClient = httpClientFactory.CreateClient("ServiceExport");

        using var httpRequest = new HttpRequestMessage(HttpMethod.Post, "https://service-export.example/service/files/");
        httpRequest.Headers.Authorization = new AuthenticationHeaderValue("Bearer", KeyRing.GetKey(KeyRing.Key.ServiceUploadToken));
        // Carries the generated name of the form Backup_<Anlagennummer>_<compact UTC
        // timestamp>.zip to the server.
        httpRequest.Headers.Add("X-Filename", fileName!);
        httpRequest.Content = content;

        using HttpResponseMessage httpResponse = await httpClient.SendAsync(httpRequest);
        // A non-success status throws before the body is read, so the returned DTO only ever comes
        // from a successful response.
        httpResponse.EnsureSuccessStatusCode();
        ServiceExportResponseDTO? response = await httpResponse.Content.ReadFromJsonAsync(FrontendControllerSerializerContext.Default.ServiceExportResponseDTO);

        return response!;
    }

    /// <summary>
    /// Returns whatever toResult builds from the export start time, the archive file name and a
    /// writer callback; the archive is not written here but later, when the caller invokes that
    /// callback on its stream. The AV copy is scrubbed before the API copy is made because the API
    /// scrub writes the new key into the AV copy.
    /// </summary>
    public async Task<TResult> CreateServiceExportAsync<TResult>(string? password, string? backupPath, Func<DateTime, string, Func<Stream, Task>, TResult> toResult, Action<Func<object?, Task>, object?> onCompleted)
    {
        // One progress object with 13 total steps is shared by every stage below; each stage
        // reports sub-progress on it and then advances it with
        // ClearSubProgressAdvancingProgressBy.
        var progressStep = new ProgressStep(13, 0, apiEnvironment.Loc.ValueForKey(L10n.ServiceExport.CollectMetadata));

        Anlage anlage = apiEnvironment.GetAnlage();
        // Captured once in UTC so the metadata, the archive file name and the zip's LastModified
        // header all carry the same instant.
        DateTime exportBegin = timeProvider.GetUtcNow().UtcDateTime;
        await mainMessageBroker.SendProgress(progressStep);
        ServiceExportMetadataDTO metadata = await GetMetadataAsync(exportBegin, anlage);
        progressStep.ClearSubProgressAdvancingProgressBy(1);

        // An explicit backupPath wins; otherwise the stored DatabaseBackupPathHost setting is used
        // for both restore and backup files.
        string? backupPathHost = backupPath ?? (await systemeinstellungenManager.GetSystemeinstellungenAsync()).DatabaseBackupPathHost;

        progressStep.Message = apiEnvironment.Loc.ValueForKey(L10n.ServiceExport.TemporaryCopyOfAvDbContext);
        // The AV copy is created before the try block, so the finally below always has a context
        // for it to drop.
        string avDbName = await CopyDatabaseAsync(backupPathHost, apiEnvironment.AvDbContext, progressStep);
        AvDbContext? newAvDbContext = NewAvDbContext(avDbName);
        // Stays null until the API copy exists; CleanUpAsync skips null arguments, so an early
        // failure only removes what was actually created.
        ApiDbContext? newApiDbContext = null;

        string? avBackupPath = null;
        string? apiBackupPath = null;
        try
        {
            progressStep.ClearSubProgressAdvancingProgressBy(1);

            await ScrubAvDbContextAsync(newAvDbContext, anlage, progressStep);
            progressStep.ClearSubProgressAdvancingProgressBy(1);

            progressStep.Message = apiEnvironment.Loc.ValueForKey(L10n.ServiceExport.TemporaryCopyOfApiDbContext);
            string dbName = await CopyDatabaseAsync(backupPathHost, apiEnvironment.DbContext, progressStep);
            progressStep.ClearSubProgressAdvancingProgressBy(1);

            newApiDbContext = NewApiDbContext(anlage, dbName);
            await ScrubApiDbContextAsync(anlage, dbName, newAvDbContext, newApiDbContext, progressStep);
            progressStep.ClearSubProgressAdvancingProgressBy(1);

            avBackupPath = await BackupDatabaseAsync(backupPathHost, newAvDbContext, avDbName, progressStep);
            progressStep.ClearSubProgressAdvancingProgressBy(1);

            apiBackupPath = await BackupDatabaseAsync(backupPathHost, newApiDbContext, dbName, progressStep);
            progressStep.ClearSubProgressAdvancingProgressBy(1);

            // Only builds the result; the writer callback inside it reads the backups later, which
            // is why cleanup cannot happen in this method on success.
            TResult result = CreateArchiveResult<TResult>(toResult, anlage, exportBegin, metadata, newAvDbContext, avBackupPath, newApiDbContext, apiBackupPath, password, progressStep);

            // Let the caller finish the result before cleaning up and clearing the database backups
            onCompleted(async (tuple) =>
            {
                (AvDbContext avDbContext, ApiDbContext? apiDbContext, string? backupPathAv, string? backupPathApi) = ((AvDbContext, ApiDbContext?, string?, string?))tuple!;
                // The state object is cast back to the exact tuple type passed as the second
                // argument below; passing anything else throws an InvalidCastException here.
                progressStep.ClearSubProgressAdvancingProgressBy(1);
                progressStep.Message = apiEnvironment.Loc.ValueForKey(L10n.ServiceExport.CleanUp);
                await mainMessageBroker.SendProgress(progressStep);
                await CleanUpAsync(avDbContext, apiDbContext, backupPathAv, backupPathApi);
                progressStep.SetFinishedWithMessage(apiEnvironment.Loc.ValueForKey(L10n.ServiceExport.Finished));
                await mainMessageBroker.SendProgress(progressStep);
            }, (avDbContext: newAvDbContext, apiDbContext: newApiDbContext, backupPathAv: avBackupPath, backupPathApi: apiBackupPath));

            // Clearing the locals hands ownership of the copies and backup files to the
            // onCompleted callback, so the finally block's CleanUpAsync does nothing on success.
            // If anything throws before this point, the finally removes what exists.
            newAvDbContext = null;
            newApiDbContext = null;
            avBackupPath = null;
            apiBackupPath = null;

            return result;
        }
        finally
        {
            await CleanUpAsync(newAvDbContext, newApiDbContext, avBackupPath, apiBackupPath);
        }
    }

    /// <summary>
    /// Drops the API copy before the AV copy, then deletes the backup files. The contexts point at
    /// the "Service_" catalogs, so EnsureDeletedAsync removes the copies, not the live databases.
    /// File problems are logged rather than thrown, so one undeletable backup does not stop removal
    /// of the other.
    /// </summary>
    private async Task CleanUpAsync(AvDbContext? newAvDbContext, ApiDbContext? newApiDbContext, string? avBackupPath, string? apiBackupPath)
    {
        if (newApiDbContext is not null)
        {
            await newApiDbContext.Database.EnsureDeletedAsync();
            await newApiDbContext.DisposeAsync();
        }
        if (newAvDbContext is not null)
        {
            await newAvDbContext.Database.EnsureDeletedAsync();
            await newAvDbContext.DisposeAsync();
        }

        if (avBackupPath is not null)
        {
            // File.Exists checks the path from this process; when it does not exist here, the
            // message is logged without an exception.
            if (File.Exists(avBackupPath))
            {
                try
                {
                    File.Delete(avBackupPath);
                }
                catch (Exception e)
                {
                    LogCouldNotDeleteBackup(e, avBackupPath);
                }
            }
            else
            {
                LogCouldNotDeleteBackup(null, avBackupPath);
            }
        }
        if (apiBackupPath is not null)
        {
            if (File.Exists(apiBackupPath))
            {
                try
                {
                    File.Delete(apiBackupPath);
                }
                catch (Exception e)
                {
                    LogCouldNotDeleteBackup(e, apiBackupPath);
                }
            }
            else
            {
                LogCouldNotDeleteBackup(null, apiBackupPath);
            }
        }
    }

    /// <summary>
    /// Backs up and restores the source database under a derived name: a source "Foo" gives the
    /// copy "Service_Foo", using the file "Service_Foo.bak" in backupPath. The cast requires the
    /// SQL Server provider. [NotNull] tells the nullability analysis that backupPath is non-null
    /// once this returns.
    /// </summary>
    private async Task<string> CopyDatabaseAsync([NotNull] string? backupPath, DbContext dbContext, ProgressStep progressStep)
    {
        var connection = (SqlConnection)dbContext.Database.GetDbConnection();

        var targetDatabaseName = "Service_" + connection.Database;
        await backupDatabaseWorker.ExecuteBackupAndRestoreAsync(connection, connection.Database, targetDatabaseName, backupPath, "Service_" + connection.Database + ".bak", progressStep);
        return targetDatabaseName;
    }

    /// <summary>
    /// Makes a copy-only backup of a copied database into backupPath as dbName + ".bak". The
    /// returned full path is both what AddFileStreamAsync reads and what CleanUpAsync deletes.
    /// </summary>
    private async Task<string> BackupDatabaseAsync(string? backupPath, DbContext dbContext, string dbName, ProgressStep progressStep)
    {
        progressStep.Message = apiEnvironment.Loc.ValueForKey(L10n.ServiceExport.BackupDatabase);

        // The context passed in is the copy's, so the backup command runs on a connection to the
        // copied database.
        var connection = (SqlConnection)dbContext.Database.GetDbConnection();
        (string backupPathWithFileName, bool commandAborted) = await backupDatabaseWorker.ExecuteBackupSqlAsync(connection, dbName, backupPath, dbName + ".bak", progressStep, copyOnly: true);
        return backupPathWithFileName;
    }

    /// <summary>
    /// Starts from the configured AV connection string and swaps only the catalog to the copy's
    /// name. The builder is seeded with the injected options, so other configured options carry
    /// over before UseSqlServer sets the new connection.
    /// </summary>
    private AvDbContext NewAvDbContext(string avDbName)
    {
        string connectionString = new SqlConnectionStringBuilder(appSettingsOptions.Value.ConnectionStringAvDb!) { InitialCatalog = avDbName }.ToString();
        var optionsBuilder = new DbContextOptionsBuilder<AvDbContext>(avDbContextOptions);
        optionsBuilder.UseSqlServer(connectionString);
        return new AvDbContext(optionsBuilder.Options, timeProvider);
    }

    /// <summary>
    /// Anonymizes the AV copy for this installation's id. Each reported sub-step is placed as
    /// sub-progress and sent as a copy scaled into one total step, so the bar moves smoothly inside
    /// a single step; the stage then advances the step by one.
    /// </summary>
    private async Task ScrubAvDbContextAsync(AvDbContext newAvDbContext, Anlage anlage, ProgressStep progressStep)
    {
        await anonymizeDatabaseWorker.AnonymizeDatabaseAsync(newAvDbContext, anlage.Id, async (ProgressStep step) =>
        {
            progressStep.Message = apiEnvironment.Loc.ValueForKey(L10n.ServiceExport.AnonymizeAvDbContext);
            progressStep.SetSubProgress(step);
            await mainMessageBroker.SendProgress(progressStep.CopyWithSubProgressScaledIntoTotal(1));
        });
        progressStep.ClearSubProgressAdvancingProgressBy(1);
    }

    /// <summary>
    /// Builds the connection from the installation's stored connection string with only the catalog
    /// replaced, so the context targets the copied API database.
    /// </summary>
    private ApiDbContext NewApiDbContext(Anlage anlage, string dbName)
    {
        string originalConnectionString = anlagenManager.GetConnectionString(anlage.Id);
        string connectionString = new SqlConnectionStringBuilder(originalConnectionString) { InitialCatalog = dbName }.ToString();
        return anlagenManager.BuildApiDbContext(anlage, connectionString);
    }

    /// <summary>
    /// Anonymizes the API copy, re-encrypts it with a freshly generated key, and stores that key in
    /// the AV copy for this installation. The live databases keep their own key.
    /// </summary>
    private async Task ScrubApiDbContextAsync(Anlage anlage, string dbName, AvDbContext newAvDbContext, ApiDbContext newApiDbContext, ProgressStep progressStep)
    {
        await anonymizeDatabaseWorker.AnonymizeDatabaseAsync(newApiDbContext, async (ProgressStep step) =>
        {
            progressStep.Message = apiEnvironment.Loc.ValueForKey(L10n.ServiceExport.AnonymizeApiDbContext);
            progressStep.SetSubProgress(step);
            await mainMessageBroker.SendProgress(progressStep.CopyWithSubProgressScaledIntoTotal(1));
        });
        progressStep.ClearSubProgressAdvancingProgressBy(1);

        // Generate a new key and re-encrypt data using that new key
        var worker = new RecryptDatabaseWorker();
        // 16 random bytes from the cryptographic generator form the new 128-bit key used for
        // re-encryption and stored below.
        byte[] newKey = RandomNumberGenerator.GetBytes(16);
        await worker.RecryptDatabaseAsync(apiEnvironment.Loc, newApiDbContext, newKey, keepRecoveryModel: false, async (ProgressStep step) =>
        {
            progressStep.Message = apiEnvironment.Loc.ValueForKey(L10n.ServiceExport.ReEncryptApiDbContext);
            progressStep.SetSubProgress(step);
            await mainMessageBroker.SendProgress(progressStep.CopyWithSubProgressScaledIntoTotal(1));
        });

        // The AV copy runs in Simple recovery while the installation record and key are written;
        // the model returned here is restored afterwards.
        RecoveryModel originalRecoveryModel = await BackupDatabaseWorker.SetRecoveryModelAsync(newAvDbContext, RecoveryModel.Simple);
        // Constructed on the AV copy's context, so the lookup and the key write below touch the
        // copy, not the live AV database.
        var newAnlagenManager = new AnlagenManager(newAvDbContext, apiEnvironment.Mapper, appSettingsOptions, logger, timeProvider, serviceProvider);
        Anlage? newAnlage = await newAnlagenManager.GetByIdAsync(anlage.Id);
        if (newAnlage is not null)
        {
            // The copied installation record is pointed at the copied API database name; when the
            // id is not found, the key is still added.
            newAnlage.Datenbankname = dbName;
        }
        newAnlagenManager.AddAnlageDbKey(newKey, AnlageDTO.DbKeyEncryptionType.Argon2AESGCM, anlage.Id, true);
        await BackupDatabaseWorker.SetRecoveryModelAsync(newAvDbContext, originalRecoveryModel);
    }

    /// <summary>
    /// Metadata alone, stamped with the current UTC time instead of an export start time.
    /// </summary>
    public async Task<ServiceExportMetadataDTO> GetMetadataAsync()
    {
        Anlage anlage = apiEnvironment.GetAnlage();
        ServiceExportMetadataDTO result = await GetMetadataAsync(timeProvider.GetUtcNow().UtcDateTime, anlage);
        return result;
    }

    /// <summary>
    /// Gathers process host details, one required SQL Server row, and optional parts (SQL host
    /// details, WhComm infos, directory hashes). Optional parts become null on failure, so only the
    /// SQL Server query and the settings lookup can make metadata collection fail.
    /// </summary>
    private async Task<ServiceExportMetadataDTO> GetMetadataAsync(DateTime exportBegin, Anlage anlage)
    {
        OperatingSystem oSVersion = Environment.OSVersion;
        GCMemoryInfo gCMemoryInfo = System.GC.GetGCMemoryInfo();
        var hostMetadata = new ServiceExportMetadataDTO.HostMetadataDTO(oSVersion.Platform, oSVersion.VersionString, timeProvider.GetLocalNow(), timeProvider.LocalTimeZone.ToString(), Environment.ProcessorCount, gCMemoryInfo.TotalAvailableMemoryBytes, gCMemoryInfo.TotalCommittedBytes, Environment.Is64BitOperatingSystem, Environment.Is64BitProcess);

        // SingleAsync throws unless exactly one row comes back; this query has no FROM clause, so
        // it returns one row.
        ServiceExportMetadataDTO.SqlServerMetadataDTO sqlServerMetadata = await apiEnvironment.DbContext.Database.SqlQueryRaw<ServiceExportMetadataDTO.SqlServerMetadataDTO>(
            """
            SELECT
                Version = @@VERSION,
                CurrentTime = SYSDATETIMEOFFSET(),
                CurrentTimezone = CURRENT_TIMEZONE(),
                Collation = CAST(SERVERPROPERTY('Collation') as nvarchar(128)),
                Language = @@LANGUAGE,
                MaxConnections = @@MAX_CONNECTIONS
            """).SingleAsync();

        ServiceExportMetadataDTO.SqlServerHostMetadataDTO? sqlServerHostMetadata = await GetSqlServerHostMetadataAsync();
        IMapper mapper = apiEnvironment.Mapper;
        ServiceExportMetadataDTO.SystemeinstellungenDTO systemeinstellungen = mapper.Map<ServiceExportMetadataDTO.SystemeinstellungenDTO>(await apiEnvironment.ResolveService<ISystemeinstellungenManager>().GetSystemeinstellungenAsync());
        ServiceExportMetadataDTO.WhcommInfosDTO? whcommInfos = await GetWhcommInfosAsync();
        // Location can be an empty string, so the check below requires a non-empty value whose
        // directory exists before hashing.
        string? directory = Assembly.GetExecutingAssembly().Location;
        // The same directory is passed as both display name and path, so the root entry carries
        // the full path while nested entries carry plain names.
        ServiceExportMetadataDTO.DirectoryDetailsDTO? directoryDetails = (directory is not null && directory.Length > 0 && Directory.Exists(Path.GetDirectoryName(directory)))
            ? await HashDirectoryAsync(Path.GetDirectoryName(directory)!, Path.GetDirectoryName(directory)!)
            : null;
        // Anlagennummer is asserted non-null here and also forms part of the archive file name.
        return new ServiceExportMetadataDTO(exportBegin, anlage.Anlagennummer!, SoftwareVersions.Version.ToString(), hostMetadata, sqlServerMetadata, sqlServerHostMetadata, systemeinstellungen, whcommInfos, directoryDetails);
    }

    /// <summary>
    /// Queries sys.dm_os_sys_info; any failure, for example missing server-state permission, is
    /// logged and returns null so the export continues.
    /// </summary>
    private async Task<ServiceExportMetadataDTO.SqlServerHostMetadataDTO?> GetSqlServerHostMetadataAsync()
    {
        try
        {
            ServiceExportMetadataDTO.SqlServerHostMetadataDTO? sqlServerHostMetadata = await apiEnvironment.DbContext.Database.SqlQueryRaw<ServiceExportMetadataDTO.SqlServerHostMetadataDTO>(
                """
                SELECT
                    CpuCount = DOSI.cpu_count,
                    HyperthreadRatio = DOSI.hyperthread_ratio,
                    PhysicalMemoryKb = DOSI.physical_memory_kb,
                    VirtualMemoryKb = DOSI.virtual_memory_kb,
                    CommittedKb = DOSI.committed_kb,
                    CommittedTargetKb = DOSI.committed_target_kb,
                    MaxWorkersCount = DOSI.max_workers_count,
                    VirtualMachineType = DOSI.virtual_machine_type_desc,
                    ContainerType = DOSI.container_type_desc
                FROM sys.dm_os_sys_info DOSI
                """).SingleOrDefaultAsync();
            return sqlServerHostMetadata;
        }
        catch (Exception e)
        {
            LogCouldNotDetermineSqlServerHostDetails(e);
            return null;
        }
    }

    /// <summary>
    /// Version info is required: if it fails, the whole WhComm section is null. Build info is
    /// optional: if it fails, only its four fields are null.
    /// </summary>
    private async Task<ServiceExportMetadataDTO.WhcommInfosDTO?> GetWhcommInfosAsync()
    {
        var client = apiEnvironment.ResolveService<Info.InfoClient>();
        VersionInfoResponse versionInfo;
        try
        {
            versionInfo = await client.GetVersionInfoAsync(new VersionInfoRequest());
        }
        catch (Exception e)
        {
            LogCouldNotDetermineBcsVersionInfos(e);
            return null;
        }

        BuildInfoResponse? buildInfo;
        try
        {
            buildInfo = await client.GetBuildInfoAsync(new BuildInfoRequest());
        }
        catch (Exception e)
        {
            LogCouldNotDetermineBcsBuildInfos(e);
            buildInfo = null;
        }

        var whCommInfos = new ServiceExportMetadataDTO.WhcommInfosDTO(versionInfo.Version, versionInfo.VersionCore, buildInfo?.BuildDatetime, buildInfo?.BuildGitClean, buildInfo?.BuildGitHash, buildInfo?.BuildUser);
        return whCommInfos;
    }

    /// <summary>
    /// Rents a pooled buffer and slices it to exactly 20 bytes, because Rent may return more. The
    /// one buffer is reused through the whole recursion, which is possible because each hash is
    /// awaited before the next starts.
    /// </summary>
    private async Task<ServiceExportMetadataDTO.DirectoryDetailsDTO> HashDirectoryAsync(string directoryName, string fullPath)
    {
        using IMemoryOwner<byte> memoryOwner = MemoryPool<byte>.Shared.Rent(20);
        var directoryInfo = new DirectoryInfo(fullPath);
        return await HashDirectoryAsync(memoryOwner.Memory.Slice(0, 20), directoryName, directoryInfo);
    }

    private async Task<ServiceExportMetadataDTO.DirectoryDetailsDTO> HashDirectoryAsync(Memory<byte> buffer, string directoryName, DirectoryInfo directoryInfo)
    {
        // Starts with empty file and directory lists that the loop fills; an empty directory
        // yields an entry with both lists empty.
        var directory = new ServiceExportMetadataDTO.DirectoryDetailsDTO(directoryName, [], []);
        foreach (var entry in directoryInfo.EnumerateFileSystemInfos())
        {
            if (entry is DirectoryInfo subDirectoryInfo)
            {
                // Recurses depth-first; subdirectories are named by their short Name only.
                directory.Directories.Add(await HashDirectoryAsync(buffer, subDirectoryInfo.Name, subDirectoryInfo));
                continue;
            }

            // Skips any entry that is neither a directory nor a file.
            if (entry is not FileInfo fileInfo)
            {
                continue;
            }

            FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(fileInfo.FullName);

            // Only an IOException from hashing is caught; that file is still listed, with "?" as
            // its hash, so one locked file does not abort the listing.
            try
            {
                string hash = await HashHelper.ComputeFileHashAsync(fileInfo, buffer);
                directory.Files.Add(new ServiceExportMetadataDTO.FileDetailsDTO(fileInfo.Name, hash, fileVersionInfo.ProductVersion));
            }
            catch (IOException e)
            {
                LogErrorComputingHash(e, fileInfo.FullName);
                directory.Files.Add(new ServiceExportMetadataDTO.FileDetailsDTO(fileInfo.Name, "?", fileVersionInfo.ProductVersion));
            }
        }
        return directory;
    }

    /// <summary>
    /// Builds the archive name as Backup_&lt;Anlagennummer&gt;_&lt;UTC time as
    /// yyyyMMddTHHmmssZ&gt;.zip and hands toResult a writer that, when invoked, resets progress to
    /// three sub-steps and then writes metadata, the AV backup and the API backup into the stream.
    /// </summary>
    private TResult CreateArchiveResult<TResult>(Func<DateTime, string, Func<Stream, Task>, TResult> toResult, Anlage anlage, DateTime exportBegin, ServiceExportMetadataDTO metadata, AvDbContext newAvDbContext, string avBackupPath, ApiDbContext newApiDbContext, string apiBackupPath, string? password, ProgressStep progressStep)
    {
        return toResult(exportBegin, $"Backup_{anlage.Anlagennummer}_{exportBegin:yyyyMMdd'T'HHmmss'Z'}.zip", async (stream) =>
        {
            progressStep.Message = apiEnvironment.Loc.ValueForKey(L10n.ServiceExport.CreateArchive);
            progressStep.CurrentSubStep = 0;
            progressStep.TotalSubSteps = 3;
            await mainMessageBroker.SendProgress(progressStep);

            // IsStreamOwner = false lets disposal finish the zip's central directory without
            // closing the caller's stream.
            await using var zipStream = new ZipOutputStream(stream) { IsStreamOwner = false };
            // Level 3 on SharpZipLib's 0–9 scale favours speed over size for the large backup
            // files.
            zipStream.SetLevel(3);
            // A null password leaves the entries unencrypted; a non-null password makes
            // SharpZipLib encrypt every entry.
            zipStream.Password = password;

            await AddMetadataAsync(zipStream, metadata);
            progressStep.CurrentSubStep = progressStep.CurrentSubStep + 1;
            await mainMessageBroker.SendProgress(progressStep.CopyWithSubProgressScaledIntoTotal(1));

            await AddFileStreamAsync(zipStream, newAvDbContext, avBackupPath, progressStep);
            progressStep.CurrentSubStep = progressStep.CurrentSubStep + 1;
            await mainMessageBroker.SendProgress(progressStep.CopyWithSubProgressScaledIntoTotal(1));

            await AddFileStreamAsync(zipStream, newApiDbContext, apiBackupPath, progressStep);
            progressStep.CurrentSubStep = progressStep.CurrentSubStep + 1;
            await mainMessageBroker.SendProgress(progressStep.CopyWithSubProgressScaledIntoTotal(1));
        });
    }

    /// <summary>
    /// Serializes the metadata straight into the entry with the source-generated JSON context, so
    /// no intermediate string is built.
    /// </summary>
    private async Task AddMetadataAsync(ZipOutputStream zipStream, ServiceExportMetadataDTO metadata)
    {
        var zipEntry = new ZipEntry("metadata.json") { DateTime = timeProvider.GetUtcNow().UtcDateTime };
        await zipStream.PutNextEntryAsync(zipEntry);
        await JsonSerializer.SerializeAsync(zipStream, metadata, FrontendControllerSerializerContext.Default.ServiceExportMetadataDTO);
        await zipStream.CloseEntryAsync(CancellationToken.None);
    }

    /// <summary>
    /// Reads the backup file through SQL Server's OPENROWSET BULK, so the file is read by the
    /// server from its own file system rather than by this process. OPENROWSET BULK needs a literal
    /// path, hence the escaped nvarchar literal instead of a parameter.
    /// </summary>
    private async Task AddFileStreamAsync(ZipOutputStream zipStream, DbContext dbContext, string backupPath, ProgressStep progressStep)
    {
        var connection = (SqlConnection)dbContext.Database.GetDbConnection();
        await using SqlCommand cmd = connection.CreateCommand();
        cmd.CommandType = CommandType.Text;
        cmd.CommandText = "SELECT DATALENGTH(MyFile.BulkColumn), MyFile.BulkColumn FROM OPENROWSET(BULK " + StringHelper.ToNVarcharLiteral(backupPath) + ", SINGLE_BLOB) MyFile(BulkColumn)";

        // SequentialAccess lets GetStream read the blob without buffering it whole, but columns
        // must be read in order: the length in column 0 before the stream in column 1.
        await using SqlDataReader reader = await cmd.ExecuteReaderAsync(CommandBehavior.SingleRow | CommandBehavior.SingleResult | CommandBehavior.SequentialAccess);
        bool read = await reader.ReadAsync();
        if (!read)
        {
            // No row means OPENROWSET produced no data, and the entry is not started.
            throw new ObjectNotFound();
        }

        long length = reader.GetInt64(0);
        var subProgress = new ProgressStep(progressStep.TotalSubSteps ?? 1, progressStep.CurrentSubStep ?? 0, progressStep.Message);
        subProgress.CurrentSubStep = 0;
        // The total is clamped to int range, so a backup larger than 2,147,483,647 bytes shows
        // that value as its total.
        subProgress.TotalSubSteps = int.CreateSaturating(length);
        // Setting Size up front records the known length in the entry instead of leaving it
        // unknown.
        var zipEntry = new ZipEntry(Path.GetFileName(backupPath)) { DateTime = timeProvider.GetUtcNow().UtcDateTime, Size = length };
        await zipStream.PutNextEntryAsync(zipEntry);
        // Hold the last scaled values sent, so a message goes out only when the visible progress
        // changes rather than after every 4096-byte chunk.
        int lastStep = 0;
        int lastTotalStep = 0;
        await using (Stream stream = reader.GetStream(1))
        {
            using IMemoryOwner<byte> buffer = MemoryPool<byte>.Shared.Rent(4096);
            int bytesRead;
            while ((bytesRead = await stream.ReadAsync(buffer.Memory)) != 0)
            {
                await zipStream.WriteAsync(buffer.Memory.Slice(0, bytesRead));
                subProgress.CurrentSubStep += bytesRead;
                ProgressStep subProgressScaled = subProgress.CopyWithSubProgressScaledIntoTotal(1);
                if (lastStep != subProgressScaled.CurrentStep || lastTotalStep != subProgressScaled.TotalSteps)
                {
                    lastStep = subProgressScaled.CurrentStep;
                    lastTotalStep = subProgressScaled.TotalSteps;
                    // The with-expression sends a modified copy; the shared progressStep keeps its
                    // own CurrentSubStep, which the caller then increments.
                    await mainMessageBroker.SendProgress(progressStep with { CurrentSubStep = subProgressScaled.CurrentStep, TotalSubSteps = subProgressScaled.TotalSteps });
                }
            }
            await zipStream.CloseEntryAsync(CancellationToken.None);
        }
    }

    /// <summary>
    /// Logging methods are source-generated from these LoggerMessage attributes on partial methods.
    /// </summary>
    [LoggerMessage(Level = LogLevel.Information, Message = "Service-export upload unavailable")]
    private partial void LogUploadUnavailable(Exception e);

    [LoggerMessage(Level = LogLevel.Warning, Message = """Could not determine SQL Server host-details""")]
    private partial void LogCouldNotDetermineSqlServerHostDetails(Exception e);

    [LoggerMessage(Level = LogLevel.Warning, Message = """Could not determine bCS version-infos""")]
    private partial void LogCouldNotDetermineBcsVersionInfos(Exception e);

    [LoggerMessage(Level = LogLevel.Warning, Message = """Could not determine bCS build-infos""")]
    private partial void LogCouldNotDetermineBcsBuildInfos(Exception e);

    [LoggerMessage(Level = LogLevel.Warning, Message = "Error computing hash of {fileName}")]
    private partial void LogErrorComputingHash(Exception e, string fileName);

    /// <summary>
    /// The exception is null when the backup file was not found rather than failing to delete.
    /// </summary>
    [LoggerMessage(Level = LogLevel.Warning, Message = "Could not delete service-backup \"{fileName}\" from SQL Server")]
    private partial void LogCouldNotDeleteBackup(Exception? e, string fileName);

    /// <summary>
    /// Maps the permission query's columns by name; every value is a nullable int because
    /// HAS_PERMS_BY_NAME can return NULL.
    /// </summary>
    private record SqlPermissions(int? ViewServerState, int? ViewServerPerformanceState, int? CreateDatabase, int? BackupAvDb, int? BackupAvLog, int? CreateAvDb, int? DropAvDb, int? BulkImportAv, int? BackupApiDb, int? BackupApiLog, int? CreateApiDb, int? DropApiDb, int? BulkImportApi);
}
