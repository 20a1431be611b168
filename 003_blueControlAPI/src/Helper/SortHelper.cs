using blueControlAPI.Helper.Extensions;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace blueControlAPI.Helper
{
    /// <summary>
    /// Sorting helpers that pick ascending or descending from a SortType; any value other than DESC
    /// sorts ascending.
    /// </summary>
    public static class SortHelper
    {
        /// <summary>
        /// Sorting based on the SortType for IEnumerable
        /// </summary>
        public static IOrderedEnumerable<TItem> OrderBy<TItem, TKey>(this IEnumerable<TItem> items, Func<TItem, TKey> keySelector, SortType sortType)
        {
            return sortType switch
            {
                SortType.DESC => items.OrderByDescending(keySelector),
                _ => items.OrderBy(keySelector),
            };
        }

        /// <summary>
        /// Sorting based on the SortType for IQueryable
        /// </summary>
        public static IOrderedQueryable<TItem> OrderBy<TItem, TKey>(this IQueryable<TItem> items, Expression<Func<TItem, TKey>> keySelector, SortType sortType)
        {
            return sortType switch
            {
                SortType.DESC => items.OrderByDescending(keySelector),
                _ => items.OrderBy(keySelector),
            };
        }

        /// <summary>
        /// Generic definition of the typed IEnumerable OrderBy, resolved once so the string
        /// overload can close it over a key type known only at run time.
        /// </summary>
        private static readonly MethodInfo EnumerableOrderBy = new Func<IEnumerable<object>, Func<object, object>, SortType, IOrderedEnumerable<object>>(OrderBy).Method.GetGenericMethodDefinition();
        /// <summary>
        /// Sorting based on the SortType and property name for IEnumerable; allows for "nested" expressions, ex: myProperty.nestedProperty
        /// </summary>
        public static IOrderedEnumerable<TItem> OrderBy<[DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.PublicProperties)] TItem>(this IEnumerable<TItem> items, string propertyNames, SortType sortType)
        {
            (var keyType, var keySelector) = BuildKeySelector<TItem>(propertyNames, sortType);

            // The key selector is compiled to a delegate here because LINQ to Objects needs a
            // Func, not an expression tree.
            return (IOrderedEnumerable<TItem>)EnumerableOrderBy.MakeGenericMethod(typeof(TItem), keyType).Invoke(null, [items, keySelector.Compile(), sortType]);
        }

        /// <summary>
        /// Generic definition of the typed IQueryable OrderBy, closed at run time over the key type
        /// found by BuildKeySelector.
        /// </summary>
        private static readonly MethodInfo QueryableOrderBy = new Func<IQueryable<object>, Expression<Func<object, object>>, SortType, IOrderedQueryable<object>>(OrderBy).Method.GetGenericMethodDefinition();
        /// <summary>
        /// Sorting based on the SortType and property name for IQueryable; allows for "nested" expressions, ex: myProperty.nestedProperty
        /// </summary>
        public static IOrderedQueryable<TItem> OrderBy<[DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.PublicProperties)] TItem>(this IQueryable<TItem> items, string propertyNames, SortType sortType)
        {
            (var keyType, var keySelector) = BuildKeySelector<TItem>(propertyNames, sortType);

            // The expression tree is passed uncompiled so a query provider can translate the sort,
            // for example into SQL.
            return (IOrderedQueryable<TItem>)QueryableOrderBy.MakeGenericMethod(typeof(TItem), keyType).Invoke(null, [items, keySelector, sortType]);
        }

        /// <summary>
        /// ThenBy based on the SortType for IOrderedEnumerable
        /// </summary>
        public static IOrderedEnumerable<TItem> ThenBy<TItem, TKey>(this IOrderedEnumerable<TItem> items, Func<TItem, TKey> keySelector, SortType sortType)
        {
            return sortType switch
            {
                SortType.DESC => items.ThenByDescending(keySelector),
                _ => items.ThenBy(keySelector),
            };
        }

        /// <summary>
        /// ThenBy based on the SortType for IOrderedQueryable
        /// </summary>
        public static IOrderedQueryable<TItem> ThenBy<TItem, TKey>(this IOrderedQueryable<TItem> items, Expression<Func<TItem, TKey>> keySelector, SortType sortType)
        {
            return sortType switch
            {
                SortType.DESC => items.ThenByDescending(keySelector),
                _ => items.ThenBy(keySelector),
            };
        }

        private static readonly MethodInfo EnumerableThenBy = new Func<IOrderedEnumerable<object>, Func<object, object>, SortType, IOrderedEnumerable<object>>(ThenBy).Method.GetGenericMethodDefinition();
        /// <summary>
        /// ThenBy based on the SortType and property name for IOrderedEnumerable; allows for "nested" expressions, ex: myProperty.nestedProperty
        /// </summary>
        public static IOrderedEnumerable<TItem> ThenBy<[DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.PublicProperties)] TItem>(this IOrderedEnumerable<TItem> items, string propertyNames, SortType sortType)
        {
            (var keyType, var keySelector) = BuildKeySelector<TItem>(propertyNames, sortType);

            return (IOrderedEnumerable<TItem>)EnumerableThenBy.MakeGenericMethod(typeof(TItem), keyType).Invoke(null, [items, keySelector.Compile(), sortType]);
        }

        /// <summary>
        /// Generic definition of the typed IOrderedQueryable ThenBy, used by the string overload
        /// below.
        /// </summary>
        private static readonly MethodInfo QueryableThenBy = new Func<IOrderedQueryable<object>, Expression<Func<object, object>>, SortType, IOrderedQueryable<object>>(ThenBy).Method.GetGenericMethodDefinition();
        /// <summary>
        /// ThenBy based on the SortType and property name for IOrderedQueryable; allows for "nested" expressions, ex: myProperty.nestedProperty
        /// </summary>
        public static IOrderedQueryable<TItem> ThenBy<[DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.PublicProperties)] TItem>(this IOrderedQueryable<TItem> items, string propertyNames, SortType sortType)
        {
            (var keyType, var keySelector) = BuildKeySelector<TItem>(propertyNames, sortType);

            return (IOrderedQueryable<TItem>)QueryableThenBy.MakeGenericMethod(typeof(TItem), keyType).Invoke(null, [items, keySelector, sortType]);
        }

        /// <summary>
        /// If <typeparamref name="TBase"/> can be assigned from
        /// <typeparamref name="TItem"/>, <paramref name="items"/> is
        /// additionally sorted by the provided <paramref name="keySelector"/>
        /// for IOrderedEnumerable; otherwise it is returned unchanged.
        /// </summary>
        public static IOrderedEnumerable<TItem> TryThenBy<TItem, TBase, TKey>(this IOrderedEnumerable<TItem> items, Func<TBase, TKey> keySelector, SortType sortType)
        {
            // Only when TItem is a TBase can a selector over TBase also take TItem; otherwise the
            // order is left unchanged.
            if (typeof(TBase).IsAssignableFrom(typeof(TItem)))
            {
                // This cast relies on delegate contravariance; it works for reference types, while
                // a value-type TItem would make the cast throw.
                Func<TItem, TKey> inheritedKeySelector = (Func<TItem, TKey>)(object)keySelector;
                return items.ThenBy(inheritedKeySelector, sortType);
            }
            return items;
        }

        /// <summary>
        /// If <typeparamref name="TBase"/> can be assigned from
        /// <typeparamref name="TItem"/>, <paramref name="items"/> is
        /// additionally sorted by the provided <paramref name="keySelector"/>
        /// for IOrderedQueryable; otherwise it is returned unchanged.
        /// </summary>
        public static IOrderedQueryable<TItem> TryThenBy<TItem, TBase, TKey>(this IOrderedQueryable<TItem> items, Expression<Func<TBase, TKey>> keySelector, SortType sortType)
        {
            if (typeof(TBase).IsAssignableFrom(typeof(TItem)))
            {
                // The body is rebound to a fresh TItem parameter because an expression over TBase
                // cannot be used directly as Func<TItem, TKey>.
                var lambdaParameters = new ParameterExpression[] { Expression.Parameter(typeof(TItem), "item") };
                var inheritedKeySelector = Expression.Lambda<Func<TItem, TKey>>(
                    keySelector.Body.SwitchParameters(keySelector.Parameters, lambdaParameters),
                    lambdaParameters
                );
                return items.ThenBy(inheritedKeySelector, sortType);
            }
            return items;
        }

        /// <summary>
        /// Returns null when the sequence has no ordering yet, so callers know they have to start
        /// with OrderBy instead of ThenBy.
        /// </summary>
        public static IOrderedEnumerable<TItem>? TryGetAsOrdered<TItem>(this IEnumerable<TItem> items)
        {
            return items as IOrderedEnumerable<TItem>;
        }

        public static IOrderedQueryable<TItem>? TryGetAsOrdered<TItem>(this IQueryable<TItem> items)
        {
            // AsQueryable over an in-memory list also implements IOrderedQueryable; the last two
            // checks reject that case so ThenBy is only used after a real OrderBy.
            if (items is IOrderedQueryable<TItem> orderedItems &&
                orderedItems.Expression.Type.IsAssignableTo(typeof(IOrderedQueryable<TItem>)) &&
                orderedItems.Expression is not ConstantExpression { Value: EnumerableQuery })
            {
                return orderedItems;
            }
            return null;
        }


        /// <summary>
        /// If the provided <paramref name="items"/> is already
        /// an <see cref="IOrderedEnumerable{TItem}"/>,
        /// it is additionally sorted by the provided <paramref name="keySelector"/>.
        /// <br />
        /// <inheritdoc cref="SortHelper.TryThenBy{TItem, TBase, TKey}(IOrderedEnumerable{TItem}, Func{TBase, TKey}, SortType)"/>
        /// </summary>
        public static IEnumerable<TItem> TryOrderThenBy<TItem, TKey>(this IEnumerable<TItem> items, Func<TItem, TKey> keySelector, SortType sortType)
        {
            IOrderedEnumerable<TItem>? orderedItems = items.TryGetAsOrdered();
            if (orderedItems != null)
            {
                return orderedItems.ThenBy(keySelector, sortType);
            }
            return items;
        }

        /// <summary>
        /// If the provided <paramref name="items"/> is already
        /// an <see cref="IOrderedQueryable{TItem}"/>,
        /// it is additionally sorted by the provided <paramref name="keySelector"/>.
        /// <br />
        /// <inheritdoc cref="SortHelper.TryThenBy{TItem, TBase, TKey}(IOrderedQueryable{TItem}, Expression{Func{TBase, TKey}}, SortType)"/>
        /// </summary>
        public static IQueryable<TItem> TryOrderThenBy<TItem, TKey>(this IQueryable<TItem> items, Expression<Func<TItem, TKey>> keySelector, SortType sortType)
        {
            IOrderedQueryable<TItem>? orderedItems = items.TryGetAsOrdered();
            if (orderedItems != null)
            {
                return orderedItems.ThenBy(keySelector, sortType);
            }
            return items;
        }

        public static SortType ToSortType(this string sort)
        {
            // Any text that is not "desc" in some casing, including null or empty, gives ASC.
            return string.Equals(SortType.DESC.ToString(), sort, StringComparison.OrdinalIgnoreCase) ? SortType.DESC : SortType.ASC;
        }

        public static SortType Invert(this SortType sort)
        {
            return sort == SortType.ASC ? SortType.DESC : SortType.ASC;
        }

        /// <summary>
        /// Builds i =&gt; i.A.B from a dotted path like "A.B"; property names match without regard
        /// to case, and an unknown name throws InvalidSortParameter.
        /// </summary>
        private static (Type keyType, LambdaExpression keySelector) BuildKeySelector<TItem>(string propertyNames, SortType sort)
        {
            ParameterExpression parameter = Expression.Parameter(typeof(TItem), "i");

            Expression propertyAccess = parameter;
            string[] propertyPath = propertyNames.Split('.');
            foreach (string propertyName in propertyPath)
            {
                PropertyInfo? property = propertyAccess.Type.GetProperty(propertyName, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public);
                if (property == null)
                {
                    throw new InvalidSortParameter($"{propertyNames} {sort}");
                }

                propertyAccess = Expression.Property(propertyAccess, property);
            }

            Type keyType = propertyAccess.Type;
            // The delegate type is built at run time because the key type is only known after the
            // path has been walked.
            LambdaExpression keySelector = Expression.Lambda(typeof(Func<,>).MakeGenericType(typeof(TItem), keyType), propertyAccess, parameter);
            return (keyType, keySelector);
        }

    }
}
