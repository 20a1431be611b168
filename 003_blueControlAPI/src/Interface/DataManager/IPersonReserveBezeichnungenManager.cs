using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// Captions of the person reserve fields.
/// </summary>
public interface IPersonReserveBezeichnungenManager : IBaseDataManager<PersonReserveBezeichnung, WertemengeDTO>
{
}
