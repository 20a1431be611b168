using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// Schnittstelle für HotelBereiche-DataManager
/// </summary>
public interface IHotelBereicheManager : IBaseDataManager<HotelBereich, HotelBereichGetDTO, HotelBereichSetDTO>
{
    /// <summary>
    /// Liefert alle Standardbereiche aus blueControl und die in <paramref name="zusatzbereichIds"/> angegebenen Zusatzbereiche.
    /// </summary>
    Task<IReadOnlyCollection<HotelBereich>> GetStandardAndZusatzbereicheAsync(ISet<long> zusatzbereichIds);

    /// <summary>
    /// Synchronisiert die HotelBereiche in der Datenbank mit dem aktuellen blueControl-System. Bestehende nicht mehr benötigte Bereiche werden gelöscht, neue hinzugefügt.
    /// </summary>
    Task SynchronizeAsync(IReadOnlyList<HotelBereichSetDTO> allItems, IBlueControlPrincipal principal, bool withTransaction = true);
}
