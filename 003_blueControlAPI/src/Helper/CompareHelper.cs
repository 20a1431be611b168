/*
 * Compares two objects property by property through reflection, and builds chained sort
 * comparisons. PropertiesAreEqual reads each public property of T on both sides. Byte arrays are
 * compared by content, other non-string collections element by element through a generic helper,
 * and everything else with Equals. ByKey turns a key selector into a Comparison, and AndThen adds
 * a tie-breaker to one.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace blueControlAPI.Helper;

public static class CompareHelper
{
    private static readonly MethodInfo ItemsAreEqualMethodInfo = ((Func<IEnumerable<object>, IEnumerable<object>, bool>)IEnumerableMethods.ItemsAreEqual<object>).Method.GetGenericMethodDefinition();


    public static bool PropertiesAreEqual<T>(T left, T right, ISet<string> excludeProperties = null)
    {
        var properties = typeof(T).GetProperties();

        // A null or empty set compares every public property of T.
        if (excludeProperties != null && excludeProperties.Count > 0)
        {
            properties = properties.Where(p => !excludeProperties.Contains(p.Name)).ToArray();
        }
        

        foreach (var propertyInfo in properties)
        {
            var value1 = propertyInfo.GetValue(left);
            var value2 = propertyInfo.GetValue(right);

            // When only one side is a byte array, the enumerable branch or Equals decides instead.
            if (value1 is byte[] bytes1 && value2 is byte[] bytes2)
            {
                if (bytes1.SequenceEqual(bytes2))
                {
                    continue;
                }

                return false;
            }


            // Strings are enumerable as well but are left to Equals. Without a known element type,
            // or when the right runtime type is not assignable to the left one, the collections
            // fall through to Equals.
            if (value1 is not string && value1 is IEnumerable enumerable1 && value2 != null)
            {
                var elementType = enumerable1.GetElementType();

                if (elementType != null && value2.GetType().IsAssignableTo(value1.GetType()))
                {
                    var equalMethod = ItemsAreEqualMethodInfo.MakeGenericMethod(elementType);
                    var areEqual = (bool)equalMethod.Invoke(null, new object[] { enumerable1, value2 });

                    if (areEqual)
                    {
                        continue;
                    }

                    return false;
                }
            }

            // The static Equals treats two nulls as equal and a single null as unequal.
            if (!Equals(value1, value2))
            {
                return false;
            }
        }

        return true;
    }

    public static bool PropertiesAreEqualWithoutWertemengeFields<T>(T left, T right)
    {
        var properties = typeof(T).GetProperties();

        var fields = typeof(WertemengeDTO).GetProperties()
            .Select(s => s.Name).ToHashSet();

        foreach (var propertyInfo in properties)
        {
            var value1 = propertyInfo.GetValue(left);
            var value2 = propertyInfo.GetValue(right);

            // The null check runs before the exclusion. A WertemengeDTO-named property that is
            // null on just one side therefore still yields false.
            if (value1 == null)
            {
                if (value2 == null)
                    continue;

                return false;
            }

            if (fields.Contains(propertyInfo.Name))
            {
                continue;
            }

            if (!value1.Equals(value2))
            {
                return false;
            }
        }

        return true;
    }

    public static Comparison<TSource> ByKey<TSource, TKey>(Func<TSource, TKey> keySelector)
    {
        return ByKey(keySelector, Comparer<TKey>.Default);
    }

    public static Comparison<TSource> ByKey<TSource, TKey>(Func<TSource, TKey> keySelector, IComparer<TKey> comparer)
    {
        // Example: keys 3 and 7 give a negative result with the default comparer, so x sorts
        // first.
        return (x, y) => comparer.Compare(keySelector(x), keySelector(y));
    }

    public static Comparison<T> AndThen<T>(this Comparison<T> comparison, Comparison<T> tieBreaker)
    {
        // The tie-breaker runs only when the first comparison returns 0, so AndThen calls can be
        // chained for multi-level ordering.
        return (x, y) =>
        {
            var result = comparison(x, y);

            if (result == 0)
            {
                return tieBreaker(x, y);
            }

            return result;
        };
    }
}
