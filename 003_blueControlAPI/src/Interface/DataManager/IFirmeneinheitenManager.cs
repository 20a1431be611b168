using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// Company units.
/// </summary>
public interface IFirmeneinheitenManager : IBaseDataManager<Firmeneinheit, FirmeneinheitDTO>
{
}
