using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// Contact persons of the system information.
/// </summary>
public interface ISysteminfoAnsprechpartnerManager : IBaseDataManager<SysteminfoAnsprechpartner, SysteminfoAnsprechpartnerDTO>
{
}
