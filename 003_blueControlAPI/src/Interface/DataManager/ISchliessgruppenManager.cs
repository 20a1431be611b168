using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// Locking groups, a value list of persons.
/// </summary>
public interface ISchliessgruppenManager : IBaseDataManager<Schliessgruppe, WertemengeDTO>
{
}
