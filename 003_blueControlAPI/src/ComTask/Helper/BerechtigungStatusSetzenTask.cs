/*
 * Moves a set of authorization records to new statuses as a background task, one status group at a
 * time. The constructor's dictionary maps record id to target status and is the only input.
 * ExecuteAsync resolves the logger and IBerechtigungenManager from the api environment, loads at
 * most 1000 pending rows per round, writes them with UpdateRangeAsync and retries concurrency
 * conflicts. When rows become Abgeschlossen, their lock state is normalised and their medium ids
 * collected; each group that collected any enqueues a SperrstatusAmIdentmediumSetzenTask for the
 * same Anlage.
 */
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.HostedServices.BackgroundTaskQueue;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.ComTask.Helper;

internal partial class BerechtigungStatusSetzenTask : AnlageBackgroundTaskItem
{
    public BerechtigungStatusSetzenTask(Anlage anlage, IReadOnlyDictionary<long, BerechtigungsStatus> zuAktualisierendeBerechtigungen) : base(anlage)
    {
        _zuAktualisierendeBerechtigungen = zuAktualisierendeBerechtigungen;
    }
    private IReadOnlyDictionary<long, BerechtigungsStatus> _zuAktualisierendeBerechtigungen;

    private const int MaxRetries = 3;
    
    public override async Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken ct)
    {
        // An empty dictionary returns before any service is resolved or anything is logged.
        if(_zuAktualisierendeBerechtigungen.Count < 1)
        {
            return;
        }

        var logger = apiEnvironment.ResolveService<ILoggerFactory>().CreateLogger(GetType());
        var berechtigungenManager = apiEnvironment.ResolveService<IBerechtigungenManager>();

        // Inverts the map so each lookup group holds all ids that should get one status, e.g. {5:
        // Abgeschlossen, 7: Abgeschlossen, 9: S} gives Abgeschlossen → {5, 7} and S → {9}.
        var besondereStatus = _zuAktualisierendeBerechtigungen
            .ToLookup(kvp => kvp.Value, kvp => kvp.Key);

        // Orders the groups so every status other than Abgeschlossen is written first and
        // Abgeschlossen last; lookup order is kept within both parts.
        var group = besondereStatus
            .Where(g => g.Key != BerechtigungsStatus.Abgeschlossen)
            .Concat(besondereStatus
            .Where(g => g.Key == BerechtigungsStatus.Abgeschlossen));

        foreach(var gruppe in group)
        {
            // Ids still to be written in this group; an id is removed only after its batch was
            // saved.
            var einzelschliessungIds = gruppe.ToHashSet();
            var statusTotalCount = einzelschliessungIds.Count;
            var statusDoneCount = 0;
            var schliessmedienMitSperrstatusAenderung = new HashSet<long>();
            LogBeforeUpdate(logger, statusTotalCount, gruppe.Key);
            var retries = 0;

            while(einzelschliessungIds.Count > 0)
            {
                // Rows already at the target status are excluded, so finished ids and ids without
                // a row never come back; ordering by Id with Take(1000) keeps each batch bounded.
                var berechtigungen = await berechtigungenManager.EinzelschliessungQueryBase
                    .Where(e => einzelschliessungIds.Contains(e.Id) && e.Status != gruppe.Key)
                    .IgnoreAutoIncludes()
                    .OrderBy(b => b.Id)
                    .Take(1000)
                    .ToListAsync(ct);

                // Nothing left to change ends the group even if ids remain, which is why
                // statusDoneCount can stay below statusTotalCount.
                if(berechtigungen.Count < 1)
                {
                    break;
                }
                foreach(var berechtigung in berechtigungen)
                {
                    berechtigung.Status = gruppe.Key;
                    // Applies only to Abgeschlossen: the Verboten variants collapse to Gesperrt or
                    // NichtGesperrt, and the medium is recorded even when the value was already
                    // the plain one.
                    if((berechtigung?.Status == BerechtigungsStatus.Abgeschlossen) && ((berechtigung?.Sperrstatus == BerechtigungsSperrStatus.Gesperrt) || (berechtigung?.Sperrstatus == BerechtigungsSperrStatus.GesperrtVerboten)))
                    {
                        berechtigung.Sperrstatus = BerechtigungsSperrStatus.Gesperrt;
                        schliessmedienMitSperrstatusAenderung.Add(berechtigung.SchliessmediumId);
                    }
                    else
                    if((berechtigung?.Status == BerechtigungsStatus.Abgeschlossen) && ((berechtigung?.Sperrstatus == BerechtigungsSperrStatus.NichtGesperrt) || (berechtigung?.Sperrstatus == BerechtigungsSperrStatus.NichtGesperrtVerboten)))
                    {
                        berechtigung.Sperrstatus = BerechtigungsSperrStatus.NichtGesperrt;
                        schliessmedienMitSperrstatusAenderung.Add(berechtigung.SchliessmediumId);
                    }
                }

                try
                {
                    await berechtigungenManager.UpdateRangeAsync(berechtigungen, true, apiEnvironment.GetSystemUserPrincipal(), true);
                }
                catch(DbUpdateConcurrencyException ex)
                {
                    // Allows MaxRetries (3) retries per batch, i.e. four attempts; continue runs
                    // the query again, and the fourth conflict rethrows.
                    if(++retries <= MaxRetries)
                    {
                        LogRetry(logger, ex, retries);
                        continue;
                    }
                    throw;
                }

                // Reset after each saved batch, so the retry limit applies per batch, not per
                // group.
                retries = 0;
                foreach(var einzelberechtigung in berechtigungen)
                {
                    einzelschliessungIds.Remove(einzelberechtigung.Id);
                }
                statusDoneCount += berechtigungen.Count;
                LogAfterUpdate(logger, statusDoneCount, statusTotalCount, gruppe.Key);
            }

            // One follow-up task per status group, carrying the medium ids collected in that
            // group.
            if(schliessmedienMitSperrstatusAenderung.Count > 0)
            {
                var services = apiEnvironment.ResolveService<IBackgroundTaskQueue>();
                services.Enqueue(new SperrstatusAmIdentmediumSetzenTask(Anlage, schliessmedienMitSperrstatusAenderung));
            }
        }
    }

    [LoggerMessage(LogLevel.Information, "Setting status of {count} authorizations to {status:G} ({status:D})")]
    private static partial void LogBeforeUpdate(ILogger logger, int count, BerechtigungsStatus status);
    [LoggerMessage(LogLevel.Information, "Status of {count}/{total} authorizations set to {status:G} ({status:D})")]
    private static partial void LogAfterUpdate(ILogger logger, int count, int total, BerechtigungsStatus status);
    [LoggerMessage(LogLevel.Debug, "Got temporary failure when trying to update authorization status. About to perform retry {retry}/{maxRetries}")]
    private static partial void LogRetry(ILogger logger, Exception e, int retry, int maxRetries = MaxRetries);
}
