/*
 * Hooks the manager's save and list pipeline for Schliessmedium records. Before the base save
 * runs, the Firma, Standort and Abteilung links of a DTO get fixed defaults. Entity queries drop
 * blocked media when serving the web API. List queries are narrowed by local commands, by a single
 * upload transaction to reload, or by status rules for media that are waiting for commands.
 * GetFilteredQuery builds the filtered and projected base query from the list parameters and a
 * tenant filter.
 */
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm.Transponder;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace blueControlAPI.Datamodell.DataManager
{
    public partial class SchliessmedienManager
        : BaseDataManager<Schliessmedium, SchliessmediumGetDTO, SchliessmediumDTO>,
          ISchliessmedienManager,
          ISupportsFilterText<SchliessmedienManager, Schliessmedium, SchliessmediumDTO.FeldId>

    {
        protected override Task BeforeSaveNew(SchliessmediumDTO dto)
        {
            // Link ids that point to no known record are set to null here. Each null is then
            // replaced with the same default that SaveDto uses.
            SetzeLinkfeldIdNullWennUnbekannt(dto, d => d.FirmaId);
            SetzeLinkfeldIdNullWennUnbekannt(dto, d => d.StandortId);
            SetzeLinkfeldIdNullWennUnbekannt(dto, d => d.AbteilungId);
            // The order matters: the unknown ids are cleared first, so these lines replace them as
            // well. For example, a FirmaId that points at no Firma ends as 1, and a missing
            // StandortId ends as -1.
            dto.FirmaId ??= 1;
            dto.StandortId ??= -1;
            dto.AbteilungId ??= 1;

            return Task.CompletedTask;
        }
        protected override async Task AfterSaveNew(Schliessmedium entity, SchliessmediumDTO dto)
        {
            await Task.CompletedTask;
        }
        protected override async Task AfterChange(Schliessmedium entity, SchliessmediumDTO dto, ObjectHasher originalHash)
        {
            await Task.CompletedTask;
        }
        /// <summary>
        /// Fills the three link ids with fixed defaults when they are null and leaves set values
        /// untouched, then hands the DTO to the base save. A null DTO returns null without saving.
        /// Unlike BeforeSaveNew, this does not check whether set ids point to existing records.
        /// </summary>
        public override async Task<SchliessmediumDTO> SaveDto(SchliessmediumDTO dto)
        {
            if (dto == null) return null;
            if (dto.AbteilungId == null)
            {
                dto.AbteilungId = 1;
            }
            if (dto.FirmaId == null)
            {
                dto.FirmaId = 1;
            }
            if (dto.StandortId == null)
            {
                dto.StandortId = -1;
            }

            return await base.SaveDto(dto);
        }
        /// <summary>
        /// When filterForWebApi is set, media with Gesperrt true are dropped, and a null Gesperrt
        /// counts as not blocked. The remaining rows are streamed one by one from the database, and
        /// ct can stop the enumeration between items.
        /// </summary>
        protected override async IAsyncEnumerable<Schliessmedium> RestrictFromQuery(IQueryable<Schliessmedium> items, bool filterForWebApi, [EnumeratorCancellation] CancellationToken ct)
        {
            if (filterForWebApi)
            {
                items = items.Where(item => item.Gesperrt != true);
            }
            await foreach (Schliessmedium item in items.AsAsyncEnumerable().WithCancellation(ct))
            {
                yield return item;
            }
        }

        /// <summary>
        /// Narrows the projected list query in stages. Local command parameters set the count and
        /// size columns. VN parameters then limit the list to transponders and, depending on the
        /// flags, return one medium for a reload, only media with open down transactions, or media
        /// selected by status rules.
        /// </summary>
        protected override async Task<IQueryable<SchliessmediumGetDTO>> RestrictFromQuery(SchliessmediumDTO.ListQueryParameters queryParameters, IQueryable<SchliessmediumGetDTO> q)
        {
            if (queryParameters is { } listParameters)
            {
                // A literal command text takes precedence over command ids and is passed as a
                // one-element list. Otherwise the binary files of the stored commands with those
                // ids are loaded and used.
                if (!string.IsNullOrWhiteSpace(listParameters.LokaleVnBefehle))
                {
                    q = SetzeBefehlsAnzahlUndGroesse([listParameters.LokaleVnBefehle], q);
                }
                else if (listParameters.LokaleVnBefehlIds != null)
                {
                    var befehle = await KeyApeTestContext.Set<SchliessmediumvnBefehl>()
                        .Where(b => listParameters.LokaleVnBefehlIds.Contains(b.Id))
                        .Select(b => b.BinDatei)
                        .ToListAsync();
                    q = SetzeBefehlsAnzahlUndGroesse(befehle, q);
                }
            }
            if (queryParameters is SchliessmediumDTO.VnListQueryParameters vnParameters)
            {
                q = q.Where(sm => sm.Identmedienytp == "Transponder");

                // Active identmedia that pass the VN filters form the pool that is checked for
                // free command storage below. AsNoTracking keeps these read-only rows out of the
                // change tracker.
                var iqIdm = apiEnvironment.FilterManager.ApplyFilters(KeyApeTestContext.IdentmediumMitVnBefehlsStatus, vnParameters);
                IQueryable<IdentmediumMitVnBefehlsStatusDTO> q2 = iqIdm.Where(im => im.Aktiv);
                q2 = await RestrictIdentmediaFromQuery(vnParameters, q2);
                q2 = q2.AsNoTracking();

                if (vnParameters.LokaleVnBefehlIds != null)
                {
                    var befehle = KeyApeTestContext.Set<SchliessmediumvnBefehl>()
                        .Where(b => vnParameters.LokaleVnBefehlIds.Contains(b.Id));
                    await using var enumerator = befehle.AsAsyncEnumerable().GetAsyncEnumerator();
                    var befehlOk = true;
                    var msgBefehlsspeicher = "";
                    // Each selected command must fit on at least one medium of the pool. Example:
                    // an Anzahl of null counts as 1, so a 200-byte BinDatei needs a medium with at
                    // least one free command slot and 200 free bytes. The loop stops at the first
                    // command that fits nowhere, so the message holds only that command's file
                    // name.
                    while (await enumerator.MoveNextAsync())
                    {
                        var befehl = enumerator.Current;
                        var freeCount = befehl.Anzahl ?? 1;
                        var freeSize = befehl.BinDatei.Length;
                        var im2 = q2.Where(im => im.LokaleVnBefehleMax - im.LokaleVnBefehleZugewiesen >= freeCount)
                            .Where(im => im.LokaleVnBefehleSpeicherbedarfMax - im.LokaleVnBefehleSpeicherbedarfZugewiesen >= freeSize);
                        befehlOk = befehlOk && await im2.AnyAsync();
                        if (!befehlOk)
                        {
                            msgBefehlsspeicher += string.IsNullOrEmpty(msgBefehlsspeicher) ? befehl.Dateiname : ", " + befehl.Dateiname;
                            break;
                        }
                    }
                    vnParameters.MsgBefehlsspeicherUnsicher = msgBefehlsspeicher;
                    // If every command fits, the pool is limited to media with free slots for the
                    // total number of selected commands; otherwise the pool becomes empty.
                    q2 = befehlOk ?
                        q2.Where(im => im.LokaleVnBefehleMax - im.LokaleVnBefehleZugewiesen >= ((long)befehle.LongCount()))
                        : q2.Where(im => false);
                }
                SchliessmediumDTO.VnListQueryParameters.TransaktionsStatus globalStatus = new();
                var wHKannBefehleAnnehmen = false;
                // Runs only for an OnlyDownCommandId greater than zero, and every branch inside
                // returns early.
                if (!string.IsNullOrEmpty(vnParameters.OnlyDownCommandId.ToString()) && vnParameters.OnlyDownCommandId > 0)
                {
                    var stopWatch = new Stopwatch();
                    stopWatch.Start();

                    (Schliessmedium Medium, Transaction Transaction) OnlyDownQuery = await KeyApeTestContext.Transactions
                    .Where(t => t.Id == vnParameters.OnlyDownCommandId &&
                                   t.Schliessmedium != null &&
                                   t.Schliessmedium.Gesperrt != true &&
                                   (t.Status == (long)TransaktionsStatus.Hochgeladen || t.Status == (long)TransaktionsStatus.Angelegt) &&
                                   t.Type == (int)TransactionType.Up)
                    .Select(t => new { Schliessmedium = t.Schliessmedium!, Transaction = t })
                   .AsAsyncEnumerable()
                    .FirstAsDtWithDefaultAsync();


                    // The query accepts only an Up transaction in state Angelegt or Hochgeladen
                    // whose medium exists and is not blocked. When none matches, Transaction stays
                    // null.
                    if (OnlyDownQuery.Transaction == null)
                    {
                        vnParameters.NoDownCommandsForLoad = "Keine Befehlsübertragungen zum Laden vorhanden";
                        return q.Where(_ => false); ///Wenn ein Medium angeschlossen ist, soll zumindest nicht auf dem Client ein Fehler entstehen.
                    }
                    // The medium's peer id is used to find its WH. Without a WH the request ends
                    // with a message and an empty result.
                    var peerId = OnlyDownQuery.Medium.PeerIdentifier;
                    var wh = KeyApeTestContext.FindWhWithPeerId(peerId);
                    if (wh != null)
                    {
                        // Transaction content without a JSON_Container tag, matched
                        // case-insensitively, is rejected as the wrong data format.
                        if (!OnlyDownQuery.Transaction.Inhalt.Contains("<JSON_Container", StringComparison.OrdinalIgnoreCase))
                        {
                            vnParameters.NoDownCommandsForLoad = $"Befehlsübertragung {OnlyDownQuery.Medium.Zusatzkennung} ist ungültig. Transaktion ist nicht für das aktuelle Datenformat";
                            return q.Where(_ => false);
                        }

                        // The WorkingHolding row must belong to the same medium and Lanbenex, be
                        // idle in its queue, and not already report Gruen for this very
                        // transaction. A Gruen status for another transaction still qualifies.
                        var workHoldingQuery = await KeyApeTestContext.WorkingHolding
                            .Where(wHi => wHi.LanbeNex == OnlyDownQuery.Medium.Lanbenex
                                       && (wHi.TxStatus != TransaktionsStatus.Gruen || (
                                                wHi.TxStatus == TransaktionsStatus.Gruen && wHi.TxId != OnlyDownQuery.Transaction.Id))
                                       && wHi.IdentmediumId == OnlyDownQuery.Medium.Id
                                       && wHi.VnBefehleQueueStatus == (byte?)WorkingHolding.QueueTransactionsStatus.WHIdle)
                            .Select(workingHolding => workingHolding)
                            .Take(1)
                            .AsAsyncEnumerable()
                            .FirstAsDtAsync();

                        if (workHoldingQuery == null)
                        {
                            vnParameters.NoDownCommandsForLoad = $"Keine Übertragung anliegend für Identmedium {OnlyDownQuery.Medium.Zusatzkennung} oder der letzte Ladevorgang für den angegebenen Befehl ist fehlgeschlagen.";
                            return q.Where(_ => false); ///Wenn ein Medium angeschlossen ist, soll zumindest nicht auf dem Client ein Fehler entstehen.
                        }
                    }
                    else
                    {
                        vnParameters.NoDownCommandsForLoad = $"Keine verfügbare WH für Identmedium {OnlyDownQuery.Medium.Zusatzkennung}";
                        return q.Where(_ => false); ///Wenn ein Medium angeschlossen ist, soll zumindest nicht auf dem Client ein Fehler entstehen.
                    }

                    // Only the successful path reaches the timing log, and the result is reduced
                    // to the one medium of the transaction.
                    stopWatch.Stop();
                    apiEnvironment.Logger.Debug(new LogMessage
                    {
                        Text = $"Medium fuer Rest Transaktion bereitgestellt. Transaktionsart: {OnlyDownQuery.Transaction.Type}, ElapsedMiliSeconds: {stopWatch.ElapsedMilliseconds}",
                        LogLevel = LogLevel.DEBUG,
                        Position = "SchliessmedienManager-1250"
                    });
                    return q.Where(d => d.Id == OnlyDownQuery.Medium.Id);
                }
                if (vnParameters.OnlyWithCommandSheduled == true)
                {
                    // The inner join keeps only media with an open down transaction; a medium with
                    // several such transactions appears once per transaction.
                    q = q.Join(GetOpenDownTransactions(), m => m.ID, t => t.SchliessmediumId, (m, t) => m);
                }
                else
                {
                    // The timeout is in seconds. A Hostpersonal medium qualifies once an open Up
                    // transaction is older than the timeout; for example, with 300 a transaction
                    // created six minutes ago counts. A null setting makes that clause accept
                    // every medium.
                    var timeout = apiEnvironment.TimeSettings.AutoErstellenErsatzkarteMindestdauerDefektInSekunden;
                    q = await GetSchliessmediaStatus(q);
                    // Because && binds tighter than ||, a medium is kept when any of four clauses
                    // holds. These are: unblocked with Freigabezeit 0 and a request under eight
                    // seconds old; the timeout clause; IstFreigabeleerAndMussAnalysiertWerden
                    // returning true; or its out value allowing commands while
                    // SchliessmediumHasBefehle is true. The last clause is reached only after that
                    // call ran for the same medium and returned false, so it reads a fresh out
                    // value. The filter runs in memory, and each medium can issue its own
                    // Transactions query.
                    q = q.AsEnumerable()
                        .Where(sm =>
                            sm.Gesperrt != true &&
                            sm.Freigabezeit.HasValue &&
                            sm.Freigabezeit.Value == 0 &&
                            sm.AnfragenUhrzeit.HasValue &&
                            (DateTime.Now - sm.AnfragenUhrzeit.Value < TimeSpan.FromSeconds(8))
                                ||
                            (timeout == null || (
                                sm.Gesperrt != true &&
                                sm.Zustand == SchliessmediumDTO.Zustaende.Hostpersonal &&
                                KeyApeTestContext.Transactions.Any(gt =>
                                       gt.SchliessmediumId == sm.ID &&
                                       (gt.Status == (int)TransaktionsStatus.Angelegt || gt.Status == (int)TransaktionsStatus.Hochgeladen) &&
                                       gt.Ts < DateTime.Now.AddSeconds(-timeout.Value) &&
                                       gt.Type == (int)TransactionType.Up
                                ))
                            ) ||
                            IstFreigabeleerAndMussAnalysiertWerden(sm, out wHKannBefehleAnnehmen) ||
                            (wHKannBefehleAnnehmen && SchliessmediumHasBefehle(sm)))
                        .AsQueryable();
                }
            }
            // Plain list parameters return q with at most the command columns set; VN parameters
            // return it after the join or the status filter.
            return q;
        }

        /// <summary>
        /// Hilfsmethode zum Verarbeiten von Listenabfragen mit Filtern
        /// </summary>
        protected static IQueryable<TResult> GetFilteredQuery<TQueryParameters, TResult>(IApiEnvironment apiEnvironment, IMapper mapper, TQueryParameters queryParameters, Expression<Func<Schliessmedium, bool>>? mandantenFilterExpression)
            where TQueryParameters : SchliessmediumDTO.ListQueryParameters
            where TResult : SchliessmediumGetDTO
        {
            // RequiredPermissions is a pair of flags. Both true keeps all media; only the first
            // keeps non-General media, with a null General counting as non-General; only the
            // second keeps General media; neither yields nothing. Validity bounds are widened by
            // two seconds, so a GültigVon of 10:00:00 also matches a GueltigVon of 09:59:58.
            IQueryable<Schliessmedium> items = apiEnvironment.DataContext.Set<Schliessmedium>()

                .Set(mandantenFilterExpression, (q, filter) => q.Where(filter))

                .Set(queryParameters.BaseSearch, (q, filterText) => q.Where(BuildFilterPredicateByText(filterText, true)))

                .Apply(queryParameters.RequiredPermissions, (q, rechte) => (rechte.Item1, rechte.Item2) switch
                    {
                        (true, true) => q,
                        (true, false) => q.Where(sm => sm.General != true),
                        (false, true) => q.Where(sm => sm.General == true),
                        _ => q.Where(_ => false),
                    })

                .Set(queryParameters.Aufbuchung, (q, aufbuchung) => q.Where(sm => sm.Aufbuchung == aufbuchung))
                .Set(queryParameters.Bauform, (q, bauform) => q.Where(sm => bauform.Contains(sm.Bauform)))
                .Set(queryParameters.GültigVon, (q, gueltigVon) => q.Where(p => p.GueltigVon >= gueltigVon.AddSeconds(-2)))
                .Set(queryParameters.GültigBis, (q, gueltigBis) => q.Where(p => p.GueltigBis <= gueltigBis.AddSeconds(2)))
                .Set(queryParameters.RestrictToIds, (q, ids) => q.Where(d => ids.Contains(d.Id)));

            // ProjectTo turns the mapping into part of the query expression, so the filters and
            // the projection to TResult run together in the database.
            return mapper.ProjectTo<TResult>(items);
        }
    }
}
