/*
 * Cascades permission assignments down a hierarchy. Building-block-to-group entries become
 * actor-to-group entries, and those become identmedium-to-actor entries (EinzelschliessungDTO).
 * Identmedium-to-group entries also become identmedium-to-actor entries. Each method walks its
 * list and either stores the entry unchanged, stores it with an error, or stamps its change time
 * and status. It then builds child entries from GetSubItemsAsync, runs them through a sub result
 * handler and copies the first child error onto the parent. The beiReaktivierungIgnorieren set,
 * built from removal entries when the caller passes none, is handed down unchanged to every nested
 * call.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Berechtigungen;
using blueControlAPI.Interface.Worker.Berechtigungen;

namespace blueControlAPI.Worker.Berechtigungen;

public sealed partial class BerechtigungenZuordnenWorker : IBerechtigungenZuordnenWorker
{
    #region Ebene 1a - WR
    /// <summary>
    /// Verarbeitet Zuordnungen von Gruppenbausteinen zu Gruppen.
    /// </summary>
    private async Task VerarbeiteGruppenbausteinZuGruppeAsync(IResultHandler resultHandler, IReadOnlyCollection<BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO> listZuordnung,
        bool setAbgeschlossen, IReadOnlyCollection<(long? BerechtigungsgruppeId, long? BerechtigungenObjektId)>? beiReaktivierungIgnorieren = null)
    {
        // An empty list returns at once, so nothing is stored and the ignore set is not built.
        if (listZuordnung.Count < 1) return;
        // Without a caller-supplied set, each KeineBerechtigung entry contributes a (group id,
        // building-block id) pair, and ToHashSet drops duplicates; for example, two removals of
        // block 9 from group 5 yield the single pair (5, 9).
        beiReaktivierungIgnorieren ??= listZuordnung.Where(z => z.Berechtigungsart == BerechtigungsArtBerechtigungsgruppenbausteinZuBerechtigungsgruppe.KeineBerechtigung)
            .Select(z => new ValueTuple<long?, long?>(z.BerechtigungsgruppeId, z.BerechtigungsgruppenbausteinId)).ToHashSet();

        // Every path through the loop body ends in exactly one StoreAsync call, so each input
        // entry produces one result in the handler.
        foreach (var zuordnung in listZuordnung)
        {
            if (zuordnung.FehlerVerarbeitung is not null) //Validierung war bereits fehlgeschlagen.
            {
                // The entry is stored as it came in, error included, and no child entries are
                // built for it.
                await resultHandler.StoreAsync(zuordnung);
                continue;
            }

            var existing = await resultHandler.GetExistingAsync(zuordnung);
            if (existing is not null)
            {
                //Status nicht ändernd. Nicht speichern. (Für bessere Performance (Statushistorie))
                if (existing.Berechtigungsart == zuordnung.Berechtigungsart)
                {
                    // Stores the loaded record instead of the incoming entry and skips child
                    // processing, because the permission kind is unchanged.
                    await resultHandler.StoreAsync(existing);
                    continue;
                }

                //Alter und neuer Status sind verschieden -> Update erforderlich.
                if (!BerechtigungenValidator.IsStatusAenderungErlaubt(existing.Berechtigungsart, existing.Status))
                {
                    // Whether a change is allowed is judged from the existing record's kind and
                    // status, not the incoming one; a refusal stores the entry with the error and
                    // builds no children.
                    zuordnung.FehlerVerarbeitung = new BerechtigungHasOpenTransactions().SetCurrentStackTrace();
                    await resultHandler.StoreAsync(zuordnung);
                    continue;
                }

                // After the existing values are copied into the entry, processing falls through to
                // the same path as a new assignment.
                CopyCurrentIntoOldValues(zuordnung, existing);
            }
            else if (zuordnung.Id != 0) //Die DB-Id darf nicht gesetzt sein. Sonst wurde ein Verlust der DB-Daten festgestellt.
            {
                // No record was found but the entry carries a non-zero Id, so it is reported as
                // not found instead of being created anew.
                zuordnung.FehlerVerarbeitung = new ObjectNotFound().SetCurrentStackTrace();
                await resultHandler.StoreAsync(zuordnung);
                continue;
            }
            else if (zuordnung.Berechtigungsart == BerechtigungsArtBerechtigungsgruppenbausteinZuBerechtigungsgruppe.KeineBerechtigung)
            {
                // Reaching this branch means no record exists and Id is 0, so a removal has
                // nothing to undo.
                await resultHandler.StoreAsync(zuordnung); // Nicht existierende Zuordnung löschen, ist OK.
                continue;
            }

            // GetUtcNow is called twice, so BerechtigungChange and the time passed to
            // CalculateNewStatus can differ by a few ticks.
            zuordnung.BerechtigungChange = _timeProvider.GetUtcNow().UtcDateTime;
            // The status is computed after BerechtigungChange is set, on the same entry object
            // that is later stored.
            zuordnung.Status = BerechtigungStatusHelper
                .CalculateNewStatus(zuordnung, _timeProvider.GetUtcNow().UtcDateTime, setAbgeschlossen);

            //Aktor erstellen
            var listAktorZuordnung = (await resultHandler.GetSubItemsAsync(zuordnung))
                .Select(z => new AktorZuBerechtigungsgruppeDTO
                {
                    AktorId = z.AktorId,
                    BerechtigungsgruppeId = zuordnung.BerechtigungsgruppeId,
                    BerechtigungsgruppenbausteinId = zuordnung.BerechtigungsgruppenbausteinId,
                    Berechtigungsart = zuordnung.Berechtigungsart == BerechtigungsArtBerechtigungsgruppenbausteinZuBerechtigungsgruppe.KeineBerechtigung ? BerechtigungsArtAktorZuBerechtigungsgruppe.KeineBerechtigung : BerechtigungsArtAktorZuBerechtigungsgruppe.ZuordnungAktorZuGruppenschliessung,
                    Status = BerechtigungsStatus.Offen,
                    InputId = zuordnung.InputId
                }).ToList();

            // Each sub item becomes an actor-to-group entry with the parent's group and
            // building-block ids, status Offen and the parent's InputId; a removal maps to
            // KeineBerechtigung, anything else to ZuordnungAktorZuGruppenschliessung. Exceptions
            // from the nested step are caught so that the remaining entries in the loop are still
            // processed.
            try
            {
                // A separate sub handler keeps the child results apart from this level's results
                // until FinalizeResultAsync returns them.
                var resultAktor = resultHandler.CreateSubResultHandler();
                await VerarbeiteAktorZuGruppeAsync(resultAktor, listAktorZuordnung, setAbgeschlossen, beiReaktivierungIgnorieren);
                var berechtigungen = await resultAktor.FinalizeResultAsync();
                // Only the first child error is kept. If three children run and the second and
                // third fail, the parent gets the second's error. With no failures the value stays
                // null, which it already was after the check at the loop start.
                zuordnung.FehlerVerarbeitung = berechtigungen.FirstOrDefault(s => s.FehlerVerarbeitung is not null)?.FehlerVerarbeitung;
            }
            catch (Exception e)
            {
                zuordnung.FehlerVerarbeitung = e;
            }

            // The parent is stored only after its children are finalised, so its stored result
            // carries any child error.
            await resultHandler.StoreAsync(zuordnung, false);
        }
    }

    /// <summary>
    /// Startet das Transponieren.
    /// Lädt die Türkomponente zum Aktor
    /// Erstellt zu den Identmedien der Gruppe passende Identmedium-Aktor-Zuordnungen
    /// und ruft diese dann auf.
    /// </summary>
    /// <param name="listZuordnung"></param>
    /// <param name="setAbgeschlossen"></param>
    private async Task VerarbeiteAktorZuGruppeAsync(IResultHandler resultHandler, IReadOnlyCollection<AktorZuBerechtigungsgruppeDTO> listZuordnung,
        bool setAbgeschlossen, IReadOnlyCollection<(long? BerechtigungsgruppeId, long? BerechtigungenObjektId)>? beiReaktivierungIgnorieren = null)
    {
        // An empty list returns without storing anything.
        if (listZuordnung.Count < 1) return;
        // Here the pairs carry only the group id with null as the object id, so the set holds one
        // (group id, null) entry per group affected by a removal.
        beiReaktivierungIgnorieren ??= listZuordnung.Where(z => z.Berechtigungsart == BerechtigungsArtAktorZuBerechtigungsgruppe.KeineBerechtigung)
            .Select(z => new ValueTuple<long?, long?>(z.BerechtigungsgruppeId, null)).ToHashSet();

        foreach (var zuordnung in listZuordnung)
        {
            if (zuordnung.FehlerVerarbeitung is not null) //Validierung war bereits fehlgeschlagen.
            {
                await resultHandler.StoreAsync(zuordnung);
                continue;
            }

            // The door component is looked up before the existing record, so a missing door
            // component fails the entry even when it is a removal. Its OnlineKomponente flag is
            // needed later when deriving child permission kinds.
            if (!_komponentenCache.TryGetTuerkomponenteByAktorId(zuordnung.AktorId, out var tuerkomponente))
            {
                zuordnung.FehlerVerarbeitung = new ObjectNotFound().SetCurrentStackTrace();
                await resultHandler.StoreAsync(zuordnung);
                continue;
            }

            // The lookup and the following branches follow the same rules as in the building-block
            // step: unchanged kind stores the existing record, a refused change or a stray Id
            // stores an error, and removing a non-existing entry is accepted.
            var existing = await resultHandler.GetExistingAsync(zuordnung);
            if (existing is not null)
            {
                //Status nicht ändernd. Nicht speichern. (Für bessere Performance (Statushistorie))
                if (existing.Berechtigungsart == zuordnung.Berechtigungsart)
                {
                    await resultHandler.StoreAsync(existing);
                    continue;
                }

                //Alter und neuer Status sind verschieden -> Update erforderlich.
                if (!BerechtigungenValidator.IsStatusAenderungErlaubt(existing.Berechtigungsart, existing.Status))
                {
                    zuordnung.FehlerVerarbeitung = new BerechtigungHasOpenTransactions().SetCurrentStackTrace();
                    await resultHandler.StoreAsync(zuordnung);
                    continue;
                }

                CopyCurrentIntoOldValues(zuordnung, existing);
            }
            else if (zuordnung.Id != 0) //Die DB-Id darf nicht gesetzt sein. Sonst wurde ein Verlust der DB-Daten festgestellt.
            {
                zuordnung.FehlerVerarbeitung = new ObjectNotFound().SetCurrentStackTrace();
                await resultHandler.StoreAsync(zuordnung);
                continue;
            }
            else if (zuordnung.Berechtigungsart == BerechtigungsArtAktorZuBerechtigungsgruppe.KeineBerechtigung)
            {
                await resultHandler.StoreAsync(zuordnung); // Nicht existierende Zuordnung löschen, ist OK.
                continue;
            }

            // The change time and status are set only for new entries or allowed changes.
            zuordnung.BerechtigungChange = _timeProvider.GetUtcNow().UtcDateTime;
            zuordnung.Status = BerechtigungStatusHelper
                .CalculateNewStatus(zuordnung, _timeProvider.GetUtcNow().UtcDateTime, setAbgeschlossen);

            //Schließmedium erstellen
            var listSchliessmediumZuordnung = (await resultHandler.GetSubItemsAsync(zuordnung))
                .Select(z => new EinzelschliessungDTO
                {
                    SchliessmediumId = z.SchliessmediumId,
                    AktorId = zuordnung.AktorId,
                    BerechtigungsgruppeId = z.BerechtigungsgruppeId,
                    BerechtigungsgruppenbausteinId = zuordnung.BerechtigungsgruppenbausteinId,
                    Berechtigungsart = zuordnung.Berechtigungsart == BerechtigungsArtAktorZuBerechtigungsgruppe.KeineBerechtigung ? BerechtigungsArtEinzelschliessung.KeineBerechtigung
                        : BerechtigungsartHelper.GetIdentmediumZuAktorBerechtigungsart(
                            _komponentenCache.GetIdentmedium(z.SchliessmediumId).Aufbuchung,
                            tuerkomponente.OnlineKomponente,
                            z.Berechtigungsart),
                    Status = BerechtigungsStatus.Offen,
                    GueltigVon = z.GueltigVon,
                    GueltigBis = z.GueltigBis,
                    ZeitprofilBerechtId = z.ZeitprofilBerechtId,
                    InputId = zuordnung.InputId,
                }).ToList();

            // Each sub item yields an identmedium-to-actor entry that takes medium, group,
            // validity window and time profile from the sub item and actor and building block from
            // the parent. Apart from removals, the kind comes from the medium's Aufbuchung, the
            // door component's OnlineKomponente and the sub item's own kind.
            try
            {
                var resultSchliessmedium = resultHandler.CreateSubResultHandler();
                await VerarbeiteIdentmediumZuAktorAsync(resultSchliessmedium, listSchliessmediumZuordnung, setAbgeschlossen, beiReaktivierungIgnorieren);
                var berechtigungen = await resultSchliessmedium.FinalizeResultAsync();
                // As at the group level, the parent receives the first child error or null.
                zuordnung.FehlerVerarbeitung = berechtigungen.FirstOrDefault(s => s.FehlerVerarbeitung is not null)?.FehlerVerarbeitung;
            }
            catch (Exception e)
            {
                zuordnung.FehlerVerarbeitung = e;
            }

            // Stored after the nested step has finished, with any child error attached.
            await resultHandler.StoreAsync(zuordnung, false);
        }
    }

    /// <summary>
    /// Startet das Transponieren.
    /// Lädt alle Identmedien zur ID 
    /// Erstellt zur Identmedien-Zuordnung passende Aktor-Zuordnungen
    /// und ruft diese dann auf.
    /// </summary>
    /// <param name="listZuordnung"></param>
    /// <param name="setAbgeschlossen"></param>
    private async Task VerarbeiteIdentmediumZuGruppeAsync(IResultHandler resultHandler, IReadOnlyCollection<GruppenschliessungDTO> listZuordnung,
        bool setAbgeschlossen, IReadOnlyCollection<(long? BerechtigungsgruppeId, long? BerechtigungenObjektId)>? beiReaktivierungIgnorieren = null)
    {
        // An empty list returns without storing anything.
        if (listZuordnung.Count < 1) return;
        // The ignore set again uses (group id, null) pairs, built from this level's removal
        // entries.
        beiReaktivierungIgnorieren ??= listZuordnung.Where(z => z.Berechtigungsart == BerechtigungsArtGruppenschliessung.KeineBerechtigung)
            .Select(z => new ValueTuple<long?, long?>(z.BerechtigungsgruppeId, null)).ToHashSet();

        foreach (var zuordnung in listZuordnung)
        {
            if (zuordnung.FehlerVerarbeitung is not null)   //Validierung war bereits fehlgeschlagen.
            {
                await resultHandler.StoreAsync(zuordnung);
                continue;
            }

            // The identmedium must be in the cache. Its Aufbuchung value is reused for every child
            // entry built below.
            if (!_komponentenCache.TryGetIdentmedium(zuordnung.SchliessmediumId, out var identmedium))
            {
                zuordnung.FehlerVerarbeitung = new ObjectNotFound().SetCurrentStackTrace();
                await resultHandler.StoreAsync(zuordnung);
                continue;
            }

            var existing = await resultHandler.GetExistingAsync(zuordnung);
            // Unlike the other two steps, the equality check also compares GueltigVon, GueltigBis
            // and ZeitprofilBerechtId, so changing only the validity window or the time profile
            // counts as a change and goes through the validator.
            if (existing is not null)
            {
                //Status nicht ändernd. Nicht speichern. (Für bessere Performance (Statushistorie))
                if(existing.Berechtigungsart == zuordnung.Berechtigungsart
                    && existing.GueltigVon == zuordnung.GueltigVon
                    && existing.GueltigBis == zuordnung.GueltigBis
                    && existing.ZeitprofilBerechtId == zuordnung.ZeitprofilBerechtId)
                {
                    await resultHandler.StoreAsync(existing);
                    continue;
                }

                //Alter und neuer Status sind verschieden -> Update erforderlich.
                if (!BerechtigungenValidator.IsStatusAenderungErlaubt(existing.Berechtigungsart, existing.Status))
                {
                    zuordnung.FehlerVerarbeitung = new BerechtigungHasOpenTransactions().SetCurrentStackTrace();
                    await resultHandler.StoreAsync(zuordnung);
                    continue;
                }

                CopyCurrentIntoOldValues(zuordnung, existing);
            }
            else if (zuordnung.Id != 0) //Die DB-Id darf nicht gesetzt sein. Sonst wurde ein Verlust der DB-Daten festgestellt.
            {
                zuordnung.FehlerVerarbeitung = new ObjectNotFound().SetCurrentStackTrace();
                await resultHandler.StoreAsync(zuordnung);
                continue;
            }
            else if (zuordnung.Berechtigungsart == BerechtigungsArtGruppenschliessung.KeineBerechtigung)
            {
                await resultHandler.StoreAsync(zuordnung); // Nicht existierende Zuordnung löschen, ist OK.
                continue;
            }

            // Reached only for new entries or allowed changes.
            zuordnung.BerechtigungChange = _timeProvider.GetUtcNow().UtcDateTime;
            zuordnung.Status = BerechtigungStatusHelper
                .CalculateNewStatus(zuordnung, _timeProvider.GetUtcNow().UtcDateTime, setAbgeschlossen);

            //Schließmedium erstellen
            var listAktorZuordnung = (await resultHandler.GetSubItemsAsync(zuordnung))
                .Select(z => new EinzelschliessungDTO
                {
                    SchliessmediumId = zuordnung.SchliessmediumId,
                    AktorId = z.AktorId,
                    BerechtigungsgruppeId = zuordnung.BerechtigungsgruppeId,
                    BerechtigungsgruppenbausteinId = z.BerechtigungsgruppenbausteinId,
                    Berechtigungsart = zuordnung.Berechtigungsart == BerechtigungsArtGruppenschliessung.KeineBerechtigung ? BerechtigungsArtEinzelschliessung.KeineBerechtigung
                        : BerechtigungsartHelper.GetIdentmediumZuAktorBerechtigungsart(
                            identmedium.Aufbuchung, 
                            _komponentenCache.GetTuerkomponenteByAktorId(z.AktorId)?.OnlineKomponente ?? false, 
                            zuordnung.Berechtigungsart),
                    Status = BerechtigungsStatus.Offen,
                    GueltigVon = zuordnung.GueltigVon,
                    GueltigBis = zuordnung.GueltigBis,
                    ZeitprofilBerechtId = zuordnung.ZeitprofilBerechtId,
                    InputId = zuordnung.InputId,
                })
                .ToList();

            // One child per sub item with the parent's medium, group, validity window and time
            // profile, and the actor and building block from the sub item. A missing door
            // component for a child's actor counts as not online (false), so unlike the actor step
            // it does not fail the entry.
            try
            {
                var resultAktor = resultHandler.CreateSubResultHandler();
                await VerarbeiteIdentmediumZuAktorAsync(resultAktor, listAktorZuordnung, setAbgeschlossen, beiReaktivierungIgnorieren);
                var berechtigungen = await resultAktor.FinalizeResultAsync();
                // The parent keeps the first child error, or null when all children succeeded.
                zuordnung.FehlerVerarbeitung = berechtigungen.FirstOrDefault(s => s.FehlerVerarbeitung is not null)?.FehlerVerarbeitung;
            }
            catch (Exception e)
            {
                zuordnung.FehlerVerarbeitung = e;
            }

            // Final store of the parent after its children, carrying any child error.
            await resultHandler.StoreAsync(zuordnung, false);
        }
    }

    #endregion
}
