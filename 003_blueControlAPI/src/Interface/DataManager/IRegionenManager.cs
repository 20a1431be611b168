using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using System.Collections.Generic;

namespace blueControlAPI.Interface.DataManager;

/// <inheritDoc cref="IBaseDataManager{Region}"/>
public interface IRegionenManager : IBaseDataManager<Region, RegionDTO>,
                                    IBaseDataManager<Region, RegionDTO, RegionDTO>
{
    /// <inheritdoc cref="IBaseDataManager{T}.GetItems"/>
    PagedResult<RegionDTO> GetItemsAll(int page, int pageSize, List<long> laender, string sortBy,
                                       SortType sort, string filter);
}
