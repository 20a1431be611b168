/*
 * Updates permission statuses through the base task first, then sets each listed transaction to
 * its target status. Transaction ids are grouped by target status, and the group with status
 * Abgeschlossen runs after all others. Within a group, rows that still differ from the target are
 * loaded in batches of up to 1000 by ascending Id, changed and saved. Ids leave the pending set
 * only after a successful save. Concurrency conflicts repeat the batch until MaxRetries
 * consecutive failures have occurred, after which the exception propagates.
 */
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.HostedServices.BackgroundTaskQueue;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

#pragma warning disable SA1514

namespace blueControlAPI.ComTask.Helper
{
    /// <summary>
    /// Ein Hintergrundtask, der versucht den Status von Berechtigungen bzw. von Transaktionen asynchron und ohne neue Benutzeranfragen zu setzen.
    /// Als Input können für die Datenbankaktualisierung zustände fertig berechnet woden sein oder z.B. nur neue Berechtigungsstatustypen.
    /// </summary>
    internal sealed partial class TransaktionUndBerechtigungStatusSetzenTask : BerechtigungStatusSetzenTask
    {
        /// <summary>
        /// Target status per transaction id; because this is a dictionary, it holds one status per
        /// id.
        /// </summary>
        private readonly IReadOnlyDictionary<long, TransaktionsStatus> zuAktualisierendeTransaktionen;

        #region Retries
        /// <summary>
        /// Limit on consecutive concurrency failures within one group; the counter resets after
        /// every successful save, so the fourth failure in a row rethrows.
        /// </summary>
        private const int MaxRetries = 3;
        #endregion

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="anlage">Die Anlage, auf der der Task ausgeführt werden soll.</param>
        /// <param name="zuAktualisierendeTransaktionen">Die Transaktionen, deren Transaktionsstatus gesetzt werden soll. (TransaktionId, Transaktionsstatus)</param>
        /// <param name="zuAktualisierendeBerechtigungen">Die Berechtigungen, deren Berechtigungsstatus gesetzt werden soll. (BerechtigungId, Berechtigungsstatus)</param>
        public TransaktionUndBerechtigungStatusSetzenTask(Anlage anlage, IReadOnlyDictionary<long, TransaktionsStatus> zuAktualisierendeTransaktionen, IReadOnlyDictionary<long, BerechtigungsStatus> zuAktualisierendeBerechtigungen) : base(anlage, zuAktualisierendeBerechtigungen)
        {
            this.zuAktualisierendeTransaktionen = zuAktualisierendeTransaktionen;
        }

        /// <inheritdoc/>
        public override async Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken ct)
        {
            /* Erst die Berechtigungen updaten, damit auch ggf. für neue Transaktionen die Berechtigungen zur Verfügung stehen. */
            await base.ExecuteAsync(apiEnvironment, ct);


            // With no transactions, only the permission part of the task has run.
            if (this.zuAktualisierendeTransaktionen.Count < 1)
            {
                return;
            }

            var logger = apiEnvironment.ResolveService<ILogger<TransaktionUndBerechtigungStatusSetzenTask>>();
            var transaktionenManager = apiEnvironment.ResolveService<ITransaktionenManager>();


            // Inverts the map into status-to-ids groups, e.g. {1: Abgeschlossen, 2: S, 3: S}
            // yields S → [2, 3] and Abgeschlossen → [1].
            var transaktionsStatusToIdsDict = this.zuAktualisierendeTransaktionen.ToLookup(kvp => kvp.Value, kvp => kvp.Key);


            /* Abgeschlossene Transaktionen werden zuletzt aktualisiert. */
            foreach (var gruppe in
                transaktionsStatusToIdsDict.Where(g => g.Key != TransaktionsStatus.Abgeschlossen)
                .Concat(transaktionsStatusToIdsDict.Where(g => g.Key == TransaktionsStatus.Abgeschlossen)))
            {

                // Mutable copy of the group's ids; saved ids are removed from it, and the loop
                // ends when it is empty.
                var transaktionenIds = gruppe.ToHashSet();

                // The total counts every requested id, including ones already at the target status
                // or not present; those are never loaded, so the done count can end below the
                // total.
                var statusTotalCount = transaktionenIds.Count;
                var statusDoneCount = 0;

                LogBeforeUpdate(logger, statusTotalCount, gruppe.Key);

                var retries = 0;

                List<Transaktion> transaktionen;
                while (transaktionenIds.Count > 0)
                {
                    // Rows already at the target status are excluded, so after a save the same
                    // query returns the next batch; auto-included navigations are not loaded.
                    transaktionen = await transaktionenManager.EntityQueryBase
                                    .Where(e => transaktionenIds.Contains(e.Id) && e.Transaktionsstatus != gruppe.Key)
                                    .IgnoreAutoIncludes()
                                    .OrderBy(b => b.Id)
                                    .Take(1000)
                                    .ToListAsync(ct);

                    // Nothing is left to change for the requested ids, even if some remain pending
                    // because they were not found or already matched.
                    if (transaktionen.Count < 1)
                    {
                        break;
                    }

                    foreach (var transaktion in transaktionen)
                    {
                        transaktion.Transaktionsstatus = gruppe.Key;
                    }

                    try
                    {
                        await transaktionenManager
                            .UpdateRangeAsync(
                                transaktionen,
                                true,
                                apiEnvironment.GetSystemUserPrincipal(),
                                true);

                        retries = 0;
                    }
                    catch (DbUpdateConcurrencyException dbUpdateException)
                    {
                        retries++;

                        if (retries > MaxRetries)
                        {
                            throw;
                        }

                        LogRetry(logger, dbUpdateException, retries);

                        // Ids are not removed here, so the same batch is queried and assigned
                        // again on the next pass.
                        continue;
                    }

                    foreach (var transaktion in transaktionen)
                    {
                        transaktionenIds.Remove(transaktion.Id);
                    }

                    statusDoneCount += transaktionen.Count;

                    LogAfterUpdate(logger, statusDoneCount, statusTotalCount, gruppe.Key);
                }
            }
        }

        [LoggerMessage(LogLevel.Information, "Setting status of {count} transactions to {status:G} ({status:D})")]
        static partial void LogBeforeUpdate(ILogger logger, int count, TransaktionsStatus status);

        [LoggerMessage(LogLevel.Information, "Status of {count}/{total} transactions set to {status:G} ({status:D})")]
        static partial void LogAfterUpdate(ILogger logger, int count, int total, TransaktionsStatus status);

        /// <summary>
        /// maxRetries defaults to MaxRetries, so callers pass only the current attempt number.
        /// </summary>
        [LoggerMessage(LogLevel.Debug, "Got temporary failure when trying to update transaction status. About to perform retry {retry}/{maxRetries}")]
        static partial void LogRetry(ILogger logger, Exception e, int retry, int maxRetries = MaxRetries);
    }
}
