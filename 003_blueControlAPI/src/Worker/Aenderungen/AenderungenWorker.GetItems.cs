/*
 * Builds one sorted list of open or filtered changes by merging permission entries with
 * transaction entries. GetBerechtigungsAenderungenBase supplies a group-locking query and a
 * single-locking query; both are narrowed by the request filters and loaded.
 * GetBerechtigungsAenderungenDetails then processes each single entry against the group list, and
 * the entries it accepts are added up to MaxAenderungen. GetTransaktionenAsync then fills the
 * remaining capacity, SortAenderungDto orders the merged list, and the list is counted. The method
 * writes to both parameter objects (SortBy, Sort, TransaktionsStatus, MaxAenderungen), so callers
 * see them changed afterwards.
 */
using System.Linq.Expressions;

using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.AenderungDTO;
using static blueControlAPI.Datamodell.DTO.BerechtigungsgruppeDTO;
using static blueControlAPI.Datamodell.DTO.BerechtigungsgruppenbausteinDTO;
using static blueControlAPI.Datamodell.DTO.SchliessmediumDTO;
using static blueControlAPI.Datamodell.DTO.StandortDTO;
using static blueControlAPI.Datamodell.DTO.TuerkomponenteDTO;
using static blueControlAPI.Datamodell.DTO.TuerDTO;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.Worker;

using CommandLine;

using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Worker.Aenderungen;

/// <summary>
///     Manager für Berechtigungsdaten
/// </summary>
internal sealed partial class AenderungenWorker : AenderungenWorkerBase, IAenderungenWorker
{
    /// <summary>
    /// Returns the sorted entries together with their count and several totals. The totals include
    /// entries that matched but did not fit under MaxAenderungen.
    /// </summary>
    public async Task<AenderungsResult> GetItemsAsync(AenderungDTO.ListManagerParameters managerParameters, AenderungDTO.ListQueryParameters queryParameters)
    {
        {
            // Only an empty string triggers the default of newest first by Angelegt; a null SortBy
            // passes through unchanged.
            if (queryParameters.SortBy == "")
            {
                queryParameters.SortBy = "Angelegt";
                queryParameters.Sort = SortType.DESC;
            }

            var gesetzterStatus = queryParameters.TransaktionsStatus;

            // A filter of exactly [Offen] is widened to [Offen, PgFehler], so entries with a
            // programming-device error also count as open. [Offen, ImPg] is not widened. The
            // caller's list itself is extended.
            if (gesetzterStatus is { Count: 1 } && gesetzterStatus[0] == TransaktionsStatus.Offen)
            {
                queryParameters.TransaktionsStatus.Add(TransaktionsStatus.PgFehler);
            }

            // Defines an unexecuted query of programming-device transactions whose transaction
            // status agrees with the permission status. The accepted pairs are
            // Abgeschlossen/Abgeschlossen, Fehler/PgFehler, and Transport/ImPg or
            // ImPgWiederholung. Each transaction is matched to a device through TransportiertId
            // equal to the device's LanbeNex. Ordering by permission and then by newest Geaendert
            // lets the later FirstOrDefault per permission pick the most recently changed
            // transaction.
            var berechtigungProgrammiergeraetLanbeNexQuery = _dbContext.Transaktionen
                .Where(transaktion => transaktion.Transport == TransaktionsTransport.Programmiergeraet &&
                                      transaktion.Berechtigung != null &&
                                      ((transaktion.Berechtigung.Status == BerechtigungsStatus.Abgeschlossen &&
                                        transaktion.Transaktionsstatus == TransaktionsStatus.Abgeschlossen) ||
                                       (transaktion.Berechtigung.Status == BerechtigungsStatus.Fehler &&
                                        transaktion.Transaktionsstatus == TransaktionsStatus.PgFehler) ||
                                       (transaktion.Berechtigung.Status == BerechtigungsStatus.Transport &&
                                        (transaktion.Transaktionsstatus == TransaktionsStatus.ImPg ||
                                         transaktion.Transaktionsstatus == TransaktionsStatus.ImPgWiederholung))))
                .Join(_dbContext.Programmiergeraete, transaktion => transaktion.TransportiertId,
                    programmiergeraet => programmiergeraet.LanbeNex,
                    (transaktion, programmiergeraet) => new { transaktion, programmiergeraet })
                .IfNotEmptyThenWhere(queryParameters.Programmiergeraete, programmiergeraete => t =>
                    programmiergeraete.Contains(t.programmiergeraet.Id))
                .OrderBy(t => t.transaktion.BerechtigungId)
                .ThenByDescending(t => t.transaktion.Geaendert);

            // Status predicate on Berechtigung that GetBerechtigungsAenderungenBase applies to
            // both queries.
            Expression<Func<Berechtigung, bool>> berecht;

            if (queryParameters.TransaktionsStatus.Count > 0)
            {
                // Transaction statuses are converted to permission statuses so they can be
                // compared with Berechtigung.Status. Duplicates after the mapping do not matter
                // for Contains.
                var berechtigungsStatus = queryParameters.TransaktionsStatus
                    .Select(TransaktionsStatusToBerechtigungsStatus)
                    .ToList();

                berecht = berecht => berechtigungsStatus.Contains(berecht.Status);
            }
            else
            {
                // Without a status filter, every permission that is not Abgeschlossen is included.
                berecht = berecht => berecht.Status != BerechtigungsStatus.Abgeschlossen;
            }

            var (gruppenschliessungQuery, einzelschliessungQuery) =
                GetBerechtigungsAenderungenBase(
                    berecht,
                    managerParameters.NurOfflineSchliessmedien,
                    _apiEnvironment.GetMandant());

            // A null PersonId is compared as 0, so a medium without a person matches only if 0 is
            // in the list. Group entries carry no door data. If any door, component, door number,
            // door type, door group or location filter is set, the group query becomes `_ =>
            // false` and yields nothing. Standorte may be null here, which the `?.` handles.
            var gruppenschliessungen = gruppenschliessungQuery.IfNotEmptyThenWhere(managerParameters.Personen,
                    (IReadOnlyCollection<long> personen) =>
                        berecht =>
                            personen.Contains(berecht.Schliessmedium.PersonId ?? 0))
                .IfWhere(queryParameters.Tuerkomponenten.Count != 0 || queryParameters.Tueren.Count != 0 ||
                         !string.IsNullOrWhiteSpace(queryParameters.TuerNrVon) ||
                         !string.IsNullOrWhiteSpace(queryParameters.TuerNrBis) ||
                         queryParameters.Tuerarten.Count != 0 || queryParameters.Tuergruppen.Count != 0 ||
                         queryParameters.Standorte?.Count > 0, () => _ => false)
                .IsOneOfIfSet(berecht => berecht.GeaendertBenutzerId, queryParameters.Benutzer)
                .LeftJoin(_dbContext.Benutzer, berecht => berecht.GeaendertBenutzerId, benutzerdb => benutzerdb.Id,
                    (berecht, benutzerdb) => new { berecht, benutzerdb })
                .Select(t => new AenderungenWorkerGruppenschliessung
                {
                    Berechtigung = t.berecht,
                    Gruppenbezeichnung = t.berecht.Berechtigungsgruppe!.Gruppenbezeichnung,
                    SchliessmediumId = t.berecht.Schliessmedium!.Id,
                    AenderungsArt = (BerechtigungsArtGruppenschliessung?)t.berecht.Berechtigungsart,
                    AenderungsArtAlt = t.berecht.BerechtigungsartAlt,
                    Angelegt = t.berecht.BerechtigungChange ?? t.berecht.Erstellt
                });

            // Door filters narrow only single-locking entries. TuerNrVon and TuerNrBis form an
            // inclusive range on Tuernummer, and doors without a number drop out.
            // LanbeNexProgrammiergeraet is a correlated subquery into the transaction query above.
            // It is null when no matching device transaction exists, which the device filter
            // further down relies on.
            var einzelschliessungen = einzelschliessungQuery
                .IfNotEmptyThenWhere(managerParameters.Personen, (IReadOnlyCollection<long> personen) =>
                    berecht =>
                        personen.Contains(berecht.Schliessmedium.PersonId ?? 0))
                .IfNotEmptyThenWhere(queryParameters.Tuerkomponenten,
                    (IReadOnlyCollection<long> tuerkomponenten) => berecht =>
                        tuerkomponenten.Contains(berecht.Aktor.TuerkomponenteId))
                .IfNotEmptyThenWhere(queryParameters.Tueren,
                    (IReadOnlyCollection<long> tueren) => berecht =>
                        berecht.Aktor.Tuerkomponente.TuerId != null &&
                        tueren.Contains(berecht.Aktor.Tuerkomponente.TuerId.Value))
                .IfNotEmptyThenWhere(queryParameters.TuerNrVon, (string tuerNrVon) =>
                    berecht =>
                        berecht.Aktor.Tuerkomponente.Tuer.Tuernummer != null &&
                        berecht.Aktor.Tuerkomponente.Tuer.Tuernummer >= Convert.ToInt32(tuerNrVon))
                .IfNotEmptyThenWhere(queryParameters.TuerNrBis, (string tuerNrBis) =>
                    berecht =>
                        berecht.Aktor.Tuerkomponente.Tuer.Tuernummer != null &&
                        berecht.Aktor.Tuerkomponente.Tuer.Tuernummer <= Convert.ToInt32(tuerNrBis))
                .IfNotEmptyThenWhere(queryParameters.Tuerarten,
                    (IReadOnlyCollection<long> tuerarten) => berecht =>
                        berecht.Aktor.Tuerkomponente.Tuer.TuerartId != null &&
                        tuerarten.Contains(berecht.Aktor.Tuerkomponente.Tuer.TuerartId.Value))
                .IfNotEmptyThenWhere(queryParameters.Tuergruppen,
                    (IReadOnlyCollection<long> tuergruppen) => berecht =>
                        berecht.Aktor.Tuerkomponente.Tuer.TuergruppeId != null &&
                        tuergruppen.Contains(berecht.Aktor.Tuerkomponente.Tuer.TuergruppeId.Value))
                .IfNotEmptyThenWhere(queryParameters.Standorte,
                    (IReadOnlyCollection<long> standorte) => berecht =>
                        berecht.Aktor.Tuerkomponente.Tuer != null &&
                        standorte.Contains(berecht.Aktor.Tuerkomponente.Tuer.StandortId))
                .IsOneOfIfSet(berecht => berecht.GeaendertBenutzerId, queryParameters.Benutzer)
                .LeftJoin(_dbContext.Benutzer, berecht => berecht.GeaendertBenutzerId, benutzerdb => benutzerdb.Id,
                    (berecht, benutzerdb) => new { berecht, benutzerdb })
                .Select(t => new AenderungenWorkerEinzelschliessung
                {
                    Berechtigung = t.berecht,
                    Gruppenbezeichnung =
                        t.berecht.Berechtigungsgruppe != null
                            ? t.berecht.Berechtigungsgruppe.Gruppenbezeichnung
                            : null,
                    Gruppenbausteinbezeichnung = t.berecht.Berechtigungsgruppenbaustein != null
                        ? t.berecht.Berechtigungsgruppenbaustein.Gruppenbausteinbezeichnung
                        : null,
                    SchliessmediumId = t.berecht.Schliessmedium.Id,
                    WhSchliessmediumId = t.berecht.Schliessmedium.WHSchliessmediumId.ToString(),
                    Schliessmediumbezeichnung = t.berecht.Schliessmedium.Person != null
                        ? t.berecht.Schliessmedium.Person.Vorname +
                          " " + t.berecht.Schliessmedium.Person.Nachname
                        : null,
                    Generalschliessmedium = t.berecht.Schliessmedium.General,
                    AktorId = t.berecht.AktorId,
                    TuerkomponenteId = t.berecht.Aktor.Tuerkomponente.Id,
                    Tuerkomponente = t.berecht.Aktor.Tuerkomponente.KomponentenId,
                    TuerkomponenteZusatzkennung = t.berecht.Aktor.Tuerkomponente.Zusatzkennung,
                    TuerkomponenteLanbeNex = t.berecht.Aktor.Tuerkomponente.LanbeNex,
                    TuerkomponenteBauform = t.berecht.Aktor.Tuerkomponente.Bauform,
                    LanbeNexProgrammiergeraet = berechtigungProgrammiergeraetLanbeNexQuery
                        .Where(it => it.transaktion.BerechtigungId == t.berecht.Id)
                        .Select(it => (long?)it.programmiergeraet.LanbeNex)
                        .FirstOrDefault(),
                    TuerId = t.berecht.Aktor.Tuerkomponente.TuerId,
                    Tuername = t.berecht.Aktor.Tuerkomponente.Tuer != null
                        ? t.berecht.Aktor.Tuerkomponente.Tuer.Tuername
                        : null,
                    Standort = t.berecht.Aktor.Tuerkomponente.Tuer != null &&
                               t.berecht.Aktor.Tuerkomponente.Tuer.Standort != null
                        ? t.berecht.Aktor.Tuerkomponente.Tuer.Standort.Bezeichnung
                        : null,
                    Tuerart = t.berecht.Aktor.Tuerkomponente.Tuer != null &&
                              t.berecht.Aktor.Tuerkomponente.Tuer.Tuerart != null
                        ? t.berecht.Aktor.Tuerkomponente.Tuer.Tuerart.Bezeichnung
                        : null,
                    Tuergruppe = t.berecht.Aktor.Tuerkomponente.Tuer != null &&
                                 t.berecht.Aktor.Tuerkomponente.Tuer.Tuergruppe != null
                        ? t.berecht.Aktor.Tuerkomponente.Tuer.Tuergruppe.Bezeichnung
                        : null,
                    AenderungsArt = (BerechtigungsArtEinzelschliessung?)t.berecht.Berechtigungsart,
                    AenderungsArtAlt = t.berecht.BerechtigungsartAlt,
                    Status = (BerechtigungsStatus?)t.berecht.Status,
                    StatusUpdate = t.berecht.Geaendert,
                    Benutzer = t.benutzerdb != null ? t.benutzerdb.NameKurz : null,
                    Angelegt = t.berecht.BerechtigungChange ?? t.berecht.Erstellt,
                    RefId = t.berecht.Id,
                    RefAenderung = t.berecht.Aenderungsnummer,
                    Aufbuchung = t.berecht.Schliessmedium.Aufbuchung
                });

            // The medium filter compares the permission's own SchliessmediumId and applies to both
            // lists.
            if (queryParameters.Schliessmedien.Count > 0)
            {
                gruppenschliessungen =
                    gruppenschliessungen.Where(p => queryParameters.Schliessmedien.Contains(p.Berechtigung
                        .SchliessmediumId));
                einzelschliessungen =
                    einzelschliessungen.Where(p => queryParameters.Schliessmedien.Contains(p.Berechtigung
                        .SchliessmediumId));
            }

            // Only single-locking entries have an actor, so the actor filter applies to that list
            // alone.
            if (queryParameters.Aktoren.Count > 0)
            {
                einzelschliessungen =
                    einzelschliessungen.Where(p => queryParameters.Aktoren.Contains(p.Berechtigung.AktorId));
            }

            // The lower bound compares Berechtigung.Geaendert and is widened by two seconds:
            // 10:00:00 admits 09:59:58. ApiConst.DefaultFeFilterDatum counts as "not set" and
            // applies no bound.
            if (queryParameters.AngelegtVon.HasValue)
            {
                var tempDateStart = queryParameters.AngelegtVon.Value;

                if (tempDateStart != ApiConst.DefaultFeFilterDatum)
                {
                    gruppenschliessungen =
                        gruppenschliessungen.Where(p => p.Berechtigung.Geaendert >=
                                                        tempDateStart.AddSeconds(-2));
                    einzelschliessungen =
                        einzelschliessungen.Where(p => p.Berechtigung.Geaendert >=
                                                       tempDateStart.AddSeconds(-2));
                }
            }

            // The upper bound works the same way, widened by two seconds: 12:00:00 admits
            // 12:00:02.
            if (queryParameters.AngelegtBis.HasValue)
            {
                var tempDateEnd = queryParameters.AngelegtBis.Value;

                if (tempDateEnd != ApiConst.DefaultFeFilterDatum)
                {
                    gruppenschliessungen =
                        gruppenschliessungen.Where(p => p.Berechtigung.Geaendert <=
                                                        tempDateEnd.AddSeconds(2));
                    einzelschliessungen =
                        einzelschliessungen.Where(p => p.Berechtigung.Geaendert <=
                                                       tempDateEnd.AddSeconds(2));
                }
            }

            // With a device filter, only single entries that have a matching device transaction
            // remain. The group list is not narrowed here.
            if (queryParameters.Programmiergeraete.Count > 0)
            {
                einzelschliessungen = einzelschliessungen.Where(i => i.LanbeNexProgrammiergeraet != null);
            }

            // The queries run one after the other because an EF Core DbContext does not allow
            // concurrent operations.
            var gruppenschliessungList = await gruppenschliessungen.ToListAsync();
            var einzelschliessungList = await einzelschliessungen.ToListAsync();

            var result = new List<AenderungDTO>();

            // counter counts every accepted single entry, including those beyond the limit.
            // counterTransaktioren is updated by GetBerechtigungsAenderungenDetails through its
            // ref parameter.
            var counter = 0;
            var counterTransaktioren = 0;

            foreach (var einzelschliessung in einzelschliessungList)
            {
                var item = einzelschliessung.ToAenderungDto();

                // An entry is considered only when GetBerechtigungsAenderungenDetails returns
                // true. That method also receives the group list and the result built so far.
                if (GetBerechtigungsAenderungenDetails(einzelschliessung, item, gruppenschliessungList, result,
                        ref counterTransaktioren))
                {
                    // The status filter is checked again on the DTO status. A non-empty filter
                    // drops any item whose status is not in it.
                    if (queryParameters.TransaktionsStatus.Count <= 0 ||
                        queryParameters.TransaktionsStatus.Contains(item.Status))
                    {
                        // The post-increment counts every match but adds only the first
                        // MaxAenderungen. With a limit of 2 and 5 matches, result holds 2 items
                        // and counter ends at 5.
                        if (counter++ < managerParameters.MaxAenderungen)
                        {
                            // A missing door name is replaced by _depotTranslatedText.
                            item.Tuer ??= _depotTranslatedText;
                            result.Add(item);
                        }
                    }
                }
            }

            // Sums Einzelaenderungen over the items actually added, not over all matches.
            var berechtigungenInfoCount = result.Sum(item => item.Einzelaenderungen);
            // Leaves the remaining capacity for the transaction query: a limit of 100 with 30
            // items added passes 70 on. result.Count never exceeds the limit, so a non-negative
            // limit stays non-negative.
            managerParameters.MaxAenderungen -= result.Count;

            (IReadOnlyList<TransaktionsStatus> transaktionsStatus, var ohneBerechtigungsTransaktionen) =
                queryParameters.TransaktionsStatus.Count <= 0
                    ? GetTransaktionStatusFilter(TransaktionsFilter.AlleOffenOhneBerechtigung, managerParameters.NurOfflineSchliessmedien)
                    : (queryParameters.TransaktionsStatus, true);


            // The transaction query receives the same filters as the permission queries, with Page
            // and PageSize set to 0. A null Standorte is passed as an empty collection. The status
            // pair above comes from GetTransaktionStatusFilter with AlleOffenOhneBerechtigung when
            // no status filter was given. Otherwise it is the caller's list with
            // OhneBerechtigungsTransaktionen set to true.
            var transaktionsParameters = new HistorieListQueryParameters
            {
                Schliessmedien = queryParameters.Schliessmedien,
                Standorte = queryParameters.Standorte ?? [],
                Aktoren = queryParameters.Aktoren,
                Tuerkomponenten = queryParameters.Tuerkomponenten,
                Tueren = queryParameters.Tueren,
                Tuerarten = queryParameters.Tuerarten,
                Tuergruppen = queryParameters.Tuergruppen,
                Benutzer = queryParameters.Benutzer,
                TuerNrVon = queryParameters.TuerNrVon,
                TuerNrBis = queryParameters.TuerNrBis,
                AngelegtVon = queryParameters.AngelegtVon,
                AngelegtBis = queryParameters.AngelegtBis,
                Page = 0,
                PageSize = 0,
                Personen = managerParameters.Personen
            };

            // MaxAenderungen here is the capacity left after the permission entries. NurCount is
            // false so that entries, not only totals, come back.
            var transaktionsManagerParameters = new HistorieListManagerParameters
            {
                TransaktionsStatus = transaktionsStatus,
                OhneBerechtigungsTransaktionen = ohneBerechtigungsTransaktionen,
                Programmiergeraete = queryParameters.Programmiergeraete,
                MaxAenderungen = managerParameters.MaxAenderungen,
                NurCount = false
            };

            // Transaction entries are fetched only after the permission entries are final, because
            // their limit depends on how many permission entries were added.
            var transaktionenResult = await GetTransaktionenAsync(transaktionsManagerParameters,
                transaktionsParameters);

            // The counters and totals from the transaction result are added only when it returned
            // at least one entry.
            if (transaktionenResult.Data.Count > 0)
            {
                result.AddRange(transaktionenResult.Data);
                counter += transaktionenResult.Info.TotalRecordCount;
                counterTransaktioren += transaktionenResult.Info.TotalRecordTransaktionenCount;
                berechtigungenInfoCount += transaktionenResult.Info.TransaktionenCount;
            }

            // Sorting happens after merging, so permission and transaction entries interleave
            // according to SortBy and Sort. The localization from _apiEnvironment is passed to the
            // sort as well.
            var sorted = SortAenderungDto(_apiEnvironment.Loc, queryParameters.SortBy, queryParameters.Sort,
                result).AsReadOnlyList();

            // Sets hold each door component id and medium id once, however many entries refer to
            // them.
            var transaktoreAnzahl = new HashSet<long>();
            var schliessmedienAnzahl = new HashSet<long>();

            foreach (var item in sorted)
            {
                // Entries without a component LanbeNex are not counted as components.
                if (item.TuerkomponenteLanbeNex is { } uid)
                {
                    transaktoreAnzahl.Add(uid);
                }

                // Only media with Aufbuchung true and a SchliessmediumId are counted.
                if (item is { Aufbuchung: true, SchliessmediumId: { } id })
                {
                    schliessmedienAnzahl.Add(id);
                }
            }

            // The values passed, in order, are the sorted list, its length, and the summed
            // Einzelaenderungen. They are followed by the distinct component count, the total
            // match count including entries over the limit, the transaction counter, and the
            // distinct medium count.
            return new AenderungsResult(
                sorted,
                sorted.Count,
                berechtigungenInfoCount,
                transaktoreAnzahl.Count,
                counter,
                counterTransaktioren,
                schliessmedienAnzahl.Count);
        }
    }
}
