using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// Value list of the door reserve field Wm5.
/// </summary>
public interface ITuerReserveWm5Manager : IBaseDataManager<TuerReserveWm5, WertemengeDTO>
{
}
