/*
 * Adds to the base SysteminfoHistorie manager one async paged query, whose filters and paging
 * arrive bundled in ListQueryParameters.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager;

public interface ISysteminfoHistorieManager : IBaseDataManager<SysteminfoHistorie, SysteminfoHistorieDTO>
{
    Task<PagedResult<SysteminfoHistorieDTO>> GetItemsAsync(SysteminfoHistorieDTO.ListQueryParameters queryParameters);
}
