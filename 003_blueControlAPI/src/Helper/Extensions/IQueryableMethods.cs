using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using LinqKit;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Query;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace blueControlAPI.Helper.Extensions
{
	/// <summary>
	/// Methoden für IQueryable
	/// </summary>
	public static class IQueryableMethods
	{
		#region Konstanten

		/// <summary>
		/// Wert ist nicht angegeben oder überflüssig, daher wird Wert nicht geprüft.
		/// </summary>
		public const long DatensatzOhneWertLong = -1L;
		/// <summary>
		/// Wert ist nicht angegeben oder überflüssig, daher wird Wert nicht geprüft.
		/// </summary>
		public const int DatensatzOhneWertInt = -1;
		/// <summary>
		/// Wert ist nicht angegeben oder überflüssig, daher wird Wert nicht geprüft.
		/// </summary>
		public const string DatensatzOhneWertString = "\"\"";

		#endregion Konstanten

		#region Expand

		/// <summary>
		/// Wendet Where mit expandierten Parametern an
		/// </summary>
		public static IQueryable<TSource> ExpandedWhere<TSource>(this IQueryable<TSource> source, Expression<Func<TSource, bool>> predicate) =>
			source.Where(predicate.Expand());
		/// <summary>
		/// Wendet Select mit expandierten Parametern an
		/// </summary>
		public static IQueryable<TResult> ExpandedSelect<TSource, TResult>(this IQueryable<TSource> source, Expression<Func<TSource, TResult>> selector) =>
			source.Select(selector.Expand());
		/// <summary>
		/// Wendet SelectMany mit expandierten Parametern an
		/// </summary>
		public static IQueryable<TResult> ExpandedSelectMany<TSource, TCollection, TResult>(this IQueryable<TSource> source, Expression<Func<TSource, IEnumerable<TCollection>>> collectionSelector, Expression<Func<TSource, TCollection, TResult>> resultSelector) =>
			source.SelectMany(collectionSelector.Expand(), resultSelector.Expand());
		/// <summary>
		/// Wendet Any mit expandierten Parametern an
		/// </summary>
		public static bool ExpandedAny<TSource>(this IQueryable<TSource> source, Expression<Func<TSource, bool>> selector) =>
			source.Any(selector.Expand());
		/// <summary>
		/// Wendet AnyAsync mit expandierten Parametern an
		/// </summary>
		public static async Task<bool> ExpandedAnyAsync<TSource>(this IQueryable<TSource> source, Expression<Func<TSource, bool>> selector) =>
			await source.AnyAsync(selector.Expand());

		#endregion Expand

		#region Where...

		/// <summary>
		/// Wendet <c>!= <see langword="null"/></c> Filter an
		/// </summary>
		public static IQueryable<TSource> WhereNotNull<TSource>(this IQueryable<TSource> source) =>
			source.Where(i => i != null);
		/// <summary>
		/// Wendet <c>.HasValue</c> Filter an
		/// </summary>
		public static IQueryable<TSource> WhereHasValue<TSource>(this IQueryable<TSource?> source) where TSource : struct =>
			source.Where(i => i.HasValue).Select(i => i!.Value);

		#endregion Where...

		#region IfWhere...

		#region IfWhere

		/// <summary>
		/// Weitere Filterung, wenn <paramref name="applyPredicate"/> <see langword="true"/> ist
		/// </summary>
		/// <remarks>
		/// <c>IfWhere</c> macht Code kürzer und besser lesbar.
		/// Bei Chaining nach <c>Where</c> wird der IL-Code gegenüber <c>.Where(<paramref name="predicateFactory"/>())</c> nur unwesentlich größer, da die Lambda-Expression aufgerufen werden muss.
		/// </remarks>
		public static IQueryable<TSource> IfWhere<TSource>(this IQueryable<TSource> source, bool applyPredicate, Func<Expression<Func<TSource, bool>>> predicateFactory) =>
			applyPredicate ? source.Where(predicateFactory()) : source;
		/// <summary>
		/// Weitere Filterung, wenn <paramref name="applyPredicate"/> <see langword="true"/> oder entsprechende Else-Filterung, wenn <paramref name="applyPredicate"/> <see langword="false"/> ist
		/// </summary>
		/// <remarks>
		/// <c>IfWhereElse</c> macht Code kürzer und besser lesbar.
		/// Bei Chaining nach <c>Where</c> wird der IL-Code gegenüber <c>.Where(<paramref name="thenPredicateFactory"/>())</c>, bzw. <c>.Where(<paramref name="elsePredicateFactory"/>())</c> nur unwesentlich größer, da die Lambda-Expressions aufgerufen werden müssen.
		/// </remarks>
		public static IQueryable<TSource> IfWhereElse<TSource>(this IQueryable<TSource> source, bool applyPredicate, Func<Expression<Func<TSource, bool>>> thenPredicateFactory, Func<Expression<Func<TSource, bool>>> elsePredicateFactory) =>
			applyPredicate ? source.Where(thenPredicateFactory()) : source.Where(elsePredicateFactory());

		#endregion IfWhere

		#region IfHasValueThenWhere

		/// <summary>
		/// Weitere Filterung, wenn <paramref name="parameter"/> einen Wert hat
		/// </summary>
		/// <remarks>
		/// <c>IfHasValueThenWhere</c> macht Code kürzer und besser lesbar.
		/// Ruft <c>.Where(<paramref name="predicateFactory"/>(<paramref name="parameter"/>.Value))</c> auf.
		/// </remarks>
		public static IQueryable<TSource> IfHasValueThenWhere<TSource, TParameter>(this IQueryable<TSource> source, TParameter? parameter, Func<TParameter, Expression<Func<TSource, bool>>> predicateFactory) where TParameter : struct =>
			parameter is { } value ? source.Where(predicateFactory(value)) : source;

		#endregion IfHasValueThenWhere

		#region IfNotNullThenWhere

		/// <summary>
		/// Weitere Filterung, wenn <paramref name="parameter"/> nicht <see langword="null"/> ist
		/// </summary>
		/// <remarks>
		/// <c>IfNotNullThenWhere</c> macht Code kürzer und besser lesbar.
		/// Ruft <c>.Where(<paramref name="predicateFactory"/>(<paramref name="parameter"/>))</c> auf.
		/// </remarks>
		public static IQueryable<TSource> IfNotNullThenWhere<TSource, TParameter>(this IQueryable<TSource> source, TParameter? parameter, Func<TParameter, Expression<Func<TSource, bool>>> predicateFactory) where TParameter : class =>
			parameter != null ? source.Where(predicateFactory(parameter)) : source;

		#endregion IfNotNullThenWhere

		#region IfNotEmptyThenWhere

		/// <summary>
		/// Weitere Filterung, wenn <paramref name="parameter"/> nicht leer ist
		/// </summary>
		/// <remarks>
		/// <c>IfNotEmptyThenWhere</c> macht Code kürzer und besser lesbar.
		/// Ruft <c>.Where(<paramref name="predicateFactory"/>(parameter))</c> auf.
		/// </remarks>
		public static IQueryable<TSource> IfNotEmptyThenWhere<TSource>(this IQueryable<TSource> source, string? parameter, Func<string, Expression<Func<TSource, bool>>> predicateFactory) =>
			string.IsNullOrEmpty(parameter) ? source : source.Where(predicateFactory(parameter));

		/// <inheritdoc cref="IfNotEmptyThenWhere{TSource}(IQueryable{TSource},string?,Func{string,Expression{Func{TSource,bool}}})"/>
		public static IQueryable<TSource> IfNotEmptyThenWhere<TSource, TParameter>(this IQueryable<TSource> source, IReadOnlyCollection<TParameter>? parameter, Func<IReadOnlyCollection<TParameter>, Expression<Func<TSource, bool>>> predicateFactory) =>
			parameter is { Count: > 0 } ? source.Where(predicateFactory(parameter)) : source;

		#endregion IfNotEmptyThenWhere

		#endregion IfWhere...

		#region IsOneOfIfSet

		/// <summary>
		/// Keeps the items whose <paramref name="selector"/> value is one of <paramref name="values"/>; without values the items stay as they are.
		/// </summary>
		/// <remarks>
		/// <see cref="DatensatzOhneWertLong"/> (-1) among the values also keeps the items without a value (<see langword="null"/>).
		/// </remarks>
		public static IQueryable<TSource> IsOneOfIfSet<TSource, TValue>(this IQueryable<TSource> source, Expression<Func<TSource, TValue?>> selector, IEnumerable<TValue>? values) where TValue : struct, INumber<TValue>
		{
			if (values is null || values.AsReadOnlyList() is not { Count: > 0 } valueList)
				return source;
			// -1 stands for "no value", as DatensatzOhneWertLong and DatensatzOhneWertInt say.
			var ohneWert = -TValue.One;
			List<TValue?> ids = valueList.Where(v => v != ohneWert).Select(v => (TValue?)v).ToList();
			if (valueList.Any(v => v == ohneWert))
				ids.Add(null);
			return source.Where(BuildContainsPredicate(selector, ids));
		}

		/// <inheritdoc cref="IsOneOfIfSet{TSource,TValue}(IQueryable{TSource},Expression{Func{TSource,TValue?}},IEnumerable{TValue}?)"/>
		public static IQueryable<TSource> IsOneOfIfSet<TSource, TValue>(this IQueryable<TSource> source, Expression<Func<TSource, TValue>> selector, IEnumerable<TValue>? values)
		{
			if (values is null || values.AsReadOnlyList() is not { Count: > 0 } valueList)
				return source;
			if (typeof(TValue) == typeof(string) && valueList.Contains((TValue)(object)DatensatzOhneWertString))
			{
				// "" (DatensatzOhneWertString) stands for "no text": null or empty.
				List<TValue> texts = valueList.Where(v => !Equals(v, DatensatzOhneWertString)).Append((TValue)(object)string.Empty).ToList();
				var isIn = BuildContainsPredicate(selector, texts);
				var isNull = Expression.Equal(selector.Body, Expression.Constant(null, typeof(TValue)));
				return source.Where(Expression.Lambda<Func<TSource, bool>>(Expression.OrElse(isIn.Body, isNull), selector.Parameters));
			}
			return source.Where(BuildContainsPredicate(selector, valueList.ToList()));
		}

		/// <summary>
		/// Keeps the items whose flag is one of the states in <paramref name="values"/>: 1 true, 0 false (see <see cref="TranslateBoolFilter"/>).
		/// </summary>
		/// <param name="useFallback">Without values only the items whose flag is false stay; otherwise all items stay.</param>
		/// <param name="negate">Reads the flag inverted.</param>
		public static IQueryable<TSource> IsOneOfIfSet<TSource>(this IQueryable<TSource> source, Expression<Func<TSource, bool>> selector, IEnumerable<long>? values, bool useFallback = false, bool negate = false)
		{
			var (_, hasFalse, hasTrue) = TranslateBoolFilter(values ?? [], useFallback);
			if (hasFalse && hasTrue)
				return source;
			Expression flag = negate ? Expression.Not(selector.Body) : selector.Body;
			Expression body = (hasFalse, hasTrue) switch
			{
				(false, true) => flag,
				(true, false) => Expression.Not(flag),
				_ => Expression.Constant(false),
			};
			return source.Where(Expression.Lambda<Func<TSource, bool>>(body, selector.Parameters));
		}

		/// <summary>
		/// Keeps the items whose nullable flag is one of the states in <paramref name="values"/>: 1 true, 0 false, -1 (<see cref="DatensatzOhneWertLong"/>) no value.
		/// </summary>
		/// <param name="useFallback">Without values only the items whose flag is false stay; otherwise all items stay.</param>
		/// <param name="nullIsFalse">A flag without value counts as false.</param>
		public static IQueryable<TSource> IsOneOfIfSet<TSource>(this IQueryable<TSource> source, Expression<Func<TSource, bool?>> selector, IEnumerable<long>? values, bool useFallback, bool nullIsFalse)
		{
			var (hasUntouched, hasFalse, hasTrue) = TranslateBoolFilter(values ?? [], useFallback);
			if (nullIsFalse)
				hasUntouched = hasFalse;
			if (hasUntouched && hasFalse && hasTrue)
				return source;
			Expression Is(bool? value) => Expression.Equal(selector.Body, Expression.Constant(value, typeof(bool?)));
			Expression body = Expression.Constant(false);
			if (hasTrue)
				body = Expression.OrElse(body, Is(true));
			if (hasFalse)
				body = Expression.OrElse(body, Is(false));
			if (hasUntouched)
				body = Expression.OrElse(body, Is(null));
			return source.Where(Expression.Lambda<Func<TSource, bool>>(body, selector.Parameters));
		}

		/// <summary>
		/// Keeps the items whose id (<paramref name="selector"/>) <paramref name="idFilter"/> lets through: all, none or those of its list.
		/// </summary>
		public static IQueryable<TSource> ApplyIdFilter<TSource>(this IQueryable<TSource> source, Expression<Func<TSource, long>> selector, IdFilter idFilter) =>
			idFilter.FilterType switch
			{
				IdFilter.Type.All => source,
				IdFilter.Type.None => source.Where(_ => false),
				_ => source.Where(BuildContainsPredicate(selector, idFilter.Ids.ToList())),
			};

		private static Expression<Func<TSource, bool>> BuildContainsPredicate<TSource, TValue>(Expression<Func<TSource, TValue>> selector, List<TValue> values)
		{
			// Read from a closure, so a query provider passes the values as a parameter.
			Expression<Func<IEnumerable<TValue>>> valuesClosure = () => values;
			var contains = Expression.Call(typeof(Enumerable), nameof(Enumerable.Contains), [typeof(TValue)], valuesClosure.Body, selector.Body);
			return Expression.Lambda<Func<TSource, bool>>(contains, selector.Parameters);
		}

		#endregion IsOneOfIfSet

		#region Translate...

		/// <summary>
		/// Übersetzt die <see cref="long"/>-Filterrepräsentation in eine logische Menge da Angaberegeln mehrere Werte zulassen können.
		/// </summary>
		private static (bool hasUntouchedKeyValue, bool hasFalseKeyValue, bool hasTrueKeyValue) TranslateBoolFilter
			(
			IEnumerable<long> values,
			bool onlyFalseAsFallback
			)
		{
			using IEnumerator<long> enumerator = values.GetEnumerator();
			// An empty filter list means no restriction: either only false is allowed as a
			// fallback, or all three states are allowed.
			if (!enumerator.MoveNext())
				if (onlyFalseAsFallback)
					return new(false, true, false);
				else
					return new(true, true, true);

			bool hasTrueKeyValue = false;
			bool hasFalseKeyValue = false;
			bool hasUntouchedKeyValue = false;

			do
			{
				long currentValue = enumerator.Current;
				// Only 1, 0 and DatensatzOhneWertLong are recognized; any other value sets no
				// flag. If the list holds only unknown values, the result is all false, which is
				// not the same as the empty-list fallback.
				if (currentValue == 1)
					hasTrueKeyValue = true;
				else if (currentValue == 0)
					hasFalseKeyValue = true;
				else if (currentValue == DatensatzOhneWertLong)
					hasUntouchedKeyValue = true;
			} while (enumerator.MoveNext());

			// Several values may be given together, so the flags combine. For example, [1, -1]
			// allows true and untouched but not false.
			return new(hasUntouchedKeyValue, hasFalseKeyValue, hasTrueKeyValue);
		}

		#endregion Translate...

		#region ChainSpecialLogic

		/// <summary>
		/// Wendet <paramref name="specialLogic"/> mit <paramref name="context"/> auf <paramref name="queryable"/> an, ohne die Aufrufkette zu unterbrechen.
		/// </summary>
		public static IQueryable<TOut> ChainSpecialLogic<TIn, TContext, TOut>(this IQueryable<TIn> queryable, TContext context, Func<IQueryable<TIn>, TContext, IQueryable<TOut>> specialLogic) =>
			specialLogic(queryable, context);

		#endregion ChainSpecialLogic

		#region ContainsByField

		/// <summary>
		/// Keeps the items whose text in <paramref name="field"/> contains <paramref name="filter"/>, ignoring case; items
		/// whose field is null are left out. Without a field the items stay as they are.
		/// </summary>
		public static IQueryable<TSource> ContainsByField<TSource>(this IQueryable<TSource> items, Expression<Func<TSource, string?>>? field, string filter)
		{
			if (field is null)
				return items;
			var filterLower = filter.ToLower();
			// Read from a closure, so a query provider passes the filter as a parameter.
			Expression<Func<string>> filterValue = () => filterLower;
			var value = field.Body;
			var notNull = Expression.NotEqual(value, Expression.Constant(null, typeof(string)));
			var contains = Expression.Call(
				Expression.Call(value, typeof(string).GetMethod(nameof(string.ToLower), Type.EmptyTypes)!),
				typeof(string).GetMethod(nameof(string.Contains), [typeof(string)])!,
				filterValue.Body);
			return items.Where(Expression.Lambda<Func<TSource, bool>>(Expression.AndAlso(notNull, contains), field.Parameters));
		}

		#endregion ContainsByField

		#region ConcatAll

		/// <summary>
		/// Erzeugt einen Query mit Concat bei mehreren Queries.
		/// </summary>
		public static IQueryable<T>? ConcatAll<T>(params IQueryable<T>?[] queryables)
		{
			// Null queries are skipped. If every query is null, or none are passed, the result is
			// null rather than an empty query.
			IQueryable<T>? concatenatedQueryables = null;
			foreach (var queryable in queryables)
				if (queryable != null)
					concatenatedQueryables = concatenatedQueryables == null ? queryable : concatenatedQueryables.Concat(queryable);
			return concatenatedQueryables;
		}

		#endregion ConcatAll

		#region Safe...

		/// <summary>
		/// Asynchrone Abfrage, wenn möglich.
		/// </summary>
		public static IAsyncEnumerable<TSource> SafeAsAsyncEnumerable<TSource>(this IQueryable<TSource> items) =>
			items as IAsyncEnumerable<TSource> ?? items.ToAsyncEnumerable();
		/// <inheritdoc cref="SafeAsAsyncEnumerable{TSource}(IQueryable{TSource})"/>
		public static async Task<List<TSource>> SafeToListAsync<TSource>(this IQueryable<TSource> items) =>
			items is IAsyncEnumerable<TSource> eItems
				? await eItems.ToListAsync()
				: items.ToList();
		/// <inheritdoc cref="SafeAsAsyncEnumerable{TSource}(IQueryable{TSource})"/>
		public static async Task<Dictionary<TKey, HashSet<TValue>>> SafeToDictionaryOfSetsAsync<TSource, TKey, TValue>(this IQueryable<TSource> items, Func<TSource, TKey> keySelector, Func<TSource, TValue> valueSelector)
		{
			Func<Dictionary<TKey, HashSet<TValue>>, TSource, Dictionary<TKey, HashSet<TValue>>> dictionaryAggregateFactory = (dictionary, source) =>
			{
				// Values are grouped per key in a set, so duplicate values under one key collapse
				// into a single entry.
				var set = dictionary.GetOrAdd(keySelector(source), _ => []);
				set.Add(valueSelector(source));
				return dictionary;
			};
			// A query that also implements IAsyncEnumerable, as Entity Framework queries do, is
			// read asynchronously. Other queries, such as in-memory ones, are read synchronously,
			// because the async operators of Entity Framework would throw on them.
			return items is IAsyncEnumerable<TSource> eItems
				? await eItems.AggregateAsync(new Dictionary<TKey, HashSet<TValue>>(), dictionaryAggregateFactory)
				: items.AsEnumerable().Aggregate(new Dictionary<TKey, HashSet<TValue>>(), dictionaryAggregateFactory);
		}
		/// <inheritdoc cref="SafeAsAsyncEnumerable{TSource}(IQueryable{TSource})"/>
		public static async Task<int> SafeCountAsync<TSource>(this IQueryable<TSource> items) =>
			items.Provider is IAsyncQueryProvider
				? await items.CountAsync()
				: items.Count();
		/// <inheritdoc cref="SafeAsAsyncEnumerable{TSource}(IQueryable{TSource})"/>
		public static async Task<long> SafeLongCountAsync<TSource>(this IQueryable<TSource> items) =>
			items.Provider is IAsyncQueryProvider
				? await items.LongCountAsync()
				: items.LongCount();
		/// <inheritdoc cref="SafeAsAsyncEnumerable{TSource}(IQueryable{TSource})"/>
		public static async Task<TSource?> SafeFirstOrDefaultAsync<TSource>(this IQueryable<TSource> items) =>
			items.Provider is IAsyncQueryProvider
			? await items.FirstOrDefaultAsync()
			: items.FirstOrDefault();
		#endregion Safe...

		#region Group

		/// <summary>
		/// Gives the default value on an empty source, because no group exists when there are no rows.
		/// </summary>
		public static async Task<TAggregate> GroupAsync<TSource, TAggregate>(this IQueryable<TSource> items, Expression<Func<IEnumerable<TSource>, TAggregate>> aggregate)
		{
			// All rows are grouped under the constant key 1, so the aggregate runs over the whole
			// set in one query. The aggregate expression is expanded so LinqKit can inline it into
			// something the provider can translate.
			return items.Provider is IAsyncQueryProvider
				? await items.AsExpandable()
					.GroupBy(e => 1)
					.Select(g => aggregate.Expand().Invoke(g))
					.SingleOrDefaultAsync()
				: items
					.GroupBy(e => 1)
					.Select(g => aggregate.Expand().Invoke(g))
					.SingleOrDefault();
		}
		#endregion Group

		#region GetNextValueAsync

		/// <summary>
		/// Liefert den nächsten Wert anhand vorhandener Werte
		/// </summary>
		/// <remarks>
		/// Arbeitet intern mit <c>Max</c>!
		/// </remarks>
		public static async Task<TValue> GetNextValueAsync<TEntity, TValue>(this IQueryable<TEntity> items, Expression<Func<TEntity, TValue?>> selector, TValue minValue) where TValue : struct, INumber<TValue>
		{
			// Max over an empty set of a nullable selector yields null rather than throwing, which
			// is why the minimum value is the fallback.
			TValue? value = await items.MaxAsync(selector);
			// For example, if the existing values are 3 and 7 the result is 8. If there are none,
			// the result is minValue.
			return value is { } v ? v + TValue.One : minValue;
		}
		/// <inheritdoc cref="GetNextValueAsync{TEntity,TValue}(IQueryable{TEntity},Expression{Func{TEntity,TValue?}},TValue)"/>
		public static async Task<TValue> GetNextValueAsync<TEntity, TValue>(this IQueryable<TEntity> items, Expression<Func<TEntity, TValue>> selector, TValue minValue) where TValue : struct, INumber<TValue>
		{
			// The value is cast to nullable so that Max on an empty set returns null instead of
			// throwing.
			var value = await items.Select(selector).MaxAsync(v => (TValue?)v);
			return value is { } v ? v + TValue.One : minValue;
		}
		/// <inheritdoc cref="GetNextValueAsync{TEntity,TValue}(IQueryable{TEntity},Expression{Func{TEntity,TValue}},TValue)"/>
		public static TValue GetNextValue<TEntity, TValue>(this IQueryable<TEntity> items, Expression<Func<TEntity, TValue>> selector, TValue minValue) where TValue : struct, INumber<TValue>
		{
			var value = items.Select(selector).Max(v => (TValue?)v);
			return value is { } v ? v + TValue.One : minValue;
		}

		#endregion

		#region ProjectTo

		/// <summary>
		/// Nutzt <paramref name="mapper"/>, um Ausgabe direkt zu kontrollieren.
		/// </summary>
		/// <remarks>
		/// Auch das Fehlen von <see cref="EntityFrameworkQueryableExtensions.AsNoTracking{TEntity}(IQueryable{TEntity})"/> wird hier aufgefangen.
		/// </remarks>
		public static IQueryable<TResult> SafeProjectTo<TSource, TResult>(this IQueryable<TSource> source, AutoMapper.IMapper mapper) where TSource : class =>
			mapper.ProjectTo<TResult>(source.AsNoTracking());

		#endregion ProjectTo

		#region With...Filter

		/// <summary>
		/// Bilde Where-Query aus Ausdruck der mit Operatorwert gezogen wird, wenn der Filter diesen enthält.
		/// </summary>
		public static IQueryable<TResult> WhereFilterTextApplies<TResult>(this IQueryable<TResult> queryable, IApiEnvironment apiEnvironment, ISupportsFilterText<TResult> dataManager, string? filter) where TResult : class
		{
			// A filter that is only whitespace counts as no filter.
			return string.IsNullOrWhiteSpace(filter)
				? queryable
				: queryable.Where(dataManager.BuildFilterPredicateByText(apiEnvironment, filter, false));
		}

		/// <summary>
		/// Bilde Where-Query aus Ausdruck aus Dictionary
		/// </summary>
		public static IQueryable<TResult> WherePropertiesEqual<[DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties)] TResult>(this IQueryable<TResult> queryable, IReadOnlyDictionary<string, string?>? filter)
		{
			// If the filter dictionary produces no expression, the query is returned unchanged.
			if (filter == null || filter.Count == 0 || ExpressionMethods.BuildSearchExpression<TResult>(filter) is not { } predicate)
				return queryable;
			return queryable.Where(predicate);
		}

		#endregion With...Filter

		#region Get...WithFilter

		/// <summary>
		/// Löst Nullability-Konflikt bei null im Filter.
		/// </summary>
		public static TEntity? GetByIdWithFilter<TEntity>(this DbSet<TEntity> dbSet, long id, (Expression<Func<TEntity, bool>> predicate, Lazy<Func<TEntity, bool>> compiledPredicate)? filter) where TEntity : BaseDataFields
		{
			// Without a filter, Find already checks the change tracker before it queries, so no
			// extra local check is needed.
			if (filter == null)
				return dbSet.Find(id);
			// Local überprüfen (mit vom Nutzer getrackten Elementen)
			TEntity? local = dbSet.Local.FindEntry(id)?.Entity;
			// A tracked entity must be checked in memory with the compiled predicate. Querying the
			// database would return the tracked instance with its stored values, not the unsaved
			// changes the caller made.
			if (local is null)
				// Wir holen uns eine Iqueryable
				return dbSet
					.Where(filter.Value.predicate)
					.FirstOrDefault(e => e.Id == id);
			// The entity is tracked, so the filter runs against its in-memory state. It is
			// returned only if it passes the filter, otherwise null is returned even though it is
			// tracked.
			return filter.Value.compiledPredicate.Value(local) ? local : null;
		}
		/// <inheritdoc cref="GetByIdWithFilter{TEntity}(DbSet{TEntity},long,ValueTuple{Expression{Func{TEntity,bool}},Lazy{Func{TEntity,bool}}}?)"/>
		public static async Task<TEntity?> GetByIdWithFilterAsync<TEntity>(this DbSet<TEntity> dbSet, long id, (Expression<Func<TEntity, bool>> predicate, Lazy<Func<TEntity, bool>> compiledPredicate)? filter) where TEntity : BaseDataFields
		{
			// Without a filter, FindAsync already checks the change tracker before it queries.
			if (filter == null)
				return await dbSet.FindAsync(id);
			// Local überprüfen (mit vom Nutzer getrackten Elementen)
			TEntity? local = dbSet.Local.FindEntry(id)?.Entity;
			// The entity is not tracked yet, so the filter is applied in SQL together with the id.
			if (local is null)
				// Wir holen uns eine Iqueryable (asynchrone Abfrage im DbContext)
				return await dbSet
					.Where(filter.Value.predicate)
					.FirstOrDefaultAsync(e => e.Id == id);
			return filter.Value.compiledPredicate.Value(local) ? local : null;
		}

		/// <summary>
		/// Ruft Einträge anhand von <paramref name="ids"/> unter Berücksichtigung von <paramref name="filter"/> ab
		/// </summary>
		public static async Task<SortedList<long, TEntity>> GetByIdsWithFilterAsync<TEntity>(this DbSet<TEntity> dbSet, IReadOnlyCollection<long> ids, (Expression<Func<TEntity, bool>> predicate, Lazy<Func<TEntity, bool>> compiledPredicate)? filter) where TEntity : BaseDataFields
		{
			// Local überprüfen (mit vom Nutzer getrackten Elementen)
			if (dbSet.Local.Where(e => ids.Contains(e.Id)).ToArray() is { Length: > 0 } localItems)
			{
				// Tracked entities are filtered in memory. Keys come from the tracked set, so each
				// id appears once and SortedList.Add cannot collide here.
				var localList = filter == null
					? localItems.Aggregate(new SortedList<long, TEntity>(), (list, item) =>
					{
						list.Add(item.Id, item);
						return list;
					})
					: localItems.FilterByPredicate(filter.Value.predicate, filter.Value.compiledPredicate).Aggregate(new SortedList<long, TEntity>(), (list, item) =>
					{
						list.Add(item.Id, item);
						return list;
					});
				// Zweite Abfrage nur für Einträge, die nicht vom Nutzer getrackt sind
				List<long> localIds = localItems.Select(e => e.Id).ToList();
				// Tracked ids are excluded from the database query, so a tracked entity that fails
				// the filter is not loaded again from the store. The results cannot duplicate a
				// key already in localList, which matters because SortedList.Add throws on a
				// duplicate key.
				var unknown = await dbSet
					.Where(e => ids.Contains(e.Id) && !localIds.Contains(e.Id))
					.IfWhere(filter != null, () => filter!.Value.predicate)
					.ToArrayAsync();
				// Database results are merged into the same list, so the returned list stays
				// ordered by id across local and loaded entries.
				return unknown.Aggregate(localList, (list, item) =>
					{
						list.Add(item.Id, item);
						return list;
					});
			}
			else
				// Wir holen uns eine Iqueryable
				return await dbSet
					.Where(e => ids.Contains(e.Id))
					.IfWhere(filter != null, () => filter!.Value.predicate)
					.AsAsyncEnumerable()
					.AggregateAsync(new SortedList<long, TEntity>(), (list, item) =>
					{
						list.Add(item.Id, item);
						return list;
					});
		}

		#endregion Get...WithFilter

		#region GetByIdWithInclude

		/// <summary>
		/// Ruft Eintrag laut <paramref name="id"/> mit bzw. ohne propertiesToInclude ab
		/// </summary>
		public static TEntity? GetByIdWithInclude<TEntity>(this DbSet<TEntity> dbSet, long id, IReadOnlyCollection<Expression<Func<TEntity, object?>>>? propertiesToInclude) where TEntity : BaseDataFields
		{
			// With no navigations to include, this reduces to a plain Find by key.
			if (propertiesToInclude == null || propertiesToInclude.Count <= 0)
				return dbSet.Find(id);

			// Local überprüfen (mit vom Nutzer getrackten Elementen)
			EntityEntry<TEntity>? localEntry = dbSet.Local.FindEntry(id);
			// For a tracked entity, each requested navigation is loaded explicitly rather than
			// re-querying with Include, so the tracked instance and its pending changes are kept.
			if (localEntry != null)
			{
				foreach (var propertyToInclude in propertiesToInclude) // a => a.PropertyToInclude.SubProperty
				{
					var memberInfo = propertyToInclude.GetMemberAccess();
					INavigationBase? navigation = localEntry.Metadata.FindNavigation(memberInfo);
					// A member may be a many-to-many skip navigation rather than a regular one, so
					// both lookups are tried before the member is ignored.
					navigation ??= localEntry.Metadata.FindSkipNavigation(memberInfo);

					// Members that are not navigations of the entity type are skipped without an
					// error.
					if (navigation != null)
					{
						NavigationEntry navigationTarget = localEntry.Navigation(navigation);
						navigationTarget.Load();
					}
				}
				return localEntry.Entity;
			}
			else
			{
				// Wir holen uns eine Iqueryable
				var query = dbSet.Where(e => e.Id == id);
				// Include is applied only on the database path, where the entity is not tracked
				// yet.
				foreach (var propertyToInclude in propertiesToInclude) // a => a.PropertyToInclude.SubProperty
					query = query.Include(propertyToInclude);
				return query.FirstOrDefault();
			}
		}
		/// <inheritdoc cref="GetByIdWithInclude{TEntity}(DbSet{TEntity},long,IReadOnlyCollection{Expression{Func{TEntity,object?}}}?)"/>
		public static async Task<TEntity?> GetByIdWithIncludeAsync<TEntity>(this DbSet<TEntity> dbSet, long id, IReadOnlyCollection<Expression<Func<TEntity, object?>>>? propertiesToInclude) where TEntity : BaseDataFields
		{
			if (propertiesToInclude == null || propertiesToInclude.Count <= 0)
				return await dbSet.FindAsync(id);

			// Local überprüfen (mit vom Nutzer getrackten Elementen)
			EntityEntry<TEntity>? localEntry = dbSet.Local.FindEntry(id);
			// As in the synchronous version, a tracked entity keeps its state and only its
			// navigations are loaded.
			if (localEntry is { } entry)
			{
				foreach (var propertyToInclude in propertiesToInclude) // a => a.PropertyToInclude.SubProperty
				{
					var memberInfo = propertyToInclude.GetMemberAccess();
					INavigationBase? navigation = entry.Metadata.FindNavigation(memberInfo);
					navigation ??= entry.Metadata.FindSkipNavigation(memberInfo);

					if (navigation != null)
					{
						NavigationEntry navigationTarget = entry.Navigation(navigation);
						await navigationTarget.LoadAsync();
					}
				}
				return localEntry.Entity;
			}
			else
			{
				// Wir holen uns eine Iqueryable
				var query = dbSet.Where(e => e.Id == id);
				foreach (var propertyToInclude in propertiesToInclude) // a => a.PropertyToInclude.SubProperty
					query = query.Include(propertyToInclude);
				return await query.FirstOrDefaultAsync();
			}
		}

		#endregion GetByIdWithInclude

		#region GetIdWithFilterAsync

		/// <summary>
		/// Nutzt zwingend <see cref="Queryable.Select{TSource,TResult}(IQueryable{TSource},Expression{Func{TSource,TResult}})"/> mit <c>id</c> und <c>used</c>.
		/// </summary>
		public static async Task<OptionalResult<long?>> GetIdWithFilterAsync<TEntity>(this IQueryable<TEntity> queryable, Expression<Func<TEntity, bool>> predicate, (Expression<Func<TEntity, bool>> predicate, Lazy<Func<TEntity, bool>> compiledPredicate)? filter = null, CancellationToken cancellationToken = default) where TEntity : BaseDataFields
		{
			// If there is no filter, every row counts as used, so the first match always yields
			// its id.
			Expression<Func<TEntity, bool>> usedPredicate = filter?.predicate ?? (e => true);
			// The outer predicate picks the row and the filter only sets the Used flag, so the
			// caller can tell "no such row" apart from "row exists but is filtered out". Ordering
			// by Used descending puts a matching row that passes the filter ahead of one that does
			// not.
			var r = await queryable
				.Where(predicate)
				.ExpandedSelect(e => new { e.Id, Used = usedPredicate.Invoke(e) })
				.OrderByDescending(e => e.Used) // true first
				.FirstOrDefaultAsync(cancellationToken);
			// An empty OptionalResult means no row matched the predicate. A present null means a
			// row matched but none of the matches passed the filter. A present id means a match
			// that passed the filter.
			return r == null
				? new()
				: new(r.Used ? r.Id : null);
		}
		#endregion GetIdWithFilterAsync

		#region OverrideProperties

		/// <summary>
		/// Kopiert alle Properties und überschreibt dabei die in <paramref name="replacements"/> angegebenen.
		/// </summary>
		public static IQueryable<TSource> OverrideProperties<TSource>
			(
			this IQueryable<TSource> items,
			Expression<Func<TSource, TSource>> replacements
			)
		{
			// Mit diesem Code überschreibt man alle Schlüssel die man übergeben hat und kopiert den Rest
			if (replacements is not { Parameters: [var replacementsParameterExpression] } || replacements.Body is not MemberInitExpression overrideMemberInitExpression)
				throw new ArgumentException($"{nameof(replacements)} muss die Form {"s => new TSource { Member = value }"} haben, war aber {replacements}", nameof(replacements));

			// The replacement parameter itself serves as the source of the copied properties, so
			// copied and overridden members refer to the same input.
			return items.Select(GetCopySelectorWithOverrides(replacements, overrideMemberInitExpression, replacementsParameterExpression));
		}

		/// <inheritdoc cref="OverrideProperties{TSource}(IQueryable{TSource},Expression{Func{TSource,TSource}})"/>
		public static IQueryable<TResult> OverrideProperties<TSource, TResult>
			(
			this IQueryable<TSource> items,
			Expression<Func<TSource, TResult>> selector,
			Expression<Func<TSource, TResult>> replacements
			)
		{
			if (replacements is not { Parameters: [var replacementsParameterExpression] } || replacements.Body is not MemberInitExpression overrideMemberInitExpression)
				throw new ArgumentException($"{nameof(replacements)} muss die Form {"s => new TResult { Member = value }"} haben, war aber {replacements}", nameof(replacements));

			// The selector body is rebound to the parameter of the replacements, so that both can
			// be merged into one lambda with a single parameter.
			var updatedSelector = ExpressionMethods.SwitchParameters(selector.Body, selector.Parameters, [replacementsParameterExpression]);
			// The rewritten selector body is used as the source of the copied properties.
			// Overrides therefore replace values in the selector result, not in the raw source.
			var updatedSelectorAndReplacementsSelector = GetCopySelectorWithOverrides(replacements, overrideMemberInitExpression, updatedSelector);
			return items.Select(updatedSelectorAndReplacementsSelector);
		}

		/// <inheritdoc cref="OverrideProperties{TSource}(IQueryable{TSource},Expression{Func{TSource,TSource}})"/>
		public static IQueryable<TOuter> GroupJoinOverridingProperties<TOuter, TInner, TKey>
			(
			this IQueryable<TOuter> outer,
			IEnumerable<TInner> inner,
			Expression<Func<TOuter, TKey>> outerKeySelector,
			Expression<Func<TInner, TKey>> innerKeySelector,
			Expression<Func<TOuter, IEnumerable<TInner>, TOuter>> resultSelector
			)
		{
			// Copied properties are read from the outer element, so the result keeps the outer
			// values except for the overridden members.
			if (resultSelector is not { Parameters: [var outerParameterExpression, _] } || resultSelector.Body is not MemberInitExpression overrideMemberInitExpression)
				throw new ArgumentException($"{nameof(resultSelector)} muss die Form {"(outer, innerItems) => new TOuter { Member = value }"} haben, war aber {resultSelector}", nameof(resultSelector));

			return outer.GroupJoin(inner, outerKeySelector, innerKeySelector, GetCopySelectorWithOverrides(resultSelector, overrideMemberInitExpression, outerParameterExpression));
		}

		/// <inheritdoc cref="GroupJoinOverridingProperties{TOuter,TInner,TKey}(IQueryable{TOuter},IEnumerable{TInner},Expression{Func{TOuter,TKey}},Expression{Func{TInner,TKey}},Expression{Func{TOuter,IEnumerable{TInner},TOuter}})"/>
		public static IQueryable<TOuter> LeftJoinOverridingProperties<TOuter, TInner, TKey>
			(
			this IQueryable<TOuter> outer,
			IEnumerable<TInner> inner,
			Expression<Func<TOuter, TKey>> outerKeySelector,
			Expression<Func<TInner, TKey>> innerKeySelector,
			Expression<Func<TOuter, TInner, TOuter>> resultSelector
			)
		{
			if (resultSelector is not { Parameters: [var outerParameterExpression, _] } || resultSelector.Body is not MemberInitExpression overrideMemberInitExpression)
				throw new ArgumentException($"{nameof(resultSelector)} muss die Form {"(outer, innerItems) => new TOuter { Member = value }"} haben, war aber {resultSelector}", nameof(resultSelector));

			// The same copy-and-override rule is applied to each row of the left join.
			return outer.LeftJoin(inner, outerKeySelector, innerKeySelector, GetCopySelectorWithOverrides(resultSelector, overrideMemberInitExpression, outerParameterExpression));
		}

		/// <summary>
		/// Erzeugt einen <c>Select</c>-Ausdruck, bei dem die Properties aller ggf. vorhandenen Members der <paramref name="overrideMemberInitExpression"/> aus den <paramref name="replacements"/> genutzt werden.
		/// Alle anderen werden aus der <paramref name="originalValue"/> kopiert.
		/// </summary>
		private static Expression<TDelegate> GetCopySelectorWithOverrides<TDelegate>
			(
			Expression<TDelegate> replacements,
			MemberInitExpression overrideMemberInitExpression,
			Expression originalValue
			)
		{
			var updatedMemberBindings = overrideMemberInitExpression.Bindings.ToList();
			var definedOverrides = updatedMemberBindings.Select(b => b.Member).ToHashSet();
			foreach (var missingMember in overrideMemberInitExpression.NewExpression.Type.GetProperties().Where(p => p is not null && p.CanRead && p.CanWrite))
				if (definedOverrides.Add(missingMember)) // Ignore properties that are already defined in 'replacements', use lambda member of replacements or the original one
					updatedMemberBindings.Add(Expression.Bind(missingMember, Expression.Property(originalValue, missingMember)));

			// Update existing MemberInit, replacements existing member bindings with those for all members
			var memberInitExpression = overrideMemberInitExpression.Update(overrideMemberInitExpression.NewExpression, updatedMemberBindings);
			// Update replacements to ' 'replacementsParameterExpression => new TItem {Entity = replacementsParameterExpression.Entity, NewValue = replacementsParameterExpression.NewValue, CountAlternative = replacementsParameterExpression.CountAlternative}'
			return replacements.Update(memberInitExpression, replacements.Parameters);
		}

		#endregion OverrideProperties

		#region Sorting

		/// <summary>
		/// Sortiert anhand der per <paramref name="valueMappings"/> abgebildeten Werte, wenn laut <paramref name="queryParameters"/> nach <paramref name="propertyToSortBy"/> sortiert werden soll.
		/// </summary>
		public static IQueryable<TEntity> SortItemsByMappedProperty<TEntity, TProperty, TMappedValue>
			(
			this IQueryable<TEntity> items,
			IEnumerable<KeyValuePair<TProperty, TMappedValue>> valueMappings,
			TMappedValue fallbackValue,
			Expression<Func<TEntity, TProperty>> propertyValueSelector,
			PagingQueryParameters queryParameters,
			string propertyToSortBy
			)
		{
			// The property name is compared without regard to case.
			if (string.Equals(queryParameters.SortBy, propertyToSortBy, StringComparison.OrdinalIgnoreCase))
			{
				// The sort is applied only when the requested sort column matches this property.
				items = items.OrderByMappedProperty(valueMappings, fallbackValue, propertyValueSelector, queryParameters.Sort);
				// SortBy is cleared so that later sorting by name, for example through AutoMapper,
				// does not sort this column again and override the mapped order.
				queryParameters.SortBy = ""; // Done, no propagation to AutoMapper
			}
			return items;
		}

		/// <inheritdoc cref="SortItemsByMappedProperty{TEntity,TProperty,TMappedValue}(IQueryable{TEntity},IEnumerable{KeyValuePair{TProperty,TMappedValue}},TMappedValue,Expression{Func{TEntity,TProperty}},PagingQueryParameters,string)"/>
		public static IOrderedQueryable<TEntity> OrderByMappedProperty<TEntity, TProperty, TMappedValue>
			(
			this IQueryable<TEntity> dataSource,
			IEnumerable<KeyValuePair<TProperty, TMappedValue>> valueMappings,
			TMappedValue fallbackValue,
			Expression<Func<TEntity, TProperty>> propertyValueSelector,
			SortType sortType
			)
		{
			// case (propertyValue) {
			//		(valueMatch1) => targetValue1,
			//		(valueMatch2) => targetValue2,
			//		_ => fallbackValue
			// }
			var caseExpression = ExpressionMethods.ToCaseExpression(valueMappings, fallbackValue);
			// compose(caseExpression, propertyValue => propertyValue.propertyvalue)
			var composedSelector = caseExpression.ComposeWith(propertyValueSelector);
			// orderBy(composedSelectAndOrder, purposeSpecificOrder)
			return dataSource.OrderBy(composedSelector, sortType);
		}
		#endregion Sorting

		#region AsQueryableFactory

		/// <summary>
		/// Factory für <see cref="IQueryableFactory{TOne,TTwo,TThree}"/>, zum konvertieren verschiedener Typen ohne Triggern von Fehlern.
		/// (<paramref name="inputOne"/> enthält alle Parameter für Zielausdruck, außerdem Abbildung eines Items <typeparamref name="TIn"/> auf einen Input <typeparamref name="TOne"/>, <paramref name="inputTwo"/> und <paramref name="inputThree"/> mappen korrekt, wissen aber nichts von den Parametern von <paramref name="inputOne"/>.)
		/// </summary>
		/// <returns>
		/// Ein <see cref="IQueryableFactory{TOne,TTwo,TThree}"/>, bei dem
		/// alle drei Inputs aller Expressions zusammengelegt,
		/// und auf den <see cref="IQueryableFactory{TOne,TTwo,TThree}.Create{TOut}"/> eine <c>Select</c>-Anweisung angelegt wird.
		/// </returns>
		public static IQueryableFactory<TOne, TTwo, TThree> AsQueryableFactory<TIn, TOne, TTwo, TThree>
			(
			this IQueryable<TIn> source,
			Expression<Func<TIn, TOne>> inputOne,
			Expression<Func<TIn, TTwo>> inputTwo,
			Expression<Func<TIn, TThree>> inputThree
			)
				=> new QueryableFactory<TIn, TOne, TTwo, TThree>(source, inputOne, inputTwo.WithParameterOf(inputOne), inputThree.WithParameterOf(inputOne));
		/// <inheritdoc cref="AsQueryableFactory{TIn,TOne,TTwo,TThree}(IQueryable{TIn},Expression{Func{TIn,TOne}},Expression{Func{TIn,TTwo}},Expression{Func{TIn,TThree}})"/>
		public static IQueryableFactory<TOne, TTwo, TThree, TFour> AsQueryableFactory<TIn, TOne, TTwo, TThree, TFour>
			(
			this IQueryable<TIn> source,
			Expression<Func<TIn, TOne>> inputOne,
			Expression<Func<TIn, TTwo>> inputTwo,
			Expression<Func<TIn, TThree>> inputThree,
			Expression<Func<TIn, TFour>> inputFour
			)
			=> new QueryableFactory<TIn, TOne, TTwo, TThree, TFour>(source, inputOne, inputTwo.WithParameterOf(inputOne), inputThree.WithParameterOf(inputOne), inputFour.WithParameterOf(inputOne));

		#endregion AsQueryableFactory

		#region QueryableFactory...

		/// <summary>
		/// Inputs two and three were rebound to the parameter of input one. Because of this, the
		/// bodies of all inputs can be substituted into the selector under a single lambda
		/// parameter.
		/// </summary>
		private class QueryableFactory<TIn, TOne, TTwo, TThree> : IQueryableFactory<TOne, TTwo, TThree>
		{
			private IQueryable<TIn> Source;
			private Expression<Func<TIn, TOne>> InputOne;
			private Expression<Func<TIn, TTwo>> InputTwo;
			private Expression<Func<TIn, TThree>> InputThree;
			public QueryableFactory(IQueryable<TIn> source, Expression<Func<TIn, TOne>> inputOne, Expression<Func<TIn, TTwo>> inputTwo, Expression<Func<TIn, TThree>> inputThree)
			{
				Source = source;
				InputOne = inputOne;
				InputTwo = inputTwo;
				InputThree = inputThree;
			}

			public IQueryable<TOut> Create<TOut>(Expression<Func<TOne, TTwo, TThree, TOut>> selector)
			{
				// Each selector parameter is replaced by the body of the matching input, and the
				// lambda uses the parameter of input one. Example: for the selector (a, b, c) => a
				// + b, the result is x => InputOne(x) + InputTwo(x).
				var transformedParameters = Expression.Lambda<Func<TIn, TOut>>
					(
						ExpressionMethods.SwitchParameters(selector.Body, selector.Parameters, [InputOne.Body, InputTwo.Body, InputThree.Body]),
						selector.Name,
						selector.TailCall,
						InputOne.Parameters
					);
				return Source.Select(transformedParameters);
			}
		}
		/// <summary>
		/// This is the same as the three-input factory, but with a fourth input that was rebound to
		/// the parameter of input one.
		/// </summary>
		private class QueryableFactory<TIn, TOne, TTwo, TThree, TFour> : IQueryableFactory<TOne, TTwo, TThree, TFour>
		{
			private IQueryable<TIn> Source;
			private Expression<Func<TIn, TOne>> InputOne;
			private Expression<Func<TIn, TTwo>> InputTwo;
			private Expression<Func<TIn, TThree>> InputThree;
			private Expression<Func<TIn, TFour>> InputFour;
			public QueryableFactory(IQueryable<TIn> source, Expression<Func<TIn, TOne>> inputOne, Expression<Func<TIn, TTwo>> inputTwo, Expression<Func<TIn, TThree>> inputThree, Expression<Func<TIn, TFour>> inputFour)
			{
				Source = source;
				InputOne = inputOne;
				InputTwo = inputTwo;
				InputThree = inputThree;
				InputFour = inputFour;
			}

			public IQueryable<TOut> Create<TOut>(Expression<Func<TOne, TTwo, TThree, TFour, TOut>> selector)
			{
				// Each of the four selector parameters is replaced by the body of the matching
				// input, and the lambda takes the parameter of input one.
				var transformedParameters = Expression.Lambda<Func<TIn, TOut>>
					(
						ExpressionMethods.SwitchParameters(selector.Body, selector.Parameters, [InputOne.Body, InputTwo.Body, InputThree.Body, InputFour.Body]),
						selector.Name,
						selector.TailCall,
						InputOne.Parameters
					);
				return Source.Select(transformedParameters);
			}
		}

		/// <summary>
		/// Erzeugt <c>Select</c>-Abfragen aus drei zusammengelegten Eingaben.
		/// </summary>
		public interface IQueryableFactory<TOne, TTwo, TThree>
		{
			/// <summary>
			/// Erstellung einer <see cref="IQueryable"/>-Query: <code>Select(<paramref name="selector"/>)</code>
			/// </summary>
			IQueryable<TOut> Create<TOut>(Expression<Func<TOne, TTwo, TThree, TOut>> selector);
		}

		/// <summary>
		/// Erzeugt <c>Select</c>-Abfragen aus vier zusammengelegten Eingaben.
		/// </summary>
		public interface IQueryableFactory<TOne, TTwo, TThree, TFour>
		{
			/// <summary>
			/// Erstellung einer <see cref="IQueryable"/>-Query: <code>Select(<paramref name="selector"/>)</code>
			/// </summary>
			IQueryable<TOut> Create<TOut>(Expression<Func<TOne, TTwo, TThree, TFour, TOut>> selector);
		}

		#endregion QueryableFactory...

		#region GetElementType

		/// <summary>
		/// Liefert den Typparameter von <see cref="IQueryable{T}"/>
		/// </summary>
		public static Type? GetElementType(this IQueryable source) =>
			GetElementType(source.GetType());

		/// <summary>
		/// Liefert den Typparameter von <see cref="IQueryable{T}"/>
		/// </summary>
		public static Type GetElementType(Type type) =>
			type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IQueryable<>)
				? type.GetGenericArguments()[0]
				: type.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IQueryable<>))?.GetGenericArguments()[0]!;

		#endregion GetElementType
	}
}
