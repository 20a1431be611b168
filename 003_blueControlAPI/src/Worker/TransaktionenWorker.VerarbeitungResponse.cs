/*
 * Folds the reported outcome of transport transactions into a shared response object, which holds
 * the completed, error and open transaction ID lists and a completed counter. Permission
 * transactions are mapped onto one or more Einzelschliessung records, and their lock state, status
 * and transport are adjusted. Changed records are added to a caller-supplied update list, and the
 * lock medium IDs touched by lock-state records go into a caller-supplied set. Component
 * transactions record the completed actor IDs and may apply a battery type parsed from the
 * transaction data, while actor config writes clear a repair flag and log an action. Navigation
 * references are loaded on demand before each is read.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.EntityFrameworkCore;
using System.Text.RegularExpressions;

namespace blueControlAPI.Worker
{
    /// <summary>
    /// Klasse die alle fehlenden Transaktionen eines Schließmediums an dieses bei Online ohne Sperrvorgang überträgt.
    /// </summary>
    public partial class TransaktionenWorker
    {
        /// <summary>
        /// Returns true when another transaction (different Id) for the same actor, with the same
        /// Transaktionstyp and TransaktionsArt, is currently FreigegebenPg or ImPg. The
        /// DownBerechtigung test is on the passed transaction, not on t, so for a DownBerechtigung
        /// transaction the query always yields false.
        /// </summary>
        private bool CheckIfSameTransaktionInTransport(Transaktion trans)
        {
            var doublicateInTransport = _dbContext.Transaktionen.Any(t =>
                t.Id != trans.Id &&
                t.AktorId == trans.AktorId &&
                t.Transaktionstyp == trans.Transaktionstyp &&
                t.TransaktionsArt == trans.TransaktionsArt &&
                trans.Transaktionstyp != TransaktionsTyp.DownBerechtigung &&
                (
                    t.Transaktionsstatus == TransaktionsStatus.FreigegebenPg ||
                    t.Transaktionsstatus == TransaktionsStatus.ImPg
                )
            );
            return doublicateInTransport;
        }

        private async Task<Interface.Worker.TransaktionVerarbeitungResponse> TransaktionVerarbeitungRespBerechtigungAsync(Transaktion trans, ISet<long> smIdsMitSperrTransaktionenList, ICollection<Berechtigung> berechtUpdateList, Interface.Worker.TransaktionVerarbeitungResponse resp, TransaktionsTransport transaktionsTransport, bool changeOnlyLocalPermissions)
        {
            // The permission reference may not be loaded yet, so it is fetched before being read.
            await _dbContext.EnsureReferenceLoadedAsync(trans, t => t.Berechtigung);
            var berecht = trans.Berechtigung;
            if (berecht == null)
            {
                // With no linked permission the transaction is not added to any bucket of resp;
                // the response comes back unchanged.
                return resp;
            }

            if (changeOnlyLocalPermissions)
            {
                // All three references are loaded before the comparison below, because it reads
                // the actor of both the transaction and the permission and also the door component
                // of the permission's actor.
                await _dbContext.EnsureReferenceLoadedAsync(trans, t => t.Aktor);
                await _dbContext.EnsureReferenceLoadedAsync(berecht, b => b.Aktor);
                await _dbContext.EnsureReferenceLoadedAsync(berecht.Aktor, a => a.Tuerkomponente);
                // When the transaction's actor has no door component or a different one, and the
                // permission's component either has no ZkzId or a different one than the
                // transaction, the permission is left untouched. For example, component ids 5 and
                // 7 with ZkzId null on the permission side only count the transaction.
                if (berecht.Aktor.TuerkomponenteId != trans.Aktor?.TuerkomponenteId && (berecht.Aktor.Tuerkomponente.ZkzId == null || berecht.Aktor.Tuerkomponente.ZkzId != trans.ZkzId))
                {
                    //Übergeordnete Berechtigung wird nicht geupdatet, nur trans-Param
                    TransaktionVerarbeitungRespParameter(trans, resp);
                    return resp;
                }
            }

            // Reaching this point means the permission belongs to the same door component or the
            // same Zkz as the transaction, or local-only mode is off.
            TransaktionVerarbeitungRespBerechtigung(berecht, trans, smIdsMitSperrTransaktionenList, berechtUpdateList, resp, transaktionsTransport);

            return resp;
        }

        private async Task<Interface.Worker.TransaktionVerarbeitungResponse> TransaktionVerarbeitungRespBerechtigungKomplettAsync(Transaktion trans, ISet<long> smIdsMitSperrTransaktionenList, ICollection<Berechtigung> berechtUpdateList, Interface.Worker.TransaktionVerarbeitungResponse resp, TransaktionsTransport transaktionsTransport, bool changeOnlyLocalPermissions)
        {
            // The manager picks the permissions for a complete download from the actor, the
            // creation time of the transaction and the local-only flag. Auto-includes are switched
            // off so only the permission rows themselves are loaded.
            var berechts = (await _berechtManager.FilterEinzelschliessungenForDownBerechtigungKomplettAsync(trans.AktorId, trans.Zeitpunkterzeugt, changeOnlyLocalPermissions)).IgnoreAutoIncludes();
            var berechtList = await berechts.SafeToListAsync();

            if (berechtList.Count > 0)
            {
                // Every matching permission is processed with the same transaction, so trans.Id is
                // added to a bucket once per permission. For a completed transaction,
                // AnzahlAbgeschlossen also rises once per permission, so three matches add three.
                foreach (var berecht in berechtList)
                {
                    TransaktionVerarbeitungRespBerechtigung(berecht, trans, smIdsMitSperrTransaktionenList, berechtUpdateList, resp, transaktionsTransport);
                }
            }
            else
            {
                // With no matching permission the transaction is still counted by its status, so
                // it does not stay unaccounted.
                TransaktionVerarbeitungRespParameter(trans, resp);
            }

            return resp;
        }

        private async Task<Interface.Worker.TransaktionVerarbeitungResponse> TransaktionVerarbeitungRespBerechtigungIdentmediumAsync(Transaktion trans, ISet<long> smIdsMitSperrTransaktionenList, ICollection<Berechtigung> berechtUpdateList, Interface.Worker.TransaktionVerarbeitungResponse resp, TransaktionsTransport transaktionsTransport, bool changeOnlyLocalPermissions)
        {
            // Picks the permissions of the transaction's lock medium whose change number is not
            // newer than the transaction's Aid. With Aid 12, numbers 10 and 12 are included and 13
            // is not.
            var berechts = _berechtManager.EinzelschliessungQueryBase.Where(b => b.SchliessmediumId == trans.SchliessmediumId && b.Aenderungsnummer <= trans.Aid);

            await _apiEnvironment.DbContext.EnsureReferenceLoadedAsync(trans, t => t.Aktor);
            if (trans.Aktor != null)
            {
                await _apiEnvironment.DbContext.EnsureReferenceLoadedAsync(trans.Aktor, a => a.Tuerkomponente);
                // The filter is narrowed to the transaction's own door component in local-only
                // mode, or when that component is not an Aufbuchleser. For an Aufbuchleser outside
                // local-only mode, permissions on all components of the medium stay in.
                if (changeOnlyLocalPermissions || (trans.Aktor.Tuerkomponente != null && trans.Aktor.Tuerkomponente.Bauform != TuerkomponenteDTO.Bauformen.Aufbuchleser))
                {
                    berechts = berechts.Where(b => b.Aktor.TuerkomponenteId == trans.Aktor.Tuerkomponente.Id);
                }
            }
            if (trans.ZkzId != null)
            {
                // ZkzId is copied to a local so the query captures the value rather than the
                // transaction.
                var zkz = trans.ZkzId;
                berechts = berechts.Where(b => b.Aktor.Tuerkomponente.ZkzId == zkz);
            }

            // The built query runs only here, once all optional filters have been applied.
            var berechtList = await berechts.IgnoreAutoIncludes().SafeToListAsync();

            if (berechtList.Count > 0)
            {
                foreach (var berecht in berechtList)
                {
                    TransaktionVerarbeitungRespBerechtigung(berecht, trans, smIdsMitSperrTransaktionenList, berechtUpdateList, resp, transaktionsTransport);
                }
            }
            else
            {
                TransaktionVerarbeitungRespParameter(trans, resp);
            }

            return resp;
        }

        /// <summary>
        /// Applies one transaction result to one permission. Lock handling is chosen from the
        /// permission's own Sperrstatus, not from the transaction type. The record is queued for
        /// update only if a field actually changed.
        /// </summary>
        private static void TransaktionVerarbeitungRespBerechtigung(Einzelschliessung berecht, Transaktion trans, ISet<long> smIdsMitSperrTransaktionenList, ICollection<Berechtigung> berechtUpdateList, Interface.Worker.TransaktionVerarbeitungResponse resp, TransaktionsTransport transaktionsTransport)
        {
            bool isSperrTransaktion = berecht.Sperrstatus != BerechtigungsSperrStatus.NichtGesperrt;


            bool theBerechtigungWasUpdated = false;
            TransaktionsTransport? theNewBerechtigungsTransport = null;
            switch (trans.Transaktionsstatus)
            {
                case TransaktionsStatus.Abgeschlossen:
                    if (isSperrTransaktion)
                    {
                        // A confirmed lock or unlock turns the in-transit state into its final
                        // state. Any other lock state is kept as it is.
                        if (berecht.Sperrstatus == BerechtigungsSperrStatus.SperrungUnterwegs)
                        {
                            berecht.Sperrstatus = BerechtigungsSperrStatus.Gesperrt;
                            theBerechtigungWasUpdated = true;
                        }
                        else if (berecht.Sperrstatus == BerechtigungsSperrStatus.EntsperrungUnterwegs)
                        {
                            berecht.Sperrstatus = BerechtigungsSperrStatus.NichtGesperrt;
                            theBerechtigungWasUpdated = true;
                        }

                        // The medium is recorded for every lock-state permission, whether or not
                        // its lock status changed.
                        smIdsMitSperrTransaktionenList.Add(berecht.SchliessmediumId);
                        if (berecht.Status != BerechtigungsStatus.Abgeschlossen)
                        {
                            // The status of a lock-state permission is completed only for a
                            // complete download, when its change number equals the transaction's
                            // Aid, or when both the transaction and the current run use
                            // MediumLokaleBefehle. With change number 13 and Aid 12, the status
                            // stays as it was.
                            if (trans.Transaktionstyp == TransaktionsTyp.DownBerechtigungKomplett
                                || berecht.Aenderungsnummer == trans.Aid
                                || (trans.Transport == TransaktionsTransport.MediumLokaleBefehle && transaktionsTransport == TransaktionsTransport.MediumLokaleBefehle)
                                )
                            {
                                berecht.Status = BerechtigungsStatus.Abgeschlossen;
                                theBerechtigungWasUpdated = true;
                            }
                        }
                    }
                    else
                    {
                        if (berecht.Status != BerechtigungsStatus.Abgeschlossen)
                        {
                            berecht.Status = BerechtigungsStatus.Abgeschlossen;
                            theBerechtigungWasUpdated = true;
                        }
                    }
                    resp.AbgeschlossenTransaktionIds.Add(trans.Id);
                    // The counter rises only for completed results; the error and open branches
                    // below do not touch it.
                    resp.AnzahlAbgeschlossen++;
                    break;
                case TransaktionsStatus.PgFehler:
                case TransaktionsStatus.Abgeschlossenfehlerhaft:
                    if (isSperrTransaktion)
                    {        //Nachkorrektur Sperrstatus, falls Antworttelegramm einer Folgesperrung am PG eintrifft
                        // An in-transit lock or unlock that failed becomes the matching error
                        // state, and other lock states stay unchanged.
                        if (berecht.Sperrstatus == BerechtigungsSperrStatus.SperrungUnterwegs)
                        {
                            berecht.Sperrstatus = BerechtigungsSperrStatus.SperrungFehler;
                            theBerechtigungWasUpdated = true;
                        }
                        else if (berecht.Sperrstatus == BerechtigungsSperrStatus.EntsperrungUnterwegs)
                        {
                            berecht.Sperrstatus = BerechtigungsSperrStatus.EntsperrungFehler;
                            theBerechtigungWasUpdated = true;
                        }
                        smIdsMitSperrTransaktionenList.Add(berecht.SchliessmediumId);
                    }
                    else
                    {
                        // PgFehler and Abgeschlossenfehlerhaft both map to Fehler.
                        BerechtigungsStatus expectedStatus = BerechtigungsStatus.Fehler;
                        if (berecht.Status != expectedStatus)
                        {
                            berecht.Status = expectedStatus;
                            theBerechtigungWasUpdated = true;
                        }
                    }
                    // Failed transactions are only listed; no counter is raised for them.
                    resp.FehlerTransaktionIds.Add(trans.Id);
                    break;
                case TransaktionsStatus.Offen:
                    if (isSperrTransaktion)
                    {
                        // When a newer change number than the transaction's Aid exists, the
                        // lock-state permission is only reset to Offen and its medium is not
                        // recorded.
                        if (trans.Transaktionstyp != TransaktionsTyp.DownBerechtigungKomplett
                            && berecht.Aenderungsnummer > trans.Aid)
                        {//Vorsicht sonst Endlosschleife mit Freigabe FilterWorker, da Berechtigung auch geändert wird
                            if (berecht.Status != BerechtigungsStatus.Offen)
                            {
                                berecht.Status = BerechtigungsStatus.Offen;
                                theBerechtigungWasUpdated = true;
                            }
                        }
                        else
                        {
                            // Otherwise an in-transit lock or unlock falls back to its pending
                            // "should be" state, so it can be sent again.
                            if (berecht.Sperrstatus == BerechtigungsSperrStatus.SperrungUnterwegs)
                            {
                                berecht.Sperrstatus = BerechtigungsSperrStatus.SollGesperrtWerden;
                                theBerechtigungWasUpdated = true;
                            }
                            else if (berecht.Sperrstatus == BerechtigungsSperrStatus.EntsperrungUnterwegs)
                            {
                                berecht.Sperrstatus = BerechtigungsSperrStatus.SollEntsperrtWerden;
                                theBerechtigungWasUpdated = true;
                            }
                            smIdsMitSperrTransaktionenList.Add(berecht.SchliessmediumId);
                        }
                    }
                    else if (berecht.Status != BerechtigungsStatus.Offen)
                    {
                        berecht.Status = BerechtigungsStatus.Offen;
                        theBerechtigungWasUpdated = true;
                    }
                    resp.OffenTransaktionIds.Add(trans.Id);
                    break;
            }
            // Completed results clear the transport, and every other status, including ones the
            // switch does not handle, stamps the transport of the current run. For example, an
            // Offen result in a MediumLokaleBefehle run sets that transport on the permission.
            theNewBerechtigungsTransport = (trans.Transaktionsstatus != TransaktionsStatus.Abgeschlossen) ? transaktionsTransport : null;
            if (berecht.Transport != theNewBerechtigungsTransport)
            {
                berecht.Transport = theNewBerechtigungsTransport;
                theBerechtigungWasUpdated = true;
            }

            // Only changed permissions go into the update list, which keeps unchanged records out
            // of it.
            if (theBerechtigungWasUpdated)
            {
                berechtUpdateList.Add(berecht);
            }
        }

        private async Task<Interface.Worker.TransaktionVerarbeitungResponse> TransaktionVerarbeitungRespKomponente(Transaktion trans, ISet<long> tkAbgeschlossenList, Interface.Worker.TransaktionVerarbeitungResponse resp)
        {       //TourenkomponenteVerwaltung == TransAGetMediumStatus()
                //TourenkomponenteParameter == TransADownBaudrate() oder TransAWriteConfig()
            switch (trans.Transaktionsstatus)
            {
                case TransaktionsStatus.Abgeschlossen:
                    resp.AbgeschlossenTransaktionIds.Add(trans.Id);
                    // AktorId is assumed to have a value for component transactions. Because the
                    // target is a set, an actor completed several times is listed once.
                    tkAbgeschlossenList.Add(trans.AktorId!.Value); //Ausgabe für alle abgeschlossenen Komponenten (wenn Parametrieren, dann aufs notwendigste beschränken, damit komponentenzugriffe minimiert werden können.

                    // A completed battery configuration carries the new battery type in its data,
                    // which is parsed by the shared command regex. When the regex does not match,
                    // nothing beyond the bucket and actor list is changed.
                    if (trans.TransaktionsArt == (int)DownKomponenteTransaktionsArt.BatteryConfig && trans.Daten != null)
                    {
                        Match match = TransaktionenDatenWorker.KomponentCommandDatenRegex().Match(trans.Daten);
                        if (match != null && match.Success)
                        {
                            await _apiEnvironment.DbContext.EnsureReferenceLoadedAsync(trans, t => t.Aktor);
                            if (trans.Aktor != null)
                            {
                                await _apiEnvironment.DbContext.EnsureReferenceLoadedAsync(trans.Aktor, a => a.Tuerkomponente);
                                var tuerkomponente = trans.Aktor?.Tuerkomponente;
                                if (tuerkomponente != null)
                                {
                                    // The "newValue" group is parsed as a plain integer and
                                    // becomes the current battery type of the door component.
                                    var newValue = long.Parse(match.Groups["newValue"].ValueSpan, System.Globalization.NumberStyles.Integer);
                                    tuerkomponente.BatterietypId = newValue;
                                    if (tuerkomponente.NeueBatterietypId != null)
                                    {
                                        // If a pending battery type equals the value just applied
                                        // (both 4, say), the pending entry is cleared and the
                                        // timing marks no update as present. With 5 pending and 4
                                        // applied, the pending value stays and the timing is set
                                        // to KeinUpdateNoetig.
                                        if (tuerkomponente.NeueBatterietypId == tuerkomponente.BatterietypId)
                                        {
                                            tuerkomponente.NeueBatterietypId = null;
                                            tuerkomponente.BatterieTypUpdateTiming = TuerkomponenteDTO.BatterieTypUpdateTimings.KeinUpdateVorhanden;
                                        }
                                        else
                                        { //Batterieänderung nötig, Fehler: Gleich in der Transaktionstabelle wieder anpassen, dass neuer Versuch wieder kommt
                                            tuerkomponente.BatterieTypUpdateTiming = TuerkomponenteDTO.BatterieTypUpdateTimings.KeinUpdateNoetig;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Unlike the permission and parameter paths, completed component transactions
                    // do not raise AnzahlAbgeschlossen.
                    break;
                case TransaktionsStatus.PgFehler:
                case TransaktionsStatus.Abgeschlossenfehlerhaft:
                    resp.FehlerTransaktionIds.Add(trans.Id);
                    break;
                case TransaktionsStatus.Offen:
                    resp.OffenTransaktionIds.Add(trans.Id);
                    break;
            }
            return resp;
        }

        /// <summary>
        /// Handles a written actor configuration: completed results count like parameters, and they
        /// also clear the actor-config repair flag on the door component and log a repair action.
        /// </summary>
        private async Task<Interface.Worker.TransaktionVerarbeitungResponse> TransaktionVerarbeitungWriteActorConfigAsync(Transaktion trans, Interface.Worker.TransaktionVerarbeitungResponse resp)
        {       //TourenkomponenteVerwaltung == TransAGetMediumStatus()
                //TourenkomponenteParameter == TransADownBaudrate() oder TransAWriteConfig()
            switch (trans.Transaktionsstatus)
            {
                case TransaktionsStatus.Abgeschlossen:
                    resp.AbgeschlossenTransaktionIds.Add(trans.Id);
                    resp.AnzahlAbgeschlossen++;
                    await _apiEnvironment.DbContext.EnsureReferenceLoadedAsync(trans, t => t.Aktor);
                    if (trans.Aktor != null)
                    {
                        await _apiEnvironment.DbContext.EnsureReferenceLoadedAsync(trans.Aktor, a => a.Tuerkomponente);
                        var tuerkomponente = trans.Aktor?.Tuerkomponente;
                        if (tuerkomponente != null)
                        {
                            var aktionManager = _apiEnvironment.ResolveService<ITuerkomponentenAktionManager>();
                            // An unset completion time (DateTime.MinValue) is replaced with the
                            // current UTC time from the resolved TimeProvider before it is passed
                            // to the action log.
                            if (trans.Zeitpunktabschluss == DateTime.MinValue) { trans.Zeitpunktabschluss = _apiEnvironment.ResolveService<TimeProvider>().GetUtcNow().UtcDateTime; }

                            // Clears only the AktorConfigDef flag; other recommended repairs are
                            // kept.
                            tuerkomponente.RecommendedRepairs = tuerkomponente.RecommendedRepairs & ~TuerkomponenteDTO.RecommendedRepair.AktorConfigDef;
                            // The action is logged with the door component and the completion time
                            // set just above.
                            await aktionManager.LogAktionAsync(TuerkomponentenAktionDTO.Type.RepairActorConfig, tuerkomponente, trans.Zeitpunktabschluss);
                        }
                    }
                    break;
                case TransaktionsStatus.PgFehler:
                case TransaktionsStatus.Abgeschlossenfehlerhaft:
                    resp.FehlerTransaktionIds.Add(trans.Id);
                    break;
                case TransaktionsStatus.Offen:
                    resp.OffenTransaktionIds.Add(trans.Id);
                    break;
            }
            return resp;
        }



        /// <summary>
        /// Only sorts the transaction into a status bucket and counts completions. Statuses other
        /// than the three handled here leave resp unchanged.
        /// </summary>
        private static Interface.Worker.TransaktionVerarbeitungResponse TransaktionVerarbeitungRespParameter(Transaktion trans, Interface.Worker.TransaktionVerarbeitungResponse resp)
        {       //TourenkomponenteVerwaltung == TransAGetMediumStatus()
                //TourenkomponenteParameter == TransADownBaudrate() oder TransAWriteConfig()
            switch (trans.Transaktionsstatus)
            {
                case TransaktionsStatus.Abgeschlossen:
                    resp.AbgeschlossenTransaktionIds.Add(trans.Id);
                    resp.AnzahlAbgeschlossen++;
                    break;
                case TransaktionsStatus.PgFehler:
                case TransaktionsStatus.Abgeschlossenfehlerhaft:
                    resp.FehlerTransaktionIds.Add(trans.Id);
                    break;
                case TransaktionsStatus.Offen:
                    resp.OffenTransaktionIds.Add(trans.Id);
                    break;
            }
            return resp;
        }

        private static bool UpdateStatusIfOnlineKomponente(Tuerkomponente? tuerkomponente, Transaktion transaktion)
        {
            // A component counts as online only if it exists, is flagged online and is an
            // Onlineleser or Aufbuchleser.
            bool isOnlineKomponente = tuerkomponente != null && tuerkomponente.OnlineKomponente && tuerkomponente.Bauform is TuerkomponenteDTO.Bauformen.Onlineleser or TuerkomponenteDTO.Bauformen.Aufbuchleser;
            // Non-online components, including a missing one, return true without any change. For
            // online ones, the release call runs and its result is returned.
            return !isOnlineKomponente || TransaktionFreigeben(transaktion);
        }

        /// <summary>
        /// Methode die die zu bearbeitenen Transaktionen für die Weiterverarbeitung vom Validator zur jeweiligen Instanz weitergib.
        /// </summary>
        public static void TransaktionFreigeben(ICollection<Transaktion> transaktionen)
        {
            // Each transaction is released in collection order, and the result of the single-item
            // overload is discarded.
            foreach (var trans in transaktionen)
            {
                TransaktionFreigeben(trans);
            }
        }
    }
}
