/*
 * Builds a paged status list by merging two sources: permissions that have download transactions
 * in one of the ValidTransaktionStatus states, and the transactions themselves. GetStatusAsync
 * loads the actor-to-reader lookup once and hands it to both loaders, so every transport entry is
 * built against the same lookup. Each loader first composes an EF Core query from the optional
 * request filters and wraps it in a query factory. A second overload then materializes the rows
 * and maps them into AenderungStatusDTO items that carry their transport entries. After loading,
 * offline and online overall-status filters are derived from the request and applied in memory,
 * and the merged list is sorted, paged and summarized with distinct transaction and component
 * counts.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.AenderungDTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using static blueControlAPI.Helper.Extensions.IQueryableMethods;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Worker;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.Worker.Aenderungen;

  internal sealed partial class AenderungenStatusWorker(IApiEnvironment apiEnvironment) : AenderungenWorkerBase(apiEnvironment), IAenderungenStatusWorker
  {
    /// <summary>
    /// Loads both change lists, filters them by overall status in memory, merges and sorts them,
    /// then cuts one page. The summary counts are taken from the whole filtered list, so they do
    /// not shrink with the page or with MaxAenderungen.
    /// </summary>
    public async Task<AenderungenStatusResult> GetStatusAsync(StatusListManagerParameters managerParameters, StatusListQueryParameters queryParameters)
    {
      // Only Personen gets a default here. The permission and transaction queries hand it to
      // IfNotEmptyThenWhere, which then receives an empty list instead of null when no persons are
      // selected.
      queryParameters.Personen ??= [];
      // Fetched once and passed to both loaders, so one request does a single lookup rather than
      // one per list.
      var aktorIdAufbuchleserDictionary = await GetAktorIdAufbuchleserDictionaryAsync();

      // Without a requested sort column, the list is ordered by Angelegt, newest first.
      if(string.IsNullOrWhiteSpace(queryParameters.SortBy))
      {
        queryParameters.SortBy = "Angelegt";
        queryParameters.Sort = SortType.DESC;
      }

      // The two loads run one after the other. Both go through _dbContext, and a DbContext does
      // not allow two operations at once.
      var permissionChanges = await GetPermissionChangesAsync(aktorIdAufbuchleserDictionary, managerParameters, queryParameters);
      var transactionChanges = await GetTransactionChangesAsync(aktorIdAufbuchleserDictionary, managerParameters, queryParameters);

      // Null means no offline filter. Otherwise the result is a de-duplicated copy of the
      // selection.
      var transportOfflineGesamtStatus = GetGesamtStatusFilterValuesForTransportOffline(queryParameters.GesamtStatus);
      // The online list also depends on IncludeTransmittedChanges, which can add or strip
      // Uebertragen.
      var transportOnlineGesamtStatus = GetGesamtStatusFilterValuesForTransportOnline(queryParameters.GesamtStatus, queryParameters.IncludeTransmittedChanges);

      // RemoveAll drops the items for which the negated predicate is true. A change therefore
      // survives only if it passes the filter of every transport it uses.
      permissionChanges.RemoveAll(aenderungStatus => !FilterByGesamtStatusPredicate(aenderungStatus, transportOfflineGesamtStatus, transportOnlineGesamtStatus));
      transactionChanges.RemoveAll(aenderungStatus => !FilterByGesamtStatusPredicate(aenderungStatus, transportOfflineGesamtStatus, transportOnlineGesamtStatus));

      // Until sorted, the merged list holds the permission changes first, then the transaction
      // changes.
      var allAenderungen = permissionChanges.Concat(transactionChanges).ToList();
      // A translated Typ text from AenderungsTypUebersetzen is supplied together with the column
      // name "Typ". The requested column and direction come from queryParameters.
      var allAenderungenSorted = allAenderungen.SortItemsByLocalizedProperty(item => AenderungsTypUebersetzen(item.Typ, _apiEnvironment.Loc), queryParameters, "Typ");

      // Slice returns the rows of the requested page together with totalCount, the size of the
      // whole sorted list.
      var result = PagedResult.Slice(allAenderungenSorted, queryParameters.Page, queryParameters.PageSize, queryParameters.SortBy, queryParameters.Sort);
      // Take caps the page rows at MaxAenderungen, while the paging data keeps the requested page
      // size and the full total. With PageSize 100 and MaxAenderungen 50, at most 50 rows come
      // back.
      var pagedResult = new PagedResult<AenderungStatusDTO>(result.list.Take(managerParameters.MaxAenderungen), queryParameters.Page, queryParameters.PageSize, result.totalCount);

      // KomponentenCount and TotalRecordTransaktionenCount start at zero and are filled after the
      // loop below. TransaktionenCount is the number of transaction changes left after the status
      // filter.
      var info = new AenderungsInfo
      {
        AenderungenCount = result.totalCount,
        KomponentenCount = 0,
        TotalRecordCount = result.totalCount,
        TotalRecordTransaktionenCount = 0,
        TransaktionenCount = transactionChanges.Count
      };

      // The HashSets make duplicates count once: a transaction listed under two changes, or a
      // component reached by several changes, is counted a single time.
      var uniqueTransaktionIds = new HashSet<long>();
      var uniqueTuerkomponenteIds = new HashSet<long>();

      // Iterates allAenderungen rather than the page, so the counts cover every change that passed
      // the status filter.
      foreach(var aenderung in allAenderungen)
      {
        foreach(var transaction in aenderung.Transaktionen)
        {
          uniqueTransaktionIds.Add(transaction.TransaktionId);
        }

        // The component set is keyed by TuerkomponenteLanbeNex. Changes without that value add
        // nothing to KomponentenCount.
        if(aenderung.TuerkomponenteLanbeNex.HasValue)
        {
          uniqueTuerkomponenteIds.Add(aenderung.TuerkomponenteLanbeNex.Value);
        }
      }

      info.KomponentenCount = uniqueTuerkomponenteIds.Count;
      info.TotalRecordTransaktionenCount = uniqueTransaktionIds.Count;

      var resultListe = new AenderungenStatusResult()
      {
        Data = pagedResult.Data,
        Info = info,
        Paging = pagedResult.Paging
      };

      return resultListe;
    }

    /// <summary>
    /// An empty selection gives null, which FilterByGesamtStatusPredicate treats as no offline
    /// filter. Otherwise duplicates are dropped, so [Uebertragen, Uebertragen] becomes
    /// [Uebertragen].
    /// </summary>
    internal static List<AenderungStatus>? GetGesamtStatusFilterValuesForTransportOffline(List<AenderungStatus> gesamtStatus)
    {
      return gesamtStatus.Count > 0 ? [.. gesamtStatus.Distinct()] : null;
    }

    /// <summary>
    /// Returns null (no online filter), an empty list (excludes every online change) or an explicit
    /// list. Traces: [] with include true gives null. [] with include false gives every value
    /// except Uebertragen. [Uebertragen] with include false gives []. [X] with include true gives
    /// [X, Uebertragen]. [X, Uebertragen] with include false gives [X]. Distinct runs first, so
    /// [Uebertragen, Uebertragen] counts as a single selection.
    /// </summary>
    internal static List<AenderungStatus>? GetGesamtStatusFilterValuesForTransportOnline(List<AenderungStatus> gesamtStatus, bool includeTransmittedChanges)
    {
      var transportOnlineGesamtStatus = gesamtStatus.Distinct().ToList();

      // Why? When only "Übertragen” is selected for Online transportation, the query would return an empty result set. Therefore, only this specific filter combination is handled in this way.
      if (!includeTransmittedChanges && (transportOnlineGesamtStatus != null && transportOnlineGesamtStatus.Count == 1) && transportOnlineGesamtStatus[0] == AenderungStatus.Uebertragen)
        return [];

      // Apply filtering logic based on the number of `gesamtStatus` filter selectionitems for transport online
      if (transportOnlineGesamtStatus.Count == 0)
      {
        // When "Übertragen” is not included, all available `AenderungStatus` values (except "Übertragen”) are included to the filter selectionitems.
        return includeTransmittedChanges ? null : Enum.GetValues<AenderungStatus>().Where(status => status != AenderungStatus.Uebertragen).ToList();
      }
      else
      {
        // When the desired total status is not yet part of the filter, add it.
        if (includeTransmittedChanges && !transportOnlineGesamtStatus.Contains(AenderungStatus.Uebertragen))
        {
          // Distinct().ToList() produced a new list, so adding here leaves
          // queryParameters.GesamtStatus unchanged.
          transportOnlineGesamtStatus.Add(AenderungStatus.Uebertragen);
        }
        // Otherwise remove the unwanted total status.
        else if (!includeTransmittedChanges)
        {
          // Reached when transmitted changes are excluded and the selection is not just
          // Uebertragen. If the selection has no Uebertragen at all, RemoveAll changes nothing.
          transportOnlineGesamtStatus.RemoveAll(status => status == AenderungStatus.Uebertragen);
        }
      }

      return transportOnlineGesamtStatus;
    }

    /// <summary>
    /// A change with neither TransportOffline nor TransportOnline set always passes. An empty list
    /// rejects every change that uses that transport, because Contains is then false for any
    /// status.
    /// </summary>
    private bool FilterByGesamtStatusPredicate(AenderungStatusDTO aenderungStatus, List<AenderungStatus>? transportOfflineGesamtStatus, List<AenderungStatus>? transportOnlineGesamtStatus)
    {
      // `GesamtStatus` is determined based on the filter criteria selected by the user. It returns `true` when `GesamtStatus` should be included, otherwise it returns `false`.
      // NOTE: It is possible that both `TransportOffline` and `TransportOnline` are enabled simultaneously, in which case both total status filters must be satisfied.

      // NOTE: `transportOfflineGesamtStatus` and `transportOnlineGesamtStatus` can be either `NULL` or `empty`. `NULL` indicates that either no specific filter criteria have been selected for that transport type or the selected filter criteria have been removed from the backend. However, if after considering all valid and invalid filter selections, the list still contains no valid item, that issue must be addressed in the frontend. Before making any API calls, the frontend must ensure that no missing filter selection exists.

      // Apply the filter for `TransportOffline` when enabled and filter selection is available.
      if (aenderungStatus.TransportOffline && (transportOfflineGesamtStatus != null && !transportOfflineGesamtStatus.Contains(aenderungStatus.GesamtStatus)))
        return false;

      // Apply the filter for `TransportOnline` when enabled and filter selection is available.
      if (aenderungStatus.TransportOnline && (transportOnlineGesamtStatus != null && !transportOnlineGesamtStatus.Contains(aenderungStatus.GesamtStatus)))
        return false;

      // Reached when no active transport filter rejected the change's GesamtStatus.
      return true;
    }

    /// <summary>
    /// Permission changes of the status list: every permission with its permission transactions in
    /// <see cref="ValidTransaktionStatus"/>, filtered like the transaction changes.
    /// </summary>
    private async Task<List<AenderungStatusDTO>> GetPermissionChangesAsync(Dictionary<long, AufbuchleserInfoDTO> aktorIdAufbuchleserDictionary, StatusListManagerParameters managerParameters, StatusListQueryParameters queryParameters)
    {
      // The inner join keeps only permissions with at least one DownBerechtigung transaction in
      // ValidTransaktionStatus, giving one row per permission and transaction. The left join adds
      // the device whose LanbeNex equals the transaction's TransportiertId, or null. Selecting
      // devices also limits rows to Programmiergeraet transport. Persons match via the medium's
      // PersonId, with null mapped to 0. The user condition gets a false flag when the list is
      // empty or holds -1. Date bounds test the transaction's Geaendert with two seconds of slack,
      // so AngelegtVon 10:00:00 admits 09:59:58.
      return await GetPermissionChangesAsync(aktorIdAufbuchleserDictionary, _dbContext.Einzelschliessungen
                                                                                .Join(_dbContext.Transaktionen.Where(transaktion => transaktion.Transaktionstyp == TransaktionsTyp.DownBerechtigung && ValidTransaktionStatus.Contains(transaktion.Transaktionsstatus)),
                                                                                      berecht => berecht.Id, transaktion => transaktion.BerechtigungId, (berecht, transaktion) => new { berecht, transaktion })
                                                                                .LeftJoin(_dbContext.Programmiergeraete, t => t.transaktion.TransportiertId, programmiergeraet => programmiergeraet.LanbeNex, (t, programmiergeraet) => new { t.berecht, t.transaktion, programmiergeraet })
                                                                                .IfNotEmptyThenWhere(  queryParameters.Programmiergeraete, (IReadOnlyCollection<long> programmiergeraete) => t => t.transaktion.Transport == TransaktionsTransport.Programmiergeraet && programmiergeraete.Contains(t.programmiergeraet.Id))
                                                                                .IfNotEmptyThenWhere(  queryParameters.Personen, (IReadOnlyCollection<long> personen) => t => personen.Contains(t.berecht.Schliessmedium.PersonId ?? 0))
                                                                                .IfNotEmptyThenWhere(  queryParameters.Tueren, (IReadOnlyCollection<long> tueren) => t => t.berecht.Aktor.Tuerkomponente.TuerId != null && tueren.Contains(t.berecht.Aktor.Tuerkomponente.TuerId.Value))
                                                                                .IfNotEmptyThenWhere(  queryParameters.TuerNrVon, (string tuerNrVon) => t => t.berecht.Aktor.Tuerkomponente.Tuer.Tuernummer != null && t.berecht.Aktor.Tuerkomponente.Tuer.Tuernummer >= Convert.ToInt32(tuerNrVon, System.Globalization.CultureInfo.CurrentCulture))
                                                                                .IfNotEmptyThenWhere(  queryParameters.TuerNrBis, (string tuerNrBis) => t => t.berecht.Aktor.Tuerkomponente.Tuer.Tuernummer != null && t.berecht.Aktor.Tuerkomponente.Tuer.Tuernummer <= Convert.ToInt32(tuerNrBis, System.Globalization.CultureInfo.CurrentCulture))
                                                                                .IfNotEmptyThenWhere(  queryParameters.Tuergruppen, (IReadOnlyCollection<long> tuergruppen) => t => tuergruppen.Contains(t.berecht.Aktor.Tuerkomponente.Tuer.TuergruppeId.Value))
                                                                                .IfNotEmptyThenWhere(  queryParameters.Standorte, (IReadOnlyCollection<long> standorte) => t => standorte.Contains(t.berecht.Aktor.Tuerkomponente.Tuer.StandortId))
                                                                                .IfWhere(      queryParameters.Benutzer.Count > 0 && !queryParameters.Benutzer.Contains(-1), () => t => t.berecht.GeaendertBenutzerId != null && queryParameters.Benutzer.Contains(t.berecht.GeaendertBenutzerId.Value))
                                                                                .LeftJoin(_dbContext.Benutzer,
                                                                                        t => t.berecht.GeaendertBenutzerId,
                                                                                        benutzerdb => benutzerdb.Id,
                                                                                        (t, benutzerdb) => new { t.berecht, t.transaktion, t.programmiergeraet, benutzerdb })
                                                                                .IfHasValueThenWhere(  managerParameters.AngelegtVon, (tempDateStart) => it => it.transaktion.Geaendert >= tempDateStart.AddSeconds(-2))
                                                                                .IfHasValueThenWhere(  managerParameters.AngelegtBis, (tempDateEnd) => it => it.transaktion.Geaendert <= tempDateEnd.AddSeconds(2))
                                                                                .AsQueryableFactory(t => t.berecht, t => t.benutzerdb, t => t.transaktion, t => t.programmiergeraet));
    }

    /// <summary>
    /// Materializes the rows and builds one AenderungenWorkerEinzelschliessung per permission. It
    /// then emits one status entry per permission and transaction Aid, each listing the transport
    /// entries of its rows. Groups rejected by GetBerechtigungsAenderungenDetails produce no entry.
    /// </summary>
    private async Task<List<AenderungStatusDTO>> GetPermissionChangesAsync(Dictionary<long, AufbuchleserInfoDTO> aktorIdAufbuchleserDictionary, IQueryableFactory<Einzelschliessung, Benutzer, Transaktion, Programmiergeraet> queryableFactory)
    {
      // Location, door type and door group are read only when the component has a door; otherwise
      // they are null.
      var dbBerechtigungen = await queryableFactory.Create((berecht, benutzerdb, transaktion, programmiergeraet) => new
                                                   {
                                                     BerechtigungData = new
                                                     {
                                                       berecht.Aktor,
                                                       Benutzer = benutzerdb,
                                                       Berechtigung = berecht,
                                                       berecht.Berechtigungsgruppe,
                                                       berecht.Berechtigungsgruppenbaustein,
                                                       berecht.Schliessmedium.Person,
                                                       berecht.Schliessmedium,
                                                       Standort = berecht.Aktor.Tuerkomponente.Tuer != null ? berecht.Aktor.Tuerkomponente.Tuer.Standort : null,
                                                       berecht.Aktor.Tuerkomponente.Tuer,
                                                       Tuerart = berecht.Aktor.Tuerkomponente.Tuer != null ? berecht.Aktor.Tuerkomponente.Tuer.Tuerart : null,
                                                       Tuergruppe = berecht.Aktor.Tuerkomponente.Tuer != null ? berecht.Aktor.Tuerkomponente.Tuer.Tuergruppe : null,
                                                       berecht.Aktor.Tuerkomponente
                                                     },
                                                     TransaktionData = new
                                                     {
                                                       AufbuchleserAktor = transaktion.Aktor,
                                                       Programmiergeraet = programmiergeraet,
                                                       Transaktion = transaktion
                                                     }
                                                   }).ToListAsync();

      var aenderungStatusListe = new List<AenderungStatusDTO>();
      // Keyed by permission Id, so each permission is mapped once even though the join returns it
      // once per transaction.
      var einzelschliessungen = new Dictionary<long, AenderungenWorkerEinzelschliessung>();

      foreach (var dbBerechtigung in dbBerechtigungen)
      {
        var berechtigungData = dbBerechtigung.BerechtigungData;
        // Later rows of an already mapped permission are skipped, so the first row's data is used.
        if (einzelschliessungen.ContainsKey(berechtigungData.Berechtigung.Id))
          continue;

        // Angelegt uses BerechtigungChange when it is set and falls back to Erstellt.
        // Schliessmediumbezeichnung is null when the medium has no person.
        var einzelschliessung = new AenderungenWorkerEinzelschliessung
        {
          Aufbuchung = berechtigungData.Schliessmedium.Aufbuchung,
          Berechtigung = berechtigungData.Berechtigung,
          Gruppenbezeichnung = berechtigungData.Berechtigungsgruppe?.Gruppenbezeichnung,
          Gruppenbausteinbezeichnung = berechtigungData.Berechtigungsgruppenbaustein?.Gruppenbausteinbezeichnung,
          WhSchliessmediumId = berechtigungData.Schliessmedium.WHSchliessmediumId.ToString(),
          Generalschliessmedium = berechtigungData.Schliessmedium.General,
          Schliessmediumbezeichnung = berechtigungData.Person != null ? $"{berechtigungData.Person.Vorname} {berechtigungData.Person.Nachname}" : null,
          AktorId = berechtigungData.Aktor.Id,
          Tuerkomponente = berechtigungData.Tuerkomponente.KomponentenId,
          TuerkomponenteId = berechtigungData.Tuerkomponente.Id,
          TuerkomponenteZusatzkennung = berechtigungData.Tuerkomponente.Zusatzkennung,
          TuerkomponenteLanbeNex = berechtigungData.Tuerkomponente.LanbeNex,
          TuerkomponenteBauform = berechtigungData.Tuerkomponente.Bauform,
          TuerId = berechtigungData.Tuer?.Id,
          Tuername = berechtigungData.Tuer?.Tuername,
          Standort = berechtigungData.Standort?.Bezeichnung,
          Tuerart = berechtigungData.Tuerart?.Bezeichnung,
          Tuergruppe = berechtigungData.Tuergruppe?.Bezeichnung,
          Benutzer = berechtigungData.Benutzer?.NameKurz,
          Status = berechtigungData.Berechtigung.Status,
          StatusUpdate = berechtigungData.Berechtigung.Geaendert,
          Angelegt = berechtigungData.Berechtigung.BerechtigungChange ?? berechtigungData.Berechtigung.Erstellt,
          AenderungsArt = berechtigungData.Berechtigung.Berechtigungsart,
          AenderungsArtAlt = berechtigungData.Berechtigung.BerechtigungsartAlt,
          RefId = berechtigungData.Berechtigung.Id,
          RefAenderung = berechtigungData.Berechtigung.Aenderungsnummer
        };

        // Stored so that the grouping loop below can look up the mapped permission by its Id.
        einzelschliessungen.Add(berechtigungData.Berechtigung.Id, einzelschliessung);
      }

      var aenderungen = new List<AenderungDTO>();
      // Rows are split by permission and by transaction Aid. A permission whose transactions carry
      // two different Aid values therefore produces two status entries.
      var dbBerechtigungenGrouped = dbBerechtigungen.GroupBy(it => (Berechtigung: it.BerechtigungData.Berechtigung, Aid: it.TransaktionData.Transaktion.Aid));
      // This counter is passed by ref into GetBerechtigungsAenderungenDetails and carried across
      // all groups.
      var aenderungIndex = 0;

      // Each group becomes at most one AenderungDTO and one AenderungStatusDTO.
      foreach (var dbBerechtigungGroup in dbBerechtigungenGrouped)
      {
        // Collects one transport entry per row of the group; no ZkZ record is passed on this path.
        var transportInfos = new List<TransaktionTransportInfo>();
        foreach (var dbBerechtigung in dbBerechtigungGroup)
        {
          transportInfos.Add(new TransaktionTransportInfo(dbBerechtigung.TransaktionData.Transaktion, dbBerechtigung.TransaktionData.AufbuchleserAktor, dbBerechtigung.TransaktionData.Programmiergeraet, null));
        }

        // Every row was stored by the first loop under its permission Id, so this lookup finds the
        // mapped permission for any group key.
        var einzelschliessung = einzelschliessungen[dbBerechtigungGroup.Key.Berechtigung.Id];
        var aenderung = einzelschliessung.ToAenderungDto();

        // No group permissions are passed, and the aenderungen collected so far go in alongside. A
        // false result skips the group, so it is neither added to aenderungen nor returned.
        if (!GetBerechtigungsAenderungenDetails(einzelschliessung, aenderung, Array.Empty<AenderungenWorkerGruppenschliessung>(), aenderungen, ref aenderungIndex))
          continue;

        // A change tied to a component but without a door name is labelled with
        // _depotTranslatedText.
        if (aenderung.TuerkomponenteId.HasValue && string.IsNullOrEmpty(aenderung.Tuer))
          aenderung.Tuer = _depotTranslatedText;

        aenderungen.Add(aenderung);

        // The status entry is derived from the finished AenderungDTO, then completed with medium
        // and person data.
        var aenderungStatus = AenderungStatusDTO.FromAenderungDTO(aenderung);
        // All rows of a group share one permission, so the first row supplies the medium and
        // person data.
        var berechtigungData = dbBerechtigungGroup.First().BerechtigungData;
        aenderungStatus.SchliessmediumId = berechtigungData.Schliessmedium.Id;
        aenderungStatus.SchliessmediumLanbeNex = berechtigungData.Schliessmedium.LanbeNex;
        aenderungStatus.SchliessmediumBauform = berechtigungData.Schliessmedium.Bauform;
        aenderungStatus.WHSchliessmediumId = berechtigungData.Schliessmedium.WHSchliessmediumId.ToString();
        aenderungStatus.PersonId = berechtigungData.Person?.Id;
        aenderungStatus.Person = _personNameHelper.GetPersonName(berechtigungData.Person?.Anrede, berechtigungData.Person?.Vorname, berechtigungData.Person?.Nachname);

        // One transport entry per row of the group, each built with the shared actor-to-reader
        // lookup.
        foreach (var transportInfo in transportInfos)
        {
          var transaktionDTO = BuildAenderungStatusTransaktion(transportInfo, aktorIdAufbuchleserDictionary);
          aenderungStatus.Transaktionen.Add(transaktionDTO);
        }

        aenderungStatusListe.Add(aenderungStatus);
      }

      return aenderungStatusListe;
    }

    /// <summary>
    /// Nine statuses: the programming-device states and the online states. The list is used both in
    /// the permission join and as the base filter of the transaction query.
    /// </summary>
    internal readonly static IReadOnlyList<TransaktionsStatus> ValidTransaktionStatus =
    [
      TransaktionsStatus.FreigegebenPg,
      TransaktionsStatus.ImPg,
      TransaktionsStatus.ImPgWiederholung,
      TransaktionsStatus.PgFehler,
      TransaktionsStatus.OnlineFreigegeben,
      TransaktionsStatus.OnlineInUebertragung,
      TransaktionsStatus.OnlineUebertragungAbgeschlossen,
      TransaktionsStatus.OnlineDatenKorrupt,
      TransaktionsStatus.OnlineFehler
    ];

    /// <summary>
    /// Mirrors the permission query, but filters on the transaction's own actor, medium and
    /// changing user instead of the permission's.
    /// </summary>
    private async Task<List<AenderungStatusDTO>> GetTransactionChangesAsync(Dictionary<long, AufbuchleserInfoDTO> aktorIdAufbuchleserDictionary, StatusListManagerParameters managerParameters, StatusListQueryParameters queryParameters)
    {
      // True when any door-related filter is set. Transactions without an actor are then dropped
      // before the door conditions run.
      var hasTuerFilter = queryParameters.Tueren.Count > 0
                          || !string.IsNullOrWhiteSpace(queryParameters.TuerNrVon)
                          || !string.IsNullOrWhiteSpace(queryParameters.TuerNrBis)
                          || queryParameters.Tuergruppen.Count > 0
                          || queryParameters.Standorte.Count > 0;

      // The base query comes from GetTransaktionenAenderungenBase with ValidTransaktionStatus. The
      // device join, person and user conditions and the two-second Geaendert slack work as in the
      // permission query. The factory exposes transaction, device and user in that order.
      return await GetTransactionChangesAsync(aktorIdAufbuchleserDictionary, GetTransaktionenAenderungenBase(ValidTransaktionStatus, null)
                                                                                .LeftJoin(_dbContext.Programmiergeraete, transaktion => transaktion.TransportiertId, programmiergeraet => programmiergeraet.LanbeNex, (transaktion, programmiergeraet) => new { transaktion, programmiergeraet })
                                                                                .IfWhere(hasTuerFilter, () => t => t.transaktion.Aktor != null)
                                                                                .IfNotEmptyThenWhere(  queryParameters.Programmiergeraete, (IReadOnlyCollection<long> programmiergeraete) => t => t.transaktion.Transport == TransaktionsTransport.Programmiergeraet && programmiergeraete.Contains(t.programmiergeraet.Id))
                                                                                .IfNotEmptyThenWhere(  queryParameters.Personen, (IReadOnlyCollection<long> personen) => t => personen.Contains(t.transaktion.Schliessmedium.PersonId ?? 0))
                                                                                .IfNotEmptyThenWhere(  queryParameters.Tueren, (IReadOnlyCollection<long> tueren) => t => t.transaktion.Aktor.Tuerkomponente.TuerId != null && tueren.Contains(t.transaktion.Aktor.Tuerkomponente.TuerId.Value))
                                                                                .IfNotEmptyThenWhere(  queryParameters.TuerNrVon, (string tuerNrVon) => t => t.transaktion.Aktor.Tuerkomponente.Tuer.Tuernummer != null && t.transaktion.Aktor.Tuerkomponente.Tuer.Tuernummer >= Convert.ToInt32(tuerNrVon, System.Globalization.CultureInfo.CurrentCulture))
                                                                                .IfNotEmptyThenWhere(  queryParameters.TuerNrBis, (string tuerNrBis) => t => t.transaktion.Aktor.Tuerkomponente.Tuer.Tuernummer != null && t.transaktion.Aktor.Tuerkomponente.Tuer.Tuernummer <= Convert.ToInt32(tuerNrBis, System.Globalization.CultureInfo.CurrentCulture))
                                                                                .IfNotEmptyThenWhere(  queryParameters.Tuergruppen, (IReadOnlyCollection<long> tuergruppen) => t => tuergruppen.Contains(t.transaktion.Aktor.Tuerkomponente.Tuer.TuergruppeId.Value))
                                                                                .IfNotEmptyThenWhere(  queryParameters.Standorte, (IReadOnlyCollection<long> standorte) => t => standorte.Contains(t.transaktion.Aktor.Tuerkomponente.Tuer.StandortId))
                                                                                .IfWhere(      queryParameters.Benutzer.Count > 0 && !queryParameters.Benutzer.Contains(-1), () => t => t.transaktion.GeaendertBenutzerId != null && queryParameters.Benutzer.Contains(t.transaktion.GeaendertBenutzerId.Value))
                                                                                .LeftJoin(_dbContext.Benutzer,
                                                                                        t => t.transaktion.GeaendertBenutzerId,
                                                                                        benutzerdb => benutzerdb.Id,
                                                                                        (t, benutzerdb) => new { transaktion = t.transaktion, programmiergeraet = t.programmiergeraet, benutzerdb = benutzerdb })
                                                                                .IfHasValueThenWhere(  managerParameters.AngelegtVon, (tempDateStart) => it => it.transaktion.Geaendert >= tempDateStart.AddSeconds(-2))
                                                                                .IfHasValueThenWhere(  managerParameters.AngelegtBis, (tempDateEnd) => it => it.transaktion.Geaendert <= tempDateEnd.AddSeconds(2))
                                                                                .AsQueryableFactory(t => t.transaktion, t => t.programmiergeraet, t => t.benutzerdb));
    }

    /// <summary>
    /// Entry point for callers that bring their own query factory. It loads the actor-to-reader
    /// lookup itself, so each call performs that lookup once.
    /// </summary>
    public async Task<List<AenderungStatusDTO>> GetTransactionChangesAsync(IQueryableFactory<Transaktion, Programmiergeraet, Benutzer> queryableFactory)
    {
      var aktorIdAufbuchleserDictionary = await GetAktorIdAufbuchleserDictionaryAsync();
      var result = await GetTransactionChangesAsync(aktorIdAufbuchleserDictionary, queryableFactory);
      return result;
    }

    /// <summary>
    /// Materializes the rows, resolves permission details in one batch, then maps each row to one
    /// status entry carrying a single transport entry. Rows for which no change info can be built
    /// are dropped.
    /// </summary>
    private async Task<List<AenderungStatusDTO>> GetTransactionChangesAsync(Dictionary<long, AufbuchleserInfoDTO> aktorIdAufbuchleserDictionary, IQueryableFactory<Transaktion, Programmiergeraet, Benutzer> queryableFactory)
    {
      // Person, door, location and component parts are null-guarded, because a transaction may
      // lack a medium or an actor.
      var toList = await queryableFactory.Create((transaktion, programmiergeraet, benutzerdb) => new
                                                 {
                                                   transaktion.Aktor,
                                                   Benutzer = benutzerdb,
                                                   Person = transaktion.Schliessmedium != null ? transaktion.Schliessmedium.Person : null,
                                                   transaktion.Schliessmedium,
                                                   Standort = transaktion.Aktor != null && transaktion.Aktor.Tuerkomponente.Tuer != null ? transaktion.Aktor.Tuerkomponente.Tuer.Standort : null,
                                                   Tuer = transaktion.Aktor != null ? transaktion.Aktor.Tuerkomponente.Tuer : null,
                                                   Tuergruppe = transaktion.Aktor != null && transaktion.Aktor.Tuerkomponente.Tuer != null ? transaktion.Aktor.Tuerkomponente.Tuer.Tuergruppe : null,
                                                   Tuerkomponente = transaktion.Aktor != null ? transaktion.Aktor.Tuerkomponente : null,
                                                   AufbuchleserAktor = transaktion.Aktor,
                                                   Programmiergeraet = programmiergeraet,
                                                   Transaktion = transaktion,
                                                   Zkz = transaktion.ZkZ
                                                 }).ToListAsync();
      // Distinct, non-null permission ids of DownBerechtigung rows, kept in a set so that each id
      // is requested once.
      var dbTransaktionenGrouped = toList.Where(it => it.Transaktion.Transaktionstyp == TransaktionsTyp.DownBerechtigung)
                                         .Select(it => it.Transaktion.BerechtigungId)
                                         .WhereHasValue()
                                         .ToHashSet();

      // One batched lookup for all collected ids, instead of one per row.
      var berechtigungen = await GetBerechtigungInfosAsync(dbTransaktionenGrouped);
      // Capacity is the row count, the upper bound, since rows without change info are skipped.
      var aenderungStatusListe = new List<AenderungStatusDTO>(toList.Count);

      // Rows are processed one at a time, because each one awaits
      // GetTransaktionAenderungInfoAsync.
      foreach (var dbTransaktion in toList)
      {
        // The mapped transaction is enriched with component, door and location data from the
        // joined rows before the change info is derived from it.
        var transaktion = Mapper.Map<TransaktionDTO>(dbTransaktion.Transaktion);
        transaktion.TuerkomponenteId = dbTransaktion.Aktor?.TuerkomponenteId;
        transaktion.TuerkomponentenId = dbTransaktion.Tuerkomponente?.KomponentenId;
        transaktion.LanbeNex = dbTransaktion.Tuerkomponente?.LanbeNex;
        transaktion.Bauform = dbTransaktion.Tuerkomponente?.Bauform;
        transaktion.Zusatzkennung = dbTransaktion.Tuerkomponente?.Zusatzkennung;
        transaktion.TuerId = dbTransaktion.Tuer?.Id;
        transaktion.Tuername = dbTransaktion.Tuer?.Tuername;
        transaktion.StandortId = dbTransaktion.Tuer?.StandortId;
        transaktion.Standort = dbTransaktion.Standort?.Bezeichnung;
        transaktion.Tuergruppe = dbTransaktion.Tuergruppe?.Bezeichnung;

        BerechtigungInfo? berechtigungInfo = null;
        // Only DownBerechtigung transactions with a permission id get permission info. If that id
        // is missing from berechtigungen, TryGetValue leaves it null.
        if (dbTransaktion.Transaktion is { Transaktionstyp: TransaktionsTyp.DownBerechtigung, BerechtigungId: not null })
          berechtigungen.TryGetValue(dbTransaktion.Transaktion.BerechtigungId.Value, out berechtigungInfo);

        var aenderungsInfo = await GetTransaktionAenderungInfoAsync(transaktion, berechtigungInfo);
        
        // A null change info drops this transaction from the list.
        if (aenderungsInfo == null)
          continue;

        // RefId is the component id and RefVersion the transaction Aid. Revocation is always off,
        // and each entry counts as one single change.
        var aenderungStatus = new AenderungStatusDTO
        {
          Typ = aenderungsInfo.Typ,
          Info1 = aenderungsInfo.Info1,
          Info2 = aenderungsInfo.Info2,
          DetailTyp = aenderungsInfo.SubTyp,
          DetailInfo1 = aenderungsInfo.SubInfo1,
          DetailInfo2 = aenderungsInfo.SubInfo2,
          TuerId = aenderungsInfo.TuerId,
          Tuer = aenderungsInfo.TuerName,
          Standort = dbTransaktion.Standort?.Bezeichnung,
          Tuergruppe = dbTransaktion.Tuergruppe?.Bezeichnung,
          Tuerkomponente = dbTransaktion.Tuerkomponente?.KomponentenId.ToString(),
          TuerkomponenteId = dbTransaktion.Aktor?.TuerkomponenteId,
          TuerkomponenteZusatzkennung = dbTransaktion.Tuerkomponente?.Zusatzkennung,
          TuerkomponenteLanbeNex = dbTransaktion.Tuerkomponente?.LanbeNex,
          TuerkomponenteBauform = dbTransaktion.Tuerkomponente?.Bauform,
          AktorId = dbTransaktion.Aktor?.Id,
          Benutzer = dbTransaktion.Benutzer?.NameKurz,
          Zeitpunktabschluss = dbTransaktion.Transaktion.Zeitpunktabschluss,
          Fehlercode = dbTransaktion.Transaktion.Fehlercode,
          Fehlertext = dbTransaktion.Transaktion.Fehlertext,
          Angelegt = dbTransaktion.Transaktion.Zeitpunkterzeugt,
          RefId = dbTransaktion.Aktor?.TuerkomponenteId,
          RefVersion = dbTransaktion.Transaktion.Aid,
          RuecknahmeMoeglich = false,
          Einzelaenderungen = 1,
          VnBefehlLocalId = aenderungsInfo.VnBefehlLocalId,
          Aufbuchung = dbTransaktion.Schliessmedium?.Aufbuchung,
          SchliessmediumId = dbTransaktion.Schliessmedium?.Id,
          SchliessmediumLanbeNex = dbTransaktion.Schliessmedium?.LanbeNex,
          WHSchliessmediumId = dbTransaktion.Schliessmedium?.WHSchliessmediumId.ToString(),
          SchliessmediumBauform = dbTransaktion.Schliessmedium?.Bauform,
          PersonId = dbTransaktion.Person?.Id,
          Person = _personNameHelper.GetPersonName(dbTransaktion.Person?.Anrede, dbTransaktion.Person?.Vorname, dbTransaktion.Person?.Nachname),
          ZkzId = dbTransaktion.Zkz?.Id,
          ZkzBezeichnung = dbTransaktion.Zkz?.Bezeichnung
        };

        // Passes the transaction's ZkZ record along; the permission path passes null here.
        var transportInfo = new TransaktionTransportInfo(dbTransaktion.Transaktion, dbTransaktion.Aktor, dbTransaktion.Programmiergeraet, dbTransaktion.Zkz);
        var transaktionDTO = BuildAenderungStatusTransaktion(transportInfo, aktorIdAufbuchleserDictionary);

        // Each transaction change carries exactly its own transport entry.
        aenderungStatus.Transaktionen.Add(transaktionDTO);
        aenderungStatusListe.Add(aenderungStatus);
      }

      return aenderungStatusListe;
    }
  }
