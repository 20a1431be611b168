/*
 * Keeps one stored BDE record per order number, holding the whole locking plan as JSON plus a
 * separate JSON list of component permissions, each carrying a protocol object with import time, a
 * discarded flag (Verworfen) and an adopted flag (Uebernommen). AddOrUpdateBdeDateiAsync creates
 * the record or, for a newer creation date, refreshes it and merges in unseen permissions. The
 * other public methods reload that permission list, flag matching entries, serialize it back and
 * persist through the base manager's UpdateAsync. Records are found with GetByAuftragsnummer, and
 * protocols for fresh imports come from AddProtokollToBerechtigungenAsync, which queries the
 * locking-media and door-component managers resolved at construction.
 */
using blueControlAPI.Datamodell.BDE;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Json;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager;

/// <summary>
/// Each dependent service is resolved once, when the manager is constructed, from the same API
/// environment that is handed to the base class.
/// </summary>
public class BdeDateiManager(IApiEnvironment apiEnvironment) : BaseDataManager<BdeDatei, WertemengeDTO>(apiEnvironment), IBdeDateiManager
{
    /// <summary>
    /// Every import timestamp written into a protocol comes from this provider, converted to UTC.
    /// </summary>
    private readonly TimeProvider _timeProvider = apiEnvironment.ResolveService<TimeProvider>();
    private readonly ISchliessmedienManager _schliessmedienManager = apiEnvironment.ResolveService<ISchliessmedienManager>();
    private readonly ITuerkomponentenManager _tuerkomponentenManager = apiEnvironment.ResolveService<ITuerkomponentenManager>();

    public async Task AddOrUpdateBdeDateiAsync(long auftragsnummer, DateTime erstellDatum,
        BdeAufbau bdeDaten)
    {
        var schliessplan = bdeDaten.BdeDaten?.BdeSchliessplan;
        // A missing BdeDaten or header falls back to version 1.
        var version = bdeDaten.BdeDaten?.BdeDateiheader?.version ?? 1;
        var existingBdeDaten = GetByAuftragsnummer(auftragsnummer);
        // A lifted comparison against null is false, so with no stored record this is false, and
        // an equal creation date also counts as not newer: re-sending a file dated 10:00 over a
        // stored 10:00 one takes the else branch and changes nothing.
        var isNewVersion = erstellDatum > existingBdeDaten?.BdeDateiErstellt;

        // The check runs before any write, and because a null BdeDaten also yields a null plan, it
        // guarantees that the null-forgiving access in the else branch further down cannot hit a
        // null BdeDaten.
        if (schliessplan == null || (schliessplan.BdeSchliessmedien.Count == 0 && schliessplan.BdeTuerkomponenten.Count == 0))
        {
            throw new BdeSchliessplanIsEmpty();
        }

        if (existingBdeDaten != null)
        {
            if (isNewVersion) //Wenn das übergebene bdeDaten neuer ist als das existierende, dann wird das existierende hier aktualisiert und in die DB geschrieben
            {
                existingBdeDaten.KompletteBdeDatei = JsonSerializer.Serialize(schliessplan, BdeImportJsonSerializerContext.Default.BdeSchliessplan);
                existingBdeDaten.BdeDateiVersion = version;
                // The stored list is the merge base, so protocols set earlier (adopted, discarded)
                // survive a newer import.
                var existingBerechtigungenList = JsonSerializer.Deserialize(existingBdeDaten.BdeBerechtigungen ?? "", BdeImportJsonSerializerContext.Default.ListBdeKomponentenberechtigung);
                if (existingBerechtigungenList != null)
                {
                    foreach (var bdeKomponentenberechtigung in schliessplan.BdeKomponentenberechtigungen)
                    {
                        // Identity of a permission is the triple medium, component and permission
                        // type; incoming entries already stored are dropped, and stored ones not
                        // in the new plan stay in the list.
                        if (!existingBerechtigungenList.Any(e =>
                                e.SchliessmedienId == bdeKomponentenberechtigung.SchliessmedienId &&
                                e.TuerkomponentenId == bdeKomponentenberechtigung.TuerkomponentenId &&
                                e.Berechtigungsart == bdeKomponentenberechtigung.Berechtigungsart))
                        {
                            // Merged-in entries only get an import date here; unlike the
                            // fresh-import path, no discarded check against the database is made
                            // for them.
                            bdeKomponentenberechtigung.Protokoll = new BdeKomponentenberechtigungProtokoll
                            {
                                DatumImport = _timeProvider.GetUtcNow().UtcDateTime
                            };
                            existingBerechtigungenList.Add(bdeKomponentenberechtigung);
                        }
                    }

                    existingBdeDaten.BdeBerechtigungen = JsonSerializer.Serialize(existingBerechtigungenList, BdeImportJsonSerializerContext.Default.ListBdeKomponentenberechtigung);
                }
                else
                {
                    // Without a usable stored list the incoming permissions are stamped as on a
                    // first import and replace the stored list.
                    await AddProtokollToBerechtigungenAsync(schliessplan.BdeKomponentenberechtigungen);
                    existingBdeDaten.BdeBerechtigungen = JsonSerializer.Serialize(schliessplan.BdeKomponentenberechtigungen, BdeImportJsonSerializerContext.Default.ListBdeKomponentenberechtigung);
                }

                await UpdateAsync(existingBdeDaten.Id, existingBdeDaten, specialFlag: false,
                    principal: ApiEnvironment.GetUserPrincipal(), withTransaction: true);
            }
            else //Sonst wird nichts aktualisiert, kein Protokoll eintrag wird erstellt und der existierende Schließplan aus der DB wird in die übergebenen bdeDaten übernommen
                bdeDaten.BdeDaten!.BdeSchliessplan = JsonSerializer.Deserialize(existingBdeDaten.KompletteBdeDatei, BdeImportJsonSerializerContext.Default.BdeSchliessplan)!;
        }
        else
        {
            // Protocols must be set before serializing, or the stored JSON would carry permissions
            // without them.
            await AddProtokollToBerechtigungenAsync(schliessplan.BdeKomponentenberechtigungen);
            var bdeDatenNew = new BdeDatei
            {
                BdeDateiAuftragsnummer = auftragsnummer,
                BdeDateiVersion = version,
                BdeDateiErstellt = erstellDatum,
                BdeBerechtigungen = JsonSerializer.Serialize(schliessplan.BdeKomponentenberechtigungen, BdeImportJsonSerializerContext.Default.ListBdeKomponentenberechtigung),
                KompletteBdeDatei = JsonSerializer.Serialize(schliessplan, BdeImportJsonSerializerContext.Default.BdeSchliessplan)
            };

            await AddAsync(bdeDatenNew, principal: ApiEnvironment.GetUserPrincipal(), withTransaction: true);
        }
    }

    /// <summary>
    /// Marks stored permissions as adopted when a group assignment pairs one of the group's locking
    /// media with one of its door components.
    /// </summary>
    public async Task UpdateBdeBerechtigungenAsync(long auftragsnummer, List<GruppenschliessungDTO> newBerechtigungen, List<AktorZuBerechtigungsgruppeDTO> gruppenberechtigungen)
    {
        // Both lists are needed for the join below; if either is empty no pair can form.
        if (newBerechtigungen.Count < 1 || gruppenberechtigungen.Count < 1)
        {
            return; //Nichts hinzuzufügen
        }

        // Each group id maps to the WH medium ids of its members; a medium the manager cannot find
        // contributes null.
        var newBerechtigungenGrouped = await newBerechtigungen.ToAsyncEnumerable().ToLookupAsync((b, _) => ValueTask.FromResult(b.BerechtigungsgruppeId),
            async (b, _) => (await _schliessmedienManager.GetByIdAsync(b.SchliessmediumId))?.WHSchliessmediumId);
        var gruppenberechtigungenGrouped = await gruppenberechtigungen.ToAsyncEnumerable().ToLookupAsync((b, _) => ValueTask.FromResult(b.BerechtigungsgruppeId),
            async (b, _) => (await _tuerkomponentenManager.GetKomponenteByAktorIdAsync(b.AktorId))?.KomponentenId);

        // The join keeps only group ids present in both lookups. Example: group 7 with media {11,
        // 12} and components {40} flags every stored permission with medium 11 or 12 and component
        // 40.
        var berechtigungenToAdd = newBerechtigungenGrouped.Join(gruppenberechtigungenGrouped, nb => nb.Key, gb => gb.Key,
            (nb, gb) => new
            {
                nb.Key,
                WhSchliessmediumIds = nb.WhereHasValue().ToHashSet(),
                TkKomponentenIds = gb.WhereHasValue().ToHashSet()
            }).ToList();

        // The record is fetched after the manager lookups above complete.
        var existingBdeDaten = GetByAuftragsnummer(auftragsnummer);
        if (existingBdeDaten is { BdeBerechtigungen: not null })
        {
            var existingBerechtigungenList = JsonSerializer.Deserialize(existingBdeDaten.BdeBerechtigungen, BdeImportJsonSerializerContext.Default.ListBdeKomponentenberechtigung);
            if (existingBerechtigungenList != null)
            {
                foreach (var berechtigungToAdd in berechtigungenToAdd)
                {
                    foreach (var bdeKomponentenberechtigung in existingBerechtigungenList)
                    {
                        // Entries without a protocol are left untouched; only ones stamped by an
                        // import can become adopted.
                        if (bdeKomponentenberechtigung.Protokoll != null &&
                            berechtigungToAdd.WhSchliessmediumIds.Contains(bdeKomponentenberechtigung.SchliessmedienId) &&
                            berechtigungToAdd.TkKomponentenIds.Contains(bdeKomponentenberechtigung.TuerkomponentenId))
                        {
                            bdeKomponentenberechtigung.Protokoll.Uebernommen = true;
                        }
                    }
                }

                existingBdeDaten.BdeBerechtigungen = JsonSerializer.Serialize(existingBerechtigungenList, BdeImportJsonSerializerContext.Default.ListBdeKomponentenberechtigung);

                // The record is saved once per call, whether or not any flag changed.
                await UpdateAsync(existingBdeDaten.Id, existingBdeDaten, specialFlag: false,
                    principal: ApiEnvironment.GetUserPrincipal(), withTransaction: true);
            }
        }
    }

    /// <summary>
    /// Returns null when no record has this order number; if several match, whichever the query
    /// yields first is used.
    /// </summary>
    public BdeDatei? GetByAuftragsnummer(long auftragsnummer)
    {
        return EntityQueryBase.FirstOrDefault(bde => bde.BdeDateiAuftragsnummer == auftragsnummer);
    }

    /// <summary>
    /// When isIdentmedium is true the id is compared with the medium id of each permission,
    /// otherwise with the door component id, across all stored records.
    /// </summary>
    public async Task SetProtokollVerworfen(int komponentenId, bool isIdentmedium = false)
    {
        // The query is fully materialized first, so the UpdateAsync calls inside the loop run
        // after reading has finished.
        var allBdeDaten = EntityQueryBase.ToList();
        foreach (var bdeDatei in allBdeDaten)
        {
            if (bdeDatei.BdeBerechtigungen != null)
            {
                var berechtigungen = JsonSerializer.Deserialize(bdeDatei.BdeBerechtigungen, BdeImportJsonSerializerContext.Default.ListBdeKomponentenberechtigung);
                if (berechtigungen != null)
                {
                    // The filter is lazy but enumerates the same objects held in berechtigungen,
                    // so the changes below land in the list that gets serialized.
                    var berechtigungenForComponent = berechtigungen.Where(b =>
                        isIdentmedium ? b.SchliessmedienId == komponentenId : b.TuerkomponentenId == komponentenId);

                    foreach (var bdeKomponentenberechtigung in berechtigungenForComponent)
                    {
                        // The whole protocol is replaced, so an earlier import date or adopted
                        // flag on these entries is lost.
                        bdeKomponentenberechtigung.Protokoll = new BdeKomponentenberechtigungProtokoll
                        {
                            Verworfen = true
                        };
                    }

                    bdeDatei.BdeBerechtigungen = JsonSerializer.Serialize(berechtigungen, BdeImportJsonSerializerContext.Default.ListBdeKomponentenberechtigung);

                    await UpdateAsync(bdeDatei.Id, bdeDatei, specialFlag: false,
                        principal: ApiEnvironment.GetUserPrincipal(), withTransaction: true);
                    // Every file whose stored rights list deserializes is rewritten; the loop
                    // goes on, since later files may hold rights for the same component.
                    continue;
                }
            }
        }
    }

    /// <summary>
    /// Tuple layout as used here: Item2 holds the group's component ids and Item3 maps keys to sets
    /// of WH medium ids; Item1 is not read. The caller's principal is used for the update instead
    /// of the environment's.
    /// </summary>
    public async Task ProtokolliereBerechtigungenFuerVorhandeneIdentmedien(long auftragsnummer,
        List<Tuerkomponente> neueTuerkomponenten,
        List<(int, HashSet<int>, Dictionary<string, HashSet<int>> )> bestehendeBerechtigungsgruppen,
        List<AktorZuBerechtigungsgruppeDTO> gruppenberechtigungen, HashSet<int> whSchliessmediumIdsFromFormerBdeImport,
        IBlueControlPrincipal principal)
    {
        var existingBdeDaten = GetByAuftragsnummer(auftragsnummer);
        if (existingBdeDaten is { BdeBerechtigungen: not null })
        {
            var existingBdeBerechtigungen = JsonSerializer.Deserialize(existingBdeDaten.BdeBerechtigungen, BdeImportJsonSerializerContext.Default.ListBdeKomponentenberechtigung);
            foreach (var gruppenberechtigung in gruppenberechtigungen)
            {
                // Group assignments whose door component is not among the new components map to 0
                // and are skipped.
                var komponentenIdGruppenberechtigung = neueTuerkomponenten.FirstOrDefault(tk => gruppenberechtigung.TuerkomponenteId == tk.Id)?.KomponentenId ?? 0;
                if (komponentenIdGruppenberechtigung == 0)
                    continue;

                // A group qualifies when it contains the component and at least one of its media
                // came from a former BDE import; then all media of all qualifying groups count.
                // Example: group with media {5, 9}, only 5 imported before, yields {5, 9}.
                var identmedienOfBerechtigungsgruppe = bestehendeBerechtigungsgruppen.Where(group =>
                    group.Item2.Contains(komponentenIdGruppenberechtigung) &&
                    group.Item3.Values.Any(ids => ids.Any(whSchliessmediumIdsFromFormerBdeImport.Contains))
                ).SelectMany(g => g.Item3.Values.SelectMany(a => a)).ToHashSet();

                // Find returns the first matching stored permission or null, and a null stored
                // list yields null for every medium, which the check below skips.
                foreach (var b in identmedienOfBerechtigungsgruppe.Select(whSchliessmediumId =>
                             existingBdeBerechtigungen?.Find(b => b.SchliessmedienId == whSchliessmediumId &&
                                                                  b.TuerkomponentenId == komponentenIdGruppenberechtigung))) //Die direkten Berechtigungen für jede Berechtigungsgruppe werden als übernommen markiert
                {
                    if (b?.Protokoll != null)
                    {
                        b.Protokoll.Uebernommen = true;
                    }
                }
            }

            // The record is rewritten once after all group assignments are processed, even if
            // nothing was flagged.
            existingBdeDaten.BdeBerechtigungen = JsonSerializer.Serialize(existingBdeBerechtigungen, BdeImportJsonSerializerContext.Default.ListBdeKomponentenberechtigung);

            await UpdateAsync(existingBdeDaten.Id, existingBdeDaten, specialFlag: false,
                principal: principal, withTransaction: true);
        }
    }

    /// <summary>
    /// Stamps each permission with the current import time and marks it discarded when its medium
    /// or its door component exists in the database with order number 0. Any protocol the entries
    /// already had is replaced.
    /// </summary>
    private async Task AddProtokollToBerechtigungenAsync(List<BdeKomponentenberechtigung> berechtigungenMitProtokoll)
    {
        var enthalteneSchliessmedienIds = berechtigungenMitProtokoll.Select(bkp => bkp.SchliessmedienId).ToHashSet();
        // Only ids that occur in the permissions are queried, in one database round trip per
        // entity type.
        var manuellEingefuegteSchliessmedienIds = await _schliessmedienManager.EntityDbSet
            .Where(im => enthalteneSchliessmedienIds.Contains(im.WHSchliessmediumId) && im.BdeAuftragsnummer == 0).Select(im => im.WHSchliessmediumId).ToHashSetAsync();

        var enthalteneTuerkomponentenIds = berechtigungenMitProtokoll.Select(bkp => bkp.TuerkomponentenId).ToHashSet();
        // Despite the variable name, this selects components that do exist with order number 0;
        // ids missing from the table entirely do not cause discarding.
        var nichtVorhandeneTuerkomponentenIds = await _tuerkomponentenManager.EntityDbSet
            .Where(tk => enthalteneTuerkomponentenIds.Contains(tk.KomponentenId) && tk.BdeAuftragsnummer == 0).Select(tk => tk.KomponentenId).ToHashSetAsync();

        foreach (var bdeKomponentenberechtigung in berechtigungenMitProtokoll)
        {
            // The time is read per entry, so entries in one call can differ by a tick.
            bdeKomponentenberechtigung.Protokoll = new BdeKomponentenberechtigungProtokoll
            {
                DatumImport = _timeProvider.GetUtcNow().UtcDateTime,
                Verworfen = manuellEingefuegteSchliessmedienIds.Contains(bdeKomponentenberechtigung.SchliessmedienId) || nichtVorhandeneTuerkomponentenIds.Contains(bdeKomponentenberechtigung.TuerkomponentenId) //Wenn das Schließmedium manuell eingefügt wurde, dann wurde die Berechtigung verworfen und muss ignoriert werden
            };
        }
    }
}
