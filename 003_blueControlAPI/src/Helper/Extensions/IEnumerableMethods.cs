/*
 * Extension methods for sequences: filtering, conditional composition, splitting, chunking,
 * joining into strings, comparing, converting to read-only views or sets, and wrapping in-memory
 * data as an async-capable query. Many methods first try TryGetNonEnumeratedCount so that a known
 * count can size a buffer or settle the answer without walking the sequence, and enumerate by hand
 * only when no count is known. The string builders route through ForEachWithSeparator, and the set
 * conversions end in EnumeratedToUniqueHashSet. The nested AsyncEnumerableQuery keeps query
 * operators chained on it inside the same wrapper type, so results can still be awaited.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Linq.Expressions;

namespace blueControlAPI.Helper.Extensions
{
    public static class IEnumerableMethods
    {
        /// <summary>
        /// The null-forgiving operator only changes the declared element nullability; the filter
        /// itself removes the null items.
        /// </summary>
        public static IEnumerable<TSource> WhereNotNull<TSource>(this IEnumerable<TSource?> source)
            => source.Where(i => i is not null)!;

        /// <summary>
        /// Keeps only nullable structs that have a value and unwraps them, so the result type is
        /// the non-nullable TSource.
        /// </summary>
        public static IEnumerable<TSource> WhereHasValue<TSource>(this IEnumerable<TSource?> source)
            where TSource : struct
            => source.Where(i => i.HasValue).Select(i => i!.Value);

        /// <summary>
        /// Filters by a predicate given both as expression and as compiled delegate: a query takes the expression, so
        /// a query provider can translate it; items in memory take the delegate, compiled once on first use.
        /// </summary>
        public static IEnumerable<TSource> FilterByPredicate<TSource>(this IEnumerable<TSource> source, Expression<Func<TSource, bool>> predicate, Lazy<Func<TSource, bool>> compiledPredicate)
            => source is IQueryable<TSource> query ? query.Where(predicate) : source.Where(compiledPredicate.Value);

        /// <summary>
        /// The predicate is applied only when applyPredicate is true; otherwise the same source
        /// instance is returned, so callers can chain optional filters without branching.
        /// </summary>
        public static IEnumerable<TSource> IfWhere<TSource>(this IEnumerable<TSource> source, bool applyPredicate, Func<TSource, bool> predicate)
            => applyPredicate ? source.Where(predicate) : source;

        public static IEnumerable<TSource?> IfAppend<TSource>(this IEnumerable<TSource?> source, bool appendElement, TSource? element)
            => appendElement ? source.Append(element) : source;

        public static IEnumerable<TSource> IfConcat<TSource>(this IEnumerable<TSource> first, bool concatSecond, IEnumerable<TSource> second)
            => concatSecond ? first.Concat(second) : first;

        /// <summary>
        /// Returns (matching, non-matching), each in source order; the overload below does the work
        /// and can also fill existing collections.
        /// </summary>
        public static ValueTuple<List<TSource>, List<TSource>> Split<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate)
        {
            var trueItems = new List<TSource>();
            var falseItems = new List<TSource>();

            Split(source, predicate, trueItems, falseItems);

            return new(trueItems, falseItems);
        }

        /// <summary>
        /// The predicate is evaluated exactly once per item, and each item lands in exactly one of
        /// the two collections.
        /// </summary>
        public static void Split<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate, ICollection<TSource> trueItems, ICollection<TSource> falseItems)
        {
            foreach (var item in source)
            {
                if (predicate(item))
                {
                    trueItems.Add(item);
                }
                else
                {
                    falseItems.Add(item);
                }
            }
        }

        /// <summary>
        /// Null inner sequences are skipped, and so are those whose count is known to be zero; a
        /// sequence with an unknown count is kept even if it turns out empty.
        /// </summary>
        public static HashSet<TSource> ToUnionHashSet<TSource>(this IEnumerable<IEnumerable<TSource>> enumerables)
        {
            using var enumerator = enumerables
                .Where(enumerable => enumerable is not null && (!enumerable.TryGetNonEnumeratedCount(out int count) || count > 0))
                .GetEnumerator();

            // When nothing survives the filter, the result is a fresh empty set.
            if (!enumerator.MoveNext())
            {
                return [];
            }

            // The first remaining sequence seeds the set, and each later one is merged with
            // UnionWith, so duplicates across sequences collapse.
            HashSet<TSource> hs = [.. enumerator.Current];

            while (enumerator.MoveNext())
            {
                hs.UnionWith(enumerator.Current);
            }

            return hs;
        }

        /// <summary>
        /// Reads at most one element and disposes the enumerator; on an empty sequence it returns
        /// false with item set to default.
        /// </summary>
        public static bool TryGetFirst<TSource>(this IEnumerable<TSource> enumerable, [MaybeNullWhen(false)] out TSource item)
        {
            using var iterator = enumerable.GetEnumerator();
            if (iterator.MoveNext())
            {
                item = iterator.Current;
                return true;
            }
            else
            {
                item = default;
                return false;
            }
        }

        /// <summary>
        /// Stops at the first match. If none matches, item is reset to default, so the last
        /// inspected element is not leaked out.
        /// </summary>
        public static bool TryGetFirst<TSource>(this IEnumerable<TSource> enumerable, Func<TSource, bool> predicate, [MaybeNullWhen(false)] out TSource item)
        {
            using var iterator = enumerable.GetEnumerator();

            while (iterator.MoveNext())
            {
                item = iterator.Current;
                if (predicate(item))
                {
                    return true;
                }
            }

            item = default;
            return false;
        }

        /// <summary>
        /// Groups items into chunks whose weights sum to at most maxWeight, in source order.
        /// Example with maxWeight 10 and weights 4,5,3,12,2: 4 and 5 make 9; 3 would reach 12, so
        /// [4,5] is emitted and 3 starts a new chunk; 12 would reach 15, so [3] is emitted and 12,
        /// being at least maxWeight, is emitted alone; 2 starts a fresh chunk that is emitted at
        /// the end.
        /// </summary>
        public static IEnumerable<IReadOnlyList<TSource>> WeightedChunks<TSource>(this IEnumerable<TSource> enumerable, int maxWeight, Func<TSource, int> weight)
        {
            // maxWeight serves only as the initial list capacity.
            List<TSource> chunk = new(maxWeight);

            int weightSum = 0;
            foreach (var item in enumerable)
            {
                int itemWeight = weight(item);
                // The check uses the running sum, so an item that exactly fills the limit still
                // joins the current chunk.
                if (weightSum + itemWeight > maxWeight)
                {
                    if (chunk.Count > 0)
                    {
                        yield return chunk;
                        chunk.Clear();
                    }

                    // An item at or above the limit on its own is emitted as a single-element
                    // chunk, and the running sum restarts at zero.
                    if (itemWeight >= maxWeight)
                    {
                        yield return [item];
                        weightSum = 0;
                    }
                    else
                    {
                        chunk.Add(item);
                        // The overflowing item opens the new chunk, so the sum restarts at that
                        // item's weight rather than at zero.
                        weightSum = itemWeight;
                    }
                }
                else
                {
                    chunk.Add(item);
                    weightSum += itemWeight;
                }
            }


            // Emits the trailing partial chunk, if any.
            if (chunk.Count > 0)
            {
                yield return chunk;
            }
        }

        /// <summary>
        /// Returns a sequence of elements, of which the count is at least <paramref name="minCount"/>.
        /// If the <paramref name="source"/> has less elements, it is filled up with elements from
        /// <paramref name="factory"/>.
        /// </summary>
        public static IEnumerable<TDummy> TakeAtLeastWithFallback<TSource, TDummy>(
            this IEnumerable<TSource> source, int minCount, Func<int, TDummy> factory)
            where TSource : class, TDummy
        {
            // With a known count, padding is computed up front. Example: 2 items and minCount 5
            // give the source followed by factory(2), factory(3), factory(4), so the factory
            // receives the position it fills.
            if (source.TryGetNonEnumeratedCount(out var sourceCount))
            {
                if (sourceCount < minCount)
                {
                    return source.Concat(Enumerable.Range(sourceCount, minCount - sourceCount).Select(factory));
                }
                else
                {
                    return source;
                }
            }

            // Without a known count, the lazy path below counts while it yields and then pads.
            return source.TakeAtLeastWithDefaultSlowCore(minCount, factory);

        }

        /// <summary>
        /// Produces the same indices as the fast path: every source item is passed through, then
        /// factory is called for each position from count up to minCount - 1. The class, TDummy
        /// constraint lets source items be returned as TDummy.
        /// </summary>
        internal static IEnumerable<TDummy> TakeAtLeastWithDefaultSlowCore<TSource, TDummy>(
            this IEnumerable<TSource> source, int minCount, Func<int, TDummy> factory)
            where TSource : class, TDummy
        {
            int count = 0;
            foreach (var item in source)
            {
                count++;
                yield return item;
            }

            while (count < minCount)
            {
                yield return factory(count);
                count++;
            }
        }

        /// <summary>
        /// Pairs items by position and continues until both sequences are exhausted; the shorter
        /// side is filled with default. Example: [1,2,3] with ["a"] gives (1,"a"), (2,null),
        /// (3,null).
        /// </summary>
        public static IEnumerable<(TSource1? First, TSource2? Second)> ZipToGreaterLength<TSource1, TSource2>(
            this IEnumerable<TSource1> source1, IEnumerable<TSource2> source2)
        {
            using var enumerator1 = source1.GetEnumerator();
            using var enumerator2 = source2.GetEnumerator();

            while (enumerator1.MoveNext())
            {
                if (enumerator2.MoveNext())
                {
                    yield return (enumerator1.Current, enumerator2.Current);
                }
                else
                {
                    yield return (enumerator1.Current, default);
                }
            }

            // Reached only after source1 ends, so this emits whatever remains of source2.
            while (enumerator2.MoveNext())
            {
                yield return (default, enumerator2.Current);
            }
        }

        /// <summary>
        /// Formats each item through string interpolation, so a null item becomes an empty string
        /// between separators.
        /// </summary>
        public static string ToStringWithSeparator<TSource>(this IEnumerable<TSource> enumerable, char separator = ',', string? prefix = null, string? postfix = null)
        {
            return enumerable.ToStringWithSeparator((sb, i) => sb.Append($"{i}"), separator, prefix, postfix);
        }

        public static string ToStringWithSeparator<TSource>(this IEnumerable<TSource> enumerable, string separator, string? prefix = null, string? postfix = null)
        {
            return enumerable.ToStringWithSeparator((sb, i) => sb.Append($"{i}"), separator, prefix, postfix);
        }

        /// <summary>
        /// A known count sizes the builder by assuming about 11 characters per item plus one per
        /// separator. Example: 4 items reserve 4*11+3 = 47.
        /// </summary>
        public static string ToStringWithSeparator<TSource>(this IEnumerable<TSource> enumerable, Action<StringBuilder, TSource> action, char separator = ',', string? prefix = null, string? postfix = null)
        {
            StringBuilder sb;
            if (!enumerable.TryGetNonEnumeratedCount(out var sourceCount))
            {
                sb = new();
            }
            else if (sourceCount > 0)
            {
                sb = new(sourceCount * 11 + (sourceCount - 1));
            }
            else
            {
                // With zero known items, only prefix and postfix are returned; a null prefix or
                // postfix concatenates as empty.
                return (prefix + postfix);
            }

            if (prefix is not null)
            {
                sb.Append(prefix);
            }

            // The separator is appended only between items, never before the first or after the
            // last.
            enumerable.ForEachWithSeparator(sb, action, sb => sb.Append(separator));

            if (postfix is not null)
            {
                sb.Append(postfix);
            }

            return sb.ToString();
        }
        /// <summary>
        /// Same as the char overload, except separators are sized by their length. Example: 3 items
        /// with ", " reserve 3*11+2*2 = 37.
        /// </summary>
        public static string ToStringWithSeparator<TSource>(this IEnumerable<TSource> enumerable, Action<StringBuilder, TSource> action, string separator, string? prefix = null, string? postfix = null)
        {
            StringBuilder sb;
            if (!enumerable.TryGetNonEnumeratedCount(out var sourceCount))
            {
                sb = new();
            }
            else if (sourceCount > 0)
            {
                sb = new(sourceCount * 11 + ((sourceCount - 1) * separator.Length));
            }
            else
            {
                return (prefix + postfix);
            }

            if (prefix is not null)
            {
                sb.Append(prefix);
            }

            enumerable.ForEachWithSeparator(sb, action, sb => sb.Append(separator));

            if (postfix is not null)
            {
                sb.Append(postfix);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Calls action for each item and separator between consecutive items, threading the same
        /// state through both. That lets callers such as the string builders pass a StringBuilder
        /// without capturing it in a closure. The allows ref struct constraints also admit ref
        /// struct state.
        /// </summary>
        public static void ForEachWithSeparator<TSource, TState>(this IEnumerable<TSource> enumerable, TState state, Action<TState, TSource> action, Action<TState> separator)
        where TSource : allows ref struct where TState : allows ref struct
        {
            using var enumerator = enumerable.GetEnumerator();
            // An empty sequence invokes neither delegate.
            if (!enumerator.MoveNext())
            {
                return;
            }

            action(state, enumerator.Current);

            while (enumerator.MoveNext())
            {
                separator(state);
                action(state, enumerator.Current);
            }
        }

        /// <summary>
        /// Like ForEachWithSeparator but without a separator; state is passed to each call, so the
        /// lambda need not capture it.
        /// </summary>
        public static void ForEach<TSource, TState>(this IEnumerable<TSource> enumerable, TState state, Action<TState, TSource> action)
        where TState : allows ref struct
        {
            using var enumerator = enumerable.GetEnumerator();

            while (enumerator.MoveNext())
            {
                action(state, enumerator.Current);
            }
        }

        /// <summary>
        /// Maps each key to its dictionary value and silently drops keys missing from the
        /// dictionary; TryGetValue fits OptionalSelector directly as a method group.
        /// </summary>
        public static IEnumerable<TResult> SelectValuesIfPresent<TSource, TResult>(
            this IEnumerable<TSource> source, IReadOnlyDictionary<TSource, TResult> dictionary)
            => source.SelectIf<TSource, TResult>(dictionary.TryGetValue);

        /// <summary>
        /// Combines a filter and a projection in one call: result is meaningful only when the
        /// selector returns true.
        /// </summary>
        public delegate bool OptionalSelector<in TSource, TResult>(TSource source, [MaybeNullWhen(false)] out TResult result);

        /// <summary>
        /// Yields result only for items whose selector returned true, in source order.
        /// </summary>
        public static IEnumerable<TResult> SelectIf<TSource, TResult>(
            this IEnumerable<TSource> source, OptionalSelector<TSource, TResult> selector)
        {
            foreach (var item in source)
            {
                if (selector(item, out var result))
                {
                    yield return result;
                }
            }
        }

        /// <summary>
        /// Any count below 1 is trivially satisfied, even for an empty source.
        /// </summary>
        public static bool ContainsAtLeast<TSource>(this IEnumerable<TSource> source, int count)
        {
            if (count < 1)
            {
                return true;
            }

            // A known count answers without enumerating.
            if (source.TryGetNonEnumeratedCount(out var sourceCount))
            {
                return sourceCount >= count;
            }

            sourceCount = 0;
            using var enumerator = source.GetEnumerator();

            // Stops as soon as count items have been seen, so an unbounded sequence is read only
            // as far as needed.
            while (enumerator.MoveNext())
            {
                sourceCount++;
                if (sourceCount >= count)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the first and last index of any consecutive sequence in <paramref name="items"/>.
        /// </summary>
        public static IEnumerable<(TSource From, TSource To)> Islands<TSource>(this IEnumerable<TSource> items)
            where TSource : System.Numerics.IBinaryInteger<TSource>
            => items.Islands<TSource, TSource>(i => i);

        /// <inheritdoc cref="Islands{TSource}(IEnumerable{TSource})"/>
        public static IEnumerable<(TSource From, TSource To)> Islands<TSource, TValue>(this IEnumerable<TSource> items, Func<TSource, TValue> sequenceValue)
            where TValue : System.Numerics.IBinaryInteger<TValue>
        {
            using IEnumerator<TSource> enumerator = items.GetEnumerator();
            // An empty sequence yields no ranges.
            if (!enumerator.MoveNext())
            {
                yield break;
            }

            // Runs of values that each rise by exactly one are merged into a (first element, last
            // element) pair. Example: 1,2,3,5,6,9 gives (1,3), (5,6), (9,9).
            TSource startRange = enumerator.Current;
            TSource endRange = startRange;
            TValue previousValue = sequenceValue(enumerator.Current);
            while (enumerator.MoveNext())
            {
                TSource current = enumerator.Current;
                TValue currentValue = sequenceValue(current);
                // Any step other than +1 ends the current range, including a repeated value (step
                // 0) or a descending one. So 3,3 yields (3,3) twice.
                if (currentValue - previousValue != TValue.One)
                {
                    yield return (startRange, endRange);
                    startRange = current;
                }

                endRange = current;
                previousValue = currentValue;
            }

            // The last open range is always emitted, because a non-empty input has at least one
            // range.
            yield return (startRange, endRange);
        }

        /// <summary>
        /// Unlike Aggregate, an empty source returns default instead of throwing; a single element
        /// is returned without calling func.
        /// </summary>
        public static TSource? AggregateOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, TSource, TSource> func)
        {
            if (source.TryGetNonEnumeratedCount(out var count))
            {
                if (count < 1)
                {
                    return default;
                }
                else if (count == 1)
                {
                    return source.First();
                }
                else
                {
                    return source.Aggregate(func);
                }
            }

            // With an unknown count, the fold is done by hand, seeded with the first element.
            using var enumerator = source.GetEnumerator();
            if (!enumerator.MoveNext())
            {
                return default;
            }

            var result = enumerator.Current;
            while (enumerator.MoveNext())
            {
                result = func(result, enumerator.Current);
            }

            return result;
        }

        public static Type GetElementType(this System.Collections.IEnumerable source)
            => GetElementType(source.GetType());

        /// <summary>
        /// A type that is itself IEnumerable&lt;X&gt; yields X directly. Otherwise the first
        /// IEnumerable&lt;&gt; among its interfaces supplies the element type, for example char for
        /// string. When there is none, the result is null.
        /// </summary>
        public static Type GetElementType(Type type)
        {
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                return type.GetGenericArguments()[0];

            return type.GetInterfaces()
                .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                ?.GetGenericArguments()[0]!;
        }

        /// <summary>
        /// Compares as multisets, so order is ignored but repeats must match. Example: [a,a,b]
        /// against [a,b,b] counts a:2, b:1; the second b finds a count of 0 and returns false.
        /// </summary>
        public static bool ItemsAreEqual<T>(this IEnumerable<T> source, IEnumerable<T> other)
        {
            // Known counts that differ settle the answer at once; these counts include null items.
            if (source.TryGetNonEnumeratedCount(out var count)
                && other.TryGetNonEnumeratedCount(out var otherCount))
            {
                if (count != otherCount)
                {
                    return false;
                }
                else if (count == 0 && otherCount == 0)
                {
                    return true;
                }
            }

            Dictionary<T, int> itemCounts = new(EqualityComparer<T>.Default);

            // Nulls are tallied separately because a Dictionary key cannot be null.
            int nullCount = 0;
            int itemCount = 0;

            foreach (var item in source)
            {
                if (item is null)
                {
                    nullCount++;
                    continue;
                }

                // itemCount tracks non-null items left unmatched; each match from the other
                // sequence decrements it.
                itemCount++;

                itemCounts[item] = itemCounts.GetValueOrDefault(item) + 1;
            }

            int otherNullCount = 0;
            foreach (var item in other)
            {
                if (item is null)
                {
                    otherNullCount++;
                    continue;
                }

                var currentTotal = itemCounts.GetValueOrDefault(item);
                if (currentTotal == 0)
                {
                    return false;
                }
                itemCounts[item] = currentTotal - 1;
                itemCount--;
            }

            // Equal only if the null tallies agree and every non-null item of source was matched.
            if (nullCount == otherNullCount)
            {
                return itemCount == 0;
            }

            return false;
        }

        [return: NotNullIfNotNull(nameof(value))]
        public static IReadOnlyList<T>? AsReadOnlyList<T>(this IEnumerable<T>? value)
        {
            // An existing IReadOnlyList is returned as is. An IList is wrapped in a
            // ReadOnlyCollection, which reflects later changes to the list. Anything else is
            // copied into a new List.
            return value is not null
                ? value as IReadOnlyList<T> ?? (value as IList<T> is { } list ? new System.Collections.ObjectModel.ReadOnlyCollection<T>(list) : (IReadOnlyList<T>)value.ToList())
                : null;
        }

        [return: NotNullIfNotNull(nameof(value))]
        public static IReadOnlyCollection<T>? AsReadOnlyCollection<T>(this IEnumerable<T>? value)
        {
            // Tries, in order: the instance itself if already read-only, a ReadOnlyCollection over
            // an IList, a ReadOnlyCollectionWrapper over an ICollection, and finally a copied
            // List.
            return value is not null
                ? (value as IReadOnlyCollection<T>) ?? (value as IList<T> is { } list ? new System.Collections.ObjectModel.ReadOnlyCollection<T>(list) : null) ?? (value as ICollection<T> is { } collection ? new ReadOnlyCollectionWrapper<T>(collection) : value.ToList() as IReadOnlyCollection<T>)
                : null;
        }

        [return: NotNullIfNotNull(nameof(value))]
        public static ISet<T>? AsSet<T>(this IEnumerable<T>? value)
        {
            // An existing ISet is returned unchanged; otherwise the items are copied into a
            // HashSet, and duplicates collapse.
            return value is not null
                ? value as ISet<T> ?? value.ToHashSet()
                : null;
        }

        [return: NotNullIfNotNull(nameof(value))]
        public static IReadOnlySet<T>? AsReadOnlySet<T>(this IEnumerable<T>? value)
        {
            // An ISet that is not already read-only is wrapped in ReadOnlySet rather than copied.
            return value is not null
                ? value as IReadOnlySet<T> ?? (value as ISet<T> is { } set ? new System.Collections.ObjectModel.ReadOnlySet<T>(set) : value.ToHashSet())
                : null;
        }

        [return: NotNullIfNotNull(nameof(value))]
        public static HashSet<T>? ToUniqueHashSet<T>(this IEnumerable<T>? value)
        {
            // Sources that are already sets are copied directly because their items are distinct.
            // Any other sequence must contain no duplicates, or EnumeratedToUniqueHashSet throws.
            return value is not null
                ? value as IReadOnlySet<T> is { } roSet
                    ? new(roSet)
                    : value as ISet<T> is { } set
                        ? new(set)
                        : EnumeratedToUniqueHashSet(value)
                : null;
        }

        /// <summary>
        /// The open generic definition of Task.FromResult, later closed over the result type that
        /// ExecuteAsync is asked for.
        /// </summary>
        private static readonly System.Reflection.MethodInfo TaskFromResultMethodInfo
            = new Func<object, Task<object>>(Task.FromResult).Method.GetGenericMethodDefinition();

        /// <summary>
        /// The same for ValueTask.FromResult.
        /// </summary>
        private static readonly System.Reflection.MethodInfo ValueTaskFromResultMethodInfo
            = new Func<object, ValueTask<object>>(ValueTask.FromResult).Method.GetGenericMethodDefinition();

        /// <summary>
        /// Returns an existing IQueryable unchanged; otherwise it wraps the sequence so that Entity
        /// Framework Core's async operators, which require an IAsyncQueryProvider, can run over
        /// in-memory data.
        /// </summary>
        public static IQueryable<TElement> AsAsyncQueryable<TElement>(this IEnumerable<TElement> source)
        {
            ArgumentNullException.ThrowIfNull(source);

            return source as IQueryable<TElement> ?? new AsyncEnumerableQuery<TElement>(source);
        }

        /// <summary>
        /// Acts as both the query and its provider, like EnumerableQuery, and runs all work
        /// synchronously in memory, exposing the results through async interfaces.
        /// </summary>
        private sealed class AsyncEnumerableQuery<T> : EnumerableQuery<T>, IAsyncEnumerable<T>, Microsoft.EntityFrameworkCore.Query.IAsyncQueryProvider
        {
            public AsyncEnumerableQuery(IEnumerable<T> enumerable) : base(enumerable) { }

            public AsyncEnumerableQuery(Expression expression) : base(expression) { }

            IQueryable IQueryProvider.CreateQuery(Expression expression)
            {
                ArgumentNullException.ThrowIfNull(expression);

                Type? iterator = IQueryableMethods.GetElementType(expression.Type) ?? throw new ArgumentException("Not an instance of IQueryable<>", nameof(expression));

                // The element type is known only at run time, so reflection builds the matching
                // closed generic wrapper; this keeps operators chained on the query inside this
                // type.
                return (IQueryable)Activator.CreateInstance(typeof(AsyncEnumerableQuery<>).MakeGenericType(iterator), expression)!;
            }

            IQueryable<TElement> IQueryProvider.CreateQuery<TElement>(Expression expression)
            {
                ArgumentNullException.ThrowIfNull(expression);

                // Rejects an expression whose type cannot serve as IQueryable<TElement>.
                if (!typeof(IQueryable<TElement>).IsAssignableFrom(expression.Type)) throw new ArgumentException("Not an instance of IQueryable<TElement>", nameof(expression));

                return new AsyncEnumerableQuery<TElement>(expression);
            }

            TResult Microsoft.EntityFrameworkCore.Query.IAsyncQueryProvider.ExecuteAsync<TResult>(Expression expression, CancellationToken cancellationToken)
            {
                // If the expression already produces TResult, it is executed synchronously and
                // returned directly.
                Type type = typeof(TResult);
                if (type.IsAssignableFrom(expression.Type))
                {
                    return (TResult)((IQueryProvider)this).Execute(expression)!;
                }

                if (type.IsGenericType)
                {
                    Type genericType = type.GetGenericTypeDefinition();
                    if (genericType == typeof(Task<>))
                    {
                        // For Task<X>, the synchronous result is wrapped in an already-completed
                        // Task<X>. Example: a count query asked for as Task<int> runs
                        // synchronously and returns Task.FromResult<int>.
                        return (TResult)TaskFromResultMethodInfo.MakeGenericMethod(typeof(TResult).GetGenericArguments()).Invoke(null, [((IQueryProvider)this).Execute(expression)])!;
                    }

                    if (genericType == typeof(ValueTask<>))
                    {
                        return (TResult)ValueTaskFromResultMethodInfo.MakeGenericMethod(typeof(TResult).GetGenericArguments()).Invoke(null, [((IQueryProvider)this).Execute(expression)])!;
                    }
                }

                // Any other result type cannot be produced and is rejected.
                throw new ArgumentException("TResult is not a Task<> or ValueTask<>", nameof(expression));
            }

            /// <summary>
            /// Async enumeration is the synchronous enumeration exposed through ToAsyncEnumerable.
            /// </summary>
            public IAsyncEnumerator<T> GetAsyncEnumerator(CancellationToken cancellationToken = new())
                => this.ToAsyncEnumerable().GetAsyncEnumerator(cancellationToken);
        }

        /// <summary>
        /// Pre-sizes the set when the count is known. All stops at the first Add that returns
        /// false, so the first duplicate throws DuplicateEntry before the rest of the sequence is
        /// read.
        /// </summary>
        internal static HashSet<T> EnumeratedToUniqueHashSet<T>(IEnumerable<T> enumerable)
        {
            HashSet<T> set = enumerable.TryGetNonEnumeratedCount(out var count) ? new(count) : new();

            return enumerable.All(set.Add)
                ? set
                : throw new DuplicateEntry();
        }
    }
}
