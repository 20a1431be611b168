/*
 * Declares the data-manager contract for Tuer entities and their TuerDTO form, adding paged
 * listing, deletion, lookup by Tuernummer and Mandant filter-group handling to the inherited
 * contracts.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Interface.DataManager;

public interface ITuerenManager
    : IBaseDataManager<Tuer, TuerDTO>,
        IExportableBaseDataManager<Tuer, TuerDTO, TuerDTO>,
        ISupportsFilterText<Tuer>,
        IMandantFilteredDataManager<Tuer>
{
    Task<PagedResult<TuerDTO>> GetItemsAsync(TuerDTO.ListQueryParameters queryParameters, DateTime? utcDateTime = null);
    Task<PagedResult<TuerDTO>> ToPagedDtosAsync(IQueryable<Tuer> tueren, int page, int pageSize, string sortBy, SortType sort, DateTime utcDateTime);
    /// <summary>
    /// Takes a handling option for the Tuer's components together with newTuerId, plus the
    /// principal performing the delete.
    /// </summary>
    Task DeleteAsync(Tuer entity, TuerDTO.DoorComponentHandlingOnDelete tuerkomponentenHandling, long newTuerId, IBlueControlPrincipal principal);
    TuerDTO GetByTuernummerDto(int tuernummer, bool withTuerkomponentenList);
    Task AdjustFilterForMandantAsync(long mandantenId, List<FilterGroupDTO<TuerDTO.MandantenFilterFeldId>> filterGroups);
    /// <summary>
    /// Runs synchronously and receives the list to change in place, scoped by the given
    /// standortIds.
    /// </summary>
    void EnsurePredefinedFiltersPresent(List<FilterGroupDTO<TuerDTO.MandantenFilterFeldId>> filterGroups, List<long> standortIds);

    /// <summary>
    /// Returns an IQueryable that matches the first argument of ToPagedDtosAsync, so the caller can
    /// chain the two.
    /// </summary>
    Task<IQueryable<Tuer>> GetQueryableByFilterAsync(
        long mandantenId,
        List<FilterGroupDTO<TuerDTO.MandantenFilterFeldId>> filter);

    /// <summary>
    /// Takes a HashSet, so each id appears at most once.
    /// </summary>
    Task<List<TuerDisplayDataDTO>> GetDisplayDataAsync(HashSet<long> ids);
}
