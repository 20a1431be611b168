/*
 * Adds to the base Systemprotokoll manager one synchronous paged query, with filters and paging
 * bundled in ListQueryParameters.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;

namespace blueControlAPI.Interface.DataManager;

public interface ISystemprotokollManager : IBaseDataManager<Systemprotokoll, SystemprotokollDTO>
{
    PagedResult<SystemprotokollDTO> GetSystemprotokoll(SystemprotokollDTO.ListQueryParameters queryParameters);
}
