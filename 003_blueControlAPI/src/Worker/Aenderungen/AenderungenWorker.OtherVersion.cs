// Other version, moved aside from AenderungenWorker.cs (left out of the build): the older versions of GetItemsAsync, TransaktionenToAenderungDtosAsync and the count helpers; the current ones are in AenderungenWorker.GetItems/.ListItems.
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
  {

    /// <summary>
    /// Loads one page of transactions through the transactions manager, turns them into change
    /// entries, sorts them and optionally caps how many are returned. With NurCount set, it stops
    /// right after the query and reports only the open total.
    /// </summary>
    public async Task<AenderungsResult> GetItemsAsync(AenderungDTO.ListManagerParameters managerParameters, AenderungDTO.ListQueryParameters queryParameters)
    {
      // Only an exact empty string selects the default sort column; a null or blank SortBy is
      // passed on unchanged.
      var sortBy = queryParameters.SortBy == "" ? "Datenerzeugung" : queryParameters.SortBy;

      var angelegtVon = queryParameters.AngelegtVon;
      var angelegtBis = queryParameters.AngelegtBis;


      #region GetAenderungenAsync

      var schliessmedien = queryParameters.Schliessmedien;
      var nutzer = queryParameters.Benutzer;

      // Scope 1: Transaktionen
      PagedResult<TransaktionDTO> transaktionen;
      // Both filter values come from the requested status and the offline-only flag, and both go
      // into the manager query below.
      IReadOnlyList<TransaktionsStatus> statusFilterList;
      bool statusFilterSonderberechtigungsTransaktionen;
      (statusFilterList, statusFilterSonderberechtigungsTransaktionen) = GetTransaktionStatusFilter(managerParameters.TransaktionsStatus,
        managerParameters.NurOfflineSchliessmedien);

      // This set stays empty when no door filter is given, and later an empty set means no actor
      // filter is applied to the built entries.
      var tuerFilterAktorIds = new HashSet<long>();
      if (queryParameters.Tueren.Count > 0 || !string.IsNullOrWhiteSpace(queryParameters.TuerNrVon) || !string.IsNullOrWhiteSpace(queryParameters.TuerNrBis))
      {
        // Narrows the door components by the id list and by an ordinal range on the string part of
        // TuerNr, then joins to Aktoren to collect the ids of the actors on those components.
        tuerFilterAktorIds = await _apiEnvironment.ResolveService<ITuerkomponentenManager>().EntityQueryBase
          .IfNotEmptyThenWhere(queryParameters.Tueren, tueren => t => tueren.Contains(t.Id))
          .IfNotEmptyThenWhere(queryParameters.TuerNrVon, tuerNrVon => t => string.Compare(t.TuerNr.ExtractStringPart(), tuerNrVon, StringComparison.Ordinal) >= 0)
          .IfNotEmptyThenWhere(queryParameters.TuerNrBis, tuerNrBis => t => string.Compare(t.TuerNr.ExtractStringPart(), tuerNrBis, StringComparison.Ordinal) <= 0)
          .Join(_dbContext.Aktoren, komponente => komponente.Id, aktor => aktor.TuerkomponenteId, (komponente, aktor) => aktor.Id)
          .ToHashSetAsync();
        // The actor ids are appended to the caller's query object, which therefore carries them
        // afterwards; ids already present are added again.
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

      // The query's total record count is cast to int and reported as the open count, whether or
      // not NurCount is set.
      int anzahlAenderungsDTOs = 0, anzahlAenderungen = 0, anzahlAenderungenOffen = (int)transaktionen.Paging.TotalRecordCount;
      if (managerParameters.NurCount)
      {
        // For a count-only result the list is empty and every count is zero except the open total,
        // which is given twice.
        return new AenderungsResult([], 0, 0, 0, anzahlAenderungenOffen, anzahlAenderungenOffen, 0);
      }

      // Transaktionen aggregieren
      var (transaktionAenderungen, transaktionAnzahl, transaktionListe) = await TransaktionenToAenderungDtosAsync(transaktionen.Data, managerParameters.OhneBerechtigungsTransaktionen, managerParameters.Historie, tuerFilterAktorIds);
      // The tuple is deconstructed by position: its first element is the sum of Einzelaenderungen
      // and its second the sum of Transaktionen over the built entries.
      anzahlAenderungen += transaktionAenderungen;
      anzahlAenderungsDTOs += transaktionAnzahl;


      // 3. Sortieren
      var response = SortAenderungDto(_apiEnvironment.Loc, sortBy, queryParameters.Sort, transaktionListe);

      // Auf Polling Änderungen begrenzen
      IReadOnlyList<AenderungDTO> responseEffectiveItems;
      // A cap of zero or less keeps every sorted entry.
      if (managerParameters.MaxAenderungen > 0)
      {
        // The change count is recalculated from the kept entries only; for example, a cap of 2
        // over entries with 3, 1 and 5 changes gives 4. The DTO count is not recalculated.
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
    /// Filters the transactions by permission state, working area and door actors, counts the
    /// single changes in each, and converts each kept one to an AenderungDTO. For plant id 0 it
    /// also adds single locks that have no matching entry, and finally it merges the entries per
    /// initial prefix.
    /// </summary>
    private async Task<(int anzahlAenderungen, int anzahlAenderungsDTOs, List<AenderungDTO> aenderungen)> TransaktionenToAenderungDtosAsync(
      List<TransaktionDTO> transaktionen, bool ohneBerechtigungsTransaktionen, bool historie, HashSet<long> tuerFilterAktorIds)
    {
      var aenderungen = new List<AenderungDTO>();
      var arbeitsbereiche = _apiEnvironment.GetUserPrincipal().GetArbeitsbereichIdsAsList();
      var standardView = _apiEnvironment.GetAnlage().StandardView;
      DateTime? referenceDateTime = null;
      // The reference date is the bookkeeping FirstDate, and only when both FirstDate and LastDate
      // are set; otherwise it stays null.
      if (standardView?.Bookkeeping is { FirstDate: not null, LastDate: not null })
      {
        referenceDateTime = standardView.Bookkeeping.FirstDate;
      }
      var anlageId = _apiEnvironment.GetAnlage().Id;

      // Builds one placeholder per distinct Initiale; only the initials are used by the next
      // query.
      var transaktionsTmpList = transaktionen.GroupBy(t => t.Initiale)
        .Select(e => new TransaktionDTO { Initiale = e.Key, Benutzername = e.Min(c => c.Benutzername), Datenerzeugung = e.Min(c => c.Datenerzeugung) })
        .ToList();
      // Single locks for all initials on this page are loaded once and reused by the counts below.
      var einzelschliessungenTmpList = await _dbContext.Einzelschliessungen.TransaktionInitiale(transaktionsTmpList.Select(e => e.Initiale)).ToTransaktionDtoAsync();
      Dictionary<long, TransaktionBerechtigungsInfoDTO> transaktionBerechtigungsInfoDictionary = await GetTransaktionsInfoDictionaryAsync(transaktionen);


      // Each link points to the editable detail page when the user may change that kind of object,
      // and to the read-only page otherwise; an absent object gives an empty link.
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
            // A linked request counts as done unless its status is Offen, ImPg or
            // ImPgWiederholung; the transaction's own status is not used here.
            item.Erledigt = transaktionsBerechtigungsInfo.Status != TransaktionsStatus.Offen && transaktionsBerechtigungsInfo.Status != TransaktionsStatus.ImPg && transaktionsBerechtigungsInfo.Status != TransaktionsStatus.ImPgWiederholung;
            if (ohneBerechtigungsTransaktionen == true)
            {
              // A null BerechtigungsAnfrageOK is treated like false, so the transaction is
              // skipped.
              if (transaktionsBerechtigungsInfo.BerechtigungsAnfrageOK != true)
              {
                continue;
              }
            }

            // Transactions whose linked request lies outside the user's working areas are dropped.
            if (!arbeitsbereiche.Contains(transaktionsBerechtigungsInfo.ArbeitsbereichsId))
            {
              continue;
            }
          }
          else
          {
            // Without linked info the entry is never marked done, and it passes without a
            // working-area check.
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
            // With this flag set, only permission and special-permission transactions go on.
            continue;
          }

          item.Erledigt = item.Status == TransaktionsStatus.Abgeschlossen;
        }

        // 1. Änderungen zählen
        int einzelaenderungen = 0;

        // The four counters are summed only when the component is known and not built-in. A
        // built-in component, or a missing actor or component, falls through to parsing Daten.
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
            // Each '|'-separated segment starting with dg=, di= or eac= counts once; for example,
            // "dg=1|x=2|eac=3" gives 2.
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
            // Each of these two lines runs its own synchronous database query for every such
            // transaction.
            var eintragen = _dbContext.Einzelschliessungen.Any(e => e.Datenerzeugung > item.Datenerzeugung && e.Transaktion!.Initiale == item.Initiale);
            var berechtigungen = _dbContext.Einzelschliessungen.Count(e => e.Datenerzeugung == item.Datenerzeugung && e.Transaktion!.Initiale == item.Initiale && e.IsEntity == false);
            // A permission transaction is kept only if a later single lock with the same initial
            // exists, or a non-entity one with the same creation time exists, or the preloaded
            // list holds one with that initial.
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
          // alterStandort is a separate member from AlterStandort; it is cleared first so that
          // only the cases below set it.
          aenderung.alterStandort = null;
          // For a Freigabe the code looks up the actor whose id equals NeuerStandort.Id, for a
          // Sperre the one matching AlterStandort.Id, and takes its StandortName; this runs only
          // for more than one change.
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

          // Entries without an actor always pass. An empty set, whether no door filter was given
          // or the filter matched no actor, lets every entry pass.
          if (tuerFilterAktorIds.Count == 0 || aenderung.Aktor == null || tuerFilterAktorIds.Contains(aenderung.Aktor.Id))
          {
            // The total per entry is the preloaded single locks with the same initial plus the
            // counted changes; for example, 2 locks and 3 changes give 5.
            aenderung.Einzelaenderungen = einzelschliessungenTmpList.Count(e => e.Initiale == aenderung.Initiale);
            aenderung.Einzelaenderungen += einzelaenderungen;
            aenderungen.Add(aenderung);
          }
        }
      }

      // Transport ist Pflicht
      if (anlageId == 0)
      {
        // Keeps only single locks whose initial appears in no built entry. The list is fixed
        // before the loop, so two locks with one initial can both be added here; they are merged
        // later.
        var einzelschliessungenList = einzelschliessungenTmpList
          .Where(e => aenderungen.All(a => a.Initiale != e.Initiale))
          .ToList();

        foreach (var einzelschliessungTmp in einzelschliessungenList)
        {
          AenderungDTO aenderung;

          var eintragen = _dbContext.Einzelschliessungen.Any(e => e.Datenerzeugung > einzelschliessungTmp.Datenerzeugung && e.Transaktion!.Initiale == einzelschliessungTmp.Initiale);
          var berechtigungen = _dbContext.Einzelschliessungen.Count(e => e.Datenerzeugung == einzelschliessungTmp.Datenerzeugung && e.Transaktion!.Initiale == einzelschliessungTmp.Initiale && e.IsEntity == false);
          // This is the same existence test as for permission transactions, minus the
          // preloaded-list clause, which every item here would meet.
          if (eintragen || berechtigungen > 0)
          {
            // The row is loaded again with Aktor and Benutzer included, and a row no longer found
            // is skipped.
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
          // Here the old location is set only for a device with a Freigabe.
          if (einzelschliessungTmp.Geraet && aenderung.Typ == AenderungsTyp.Freigabe && aenderung.NeuerStandort?.Id != null)
          {
            aenderung.alterStandort = _dbContext.Aktoren.FirstOrDefault(a => a.Id == aenderung.NeuerStandort.Id)?.StandortName;
          }

          // Each added single lock counts as exactly one change.
          aenderung.Einzelaenderungen = 1;
          aenderungen.Add(aenderung);
        }
      }

      // The totals are taken before merging. Merging only moves counts between entries, so the
      // change total still equals the sum over the returned list.
      var anzahlAenderungen = aenderungen.Sum(a => a.Einzelaenderungen);
      var anzahlAenderungsDTOs = aenderungen.Sum(a => a.Transaktionen);

      Dictionary<string, AenderungDTO> changesPerInitiale = new();
      foreach (var aenderungTmp in aenderungen)
      {
        // Entries are grouped by the Initiale text before the first '|'; a value without '|' is
        // its own key.
        var initiale = aenderungTmp.Initiale.Split('|')[0];
        if (changesPerInitiale.TryGetValue(initiale, out AenderungDTO? aenderung))
        {
          // The newer entry is kept and takes over the other's count, and on equal times the first
          // one seen stays. For example, A|1 at 10:00 with 2 and A|2 at 11:00 with 3 give A|2 with
          // 5.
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

      // The order of dictionary values is not a defined sort order; GetItemsAsync sorts the list
      // afterwards.
      var transaktionListe = changesPerInitiale.Values.ToList();

      return (anzahlAenderungen, anzahlAenderungsDTOs, transaktionListe);
    }

  }
}
