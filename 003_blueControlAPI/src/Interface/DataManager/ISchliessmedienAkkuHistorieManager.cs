using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// Battery history of identification media.
/// </summary>
public interface ISchliessmedienAkkuHistorieManager : IBaseDataManager<SchliessmediumAkkuHistorie, SchliessmediumAkkuHistorieDTO>
{
}
