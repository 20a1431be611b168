/*
 * Maps the door-group value set to table tblTuergruppen and adds no columns to BasicWertemenge.
 * Tuer.TuergruppeId points here. Its static methods give the field-control key Tuergruppe and
 * resolve ITuergruppenManager from the given environment.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.General;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
	[Table("tblTuergruppen")]
	public class Tuergruppe : BasicWertemenge, IHasDataManager<Tuergruppe>, IHasFeldsteuerungObjektId<Tuergruppe>
	{
		public static FeldsteuerungDTO.FeldsteuerungObjektId GetFeldsteuerungObjektId()
		{
			return FeldsteuerungDTO.FeldsteuerungObjektId.Tuergruppe;
		}

		public static IBaseDataManager<Tuergruppe> GetDataManager(IApiEnvironment apiEnvironment)
		{
			return apiEnvironment.ResolveService<ITuergruppenManager>()!;
		}
	}
}
