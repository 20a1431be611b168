/*
 * Presents any state object as a read-only list by calling the supplied count and item functions
 * on every access. Nothing is cached, so the view always reflects the state's current contents.
 * Both IReadOnlyList and IList are implemented, and every mutating IList/ICollection member,
 * including the indexer setter, throws NotSupportedException.
 */
using System.Collections;

namespace blueControlAPI.Helper.Extensions;

public class ReadOnlyListView<TState, TOut>(
    TState state,
    Func<TState, int> getCount,
    Func<TState, int, TOut> getItem
) : IReadOnlyList<TOut>, IList<TOut>
{
    private readonly TState _state = state;
    private readonly Func<TState, int> _getCount = getCount;
    private readonly Func<TState, int, TOut> _getItem = getItem;

    public int Count => _getCount(_state);

    bool ICollection<TOut>.IsReadOnly => true;

    /// <summary>
    /// The index is not checked here, so out-of-range access behaves however getItem does.
    /// </summary>
    public TOut this[int index] => _getItem(_state, index);

    TOut IList<TOut>.this[int index]
    {
        get => this[index];
        set => throw new NotSupportedException();
    }

    public IEnumerator<TOut> GetEnumerator()
    {
        // Count is read once before iterating. Items added to the state during enumeration are not
        // visited, and if the state shrinks, getItem is still called for the old indexes.
        int num = Count;
        for (int i = 0; i < num; i++)
        {
            yield return _getItem(_state, i);
        }
    }

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    bool ICollection<TOut>.Contains(TOut item) => ((IList<TOut>)this).IndexOf(item) >= 0;

    void ICollection<TOut>.CopyTo(TOut[] array, int arrayIndex)
    {
        int num = Count;
        for (int i = 0; i < num; i++)
        {
            // The destination is not pre-checked, so a too-short array throws
            // IndexOutOfRangeException on the first write past its end, after earlier slots were
            // already filled.
            array[arrayIndex + i] = _getItem(_state, i);
        }
    }

    int IList<TOut>.IndexOf(TOut item)
    {
        int num = Count;
        for (int i = 0; i < num; i++)
        {
            TOut y = _getItem(_state, i);
            // A linear search from index 0 that returns the first match. object.Equals accepts
            // nulls and uses the item's Equals override.
            if (object.Equals(y, item))
            {
                return i;
            }
        }

        return -1;
    }

    void ICollection<TOut>.Add(TOut item) => throw new NotSupportedException();

    void ICollection<TOut>.Clear() => throw new NotSupportedException();

    bool ICollection<TOut>.Remove(TOut item) => throw new NotSupportedException();

    void IList<TOut>.Insert(int index, TOut item) => throw new NotSupportedException();

    void IList<TOut>.RemoveAt(int index) => throw new NotSupportedException();
}
