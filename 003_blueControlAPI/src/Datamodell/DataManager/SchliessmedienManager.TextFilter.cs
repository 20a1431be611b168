using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using LinqKit;
using System.Collections.Immutable;
using System.Linq.Expressions;

namespace blueControlAPI.Datamodell.DataManager;

public partial class SchliessmedienManager
{
    /// <summary>
    /// A medium matches when it has a person and every name part occurs in that person's first or
    /// last name (the person text filter, without reserve fields, like the medium's own filter).
    /// </summary>
    private static Expression<Func<Schliessmedium, bool>> BuildPersonFilterPredicateByText(string[] nameParts, bool defaultExpression)
    {
        var personPredicate = PersonManager.BuildFilterPredicateByText(nameParts, defaultExpression, ImmutableHashSet<PersonDTO.FeldId>.Empty);
        Expression<Func<Schliessmedium, bool>> predicate = s => s.Person != null && personPredicate.Invoke(s.Person);
        return predicate.Expand();
    }
}
