using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// Value list of the door reserve field Wm4.
/// </summary>
public interface ITuerReserveWm4Manager : IBaseDataManager<TuerReserveWm4, WertemengeDTO>
{
}
