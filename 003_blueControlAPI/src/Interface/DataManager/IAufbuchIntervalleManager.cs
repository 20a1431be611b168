/*
 * Adds a synchronous paged listing to the base AufbuchIntervall manager, driven by the DTO's own
 * ListQueryParameters type.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;

namespace blueControlAPI.Interface.DataManager;

public interface IAufbuchIntervalleManager : IBaseDataManager<AufbuchIntervall, AufbuchIntervallDTO>
{
    PagedResult<AufbuchIntervallDTO> GetItems(AufbuchIntervallDTO.ListQueryParameters queryParameters);
}
