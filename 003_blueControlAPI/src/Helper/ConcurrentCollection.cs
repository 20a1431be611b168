/*
 * Provides a thread-safe collection that keeps its items in an ImmutableArray and replaces the
 * whole array on every change. Writers go through ImmutableInterlocked, which reruns the update
 * function until its result is swapped in without another thread having changed the array in
 * between. Readers use whatever array is current, so enumeration never sees a change half done.
 * The static Create lets collection expressions such as [a, b] build an instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.CompilerServices;

namespace blueControlAPI.Helper;

public static class ConcurrentCollection
{
    public static ConcurrentCollection<T> Create<T>(ReadOnlySpan<T> items)
    {
        return new ConcurrentCollection<T>(ImmutableArray.Create(items));
    }
}

[CollectionBuilder(typeof(ConcurrentCollection), nameof(ConcurrentCollection.Create))]
public sealed class ConcurrentCollection<T> : IReadOnlyCollection<T>, ICollection<T>
{
    private ImmutableArray<T> _items;

    public ConcurrentCollection(ImmutableArray<T> items)
    {
        _items = items;
    }
    
    public ConcurrentCollection() : this(ImmutableArray<T>.Empty)
    { }

    public int Count => _items.Length;
    public bool IsReadOnly => false;

    public void Add(T item)
    {
        ImmutableInterlocked.Update(ref _items, static (items, a) => items.Add(a), item);
    }

    public void AddRange(IEnumerable<T> newItems)
    {
        ImmutableInterlocked.Update(ref _items, static (items, a) => items.AddRange(a), newItems);
    }

    /// <summary>
    /// Hinzufügen falls nicht vorhanden
    /// </summary>
    public bool AddIfNotContained(T item)
    {
        // Returns false when the item is already present, because the function then hands back the
        // same array and nothing is swapped.
        return ImmutableInterlocked.Update(ref _items, static  (items, a) => items.Contains(a) ? items : items.Add(a), item);
    }

    public bool Contains(T item)
    {
        return _items.Contains(item);
    }

    public void CopyTo(T[] items, int offset)
    {
        _items.CopyTo(items, offset);
    }

    public ImmutableArray<T>.Enumerator GetEnumerator()
    {
        return _items.GetEnumerator();
    }

    IEnumerator<T> IEnumerable<T>.GetEnumerator()
    {
        return _items.AsEnumerable().GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return _items.AsEnumerable().GetEnumerator();
    }

    public IEnumerable<T> Where(Func<T, bool> predicate)
    {
        // ImmutableArray is a struct, so the lazy query filters the array that is current at this
        // call.
        return _items.Where(predicate);
    }

    /// <summary>
    /// Entfernt ein Element aus der Collection
    /// </summary>
    public bool Remove(T item)
    {
        // Only the first equal element is dropped. False means none was found.
        return ImmutableInterlocked.Update(ref _items, static  (items, a) => items.Remove(a), item);
    }

    /// <summary>
    /// Entfernt alle Elemente aus der Collection, die dem <paramref name="predicate"/> entsprechen, und
    /// liefert die Liste der entfernten Elemente
    /// </summary>
    public List<T> RemoveAll(Predicate<T> predicate)
    {
        // The list is a reference type, so what the static lambda adds is still visible after
        // Update returns.
        var context = (predicate, list: new List<T>());

        ImmutableInterlocked.Update(ref _items, static (items, context) =>
        {
            // The function may run more than once under contention, so items recorded by an
            // attempt that lost the race are discarded.
            context.list.Clear();
            var span = items.AsSpan();

            var idx = span.FindIndex(context.predicate);
            if (idx < 0)
            {
                return items;
            }
            // At least one item goes, hence capacity Length - 1. Example: [1, 2, 3, 4] with an
            // even predicate appends 1, records 2, appends 3 and records 4. The array becomes [1,
            // 3] and [2, 4] is returned.
            var builder = ImmutableArray.CreateBuilder<T>(span.Length - 1);
            while (idx >= 0)
            {
                // Elements before idx can be just appended to builder
                builder.AddRange(span[..idx]);
                context.list.Add(span[idx]);

                span = span[(idx + 1)..];
                idx = span.FindIndex(context.predicate);
            }

            builder.AddRange(span);

            return builder.DrainToImmutable();
        }, context);

        return context.list;
    }

    public ImmutableArray<T> Clear()
    {
        // Swaps in an empty array atomically and returns the contents held just before.
        return ImmutableInterlocked.InterlockedExchange(ref _items, ImmutableArray<T>.Empty);
    }

    #region Explicit interface implementation

    void ICollection<T>.Clear()
    {
        Clear();
    }
    #endregion

}
