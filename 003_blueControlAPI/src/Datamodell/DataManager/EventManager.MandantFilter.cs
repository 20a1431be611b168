using blueControlAPI.Datamodell.DbModell;
using System.Linq.Expressions;

namespace blueControlAPI.Datamodell.DataManager;

public partial class EventManager
{
    /// <summary>
    /// An event belongs to the tenant when its door, the door of its door component or its ZKZ
    /// stands at one of the tenant's sites. Events with none of these belong to no tenant.
    /// </summary>
    private static (Expression<Func<Event, bool>> Expression, Lazy<Func<Event, bool>> Compiled) BuildMandantFilter(Mandant mandant)
    {
        var standortIds = mandant.Standorte.Select(s => s.StandortId).ToList();
        Expression<Func<Event, bool>> filter = e =>
            (e.Tuer != null && standortIds.Contains(e.Tuer.StandortId))
            || (e.Tuerkomponente != null && e.Tuerkomponente.Tuer != null && standortIds.Contains(e.Tuerkomponente.Tuer.StandortId))
            || (e.Zkz != null && standortIds.Contains(e.Zkz.StandortId));
        return (filter, new Lazy<Func<Event, bool>>(filter.Compile));
    }
}
