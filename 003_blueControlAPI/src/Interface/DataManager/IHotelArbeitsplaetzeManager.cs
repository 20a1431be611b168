using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// Schnittstelle für HotelArbeitsplätze für DataManager
/// </summary>
public interface IHotelArbeitsplaetzeManager : IBaseDataManager<HotelArbeitsplatz, HotelArbeitsplatzGetDTO, HotelArbeitsplatzSetDTO>
{
    /// <summary>
    /// Synchronisiert die HotelArbeitsplätze in der Datenbank mit dem aktuellen blueControl-System. Bestehende nicht mehr benötigte Arbeitsplätze werden gelöscht, neue hinzugefügt.
    /// </summary>
    Task SynchronizeAsync(IReadOnlyList<HotelArbeitsplatzSetDTO> allItems, IBlueControlPrincipal principal, bool withTransaction = true);
}
