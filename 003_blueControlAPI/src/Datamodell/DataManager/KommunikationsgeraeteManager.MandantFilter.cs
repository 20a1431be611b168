using blueControlAPI.Datamodell.DbModell;
using System.Linq.Expressions;

namespace blueControlAPI.Datamodell.DataManager
{
	public partial class KommunikationsgeraeteManager
	{
		/// <summary>
		/// A communication device belongs to the tenant when a ZKZ at one of the tenant's sites or a
		/// door component of the tenant uses it. A device nobody uses yet stays visible to every
		/// tenant, so it can be created and then assigned.
		/// </summary>
		private (Expression<Func<Kommunikationsgeraet, bool>> Expr, Lazy<Func<Kommunikationsgeraet, bool>> Compiled) BuildMandantFilter(Mandant mandant)
		{
			var mandantId = mandant.Id;
			var standortIds = mandant.Standorte.Select(s => s.StandortId).ToList();
			var zkz = DbContext.Zkz;
			var tuerkomponenten = DbContext.Tuerkomponenten;
			Expression<Func<Kommunikationsgeraet, bool>> filter = k =>
				zkz.Any(z => z.KommunikationsgeraetId == k.Id && standortIds.Contains(z.StandortId))
				|| tuerkomponenten.Any(tk => tk.KommunikationsgeraetId == k.Id
					&& (tk.MandantId == mandantId || (tk.Tuer != null && standortIds.Contains(tk.Tuer.StandortId))))
				|| (!zkz.Any(z => z.KommunikationsgeraetId == k.Id) && !tuerkomponenten.Any(tk => tk.KommunikationsgeraetId == k.Id));
			return (filter, new Lazy<Func<Kommunikationsgeraet, bool>>(filter.Compile));
		}
	}
}
