/*
 * Lookup, filter and read operations for locking media. Text filters are built as expression trees
 * that the paged list queries apply. The find method projects rows to DTOs, pages them, then fills
 * in transaction status and battery data per page item. Several lookups find a medium by its
 * current id, its former ids or its LanbeNex. The read path takes a medium from the comm worker: a
 * stored match gets updated device info, and an unknown medium gets default values before it is
 * mapped to a DTO.
 */
using AutoMapper.QueryableExtensions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Worker;
using LinqKit;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.Datamodell.DataManager;

public partial class SchliessmedienManager
    : BaseDataManager<
        Schliessmedium,
        SchliessmediumGetDTO,
        SchliessmediumDTO
    >,
        ISchliessmedienManager,
        ISupportsFilterText<
            SchliessmedienManager,
            Schliessmedium,
            SchliessmediumDTO.FeldId
        >
{
    /// <summary>
    /// Passes both permission flags through to the shared paged list, with a hydrate step that
    /// hands the query back as it came.
    /// </summary>
    public async Task<PagedResult<IdentmediumMitVnBefehlsStatusDTO>> GetItemsForVnBefehlAsync(SchliessmediumDTO.VnListQueryParameters queryParameters, bool schliessmedienberechtigung, bool generalberechtigung)
    {
        var ergebnis = await GetItemsAsync<SchliessmediumDTO.VnListQueryParameters, IdentmediumMitVnBefehlsStatusDTO>(
            queryParameters,
            schliessmedienberechtigung,
            generalberechtigung,
            (apiEnvironment, queryParameters, query) =>
            {
                // This model keeps no FlexCode order status on the medium (the status is read
                // per page after the query), so no medium is filtered out for lacking an open
                // order; the first commit's filter is in SchliessmedienManager.Lookups.OtherVersion.cs.
                return Task.FromResult(query);
            });
        return ergebnis;
    }

    private async Task<PagedResult<TResult>> GetItemsAsync<TQueryParameters, TResult>(
        TQueryParameters queryParameters,
        bool schliessmedienberechtigung,
        bool generalberechtigung,
        Func<IApiEnvironment, TQueryParameters, IQueryable<TResult>, Task<IQueryable<TResult>>>
            hydrateQueryableAsync
    )
        where TQueryParameters : SchliessmediumDTO.ListQueryParameters
        where TResult : SchliessmediumGetDTO
    {
        // Queries start from the base query so that the Mandant filter is applied before the
        // permission filter. (SchliessmedienManager.GetPaginatedList.cs's GetPaginatedListAsync starts there and filters, sorts and
        // pages with the query parameters; the first commit's AuthorizationModuleFilter call,
        // which no file holds, is in SchliessmedienManager.Lookups.OtherVersion.cs.)
        IQueryable<Schliessmedium> queryStart = base.EntityQueryBase; // BaseDataManager includes the Mandant filter
        // Query parameters, both permission flags and the hydrate callback are forwarded
        // unchanged, so the paged list does all filtering, sorting and paging.
        PagedResult<TResult> ergebnis =
            await GetPaginatedListAsync(
                queryParameters,
                schliessmedienberechtigung,
                generalberechtigung,
                hydrateQueryableAsync
            );

        return ergebnis;
    }

    /// <summary>
    /// The text filter with the reserve fields the given environment shows in its list.
    /// </summary>
    public Expression<Func<Schliessmedium, bool>> BuildFilterPredicateByText(IApiEnvironment apiEnvironment, string filterText, bool defaultExpression)
        => BuildFilterPredicateByText(filterText, defaultExpression, GetReserveFelderForTextFilter(apiEnvironment));

    /// <summary>
    /// Returns an empty set for every environment.
    /// </summary>
    public static IReadOnlySet<SchliessmediumDTO.FeldId> GetReserveFelderForTextFilter(
        IApiEnvironment apiEnvironment
    )
    {
        var reserveFelder = ImmutableHashSet<SchliessmediumDTO.FeldId>.Empty;
        return reserveFelder;
    }

    public static Expression<Func<Schliessmedium, bool>>
    BuildFilterPredicateByText
    (
        string filterText,
        bool defaultExpression,
        IReadOnlySet<SchliessmediumDTO.FeldId> reserveFelder
    )
    {
        return BuildFilterPredicateByText(filterText, defaultExpression);
    }

    private static Expression<Func<Schliessmedium, bool>>
    BuildFilterPredicateByText
    (
        string filterText,
        bool defaultExpression
    )
    {
        // An empty or whitespace-only text gives a constant predicate, so `defaultExpression`
        // decides whether every row matches or none does.
        if (string.IsNullOrWhiteSpace(filterText))
        {
            return PredicateBuilder.New<Schliessmedium>(defaultExpression);
        }

        // Example: "Meier, Hans" becomes "meier, hans" and splits into ["meier", "hans"], two
        // terms. "4711" has no separator and stays one term. A text of only separators, such as
        // ",", splits into zero terms and also takes the single-term branch below.
        string lowerFilterText = filterText.ToLower().Trim();
        char[] seperators = [',', ' '];
        string[] nameParts =
            lowerFilterText.IndexOfAny(seperators) >= 0
                ? lowerFilterText.Split(seperators, StringSplitOptions.RemoveEmptyEntries)
                : [lowerFilterText];

        // A single term is matched against the person fields or against LanbeNex and Zusatzkennung.
        // Several terms, split on comma or space, are matched only against the person fields.
        return nameParts.Length <= 1
            ? BuildPersonFilterPredicateByText(nameParts, defaultExpression)
                .Or(BuildFilterPredicateByTextIgnoringPerson(lowerFilterText))
            : BuildPersonFilterPredicateByText(nameParts, defaultExpression);
    }

    /// <summary>
    /// Used for the single-term case. The text must already be lower-cased, because only
    /// `Zusatzkennung` is lowered here. LanbeNex is matched as a substring of its decimal digits,
    /// so "45" matches 12345.
    /// </summary>
    public static Expression<Func<Schliessmedium, bool>>
    BuildFilterPredicateByTextIgnoringPerson
    (
        string lowerFilterText
    )
    {
        // A LanbeNex of 0 and an empty Zusatzkennung are excluded, so unset identifiers never match
        // any filter text.
        return i =>
            (i.LanbeNex != 0L && i.LanbeNex.ToString().Contains(lowerFilterText)) ||
            (i.Zusatzkennung != string.Empty && i.Zusatzkennung.ToLower().Contains(lowerFilterText));
    }

    public PagedResult<SchliessmediumGetDTO> Find(
        Dictionary<string, string> findParams,
        PagingQueryParameters pagingParams
    )
    {
        // Rows are filtered on the property/value pairs in `findParams` and projected to DTOs
        // inside the query, so only DTO columns are read.
        IQueryable<SchliessmediumGetDTO> complexQuery = EntityQueryBase.WherePropertiesEqual(findParams).ProjectTo<SchliessmediumGetDTO>(Mapper.ConfigurationProvider);

        // Sorting happens only when a sort field is given; otherwise page order is whatever the
        // query returns.
        if (!string.IsNullOrEmpty(pagingParams.SortBy))
            complexQuery = complexQuery.OrderBy(pagingParams.SortBy, pagingParams.Sort);

        var pagedQuery = complexQuery
            .Slice(pagingParams.Page, pagingParams.PageSize, pagingParams.SkipTotal);

        // Only media with `Aufbuchung` set on the current page are collected, so statuses are
        // fetched for one page, not the whole result.
        var abgeschlosseneAufbuchungDtoIds = pagedQuery.list
            .Where(item => item.Aufbuchung)
            .Select(item => item.Id)
            .ToList();

        var vnStatuses = GetVnStatuses(abgeschlosseneAufbuchungDtoIds);

        foreach (var item in pagedQuery.list)
        {
            // Items without an entry in `vnStatuses` keep the status from the projection.
            if (item.Aufbuchung && vnStatuses.TryGetValue(item.Id, out TransaktionsStatus vnStatus))
                // Block 13.1: 'Abgeschlossen' nur wenn 'AId' == 'AIdBuchungen',
                // sonst Status aus letzter VN (z.B. 'Anfrage abgeholt')
                item.TransaktionsStatus = item.AIdBuchungen == item.AId
                    ? TransaktionsStatus.Abgeschlossen
                    : vnStatus;

            // Each active key on the page costs one more battery lookup.
            if (item.Bauform == SchliessmediumDTO.Bauformen.AktiverSchluessel)
            {
                // With no battery record, the event time becomes null while the remaining capacity
                // keeps its projected value.
                AktivschluesselAkkuzustand? latestBatteryData = GetLatestBatteryData(item.Id);
                item.AkkuLetztesEreignis = latestBatteryData?.DateTimeUtc;
                item.AkkuRestkapazitaetProzent = latestBatteryData is not null ? latestBatteryData.RestkapazitaetProzent : item.AkkuRestkapazitaetProzent;
            }
        }

        return PagedResult.FromSliceResult(pagedQuery, pagingParams.Page, pagingParams.PageSize);
    }

    /// <summary>
    /// Rows whose `BdeAuftragsnummer` is null are excluded explicitly. Reads are untracked, and the
    /// set collapses duplicate ids.
    /// </summary>
    public async Task<HashSet<int>> GetWhSchliessmediumIdsFromBdeImportAsync(long bdeAuftragsnummer)
    {
        return (await EntityDbSet
            .AsNoTracking()
            .Where(x =>
                x.BdeAuftragsnummer != null &&
                x.BdeAuftragsnummer == bdeAuftragsnummer)
            .Select(x => x.WHSchliessmediumId)
            .ToListAsync())
            .ToHashSet();
    }

    /// <summary>
    /// The id list is translated into an IN condition. The returned entities are tracked, so
    /// changes to them can be saved through the context.
    /// </summary>
    public List<Schliessmedium> GetSchliessmedienByIdList(IEnumerable<long> idList)
    {
        return EntityDbSet.Where(e => idList.Contains(e.Id)).ToList();
    }

    public async Task<Schliessmedium?> GetByWhSchliessmediumIdAsync(int whSchliessmediumId)
    {
        // The current id is searched first. Only if nothing matches does a second query search the
        // former ids, so a current match always wins.
        var schliessmedium = await EntityDbSet.FirstOrDefaultAsync(im => im.WHSchliessmediumId == whSchliessmediumId) ??
            await EntityDbSet.FirstOrDefaultAsync(im => im.WHSchliessmediumIdsAlt.Contains(whSchliessmediumId));
        return schliessmedium;
    }

    public async Task<Schliessmedium?> GetByWhSchliessmediumIdOrLanbenexAsync(int whSchliessmediumId, long lanbenex)
    {
        // A match on either the current id or the LanbeNex wins over a match in the former ids. If
        // several rows match, the first one returned is used.
        var schliessmedium =
            await EntityDbSet.FirstOrDefaultAsync(im => im.WHSchliessmediumId == whSchliessmediumId ||
                                                        im.LanbeNex == lanbenex) ??
            await EntityDbSet.FirstOrDefaultAsync(im => im.WHSchliessmediumIdsAlt.Contains(whSchliessmediumId));

        return schliessmedium;
    }

    /// <summary>
    /// Returns the first match without ordering, so duplicate LanbeNex values give no defined
    /// winner.
    /// </summary>
    public async Task<Schliessmedium?> GetByLanbenexAsync(long lanbenex)
    {
        var schliessmedium = await EntityDbSet.FirstOrDefaultAsync(im => im.LanbeNex == lanbenex);

        return schliessmedium;
    }

    /// <summary>
    /// Loads the medium with all ten listed references eagerly in one synchronous query. Returns
    /// null when the id does not exist.
    /// </summary>
    public Schliessmedium? GetByIdWithAllFkReferences(long id)
    {
        return EntityDbSet
            .Include(sm => sm.Zeitprofilreferenz1)
            .Include(sm => sm.Zeitprofilreferenz2)
            .Include(sm => sm.Zeitprofilreferenz3)
            .Include(sm => sm.Schluesselzeitprofil1)
            .Include(sm => sm.Schluesselzeitprofil2)
            .Include(sm => sm.Schluesselzeitprofil3)
            .Include(sm => sm.Tuerkomponenteletzteaufbuchung)
            .Include(sm => sm.Person)
            .Include(sm => sm.Aufbuchberechtigung)
            .Include(sm => sm.AufbuchIntervall)
            .FirstOrDefault(s => s.Id == id);
    }

    /// <summary>
    /// True only when the medium exists, is blocked, and has a viral block value. Null or unblocked
    /// media give false.
    /// </summary>
    public static bool IstViralGesperrt(Schliessmedium? identmedium)
    {
        return (identmedium != null && identmedium.Gesperrt) ? identmedium.ViralGesperrt != null : false;
    }

    public long GetNextSchliessmediumAId(Schliessmedium medium)
    {
        return GetNextSchliessmediumAId(medium.AId, medium.AIdBuchungen);
    }

    /// <summary>
    /// Example: AId 500 with AIdBuchungen 520 gives 620. AId 500 with AIdBuchungen 500 or 400 gives
    /// 501.
    /// </summary>
    public long GetNextSchliessmediumAId(long aId, long aIdBuchungen)
    {
        return aIdBuchungen > aId ? aIdBuchungen + 100L : aId + 1L;
    }

    public async Task<SchliessmediumGetDTO> SchliessmediumInitialisierenOfflineAsync(
        Schliessmedium identmedium,
        IBlueControlPrincipal principal
    )
    {
        // Passes `false` to the shared initialisation; the VN variant below passes `true`.
        var result = await SchliessmediumInitialisierenAsync(identmedium, false, principal);
        return result;
    }

    public async Task<SchliessmediumGetDTO> SchliessmediumInitialisierenVnAsync(
        SchliessmediumDTO identmedium,
        IBlueControlPrincipal principal
    )
    {
        // The DTO is mapped to an entity first, because the shared initialisation takes an entity.
        var identmedium2 = ApiEnvironment.Mapper.Map<Schliessmedium>(identmedium);
        var result = await SchliessmediumInitialisierenAsync(identmedium2, true, principal);
        return result;
    }

    public async Task<SchliessmediumDTO> SchliessmediumEinlesenAsync(IBlueControlPrincipal principal)
    {
        // Throws `UserNotExist` before any device access when the principal has no user record.
        Benutzer benutzer = await GetBenutzerAsync(principal) ?? throw new UserNotExist();

        var readSchliessmediumResult = await _commSchliessmedienWorker.ReadSchliessmediumAsync(benutzer, principal.UserSessionId, false, false, 0u);
        var (transponder, akkuzustand) = readSchliessmediumResult;

        // Undefined enum values and the listed types are rejected before any database lookup, so
        // they are neither updated nor prepared as new keys. (Shapes this model's Bauformen does not
        // name are caught by the IsDefined check.)
        if (!Enum.IsDefined(typeof(SchliessmediumDTO.Bauformen), transponder.Bauform) ||
            transponder.Bauform == SchliessmediumDTO.Bauformen.Undefined ||
            transponder.Bauform == SchliessmediumDTO.Bauformen.Programmieradapter)
            throw new SchliessmediumWrongBauform();

        // A medium counts as known when its current id or LanbeNex matches, or failing that, its
        // former ids.
        var dbItem = await GetByWhSchliessmediumIdOrLanbenexAsync(transponder.WHSchliessmediumId, transponder.LanbeNex);

        if (dbItem != null)
        {
            // Updates the stored medium's boot loader, firmware and battery info with the current
            // UTC time.
            var reserveAuthMeInfo = await UpdateAktivIdentmediumInfoAsync(dbItem, transponder.Bootloaderversion, transponder.As<IOptionalFirmwareversion>().GetFirmwareversionTriplet(), akkuzustand, _timeProvider.GetUtcNow().UtcDateTime, principal);

            // The update is persisted only when the call above returns true; otherwise the stored
            // row is returned as it is.
            if (reserveAuthMeInfo == true)
                await UpdateAsync(dbItem.Id, dbItem, false, principal, true);

            var resultMap = await MapToHydratedDtoAsync(dbItem);
            return resultMap;
        }

        // Unknown medium: defaults are set on the read data, which is mapped and returned without
        // being stored here.
        transponder.Zeitprofilreferenz1Id = 0L;
        transponder.GueltigVon = _timeProvider.GetUtcNow().UtcDateTime;
        transponder.Freieschrankwahl = false;
        transponder.Freigabezeit = 0;
        transponder.Dfgberechtigt = false;

        // An existing value is kept; only a missing one is set to 1.
        transponder.AufbuchberechtigungId ??= 1L;
        transponder.Zeitereignisse = false;

        // Only active keys are checked for an available firmware update before mapping.
        if (transponder.Bauform == SchliessmediumDTO.Bauformen.AktiverSchluessel)
        {
            var fwupdateManager = ApiEnvironment.ResolveService<IFirmwareupdatesManager>();
            await fwupdateManager.UpdateAktivIdentmediumFirmwareupdateAvailableAsync(transponder);
        }

        return Mapper
            .Map<SchliessmediumDTO>(transponder);
    }

    public async Task<SchliessmediumIdentDTO> SchliessmediumIdentifizieren(IBlueControlPrincipal principal)
    {
        // The identification of this model reads the medium, updates its device info and compares
        // it with the stored record (IdentAsync). The first commit's version, on a worker call and
        // DTO fields this model lacks, is in SchliessmedienManager.Lookups.OtherVersion.cs.
        return await IdentAsync(principal);
    }

    public static bool PhysikalischesIdentmediumPropertiesAreEqual(
        IPhysikalischesSchliessmedium left,
        IPhysikalischesSchliessmedium right
    )
    {
        // Properties are compared except the excluded ones. Both validity dates must also agree to
        // the second, so sub-second differences do not make two media unequal.
        return CompareHelper.PropertiesAreEqual<IPhysikalischesSchliessmedium>(left, right, ExcludedPropertiesForPhysikalischesSchliessmediumComparison) &&
               DateAndTimeMethods.EqualsUpToSeconds(left.GueltigBis, right.GueltigBis) &&
               DateAndTimeMethods.EqualsUpToSeconds(left.GueltigVon, right.GueltigVon);
    }
}
