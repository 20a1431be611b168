using System.Collections;
using Novell.Directory.Ldap.Utilclass;

namespace blueControlAPI.Helper.Extensions;

public static class CollectionMethods
{
  /// <summary>
  /// Findet in einer Liste den letzten Index mit einem Eintrag, der der Bedingung <paramref name="match"/> entspricht
  /// </summary>
  /// <param name="list">Die entsprechende Liste</param>
  /// <param name="match">Die gewählt Bedinung</param>
  /// <typeparam name="T">Der Typ der Liste</typeparam>
  /// <returns>Gibt den Index des letzten Eintrags der Liste zurück der der übergebenen Bedingung entspricht oder bei nicht Eintreffender Bedingung -1</returns>
  public static int FindLastIndex<T>(this IList<T> list, Predicate<T> match)
  {
    // Counting down from the end makes the loop variable -1 when nothing matches, including on an
    // empty list.
    var index = list.Count - 1;
    for (; index >= 0; index--)
    {
      if (match(list[index]))
      {
        break;
      }
    }

    return index;
  }

  /// <summary>
  /// Entfernt alle Einträge in einer Liste, die die Bedingung <paramref name="match"/> erfüllen
  /// </summary>
  /// <param name="list">Die entsprechende Liste</param>
  /// <param name="match">Die gewählt Bedinung</param>
  /// <typeparam name="TItem">Der Typ der Liste</typeparam>
  /// <returns>Gibt die Anzahl der entfernten Einträge zurück</returns>
  public static int RemoveAll<TItem>(this IList<TItem> list, Predicate<TItem> match)
  {
    var removedCount = 0;
    // Iterating backwards keeps the indices not yet visited valid after RemoveAt.
    for (var i = list.Count - 1; i >= 0; i--)
    {
      if (match(list[i]))
      {
        list.RemoveAt(i);
        removedCount++;
      }
    }

    return removedCount;
  }

  /// <summary>
  /// Keeps the first item for each key and removes later duplicates; with a null comparer the
  /// default equality of the key is used.
  /// </summary>
  internal static void RemoveDuplicatesBy<TItem, TKey>(
    this List<TItem> list,
    Func<TItem, TKey> selector,
    IEqualityComparer<TKey>? comparer = null)
  {
    var berechtIds = new HashSet<TKey>(comparer);
    // HashSet.Add returns false for a key already seen, which marks the item for removal.
    list.RemoveAll(i => !berechtIds.Add(selector(i)));
  }

  /// <summary>
  /// Entfernt alle Einträge in einer Liste, die die Bedingung <paramref name="match"/> erfüllen
  /// </summary>
  /// <param name="list">Die entsprechende Liste</param>
  /// <param name="match">Die gewählt Bedinung</param>
  /// <typeparam name="TItem">Der Typ der Liste</typeparam>
  /// <returns>Gibt die entfernten Einträge in ihrer ursprünglichen Reihenfolge zurück</returns>
  public static IReadOnlyList<TItem> ExtractAll<TItem>(this IList<TItem> list, Predicate<TItem> match)
  {
    // The list is only allocated on the first match, so the no-match case allocates nothing.
    List<TItem>? extractedItems = null;
    for (var i = list.Count - 1; i >= 0; i--)
    {
      var item = list[i];
      if (match(item))
      {
        list.RemoveAt(i);
        if (extractedItems is null)
        {
          extractedItems = [item];
        }
        else
        {
          extractedItems.Add(item);
        }
      }
    }

    if (extractedItems is null)
    {
      return Array.Empty<TItem>();
    }
    if (extractedItems.Count > 1)
    {
      // Items were collected from the back, so reversing restores the original order; for example,
      // matches at 1 and 4 are collected as [4, 1] and returned as [1, 4].
      extractedItems.Reverse();
    }
    return extractedItems;
  }

  [return: System.Diagnostics.CodeAnalysis.NotNullIfNotNull(nameof(value))]
  public static IReadOnlyList<TOut>? ValueView<TOut>(
    this ByteArrayView value,
    Func<ReadOnlySpan<byte>, TOut> selector)
  {
    // Returns a lazy view; each element is projected from the byte view on every access, not
    // copied.
    return value is null
      ? null
      : new ReadOnlyListView<(ByteArrayView View, Func<ReadOnlySpan<byte>, TOut> Selector), TOut>(
        (value, selector),
        state => state.View.Count,
        (state, i) => state.Selector(state.View.GetAsSpan(i)));
  }

  public static IReadOnlyList<TOut> ValueView<TIn, TOut>(
    this IReadOnlyList<TIn> value,
    Func<TIn, TOut> selector)
  {
    return new ReadOnlyListView<(IReadOnlyList<TIn> Source, Func<TIn, TOut> Selector), TOut>(
      (value, selector),
      state => state.Source.Count,
      (state, i) => state.Selector(state.Source[i]));
  }

  /// <summary>
  /// Replaces an existing predefined entry at the index; otherwise inserts there, shifting user
  /// entries back, or appends when the index equals Count.
  /// </summary>
  public static void EnsurePredefinedFilterAt<T>(this IList<T> filterGroup, int index, T filterPredicate)
    where T : Datamodell.Interface.IFilterPredicate
  {
    if (filterGroup.Count <= index || !filterGroup[index].Predefined)
    {
      filterGroup.Insert(index, filterPredicate);
    }
    else
    {
      filterGroup[index] = filterPredicate;
    }
  }

  public static void RemovePredefinedFilters<TList>(this TList filterGroup, int startingAtIndex = 0)
    where TList : IReadOnlyList<Datamodell.Interface.IFilterPredicate>, IList
  {
    // Walks backwards down to the start index so removals don't shift unvisited entries; entries
    // before startingAtIndex are kept.
    for (var i = ((ICollection)filterGroup).Count - 1; i >= startingAtIndex; i--)
    {
      if (((IReadOnlyList<Datamodell.Interface.IFilterPredicate>)filterGroup)[i].Predefined)
      {
        filterGroup.RemoveAt(i);
      }
    }
  }

  public static async Task<PagedResult<TItem>> ApplyAsync<TItem>(this PagedResult<TItem> list, Func<TItem, Task<TItem>> replacement)
  {
    list.Data = await list.Data.ApplyAsync(replacement);
    return list;
  }

  public static async Task<TList> ApplyAsync<TList, TItem>(this TList list, Func<TItem, Task<TItem>> replacement)
    where TList : IList<TItem>
  {
    // Replacements run one after another, each awaited before the next, and overwrite the list in
    // place.
    for (var i = 0; i < list.Count; i++)
    {
      list[i] = await replacement(list[i]);
    }
    return list;
  }

  public static void AddIfNotNull<T>(this ICollection<T> list, T? item) where T : class
  {
    if (item is not null)
    {
      list.Add(item);
    }
  }

  public static HashSet<T> Intersect<T>(this HashSet<T> one, IEnumerable<T> two)
  {
    // Copies with the same comparer so the result matches like the source; the source set stays
    // unchanged.
    var result = new HashSet<T>(one, one.Comparer);
    result.IntersectWith(two);
    return result;
  }

  public static IReadOnlyList<(TFirst, TSecond)> Zip<TFirst, TSecond>(
    this IReadOnlyList<TFirst> first,
    IReadOnlyList<TSecond> second)
  {
    return new ReadOnlyListView<(IReadOnlyList<TFirst>, IReadOnlyList<TSecond>), (TFirst, TSecond)>(
      (first, second),
      state => Math.Min(state.Item1.Count, state.Item2.Count),
      (state, i) => (state.Item1[i], state.Item2[i]));
  }

  public static IReadOnlyList<TResult> Zip<TFirst, TSecond, TResult>(
    this IReadOnlyList<TFirst> first,
    IReadOnlyList<TSecond> second,
    Func<TFirst, TSecond, TResult> resultSelector)
  {
    return new ReadOnlyListView<(IReadOnlyList<TFirst>, IReadOnlyList<TSecond>, Func<TFirst, TSecond, TResult>), TResult>(
      (first, second, resultSelector),
      state => Math.Min(state.Item1.Count, state.Item2.Count),
      (state, i) => state.Item3(state.Item1[i], state.Item2[i]));
  }
}
