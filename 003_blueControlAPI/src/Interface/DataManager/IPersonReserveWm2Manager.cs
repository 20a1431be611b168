using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// Value list of the person reserve field Wm2.
/// </summary>
public interface IPersonReserveWm2Manager : IBaseDataManager<PersonReserveWm2, WertemengeDTO>
{
}
