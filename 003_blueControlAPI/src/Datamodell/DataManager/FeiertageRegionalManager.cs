/*
 * Manages regional holidays as a value list. Reads are limited to the country held in the system
 * settings, and each returned DTO gets holiday dates computed for the current UTC year. Writes
 * feed back into transaction generation: transactions for the affected region are regenerated
 * after an add, after an update that changes more than the value-list fields, and before a delete.
 * The injected TimeProvider supplies the reference year both for DTO hydration and for the
 * hardware list.
 */
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Worker;

namespace blueControlAPI.Datamodell.DataManager;
public class FeiertageRegionalManager : BaseWertemengenManager<FeiertagRegional, FeiertagRegionalDTO>,
    IFeiertageRegionalManager
{
    /// <summary>
    /// Source of the current UTC year. A substituted provider controls which year the holiday lists
    /// are computed for.
    /// </summary>
    private readonly TimeProvider _timeProvider;
    public FeiertageRegionalManager(IApiEnvironment apiEnv) : base(apiEnv)
    {
        _timeProvider = apiEnv.ResolveService<TimeProvider>();
    }

    public override bool WriteAenderungsprotokoll
    {
        get => true;

    }

    public override bool UsePreCacheCounter
    {
        get => true;
    }

    protected override FeiertagRegionalDTO HydrateDto(FeiertagRegionalDTO itemDto)
    {
        itemDto.FeiertagListe = FeiertagHelper.GetFeiertagList(itemDto,
            _timeProvider.GetUtcNow().Year);
        return itemDto;
    }

    /// <summary>
    /// Liefert alle FeiertagRegional der Landeinstellung
    /// </summary>
    private IQueryable<FeiertagRegionalDTO> GetItemQueryable()
    {
        // The first settings row supplies the country. Without a row the query cannot be scoped,
        // so it throws ObjectIsNull instead of returning the holidays of every country.
        var systemeinstellungen = DbContext.Systemeinstellungen.FirstOrDefault();
        if (systemeinstellungen == null)
        {
            throw new ObjectIsNull();
        }

        return (from e in EntityDtoQueryBase
                where e.LandId == systemeinstellungen.LandId
                select e);
    }

    public override async Task<List<FeiertagRegionalDTO>> GetItemListAsync()
    {
        var result = await GetItemQueryable().ToListAsync();
        return result;
    }

    public override async Task<PagedResult<FeiertagRegionalDTO>> GetItemsAsync(int page, int pageSize, string? sortBy, SortType sort, string? filter)
    {
        // Unlike GetItemQueryable, this tolerates a missing settings row and then pages over all
        // countries. The filters run on entities, and Mapper is passed so the paging helper
        // returns DTOs.
        var systemeinstellungen = await DbContext.Systemeinstellungen.FirstOrDefaultAsync();
        var query = EntityQueryBase;
        if (systemeinstellungen != null)
        {
            query = query.Where(e => e.LandId == systemeinstellungen.LandId);
        }
        if (!string.IsNullOrEmpty(filter))
        {
            query = query.ContainsByField(SearchFieldTyp, filter);
        }
        var result = await PagedResult<FeiertagRegionalDTO>.GetPagedResultAsync(Mapper, query, page, pageSize, sortBy, sort);
        return result;
    }

    protected override async Task ChangeEntityBeforeAddingAsync(FeiertagRegional entity,
        IBlueControlPrincipal principal)
    {
        // A non-zero LandId counts as already set by the caller. Only 0 brings in the default from
        // the system settings.
        if (entity.LandId != 0)
        {
            return;
        }

        var sysManager = new SystemeinstellungenManager(ApiEnvironment);
        // Reads the settings row with Id 1, not the first row the queries use. If that row has a
        // null LandId, the ! only silences the compiler and .Value throws
        // InvalidOperationException.
        var sys = await sysManager.GetByIdAsync(1);
        if (sys == null)
        {
            return;
        }

        entity.LandId = sys.LandId!.Value;
        entity.Land = sys.Land;
    }

    protected override async Task AfterAddingAsync(FeiertagRegional entity, IBlueControlPrincipal principal)
    {
        var transaktionsWorker = new TransaktionenWorker(ApiEnvironment);
        await transaktionsWorker.ErzeugeFeiertagRegionenTransaktionenAsync(entity.RegionId);
    }

    protected override async Task AfterUpdateAsync(FeiertagRegional entityToDb, FeiertagRegional oldEntityDb,
        IBlueControlPrincipal principal)
    {
        // Skips regeneration when CompareHelper reports no difference outside the value-list
        // fields.
        if (CompareHelper.PropertiesAreEqualWithoutWertemengeFields(entityToDb, oldEntityDb))
        {
            return;
        }

        // A moved holiday affects two regions. For example, changing RegionId 3 to 5 regenerates
        // region 3 through the old entity here, then region 5 below.
        if (entityToDb.RegionId != oldEntityDb.RegionId)
        {
            await AfterAddingAsync(oldEntityDb, principal);
        }

        await AfterAddingAsync(entityToDb, principal);
    }

    protected override async Task<bool> CheckEntityBeforeDeleteAsync(FeiertagRegional entity, IBlueControlPrincipal principal)
    {
        // Regenerates the region's transactions before the delete and always returns false.
        await AfterAddingAsync(entity, principal);
        return false;
    }

    public List<FeiertagRegionalDTO> GetFeiertagslisteForHardware(int numberOfYears, long regionId)
    {
        // Goes through GetItemQueryable, so it throws ObjectIsNull when no settings row exists.
        // Each item's list starts from the current UTC year, and numberOfYears and true are passed
        // to FeiertagHelper as they are.
        var erg = GetItemQueryable().Where(f => f.RegionId == regionId).ToList();
        foreach (var item in erg)
        {
            item.FeiertagListe = FeiertagHelper.GetFeiertagList(item,
                _timeProvider.GetUtcNow().Year, numberOfYears, true);
        }

        return erg;
    }
}
