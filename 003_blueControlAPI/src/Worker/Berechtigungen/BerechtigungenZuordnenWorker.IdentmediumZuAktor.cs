/*
 * Compares a batch of requested identification-medium-to-actor assignments with the stored ones
 * and passes each resulting record to an IResultHandler. VerarbeiteIdentmediumZuAktorAsync runs
 * the loop. For each entry it resolves the medium from _komponentenCache, may swap in a
 * reactivated assignment, fetches the existing record and lets IdentmediumSperrungAnwenden derive
 * the lock state. It then uses the Copy helpers to choose which fields come from the existing
 * record and which status, change number and version the result gets. Errors are written to
 * FehlerVerarbeitung rather than thrown, so a failing entry is stored and the loop moves on.
 * AdaptGueltigkeit separately fills a missing start date for certain offline and online kinds.
 */
using System.Runtime.ExceptionServices;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Worker.Berechtigungen;
using blueControlAPI.Worker.Berechtigungen;

namespace blueControlAPI.Worker.Berechtigungen
{
    public sealed partial class BerechtigungenZuordnenWorker : IBerechtigungenZuordnenWorker
    {
        /// <summary>
        /// Every path ends in exactly one StoreAsync call per entry. Error, skip and no-change
        /// paths pass true; paths that produce a new or changed assignment pass false.
        /// beiReaktivierungIgnorieren is only forwarded to GetZuReaktivierendeBerechtigungAsync.
        /// </summary>
        private async Task VerarbeiteIdentmediumZuAktorAsync(
         IResultHandler resultHandler,
            List<EinzelschliessungDTO> listZuordnung,
            bool setAbgeschlossen,
            IReadOnlyCollection<(long? komponenteId, long? zeitprofilId)>? beiReaktivierungIgnorieren = null)
        {
            // An empty list returns without touching the handler.
            if (listZuordnung.Count < 1)
            {
                return;
            }

            for (var i = 0; i < listZuordnung.Count; i++)
            {
                var zuordnung = listZuordnung[i];

                // Entries that already carry an error from an earlier step are passed through
                // unchanged and are not evaluated again.
                if (zuordnung.FehlerVerarbeitung != null)
                {
                    await resultHandler.StoreAsync(zuordnung, true);
                    continue;
                }

                if (!_komponentenCache.TryGetIdentmedium(zuordnung.SchliessmediumId, out var identmedium))
                {
                    // SetCurrentStackTrace gives the exception a stack trace without throwing it,
                    // so the error can travel on the DTO.
                    zuordnung.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new ObjectNotFound());
                    await resultHandler.StoreAsync(zuordnung, true);
                    continue;
                }

                // Only a KeineBerechtigung request can be replaced by a reactivated assignment.
                // The replacement is local to this iteration; the list still holds the original
                // object, and all later steps work on the replacement.
                if (zuordnung.Berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.KeineBerechtigung
                     && await resultHandler.GetZuReaktivierendeBerechtigungAsync(zuordnung, beiReaktivierungIgnorieren) is { } reactivatedZuordnung)
                {
                    zuordnung = reactivatedZuordnung;
                }

                // The existing record must be fetched before IdentmediumSperrungAnwenden, because
                // the lock state is derived from it.
                var existingZuordnung = await resultHandler.GetExistingAsync(zuordnung);
                // This overwrites zuordnung.Sperrstatus, so any Sperrstatus sent by the caller is
                // ignored from here on.
                IdentmediumSperrungAnwenden(identmedium, zuordnung, existingZuordnung);

                if (existingZuordnung != null)
                {
                    // This branch means the kind, the relevant time-profile data and, for the
                    // versioned kind, the version are all unchanged.
                    if (zuordnung.Berechtigungsart == existingZuordnung.Berechtigungsart
                        && !BerechtigungStatusHelper.HasRelevantZeitprofilDataChanged(zuordnung, existingZuordnung, _timeProvider.GetUtcNow().UtcDateTime)
                        && (
                            zuordnung.Berechtigungsart != GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkVersioniert
                            ||
                                zuordnung.Version == existingZuordnung.Version
                            )
                        )
                    {
                        // If the group or group-block reference changed, the state fields are
                        // taken from the existing record. The new group ids are kept, and the
                        // entry continues to the common steps below.
                        if (zuordnung.BerechtigungsgruppeId != existingZuordnung.BerechtigungsgruppeId
                            || zuordnung.BerechtigungsgruppenbausteinId != existingZuordnung.BerechtigungsgruppenbausteinId)
                        {
                            CopyCurrentValues(zuordnung, existingZuordnung);
                        }
                        else if (existingZuordnung.Sperrstatus == zuordnung.Sperrstatus
                                 && (zuordnung.Berechtigungsart != GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkVersioniert
                                     || zuordnung.Version == existingZuordnung.Version))
                        {
                            // The stored record is reported instead of the request. Inside the
                            // outer condition the version test here always holds, so only the lock
                            // state decides this case.
                            await resultHandler.StoreAsync(existingZuordnung, true);// nothing to do here

                            continue;
                        }
                        else
                        {
                            // Only the lock state differs, so the existing state is kept and the
                            // new Sperrstatus is applied further down.
                            CopyCurrentValues(zuordnung, existingZuordnung);
                        }
                    }
                    else
                    {
                        // A change of kind on a record in Transport or Fehler is rejected unless
                        // the medium is being booked (Aufbuchung). A pure time-profile change with
                        // the same kind is not rejected here.
                        if (!identmedium.Aufbuchung
                            && existingZuordnung.Berechtigungsart != zuordnung.Berechtigungsart
                            && existingZuordnung.Status is GlobalEnums.BerechtigungsStatus.Transport
                                                        or GlobalEnums.BerechtigungsStatus.Fehler)
                        {
                            zuordnung.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new BerechtigungStatusNotAllowed());

                            await resultHandler.StoreAsync(zuordnung, true);

                            continue;
                        }

                        // Only the Id is taken over at this point; which other fields are copied
                        // depends on the three cases below.
                        CopyBaseFields(zuordnung, existingZuordnung);

                        // This case reverts a pending change. The existing record is Offen, and
                        // the request either matches its saved old values (kind and time profile,
                        // with old status Abgeschlossen) or asks for KeineBerechtigung where no
                        // old kind was saved. For example: old Abgeschlossen kind X, pending
                        // change to Y, request for X again → the record is closed again with kind
                        // X.
                        if (existingZuordnung.Status == GlobalEnums.BerechtigungsStatus.Offen
                            && (existingZuordnung.StatusAlt == GlobalEnums.BerechtigungsStatus.Abgeschlossen
                                && existingZuordnung.BerechtigungsartAlt is { } originalBerechtigungsartAlt
                                && zuordnung.Berechtigungsart == originalBerechtigungsartAlt
                                && !BerechtigungStatusHelper.HasRelevantZeitprofilDataChanged(
                                    zuordnung.Berechtigungsart,
                                    existingZuordnung.BerechtigungsartAlt,
                                    zuordnung.ZeitprofilBerechtId,
                                    existingZuordnung.ZeitprofilBerechtIdAlt,
                                    zuordnung.GueltigVon,
                                    existingZuordnung.GueltigVonAlt,
                                    zuordnung.GueltigBis,
                                    existingZuordnung.GueltigBisAlt,
                                    _timeProvider.GetUtcNow().UtcDateTime)
                                || existingZuordnung.BerechtigungsartAlt == null
                                && zuordnung.Berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.KeineBerechtigung))
                        {
                            // The saved old values are cleared so the result carries no pending
                            // history.
                            zuordnung.BerechtigungsartAlt = null;
                            zuordnung.GueltigVonAlt = null;
                            zuordnung.GueltigBisAlt = null;
                            zuordnung.StatusAlt = null;
                            zuordnung.ZeitprofilBerechtIdAlt = null;

                            zuordnung.Status = GlobalEnums.BerechtigungsStatus.Abgeschlossen;
                        }
                        else if (existingZuordnung.Status == GlobalEnums.BerechtigungsStatus.Abgeschlossen
                                 && (zuordnung.Berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOffLineZp1
                                     && existingZuordnung.Berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp1
                                     || zuordnung.Berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp1
                                     && existingZuordnung.Berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOffLineZp1
                                     || zuordnung.Berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOffLineZp2
                                     && existingZuordnung.Berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp2
                                     || zuordnung.Berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp2
                                     && existingZuordnung.Berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOffLineZp2
                                     || zuordnung.Berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOffLineZp3
                                     && existingZuordnung.Berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp3
                                     || zuordnung.Berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp3
                                     && existingZuordnung.Berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOffLineZp3
                                     ))
                        {
                            // Switching between the Gruppenberechtigung and Einzelschliessung
                            // variant of the same OffLine Zp number on a closed record keeps the
                            // existing status and validity instead of starting a new change.
                            CopyCurrentValues(zuordnung, existingZuordnung);
                        }
                        else
                        {
                            // Any other change moves the existing kind, status, validity and time
                            // profile into the Alt fields, so the previous state stays available
                            // for a later revert.
                            CopyCurrentIntoOldValues(zuordnung, existingZuordnung);

                            if (identmedium.Aufbuchung)
                            {
                                // For a booked medium the change gets the next change number
                                // derived from AId and AIdBuchungen, and stays Offen.
                                zuordnung.Aenderungsnummer = _identmedienManager.GetNextSchliessmediumAId(identmedium.AId, identmedium.AIdBuchungen);
                                zuordnung.Status = GlobalEnums.BerechtigungsStatus.Offen;
                            }
                            else
                            {
                                // The assignment enters CalculateNewStatus with Status already set
                                // to Offen; setAbgeschlossen is passed through.
                                zuordnung.Status = GlobalEnums.BerechtigungsStatus.Offen;
                                zuordnung.Status = zuordnung.CalculateNewStatus(_timeProvider.GetUtcNow().UtcDateTime, setAbgeschlossen);
                            }
                        }
                    }
                }
                else
                {
                    // A request with a nonzero Id refers to a record that should exist, so finding
                    // none is an error. New records arrive with Id 0.
                    if (zuordnung.Id != 0)
                    {
                        zuordnung.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new ObjectNotFound());
                        await resultHandler.StoreAsync(zuordnung, true);
                        continue;
                    }

                    // Reached only for a locked, booked medium, since IdentmediumSperrungAnwenden
                    // sets Gesperrt for a booked medium without an existing record only when the
                    // medium is locked. The entry is stored directly as a closed, unlocked record
                    // carrying the medium's current AId.
                    if (zuordnung.Sperrstatus == GlobalEnums.BerechtigungsSperrStatus.Gesperrt && identmedium.Aufbuchung)
                    {
                        //Default Berechtigung für gesperrte Identmedien
                        zuordnung.Sperrstatus = GlobalEnums.BerechtigungsSperrStatus.NichtGesperrt;
                        zuordnung.Status = GlobalEnums.BerechtigungsStatus.Abgeschlossen;
                        zuordnung.Aenderungsnummer = identmedium.AId;
                        zuordnung.BerechtigungChange = _timeProvider.GetUtcNow().UtcDateTime;

                        await resultHandler.StoreAsync(zuordnung, false);
                        continue;
                    }
                    else if(zuordnung.Berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.KeineBerechtigung)
                    {
                        //Keine Berechtigungen bei Abbuchung für Zuordnungen die nicht gefunden wurden überspringen
                        await resultHandler.StoreAsync(zuordnung, true);
                        continue;
                    }
                }

                // Every path that reaches this line gets the current UTC time. This overrides the
                // BerechtigungChange copied by the Copy helpers.
                zuordnung.BerechtigungChange = _timeProvider.GetUtcNow().UtcDateTime;

                // A locked assignment is closed at once. A booked medium keeps its current AId
                // rather than drawing a new change number.
                if (zuordnung.Sperrstatus == GlobalEnums.BerechtigungsSperrStatus.Gesperrt)
                {
                    zuordnung.Status = GlobalEnums.BerechtigungsStatus.Abgeschlossen;
                    if (identmedium.Aufbuchung)
                    {
                        zuordnung.Aenderungsnummer = identmedium.AId;
                    }
                }
                else if (existingZuordnung == null)
                {
                    // For a new, unlocked assignment the status and change number are set as in
                    // the change branch above. Existing records already got their status there.
                    if (identmedium.Aufbuchung)
                    {
                        zuordnung.Aenderungsnummer = _identmedienManager.GetNextSchliessmediumAId(identmedium.AId, identmedium.AIdBuchungen);
                        zuordnung.Status = GlobalEnums.BerechtigungsStatus.Offen;
                    }
                    else
                    {
                        zuordnung.Status = GlobalEnums.BerechtigungsStatus.Offen;
                        zuordnung.Status = zuordnung.CalculateNewStatus(_timeProvider.GetUtcNow().UtcDateTime, setAbgeschlossen);
                    }
                }

                // Only the versioned kind keeps a Version; for every other kind a supplied version
                // is dropped.
                if (zuordnung != null
                    && zuordnung.Version.HasValue
                    && zuordnung.Berechtigungsart != GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkVersioniert)
                {
                    zuordnung.Version = null;
                }
                else if (zuordnung.Berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkVersioniert)
                {
                    // bei reset der TK wird die Version der Zuordnung angepasst dadurch die offline komponente die Zuordnung ignorieren kann
                    if (existingZuordnung != null
                        && existingZuordnung.Berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkVersioniert
                        && existingZuordnung.Version != null
                        && (zuordnung.Version == null
                            || zuordnung.Version < existingZuordnung.Version))
                    {
                        // The version never goes below the stored one. For example, stored 5 and
                        // request 3 → 5; request 7 → 7; request null → 5.
                        zuordnung.Version = existingZuordnung.Version;
                    }

                    // If neither the request nor the stored record supplies a version, the door
                    // component's Hotelversion is used.
                    if (zuordnung.Version == null)
                    {
                        // The door component is looked up by AktorId; an unknown actor turns the
                        // entry into an ObjectNotFound error.
                        if (!_komponentenCache.TryGetTuerkomponenteByAktorId(zuordnung.AktorId, out var existingTurkomponente))
                        {
                            zuordnung.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new ObjectNotFound());
                            await resultHandler.StoreAsync(zuordnung, true);
                            continue;
                        }

                        zuordnung.Version = existingTurkomponente.Hotelversion;
                    }
                }

                // Changed entries are stored with false.
                await resultHandler.StoreAsync(zuordnung, false);
            }
        }

        /// <summary>
        /// Derives the lock state of the assignment from the medium's Gesperrt flag and the
        /// existing record's lock state. Lock and unlock states that are already in progress are
        /// preserved.
        /// </summary>
        private static void IdentmediumSperrungAnwenden(
            SchliessmediumGetDTO identmedium,
            EinzelschliessungDTO zuordnung,
            EinzelschliessungDTO? existingZuordnung)
        {
            // For a booked medium, the medium's lock flag matters only when no record exists yet.
            // Otherwise the existing lock state is kept, or NichtGesperrt is used when there is
            // none.
            if (identmedium.Aufbuchung)
            {
                if (identmedium.Gesperrt && existingZuordnung == null)
                {
                    zuordnung.Sperrstatus = GlobalEnums.BerechtigungsSperrStatus.Gesperrt;
                }
                else
                {
                    zuordnung.Sperrstatus = existingZuordnung?.Sperrstatus
                        ?? GlobalEnums.BerechtigungsSperrStatus.NichtGesperrt;
                }

                return;
            }

            // Locked medium. An existing state outside the four unlock states is already on the
            // lock path and is kept. A new record, or a closed record of one of the seven listed
            // kinds, becomes Gesperrt directly; anything else becomes SollGesperrtWerden.
            if (identmedium.Gesperrt)
            {
                zuordnung.Sperrstatus = existingZuordnung != null
                    && existingZuordnung.Sperrstatus is not (
                        GlobalEnums.BerechtigungsSperrStatus.NichtGesperrt or
                        GlobalEnums.BerechtigungsSperrStatus.SollEntsperrtWerden or
                        GlobalEnums.BerechtigungsSperrStatus.EntsperrungUnterwegs or
                        GlobalEnums.BerechtigungsSperrStatus.EntsperrungFehler)
                    ? existingZuordnung.Sperrstatus
                    : existingZuordnung == null
                      || (existingZuordnung.Status == GlobalEnums.BerechtigungsStatus.Abgeschlossen
                          && (existingZuordnung.Berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.KeineBerechtigung
                              || existingZuordnung.Berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.NegativschliessungOnLine
                               || existingZuordnung.Berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.NegativschliessungGhs
                                || existingZuordnung.Berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.Gesperrt
                                    || existingZuordnung.Berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.GesperrtGhs
                                     || existingZuordnung.Berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.NegativschliessungOffLine
                                      || existingZuordnung.Berechtigungsart == GlobalEnums.BerechtigungsArtEinzelschliessung.NegativschliessungVn))
                        ? GlobalEnums.BerechtigungsSperrStatus.Gesperrt
                        : GlobalEnums.BerechtigungsSperrStatus.SollGesperrtWerden;
            }
            else
            {
                // Unlocked medium. No record gives NichtGesperrt, a record already on the unlock
                // path keeps its state, and a record in any other state becomes
                // SollEntsperrtWerden.
                zuordnung.Sperrstatus = existingZuordnung == null
                    ? GlobalEnums.BerechtigungsSperrStatus.NichtGesperrt
                    : existingZuordnung.Sperrstatus is
                        GlobalEnums.BerechtigungsSperrStatus.NichtGesperrt or
                        GlobalEnums.BerechtigungsSperrStatus.SollEntsperrtWerden or
                        GlobalEnums.BerechtigungsSperrStatus.EntsperrungUnterwegs or
                        GlobalEnums.BerechtigungsSperrStatus.EntsperrungFehler
                        ? existingZuordnung.Sperrstatus
                        : GlobalEnums.BerechtigungsSperrStatus.SollEntsperrtWerden;
            }
        }

        /// <summary>
        /// Carries over only the Id, so the result updates the stored record instead of creating a
        /// new one.
        /// </summary>
        private static void CopyBaseFields(BerechtigungDTO newValue, BerechtigungDTO oldValue)
        {
            newValue.Id = oldValue.Id;
        }

        /// <summary>
        /// Saves the existing kind, status and change time into the new object's Alt fields. The
        /// new object's current kind and status are left as requested.
        /// </summary>
        private static void CopyCurrentIntoOldValues(
            AktorZuBerechtigungsgruppenbausteinDTO newValue,
            AktorZuBerechtigungsgruppenbausteinDTO oldValue)
        {
            CopyBaseFields(newValue, oldValue);
            newValue.BerechtigungsartAlt = oldValue.Berechtigungsart;
            newValue.StatusAlt = oldValue.Status;
            newValue.BerechtigungChange = oldValue.BerechtigungChange;
        }

        private static void CopyCurrentIntoOldValues(
            BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO newValue,
            BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO oldValue)
        {
            CopyBaseFields(newValue, oldValue);
            newValue.BerechtigungsartAlt = oldValue.Berechtigungsart;
            newValue.StatusAlt = oldValue.Status;
            newValue.BerechtigungChange = oldValue.BerechtigungChange;
        }

        private static void CopyCurrentIntoOldValues(
            AktorZuBerechtigungsgruppeDTO newValue,
            AktorZuBerechtigungsgruppeDTO oldValue)
        {
            CopyBaseFields(newValue, oldValue);
            newValue.BerechtigungsartAlt = oldValue.Berechtigungsart;
            newValue.StatusAlt = oldValue.Status;
            newValue.BerechtigungChange = oldValue.BerechtigungChange;
        }

        /// <summary>
        /// Like the simpler overloads, but this one also saves validity dates and time profile, as
        /// in the EinzelschliessungDTO overload below.
        /// </summary>
        private static void CopyCurrentIntoOldValues(GruppenschliessungDTO newValue, GruppenschliessungDTO oldValue)
        {
            CopyBaseFields(newValue, oldValue);
            newValue.BerechtigungsartAlt = oldValue.Berechtigungsart;
            newValue.StatusAlt = oldValue.Status;
            newValue.GueltigVonAlt = oldValue.GueltigVon;
            newValue.GueltigBisAlt = oldValue.GueltigBis;
            newValue.ZeitprofilBerechtIdAlt = oldValue.ZeitprofilBerechtId;
            newValue.BerechtigungChange = oldValue.BerechtigungChange;
        }

        /// <summary>
        /// Used when a real change starts. In VerarbeiteIdentmediumZuAktorAsync the copied
        /// BerechtigungChange is later replaced by the current time.
        /// </summary>
        private static void CopyCurrentIntoOldValues(EinzelschliessungDTO newValue, EinzelschliessungDTO oldValue)
        {
            CopyBaseFields(newValue, oldValue);
            newValue.BerechtigungsartAlt = oldValue.Berechtigungsart;
            newValue.StatusAlt = oldValue.Status;
            newValue.GueltigVonAlt = oldValue.GueltigVon;
            newValue.GueltigBisAlt = oldValue.GueltigBis;
            newValue.ZeitprofilBerechtIdAlt = oldValue.ZeitprofilBerechtId;
            newValue.BerechtigungChange = oldValue.BerechtigungChange;
        }

        /// <summary>
        /// Takes the whole state from the existing record: change number, transport, status,
        /// validity, time profile and all Alt fields. The new object keeps its own kind, group ids,
        /// lock state and version.
        /// </summary>
        private static void CopyCurrentValues(EinzelschliessungDTO newValue, EinzelschliessungDTO oldValue)
        {
            CopyBaseFields(newValue, oldValue);
            newValue.Aenderungsnummer = oldValue.Aenderungsnummer;
            newValue.Transport = oldValue.Transport;
            newValue.BerechtigungChange = oldValue.BerechtigungChange;

            // The status is copied as well, so a record that was Abgeschlossen stays closed unless
            // a later step sets it again.
            newValue.Status = oldValue.Status;

            newValue.GueltigVon = oldValue.GueltigVon;
            newValue.GueltigBis = oldValue.GueltigBis;
            newValue.ZeitprofilBerechtId = oldValue.ZeitprofilBerechtId;

            // The old values are copied verbatim, so a pending revert target survives this copy.
            newValue.BerechtigungsartAlt = oldValue.BerechtigungsartAlt;
            newValue.StatusAlt = oldValue.StatusAlt;
            newValue.GueltigVonAlt = oldValue.GueltigVonAlt;
            newValue.GueltigBisAlt = oldValue.GueltigBisAlt;
            newValue.ZeitprofilBerechtIdAlt = oldValue.ZeitprofilBerechtIdAlt;
        }

        /// <summary>
        /// Fills a missing GueltigVon with the current UTC time. This applies to the OffLine Zp
        /// kinds on an offline door component and to the OnLineZpVariabel kinds on an online one.
        /// Entries whose actor has no cached door component are left as they are.
        /// </summary>
        private void AdaptGueltigkeit(IReadOnlyCollection<EinzelschliessungDTO> listBerechtigungen)
        {
            foreach (var berechtigung in listBerechtigungen)
            {
                // The range test relies on the numeric order of the enum members, so inserting
                // members between GruppenberechtigungOffLineZp1 and EinzelschliessungOffLineZp3
                // changes which kinds match. && binds tighter than ||, so each kind group is
                // paired with its own online check.
                if (berechtigung.Berechtigungsart is >= GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOffLineZp1 and
                        <= GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp3
                    && _komponentenCache.TryGetTuerkomponenteByAktorId(berechtigung.AktorId, out var tuerkomponente)
                    && !tuerkomponente.OnlineKomponente
                    || berechtigung.Berechtigungsart is GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineZpVariabel or GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungOnLineZpVariabel
                    && _komponentenCache.TryGetTuerkomponenteByAktorId(berechtigung.AktorId, out var tuerkomponenteOnline)
                    && tuerkomponenteOnline.OnlineKomponente)
                {
                    // An existing GueltigVon is never overwritten.
                    berechtigung.GueltigVon ??= _timeProvider.GetUtcNow().UtcDateTime;
                }
            }
        }
    }
}
