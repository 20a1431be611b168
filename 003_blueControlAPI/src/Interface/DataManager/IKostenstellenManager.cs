using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// Cost centres, a value list of persons.
/// </summary>
public interface IKostenstellenManager : IBaseDataManager<Kostenstelle, WertemengeDTO>
{
}
