using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// Captions of the door reserve fields.
/// </summary>
public interface ITuerReserveBezeichnungenManager : IBaseDataManager<TuerReserveBezeichnung, WertemengeDTO>
{
}
