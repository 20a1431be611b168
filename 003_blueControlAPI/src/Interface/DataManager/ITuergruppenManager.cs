using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// Door groups, a value list of doors.
/// </summary>
public interface ITuergruppenManager : IBaseDataManager<Tuergruppe, WertemengeDTO>
{
}
