/*
 * Runs the API's one-time startup and shutdown work inside the host lifecycle. On start, it
 * migrates and tunes the administration database. It then walks every Anlage returned by
 * IAnlagenManager, opening a SystemApiEnvironment for each to migrate its database, clear locks,
 * write start log and alarm entries, and refresh backend and firmware data. It gathers scheduled
 * tasks from every Anlage and registers them in one call at the end. On stop, it writes an end
 * entry into each Anlage's system log and bundles any failures into one AggregateException. Guard
 * flags keep startup and shutdown from repeating when both the lifecycle hooks and the plain
 * StartAsync/StopAsync reach them.
 */
using blueControlAPI.Anlagenverwaltung.Datamodell.DatabaseContext;
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.ComTask.Helper;
using blueControlAPI.Datamodell.Conventions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Authentication;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.HostedServices.SchedulingTaskQueue;
using blueControlAPI.HostedServices.SchedulingTaskQueue.Tasks;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.Logging;
using blueControlAPI.Interface.Helper.Templates;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.General;
using blueControlAPI.Observability;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.Diagnostics;
using System.Security.Cryptography;
using blueControlAPI.Helper.ErrorMonitoring;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.HostedServices;

/// <summary>
/// As an IHostedLifecycleService, the host calls StartingAsync before StartAsync and StoppedAsync
/// after StopAsync, so StartAsync and StopAsync only act as fallbacks when StartingAsync was not
/// called.
/// </summary>
public class StartUpHostedService : IHostedLifecycleService
{
    /// <summary>
    /// Scoped services such as AvDbContext are not injected directly; each startup or shutdown run
    /// creates its own async scope from this factory, and the factory is also handed to
    /// SystemApiEnvironment.ForAnlageAsync.
    /// </summary>
    private IServiceScopeFactory _serviceScopeFactory;

    /// <summary>
    /// Indicates if StartingAsync() has been called.
    /// </summary>
    bool _startingCalled;

    /// <summary>
    /// Indicates if startup has been overall executed, even if <see cref="StartingAsync"/> wasn't called.
    /// </summary>
    bool _startupCalled;

    /// <summary>
    /// Indicates if shutdown has been overall executed, even if <see cref="StartingAsync"/> wasn't called.
    /// </summary>
    bool _shutdownCalled;

    public StartUpHostedService(IServiceScopeFactory serviceScopeFactory)
    {
        _serviceScopeFactory = serviceScopeFactory;
    }

    public async Task StartingAsync(CancellationToken cancellationToken)
    {
        // Set before startup runs so that StartAsync and StopAsync see the lifecycle hooks are in
        // use and skip their fallback paths.
        _startingCalled = true;

        await StartupAsync(cancellationToken);
    }

    private async Task StartupAsync(CancellationToken cancellationToken)
    {
        // Returns on a second call, for example when StartAsync follows StartingAsync; because the
        // flag is set before any work, a startup that threw is not retried.
        if (_startupCalled)
        {
            return;
        }

        _startupCalled = true;

        // The whole startup is traced as one internal activity; StartActivity returns null when
        // nothing listens, which the using declaration tolerates.
        using var activity = OpenTelemetryExtensions.ActivitySource.StartActivity(nameof(StartUpHostedService) + "." + nameof(StartupAsync), ActivityKind.Internal);

        try
        {
            // Resolve scoped services (using a created scope)
            var scope = _serviceScopeFactory.CreateAsyncScope();
            try
            {
                var timeProvider = scope.ServiceProvider.GetRequiredService<TimeProvider>();
                var logger = scope.ServiceProvider.GetRequiredService<ILogger<StartUpHostedService>>();
                var avDbContext = scope.ServiceProvider.GetRequiredService<AvDbContext>();
                var appSettings = scope.ServiceProvider.GetRequiredService<IOptions<AppSettings>>();
                // Evaluated before migration so the code can later tell whether the administration
                // database already had its Anlagen table; the && skips the table check when the
                // server cannot be reached.
                var anlageTabelleExists = await avDbContext.Database.CanConnectAsync(cancellationToken) && await avDbContext.TableExistsAsync(avDbContext.Anlagen.EntityType, cancellationToken);

                // Applies pending migrations, creating the database if it does not exist yet.
                await avDbContext.Database.MigrateAsync(cancellationToken);

                await ConfigureDatabaseAsync(logger, avDbContext, cancellationToken);

                // Only for a database that had no Anlagen table before migration, and only when a
                // connection string is configured, the Initial Catalog of that connection string
                // becomes the candidate name; with "Initial Catalog=X" the value is "X", otherwise
                // null.
                string? ersteDatenbank = !anlageTabelleExists && !string.IsNullOrWhiteSpace(appSettings.Value.ConnectionString) ? new SqlConnectionStringBuilder(appSettings.Value.ConnectionString).InitialCatalog : null;
                // Looks up the Anlage with key 1 and updates it only when its Datenbankname
                // differs by ordinal comparison, so an already matching name causes no save.
                if (!string.IsNullOrWhiteSpace(ersteDatenbank) && (await avDbContext.Anlagen.FindAsync([1L], cancellationToken) is Anlage ersteAnlage) &&
                    !string.Equals(ersteAnlage.Datenbankname, ersteDatenbank, StringComparison.Ordinal))
                {
                    ersteAnlage.Datenbankname = ersteDatenbank;
                    // Saved under the system principal for Anlage 1.
                    await avDbContext.SaveChangesAsync(BlueControlPrincipal.GetSystemUserPrincipal(1), cancellationToken);
                }

                await DbKeyEncryption.CheckEncryptionAsync(scope.ServiceProvider, avDbContext, timeProvider);

                var verwaltungsManager = scope.ServiceProvider.GetRequiredService<IAnlagenManager>();
                // Anlagen are processed one after another; an exception in any of them leaves the
                // loop, skips the remaining Anlagen and reaches the outer catch.
                var anlageList = await verwaltungsManager.GetListAsync();

                // Tasks from all Anlagen are collected here so the registry receives them in one
                // call after the loop.
                var scheduledTasks = new List<IScheduledTask>();

                foreach (var anlage in anlageList)
                {
                    // Created outside the inner try, so if creation throws there is nothing to
                    // dispose and the exception ends the whole startup.
                    var apiEnv = await SystemApiEnvironment.ForAnlageAsync(_serviceScopeFactory, anlage);
                    try
                    {
                        // Points ApiDbContextInterceptor.Current at this Anlage's context before
                        // any of its services are resolved or used.
                        ApiDbContextInterceptor.Current = apiEnv.DbContext;

                        // Captured before migration so that a false value later marks a freshly
                        // created Anlage database.
                        var dbExists = await apiEnv.DbContext.Database.CanConnectAsync(cancellationToken);

                        await apiEnv.DbContext.Database.MigrateAsync(cancellationToken);

                        var sperrenmanager = apiEnv.ResolveService<IDatensatzsperrenManager>();

                        await sperrenmanager.DeleteAllSperrenAsync();

                        // Reads the Systemeinstellungen row with the lowest Id; FirstAsync throws
                        // on an empty table, which aborts startup.
                        var neudruck = await apiEnv.DbContext.Systemeinstellungen.OrderBy(it => it.Id).FirstAsync(cancellationToken);

                        // Remote logging and error monitoring are decided from each Anlage's own
                        // settings, so the static error monitoring service is activated as soon as
                        // any Anlage asks for it.
                        await ActivateRemoteLoggingIfConfiguredAsync(apiEnv, neudruck, timeProvider);
                        ActivateErrorMonitoringIfConfigured(apiEnv, neudruck);

                        // The same SQL Server tuning that was applied to the administration
                        // database.
                        await ConfigureDatabaseAsync(logger, apiEnv.DbContext, cancellationToken);

                        var principal = BlueControlPrincipal.GetSystemUserPrincipal(anlage.Id);
                        var protokollWriter = apiEnv.ResolveService<ISystemprotokollWriter>();
                        await protokollWriter.WriteProtokollAsync(SystemEreignisGruppe.System, SystemEreignis.SystemStart, "", principal);

                        var alarmManager = apiEnv.ResolveService<IAlarmeManager>();

                        // Raises a system start alarm with no related objects, stamped with the
                        // current UTC time from the injected TimeProvider.
                        await alarmManager.AlarmEventAsync(Alarmtypen.Systemstart, null, null, null, "", timeProvider.GetUtcNow().UtcDateTime);

                        var manager = apiEnv.ResolveService<ISystemdatenManager>();

                        await manager.SetBackendDatenAsync(principal);

                        var systemeinstellungenManager = apiEnv.ResolveService<ISystemeinstellungenManager>();

                        await systemeinstellungenManager.SetBackendDatenAsync(principal);

                        // Only a database that did not exist before migration gets a
                        // HotlineCodeCounter.
                        if (!dbExists)
                        {
                            // GetInt32 excludes its upper bound, so the value lies in 0 to 15 and
                            // always fits in a byte; it comes from a cryptographic random source.
                            neudruck.HotlineCodeCounter = (byte)RandomNumberGenerator.GetInt32(0, 16);
                            // Persists the changed settings row through the manager under the
                            // system principal.
                            await systemeinstellungenManager.UpdateAsync(neudruck.Id, neudruck, false, principal, true);
                        }

                        await ComTaskTransaktionDataManager.ResetTransaktionInTransmissionAsync(apiEnv);

                        var fwUpdateManager = apiEnv.ResolveService<IFirmwareupdatesManager>();
                        // Reorganizes the firmware updates first, then refreshes the
                        // update-available state for each device kind in turn.
                        await fwUpdateManager.ReorgFwUpdatesAsync(principal);
                        await fwUpdateManager.UpdateTuerkomponentenFirmwareupdateAvailableAsync(principal);
                        await fwUpdateManager.UpdateTouchTerminalsFirmwareupdateAvailableAsync(principal);
                        await fwUpdateManager.UpdateProgrammiergeraeteFirmwareupdateAvailableAsync(principal);
                        await fwUpdateManager.UpdateProgrammieradapterFirmwareupdateAvailableAsync(principal);
                        await fwUpdateManager.UpdateZkzsFirmwareupdateAvailableAsync(principal);
                        await fwUpdateManager.UpdateAktiveIdentmedienFirmwareupdateAvailableAsync(principal);

                        // Copy Templates to ProgrammData
                        if (!string.Equals(anlage.Anlagennummer, "DEMO") &&
                            !string.Equals(anlage.Anlagennummer, "@@AutoDetermined") &&
                            !anlage.Anlagennummer.StartsWith("DefAnNr"))
                        {
                            var templateEngine = apiEnv.ResolveService<ITemplateEngine>();
                            await templateEngine.CopyFilesToCommonApplicationDataAsync(null);
                        }

                        // Migrate encrypted middleware tokens
                        var middlewareZugangManager = apiEnv.ResolveService<IMiddlewareZugangManager>();
                        await middlewareZugangManager.MigrateEncryptedTokensAsync();

                        // Added only after all preceding steps for this Anlage succeeded.
                        scheduledTasks.AddRange(await CreateScheduledTasksForAnlageAsync(apiEnv, anlage, cancellationToken));
                    }
                    finally
                    {
                        if (apiEnv is not null)
                        {
                            // The environment is disposed even when a step above throws.
                            await apiEnv.DisposeAsync();
                        }
                    }
                }

                // Schedule all recurring tasks
                if (scheduledTasks.Count > 0)
                {
                    // The registry is only resolved when at least one task exists; with none,
                    // ScheduleTasks is never called.
                    var taskScheduler = scope.ServiceProvider.GetRequiredService<IScheduledTaskRegistry>();
                    taskScheduler.ScheduleTasks(scheduledTasks);
                }
            }
            finally
            {
                // Disposed after the loop, so scoped services such as AvDbContext stay usable for
                // all Anlagen.
                await scope.DisposeAsync();
            }
        }
        catch (Exception ex)
        {
            // The exception is reported and then rethrown with its original stack, so a failed
            // startup still surfaces to the host.
            ErrorMonitoringService.CaptureException(ex);
            throw;
        }
    }

    /// <summary>
    /// Applies SQL Server database settings and returns at once for any other provider. Each
    /// setting sits in its own try block, so a failure such as a missing permission or an
    /// unsupported option is logged at Debug level and the remaining settings are still attempted.
    /// Every block reads the current value first and runs its ALTER only when a change is needed.
    /// </summary>
    private static async Task ConfigureDatabaseAsync(ILogger<StartUpHostedService> logger, DbContext dbContext, CancellationToken cancellationToken)
    {
        if (!dbContext.Database.IsSqlServer())
        {
            return;
        }

        // Try to set ELEVATE_ONLINE=WHEN_SUPPORTED before running migrations because schema modifications wait for non-elevated sessions
        try
        {
            // SingleOrDefaultAsync yields null when the server has no such scoped configuration
            // row; null never equals "OFF", so nothing is changed then.
            var elevateOnline = await dbContext.Database.SqlQueryRaw<string?>(
                """
                SELECT Value = CAST(DSC.value AS nvarchar(max))
                FROM sys.database_scoped_configurations DSC
                WHERE DSC.name = N'ELEVATE_ONLINE'
                """).SingleOrDefaultAsync(cancellationToken);

            // Only OFF is changed; any other value is left as it is.
            if (string.Equals("OFF", elevateOnline, StringComparison.Ordinal))
            {
                await dbContext.Database.ExecuteSqlRawAsync(
                    """
                    ALTER DATABASE SCOPED CONFIGURATION SET ELEVATE_ONLINE = WHEN_SUPPORTED;
                    """, cancellationToken);
            }
        }
        catch (Exception ex)
        {
            logger.LogDebug(ex, "Failed to set ELEVATE_ONLINE=WHEN_SUPPORTED");
        }

        // Try to set ELEVATE_RESUMABLE=WHEN_SUPPORTED before running migrations because schema modifications wait for non-elevated sessions
        try
        {
            var elevateResumable = await dbContext.Database.SqlQueryRaw<string?>(
                """
                SELECT Value = CAST(DSC.value AS nvarchar(max))
                FROM sys.database_scoped_configurations DSC
                WHERE DSC.name = N'ELEVATE_RESUMABLE'
                """).SingleOrDefaultAsync(cancellationToken);

            if (string.Equals("OFF", elevateResumable, StringComparison.Ordinal))
            {
                await dbContext.Database.ExecuteSqlRawAsync(
                    """
                    ALTER DATABASE SCOPED CONFIGURATION SET ELEVATE_RESUMABLE = WHEN_SUPPORTED;
                    """, cancellationToken);
            }
        }
        catch (Exception ex)
        {
            logger.LogDebug(ex, "Failed to set ELEVATE_RESUMABLE=WHEN_SUPPORTED");
        }

        // Try to activate AUTO_UPDATE_STATISTICS_ASYNC
        try
        {
            // Reads the flag of the current database through DB_ID(), so exactly one row is
            // expected.
            var autoUpdateStatisticsAsync = await dbContext.Database.SqlQueryRaw<bool>(
                """
                SELECT Value = D.is_auto_update_stats_async_on
                FROM sys.databases D
                WHERE D.database_id = DB_ID()
                """).SingleOrDefaultAsync(cancellationToken);

            if (!autoUpdateStatisticsAsync)
            {
                await dbContext.Database.ExecuteSqlRawAsync(
                    """
                    ALTER DATABASE CURRENT SET AUTO_UPDATE_STATISTICS_ASYNC ON;
                    """, cancellationToken);
            }
        }
        catch (Exception ex)
        {
            logger.LogDebug(ex, "Failed to activate AUTO_UPDATE_STATISTICS_ASYNC");
        }

        // Try to activate OPTIMIZE_FOR_AD_HOC_WORKLOADS
        try
        {
            // For this bool query a missing configuration row yields false, which leads to an
            // ALTER attempt whose failure is caught and logged below.
            var optimizeForAdHocWorkloads = await dbContext.Database.SqlQueryRaw<bool>(
                """
                SELECT Value = CAST(DSC.value AS bit)
                FROM sys.database_scoped_configurations DSC
                WHERE DSC.name = N'OPTIMIZE_FOR_AD_HOC_WORKLOADS'
                """).SingleOrDefaultAsync(cancellationToken);

            if (!optimizeForAdHocWorkloads)
            {
                await dbContext.Database.ExecuteSqlRawAsync(
                    """
                    ALTER DATABASE SCOPED CONFIGURATION SET OPTIMIZE_FOR_AD_HOC_WORKLOADS = ON;
                    """, cancellationToken);
            }
        }
        catch (Exception ex)
        {
            logger.LogDebug(ex, "Failed to activate OPTIMIZE_FOR_AD_HOC_WORKLOADS");
        }

        // Try to activate QUERY_STORE
        try
        {
            var queryStore = await dbContext.Database.SqlQueryRaw<bool>(
                """
                SELECT Value = D.is_query_store_on
                FROM sys.databases D
                WHERE D.database_id = DB_ID()
                """).SingleOrDefaultAsync(cancellationToken);

            if (!queryStore)
            {
                await dbContext.Database.ExecuteSqlRawAsync(
                    """
                    ALTER DATABASE CURRENT SET QUERY_STORE = ON;
                    """, cancellationToken);
            }
        }
        catch (Exception ex)
        {
            logger.LogDebug(ex, "Failed to activate QUERY_STORE");
        }

        // Try to deactivate AUTO_SHRINK
        try
        {
            var autoShrink = await dbContext.Database.SqlQueryRaw<bool>(
                """
                SELECT Value = D.is_auto_shrink_on
                FROM sys.databases D
                WHERE D.database_id = DB_ID()
                """).SingleOrDefaultAsync(cancellationToken);

            // Unlike the other blocks, the ALTER runs when the flag is on, switching auto shrink
            // off.
            if (autoShrink)
            {
                await dbContext.Database.ExecuteSqlRawAsync(
                    """
                    ALTER DATABASE CURRENT SET AUTO_SHRINK OFF;
                    """, cancellationToken);
            }
        }
        catch (Exception ex)
        {
            logger.LogDebug(ex, "Failed to deactivate AUTO_SHRINK");
        }
    }

    private static void ActivateErrorMonitoringIfConfigured(IApiEnvironment apiEnvironment, Systemeinstellungen systemeinstellungen)
    {
        if (systemeinstellungen.RemoteErrorMonitoring)
        {
            // The configuration is enforced before activation, so the service starts with this
            // Anlage's settings.
            ErrorMonitoringService.EnforceConfiguration(apiEnvironment);
            ErrorMonitoringService.Activate();
        }
    }

    private static async Task ActivateRemoteLoggingIfConfiguredAsync(IApiEnvironment apiEnv, Systemeinstellungen? systemeinstellungen, TimeProvider timeProvider)
    {
        // Activates only when RemoteLoggingAktivBis is set and still in the future in UTC; with
        // the date one hour ahead logging starts, with it one minute past or null it does not, and
        // null settings also do nothing.
        if (systemeinstellungen?.RemoteLoggingAktivBis is DateTime remoteLoggingAktivBis && remoteLoggingAktivBis > timeProvider.GetUtcNow().UtcDateTime)
        {
            var remoteLoggingService = apiEnv.ResolveService<IRemoteLoggingService>();
            // The pattern match above guarantees that systemeinstellungen is not null here.
            await remoteLoggingService.ActivateAsync(systemeinstellungen.RemoteLoggingToken);
        }
    }

    /// <summary>
    /// Builds one task per Zkz whose ServiceModeActiveUntil is set, carrying the Anlage Id, the Zkz
    /// Id and the end time passed through AssumeUtcKind; three Zkz rows with one null date yield
    /// two tasks.
    /// </summary>
    private static async Task<IReadOnlyCollection<IScheduledTask>> CreateScheduledTasksForAnlageAsync(SystemApiEnvironment apiEnv, Anlage anlage, CancellationToken cancellationToken)
    {
        List<ZkzServiceModeExpiredAnlagenScheduledTask> hourlyTaskList = await
            apiEnv.DbContext.Zkz
                .Where(zkz => zkz.ServiceModeActiveUntil != null)
                .Select(zkz => new ZkzServiceModeExpiredAnlagenScheduledTask(anlage.Id, zkz.Id, zkz.ServiceModeActiveUntil!.Value.AssumeUtcKind()))
                .ToListAsync(cancellationToken);

        return hourlyTaskList;
    }

    public async Task StartAsync(CancellationToken cancellationToken)
    {
        // Ensure startup logic is performed even StartingAsync() wasn't called
        if (!_startingCalled)
        {
            // A short-lived scope, used only to log the missing StartingAsync call; startup then
            // creates its own scope.
            var scope = _serviceScopeFactory.CreateAsyncScope();

            try
            {
                var logger = scope.ServiceProvider.GetRequiredService<ILogger<StartUpHostedService>>();

                logger.LogError("StartingAsync() not called before StartAsync()");
            }
            finally
            {
                await scope.DisposeAsync();
            }

            // Runs the same guarded startup that StartingAsync would have run.
            await StartupAsync(cancellationToken);
        }
    }

    public Task StartedAsync(CancellationToken cancellationToken)
    {
        // Nothing to do once startup has finished.
        return Task.CompletedTask;
    }

    public Task StoppingAsync(CancellationToken cancellationToken)
    {
        // Shutdown work waits for StoppedAsync so that it runs at the very end.
        return Task.CompletedTask;
    }

    /// <summary>
    /// The StopAsync() shouldn't do any job. But in case the API is started and stopped but StartingAsync() wasn't called,
    /// we will ensure all shut-down code is ran.
    /// </summary>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    public async Task StopAsync(CancellationToken cancellationToken)
    {
        if (!_startingCalled)
        {
            // When StoppedAsync still runs afterwards, the _shutdownCalled flag turns its call
            // into a no-op.
            await ShutdownAsync(cancellationToken);
        }
    }

    public async Task StoppedAsync(CancellationToken cancellationToken)
    {
        // Always attempts shutdown; the guard inside skips it if StopAsync already performed it.
        await ShutdownAsync(cancellationToken);
    }

    private async Task ShutdownAsync(CancellationToken cancellationToken)
    {
        // The flag is set before any work, so a shutdown that threw is not retried by a later
        // call.
        if (_shutdownCalled)
        {
            return;
        }

        _shutdownCalled = true;

        using var activity = OpenTelemetryExtensions.ActivitySource.StartActivity(nameof(StartUpHostedService) + "." + nameof(ShutdownAsync), ActivityKind.Internal);

        var scope = _serviceScopeFactory.CreateAsyncScope();
        try
        {
            var verwaltungsManager = scope.ServiceProvider.GetRequiredService<IAnlagenManager>();
            var anlageList = await verwaltungsManager.GetListAsync();

            // Failures are collected so that one failing Anlage does not stop the end entry from
            // being written to the others.
            var exceptions = new List<Exception>();

            // Write shutdown in system log of every database
            foreach (var anlage in anlageList)
            {
                try
                {
                    // Unlike startup, creating the environment sits inside the per-Anlage try, so
                    // a failure here is also collected.
                    var apiEnv = await SystemApiEnvironment.ForAnlageAsync(_serviceScopeFactory, anlage);
                    try
                    {
                        ApiDbContextInterceptor.Current = apiEnv.DbContext;

                        // Write into system log of each anlage
                        var principal = BlueControlPrincipal.GetSystemUserPrincipal(anlage.Id);
                        var protokollWriter = apiEnv.ResolveService<ISystemprotokollWriter>();
                        await protokollWriter.WriteProtokollAsync(SystemEreignisGruppe.System, SystemEreignis.SystemEnde, "", principal);
                    }
                    finally
                    {
                        if (apiEnv is not null)
                        {
                            await apiEnv.DisposeAsync();
                        }
                    }
                }
                catch (Exception ex)
                {
                    exceptions.Add(ex);
                }
            }

            if (exceptions.Count > 0)
            {
                // Thrown only after every Anlage was attempted; the finally below still disposes
                // the scope.
                throw new AggregateException("Error writing shutdown into system log", exceptions);
            }
        }
        finally
        {
            await scope.DisposeAsync();
        }
    }
}
