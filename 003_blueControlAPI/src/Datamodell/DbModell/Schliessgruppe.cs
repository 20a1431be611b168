/*
 * Maps Schliessgruppe records onto table tblSchliessgruppen with no columns beyond those inherited
 * from BasicWertemenge. Its static methods resolve the group manager from the environment and
 * return its FeldsteuerungObjektId.
 */
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    //CodeComment NotLocalized
    [Table("tblSchliessgruppen")]
    public class Schliessgruppe : BasicWertemenge, IHasDataManager<Schliessgruppe>, IHasFeldsteuerungObjektId<Schliessgruppe>
    {
        public static IBaseDataManager<Schliessgruppe> GetDataManager(IApiEnvironment apiEnvironment)
            => apiEnvironment.ResolveService<ISchliessgruppenManager>();

        public static FeldsteuerungObjektId GetFeldsteuerungObjektId()
            => FeldsteuerungObjektId.Schliessgruppe;
    }
}
