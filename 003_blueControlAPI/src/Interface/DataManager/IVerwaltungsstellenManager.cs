using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// Administrative offices, a value list of persons.
/// </summary>
public interface IVerwaltungsstellenManager : IBaseDataManager<Verwaltungsstelle, WertemengeDTO>
{
}
