using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// Value list of the door reserve field Wm2.
/// </summary>
public interface ITuerReserveWm2Manager : IBaseDataManager<TuerReserveWm2, WertemengeDTO>
{
}
