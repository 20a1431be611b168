/*
 * LINQ-style helpers over IAsyncEnumerable built on the async Select and Where operators: an
 * awaited selector, filters for null and missing values, and a filter applied only when a flag is
 * set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using Microsoft.VisualStudio.Threading;
using System.Runtime.CompilerServices;

namespace blueControlAPI.Helper.Extensions
{ 

public static class IAsyncEnumerableMethods
{
	/// <summary>
	/// Forwards to the Select overload whose selector is awaited and receives a cancellation token.
	/// </summary>
	public static IAsyncEnumerable<TResult> SelectAwait<TSource, TResult>(this IAsyncEnumerable<TSource> source, Func<TSource, CancellationToken, ValueTask<TResult>> selector)
	{
		return source.Select(selector);
	}
	public static IAsyncEnumerable<TSource> WhereNotNull<TSource>(this IAsyncEnumerable<TSource> source)
	{
		return source.Where(i => i is not null);
	}

	/// <summary>
	/// Drops nulls and unwraps the remaining values, so the result has the non-nullable element
	/// type.
	/// </summary>
	public static IAsyncEnumerable<TSource> WhereHasValue<TSource>(this IAsyncEnumerable<TSource?> source) where TSource : struct
	{
		return source.Where(i => i.HasValue).Select(i => i.GetValueOrDefault());
	}

	/// <summary>
	/// With applyPredicate false the source is returned unchanged and the predicate is never
	/// called.
	/// </summary>
	public static IAsyncEnumerable<TSource> IfWhere<TSource>(this IAsyncEnumerable<TSource> source, bool applyPredicate, Func<TSource, bool> predicate)
	{
		return applyPredicate ? source.Where(predicate) : source;
	}
}
}
