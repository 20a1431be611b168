/*
 * Maps table tblTuerReserveBezeichnung to an entity that adds no columns of its own to
 * BasicWertemenge. It only links the type to its data manager and to its Feldsteuerung object id.
 */
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblTuerReserveBezeichnung")]
    public class TuerReserveBezeichnung : BasicWertemenge, IHasDataManager<TuerReserveBezeichnung>, IHasFeldsteuerungObjektId<TuerReserveBezeichnung>
    {
        /// <summary>
        /// Because it is declared static new, a call made through TuerReserveBezeichnung uses this
        /// method rather than an inherited static of that name, and it resolves
        /// ITuerReserveBezeichnungenManager from the given environment.
        /// </summary>
        public static new IBaseDataManager<TuerReserveBezeichnung> GetDataManager(IApiEnvironment apiEnvironment)
        {
            return apiEnvironment.ResolveService<ITuerReserveBezeichnungenManager>();
        }
        public static new FeldsteuerungDTO.FeldsteuerungObjektId GetFeldsteuerungObjektId()
        {
            return FeldsteuerungDTO.FeldsteuerungObjektId.TuerReserveBezeichnung;
        }
    }
}
