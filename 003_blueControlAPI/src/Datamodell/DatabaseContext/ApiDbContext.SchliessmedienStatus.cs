using LinqKit;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace blueControlAPI.Datamodell.DatabaseContext;

public sealed partial class ApiDbContext
{
    /// <summary>
    /// The distinct statuses of the queued transactions of each medium whose id matches the
    /// predicate, keyed by medium id. Media without transactions have no entry.
    /// </summary>
    public async Task<Dictionary<long, List<TransaktionsStatus>>> QueryTransaktionswarteschlangeStatusAsSchliessmedienDictionary(
        Expression<Func<long, bool>> identmediumIdPredicate)
    {
        var rows = await Transaktionen.AsExpandable()
            .Where(t => t.SchliessmediumId != null && identmediumIdPredicate.Invoke(t.SchliessmediumId.Value))
            .Select(t => new { SchliessmediumId = t.SchliessmediumId!.Value, t.Transaktionsstatus })
            .Distinct()
            .ToListAsync();
        return rows.GroupBy(r => r.SchliessmediumId)
            .ToDictionary(g => g.Key, g => g.Select(r => r.Transaktionsstatus).ToList());
    }

    /// <summary>
    /// The distinct statuses of the group locks of each medium whose id matches the predicate,
    /// keyed by medium id. Media without group locks have no entry.
    /// </summary>
    public async Task<Dictionary<long, List<BerechtigungsStatus>>> QueryGruppenschliessungStatusAsSchliessmedienDictionary(
        Expression<Func<long, bool>> identmediumIdPredicate)
    {
        var rows = await Gruppenschliessungen.AsExpandable()
            .Where(g => identmediumIdPredicate.Invoke(g.SchliessmediumId))
            .Select(g => new { g.SchliessmediumId, g.Status })
            .Distinct()
            .ToListAsync();
        return rows.GroupBy(r => r.SchliessmediumId)
            .ToDictionary(g => g.Key, g => g.Select(r => r.Status).ToList());
    }
}
