/*
 * Declares read access to Batterietyp data: a DTO list, paging, lookups by id or by string, and a
 * BatteryTableEntry table, plus a ClearCache call.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.WhComm.Info;

namespace blueControlAPI.Interface.DataManager;

public interface IBatterietypenManager
{
    Task<List<BatterietypDTO>> GetItemListAsync();

    Task<PagedResult<BatterietypDTO>> GetItemsAsync(int page, int pageSize, string sortBy, SortType sort, string filter);

    Task<BatterietypDTO?> GetByIdDtoAsync(long id);

    Task<string?> GetBeschreibungForIdAsync(long id);

    Task<long> GetIdByBatterietypenStringAsync(string batterietypenString);

    Task<IReadOnlyList<BatteryTableEntry>> GetBatteryTableAsync();

    /// <summary>
    /// Synchronous, unlike the other reads, and may return null.
    /// </summary>
    BatteryTableEntry? GetExterneSpannungsversorgung();

    void ClearCache();
}
