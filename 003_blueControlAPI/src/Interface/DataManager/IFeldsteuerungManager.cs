using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;

namespace blueControlAPI.Interface.DataManager;

public interface IFeldsteuerungManager : IBaseDataManager<Feldsteuerung, FeldsteuerungDTO>
{
    /// <summary>
    /// Liefert eine Feldsteuerung zur gewünschten Objekt-ID aus der DB zurück
    /// </summary>
    /// <param name="id">Objekt-ID</param>
    Task<List<FeldsteuerungDTO>> GetFelderToObjektIdAsync(FeldsteuerungObjektId id);

    /// <summary>
    /// Addresses a single field setting by the pair of object ID and field ID. The return type is
    /// not nullable.
    /// </summary>
    FeldsteuerungDTO GetByObjektIdAndFeldId(FeldsteuerungObjektId objektId, long feldId);
    /// <summary>
    /// Listet alle Feldsteuerung-Objekte für die angegebenen Objekt-Ids
    /// </summary>
    PagedResult<FeldsteuerungDTO> GetItems(int page, int pageSize, List<FeldsteuerungObjektId> objektIds, string? sortBy, SortType sort, bool matchBasislizenz = true);
}
