using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// Value list of the door reserve field Wm1.
/// </summary>
public interface ITuerReserveWm1Manager : IBaseDataManager<TuerReserveWm1, WertemengeDTO>
{
}
