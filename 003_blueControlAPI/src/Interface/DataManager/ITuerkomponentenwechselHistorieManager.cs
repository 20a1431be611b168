/*
 * Declares how changes of Tuerkomponenten are recorded and listed as paged history for one
 * Tuerkomponente.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Interface.DataManager;

public interface ITuerkomponentenwechselHistorieManager
{
    PagedResult<TuerkomponentewechselHistorieDTO> GetItems(int page, int pageSize, string sortBy, SortType sort, long TuerkomponenteId);
    
    /// <summary>
    /// Is asynchronous and takes a whole collection of Tuerkomponenten at once.
    /// </summary>
    Task AddInitialTuerkomponenteWechselAsync(IReadOnlyCollection<Tuerkomponente> tuerkomponenten, IBlueControlPrincipal principal);

    /// <summary>
    /// Runs synchronously and shares the parameters of MarkTuerkomponenteWechsel; tuerId may be
    /// null.
    /// </summary>
    void AddTuerkomponenteWechsel(long tuerkomponenteId, long? tuerId, bool depot, IBlueControlPrincipal principal);

    void MarkTuerkomponenteWechsel(long tuerkomponenteId, long? tuerId, bool depot, IBlueControlPrincipal principal);
}
