/*
 * Declares the entity for tblPersonReserveBezeichnung, which has no columns beyond those
 * BasicWertemenge supplies. It adds two static lookups that hide same-named statics in the base:
 * one resolves IPersonReserveBezeichnungenManager, the other returns the matching field-control
 * object id.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    /// <summary>
    /// singletone object; to store the freefield descriptions for the persons
    /// </summary>
    [Table("tblPersonReserveBezeichnung")]
    public class PersonReserveBezeichnung : BasicWertemenge, IHasDataManager<PersonReserveBezeichnung>, IHasFeldsteuerungObjektId<PersonReserveBezeichnung>
    {
        /// <summary>
        /// Typed as IBaseDataManager&lt;PersonReserveBezeichnung&gt;, so callers get the generic
        /// manager view of the specific service.
        /// </summary>
        public static new IBaseDataManager<PersonReserveBezeichnung> GetDataManager(IApiEnvironment apiEnvironment)
        {
            return apiEnvironment.ResolveService<IPersonReserveBezeichnungenManager>();
        }

        public static new FeldsteuerungDTO.FeldsteuerungObjektId GetFeldsteuerungObjektId()
        {
            return FeldsteuerungDTO.FeldsteuerungObjektId.PersonReserveBezeichnung;
        }
    }
}
