using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// Value list of the door reserve field Wm3.
/// </summary>
public interface ITuerReserveWm3Manager : IBaseDataManager<TuerReserveWm3, WertemengeDTO>
{
}
