/*
 * Data-manager contract for FeldAenderungsprotokoll: a DTO list by SatzId, plus a void operation
 * that takes a Person to anonymise in the protocol.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

public interface IFeldAenderungsprotokollManager : IBaseDataManager<FeldAenderungsprotokoll, FeldAenderungsprotokollDTO>
{
    List<FeldAenderungsprotokollDTO> GetFeldAenderungenBySatzIdDto(long id);
    void AnonymizationPersonInFeldAenderungsprotokoll(Person person);
}
