using blueControlAPI.Datamodell.DbModell;
using LinqKit;
using System.Linq.Expressions;

namespace blueControlAPI.Datamodell.DataManager;

public partial class SchliessmedienManager
{
    /// <summary>
    /// A medium belongs to the tenant when its person passes the tenant's person filter; a medium
    /// without a person (in the depot) belongs to the tenant it was put in the depot for.
    /// </summary>
    private static (Expression<Func<Schliessmedium, bool>> expressionTree, Lazy<Func<Schliessmedium, bool>?> compiled) BuildMandantFilter(
        (Expression<Func<Person, bool>> expressionTree, Lazy<Func<Person, bool>> compiled) personenFilter,
        long mandantId)
    {
        var personExpression = personenFilter.expressionTree;
        Expression<Func<Schliessmedium, bool>> filter = s =>
            (s.PersonId == null && s.MandantId == mandantId)
            || (s.Person != null && personExpression.Invoke(s.Person));
        var expanded = filter.Expand();
        return (expanded, new Lazy<Func<Schliessmedium, bool>?>(expanded.Compile));
    }
}
