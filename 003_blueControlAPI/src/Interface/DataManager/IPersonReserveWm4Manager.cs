using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// Value list of the person reserve field Wm4.
/// </summary>
public interface IPersonReserveWm4Manager : IBaseDataManager<PersonReserveWm4, WertemengeDTO>
{
}
