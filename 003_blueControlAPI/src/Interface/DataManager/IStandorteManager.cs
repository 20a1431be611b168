/*
 * Adds to the base Standort manager a default-Standort lookup and a synchronous paged list. The
 * list is filtered by region ids and a filter string and sorted by sortBy and sort.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using System.Collections.Generic;

namespace blueControlAPI.Interface.DataManager;

public interface IStandorteManager : IBaseDataManager<Standort, StandortDTO>
{
    StandortDTO GetDefaultStandort();
    PagedResult<StandortDTO> GetItems(int page, int pageSize, List<long> regionen, string sortBy, SortType sort, string filter);
}
