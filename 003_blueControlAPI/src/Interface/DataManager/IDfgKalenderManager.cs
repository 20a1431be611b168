using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// Calendars of the permanent-release function (DFG).
/// </summary>
public interface IDfgKalenderManager : IBaseDataManager<DfgKalender, DfgKalenderDTO>
{
}
