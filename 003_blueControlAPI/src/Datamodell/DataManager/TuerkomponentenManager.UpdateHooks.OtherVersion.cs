/*
 * Runs after a door component has been updated and compares the old stored state with the new one;
 * each block acts only on its own kind of change. Depending on what changed, it writes change-log
 * entries for affected actors, saves follow-up rights for wall readers, and starts
 * communication-process tasks for certain events. It also removes laser top-up readers from zones,
 * re-registers installations when EMA capability changes, approves pending media when the PIN is
 * cleared, spreads the Wiegand key mode to linked components and adjusts running TAP and Melise
 * tasks. Two helpers rebuild EMA rights on a changed operating mode and recreate general rights as
 * direct rights on a TAP.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using blueControlAPI.ComTask.Helper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Authentication;
using blueControlAPI.Helper.DependencyInjection;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Worker;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;

namespace blueControlAPI.Datamodell.DataManager;

public partial class TuerkomponentenManager
{
    /// <summary>
    /// oldEntityDb is the state before the update and entityToDb the state after it; most blocks
    /// only run when the two differ in a particular field.
    /// </summary>
    protected override async Task AfterUpdateAsync(Tuerkomponente entityToDb, Tuerkomponente oldEntityDb, IBlueControlPrincipal principal)
    {
        // The Wandleser handling and all actor change-log entries sit inside this switch and are
        // skipped when it is off.
        if (_writeAenderungsprotokoll)
        {
            var aktorenManager = new AktorenManager(ApiEnvironment);
            // Write Aenderungsprotokoll

            if (!oldEntityDb.Wandleser && entityToDb.Wandleser)
            {
                // Only a switch of Wandleser from false to true saves follow-up rights for this
                // component.
                var nachberechtigung = ApiEnvironment.ResolveService<INachberechtigungenManager>();
                await nachberechtigung.SaveNachberechtigungenFuerWandleser(entityToDb.Id);
            }

            if (oldEntityDb.KeyUnlockTime != entityToDb.KeyUnlockTime || oldEntityDb.UseKeyUnlockTime != entityToDb.UseKeyUnlockTime)
            {
                // The first actor linked through either Tuerkomponente or
                // Tuerkomponente2TuerkomponenteId is logged as updated, with the same object as
                // before and after.
                var tueroeffner = aktorenManager.AktorenQueryBase.FirstOrDefault(a => a.Tuerkomponente == entityToDb.Id || a.Tuerkomponente2TuerkomponenteId == entityToDb.Id);
                if (tueroeffner != null)
                    await ProtokollEintrageManager.ProtokollAenderungenAsync(tueroeffner, tueroeffner, DatabaseAction.UPDATE, ApiEnvironment, principal);
            }
            // Actor sets are built only for Gang installations and are empty otherwise. For
            // example, old {4, 7} and new {4} differ and trigger logging; two non-Gang states
            // never do.
            var aktorIdsOld = oldEntityDb.IsGangAnlage ? oldEntityDb.TuerkomponenteAktor.Select(ta => ta.Aktor.Id).OrderBy(id => id).ToHashSet() : [];
            var aktorIdsNew = entityToDb.IsGangAnlage ? entityToDb.TuerkomponenteAktor.Select(ta => ta.Aktor.Id).OrderBy(id => id).ToHashSet() : [];
            if (!aktorIdsOld.SetEquals(aktorIdsNew))
            {
                var neueTukomAktoren = entityToDb.TuerkomponenteAktor.Select(ta => ta.Aktor.Id).ToList();
                // Each actor captured before the update is reloaded, and actors that no longer
                // load are skipped.
                foreach (var aktorDtoBeforeUpdate in _beforeUpdateAktorenListe)
                {
                    AktorDTO? entityAfterUpdate = await aktorenManager.GetByIdDtoInternalAsync(aktorDtoBeforeUpdate.Id);
                    if (entityAfterUpdate is not null)
                    {
                        // An actor counts as deleted if its type is at most
                        // AktorTypZeiteinstellung and it is no longer linked; otherwise its before
                        // and after states are logged as an update.
                        bool wasDeleted = aktorDtoBeforeUpdate.Typ <= TuerkomponenteAktorDTO.AktorTypZeiteinstellung
                            && !neueTukomAktoren.Contains(aktorDtoBeforeUpdate.Id);
                        if (wasDeleted)
                            await ProtokollEintrageManager.ProtokollAenderungenAsync(aktorDtoBeforeUpdate, aktorDtoBeforeUpdate, DatabaseAction.DELETE, ApiEnvironment, principal);
                        else
                            await ProtokollEintrageManager.ProtokollAenderungenAsync(aktorDtoBeforeUpdate, entityAfterUpdate, DatabaseAction.UPDATE, ApiEnvironment, principal);
                    }
                }
                // The captured list is emptied only when the actor sets differed.
                _beforeUpdateAktorenListe.Clear();
            }
        }

        if (entityToDb.EreignisseList != null)
        {
            var calderonWorker = new CalderonWorker(ApiEnvironment);
            foreach (var ereignis in entityToDb.EreignisseList)
            {
                // Each event of one of these four types starts its own Calderon task for this
                // component, with both middle arguments 0.
                if (ereignis.Typ.IsIn(EreignisDTO.AenderungAufbuchleser, EreignisDTO.AenderungMediumslaenge, 
                    EreignisDTO.AenderungDatumDerZeit, EreignisDTO.AenderungZutrittsgeschwindigkeit))
                {
                    await TaskHelper.CalderonTaskAsync(() => calderonWorker.ExecuteAsync(entityToDb.Id, 0, 0, ereignis.Typ));
                }
            }
        }
        // Only a top-up reader that is still in a zone is considered, and only the laser kind
        // sends the removal to the communication process.
        if (entityToDb.Bauform == TuerkomponenteDTO.Bauformen.Aufbuchleser && entityToDb.TuerkomponenteInZone.Any())
        {
            // Ausgewählte Laseraufbuchleser werden bei Bauformänderung automatisch von ihren Zonen entfernt.
            // Das muss am Kommunikationsprozess mitgeteilt werden.
            // Laser-Türkomponenten werden dabei gelöscht und bei jeder CPU-Aktivierung neu hochgeladen.

            var tuerkomponente = TuerkomponenteDTO.ConvertToDTO(entityToDb);

            if (tuerkomponente is { Bauform: TuerkomponenteDTO.Bauformen.Aufbuchleser, Art: AufbuchleserArtMaskeDTO.Laser })
            {
                var commClientManager = ApiEnvironment.ResolveService<ICommClientManager>();

                await commClientManager.SendRemoveFromZoneIfCommAsync(tuerkomponente.Id);
            }
        }

        // Installations are re-registered only when the old and new operating modes differ in
        // whether they have EMA.
        if (Tuerkomponente.BetriebsartenHaveEma(oldEntityDb.Betriebsart) != Tuerkomponente.BetriebsartenHaveEma(entityToDb.Betriebsart))
        {
            await CalderonTaskHelper.RequestSchrankanlagenNeuAnmeldenInKommunikationsprozessAsync(ApiEnvironment);
        }

        // With the PIN cleared, media of this component marked ToDelete are approved. The count
        // first avoids the approval call when there are none.
        if (entityToDb.PinCode is null)
        {
            var schliessmedienManager = ApiEnvironment.ResolveService<ISchliessmedienManager>();
            var notApprovedMediaCount = await schliessmedienManager.EntityQueryBase.CountAsync(im => im.Tuerkomponente == entityToDb.Id && im.ToDelete);
            if (notApprovedMediaCount > 0)
            {
                await schliessmedienManager.ApproveStammdatenToNnAsync(im => im.Tuerkomponente == entityToDb.Id && im.ToDelete, principal);
            }
        }

        // The shared query loads the Schleuse links in all three directions with both ends, plus
        // Tuer and Tuerkomponente1.
        IIncludableQueryable<Tuerkomponente, object?> TuerkomponenteQuery()
            => EntityQueryBase.Include(tk => tk.Schleuse)
                .ThenInclude(sc => sc.ToTuerkomponente) // für Herleitung des Text8
                .Include(tk => tk.Schleuse)
                .ThenInclude(sc => sc.FromTuerkomponente) // für Herleitung des Text8
                .Include(tk => tk.SchleuseFromTuerkomponente)
                .ThenInclude(sc => sc.ToTuerkomponente) // für Herleitung des Text8
                .Include(tk => tk.SchleuseFromTuerkomponente)
                .ThenInclude(sc => sc.FromTuerkomponente) // für Herleitung des Text8
                .Include(tk => tk.SchleuseToTuerkomponente)
                .ThenInclude(sc => sc.ToTuerkomponente) // für Herleitung des Text8
                .Include(tk => tk.SchleuseToTuerkomponente)
                .ThenInclude(sc => sc.FromTuerkomponente) // für Herleitung des Text8
                .Include(tk => tk.Tuer) // für Herleitung des Text8
                .Include(tk => tk.Tuerkomponente1); // für dynamische Gruppen

        // Berechtigung an eMA-fähigen Türkomponenten anpassen, falls die Betriebsart geändert wurde
        if (oldEntityDb.Betriebsart != entityToDb.Betriebsart
            && (oldEntityDb.Betriebsart is TuerkomponenteDTO.Betriebsarten.EmaBerechtigung ||
                entityToDb.Betriebsart is TuerkomponenteDTO.Betriebsarten.EmaBerechtigung))
        {
            // Runs when the operating mode changes into or out of EmaBerechtigung; the helper
            // applies further conditions.
            await HandleAufbuchleserBetriebsartEmaChangedAsync(entityToDb, oldEntityDb.Betriebsart, principal);
        }
        // Wiegand-Mode-Flagge auf alle Türkomponenten vererben (über mehrere Schleusen hinweg)
        if (entityToDb is { WiegandKeyMode: true, Wiegand: true })
        {
            // Candidates are Wiegand components not yet in key mode that share a zone with this
            // component or are tied to it by a Schleuse. ToList materializes them before the loop
            // edits them. Each one gets key mode and CheckNumbers.Skip, is saved, and is then
            // reported to the communication process.
            foreach (var beteiligteTuerkomponenten in TuerkomponenteQuery().Where(tk => tk.Wiegand == true && tk.WiegandKeyMode != true).
                Where(tk => tk.TuerkomponenteInZone.Any(tkiz => tkiz.Zone.TuerkomponenteInZone.Any(tkizSub => tkizSub.Tuerkomponente == entityToDb.Id))
                            || tk.SchleuseFromTuerkomponente.Any(sc => sc.ToTuerkomponente.Id == entityToDb.Id || sc.FromTuerkomponente.Id == entityToDb.Id)
                            || tk.SchleuseToTuerkomponente.Any(sc => sc.ToTuerkomponente.Id == entityToDb.Id || sc.FromTuerkomponente.Id == entityToDb.Id)
                            || tk.Schleuse.Any(sc => sc.ToTuerkomponente.Id == entityToDb.Id || sc.FromTuerkomponente.Id == entityToDb.Id)).ToList())
            {
                beteiligteTuerkomponenten.WiegandKeyMode = true;
                beteiligteTuerkomponenten.CheckNumbers.Skip = true;
                DbContext.SaveChanges();
                await CalderonTaskHelper.RequestWiegandKeyModeUpdateInKommunikationsprozessAsync(ApiEnvironment, beteiligteTuerkomponenten.Id);
            }
        }

        if (IsAktiverAufbuchleserMitKommunikationsgeraet(oldEntityDb)
            && oldEntityDb.Art != entityToDb.Art)
        {
            // Aufbuchleser mit Kommunikationsgerät hat vorher ein Art haben, die Komfort-TAPs benötigt.
            // Nun soll die Art geändert werden.
            // Wurde passt evt. noch laufende Tasks des Kommunikationsprozesses an.

            var comTaskCoordinator = ApiEnvironment.ResolveService<IComTaskCoordinator>();
            // A false result means running tasks could not be adjusted, so the communication
            // process reloads its whole device list instead.
            var communicationAllowed = comTaskCoordinator.AddRunningTapComTaskToPingTasks(entityToDb);

            if (!communicationAllowed)
            {
                // Noch laufende Tasks konnten nicht angepasst werden, da entweder die CommClient-Anzahl überschritten wird
                // oder der Kommunikationsprozess ist nicht verfügbar.
                // Daher wird der Kommunikationsprozess frisch aktualisiert.
                
                await CalderonTaskHelper.RequestDeviceListUpdateInKommunikationsprozessAsync(ApiEnvironment);
            }
        }
        
        // Both checks test the old state for being an active top-up reader with a communication
        // device. Here a change of ZeitbasierendePlanung also rebuilds the Melise client list.
        if (IsAktiverAufbuchleserMitKommunikationsgeraet(oldEntityDb)
            && (oldEntityDb.Art != entityToDb.Art || oldEntityDb.ZeitbasierendePlanung != entityToDb.ZeitbasierendePlanung))
        {
            // Neue Liste bei MeliseTask für MelibusAktor vom Typ 2 erstellen
            var meliseTaskCoordinator = ApiEnvironment.ResolveService<IMeliseTaskCoordinator>();
            await meliseTaskCoordinator.AddClientForAufbuchleserAsync(entityToDb);
        }
    }

    /// <summary>
    /// Wird bei eMA-fähigen Aufbuchlesern aufgerufen, wenn die Betriebsart geändert wird. Ändert die Berechtigungen und erzeugt ggf. Stammdatentransaktionen.
    /// </summary>
    private async Task HandleAufbuchleserBetriebsartEmaChangedAsync(Tuerkomponente tuerkomponente, TuerkomponenteDTO.Betriebsarten? previousBetriebsart, IBlueControlPrincipal principal)
    {
        // Acts only on an active, online, EMA-capable top-up reader that is not in the depot and
        // not marked defective (null counts as not defective). Its mode must have changed, and one
        // of the two modes must be EmaBerechtigung.
        if (
            tuerkomponente is
            {
                Bauform: TuerkomponenteDTO.Bauformen.Aufbuchleser,
                Aktiv: true,
                Defekt: false or null,
                Depot: false,
                EmaKomponente: true,
                OnlineKomponente: true
            }
            && (tuerkomponente.Betriebsart != previousBetriebsart)
            && (tuerkomponente.Betriebsart is TuerkomponenteDTO.Betriebsarten.EmaBerechtigung || previousBetriebsart is TuerkomponenteDTO.Betriebsarten.EmaBerechtigung)
        )
        {
            var identmedienManager = ApiEnvironment.ResolveService<ISchliessmedienManager>();
            var transaktionenWorker = new TransaktionenWorker(ApiEnvironment);
            // Rights are rebuilt only if an EMA actor is found; the media transaction below runs
            // either way.
            var emaAktor = GetPotentialEmaAktor(tuerkomponente.Id);
            if (emaAktor != null)
            {
                // Berechtigung zu diesem eMA-Aktor für den Aufbuchleser erstellen/löschen
                var berechtigungenManager = ApiEnvironment.ResolveService<IBerechtigungenManager>();
                if (tuerkomponente.Betriebsart is TuerkomponenteDTO.Betriebsarten.EmaBerechtigung || previousBetriebsart is TuerkomponenteDTO.Betriebsarten.EmaBerechtigung)
                {
                    // All single-lock rights on the EMA actor are deleted with a protocol entry.
                    var oldEinzelberechtigungen = await berechtigungenManager.EinzelschliessungQueryBase.Where(ber => ber.AktorId == emaAktor.Id).ToListAsync();
                    await berechtigungenManager.DeleteRangeAsync(oldEinzelberechtigungen, principal, AktionsTyp.BerechtigungAendern, writeProtocol: true);
                }

                // When leaving EMA mode, the actor's general group rights are recreated as direct
                // rights.
                if (previousBetriebsart is TuerkomponenteDTO.Betriebsarten.EmaBerechtigung)
                {
                    await AddGeneralberechtigungenToTapAsync(identmedienManager, transaktionenWorker, tuerkomponente, new HashSet<long> { emaAktor.Id }, principal);
                }
            }

            // Sollen jetzt alle eMA-berechtigten Medien auf diese TAP eingespielt werden oder soll diese TAP von den Medien gelöscht werden?
            var eMaBerechtigteMedien = await identmedienManager.EntityQueryBase.Where(im => im.Emaberechtigt && !im.Defekt && !im.Depot && !im.Gesperrt).ToListAsync();
            await transaktionenWorker.ErzeugeStammdatenTransaktionAsync([tuerkomponente], eMaBerechtigteMedien);
        }
    }

    /// <summary>
    /// Erstellt neue Generalberechtigungen für die angegebenen Aktoren
    /// </summary>
    private async Task AddGeneralberechtigungenToTapAsync(ISchliessmedienManager identmedienManager, TransaktionenWorker transaktionenWorker, Tuerkomponente tuerkomponente, IReadOnlySet<long> aktorIds, IBlueControlPrincipal principal)
    {
        // Three queries gather general group rights without a time group that reach the given
        // actors.
        var berechtigungenManager = ApiEnvironment.ResolveService<IBerechtigungenManager>();

        // Gibt es Schließmedien mit einer Generalgruppenberechtigung für diese Aktoren?
        var generalberechtigungenAuf1Aktor = await berechtigungenManager.EntityQueryBase
            .Where(
                ber => ber.GruppenberechtigungZeitId == null
                    && ber.Gruppenberechtigung!.Generalberechtigung
            )
            .Where(ber => aktorIds.Contains(ber.Aktor!.Id))
            .OfType<Gruppenberechtigung1Aktor>()
            .Include(ber => ber.Schliessmedium)
            .ToListAsync();
        // The second query covers Plus8 rights whose own actor is one of the given ones.
        var generalberechtigungenAuf1Aktorone8 = await berechtigungenManager.EntityQueryBase
            .Where(
                ber => ber.GruppenberechtigungZeitId == null
                    && ber.Gruppenberechtigung!.Generalberechtigung
            )
            .Where(ber => aktorIds.Contains((ber as Gruppenberechtigung1AktorPlus8)!.Aktor!.Id))
            .Where(ber => (ber as Gruppenberechtigung1AktorPlus8)!.Plus8)
            .Cast<Gruppenberechtigung1AktorPlus8>()
            .Include(ber => ber.Schliessmedium)
            .ToListAsync();
        // The third query covers Plus8 rights that list one of the actors in
        // GruppenberechtigungAktor.
        var generalberechtigungenAufAny = await berechtigungenManager.EntityQueryBase
            .Where(
                ber => ber.GruppenberechtigungZeitId == null
                    && ber.Gruppenberechtigung!.Generalberechtigung
            )
            .OfType<Gruppenberechtigung1AktorPlus8>()
            .Where(
                ber => ber.GruppenberechtigungAktor.Any(gba => aktorIds.Contains(gba.Aktor.Id))
            )
            .Where(ber => ber.Plus8)
            .Include(ber => ber.GruppenberechtigungAktor)
            .Include(ber => ber.Schliessmedium)
            .ToListAsync();
        // The three results are joined, so a right found by more than one query appears more than
        // once.
        List<Berechtigung> generalberechtigungen = generalberechtigungenAuf1Aktor.Cast<Berechtigung>()
            .Concat(generalberechtigungenAuf1Aktorone8)
            .Concat(generalberechtigungenAufAny).ToList();
        // Für diese Medien erstellen wir neue direkte Berechtigungen
        await berechtigungenManager.CreateGeneralberechtigungenDirektAsync(tuerkomponente.Id, generalberechtigungen, principal);
        // Transaktion nur für die Medien die neue Berechtigungen erhalten haben
        List<Schliessmedium> schliessmedien = generalberechtigungen.Select(b => b.Schliessmedium!).Distinct().ToList();
        await transaktionenWorker.ErzeugeStammdatenTransaktionAsync([tuerkomponente], schliessmedien);
    }
}
