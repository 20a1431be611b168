/*
 * Maps tblKostenstellen with no columns beyond those of BasicWertemenge. The two static members
 * resolve IKostenstellenManager as its data manager and return the Kostenstelle field-control id.
 */
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblKostenstellen")]
    public class Kostenstelle : BasicWertemenge, IHasDataManager<Kostenstelle>, IHasFeldsteuerungObjektId<Kostenstelle>
    {
        public static IBaseDataManager<Kostenstelle> GetDataManager(IApiEnvironment apiEnvironment)
            => apiEnvironment.ResolveService<IKostenstellenManager>();

        public static FeldsteuerungObjektId GetFeldsteuerungObjektId()
            => FeldsteuerungObjektId.Kostenstelle;
    }
}
