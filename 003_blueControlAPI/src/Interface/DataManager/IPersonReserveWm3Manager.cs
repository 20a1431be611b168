using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// Value list of the person reserve field Wm3.
/// </summary>
public interface IPersonReserveWm3Manager : IBaseDataManager<PersonReserveWm3, WertemengeDTO>
{
}
