using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Worker;
using blueControlAPI.SignalR;
using blueControlAPI.SignalR.Main;
using Microsoft.EntityFrameworkCore;
using blueControlAPI.Interface.DataManager;

namespace blueControlAPI.Worker.Aenderungen
{
  internal sealed partial class AenderungenWorker(IApiEnvironment apiEnvironment)
    : AenderungenWorkerBase(apiEnvironment), IAenderungenWorker
  {
    public async Task<AnzahlAenderungenDTO> GetAnzahlAenderungenAsync(bool includeTransmittedChanges)
    {
      var anzahlAenderungenOffen = await GetAnzahlAenderungenOffenAsync(_apiEnvironment.GetMandant());
      var anzahlAenderungenInBearbeitung = await GetAnzahlAenderungenInBearbeitungAsync(_apiEnvironment.GetMandant(), includeTransmittedChanges);
      var anzahlVnBefehle = await GetAnzahlVnBefehleAsync();

      return new AnzahlAenderungenDTO
      {
        AnzahlAenderungenOffen = anzahlAenderungenOffen,
        AnzahlAenderungenInBearbeitung = anzahlAenderungenInBearbeitung,
        AnzahlVnBefehle = anzahlVnBefehle
      };
    }

    private static async Task<int> CountTransaktionsAenderungenAsync(IQueryable<Transaktion> baseQuery)
    {
      // Historische Transaktionen, deren Historie vom gleichen Benutzer wie deren Datenerzeugung ist, können ignoriert werden
      var angelegteTransaktionenQuery = baseQuery.Where(t => t.Datenerzeugung == t.Historie);
      // erledigte Transaktionen benötigen zusätzlich Berechtigung, um als Änderung gelistet zu werden
      var erledigteTransaktionenQuery = baseQuery.Where(t => t.Datenerzeugung != t.Historie && t.Berechtigung == false);
      int transaktionsAenderungen = await angelegteTransaktionenQuery.CountAsync();
      transaktionsAenderungen += await erledigteTransaktionenQuery.CountAsync();

      return transaktionsAenderungen;
    }

    private async Task<int> GetAnzahlAenderungenOffenAsync(Mandant mandant)
    {
      IQueryable<Transaktion> transaktionenOffenQuery = new GetTransaktionenStatuOffenQuery(_apiEnvironment, _dbContext, mandant: mandant).QueryableData;

      var transaktionsAenderungen = await CountTransaktionsAenderungenAsync(transaktionenOffenQuery);
      var berechtigungsAenderungen = 0;

      var anzahlAenderungenOffen = berechtigungsAenderungen + transaktionsAenderungen;
      return anzahlAenderungenOffen;
    }

    private async Task<int> GetAnzahlAenderungenInBearbeitungAsync(Mandant? mandant, bool includeTransmittedChanges, bool? includeChangesInManualTransit = null)
    {
      IQueryable<Transaktion> transaktionenQuery = new GetTransaktionenStatuInBearbeitungQuery(_apiEnvironment, _dbContext, mandant: mandant, includeFinishedHistory: includeTransmittedChanges).QueryableData;

      // When includeChangesInManualTransit is null, or transmitted changes are included, no filter
      // on SchliessanlageId is applied. True keeps media without a Schliessanlage, and false keeps
      // media with one.
      if (includeTransmittedChanges == false && includeChangesInManualTransit == true)
      {
        transaktionenQuery = transaktionenQuery.Where(i => i.Schliessmedium.SchliessanlageId == null);
      }
      else if (includeTransmittedChanges == false && includeChangesInManualTransit == false)
      {
        transaktionenQuery = transaktionenQuery.Where(i => i.Schliessmedium.SchliessanlageId != null);
      }

      var transaktionsAenderungen = await CountTransaktionsAenderungenAsync(transaktionenQuery);
      var berechtigungsAenderungen = 0;

      var anzahlAenderungen = berechtigungsAenderungen + transaktionsAenderungen;
      return anzahlAenderungen;
    }

    private async Task<int> GetAnzahlVnBefehleAsync()
    {
      // Commands whose ValidUntil equals the current UTC time still count, and the three final
      // states are excluded.
      var now = _apiEnvironment.ResolveService<TimeProvider>().GetUtcNow().UtcDateTime;
      int localVnCount = await _dbContext.VnBefehleGlobal.CountAsync(vb => vb.ValidUntil >= now
          && vb.CommandStatus != VnBefehlStatus.Abgelaufen
          && vb.CommandStatus != VnBefehlStatus.Fehler
          && vb.CommandStatus != VnBefehlStatus.Erfolgreich);
      int globalVnCount = await _dbContext.VnBefehleLocal.CountAsync(vb => vb.ValidUntil >= now
          && vb.CommandStatus != VnBefehlStatus.Abgelaufen
          && vb.CommandStatus != VnBefehlStatus.Fehler
          && vb.CommandStatus != VnBefehlStatus.Erfolgreich);

      return localVnCount + globalVnCount;
    }

    public async Task<AenderungsResult> GetItemsAsync(AenderungDTO.ListManagerParameters managerParameters, AenderungDTO.ListQueryParameters queryParameters)
    {
      // An empty SortBy falls back to Datenerzeugung, while a null SortBy is passed on unchanged.
      var sortBy = queryParameters.SortBy == "" ? "Datenerzeugung" : queryParameters.SortBy;

      var angelegtVon = queryParameters.AngelegtVon;
      var angelegtBis = queryParameters.AngelegtBis;


      #region GetAenderungenAsync

      var schliessmedien = queryParameters.Schliessmedien;
      var nutzer = queryParameters.Benutzer;

      // Scope 1: Transaktionen
      PagedResult<TransaktionDTO> transaktionen;
      IReadOnlyList<TransaktionsStatus> statusFilterList;
      bool statusFilterSonderberechtigungsTransaktionen;
      (statusFilterList, statusFilterSonderberechtigungsTransaktionen) = GetTransaktionStatusFilter(managerParameters.TransaktionsStatus,
        managerParameters.NurOfflineSchliessmedien);

      var tuerFilterAktorIds = new HashSet<long>();
      // Door criteria are turned into Aktor ids. These ids are appended to
      // queryParameters.Aktoren, so the caller's parameter object is changed and the ids also act
      // as an Aktor filter.
      if (queryParameters.Tueren.Count > 0 || !string.IsNullOrWhiteSpace(queryParameters.TuerNrVon) || !string.IsNullOrWhiteSpace(queryParameters.TuerNrBis))
      {
        tuerFilterAktorIds = await _apiEnvironment.ResolveService<ITuerkomponentenManager>().EntityQueryBase
          .IfNotEmptyThenWhere(queryParameters.Tueren, tueren => t => tueren.Contains(t.Id))
          .IfNotEmptyThenWhere(queryParameters.TuerNrVon, tuerNrVon => t => string.Compare(t.TuerNr.ExtractStringPart(), tuerNrVon, StringComparison.Ordinal) >= 0)
          .IfNotEmptyThenWhere(queryParameters.TuerNrBis, tuerNrBis => t => string.Compare(t.TuerNr.ExtractStringPart(), tuerNrBis, StringComparison.Ordinal) <= 0)
          .Join(_dbContext.Aktoren, komponente => komponente.Id, aktor => aktor.TuerkomponenteId, (komponente, aktor) => aktor.Id)
          .ToHashSetAsync();
        queryParameters.Aktoren.AddRange(tuerFilterAktorIds);
      }

      transaktionen = await _apiEnvironment.ResolveService<ITransaktionenManager>().GetItemsAsync(
        page: queryParameters.Page,
        pageSize: queryParameters.PageSize,
        sonderberechtigungsTransaktionen: statusFilterSonderberechtigungsTransaktionen,
        statusFilterList: statusFilterList,
        aktoren: queryParameters.Aktoren,
        tuerkomponenten: queryParameters.Tuerkomponenten,
        tuerarten: queryParameters.Tuerarten,
        tuergruppen: queryParameters.Tuergruppen,
        standorte: queryParameters.Standorte,
        nutzer: nutzer,
        medien: schliessmedien,
        onlyProgRequests: managerParameters.OhneBerechtigungsTransaktionen,
        programmiergeraete: managerParameters.Programmiergeraete,
        personen: queryParameters.Personen,
        sortBy: sortBy,
        sort: queryParameters.Sort,
        angelegtVon: angelegtVon,
        angelegtBis: angelegtBis,
        nurCount: managerParameters.NurCount
      );

      // The open count is the manager's total record count. With NurCount, only this total is
      // returned, and no aggregation is done.
      int anzahlAenderungsDTOs = 0, anzahlAenderungen = 0, anzahlAenderungenOffen = (int)transaktionen.Paging.TotalRecordCount;
      if (managerParameters.NurCount)
      {
        return new AenderungsResult([], 0, 0, 0, anzahlAenderungenOffen, anzahlAenderungenOffen, 0);
      }

      // Transaktionen aggregieren
      var (transaktionAenderungen, transaktionAnzahl, transaktionListe) = await TransaktionenToAenderungDtosAsync(transaktionen.Data, managerParameters.OhneBerechtigungsTransaktionen, managerParameters.Historie, tuerFilterAktorIds);
      anzahlAenderungen += transaktionAenderungen;
      anzahlAenderungsDTOs += transaktionAnzahl;


      // 3. Sortieren
      var response = SortAenderungDto(_apiEnvironment.Loc, sortBy, queryParameters.Sort, transaktionListe);

      // Auf Polling Änderungen begrenzen
      IReadOnlyList<AenderungDTO> responseEffectiveItems;
      // MaxAenderungen is applied after sorting, so it keeps the first entries in sort order. The
      // change count is then recomputed from the kept entries only. Zero or negative values keep
      // everything.
      if (managerParameters.MaxAenderungen > 0)
      {
        responseEffectiveItems = response.Take(managerParameters.MaxAenderungen).AsReadOnlyList();
        // Die Anzahl Änderungen hieraus neu berechnen
        anzahlAenderungen = responseEffectiveItems.Sum(item => item.Einzelaenderungen);
      }
      else
      {
        responseEffectiveItems = response.AsReadOnlyList();
      }

      // Variablen übergeben
      var aenderungsResult = new AenderungsResult(responseEffectiveItems, responseEffectiveItems.Count, anzahlAenderungen, 0, anzahlAenderungsDTOs, anzahlAenderungenOffen, 0);
      #endregion

      return aenderungsResult;
    }

    /// <summary>
    /// Only AlleAbgeschlossenen, AlleOffen and AlleOffenOhneBerechtigung yield statuses, and any
    /// other filter gives an empty list. Offline-only mode drops the four online statuses.
    /// </summary>
    public (IReadOnlyList<TransaktionsStatus>, bool) GetTransaktionStatusFilter(TransaktionsFilter filter, bool nurOfflineSchliessmedien)
    {
      // The Sonderberechtigung flag is set only for AlleOffenOhneBerechtigung.
      var sonderberechtigungsTransaktionen = filter == TransaktionsFilter.AlleOffenOhneBerechtigung;

      IReadOnlyList<TransaktionsStatus> statusFilterList = filter switch
      {
        TransaktionsFilter.AlleAbgeschlossenen => [TransaktionsStatus.Abgeschlossen],
        TransaktionsFilter.AlleOffen or TransaktionsFilter.AlleOffenOhneBerechtigung => nurOfflineSchliessmedien
          ? [
              TransaktionsStatus.Abgeschlossenfehlerhaft,
              TransaktionsStatus.ImPgWiederholung,
              TransaktionsStatus.PgFehler,
              TransaktionsStatus.ImPg,
              TransaktionsStatus.Offen
            ]
          : [
              TransaktionsStatus.Abgeschlossenfehlerhaft,
              TransaktionsStatus.ImPgWiederholung,
              TransaktionsStatus.PgFehler,
              TransaktionsStatus.ImPg,
              TransaktionsStatus.Offen,
              TransaktionsStatus.OnlineInUebertragung,
              TransaktionsStatus.OnlineUebertragungAbgeschlossen,
              TransaktionsStatus.OnlineDatenKorrupt,
              TransaktionsStatus.OnlineFehler
            ],
        _ => [],
      };

      return (statusFilterList, sonderberechtigungsTransaktionen);
    }

    public async Task<AenderungsResult> GetTransaktionenAsync(AenderungDTO.HistorieListManagerParameters managerParameters, AenderungDTO.HistorieListQueryParameters queryParameters)
    {
      queryParameters.Personen ??= [];
      // The default sort of Angelegt descending applies only when SortBy is empty. An explicit
      // SortBy keeps the caller's direction.
      if (queryParameters.SortBy == "")
      {
        queryParameters.SortBy = "Angelegt";
        queryParameters.Sort = SortType.DESC;
      }

      var tuerFilterAktorIds = new HashSet<long>();
      if (queryParameters.Tueren.Count > 0 || !string.IsNullOrWhiteSpace(queryParameters.TuerNrVon) || !string.IsNullOrWhiteSpace(queryParameters.TuerNrBis))
      {
        tuerFilterAktorIds = await _apiEnvironment.ResolveService<ITuerkomponentenManager>().EntityQueryBase
          .IfNotEmptyThenWhere(queryParameters.Tueren, tueren => t => tueren.Contains(t.Id))
          .IfNotEmptyThenWhere(queryParameters.TuerNrVon, tuerNrVon => t => string.Compare(t.TuerNr.ExtractStringPart(), tuerNrVon, StringComparison.Ordinal) >= 0)
          .IfNotEmptyThenWhere(queryParameters.TuerNrBis, tuerNrBis => t => string.Compare(t.TuerNr.ExtractStringPart(), tuerNrBis, StringComparison.Ordinal) <= 0)
          .Join(_dbContext.Aktoren, komponente => komponente.Id, aktor => aktor.TuerkomponenteId, (komponente, aktor) => aktor.Id)
          .ToHashSetAsync();
        queryParameters.Aktoren.AddRange(tuerFilterAktorIds);
      }

      var transaktionen = await _apiEnvironment.ResolveService<ITransaktionenManager>().GetItemsAsync(
        queryParameters.Page,
        queryParameters.PageSize,
        new List<long>(),
        queryParameters.Aktoren,
        queryParameters.Tuerkomponenten,
        new List<long>(),
        queryParameters.Standorte,
        queryParameters.Benutzer,
        queryParameters.Schliessmedien,
        managerParameters.TransaktionsStatus,
        managerParameters.OhneBerechtigungsTransaktionen,
        managerParameters.Programmiergeraete,
        queryParameters.Personen,
        "",
        "",
        "",
        SortType.ASC,
        queryParameters.AngelegtVon,
        queryParameters.AngelegtBis,
        managerParameters.NurCount);

      var anzahlTransaktionen = (int)transaktionen.Paging.TotalRecordCount;
      // With NurCount, the total transaction count is returned in both count slots, and no items
      // are built.
      if (managerParameters.NurCount)
      {
        return new AenderungsResult([], 0, 0, 0, anzahlTransaktionen, anzahlTransaktionen, 0);
      }

      var (anzahlAenderungen, anzahlAenderungsDTOs, aenderungen) = await TransaktionenToAenderungDtosAsync(transaktionen.Data, managerParameters.OhneBerechtigungsTransaktionen, managerParameters.Historie, tuerFilterAktorIds);
      var anzahlAenderungsListe = aenderungen.Count;

      var response = SortAenderungDto(_apiEnvironment.Loc, queryParameters.SortBy, queryParameters.Sort, aenderungen);

      IReadOnlyList<AenderungDTO> responseEffectiveItems;
      // The cap is applied after sorting, and the change count covers only the kept entries.
      if (managerParameters.MaxAenderungen > 0)
      {
        responseEffectiveItems = response.Take(managerParameters.MaxAenderungen).AsReadOnlyList();
        anzahlAenderungen = responseEffectiveItems.Sum(item => item.Einzelaenderungen);
      }
      else
      {
        responseEffectiveItems = response.AsReadOnlyList();
      }

      return new AenderungsResult(responseEffectiveItems, responseEffectiveItems.Count, anzahlAenderungen, 0, anzahlAenderungsListe, anzahlAenderungsDTOs, 0);
    }

    private async Task<(int anzahlAenderungen, int anzahlAenderungsDTOs, List<AenderungDTO> aenderungen)> TransaktionenToAenderungDtosAsync(
      List<TransaktionDTO> transaktionen, bool ohneBerechtigungsTransaktionen, bool historie, HashSet<long> tuerFilterAktorIds)
    {
      var aenderungen = new List<AenderungDTO>();
      var arbeitsbereiche = _apiEnvironment.GetUserPrincipal().GetArbeitsbereichIdsAsList();
      var standardView = _apiEnvironment.GetAnlage().StandardView;
      DateTime? referenceDateTime = null;
      // The reference date is set only when both FirstDate and LastDate of the bookkeeping are
      // present, and FirstDate is used.
      if (standardView?.Bookkeeping is { FirstDate: not null, LastDate: not null })
      {
        referenceDateTime = standardView.Bookkeeping.FirstDate;
      }
      var anlageId = _apiEnvironment.GetAnlage().Id;

      // One row per Initiale, with the smallest Benutzername and the earliest Datenerzeugung. This
      // feeds the Einzelschliessungen lookup by Initiale.
      var transaktionsTmpList = transaktionen.GroupBy(t => t.Initiale)
        .Select(e => new TransaktionDTO { Initiale = e.Key, Benutzername = e.Min(c => c.Benutzername), Datenerzeugung = e.Min(c => c.Datenerzeugung) })
        .ToList();
      var einzelschliessungenTmpList = await _dbContext.Einzelschliessungen.TransaktionInitiale(transaktionsTmpList.Select(e => e.Initiale)).ToTransaktionDtoAsync();
      Dictionary<long, TransaktionBerechtigungsInfoDTO> transaktionBerechtigungsInfoDictionary = await GetTransaktionsInfoDictionaryAsync(transaktionen);


      foreach (var item in transaktionen)
      {
        // KOMPONENTE
        var komponenteLink = item.Aktor == null
          ? ""
          : (_apiEnvironment.UserHasPermission(anlageId, BerechtigungsobjektId.Tuerkomponenten, BerechtigungsBerechtigungDTO.Mutieren)
              ? $"/Tuerkomponenten/InboxDetail/{item.Aktor.Tuerkomponente!.Id}"
              : $"/Tuerkomponenten/InboxDetailAnzeigen/{item.Aktor.Tuerkomponente!.Id}");

        // ANG. STANDORT
        var standortLink = item.TaStandortId == null
          ? ""
          : (_apiEnvironment.UserHasPermission(anlageId, BerechtigungsobjektId.Standorte, BerechtigungsBerechtigungDTO.Mutieren)
              ? $"/Standorte/Detail/{item.TaStandortId}"
              : $"/Standorte/DetailAnzeigen/{item.TaStandortId}");

        // TUERGRUPPE
        var tuergruppeLink = item.Tuergruppe == null
          ? ""
          : (_apiEnvironment.UserHasPermission(anlageId, BerechtigungsobjektId.Tuergruppen, BerechtigungsBerechtigungDTO.Mutieren)
              ? $"/Tuergruppen/Detail/{item.Tuergruppe.Id}"
              : $"/Tuergruppen/DetailAnzeigen/{item.Tuergruppe.Id}");

        if (item.IstSonderberechtigung || item.Berechtigung)
        {
          // Filter für verknüpfte Berechtigungsanfragen
          if (transaktionBerechtigungsInfoDictionary.TryGetValue(item.Id, out var transaktionsBerechtigungsInfo))
          {
            // Linked Berechtigungen count as done unless the linked status is Offen, ImPg or
            // ImPgWiederholung. Without linked info they always count as open.
            item.Erledigt = transaktionsBerechtigungsInfo.Status != TransaktionsStatus.Offen && transaktionsBerechtigungsInfo.Status != TransaktionsStatus.ImPg && transaktionsBerechtigungsInfo.Status != TransaktionsStatus.ImPgWiederholung;
            if (ohneBerechtigungsTransaktionen == true)
            {
              if (transaktionsBerechtigungsInfo.BerechtigungsAnfrageOK != true)
              {
                continue;
              }
            }

            // Linked Berechtigungen outside the user's Arbeitsbereiche are skipped.
            if (!arbeitsbereiche.Contains(transaktionsBerechtigungsInfo.ArbeitsbereichsId))
            {
              continue;
            }
          }
          else
          {
            item.Erledigt = false;
          }

          // Alle Transaktionen mit "ist Sonderberechtigung" werden hier ignoriert.
          // Einzelschliessungen gibt es jetzt nicht mehr. Einzige Einzelschliessung, die
          // Einbaukomponenten bekommen, wird über ein anderes Attribut identifiziert.
          // Transaktionen als Berechtigungen müssen wegen Berechtigungsbuchung in History als solche zählen.
        }
        else
        {
          // Filter für verknüpfte Berechtigungsanfragen
          if (ohneBerechtigungsTransaktionen == true)
          {
            continue;
          }

          item.Erledigt = item.Status == TransaktionsStatus.Abgeschlossen;
        }

        // 1. Änderungen zählen
        int einzelaenderungen = 0;

        // Only an Aktor whose Tuerkomponente is explicitly not an Einbaukomponente uses the four
        // counters. A null Aktor, a null Tuerkomponente or an Einbaukomponente falls through to
        // parsing Daten.
        if (item.Aktor?.Tuerkomponente?.Einbaukomponente == false)
        {
          einzelaenderungen += item.AnzahlFreigaben;
          einzelaenderungen += item.AnzahlSperren;
          einzelaenderungen += item.AnzahlDauerauf;
          einzelaenderungen += item.AnzahlPruefen;
        }
        else
        {
          string daten = item.Daten;
          if (!string.IsNullOrEmpty(daten))
          {
            // Daten is split on '|', and each segment starting with "dg=", "di=" or "eac=" counts
            // as one change. For example, "dg=..|di=..|x=.." gives 2, and empty or null Daten
            // gives 0.
            foreach (var ds in daten.Split('|'))
            {
              if (ds.StartsWith("dg="))
              {
                einzelaenderungen += 1;
              }
              else if (ds.StartsWith("di="))
              {
                einzelaenderungen += 1;
              }
              else if (ds.StartsWith("eac="))
              {
                einzelaenderungen += 1;
              }
            }
          }
        }

        // Transaktionen müssen im EZL angelegt werden. Beim Löschen größerer Datenmengen
        // kann das außerhalb  des PGs und außerhalb der Lesezeit geschehen, daher muessen
        // wir filtern
        if (einzelaenderungen > 0)
        {
          AenderungDTO aenderung;
          if (item.IstSonderberechtigung || item.Berechtigung)
          {
            // A Berechtigung or Sonderberechtigung is listed only if a later Einzelschliessung
            // exists for its Initiale, or a non-entity one with the same Datenerzeugung exists, or
            // the preloaded list holds one. Otherwise it is dropped.
            var eintragen = _dbContext.Einzelschliessungen.Any(e => e.Datenerzeugung > item.Datenerzeugung && e.Transaktion!.Initiale == item.Initiale);
            var berechtigungen = _dbContext.Einzelschliessungen.Count(e => e.Datenerzeugung == item.Datenerzeugung && e.Transaktion!.Initiale == item.Initiale && e.IsEntity == false);
            if (eintragen || berechtigungen > 0 || einzelschliessungenTmpList.Count(e => e.Initiale == item.Initiale) > 0)
            {
              aenderung = await item.ToAenderungDtoAsync(_dbContext, historie, _apiEnvironment, tuerkomponenteLink: komponenteLink, standortLink: standortLink, tuergruppeLink: tuergruppeLink, referenceDateTime: referenceDateTime);
            }
            else
            {
              continue;
            }
          }
          else
          {
            aenderung = await item.ToAenderungDtoAsync(_dbContext, historie, _apiEnvironment, tuerkomponenteLink: komponenteLink, standortLink: standortLink, tuergruppeLink: tuergruppeLink, referenceDateTime: referenceDateTime);
          }
          aenderung.alterStandort = null;
          // The old site name is resolved only for entries with more than one change. For a
          // Freigabe it is looked up through NeuerStandort and for a Sperre through AlterStandort.
          if (einzelaenderungen > 1)
          {
            if (aenderung.Typ == AenderungsTyp.Freigabe && aenderung.NeuerStandort?.Id != null)
            {
              aenderung.alterStandort = _dbContext.Aktoren.FirstOrDefault(a => a.Id == aenderung.NeuerStandort.Id)?.StandortName;
            }
            else if (aenderung.Typ == AenderungsTyp.Sperre && aenderung.AlterStandort?.Id != null)
            {
              aenderung.alterStandort = _dbContext.Aktoren.FirstOrDefault(a => a.Id == aenderung.AlterStandort.Id)?.StandortName;
            }
          }

          // An empty door filter means no filtering, and entries without an Aktor are always kept.
          // Otherwise only Aktoren resolved from the door filter pass.
          if (tuerFilterAktorIds.Count == 0 || aenderung.Aktor == null || tuerFilterAktorIds.Contains(aenderung.Aktor.Id))
          {
            // Einzelaenderungen is the number of Einzelschliessungen with the same Initiale plus
            // the count from this transaction. For example, 2 matching Einzelschliessungen and 3
            // counted changes give 5.
            aenderung.Einzelaenderungen = einzelschliessungenTmpList.Count(e => e.Initiale == aenderung.Initiale);
            aenderung.Einzelaenderungen += einzelaenderungen;
            aenderungen.Add(aenderung);
          }
        }
      }

      // Transport ist Pflicht
      if (anlageId == 0)
      {
        var einzelschliessungenList = einzelschliessungenTmpList
          .Where(e => aenderungen.All(a => a.Initiale != e.Initiale))
          .ToList();

        foreach (var einzelschliessungTmp in einzelschliessungenList)
        {
          AenderungDTO aenderung;

          var eintragen = _dbContext.Einzelschliessungen.Any(e => e.Datenerzeugung > einzelschliessungTmp.Datenerzeugung && e.Transaktion!.Initiale == einzelschliessungTmp.Initiale);
          var berechtigungen = _dbContext.Einzelschliessungen.Count(e => e.Datenerzeugung == einzelschliessungTmp.Datenerzeugung && e.Transaktion!.Initiale == einzelschliessungTmp.Initiale && e.IsEntity == false);
          if (eintragen || berechtigungen > 0)
          {
            var einzelschliessung = await _dbContext.Einzelschliessungen
              .Include(a => a.Aktor)
              .Include(a => a.Benutzer)
              .FirstOrDefaultAsync(e => e.Id == einzelschliessungTmp.Id);
            if (einzelschliessung != null)
            {
              aenderung = einzelschliessung.ToAenderungDto(historie);
            }
            else
            {
              continue;
            }
          }
          else
          {
            continue;
          }

          aenderung.alterStandort = null;
          if (einzelschliessungTmp.Geraet && aenderung.Typ == AenderungsTyp.Freigabe && aenderung.NeuerStandort?.Id != null)
          {
            aenderung.alterStandort = _dbContext.Aktoren.FirstOrDefault(a => a.Id == aenderung.NeuerStandort.Id)?.StandortName;
          }

          aenderung.Einzelaenderungen = 1;
          aenderungen.Add(aenderung);
        }
      }

      // Both totals are taken before the merge below, so they still count every entry, not only
      // one entry per Initiale.
      var anzahlAenderungen = aenderungen.Sum(a => a.Einzelaenderungen);
      var anzahlAenderungsDTOs = aenderungen.Sum(a => a.Transaktionen);

      Dictionary<string, AenderungDTO> changesPerInitiale = new();
      foreach (var aenderungTmp in aenderungen)
      {
        // Changes are merged on the part of Initiale before the first '|'. The entry with the
        // newest Datenerzeugung is kept and carries the summed Einzelaenderungen. For example,
        // "A|1" (older, 2 changes) and "A|2" (newer, 3 changes) become one entry "A|2" with 5.
        var initiale = aenderungTmp.Initiale.Split('|')[0];
        if (changesPerInitiale.TryGetValue(initiale, out AenderungDTO? aenderung))
        {
          if (aenderung.Datenerzeugung < aenderungTmp.Datenerzeugung)
          {
            aenderungTmp.Einzelaenderungen += aenderung.Einzelaenderungen;
            changesPerInitiale[initiale] = aenderungTmp;
          }
          else
          {
            aenderung.Einzelaenderungen += aenderungTmp.Einzelaenderungen;
          }
        }
        else
        {
          changesPerInitiale.Add(initiale, aenderungTmp);
        }
      }

      var transaktionListe = changesPerInitiale.Values.ToList();

      return (anzahlAenderungen, anzahlAenderungsDTOs, transaktionListe);
    }

    public async Task SendTransactionStatusChangedAsync()
    {
      // The global message, built without a Mandant, also sets the pre-cache counter and is reused
      // for connections without a Mandant.
      var globalTransactionStatusMessage = await GetTransactionStatusMessageAsync(null);
      _apiEnvironment.ResolveService<IPreCacheCounterManager>().SetPreCacheCounter(FeldsteuerungObjektId.Aenderung, globalTransactionStatusMessage.CountOpen, _apiEnvironment.GetUserPrincipal());

      var mainMessageBroker = _apiEnvironment.ResolveService<MainMessageBroker>();
      var mandantenManager = _apiEnvironment.ResolveService<IMandantenManager>();
      var connectionTuples = await mainMessageBroker.GetConnectionsByAnlageAndPermissionAsync(_apiEnvironment.GetAnlage().Id, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AenderungenAnzeigen);

      // Each Mandant gets its own counts. Connections whose Mandant id no longer resolves receive
      // no message.
      var connectionsByMandant = connectionTuples.GroupBy(t => t.MandantId);
      foreach (var connections in connectionsByMandant)
      {
        TransactionStatusMessage transactionStatusMessage;
        if (connections.Key.HasValue)
        {
          var mandant = await mandantenManager.GetByIdAsync(connections.Key!.GetValueOrDefault());
          if (mandant == null)
          {
            continue;
          }
          transactionStatusMessage = await GetTransactionStatusMessageAsync(mandant);
        }
        else
        {
          transactionStatusMessage = globalTransactionStatusMessage;
        }
        await mainMessageBroker.SendTransactionStatusChangedAsync(connections.Select(t => t.ConnectionToken), transactionStatusMessage);
      }
    }

    public async Task<TransactionStatusMessage> GetTransactionStatusMessageAsync(Mandant? mandant)
    {
      var anzahlAenderungenOffen = (long)await GetAnzahlAenderungenOffenAsync(mandant);
      // Manual transit means the medium has no Schliessanlage, so these two calls split the
      // pending changes by that field.
      var anzahlAenderungenInBearbeitung = (long)await GetAnzahlAenderungenInBearbeitungAsync(mandant, includeTransmittedChanges: false, includeChangesInManualTransit: true);
      var anzahlAenderungenAbgeschlossenWartet = (long)await GetAnzahlAenderungenInBearbeitungAsync(mandant, includeTransmittedChanges: false, includeChangesInManualTransit: false);

      return new TransactionStatusMessage(anzahlAenderungenOffen, anzahlAenderungenInBearbeitung, anzahlAenderungenAbgeschlossenWartet);
    }

    public async Task<AenderungDashboardDTO> GetDashboardDtoAsync(
     int maxAenderungen,
     List<long>? schliessmedien,
     List<long>? standorte,
     List<long>? aktoren,
     List<long>? tuerkomponenten,
     List<long>? tueren,
     List<long>? tuerarten,
     List<long>? tuergruppen,
     List<long>? benutzer,
     string tuerNrVon = "",
     string tuerNrBis = "",
     string sortBy = "",
     SortType sort = SortType.ASC,
     DateTime? angelegtVon = null,
     DateTime? angelegtBis = null
     )
    {
      List<DashboardSubDTO> standortList = [], tuergruppenList = [];
      var dashboardDto = new AenderungDashboardDTO();


      var queryParameters = new AenderungDTO.ListQueryParameters
      {
        Schliessmedien = schliessmedien ?? [],
        Standorte = standorte ?? [],
        Aktoren = aktoren ?? [],
        Tuerkomponenten = tuerkomponenten,
        Tueren = tueren,
        Tuerarten = tuerarten,
        Tuergruppen = tuergruppen,
        Benutzer = benutzer ?? [],
        TuerNrVon = tuerNrVon,
        TuerNrBis = tuerNrBis,
        SortBy = sortBy,
        Sort = sort,
        AngelegtVon = angelegtVon,
        AngelegtBis = angelegtBis,
      };
      var managerParameters = new AenderungDTO.ListManagerParameters
      {
        MaxAenderungen = maxAenderungen,
        NurOfflineSchliessmedien = false,
      };

      // NurOfflineSchliessmedien is false, so the dashboard includes online statuses. The figures
      // cover only the entries kept by maxAenderungen.
      var aenderungsResult = await GetItemsAsync(managerParameters, queryParameters);

      foreach (AenderungDTO item in aenderungsResult.Data)
      {
        // count offline or online changes
        var isOnline = item.Aufbuchung;
        var isChange = false;

        // only count Aenderungen and Einzelaenderungen, exclude Parameteraenderungen

        if (item.Typ is (< AenderungsTyp.Parameteraenderung or AenderungsTyp.BerechtigungenIdentmedium))
        {
          isChange = true;
          if (isOnline)
          {
            dashboardDto.Aenderungen.Online++;
          }
          else
          {
            dashboardDto.Aenderungen.Offline++;
          }
        }
        // count rest as parameter changes
        else
        {
          if (isOnline)
          {
            dashboardDto.Parameter.Online++;
          }
          else
          {
            dashboardDto.Parameter.Offline++;
          }
        }

        // build lists for standorte and tuergruppen
        UpdateInsertDashboardSubList(item.Standort, isChange, isOnline, standortList);
        UpdateInsertDashboardSubList(item.Tuergruppe, isChange, isOnline, tuergruppenList);
      }

      dashboardDto.Gesamt = aenderungsResult.Info.TotalRecordCount;
      dashboardDto.OnlineSchliessmedien = aenderungsResult.Info.OnlineSchliessmedien;
      dashboardDto.Tuerkomponenten = aenderungsResult.Info.KomponentenCount;
      // Titles are sorted with a comparer that treats null and whitespace alike.
      dashboardDto.Standorte = standortList.OrderBy(e => e.Title, new NullEqualsWhitespaceStringComparer()).ToList();
      dashboardDto.Tuergruppen = tuergruppenList.OrderBy(e => e.Title, new NullEqualsWhitespaceStringComparer()).ToList();

      return dashboardDto;
    }
  }
}
