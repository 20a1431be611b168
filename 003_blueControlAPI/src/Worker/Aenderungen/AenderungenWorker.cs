/*
 * Counts and lists pending changes, meaning transactions and permission changes, for the change
 * views of a Mandant, and pushes the counts to connected clients over SignalR. Each count comes
 * from CountAenderungenAsync, which takes query bases from AenderungenWorkerBase, filters them by
 * status sets and optionally by transport, and adds a per-row transaction count to a grouped
 * permission count. GetTransaktionenAsync turns door filters into actuator ids, fetches a page
 * through ITransaktionenManager, converts and sorts the items in memory, and can cut the result to
 * a maximum. GetDashboardDtoAsync groups the items from GetItemsAsync into online and offline
 * changes and parameter changes, and into per-Standort and per-Tuergruppe lists. All methods share
 * _apiEnvironment and _dbContext, which come from the base class.
 */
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
    /// <summary>
    /// Adds three independent counts to one DTO; the open and in-progress counts are scoped to the
    /// current Mandant, while the Vn command count takes no Mandant and spans the whole table.
    /// </summary>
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

    /// <summary>
    /// In this model a change is a transaction of the list (the permission transactions are listed with
    /// their permissions) or a permission (Einzelschliessung) of the status set, counted once per actuator
    /// and medium.
    /// </summary>
    private async Task<int> CountAenderungenAsync(IReadOnlyCollection<TransaktionsStatus> transaktionsStatus, IReadOnlyCollection<BerechtigungsStatus> berechtigungsStatus, Mandant? mandant, bool? nurProgrammiergeraet = null)
    {
      // With nurProgrammiergeraet left null, neither query gets a transport filter, so changes
      // with any transport are counted.
      var transaktionenQuery = GetTransaktionenAenderungenBase(transaktionsStatus, mandant);
      // Only the second query of the returned pair is used; the first element is discarded.
      var (_, einzelschliessungQuery) = GetBerechtigungsAenderungenBase(berecht => berechtigungsStatus.Contains(berecht.Status), false, mandant);

      // true keeps the changes carried by a programming device (manual transit), false the others.
      if (nurProgrammiergeraet == true)
      {
        transaktionenQuery = transaktionenQuery.Where(i => i.Transport == TransaktionsTransport.Programmiergeraet);
        einzelschliessungQuery = einzelschliessungQuery.Where(i => i.Transport == TransaktionsTransport.Programmiergeraet);
      }
      else if (nurProgrammiergeraet == false)
      {
        transaktionenQuery = transaktionenQuery.Where(i => i.Transport != TransaktionsTransport.Programmiergeraet);
        einzelschliessungQuery = einzelschliessungQuery.Where(i => i.Transport != TransaktionsTransport.Programmiergeraet);
      }

      // Transactions are counted one per row, while permissions go through
      // EinzelschliessungenZaehlen and are grouped.
      int transaktionsAenderungen = await transaktionenQuery.CountAsync();
      var berechtigungsAenderungen = await EinzelschliessungenZaehlen(einzelschliessungQuery);

      return berechtigungsAenderungen + transaktionsAenderungen;
    }

    private async Task<int> GetAnzahlAenderungenOffenAsync(Mandant? mandant)
    {
      return await CountAenderungenAsync(OffenTransaktionsStatus, OffenBerechtigungsStatus, mandant);
    }

    /// <summary>
    /// Released changes not yet finished; the changes already transmitted to a programming device
    /// (ImPg, ImPgWiederholung, permission status Transport) only with includeTransmittedChanges.
    /// </summary>
    private async Task<int> GetAnzahlAenderungenInBearbeitungAsync(Mandant? mandant, bool includeTransmittedChanges, bool? includeChangesInManualTransit = null)
    {
      // This is a mutable list so that the two transmitted statuses can be appended below.
      List<TransaktionsStatus> transaktionsStatus = [
        TransaktionsStatus.FreigegebenPgoderTm,
        TransaktionsStatus.FreigegebenPg,
        TransaktionsStatus.OnlineFreigegeben,
        TransaktionsStatus.OnlineInUebertragung,
        TransaktionsStatus.FreigegebenBea,
        TransaktionsStatus.ImBea,
        TransaktionsStatus.FreigegebenFernberechtigungssystem,
        TransaktionsStatus.FreigegebenLokaleBefehle
      ];
      // ToList makes a copy, so removing Transport below leaves the shared
      // InBearbeitungBerechtigungsStatus set unchanged for later calls.
      var berechtigungsStatus = InBearbeitungBerechtigungsStatus.ToList();
      if (includeTransmittedChanges)
      {
        transaktionsStatus.AddRange([TransaktionsStatus.ImPg, TransaktionsStatus.ImPgWiederholung]);
      }
      else
      {
        berechtigungsStatus.Remove(BerechtigungsStatus.Transport);
      }

      // When includeChangesInManualTransit is null, or transmitted changes are included, no filter
      // on the transport is applied. True keeps the changes carried by a programming device, and
      // false the others.
      return await CountAenderungenAsync(transaktionsStatus, berechtigungsStatus, mandant, includeTransmittedChanges ? null : includeChangesInManualTransit);
    }

    private async Task<int> GetAnzahlVnBefehleAsync()
    {
      // The time comes from the registered TimeProvider, so the clock used for the validity check
      // can be replaced.
      var now = _apiEnvironment.ResolveService<TimeProvider>().GetUtcNow().UtcDateTime;
      // A command is pending while ValidUntil is now or later (inclusive) and its status is none
      // of Abgelaufen, Fehler or Erfolgreich.
      int localVnCount = await _dbContext.VnBefehleGlobal.CountAsync(vb => vb.ValidUntil >= now
          && vb.CommandStatus != VnBefehlStatus.Abgelaufen
          && vb.CommandStatus != VnBefehlStatus.Fehler
          && vb.CommandStatus != VnBefehlStatus.Erfolgreich);
      int globalVnCount = await _dbContext.VnBefehleLocal.CountAsync(vb => vb.ValidUntil >= now
          && vb.CommandStatus != VnBefehlStatus.Abgelaufen
          && vb.CommandStatus != VnBefehlStatus.Fehler
          && vb.CommandStatus != VnBefehlStatus.Erfolgreich);

      // The two tables are counted with the same predicate and the counts are summed, so the
      // result is the same whichever variable holds which table.
      return localVnCount + globalVnCount;
    }

    /// <summary>
    /// Returns the status list plus a flag that is true only for AlleOffenOhneBerechtigung. For
    /// example, AlleOffen with nurOfflineSchliessmedien true yields the five statuses without the
    /// four Online ones, and AlleAbgeschlossenen yields only Abgeschlossen.
    /// </summary>
    public (IReadOnlyList<TransaktionsStatus>, bool) GetTransaktionStatusFilter(TransaktionsFilter filter, bool nurOfflineSchliessmedien)
    {
      var sonderberechtigungsTransaktionen = filter == TransaktionsFilter.AlleOffenOhneBerechtigung;

      // Any filter value not matched here falls to the empty list.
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
      // A null Personen list becomes empty before being passed to the manager.
      queryParameters.Personen ??= [];
      // Only an empty SortBy gets the default of newest first by Angelegt; the Sort value sent by
      // the caller is overwritten in that case.
      if (queryParameters.SortBy == "")
      {
        queryParameters.SortBy = "Angelegt";
        queryParameters.Sort = SortType.DESC;
      }

      // Stays empty when no door filter is set, and is passed on to GetListItemsAsync in that
      // state.
      var tuerFilterAktorIds = new HashSet<long>();
      if (queryParameters.Tueren.Count > 0 || !string.IsNullOrWhiteSpace(queryParameters.TuerNrVon) || !string.IsNullOrWhiteSpace(queryParameters.TuerNrBis))
      {
        // Selects the door components by id and by the inclusive Tuernummer range, skips
        // components without a Tuer when a range is set, and joins them to Aktoren to collect the
        // actuator ids.
        tuerFilterAktorIds = await _apiEnvironment.ResolveService<ITuerkomponentenManager>().EntityQueryBase
          .IfNotEmptyThenWhere(queryParameters.Tueren, tueren => t => tueren.Contains(t.Id))
          .IfNotEmptyThenWhere(queryParameters.TuerNrVon, tuerNrVon => t => t.Tuer != null && t.Tuer.Tuernummer >= Convert.ToInt32(tuerNrVon, System.Globalization.CultureInfo.CurrentCulture))
          .IfNotEmptyThenWhere(queryParameters.TuerNrBis, tuerNrBis => t => t.Tuer != null && t.Tuer.Tuernummer <= Convert.ToInt32(tuerNrBis, System.Globalization.CultureInfo.CurrentCulture))
          .Join(_dbContext.Aktoren, komponente => komponente.Id, aktor => aktor.TuerkomponenteId, (komponente, aktor) => aktor.Id)
          .ToHashSetAsync();
        // The door filter works by adding its actuator ids to the caller's Aktoren list, so the
        // manager query is narrowed through actuators; this changes the passed queryParameters
        // object.
        queryParameters.Aktoren.AddRange(tuerFilterAktorIds);
      }

      // Sorting arguments are passed as empty strings and ASC, because the result is sorted in
      // memory by SortAenderungDto after conversion.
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

      // The manager's record count is a total of transactions and is narrowed to int here.
      var anzahlTransaktionen = (int)transaktionen.Paging.TotalRecordCount;
      if (managerParameters.NurCount)
      {
        // In count-only mode no items are converted, and the transaction total fills both
        // list-count positions of the result.
        return new AenderungsResult([], 0, 0, 0, anzahlTransaktionen, anzahlTransaktionen, 0);
      }

      var (anzahlAenderungen, anzahlAenderungsDTOs, aenderungen) = await GetListItemsAsync(transaktionen.Data, managerParameters.OhneBerechtigungsTransaktionen, tuerFilterAktorIds, managerParameters.Historie);
      // This is the number of converted list items before any MaxAenderungen cut.
      var anzahlAenderungsListe = aenderungen.Count;

      var response = SortAenderungDto(_apiEnvironment.Loc, queryParameters.SortBy, queryParameters.Sort, aenderungen);

      IReadOnlyList<AenderungDTO> responseEffectiveItems;
      // With a positive maximum, the first N sorted items are kept and the change total is
      // recomputed from them. Example: items with 2, 1 and 4 Einzelaenderungen and MaxAenderungen
      // 2 give 3.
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

    /// <summary>
    /// The global message (Mandant null) is computed once; its open count feeds the pre-cache
    /// counter and is reused for connections that have no Mandant.
    /// </summary>
    public async Task SendTransactionStatusChangedAsync()
    {
      var globalTransactionStatusMessage = await GetTransactionStatusMessageAsync(null);
      _apiEnvironment.ResolveService<IPreCacheCounterManager>().SetPreCacheCounter(FeldsteuerungObjektId.Aenderung, globalTransactionStatusMessage.CountOpen, _apiEnvironment.GetUserPrincipal());

      var mainMessageBroker = _apiEnvironment.ResolveService<MainMessageBroker>();
      var mandantenManager = _apiEnvironment.ResolveService<IMandantenManager>();
      // Only connections of the current Anlage whose users hold the AenderungenAnzeigen permission
      // are notified.
      var connectionTuples = await mainMessageBroker.GetConnectionsByAnlageAndPermissionAsync(_apiEnvironment.GetAnlage().Id, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AenderungenAnzeigen);

      // Grouping by Mandant means each Mandant's counts are queried once, however many connections
      // it has.
      var connectionsByMandant = connectionTuples.GroupBy(t => t.mandantId);
      foreach (var connections in connectionsByMandant)
      {
        TransactionStatusMessage transactionStatusMessage;
        if (connections.Key.HasValue)
        {
          var mandant = await mandantenManager.GetByIdAsync(connections.Key!.GetValueOrDefault());
          if (mandant == null)
          {
            // Connections whose Mandant id no longer resolves get no message.
            continue;
          }
          transactionStatusMessage = await GetTransactionStatusMessageAsync(mandant);
        }
        else
        {
          transactionStatusMessage = globalTransactionStatusMessage;
        }
        await mainMessageBroker.SendTransactionStatusChangedAsync(connections.Select(t => t.connectionId), transactionStatusMessage);
      }
    }

    /// <summary>
    /// Both in-progress counts leave out transmitted changes, so ImPg and ImPgWiederholung
    /// transactions and permissions in Transport status are in none of the three numbers. They are
    /// split by transport: the programming-device ones give the second value and all others give
    /// the third.
    /// </summary>
    public async Task<TransactionStatusMessage> GetTransactionStatusMessageAsync(Mandant? mandant)
    {
      var anzahlAenderungenOffen = (long)await GetAnzahlAenderungenOffenAsync(mandant);
      var anzahlAenderungenInBearbeitung = (long)await GetAnzahlAenderungenInBearbeitungAsync(mandant, includeTransmittedChanges: false, includeChangesInManualTransit: true);
      var anzahlAenderungenAbgeschlossenWartet = (long)await GetAnzahlAenderungenInBearbeitungAsync(mandant, includeTransmittedChanges: false, includeChangesInManualTransit: false);

      return new TransactionStatusMessage(anzahlAenderungenOffen, anzahlAenderungenInBearbeitung, anzahlAenderungenAbgeschlossenWartet);
    }

    /// <summary>
    /// Builds the change dashboard from the same items as the change list, with no offline-only
    /// restriction.
    /// </summary>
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


      // Null id lists become empty lists, except Tuerkomponenten, Tuerarten and Tuergruppen, which
      // are passed on as they are, possibly null.
      var queryParameters = new AenderungDTO.ListQueryParameters
      {
        Schliessmedien = schliessmedien ?? [],
        Standorte = standorte ?? [],
        Aktoren = aktoren ?? [],
        Tuerkomponenten = tuerkomponenten,
        Tueren = tueren ?? [],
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

      var aenderungsResult = await GetItemsAsync(managerParameters, queryParameters);

      // Each item is counted once, both in the global online and offline totals and in its
      // Standort and Tuergruppe entry.
      foreach (AenderungDTO item in aenderungsResult.Data)
      {
        // count offline or online changes
        var isOnline = item.Aufbuchung;
        // Stays false for parameter changes, and the sub lists use it to tell the two kinds apart.
        var isChange = false;

        // only count Aenderungen and Einzelaenderungen, exclude Parameteraenderungen

        if (item.Typ is (< AenderungsTyp.Feiertage or AenderungsTyp.BerechtigungenIdentmedium))
        {
          // Types ordered before Feiertage, plus BerechtigungenIdentmedium, count as changes;
          // every other type counts as a parameter change.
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

      // The totals come from the result's Info rather than from this loop, so they need not match
      // the loop sums when MaxAenderungen cuts the list.
      dashboardDto.Gesamt = aenderungsResult.Info.TotalRecordCount;
      dashboardDto.OnlineSchliessmedien = aenderungsResult.Info.OnlineSchliessmedien;
      dashboardDto.Tuerkomponenten = aenderungsResult.Info.KomponentenCount;
      // Both sub lists are ordered by Title with NullEqualsWhitespaceStringComparer, which is also
      // used for the Tuergruppen list below.
      dashboardDto.Standorte = standortList.OrderBy(e => e.Title, new NullEqualsWhitespaceStringComparer()).ToList();
      dashboardDto.Tuergruppen = tuergruppenList.OrderBy(e => e.Title, new NullEqualsWhitespaceStringComparer()).ToList();

      return dashboardDto;
    }
  }
}
