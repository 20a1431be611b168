/*
 * Drives communication transactions through their transmission lifecycle for two kinds of
 * components, ComTaskZkzComponent and ComTaskTuerkomponente. It loads the open transactions to
 * send, marks them as in transmission, closes them out after acknowledgement, records failures,
 * and resets rows stuck in transmission. The class is static and holds no state: each method
 * resolves its managers, DbContext, TimeProvider and user principals from the IApiEnvironment it
 * is given. Entity changes are saved directly, but final status changes for transactions and
 * Einzelschliessung permissions are gathered in id-keyed dictionaries and handed to queued
 * background tasks. The Get queries pick OnlineFreigegeben, OnlineDatenKorrupt and OnlineFehler
 * rows, TransaktionTransmissionStartedAsync moves them to OnlineInUebertragung, and the Finished,
 * Failed, Corrupt and Reset methods move them on from there.
 */
using blueControlAPI.ComTask.Component;
using blueControlAPI.ComTask.Connection;
using blueControlAPI.ComTask.Logging;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.TuerkomponenteDTO;
using static blueControlAPI.Datamodell.DTO.ZkzDTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.HostedServices.BackgroundTaskQueue;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System.Linq.Expressions;

namespace blueControlAPI.ComTask.Helper;

/// <summary>
/// Has no fields; every call works only through the IApiEnvironment passed in, so the DbContext and
/// services are whatever that environment holds for the caller.
/// </summary>
public static class ComTaskTransaktionDataManager
{
    /// <summary>
    /// Loads up to 1000 sendable transactions for the given Zkz components, with their Berechtigung
    /// included because TransaktionTransmissionStartedAsync reads it. The boolean flags are passed
    /// unchanged to the manager's query.
    /// </summary>
    public static async Task<List<Transaktion>> GetOpenTransactionsForComponentsAsync(IApiEnvironment apiEnvironment, IEnumerable<ComTaskZkzComponent> components, CancellationToken cancellationToken)
    {
        // The HashSet drops duplicate component ids before they go into the query.
        var componentIds = components.Select(c => c.Id).ToHashSet();
        var transaktionManager = apiEnvironment.ResolveService<ITransaktionenManager>();

        // OrderByDescending on a boolean puts matching rows first, so service-mode deactivation
        // and VN firmware updates lead the batch and ThenBy keeps the rest in ascending Id order.
        // For example, ids 5 (DownZkz), 7 (FirmwareupdateVn) and 3 (ZkzDeActivateServiceMode) come
        // back as 3, 7, 5.
        var transactionsResult = await transaktionManager
            .GetOpenTransactionsForZkzsQuery(componentIds, false, true, true, TransaktionsStatus.OnlineFreigegeben, TransaktionsStatus.OnlineDatenKorrupt, TransaktionsStatus.OnlineFehler)
            .Include(t => t.Berechtigung)
            .OrderByDescending(t => t.Transaktionstyp == TransaktionsTyp.ZkzDeActivateServiceMode
                                    || t.Transaktionstyp == TransaktionsTyp.FirmwareupdateVn)
            .ThenBy(t => t.Id)
            .Take(1000)
            .ToListAsync(cancellationToken);

        return transactionsResult;
    }
    /// <summary>
    /// Door-component variant: collects the AktorIds of all components and loads up to 1000
    /// sendable transactions for those actors. There is no OrderBy, so when more than 1000 rows
    /// match, the query does not fix which ones are returned.
    /// </summary>
    public static async Task<List<Transaktion>> GetOpenTransactionsForComponentsAsync(IApiEnvironment apiEnvironment, IEnumerable<ComTaskTuerkomponente> components, CancellationToken cancellationToken)
    {
        // SelectMany flattens every component's actor list, and the set removes actors listed by
        // more than one component.
        var aktorenIds = components.SelectMany(c => c.AktorIds).ToHashSet();
        var transaktionManager = apiEnvironment.ResolveService<ITransaktionenManager>();

        var transactionsResult = await transaktionManager
            .GetOpenTransactionsForAktorenQuery(aktorenIds, true, true, false, TransaktionsStatus.OnlineFreigegeben, TransaktionsStatus.OnlineDatenKorrupt, TransaktionsStatus.OnlineFehler)
            .Include(t => t.Berechtigung)
            .Take(1000) // Some Zkz might have way to many transactions, so we limit the count to improve sql-performance
            .ToListAsync(cancellationToken);

        return transactionsResult;
    }

    /// <summary>
    /// Dispatches on the runtime type to the matching overload; any other ComTaskComponent subtype
    /// counts as 0 open transactions.
    /// </summary>
    public static async Task<int> CountOpenAndInTransmissionTransactionsForComponentAsync(IApiEnvironment apiEnvironment, ComTaskComponent component)
    {
        switch (component)
        {
            case ComTaskZkzComponent zkzComponent:
                return await CountOpenAndInTransmissionTransactionsForComponentAsync(apiEnvironment, zkzComponent);
            case ComTaskTuerkomponente tuerkomponente:
                return await CountOpenAndInTransmissionTransactionsForComponentAsync(apiEnvironment, tuerkomponente);
            default:
                return 0;
        }    
    }

    /// <summary>
    /// Counts, in the database, the transactions that are waiting or already in transmission for
    /// one Zkz. Unlike the Get query, OnlineInUebertragung is included, no 1000-row cap applies and
    /// no cancellation token is passed.
    /// </summary>
    public static async Task<int> CountOpenAndInTransmissionTransactionsForComponentAsync(IApiEnvironment apiEnvironment, ComTaskZkzComponent component)
    {
        var transactionsCount = await apiEnvironment.ResolveService<ITransaktionenManager>()
            .GetOpenTransactionsForZkzsQuery([component.Id], false, true, true, TransaktionsStatus.OnlineFreigegeben, TransaktionsStatus.OnlineInUebertragung, TransaktionsStatus.OnlineDatenKorrupt, TransaktionsStatus.OnlineFehler)
            .CountAsync();

        return transactionsCount;
    }

    /// <summary>
    /// Same count for a door component, matched through its AktorIds with the same flags as the
    /// actor Get query.
    /// </summary>
    public static async Task<int> CountOpenAndInTransmissionTransactionsForComponentAsync(IApiEnvironment apiEnvironment, ComTaskTuerkomponente component)
    {

        var transactionsCount = await apiEnvironment.ResolveService<ITransaktionenManager>()
            .GetOpenTransactionsForAktorenQuery(component.AktorIds, true, true, false, TransaktionsStatus.OnlineFreigegeben, TransaktionsStatus.OnlineInUebertragung, TransaktionsStatus.OnlineDatenKorrupt, TransaktionsStatus.OnlineFehler)
            .CountAsync();

        return transactionsCount;
    }

    /// <summary>
    /// Marks a batch as handed to transmission. Each transaction gets the current UTC time and
    /// OnlineInUebertragung and is explicitly set to Modified. Permissions touched by the batch are
    /// collected for a move to Transport, which is done by a queued BerechtigungStatusSetzenTask
    /// rather than in this save.
    /// </summary>
    public static async Task TransaktionTransmissionStartedAsync(IEnumerable<Transaktion> transaktionen, IApiEnvironment apiEnvironment, CancellationToken cancellationToken)
    {
        var timeProvider = apiEnvironment.ResolveService<TimeProvider>();
        // Keyed by permission id. Every value is Transport, so TryAdd on a duplicate id loses
        // nothing.
        var zuAktualisierendeBerechtigungen = new Dictionary<long, BerechtigungsStatus>();

        foreach (var transaktion in transaktionen)
        {
            // A cancellation ends the call before the save. Rows already changed in this loop stay
            // modified in the tracker, but this call does not persist them and queues no task.
            if (cancellationToken.IsCancellationRequested)
                return;

            // The clock is read per row, so stamps within one batch can differ slightly.
            transaktion.Zeitpunktuebertragung = timeProvider.GetUtcNow().UtcDateTime;
            transaktion.Transaktionsstatus = TransaktionsStatus.OnlineInUebertragung;
            apiEnvironment.DbContext.Entry(transaktion).State = EntityState.Modified;

            var berechtigung = transaktion.Berechtigung;
            // The transaction's own permission is queued unless it is already in Transport. The
            // DownSchliessmediumKomplett branch runs only when there is no such permission, or it
            // is already in Transport, and the transaction has an actor.
            if (berechtigung != null && berechtigung.Status != BerechtigungsStatus.Transport)
            {
                zuAktualisierendeBerechtigungen.TryAdd(berechtigung.Id, BerechtigungsStatus.Transport);
            }
            else if (transaktion != null && transaktion.AktorId.HasValue && transaktion.Transaktionstyp == TransaktionsTyp.DownSchliessmediumKomplett)
            {
                // With Transport as target, this collects earlier permissions that are still below
                // Transport or in Fehler.
                var berechtigungenToSetTransport = await GetBerechtigungenImFalschenStatusForDownSchliessmediumKomplettAsync(apiEnvironment, transaktion, BerechtigungsStatus.Transport, cancellationToken);
                foreach (var ber in berechtigungenToSetTransport)
                {
                    zuAktualisierendeBerechtigungen.TryAdd(ber.Id, BerechtigungsStatus.Transport);
                }
            }
        }

        // Checked again after the loop, because the awaited permission lookups may take long
        // enough for cancellation to arrive.
        if (cancellationToken.IsCancellationRequested)
            return;

        // The background task gets the installation from GetAnlage together with the collected
        // permission ids. It is queued before the transaction changes are saved.
        if (zuAktualisierendeBerechtigungen.Count > 0)
        {
            var backgroundTaskQueue = apiEnvironment.ResolveService<IBackgroundTaskQueue>();
            backgroundTaskQueue.Enqueue(new BerechtigungStatusSetzenTask(apiEnvironment.GetAnlage(), zuAktualisierendeBerechtigungen));
        }

        // CancellationToken.None is passed, so once this point is reached the save runs to the end
        // even if cancellation is requested.
        await apiEnvironment.DbContext.SaveChangesAsync(apiEnvironment.GetUser(), CancellationToken.None);
    }

    /// <summary>
    /// Finds the permissions that a complete medium download should move toward zielStatus. It
    /// loads the transaction's Aktor and Tuerkomponente on demand and returns an empty list when
    /// there is no Aktor. The result includes Aktor because callers compare Aktor.TuerkomponenteId.
    /// For example, with Aid 50 a permission with Aenderungsnummer 40 qualifies, but one with 60
    /// does not.
    /// </summary>
    private static async Task<List<Einzelschliessung>> GetBerechtigungenImFalschenStatusForDownSchliessmediumKomplettAsync(IApiEnvironment apiEnvironment, Transaktion transaktion, BerechtigungsStatus zielStatus, CancellationToken cancellationToken)
    {
        await apiEnvironment.DbContext.EnsureReferenceLoadedAsync(transaktion, t => t.Aktor, cancellationToken);
        if (transaktion.Aktor == null)
            return [];
        await apiEnvironment.DbContext.EnsureReferenceLoadedAsync(transaktion.Aktor, a => a.Tuerkomponente, cancellationToken);
        // An Aufbuchleser transaction widens the query below to permissions on non-online
        // components whose Schliessmedium uses Aufbuchung.
        bool isAufbuchleserTransaktion = transaktion?.Aktor?.Tuerkomponente?.Bauform == Bauformen.Aufbuchleser;

        var allEinzelschliessungen = await apiEnvironment.DbContext.Einzelschliessungen
            .Where(b => b.Aenderungsnummer <= transaktion!.Aid             // Nur frühere oder gleiche Berechtigungen
                        && (b.Status < zielStatus || b.Status == BerechtigungsStatus.Fehler) // Nur Berechtigungen die noch nicht abgeschlossen/im Transport/in Uebertragung/Entnommen sind
                        && (b.Aktor.TuerkomponenteId == transaktion!.Aktor!.TuerkomponenteId  // Nur Berechtigungen für diese Komponente...
                            || (isAufbuchleserTransaktion && b.Aktor.Tuerkomponente.OnlineKomponente != true && b.Schliessmedium.Aufbuchung))) // ...außer es handelt sich um offline Komponenten bei Aufbuchleser-Transaktionen
            .Include(b => b.Aktor)
            .ToListAsync(cancellationToken);

        return allEinzelschliessungen;
    }

    /// <summary>
    /// Processes acknowledged transactions by id. Each transaction is settled by its type, door
    /// components get a Letzterupload stamp, and everything is saved in one optional database
    /// transaction. Final statuses go into dictionaries that are queued as background tasks only
    /// after the commit. An empty id list returns before any database transaction is begun.
    /// </summary>
    public static async Task TransaktionTransmissionFinishedAsync(IReadOnlyCollection<long> transaktionIds, IApiEnvironment apiEnvironment, bool withTransaction = true)
    {
        if (transaktionIds.Count == 0)
            return;

        // Permission id to target status, filled through UpdateBerechtigungsStatus and the medium
        // loop. It is handed to TransaktionUndBerechtigungStatusSetzenTask after the commit.
        var zuAktualisierendeBerechtigungen = new Dictionary<long, BerechtigungsStatus>();
        // Transaction id to final status. Abgeschlossen entries here are applied by the background
        // task, while the entity itself is often saved only as OnlineUebertragungAbgeschlossen in
        // this call.
        var zuAktualisierendeTransaktionen = new Dictionary<long, TransaktionsStatus>();

        var transaktionenToUpdate = new List<Transaktion>();
        var tuerkomponentenToUpdate = new List<Tuerkomponente>();
        // Ids of media whose permissions ended with a non-default Sperrstatus. They feed
        // SperrstatusAmIdentmediumSetzenTask.
        var sperrstatusIsUpdatedIdents = new HashSet<long>();

        var transaktionenManager = apiEnvironment.ResolveService<ITransaktionenManager>();
        var tuerkomponentenManager = apiEnvironment.ResolveService<ITuerkomponentenManager>();
        var berechtigungMgr = apiEnvironment.ResolveService<IBerechtigungenManager>();
        var timeProvider = apiEnvironment.ResolveService<TimeProvider>();

        // With withTransaction false, or when the helper decides none is needed, dbTransaction can
        // be null, which is why every commit and dispose below checks for null.
        var dbTransaction = await apiEnvironment.DbContext.BeginTransactionIfNeededAsync(withTransaction);

        try
        {
            // Ids with no matching row are skipped without notice. No status filter is applied, so
            // rows in any status are processed again.
            var openTransaktionenResult = await transaktionenManager.EntityQueryBase
                .Where(t => transaktionIds.Contains(t.Id))
                .Include(t => t.Berechtigung)
                .Include(t => t.Aktor)
                .ThenInclude(a => a.Tuerkomponente)
                .ToListAsync();

            foreach (var curTransaktion in openTransaktionenResult)
            {
                var tuerkomponente = curTransaktion.Aktor?.Tuerkomponente;

                if (curTransaktion.Aktor != null && tuerkomponente == null)
                {
                    if (dbTransaction != null)
                        await dbTransaction.CommitAsync();
                    return;
                }

                switch (curTransaktion.Transaktionstyp)
                {
                    // These types need no further bookkeeping: they are closed on the entity
                    // itself and saved with the batch.
                    case TransaktionsTyp.Default:
                    case TransaktionsTyp.DownKomponente:
                    case TransaktionsTyp.DownZeitprofil:
                    case TransaktionsTyp.DownFeiertagSondertag:
                    case TransaktionsTyp.DownFeiertagRegion:
                    case TransaktionsTyp.DownUmschalttag:
                    case TransaktionsTyp.DownZkz:
                    case TransaktionsTyp.DownAufbuchkalender:
                    case TransaktionsTyp.DownTapParameter:
                    case TransaktionsTyp.DownTapConfig:
                    case TransaktionsTyp.DownTapDeviceData:
                    case TransaktionsTyp.DownTapLockerNames:
                    case TransaktionsTyp.ReadKomponenteVn:
                    case TransaktionsTyp.InitKomponenteVn:
                    case TransaktionsTyp.ZkzReadInfo:
                    case TransaktionsTyp.ZkzBackupConfig:
                    case TransaktionsTyp.DownZkzEventKonfig:
                    case TransaktionsTyp.DownZkzTuerkomponenteParameter:
                    case TransaktionsTyp.ZkzDeActivateServiceMode:
                    case TransaktionsTyp.ZkzEnsureComponentIsOnSystem:
                    case TransaktionsTyp.ZkzReplaceMainModule:
                    case TransaktionsTyp.DownZkzParameter:
                    case TransaktionsTyp.TouchTerminalAttach:
                    case TransaktionsTyp.TouchTerminalRemove:
                    case TransaktionsTyp.DownTouchTerminalConfig:
                        curTransaktion.Transaktionsstatus = TransaktionsStatus.Abgeschlossen;
                        curTransaktion.Zeitpunktabschluss = timeProvider.GetUtcNow().UtcDateTime;
                        break;
                    // Medium downloads and lock-system commands. Their entity is saved as
                    // OnlineUebertragungAbgeschlossen, and closing happens through the dictionary
                    // when Daten is "close" or when a permission of the medium changes in the loop
                    // further down.
                    case TransaktionsTyp.DownSchliessmedium:
                    case TransaktionsTyp.DownBsBefehl:
                    case TransaktionsTyp.DownSchliessmediumKomplett:
                        bool wasAcknowledgeForClose = curTransaktion.Daten == "close";
                        // The chained assignment sets the entity status and keeps the same value,
                        // OnlineUebertragungAbgeschlossen, for the earlier transactions handled
                        // below.
                        var transactionStatus = curTransaktion.Transaktionsstatus = TransaktionsStatus.OnlineUebertragungAbgeschlossen;
                        var newTransactionStatus = transactionStatus;
                        if (wasAcknowledgeForClose)
                        {
                            zuAktualisierendeTransaktionen[curTransaktion.Id] = TransaktionsStatus.Abgeschlossen;
                            curTransaktion.Zeitpunktabschluss = timeProvider.GetUtcNow().UtcDateTime;
                        }

                        // A complete download supersedes earlier open medium transactions for the
                        // same actor and medium with Aid not above its own. For example, with a
                        // Komplett Aid 20, a DownSchliessmedium Aid 15 gets
                        // OnlineUebertragungAbgeschlossen, while Aid 25 is left alone. TryAdd
                        // keeps any status already recorded for that id.
                        if (curTransaktion.Transaktionstyp == TransaktionsTyp.DownSchliessmediumKomplett)
                        {
                            var transactions = apiEnvironment.DbContext.Transaktionen.Where(t => t.AktorId == curTransaktion!.AktorId &&
                                (t.Transaktionstyp == TransaktionsTyp.DownBsBefehl || t.Transaktionstyp == TransaktionsTyp.DownSchliessmedium ||
                                 t.Transaktionstyp == TransaktionsTyp.ZkzComplementMedium) &&
                                t.SchliessmediumId != null && t.SchliessmediumId == curTransaktion!.SchliessmediumId && t.Aid <= curTransaktion.Aid &&
                                t.Transaktionsstatus != TransaktionsStatus.Abgeschlossen && t.Id != curTransaktion.Id);
                            // Enumerating the IQueryable here runs it synchronously against the
                            // database.
                            foreach (var trans in transactions)
                            {
                                zuAktualisierendeTransaktionen.TryAdd(trans.Id, newTransactionStatus);
                                if (wasAcknowledgeForClose)
                                {
                                    // On a close acknowledgement, earlier rows without a close
                                    // time copy the time just set on the current transaction and
                                    // are saved through transaktionenToUpdate.
                                    if (trans.Zeitpunktabschluss == default)
                                    {
                                        trans.Zeitpunktabschluss = curTransaktion.Zeitpunktabschluss;
                                        transaktionenToUpdate.Add(trans);
                                    }
                                }
                            }
                        }
                        // Uses Abgeschlossen as target, so anything not yet Abgeschlossen,
                        // including Transport, is picked up.
                        var berechtigungenImFalschenStatus = await GetBerechtigungenImFalschenStatusForDownSchliessmediumKomplettAsync(apiEnvironment, curTransaktion, BerechtigungsStatus.Abgeschlossen, CancellationToken.None);
                        foreach (var falscheBerechtigung in berechtigungenImFalschenStatus)
                        {
                            // A permission on this transaction's own door component is recorded as
                            // Abgeschlossen. Others found through the Aufbuchleser widening go to
                            // ImAufbuchleser unless an entry for them already exists.
                            UpdateBerechtigungsStatus(falscheBerechtigung, falscheBerechtigung.Aktor.TuerkomponenteId == tuerkomponente?.Id || falscheBerechtigung.Status == BerechtigungsStatus.Abgeschlossen);
                        }

                        // Stays empty unless the component is online, or the transaction has a Zkz
                        // id and is Komplett or a DownSchliessmedium with TransaktionsArt 6. In
                        // that case every permission of the medium on this component, or on that
                        // Zkz's components, is loaded.
                        var berechtigungenDesIdentmediums = new List<Einzelschliessung>();
                        if (tuerkomponente != null && tuerkomponente.OnlineKomponente)
                        {
                            berechtigungenDesIdentmediums = await apiEnvironment.DbContext.Einzelschliessungen
                                .Where(b => b.Aktor.TuerkomponenteId == tuerkomponente.Id && b.SchliessmediumId == curTransaktion.SchliessmediumId)
                                .ToListAsync();
                        }
                        else if (curTransaktion.ZkzId.HasValue)
                        {
                            var zkzId = curTransaktion.ZkzId.Value;
                            if (curTransaktion.Transaktionstyp == TransaktionsTyp.DownSchliessmediumKomplett
                                || (curTransaktion.Transaktionstyp == TransaktionsTyp.DownSchliessmedium && curTransaktion.TransaktionsArt == 6))
                            {
                                berechtigungenDesIdentmediums = await apiEnvironment.DbContext.Einzelschliessungen
                                    .Where(b => b.Aktor.Tuerkomponente.ZkzId == zkzId && b.SchliessmediumId == curTransaktion.SchliessmediumId)
                                    .ToListAsync();
                            }
                        }

                        // A Komplett download is kept open from the start when its medium uses
                        // Aufbuchung and its Sperrstatus is neither non-zero-excluded nor
                        // NichtGesperrt, as the two Sperrstatus tests below require.
                        bool keepTransactionOpen = curTransaktion.Transaktionstyp == TransaktionsTyp.DownSchliessmediumKomplett
                                                   && await apiEnvironment.DbContext.Schliessmedien.AnyAsync(im => im.Id == curTransaktion.SchliessmediumId
                                                                                                                 && im.Aufbuchung
                                                                                                                 && im.Sperrstatus != 0
                                                                                                                 && im.Sperrstatus != BerechtigungsSperrStatus.NichtGesperrt);

                        // Otherwise it is also kept open when the medium uses Aufbuchung, some of
                        // its permissions are still not Abgeschlossen, and a wrong-status
                        // permission sits on another door component. For example, this component
                        // is 4 and a Transport permission sits on offline component 9. This only
                        // stops the closing in the loop below; an Abgeschlossen already recorded
                        // for a close acknowledgement stays.
                        if (!keepTransactionOpen
                            && berechtigungenImFalschenStatus.Count > 0
                            && berechtigungenDesIdentmediums.Any(ber => ber.Status != BerechtigungsStatus.Abgeschlossen)
                            && await apiEnvironment.DbContext.Schliessmedien.AnyAsync(im => im.Id == curTransaktion.SchliessmediumId && im.Aufbuchung))
                        {
                            await apiEnvironment.DbContext.EnsureReferenceLoadedAsync(curTransaktion, t => t.Aktor, CancellationToken.None);
                            keepTransactionOpen = curTransaktion.Aktor != null
                                                  && berechtigungenImFalschenStatus.Any(ber => ber.Status != BerechtigungsStatus.Abgeschlossen
                                                                                               && ber.Aktor.TuerkomponenteId != curTransaktion.Aktor.TuerkomponenteId);
                        }

                        // Every medium permission becomes Abgeschlossen. The first one that
                        // actually changes closes the transaction unless it is kept open.
                        foreach (var ber in berechtigungenDesIdentmediums)
                        {
                            var oldStatus = ber.Status;
                            ber.Status = BerechtigungsStatus.Abgeschlossen;
                            if (oldStatus != BerechtigungsStatus.Abgeschlossen && !keepTransactionOpen)
                            {
                                zuAktualisierendeTransaktionen[curTransaktion.Id] = TransaktionsStatus.Abgeschlossen;
                                curTransaktion.Zeitpunktabschluss = timeProvider.GetUtcNow().UtcDateTime;
                            }
                            var oldSperrstatus = ber.Sperrstatus;
                            // Pending or failed lock states settle to Gesperrt, and pending or
                            // failed unlock states settle to NichtGesperrt. For example, Transport
                            // with SperrungUnterwegs becomes Abgeschlossen with Gesperrt.
                            switch (ber.Sperrstatus)
                            {
                                case BerechtigungsSperrStatus.SollGesperrtWerden:
                                case BerechtigungsSperrStatus.SperrungUnterwegs:
                                case BerechtigungsSperrStatus.SperrungFehler:
                                    ber.Sperrstatus = BerechtigungsSperrStatus.Gesperrt;
                                    break;
                                case BerechtigungsSperrStatus.SollEntsperrtWerden:
                                case BerechtigungsSperrStatus.EntsperrungUnterwegs:
                                case BerechtigungsSperrStatus.EntsperrungFehler:
                                    ber.Sperrstatus = BerechtigungsSperrStatus.NichtGesperrt;
                                    break;
                                default:
                                    ber.Sperrstatus = ber.Sperrstatus;
                                    break;
                            }
                            if (ber.Sperrstatus != default)
                                sperrstatusIsUpdatedIdents.Add(ber.SchliessmediumId);
                            // Only permissions whose Status or Sperrstatus changed are recorded
                            // and written through the manager with the system principal. Unchanged
                            // ones skip UpdateAsync.
                            if (oldStatus != ber.Status || oldSperrstatus != ber.Sperrstatus)
                                zuAktualisierendeBerechtigungen[ber.Id] = BerechtigungsStatus.Abgeschlossen;
                            else
                                continue;
                            await berechtigungMgr.UpdateAsync(ber.Id, ber, true, apiEnvironment.GetSystemUserPrincipal());
                        }
                        break;
                    // A single permission download is closed at once for a Zkz. For a door
                    // component it is closed only when the component is online, has access active,
                    // and its actor list contains the permission's actor.
                    case TransaktionsTyp.DownBerechtigung:
                        var berecht = curTransaktion.Berechtigung;
                        bool wasAcknowledged1 = false;
                        curTransaktion.Transaktionsstatus = TransaktionsStatus.OnlineUebertragungAbgeschlossen;
                        if (curTransaktion.ZkzId != null)
                        {
                            zuAktualisierendeTransaktionen[curTransaktion.Id] = TransaktionsStatus.Abgeschlossen;
                            wasAcknowledged1 = true;
                            curTransaktion.Zeitpunktabschluss = timeProvider.GetUtcNow().UtcDateTime;
                        }
                        else if (tuerkomponente != null && tuerkomponente.OnlineKomponente && tuerkomponente.ZutrittAktiv && berecht != null)
                        {
                            var tkEntries = tuerkomponentenManager.GetByIdWithAktorlist(tuerkomponente.Id);
                            if (tkEntries.AktorenList.Exists(a => a.Id == berecht.AktorId))
                            {
                                zuAktualisierendeTransaktionen[curTransaktion.Id] = TransaktionsStatus.Abgeschlossen;
                                wasAcknowledged1 = true;
                                curTransaktion.Zeitpunktabschluss = timeProvider.GetUtcNow().UtcDateTime;
                            }
                        }

                        // Without acknowledgement the permission goes to ImAufbuchleser, and never
                        // replaces an Abgeschlossen already recorded for it.
                        if (berecht != null)
                            UpdateBerechtigungsStatus(berecht, wasAcknowledged1);

                        break;
                    // Always closed. Every permission selected by the manager for this actor and
                    // creation time is acknowledged, except that on an Aufbuchleser component only
                    // permissions on that same component count. The others go to ImAufbuchleser.
                    case TransaktionsTyp.DownBerechtigungKomplett:
                        zuAktualisierendeTransaktionen[curTransaktion.Id] = TransaktionsStatus.Abgeschlossen;
                        curTransaktion.Zeitpunktabschluss = timeProvider.GetUtcNow().UtcDateTime;

                        var komplettQuery = await berechtigungMgr.FilterEinzelschliessungenForDownBerechtigungKomplettAsync(curTransaktion.AktorId, curTransaktion.Zeitpunkterzeugt, false);
                        // Automatic includes are turned off and only Aktor is loaded, since
                        // TuerkomponenteId is the one navigation value read below.
                        var einzelschliessungen = await komplettQuery
                            .IgnoreAutoIncludes()
                            .Include(b => b.Aktor)
                            .ToListAsync();

                        foreach (var berechtigung in einzelschliessungen)
                        {
                            bool isFound = true;

                            if (tuerkomponente != null && tuerkomponente.Bauform == Bauformen.Aufbuchleser)
                                isFound = berechtigung.Aktor.TuerkomponenteId == tuerkomponente.Id;

                            UpdateBerechtigungsStatus(berechtigung, isFound);
                        }

                        break;
                    // Per-medium permission download. A Zkz transaction closes at once. Otherwise
                    // it closes only when every matching permission is acknowledged or Daten is
                    // "close".
                    case TransaktionsTyp.DownBerechtigungIdentmedium:
                        curTransaktion.Transaktionsstatus = TransaktionsStatus.OnlineUebertragungAbgeschlossen;
                        if (curTransaktion.ZkzId != null)
                        {
                            zuAktualisierendeTransaktionen[curTransaktion.Id] = TransaktionsStatus.Abgeschlossen;
                            curTransaktion.Zeitpunktabschluss = timeProvider.GetUtcNow().UtcDateTime;
                        }

                        var einzelschliessungenQuery = berechtigungMgr.EinzelschliessungQueryBase
                            .Where(b => b.SchliessmediumId == curTransaktion.SchliessmediumId
                                        && b.Status != BerechtigungsStatus.Fehler); // Berechtigungen im Fehler-Status, wurden garnicht erst eingelesen

                        // A normal component limits the query to its own permissions. An
                        // Aufbuchleser also takes permissions on offline components with
                        // Aenderungsnummer not above the transaction's Aid.
                        if (tuerkomponente != null)
                        {
                            var bauform = tuerkomponente.Bauform;

                            if (bauform != Bauformen.Aufbuchleser)
                            {
                                einzelschliessungenQuery = einzelschliessungenQuery
                                    .Where(b => b.Aktor.TuerkomponenteId == tuerkomponente.Id);
                            }
                            else
                            {
                                einzelschliessungenQuery = einzelschliessungenQuery
                                .Where(b => b.Aktor.Tuerkomponente.Id == tuerkomponente.Id
                                            || (b.Aktor.Tuerkomponente.OnlineKomponente == false
                                                && b.Aenderungsnummer <= curTransaktion.Aid));
                            }
                        }
                        else
                        {
                            if (curTransaktion.ZkzId != null)
                            {
                                var zkzId = curTransaktion.ZkzId.Value;

                                einzelschliessungenQuery = einzelschliessungenQuery
                                    .Where(b => b.Aktor.Tuerkomponente.ZkzId == zkzId);
                            }
                            else
                            {
                                var logger = apiEnvironment.ResolveService<ILoggerFactory>().CreateLogger(typeof(ComTaskTransaktionDataManager));
                                logger.LogWarning("Encountered transaction with id {id} and type DownBerechtigungIdentmedium without actor and zkz ids. Not updating permission-status.", curTransaktion.Id);
                                // Leaving the switch here skips the permission update. The
                                // transaction is still saved as OnlineUebertragungAbgeschlossen
                                // and its component stamped below.
                                break;
                            }
                        }

                        // ReSharper disable once EntityFramework.NPlusOne.IncompleteDataQuery
                        var berechtigungen2 = await einzelschliessungenQuery
                            .IgnoreAutoIncludes()
                            .Include(b => b.Aktor)
                            .ToListAsync();

                        // Starts false when no permission matched, so an empty result closes the
                        // transaction only through "close". For example, on Aufbuchleser 4 with
                        // permissions on 4 and on offline 9, the one on 9 is not found and the
                        // transaction stays open.
                        bool allFound = berechtigungen2.Count > 0;

                        foreach (var berechtigung in berechtigungen2)
                        {
                            bool isFound = false;

                            if (tuerkomponente != null)
                            {
                                var bauform = tuerkomponente.Bauform;

                                if (bauform != Bauformen.Aufbuchleser)
                                {
                                    isFound = true;
                                }
                                else
                                {
                                    isFound = berechtigung.Aktor.TuerkomponenteId == tuerkomponente.Id;
                                }
                            }
                            else
                            {
                                isFound = true;
                            }

                            allFound &= isFound;
                            UpdateBerechtigungsStatus(berechtigung, isFound);
                        }

                        if (allFound || curTransaktion.Daten == "close")
                        {
                            curTransaktion.Transaktionsstatus = TransaktionsStatus.Abgeschlossen;
                            zuAktualisierendeTransaktionen[curTransaktion.Id] = TransaktionsStatus.Abgeschlossen;
                            curTransaktion.Zeitpunktabschluss = timeProvider.GetUtcNow().UtcDateTime;
                        }

                        break;
                    // Closes the update and removes at most one pending firmware record. It checks
                    // the door component first, then its touch terminal, then the Zkz when there
                    // is no actor; the first match found ends the search.
                    case TransaktionsTyp.FirmwareupdateVn:
                        curTransaktion.Transaktionsstatus = TransaktionsStatus.Abgeschlossen;
                        curTransaktion.Zeitpunktabschluss = timeProvider.GetUtcNow().UtcDateTime;

                        if (tuerkomponente != null)
                        {
                            var firmwareupdate = await apiEnvironment.DbContext.FirmwareupdateTuerkomponenten.FirstOrDefaultAsync(it => it.TuerkomponenteId == tuerkomponente.Id);
                            if (firmwareupdate != null)
                            {
                                apiEnvironment.DbContext.Remove(firmwareupdate);
                                break;
                            }
                        }

                        if (tuerkomponente?.TouchTerminalId != null)
                        {
                            var firmwareupdateTouchTerminal = await apiEnvironment.DbContext.FirmwareupdateTouchTerminal.FirstOrDefaultAsync(it => it.TouchTerminalId == tuerkomponente.TouchTerminalId);
                            if (firmwareupdateTouchTerminal != null)
                            {
                                apiEnvironment.DbContext.Remove(firmwareupdateTouchTerminal);
                                break;
                            }
                        }

                        if (curTransaktion.ZkzId != null && curTransaktion.AktorId == null)
                        {
                            var zkzId = curTransaktion.ZkzId!.Value;
                            var firmwareupdateZkz = await apiEnvironment.DbContext.FirmwareupdateZkz.FirstOrDefaultAsync(it => it.ZkzId == zkzId);
                            if (firmwareupdateZkz != null)
                            {
                                apiEnvironment.DbContext.Remove(firmwareupdateZkz);
                            }
                        }

                        break;
                    // Types not listed are only marked OnlineUebertragungAbgeschlossen and get no
                    // close time.
                    default:
                        curTransaktion.Transaktionsstatus = TransaktionsStatus.OnlineUebertragungAbgeschlossen;
                        break;
                }

                if (tuerkomponente != null)
                {
                    // Several transactions on one component each stamp it and add it again, so the
                    // last stamp wins.
                    tuerkomponente.Letzterupload = timeProvider.GetUtcNow().UtcDateTime;
                    tuerkomponentenToUpdate.Add(tuerkomponente);
                }

                if (curTransaktion.Aktor != null)
                {
                    // Resets the loaded Aktor's tracker state to Unchanged before the range
                    // updates below.
                    apiEnvironment.DbContext.Entry(curTransaktion.Aktor).State = EntityState.Unchanged;
                }
                transaktionenToUpdate.Add(curTransaktion);

            }

            // Besides the processed transactions, this list holds the earlier medium transactions
            // that received a copied close time.
            if (transaktionenToUpdate.Count > 0)
                apiEnvironment.DbContext.Transaktionen.UpdateRange(transaktionenToUpdate);
            if (tuerkomponentenToUpdate.Count > 0)
                apiEnvironment.DbContext.Tuerkomponenten.UpdateRange(tuerkomponentenToUpdate);

            // Background tasks are queued only after both the save and the commit succeed. If
            // either throws, nothing is queued.
            await apiEnvironment.DbContext.SaveChangesAsync(apiEnvironment.GetUser());

            if (dbTransaction != null)
                await dbTransaction.CommitAsync();

            if (zuAktualisierendeTransaktionen.Count > 0 || zuAktualisierendeBerechtigungen.Count > 0)
            {
                var backgroundTaskQueue = apiEnvironment.ResolveService<IBackgroundTaskQueue>();
                backgroundTaskQueue.Enqueue(new TransaktionUndBerechtigungStatusSetzenTask(apiEnvironment.GetAnlage(), zuAktualisierendeTransaktionen, zuAktualisierendeBerechtigungen));
            }

            if (sperrstatusIsUpdatedIdents.Count > 0)
            {
                var backgroundTaskQueue = apiEnvironment.ResolveService<IBackgroundTaskQueue>();
                backgroundTaskQueue.Enqueue(new SperrstatusAmIdentmediumSetzenTask(apiEnvironment.GetAnlage(), sperrstatusIsUpdatedIdents));
            }

        }
        finally
        {
            // No rollback is called explicitly: disposing an uncommitted database transaction lets
            // it roll back.
            if (dbTransaction != null)
                await dbTransaction.DisposeAsync();
        }

        // Shares zuAktualisierendeBerechtigungen with the enclosing method. Abgeschlossen always
        // overwrites, while ImAufbuchleser only fills a missing entry. For example, a permission
        // first found on its own component and then seen elsewhere stays Abgeschlossen.
        void UpdateBerechtigungsStatus(Einzelschliessung berechtigung, bool isAcknowledged)
        {
            if (isAcknowledged)
                zuAktualisierendeBerechtigungen[berechtigung.Id] = BerechtigungsStatus.Abgeschlossen;
            else
                zuAktualisierendeBerechtigungen.TryAdd(berechtigung.Id, BerechtigungsStatus.ImAufbuchleser);
        }
    }
    /// <summary>
    /// Records a failed transmission as OnlineFehler and moves the affected permissions to Fehler.
    /// </summary>
    public static async Task TransaktionTransmissionFailedAsync(IEnumerable<long> transaktionIds, IApiEnvironment apiEnvironment)
    {
        await StoreTransaktionErrorStatusAsync(transaktionIds, apiEnvironment, TransaktionsStatus.OnlineFehler);
    }

    /// <summary>
    /// Records corrupt data as OnlineDatenKorrupt, with the same permission handling as a failure.
    /// </summary>
    public static async Task TransaktionTransmissionCorruptAsync(IEnumerable<long> transaktionIds, IApiEnvironment apiEnvironment)
    {
        await StoreTransaktionErrorStatusAsync(transaktionIds, apiEnvironment, TransaktionsStatus.OnlineDatenKorrupt);
    }

    /// <summary>
    /// Sets the given error status on each transaction. It always opens its own database
    /// transaction, unlike the finish path.
    /// </summary>
    private static async Task StoreTransaktionErrorStatusAsync(IEnumerable<long> transaktionIds, IApiEnvironment apiEnvironment, TransaktionsStatus transaktionsStatus)
    {
        var transaktionenManager = apiEnvironment.ResolveService<ITransaktionenManager>();
        var dbTransaction = await apiEnvironment.DbContext.Database.BeginTransactionAsync();

        try
        {
            var openTransaktionenResult = await transaktionenManager.EntityQueryBase.Where(t => transaktionIds.Contains(t.Id)).Include(t => t.Berechtigung).ToListAsync();
            var zuAktualisierendeBerechtigungen = new Dictionary<long, BerechtigungsStatus>();
            // Walking backwards keeps the remaining indexes valid when RemoveAt drops an item.
            // Rows already in the target status are left out of the update, but their permissions
            // are still moved to Fehler. For example, with ids 1 and 2 where 2 is already
            // OnlineFehler, only 1 is written, and both permissions are queued unless already in
            // Fehler.
            for (var i = openTransaktionenResult.Count - 1; i >= 0; i--)
            {
                var curTransaktion = openTransaktionenResult[i];
                if (curTransaktion.Transaktionsstatus != transaktionsStatus)
                    curTransaktion.Transaktionsstatus = transaktionsStatus;
                else
                    openTransaktionenResult.RemoveAt(i);

                var berechtigung = curTransaktion.Berechtigung;
                if (berechtigung != null && berechtigung.Status != BerechtigungsStatus.Fehler)
                {
                    zuAktualisierendeBerechtigungen.TryAdd(berechtigung.Id, BerechtigungsStatus.Fehler);
                }
            }

            if (openTransaktionenResult.Count > 0)
                await transaktionenManager.UpdateRangeAsync(openTransaktionenResult, false, apiEnvironment.GetUserPrincipal());

            // Here the background task is queued before the commit. If the commit then throws, the
            // task has already been queued.
            if (zuAktualisierendeBerechtigungen.Count > 0)
            {
                var backgroundTaskQueue = apiEnvironment.ResolveService<IBackgroundTaskQueue>();
                backgroundTaskQueue.Enqueue(new BerechtigungStatusSetzenTask(apiEnvironment.GetAnlage(), zuAktualisierendeBerechtigungen));
            }

            await dbTransaction.CommitAsync();
        }
        finally
        {
            if (dbTransaction != null)
                await dbTransaction.DisposeAsync();
        }
    }

    /// <summary>
    /// Resets every OnlineInUebertragung transaction in the database, not only those of one
    /// connection, back to OnlineFreigegeben and logs how many were reset. Rows come from a tracked
    /// query, so the save detects the changes without explicit state setting.
    /// </summary>
    public static async Task ResetTransaktionInTransmissionAsync(IApiEnvironment apiEnvironment)
    {
        var transaktionenInTransmission = await apiEnvironment.DbContext.Transaktionen.Where(t => t.Transaktionsstatus == TransaktionsStatus.OnlineInUebertragung).ToListAsync();

        if (transaktionenInTransmission.Count > 0)
        {
            foreach (var transaktion in transaktionenInTransmission)
            {
                transaktion.Transaktionsstatus = TransaktionsStatus.OnlineFreigegeben;
            }

            await apiEnvironment.DbContext.SaveChangesAsync(apiEnvironment.GetUser());

            var logger = GetLogger(apiEnvironment);
            logger.Info($"Reset {transaktionenInTransmission.Count} Transaktionen back to status to transmit");
        }
    }

    /// <summary>
    /// Resets only the in-transmission transactions of one connection and returns how many there
    /// were, 0 when none. The Zkz case uses the connection's ZkzIds; any other case uses the
    /// flattened AktorIds of its door components, with the same flags as the Get queries.
    /// </summary>
    public static async Task<int> ResetTransaktionInTransmissionForConnectionAsync(IApiEnvironment apiEnvironment, IComTaskConnection connection)
    {
        var transaktionenManager = apiEnvironment.ResolveService<ITransaktionenManager>();

        List<Transaktion> transaktionenInTransmission;

        if (connection.Case == ComTaskCase.Zkz)
        {
            transaktionenInTransmission = await transaktionenManager.GetOpenTransactionsForZkzsAsync(connection.ZkzIds, false, true, true, TransaktionsStatus.OnlineInUebertragung);
        }
        else
        {
            var aktorIds = connection.Tuerkomponenten.SelectMany(tk => tk.AktorIds).ToHashSet();

            transaktionenInTransmission = await transaktionenManager.GetOpenTransactionsForAktorenAsync(aktorIds, true, true, false, TransaktionsStatus.OnlineInUebertragung);
        }

        if (transaktionenInTransmission.Count > 0)
        {
            foreach (var transaktion in transaktionenInTransmission)
            {
                transaktion.Transaktionsstatus = TransaktionsStatus.OnlineFreigegeben;
                // Marking each row Modified makes the save write it however the manager loaded it.
                apiEnvironment.DbContext.Entry(transaktion).State = EntityState.Modified;
            }

            await apiEnvironment.DbContext.SaveChangesAsync(apiEnvironment.GetUser());
        }

        return transaktionenInTransmission.Count;
    }

    /// <summary>
    /// The logger is created under the ComTaskConnectionProvider category rather than this class,
    /// and is wrapped in a ComTaskLogger.
    /// </summary>
    private static ComTaskLogger GetLogger(IApiEnvironment apiEnvironment)
    {
        var logger = apiEnvironment.ResolveService<ILoggerFactory>().CreateLogger(typeof(ComTaskConnectionProvider));
        return new ComTaskLogger(logger);
    }
}
