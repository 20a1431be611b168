using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// Value list of the person reserve field Wm5.
/// </summary>
public interface IPersonReserveWm5Manager : IBaseDataManager<PersonReserveWm5, WertemengeDTO>
{
}
