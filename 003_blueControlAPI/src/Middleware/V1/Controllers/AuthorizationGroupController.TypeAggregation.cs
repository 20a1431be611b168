using System.Linq.Expressions;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Middleware.V1.DTOs;
using Microsoft.EntityFrameworkCore.Query;

namespace blueControlAPI.Middleware.V1.Controllers;

public sealed partial class AuthorizationGroupController
{
    /// <summary>
    /// Builds a GroupJoin result selector that hands <paramref name="selector"/> the type of the group:
    /// Online when its actors' door components are all online components, Offline when none is,
    /// Mixed when both occur, Empty when the group has no actor.
    /// </summary>
    private static Expression<Func<TOuter, IEnumerable<TInner>, TResult>> WithTypeAggregation<TOuter, TInner, TResult>(
        Expression<Func<TOuter, AuthorizationGroupType, TResult>> selector)
        where TInner : IAktorBerechtigung
    {
        Expression<Func<IEnumerable<TInner>, AuthorizationGroupType>> typeOf = inner =>
            inner.Any(i => i.Aktor.Tuerkomponente.OnlineKomponente)
                ? inner.Any(i => !i.Aktor.Tuerkomponente.OnlineKomponente) ? AuthorizationGroupType.Mixed : AuthorizationGroupType.Online
                : inner.Any() ? AuthorizationGroupType.Offline : AuthorizationGroupType.Empty;

        var innerParameter = typeOf.Parameters[0];
        var body = ReplacingExpressionVisitor.Replace(selector.Parameters[1], typeOf.Body, selector.Body);
        return Expression.Lambda<Func<TOuter, IEnumerable<TInner>, TResult>>(body, selector.Parameters[0], innerParameter);
    }
}
