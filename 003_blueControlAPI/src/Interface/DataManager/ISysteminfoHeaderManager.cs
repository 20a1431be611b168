using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// System information header.
/// </summary>
public interface ISysteminfoHeaderManager : IBaseDataManager<SysteminfoHeader, SysteminfoHeaderDTO>
{
}
