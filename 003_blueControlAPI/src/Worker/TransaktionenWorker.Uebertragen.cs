/*
 * Adds follow-up transactions to a batch and sends transactions and firmware updates to the
 * programming device assigned to the current user. AddAutomatischeTransaktionen walks a batch and,
 * once per door component, lines up repair transactions and adds or reuses one
 * battery-configuration transaction, saving any new ones. UebertrageTransaktionenAsync builds the
 * per-component payload, hands it to the comm worker, and then marks only the transactions
 * actually contained in the payload as being on the device. That marking also moves linked
 * authorizations into transport or pending-lock states and recomputes the lock status of the
 * affected media.
 */
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Worker;
using Microsoft.EntityFrameworkCore;
using Polly;
using Polly.Retry;
using Serilog;
using System.Threading.Tasks;

namespace blueControlAPI.Worker;

public partial class TransaktionenWorker
{
    /// <summary>
    /// Erzeugt automatisch benötigte Transaktionen.<br/>
    /// z.B. Batteriekonfigurationstransaktionen<br/>
    /// </summary>
    /// <param name="transaktionen"></param>
    /// <returns></returns>
    public async Task AddAutomatischeTransaktionen(List<Transaktion> transaktionen)
    {
        // The cursor i indexes this segment view, not the caller's list, so the segment helpers
        // below translate between the two index spaces.
        MutableListSegment<Transaktion> zuPruefendeTransaktionen = new(transaktionen);
        // Guards against handling a component twice when several transactions in the batch point
        // to actuators of the same door component.
        HashSet<long> checkedTuerkomponenten = new();
        // Collects only freshly created battery transactions; reused ones from the database are
        // not added here, so they are not inserted again on save.
        var neueTransaktionen = new List<Transaktion>();

        int i = 0;
        while (i < zuPruefendeTransaktionen.Count)
        {
            var transaktion = zuPruefendeTransaktionen[i];
            await _apiEnvironment.DbContext.EnsureReferenceLoadedAsync(transaktion, t => t.Aktor);

            if (transaktion.Aktor is not null)
            {
                await _apiEnvironment.DbContext.EnsureReferenceLoadedAsync(transaktion.Aktor, a => a.Tuerkomponente);
                var tuerkomponente = transaktion.Aktor.Tuerkomponente;

                // HashSet.Add returns false for an id already seen, which skips the whole block
                // for repeated components.
                if (tuerkomponente is not null && checkedTuerkomponenten.Add(tuerkomponente.Id))
                {
                    if (tuerkomponente.RecommendedRepairs != TuerkomponenteDTO.RecommendedRepair.Ok)
                    {
                        var manager = _apiEnvironment.ResolveService<ITuerkomponentenManager>();
                        // The manager may return repairs that already exist, so each one is
                        // checked against the batch below rather than simply added.
                        var repairTransaktionen = await manager.GetOrCreateRepairTransactionsAsync([tuerkomponente]);
                        foreach (var repairTransaktion in repairTransaktionen)
                        {
                            // Looked up by Id in the caller's full list, then mapped onto the
                            // segment, because the repair may already be part of the batch.
                            int existingIndex = transaktionen.FindIndex(t => t.Id == repairTransaktion.Id);
                            if (existingIndex >= 0)
                            {
                                // A repair already in the batch is moved in front of the segment.
                                // This keeps it ahead of the transactions that depend on it
                                // instead of sending it twice.
                                if (zuPruefendeTransaktionen.ContainsIndex(existingIndex, out int segmentIndex))
                                {
                                    var existingRepair = zuPruefendeTransaktionen[segmentIndex];
                                    zuPruefendeTransaktionen.RemoveAt(segmentIndex);
                                    zuPruefendeTransaktionen.InsertBeforeSegment(existingRepair);

                                    // Removing an entry at or before the cursor shifts the later
                                    // ones down. For example, if the repair sits at segment index
                                    // 0 while i is 2, the entry at 3 moves to 2, and the decrement
                                    // makes the closing i++ land on it.
                                    if (segmentIndex <= i)
                                        i--;
                                }
                            }
                            else
                            {
                                // Repairs already released to or sitting on a programming device
                                // are not queued again.
                                if (repairTransaktion.Transaktionsstatus != TransaktionsStatus.FreigegebenPg &&
                                    repairTransaktion.Transaktionsstatus != TransaktionsStatus.ImPg)
                                    zuPruefendeTransaktionen.InsertBeforeSegment(repairTransaktion);
                            }
                        }
                    }

                    if (tuerkomponente is not null)
                    {
                        // A battery-configuration transaction is only wanted when a new battery
                        // type is set, the timing is above KeinUpdateNoetig and the list holds none for
                        // this component yet.
                        if (tuerkomponente.NeueBatterietypId is not null &&
                            tuerkomponente.BatterieTypUpdateTiming > TuerkomponenteDTO.BatterieTypUpdateTimings.KeinUpdateNoetig &&
                            !transaktionen.Exists(t => t is
                            {
                                // The property pattern also fails when Aktor is null, so
                                // transactions without an actuator never count as an existing
                                // battery configuration.
                                Transaktionstyp: TransaktionsTyp.DownKomponente,
                                TransaktionsArt: (int)DownKomponenteTransaktionsArt.BatteryConfig,
                                Aktor.TuerkomponenteId: var tkId
                            } && tkId == tuerkomponente.Id))
                        {
                            // Nur Batterieneukonfiguration-Transaktionen für diese Türkomponente
                            Transaktion? lastBatteryTransaktion = await _apiEnvironment.DbContext.Transaktionen
                                .Where(t => t.Transaktionstyp == TransaktionsTyp.DownKomponente &&
                                         t.TransaktionsArt == (int)DownKomponenteTransaktionsArt.BatteryConfig &&
                                         t.Aktor != null &&
                                         t.Aktor.TuerkomponenteId == tuerkomponente.Id &&
                                         (t.Transaktionsstatus == TransaktionsStatus.Offen || t.Transaktionsstatus == TransaktionsStatus.Abgeschlossenfehlerhaft))
                                .OrderByDescending(t => t.Id)
                                .FirstOrDefaultAsync();

                            // Only the newest open or failed battery transaction of this component
                            // is considered, and it is reused only if its payload already targets
                            // the requested battery type.
                            bool transaktionBereitsVorhanden = false;
                            if (lastBatteryTransaktion is not null &&
                                lastBatteryTransaktion?.Daten is not null)
                            {
                                // The payload is parsed with the shared command regex. Its
                                // newValue group must be a number equal to NeueBatterietypId, so a
                                // payload for an older battery type leads to a new transaction.
                                var match = TransaktionenDatenWorker.KomponentCommandDatenRegex().Match(lastBatteryTransaktion.Daten);

                                if (match is not null &&
                                    match.Success &&
                                    long.TryParse(match.Groups["newValue"].ValueSpan, out long newBattId) &&
                                    newBattId == tuerkomponente.NeueBatterietypId!.Value)
                                {
                                    // Es ist bereits eine Transaktion für diese Batterie da.
                                    // Somit muss keine weiter erstellt werden.
                                    transaktionBereitsVorhanden = true;
                                }
                            }

                            // Starts as the database match so that a reused transaction is still
                            // added to the batch below.
                            Transaktion? batterieTrans = lastBatteryTransaktion;
                            if (!transaktionBereitsVorhanden)
                            {
                                // A missing change number becomes 0 through GetValueOrDefault.
                                var changeNumber = tuerkomponente.Aenderungsnummer.GetValueOrDefault();
                                // FirstAsync throws if the component has no actuators. The
                                // actuator with the lowest Aktornummer carries the configuration.
                                var firstAktor = await _apiEnvironment.DbContext.Aktoren
                                    .Where(a => a.TuerkomponenteId == tuerkomponente.Id)
                                    .OrderBy(a => a.Aktornummer)
                                    .FirstAsync();

                                // Sends the old and new battery type ids as the value pair of the
                                // component command.
                                batterieTrans = await CreateDownKomponenteTransactionAsync(
                                        tuerkomponente,
                                        DownKomponenteTransaktionsArt.BatteryConfig,
                                        tuerkomponente.BatterietypId,
                                        tuerkomponente.NeueBatterietypId,
                                        firstAktor.Id,
                                        changeNumber,
                                        false,
                                        false);

                                // AddIfNotNull skips the case where creation yields no
                                // transaction.
                                neueTransaktionen.AddIfNotNull(batterieTrans);
                            }

                            if (batterieTrans is not null)
                            {
                                // Both new and reused battery transactions are placed after the
                                // segment, so they follow the transactions being checked.
                                zuPruefendeTransaktionen.AddAfterSegment(batterieTrans);
                            }
                        }
                    }
                }
            }
            i++;
        }

        // Nothing is written when the pass only reordered existing transactions.
        if (neueTransaktionen.Count > 0)
        {
            // Pending changes are saved under the current user before the new rows are added, so
            // the later save covers only the generated transactions.
            await _apiEnvironment.DbContext.SaveChangesAsync(_apiEnvironment.GetUser());
            await _apiEnvironment.DbContext.Transaktionen.AddRangeAsync(neueTransaktionen);

            // Versteckte Transaktionen nehmen nicht einfach immer den angemeldeten Benutzer, da für die Generierung häufig SYSTEM genutzt wird.
            // Daher ist bei Transaktionen, die einen Benutzer in der Datenbank benötigen immer eine Referenzierung auf das Konto von SYSTEM zu setzen.
            await _apiEnvironment.DbContext.SaveChangesAsync(await _apiEnvironment.DbContext.Benutzer.FindAsync((long)1));
        }
    }

    ///<summary>
    ///  Überträgt Transaktionen an das Programmiergerät
    ///</summary>
    public async Task<bool> UebertrageTransaktionenAsync(List<Transaktion> listTransaktionen)
    {
        // Fails early with UserNotExist when no user is signed in.
        var currentUser = _apiEnvironment.GetUser() ?? throw new UserNotExist();
        var firmwareupdateTuerkomponentenManager = _apiEnvironment.ResolveService<IFirmwareupdateTuerkomponentenManager>();
        // The payload is grouped per component. Each entry carries its target id in Lanbenex and
        // its commands in CommandList.
        var lstComponents = await TransaktionenToSendListAsync(listTransaktionen);

        await _apiEnvironment.DbContext.EnsureReferenceLoadedAsync(currentUser, u => u.Benutzergruppe);

        // A user without a group gets the default true, so firmware-update records are created for
        // them.
        bool createFirmwareupdateTuerkomponenten = currentUser.Benutzergruppe?.AutomaticUpdateTransactionCreation ?? true;

        // Records are looked up or created for the distinct component ids in the payload.
        var firmwareupdateTuerkomponenten = createFirmwareupdateTuerkomponenten
            ? (await firmwareupdateTuerkomponentenManager
                .GetOrAddForWhUidsIfNeededAsync(lstComponents.Select(t => (long)t.Lanbenex).ToHashSet()))
                .ToList()
            : [];

        var user = _apiEnvironment.GetUser();
        // Throws NoProgrammiergeraetAssigned before anything is written when the user has no
        // device.
        var programmiergeraetDto = await _programmiergeraeteManager.GetBxpForUserAsync(user)
            ?? throw new NoProgrammiergeraetAssigned();

        var fwUpdates = firmwareupdateTuerkomponenten
            .Select(Comm.CommTuerkomponenteFirmwareupdate.FromFirmwareupdateTuerkomponente)
            .ToList();

        // Then call the wrapper
        await _commTransWorker.EncryptAndWriteTransaktionViaWhComm(
            user,
            _apiEnvironment.GetUserSessionId(),
            lstComponents,
            fwUpdates,
            SendProgressViaSignalRAsync);

        // Only transactions that ended up in a command of the payload count as transmitted. Others
        // in listTransaktionen keep their current status.
        var transmittedTransactionIds = lstComponents
            .SelectMany(pgk => pgk.CommandList.Select(c => (long)c.TransaktionsId))
            .ToHashSet();

        // The device's LanbeNex is stored as the transport target on each transmitted transaction.
        await TransaktionenAlsUebertragenSpeichern(listTransaktionen
            .Where(tr => transmittedTransactionIds.Contains(tr.Id))
            .ToList(),
            programmiergeraetDto.LanbeNex);

        // Setze FirmwareupdateTuerkomponenten als übertragen
        if (firmwareupdateTuerkomponenten.Count > 0 &&
            await _programmiergeraeteManager.GetByLanbeNexAsync(programmiergeraetDto.LanbeNex) is { } pg)
        {
            // The device entity is loaded again by LanbeNex, because the records need its database
            // id and navigation property rather than the DTO.
            foreach (var ftk in firmwareupdateTuerkomponenten)
            {
                ftk.ProgrammiergeraetId = pg.Id;
                ftk.Programmiergeraet = pg;
            }

            _dbContext.FirmwareupdateTuerkomponenten.UpdateRange(firmwareupdateTuerkomponenten);
            await _dbContext.SaveChangesAsync(currentUser);
        }

        // Returns true on every path that does not throw.
        return true;
    }

    ///<summary>
    /// Setzt Transaktionen und Berechtigungen auf "ImPg".<br/>
    /// Es werden nur die Transaktionen verändert für die eindeutig Zeitpunkt und Übertragungsziel feststeht.
    ///</summary>
    private async Task TransaktionenAlsUebertragenSpeichern(List<Transaktion> listTransaktionen, long? transportLanbeNex)
    {
        // An empty list returns before anything is saved and before the status-change notification
        // is sent.
        if (listTransaktionen.Count == 0)
            return;

        //Transaktionsstatus auf "ImPg" setzen im ausgehenden Paket und alle Berechtigungen auf Transport setzen.
        List<Einzelschliessung> berechtUpdateList = [];
        // Keyed by medium id, so a medium referenced by several lock transactions is updated only
        // once.
        var identmedienMitSperrTransaktionenList = new Dictionary<long, Schliessmedium>();
        foreach (Transaktion trans in listTransaktionen)
        {
            trans.Transaktionsstatus = TransaktionsStatus.ImPg;
            trans.Transport = TransaktionsTransport.Programmiergeraet;
            // Each transaction reads the clock on its own, so timestamps in one batch can differ
            // slightly.
            trans.Zeitpunktuebertragung = _timeProvider.GetUtcNow().UtcDateTime;
            trans.TransportiertId = transportLanbeNex;

            await _apiEnvironment.DbContext.EnsureReferenceLoadedAsync(trans, tr => tr.Berechtigung);

            // Only authorization downloads touch the linked authorization. Other transaction types
            // are only re-stamped.
            if (trans is not null && trans.Transaktionstyp == TransaktionsTyp.DownBerechtigung)
            {
                var berecht = trans.Berechtigung;

                if (berecht is not null)
                {
                    // Pending and failed lock or unlock requests become "on the way". Any other
                    // non-unlocked status is left as it is.
                    if (berecht.Sperrstatus != BerechtigungsSperrStatus.NichtGesperrt)
                    {
                        // Sperrungstransaktion
                        berecht.Sperrstatus =
                            berecht.Sperrstatus switch
                            {
                                BerechtigungsSperrStatus.SollGesperrtWerden => BerechtigungsSperrStatus.SperrungUnterwegs,
                                BerechtigungsSperrStatus.SperrungFehler => BerechtigungsSperrStatus.SperrungUnterwegs,
                                BerechtigungsSperrStatus.SollEntsperrtWerden => BerechtigungsSperrStatus.EntsperrungUnterwegs,
                                BerechtigungsSperrStatus.EntsperrungFehler => BerechtigungsSperrStatus.EntsperrungUnterwegs,
                                _ => berecht.Sperrstatus,
                            };

                        // The medium is loaded here because its id and entity are needed for the
                        // lock-status recomputation after saving.
                        await _apiEnvironment.DbContext.EnsureReferenceLoadedAsync(berecht, ber => ber.Schliessmedium);

                        identmedienMitSperrTransaktionenList.TryAdd(berecht.Schliessmedium.Id, berecht.Schliessmedium);
                    }
                    else
                    {
                        // Ordinary authorizations that are not locked move to the transport status
                        // instead.
                        berecht.Status = BerechtigungsStatus.Transport;
                    }
                    berecht.Transport = TransaktionsTransport.Programmiergeraet;

                    berechtUpdateList.Add(berecht);
                }
            }
        }

        // Authorizations go through their manager before the transactions are saved with the
        // current user.
        await _berechtManager.UpdateRangeAsync(berechtUpdateList, true, _apiEnvironment.GetUserPrincipal(), false);
        _dbContext.Transaktionen.UpdateRange(listTransaktionen);
        await _dbContext.SaveChangesAsync(_apiEnvironment.GetUser());

        //Sperrstatus von Schließmedien anpassen
        await SperrstatusAktualisierenAsync(identmedienMitSperrTransaktionenList.Values);

        // Transaktionsstatus an externe Lx senden.
        await _apiEnvironment.ResolveService<IAenderungenWorker>().SendTransactionStatusChangedAsync();
    }

    /// <summary>
    /// Loads the media by id and delegates to the shared loop. An empty id collection returns
    /// without resolving the manager.
    /// </summary>
    private async Task SperrstatusAktualisierenAsync(IReadOnlyCollection<long> schliessmedienIds)
    {
        if (schliessmedienIds.Count < 1)
            return;

        var schliessmedienManager = _apiEnvironment.ResolveService<ISchliessmedienManager>();
        var identmedien = schliessmedienManager.GetSchliessmedienByIdList(schliessmedienIds);
        await SperrstatusAktualisierenAsync(schliessmedienManager, identmedien);
    }

    /// <summary>
    /// Public entry for callers that already hold the media entities. An empty collection does
    /// nothing.
    /// </summary>
    public async Task SperrstatusAktualisierenAsync(IReadOnlyCollection<Schliessmedium> schliessmedien)
    {
        if (schliessmedien.Count < 1)
            return;

        var schliessmedienManager = _apiEnvironment.ResolveService<ISchliessmedienManager>();
        await SperrstatusAktualisierenAsync(schliessmedienManager, schliessmedien);
    }

    /// <summary>
    /// Each medium's lock status is derived from its authorizations and then written back one by
    /// one through the manager.
    /// </summary>
    private async Task SperrstatusAktualisierenAsync(ISchliessmedienManager schliessmediumManager, IReadOnlyCollection<Schliessmedium> schliessmedien)
    {
        foreach (Schliessmedium s in schliessmedien)
        {
            var newStatus = _berechtManager.ErmittleSchliessmediumSperrStatus(s.Id);
            s.Sperrstatus = newStatus;

            // Gesamtsperrung korrigieren
            if (newStatus == BerechtigungsSperrStatus.NichtGesperrt)
                s.Gesperrt = false;

            await schliessmediumManager.UpdateAsync(s.Id, s, false, _apiEnvironment.GetUserPrincipal(), false);
        }
    }

    /// <summary>
    /// Sends firmware updates alone, without regular transactions. User and device checks throw
    /// before anything is written.
    /// </summary>
    public async Task UebertrageUpdateTransaktionenAsync(List<FirmwareupdateTuerkomponente> firmwareupdateTuerkomponenten)
    {
        var user = _apiEnvironment.GetUser() ?? throw new UserNotExist();
        var programmiergeraetDto = await _programmiergeraeteManager.GetBxpForUserAsync(user)
            ?? throw new NoProgrammiergeraetAssigned();


        // Turns the stored update records into the comm format expected by the writer.
        var fwUpdates = await GetCommTuerkomponentenFirmwareupdatesAsync(firmwareupdateTuerkomponenten);

        // UpdateValidationWrapper aufruf
        await _commTransWorker.EncryptAndWriteUpdateTransaktionViaWhComm(
            user,
            _apiEnvironment.GetUserSessionId(),
            fwUpdates,
            async (comUpdTrans, selectedUpdates) =>
            {
                // The callback receives the device response and the updates that were selected.
                // Its return value is the refreshed update list.
                var komponentenIds = comUpdTrans.TransactionList
                    .Select(t => (int)t.ComponentId)
                    .ToHashSet();

                // Responses are stored first, so the records read back next already reflect them.
                await StoreCmdUpdateTransactionResponsesAsync(programmiergeraetDto.LanbeNex, comUpdTrans);

                var firmwareupdateTuerkomponentenManager = _apiEnvironment.ResolveService<IFirmwareupdateTuerkomponentenManager>();
                // Reloaded from storage for the components named in the response. This replaces
                // the in-memory versions of those updates.
                var fwUpdates = firmwareupdateTuerkomponentenManager.GetByTuerkomponenteKomponentenIds(komponentenIds)
                    .Select(Comm.CommTuerkomponenteFirmwareupdate.FromFirmwareupdateTuerkomponente);

                // Merges the reloaded records with selected updates whose component was not in the
                // response. For example, a response for components 5 and 7 and selections for 5, 7
                // and 9 yields the reloaded 5 and 7 plus the selected 9.
                return fwUpdates
                    .Concat(selectedUpdates.Where(u => !komponentenIds.Contains(u.Tuerkomponente.KomponentenId)))
                    .ToList();
            },
            SendProgressViaSignalRAsync);
    }
}
