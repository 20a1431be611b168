using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// Departments, a value list of persons.
/// </summary>
public interface IAbteilungenManager : IBaseDataManager<Abteilung, WertemengeDTO>
{
}
