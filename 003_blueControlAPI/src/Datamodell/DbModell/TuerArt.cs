/*
 * Maps the door-type value set to table tblTuerarten. It adds no columns of its own to
 * BasicWertemenge. Tuer.TuerartId points here. Its static methods return the ITuerartenManager
 * resolved from the environment and the field-control key Tuerart.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.General;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
	[Table("tblTuerarten")]
	public class Tuerart : BasicWertemenge, IHasDataManager<Tuerart>, IHasFeldsteuerungObjektId<Tuerart>
	{
		public static IBaseDataManager<Tuerart> GetDataManager(IApiEnvironment apiEnvironment)
		{
			return apiEnvironment.ResolveService<ITuerartenManager>()!;
		}

		public static FeldsteuerungDTO.FeldsteuerungObjektId GetFeldsteuerungObjektId()
		{
			return FeldsteuerungDTO.FeldsteuerungObjektId.Tuerart;
		}
	}
}
