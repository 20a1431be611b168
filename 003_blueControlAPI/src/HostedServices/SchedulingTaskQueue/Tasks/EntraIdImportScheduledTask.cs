/*
 * Handles the scheduled Entra ID person import for one environment, identified by anlagenId, using
 * that environment's services. It loads the active Entra ID connections and asks the base class's
 * ShouldRun whether each connection is due. That check uses the current UTC time, the connection's
 * interval start and its interval length in minutes. Due connections are imported one after
 * another through the Entra ID worker, unless the BlueConnect license is absent, in which case
 * each due connection only logs an error.
 */
using System.Collections.Concurrent;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Worker;
using Microsoft.EntityFrameworkCore;
using static blueControlAPI.Datamodell.DTO.LizenzDTO.Modulnummern;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue.Tasks;

/// <inheritdoc />
public partial class EntraIdImportScheduledTask(IServiceScopeFactory scopeFactory) : PersonImportScheduledTaskBase(scopeFactory)
{
    /// <inheritdoc />
    protected override async Task HandleImportAsync(long anlagenId, SystemApiEnvironment apiEnvironmentForAnlage, CancellationToken cancellationToken)
    {
        var timeProvider = apiEnvironmentForAnlage.ResolveService<TimeProvider>();
        var entraIdVerbindungenManager = apiEnvironmentForAnlage.ResolveService<IEntraIdVerbindungenManager>();

        // Only active connections are considered, and inactive ones are never imported.
        var entraIdVerbindungen = await entraIdVerbindungenManager.EntityQueryBase.Where(e => e.Active).ToListAsync(cancellationToken);

        // An empty list leads to the removal of this environment's entry from
        // PreviousRunsStartedAt, so no stale run records remain for it.
        if (entraIdVerbindungen is not { Count: > 0 })
        {
            // no entra id verbindungen -> clean tracked runs and skip
            _ = PreviousRunsStartedAt.TryRemove(anlagenId, out _);
            return;
        }

        var entraIdWorker = apiEnvironmentForAnlage.ResolveService<IEntraIdWorker>();
        var lizenzenManager = apiEnvironmentForAnlage.ResolveService<ILizenzenManager>();
        // The license is looked up once per call and shared by every connection in the loop.
        var blueConnectLizenz = await lizenzenManager.GetLizenzByModulnummerAsync(BlueConnect);

        foreach (var verbindung in entraIdVerbindungen)
        {
            // The interval start is treated as UTC so that it compares with the UTC now value. For
            // example, 90 stored minutes becomes a 90-minute TimeSpan.
            if (ShouldRun(anlagenId, verbindung.Id, timeProvider.GetUtcNow().UtcDateTime, verbindung.ImportIntervalStart.AssumeUtcKind(), TimeSpan.FromMinutes(verbindung.ImportIntervalMinutes)))
            {
                // Only a null license blocks the import here. A due connection without a license
                // logs the error and moves on to the next connection.
                if (blueConnectLizenz == null)
                {
                    var logger = apiEnvironmentForAnlage.ResolveService<ILogger<EntraIdImportScheduledTask>>();
                    LogEntraIdLicenseMissing(logger);
                    continue;
                }

                // Imports are awaited one at a time, so connections never import in parallel
                // within one environment.
                await entraIdWorker.PerformImportAsync(verbindung, cancellationToken);
            }
        }
    }

    [LoggerMessage(LogLevel.Error, "Entra-ID-Import is configured, but license is missing! Not running scheduled import")]
    private static partial void LogEntraIdLicenseMissing(ILogger<EntraIdImportScheduledTask> logger);
}
