/*
 * Closes and processes door-system transactions. One path turns the result of a fetch from the WH
 * data server into a summary DTO. Another closes a door component's open transactions in weighted
 * batches, each queued through _apiEnvironment.EnqueueAwaitableAction, and then marks the
 * component's open permissions as completed. VerarbeiteTransaktionenAsync dispatches each
 * transaction by type, collects permission updates and Schliessmedium ids, and saves them together
 * at the end. The time-switch path closes and saves its transactions before it processes them. All
 * paths share _dbContext and _berechtManager.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Resources;
using blueControlAPI.Resources.Localization;
using blueControlAPI.SignalR.Progress;

namespace blueControlAPI.Worker;

public partial class TransaktionenWorker
{
    #region generell Transaktionen WH-Daten-Server

    /// <summary>
    /// Ermittelt die noch offenen Transaktionen in der WH-Daten-Server Datenbank und übergibt diese zur Verarbeitung.<br/>
    /// Nach der Verarbeitung der Transaktionen wird der Aufrufer benachrichtigt
    /// </summary>
    /// <param name="skipProgTransaktionen">true, wenn Programmiergerätetransaktionen nicht geholt und abgearbeitet werden sollen (da sie ihren eigenen API-Aufruf haben)</param>
    /// <param name="skipUpdateTransaktionen">true, wenn Update-Packages-Transaktionen nicht geholt und abgearbeitet werden sollen (da sie ihren eigenen API-Aufruf haben)</param>
    /// <returns>Returns the async work.</returns>
    public async Task<AenderungEmpfangenDTO> EmpfangeTransaktionenAsync(bool skipProgTransaktionen,
        bool skipUpdateTransaktionen)
    {
        // The tuple holds the error/counter response from the fetch and the number of event
        // transactions.
        var (transaktionFehlerResponse, eventTransCount) = await FetchAndProcessTransactionsFromBxpAsync(skipProgTransaktionen,
            skipUpdateTransaktionen);

        // AnzahlResponseTransaktionen is fixed at 0. FehlerhafteTransaktionen is true for any
        // nonzero error code. The command count adds errors and open transactions, e.g.
        // AnzahlFehler 2 plus AnzahlOffen 3 gives 5.
        return new AenderungEmpfangenDTO
        {
            AnzahlEventTransaktionen = eventTransCount,
            AnzahlResponseTransaktionen = 0,
            FehlerhafteTransaktionen = transaktionFehlerResponse.TransaktionFehler != 0,
            AnzahlAusgefuehrtTransaktionen = transaktionFehlerResponse.AnzahlAbgeschlossen,
            AnzahlCommandTransaktionen = transaktionFehlerResponse.AnzahlFehler + transaktionFehlerResponse.AnzahlOffen,
            TransaktionFehlerCode = transaktionFehlerResponse.TransaktionFehler,
            TransaktionFehlerText = transaktionFehlerResponse.TransaktionFehlerText
        };
    }

    #endregion

    #region Tuerkomponenten

    /// <summary>
    /// Returns the number of transactions closed plus the number of open permissions completed.
    /// That second count is 0 when mitBerechtigungen is false. Progress reporting is optional; with
    /// onUpdateProgress null, only the work itself runs.
    /// </summary>
    public async Task<int> TransaktionenAbschliessenAsync(Tuerkomponente tuerkomponente, bool mitBerechtigungen = true, bool mitParameter = true, bool changeOnlyLocalPermissions = false,
        bool transaktionenVorBerechtigungenAbschliessen = false, Func<ProgressStep, Task>? onUpdateProgress = null)
    {
        // The progress object is created with 4 and 0. Later stages move it on through
        // CurrentStep++ and ClearSubProgressAdvancingProgressBy.
        var progressStep = new ProgressStep(4, 0, _apiEnvironment.Loc[L10n.TuerkomponenteTransaktionenAbschliessenProgress.AenderungenErmitteln]);
        if (onUpdateProgress is not null)
            await onUpdateProgress(progressStep);
        var transaktionenManager = _apiEnvironment.ResolveService<ITransaktionenManager>();
        // The open transactions are loaded inside a queued action. The label names the component
        // id so the queued work can be told apart.
        var listTransaktionen = await _apiEnvironment.EnqueueAwaitableAction(async (_, _) =>
            await transaktionenManager.GetOpenTransactionsForTuerkomponenteAsync(tuerkomponente.Id, mitBerechtigungen, mitParameter), $"GetOpenTransactionsForTuerkomponente({tuerkomponente.Id})");
        if (onUpdateProgress is not null)
        {
            progressStep.CurrentStep++;
            progressStep.Message = $"{listTransaktionen.Count} {_apiEnvironment.Loc[L10n.TuerkomponenteTransaktionenAbschliessenProgress.AenderungenAbschliessen]}";
            progressStep.CurrentSubStep = 0;
            progressStep.TotalSubSteps = listTransaktionen.Count;
            await onUpdateProgress(progressStep);
        }
        // With no open transactions the batch loop is skipped, but open permissions are still
        // handled below.
        if (listTransaktionen.Count > 0)
        {
            var countDone = 0;
            // Sorting by id fixes the processing order. In the weight function,
            // DownBerechtigungIdentmedium and DownSchliessmediumKomplett count 50 and every other
            // type counts 1 toward the 1000 passed to WeightedChunks. So one batch holds far fewer
            // of these heavy types than of light ones.
            foreach (var transaktionenBatch in listTransaktionen
                         .OrderBy(t => t.Id) //order by id for faster index traversal
                         .WeightedChunks(1000, t => t.Transaktionstyp is TransaktionsTyp.DownBerechtigungIdentmedium or TransaktionsTyp.DownSchliessmediumKomplett ? 50 : 1))
            {
                // Each batch runs as its own queued action. The transactions are first marked
                // closed in memory, then processed against this one component.
                await _apiEnvironment.EnqueueAwaitableAction(async (_, _) =>
                {
                    foreach (var transaktion in transaktionenBatch)
                        TransaktionAbschliessen(transaktion, tuerkomponente);
                    // When requested, the closed state is stored before
                    // VerarbeiteTransaktionenAsync updates permissions.
                    // VerarbeiteTransaktionenAsync saves the transactions again at its end.
                    if (transaktionenVorBerechtigungenAbschliessen)
                    {
                        _dbContext.Transaktionen.UpdateRange(transaktionenBatch);
                        await _dbContext.SaveChangesAsync(_apiEnvironment.GetUser());
                    }
                    // The component is passed as a one-element collection, so
                    // VerarbeiteTransaktionenAsync also saves it. The transport is always
                    // Programmiergeraet here.
                    await VerarbeiteTransaktionenAsync(transaktionenBatch, [tuerkomponente], TransaktionsTransport.Programmiergeraet, changeOnlyLocalPermissions);
                }, $"MarkTransaktionAbgeschlossen({tuerkomponente.Id}, transaktionen[{countDone}..{countDone + transaktionenBatch.Count}])");
                // countDone feeds the next batch's label range and the sub-progress, e.g. batches
                // of 600 and 400 give ranges [0..600] and [600..1000].
                countDone += transaktionenBatch.Count;
                if (onUpdateProgress is not null)
                {
                    progressStep.CurrentSubStep = countDone;
                    await onUpdateProgress(progressStep.CopyWithSubProgressScaledIntoTotal(2));
                }
            }
        }
        // Without mitBerechtigungen an empty list is used, so the method returns right after the
        // transactions.
        var listOpenBerechtigungen = mitBerechtigungen ? await _berechtManager.GetOpenBerechtigungenAsync(tuerkomponente.Id, changeOnlyLocalPermissions) : [];
        if (onUpdateProgress is not null)
        {
            // With four steps and CurrentStep at 1 after loading, advancing by 3 reaches 4 when
            // there are no permissions. Otherwise it advances by 2 to step 3, and the final +1
            // below reaches 4.
            progressStep.ClearSubProgressAdvancingProgressBy(listOpenBerechtigungen.Count > 0 ? 2 : 3);
            progressStep.Message = _apiEnvironment.Loc[L10n.TuerkomponenteTransaktionenAbschliessenProgress.OffeneBerechtigungenAbschliessen];
            await onUpdateProgress(progressStep);
        }
        // No open permissions: only the transaction count is returned.
        if (listOpenBerechtigungen.Count <= 0)
            return listTransaktionen.Count;
        if (onUpdateProgress is not null)
        {
            progressStep.Message = $"{listOpenBerechtigungen.Count} {_apiEnvironment.Loc[L10n.TuerkomponenteTransaktionenAbschliessenProgress.OffeneBerechtigungenAbschliessen]}";
            progressStep.TotalSubSteps = listOpenBerechtigungen.Count;
            progressStep.CurrentSubStep = 0;
            await onUpdateProgress(progressStep);
        }
        // Permissions are handled in plain batches of 1000, each saved through _berechtManager
        // before the next one starts.
        foreach (var berechtigungenBatch in listOpenBerechtigungen.Chunk(1000))
        {
            HashSet<long> generalIdentmediumBerechtigungIds = [];
            foreach (var berechtigung in berechtigungenBatch)
            {
                // Every permission becomes completed. Pending, in-transit and failed lock or
                // unlock states resolve to the final Gesperrt or NichtGesperrt; any other
                // Sperrstatus stays as it is.
                berechtigung.Status = BerechtigungsStatus.Abgeschlossen;
                berechtigung.Sperrstatus = berechtigung.Sperrstatus switch
                {
                    BerechtigungsSperrStatus.SollGesperrtWerden => BerechtigungsSperrStatus.Gesperrt,
                    BerechtigungsSperrStatus.SperrungUnterwegs => BerechtigungsSperrStatus.Gesperrt,
                    BerechtigungsSperrStatus.SperrungFehler => BerechtigungsSperrStatus.Gesperrt,
                    BerechtigungsSperrStatus.SollEntsperrtWerden => BerechtigungsSperrStatus.NichtGesperrt,
                    BerechtigungsSperrStatus.EntsperrungUnterwegs => BerechtigungsSperrStatus.NichtGesperrt,
                    BerechtigungsSperrStatus.EntsperrungFehler => BerechtigungsSperrStatus.NichtGesperrt,
                    _ => berechtigung.Sperrstatus
                };
                // BerechtigungGhs permissions are collected so their related transactions can be
                // closed as well.
                if (berechtigung.Berechtigungsart == BerechtigungsArtEinzelschliessung.BerechtigungGhs)
                    generalIdentmediumBerechtigungIds.Add(berechtigung.Id);
            }
            await _berechtManager.UpdateRangeAsync(berechtigungenBatch, true, _apiEnvironment.GetUserPrincipal());
            if (generalIdentmediumBerechtigungIds.Count > 0)
            {
                // Only the not-yet-completed transactions that reference these permission ids are
                // loaded, closed and saved.
                var generalIdentmediumTransactions = await transaktionenManager.GetByBerechtigungIds(generalIdentmediumBerechtigungIds)
                    .Where(t => t.Transaktionsstatus != TransaktionsStatus.Abgeschlossen)
                    .ToListAsync();
                if (generalIdentmediumTransactions.Count > 0)
                {
                    TransaktionAbschliessen(generalIdentmediumTransactions);
                    _dbContext.Transaktionen.UpdateRange(generalIdentmediumTransactions);
                    await _dbContext.SaveChangesAsync(_apiEnvironment.GetUser());
                }
            }
            if (onUpdateProgress is not null)
            {
                // CurrentSubStep accumulates batch sizes, e.g. 2500 permissions report 1000, 2000
                // and then 2500.
                progressStep.CurrentSubStep += berechtigungenBatch.Length;
                await onUpdateProgress(progressStep.CopyWithSubProgressScaledIntoTotal(1));
            }
        }
        if (onUpdateProgress is not null)
        {
            progressStep.ClearSubProgressAdvancingProgressBy(1);
            await onUpdateProgress(progressStep);
        }

        // E.g. 1200 closed transactions and 30 completed permissions return 1230.
        return listTransaktionen.Count + listOpenBerechtigungen.Count;
    }

    /// <summary>
    /// Closes all open transactions of the component with this id.
    /// </summary>
    public async Task<int> CloseAllTapTransactionsAsync(long tuerkomponenteId)
        => await TransaktionenAbschliessenAsync(await _dbContext.Tuerkomponenten.FindAsync(tuerkomponenteId)
            ?? throw new ObjectNotFound($"{nameof(Tuerkomponente)} {tuerkomponenteId}"));

    #endregion

    #region Parameter

    /// <summary>
    /// Verarbeitet die übergebenen Transaktionen je nach Transaktionstyp, aktualisiert die zugehörigen Berechtigungen und den Sperrstatus
    /// und speichert anschließend die Transaktionen und die Türkomponenten.
    /// </summary>
    /// <param name="listTransaktionen">The list of transaktionen.</param>
    /// <param name="listTuerkomponenten">The list of tuerkomponenten.</param>
    /// <param name="transaktionsTransport">The transaktions transport.</param>
    /// <param name="changeOnlyLocalPermissions">Whether to only change permissions for the locking component and not the corresponding general identification medium</param>
    /// <returns>
    /// Returns the async work.
    /// </returns>
    public async Task<TransaktionVerarbeitungResponse> VerarbeiteTransaktionenAsync(IReadOnlyList<Transaktion> listTransaktionen, IReadOnlyCollection<Tuerkomponente> listTuerkomponenten,
        TransaktionsTransport transaktionsTransport, bool changeOnlyLocalPermissions = false)
    {
        // The response starts with no error and no completed count. The type handlers below pass
        // it along and return it.
        var response = new TransaktionVerarbeitungResponse
        {
            TransaktionFehler = 0,
            TransaktionFehlerText = null,
            AnzahlAbgeschlossen = 0
        };
        var currentUser = _apiEnvironment.GetUser();
        // With no transactions nothing is dispatched or saved for transactions, but the components
        // below are still saved.
        if (listTransaktionen.Count > 0)
        {
            var berechtUpdateList = new List<Berechtigung>();
            HashSet<long> smIdsmitSperrTransaktionenList = new();
            HashSet<long> tkIdAktorAbgeschlossenList = new();

            // The local list is replaced by an id-sorted copy, so handlers run in id order while
            // the caller's list keeps its order.
            listTransaktionen = listTransaktionen.OrderBy(t => t.Id).ToList();

            foreach (var transaktion in listTransaktionen)
            {
                // The error fields are only taken while no error is recorded. Thus the first
                // transaction in id order with a nonzero Fehlercode sets them, unless a handler
                // changes the response.
                if (response.TransaktionFehler == 0)
                {
                    response.TransaktionFehler = transaktion.Fehlercode;
                    response.TransaktionFehlerText = transaktion.Fehlertext;
                }
                // The three permission handlers share berechtUpdateList and the Schliessmedium id
                // set. DownKomponente gets the set of component ids. Any type not listed goes to
                // the parameter handler.
                response = transaktion.Transaktionstyp switch
                {
                    TransaktionsTyp.DownBerechtigung =>
                        await TransaktionVerarbeitungRespBerechtigungAsync(transaktion, smIdsmitSperrTransaktionenList, berechtUpdateList, response, transaktionsTransport, changeOnlyLocalPermissions),
                    TransaktionsTyp.DownBerechtigungKomplett =>
                        await TransaktionVerarbeitungRespBerechtigungKomplettAsync(transaktion, smIdsmitSperrTransaktionenList, berechtUpdateList, response, transaktionsTransport, changeOnlyLocalPermissions),
                    TransaktionsTyp.DownSchliessmediumKomplett or TransaktionsTyp.DownBerechtigungIdentmedium =>
                        await TransaktionVerarbeitungRespBerechtigungIdentmediumAsync(transaktion, smIdsmitSperrTransaktionenList, berechtUpdateList, response, transaktionsTransport, changeOnlyLocalPermissions),
                    TransaktionsTyp.DownKomponente => await TransaktionVerarbeitungRespKomponente(transaktion, tkIdAktorAbgeschlossenList, response),
                    TransaktionsTyp.WriteActorConfig => await TransaktionVerarbeitungWriteActorConfigAsync(transaktion, response),
                    _ => TransaktionVerarbeitungRespParameter(transaktion, response)
                };
            }
            if (berechtUpdateList.Count > 0)
            {
                // Several transactions can touch the same permission, so duplicates by Id are
                // removed before the single range update.
                berechtUpdateList.RemoveDuplicatesBy(b => b.Id);
                await _berechtManager.UpdateRangeAsync(berechtUpdateList, true, _apiEnvironment.GetUserPrincipal());
            }
            // The transactions are saved after the permission updates.
            _dbContext.Transaktionen.UpdateRange(listTransaktionen);
            await _dbContext.SaveChangesAsync(currentUser);
            // The lock status is refreshed for the collected Schliessmedium ids after all changes
            // are saved.
            await SperrstatusAktualisierenAsync(smIdsmitSperrTransaktionenList);
            // Each distinct id collected by the DownKomponente handler adds one to the completed
            // count.
            response.AnzahlAbgeschlossen += tkIdAktorAbgeschlossenList.Count;
            await _apiEnvironment.ResolveService<IAenderungenWorker>().SendTransactionStatusChangedAsync();
        }
        // The components are saved whether or not transactions were processed.
        if (listTuerkomponenten.Count > 0)
        {
            _dbContext.Tuerkomponenten.UpdateRange(listTuerkomponenten);
            await _dbContext.SaveChangesAsync(currentUser);
        }

        return response;
    }
    #endregion

    #region Zeitumschaltung

    /// <summary>
    /// Returns how many open transactions of the given Zkz were closed and processed, or 0 when
    /// there are none. In the query filter a transaction passes if it has no AktorId or its AktorId
    /// is in aktorIds.
    /// </summary>
    private async Task<int> ZkzTransaktionenAbschliessenAsync(long zkzId, IReadOnlyCollection<long> aktorIds)
    {
        var transaktionenManager = _apiEnvironment.ResolveService<ITransaktionenManager>();
        var listTransaktionen = await _apiEnvironment.EnqueueAwaitableAction(async (_, ct) =>
            await transaktionenManager.GetOpenTransactionsForZkzsQuery([zkzId], false)
                .IfNotEmptyThenWhere(aktorIds, ids => t => t.AktorId == null || ids.Contains((long)t.AktorId))
                .ToListAsync(ct), $"GetOpenTransactionsForZkz({zkzId})");
        if (listTransaktionen.Count <= 0)
            return 0;
        var countDone = 0;
        // Unlike the component path, only DownSchliessmediumKomplett weighs 50 here; every other
        // type weighs 1 toward the 1000.
        foreach (var transaktionenBatch in listTransaktionen
                     .OrderBy(t => t.Id) //order by id for faster index traversal
                     .WeightedChunks(1000, t => t.Transaktionstyp is TransaktionsTyp.DownSchliessmediumKomplett ? 50 : 1))
        {
            await _apiEnvironment.EnqueueAwaitableAction(async (_, _) =>
            {
                // Here the closed state is always saved before VerarbeiteZkzTransaktionenAsync
                // runs on the batch.
                TransaktionAbschliessen(transaktionenBatch);
                _dbContext.Transaktionen.UpdateRange(transaktionenBatch);
                await _dbContext.SaveChangesAsync(_apiEnvironment.GetUser());
                await VerarbeiteZkzTransaktionenAsync(transaktionenBatch);
            }, $"VerarbeiteZkzTransaktionenAsync({zkzId}, transaktionen[{countDone}..{countDone + transaktionenBatch.Count}])");
            countDone += transaktionenBatch.Count;
        }
        return listTransaktionen.Count;
    }

    #endregion
}
