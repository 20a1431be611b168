using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// Countries, the value list above the regions.
/// </summary>
public interface ILaenderManager : IBaseDataManager<Land, LandDTO>
{
}
