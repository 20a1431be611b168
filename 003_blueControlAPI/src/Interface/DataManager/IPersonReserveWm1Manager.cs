using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// Value list of the person reserve field Wm1.
/// </summary>
public interface IPersonReserveWm1Manager : IBaseDataManager<PersonReserveWm1, WertemengeDTO>
{
}
