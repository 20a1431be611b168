/*
 * Extends the base manager for Anzeigeeinstellung with reads by benutzer id. One returns all
 * settings as a DTO list, and the other returns the setting for a single FeldsteuerungObjektId or
 * null.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;

namespace blueControlAPI.Interface.DataManager;

public interface IAnzeigeeinstellungenManager : IBaseDataManager<Anzeigeeinstellung, AnzeigeeinstellungDTO>
{
    List<AnzeigeeinstellungDTO> GetAnzeigeeinstellungenToBenutzerId(long benutzerId);

    AnzeigeeinstellungDTO? GetAnzeigeeinstellungenToBenutzerIdObjektId(long benutzerId, FeldsteuerungObjektId objektId);
}
