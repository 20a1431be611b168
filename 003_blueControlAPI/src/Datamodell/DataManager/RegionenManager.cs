/*
 * Serves the region lists of the value-set base manager and limits them to countries. The single
 * list and the paged list both read the first system settings row and keep only regions of its
 * country. The all-regions list instead takes an optional list of countries. Text filtering and
 * sorting use the localized name, with the "@@" marker removed before lookup, and any filtering
 * runs on rows already loaded into memory. Looking up an id by name also accepts a translated
 * name, and this manager never adds a region from a name.
 */
using System.Linq.Expressions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager;

public class RegionenManager(IApiEnvironment apiEnv)
    : BaseWertemengenManager<Region, RegionDTO>(apiEnv), IRegionenManager
{
    public override bool WriteAenderungsprotokoll => true;
    public override bool UsePreCacheCounter => true;

    public override async Task<List<RegionDTO>> GetItemListAsync()
    {
        // Only the first settings row is read; its LandId decides which regions are returned.
        var systemeinstellungen = await DbContext.Systemeinstellungen
            .FirstOrDefaultAsync();

        if (systemeinstellungen == null)
        {
            // A missing settings row is an error here, while the paged list below just skips the
            // country filter.
            throw new ObjectIsNull();
        }

        return await EntityDtoQueryBase
            .Where(p => p.LandId == systemeinstellungen.LandId)
            .ToListAsync();
    }

    public override async Task<PagedResult<RegionDTO>> GetItemsAsync(int page, int pageSize, string sortBy,
        SortType sort,
        string filter)
    {
        var items = EntityQueryBase.AsNoTracking();
        var queryParameters = new BaseDataListQueryParameters()
            { FilterText = filter, Page = page, PageSize = pageSize, SortBy = sortBy, Sort = sort };
        var systemeinstellungen = await DbContext.Systemeinstellungen.FirstOrDefaultAsync();
        if (systemeinstellungen is not null)
        {
            // With no settings row, no country filter applies and regions of every country are
            // returned.
            items = items.Where(e =>
                e.LandId == systemeinstellungen.LandId);
        }

        if (!string.IsNullOrEmpty(filter))
        {
            // The filter expression calls the localizer, so the rows are first loaded into memory
            // and then matched against the translated name. For example, a stored Bezeichnung
            // "@@Nord" is looked up as "Nord".
            Expression<Func<Region, string?>> getTranslatedBezeichnung = e => e.Bezeichnung != null
                ? ApiEnvironment.Loc.ValueForPropertyName(e.Bezeichnung.Replace("@@", ""))
                : null;
            var allItems = await items.ToListAsync();
            items = allItems.AsAsyncQueryable();

            items = items.ContainsByField(getTranslatedBezeichnung, filter);
        }


        // Both sort calls get the same query parameters, each with its own column name and
        // localized text without the "@@" marker.
        items = items.SortItemsByLocalizedProperty(
            item => item.Bezeichnung != null ? item.Bezeichnung.Replace("@@", "") : "",
            ApiEnvironment.Loc, queryParameters, "Bezeichnung"
        );
        items = items.SortItemsByLocalizedProperty(
            item => item.Beschreibung != null ? item.Beschreibung.Replace("@@", "") : "",
            ApiEnvironment.Loc, queryParameters, "Beschreibung");

        return await PagedResult<RegionDTO>.GetPagedResultAsync(
            Mapper,
            items,
            queryParameters
        );
    }

    public PagedResult<RegionDTO> GetItemsAll(int page, int pageSize, List<long> laender, string sortBy, SortType sort,
        string filter)
    {
        var items = EntityQueryBase.AsNoTracking();
        var queryParameters = new BaseDataListQueryParameters()
            { FilterText = filter, Page = page, PageSize = pageSize, SortBy = sortBy, Sort = sort };

        // A null or empty country list means no country restriction.
        if (laender is not null && laender.Count > 0)
        {
            items = items.IsOneOfIfSet(it => it.LandId, laender);
        }

        if (!string.IsNullOrEmpty(filter))
        {
            Expression<Func<Region, string?>> getTranslatedBezeichnung = e => e.Bezeichnung != null
                ? ApiEnvironment.Loc.ValueForPropertyName(e.Bezeichnung.Replace("@@", ""))
                : null;
            items = items.ToList().AsAsyncQueryable();

            items = items.ContainsByField(getTranslatedBezeichnung, filter);
        }


        items = items.SortItemsByLocalizedProperty(
            item => item.Bezeichnung != null ? item.Bezeichnung.Replace("@@", "") : "",
            ApiEnvironment.Loc, queryParameters, "Bezeichnung"
        );
        items = items.SortItemsByLocalizedProperty(
            item => item.Beschreibung != null ? item.Beschreibung.Replace("@@", "") : "",
            ApiEnvironment.Loc, queryParameters, "Beschreibung");
        return PagedResult<RegionDTO>.GetPagedResult(Mapper, items, queryParameters);
    }

    public override async Task<long?> GetOrAddIdForBezeichnungAsync(string bezeichnung,
        IBlueControlPrincipal principal, bool withTransaction = true)
    {
        // Passing the localizer lets a caller give either the stored Bezeichnung or its translated
        // text.
        return await GetOrAddIdForOptionallyTranslatedBezeichnungAsync(
            (loc, bez) => loc.ValueForPropertyName(bez),
            bezeichnung, principal, withTransaction
        );
    }

    protected override Task<long?> AddIdForBezeichnungAsync(string bezeichnung, IBlueControlPrincipal principal,
        bool withTransaction = true)
    {
        // Any call throws CreateRegionFirst, so this manager never creates a region from a name.
        throw new CreateRegionFirst();
    }
}
