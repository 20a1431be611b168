using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// Buildings, a value list of doors.
/// </summary>
public interface IGebaeudeManager : IBaseDataManager<Gebaeude, WertemengeDTO>
{
}
