/*
 * Extends the base manager for AnzeigeFilter with two lookups by FeldsteuerungObjektId and
 * bezeichnung. One is scoped to a benutzer id and the other has no user; either may return null.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;

namespace blueControlAPI.Interface.DataManager;

public interface IAnzeigeFilterManager : IBaseDataManager<AnzeigeFilter, AnzeigeFilterDTO>
{
    AnzeigeFilter? GetAnzeigeFilterByObjectAndUserId(long benutzerId, FeldsteuerungObjektId objektId, string bezeichnung);

    AnzeigeFilter? GetGlobalAnzeigeFilterByObjectId(FeldsteuerungObjektId objektId, string bezeichnung);
}
