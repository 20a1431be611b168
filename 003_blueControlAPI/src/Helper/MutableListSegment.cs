using System.Collections;
using System.Diagnostics;

namespace blueControlAPI.Helper;

/// <summary>
/// Represents a segment of IList or List with methods to manipulate only this segment.
/// </summary>
/// <typeparam name="T"></typeparam>
[DebuggerDisplay("Offset = {Offset}, Count = {Count}")]
public class MutableListSegment<T> : IList<T>, IReadOnlyList<T>
{
    /// <summary>
    /// May itself be a MutableListSegment, since the Range indexer passes this. Edits made here
    /// then go through the parent and keep its Count in step.
    /// </summary>
    private readonly IList<T> _list;

    /// <summary>
    /// Offset and Count are stored, not recomputed. Edits made directly on the underlying list, or
    /// through another segment over it, do not move this segment's window.
    /// </summary>
    public int Offset { get; private set; }

    public int Count { get; private set; }

    public T this[int index]
    {
        get
        {
            ArgumentOutOfRangeException.ThrowIfNegative(index);
            ArgumentOutOfRangeException.ThrowIfGreaterThanOrEqual(index, Count);
            return _list[Offset + index];
        }
        set
        {
            ArgumentOutOfRangeException.ThrowIfNegative(index);
            ArgumentOutOfRangeException.ThrowIfGreaterThanOrEqual(index, Count);
            _list[Offset + index] = value;
        }
    }

    public MutableListSegment<T> this[Range range]
    {
        get
        {
            (var offset, var length) = range.GetOffsetAndLength(Count);
            // The child wraps this segment, not _list, so its indices are relative to this
            // segment. Example: with Offset 2 and Count 5, range 1..3 gives a child with offset 1
            // and length 2, whose index 0 reads _list[3].
            return new MutableListSegment<T>(this, offset, length);
        }
    }

    bool ICollection<T>.IsReadOnly => _list.IsReadOnly;

    public MutableListSegment(IList<T> list)
    {
        _list = list;
        Offset = 0;
        // Count is taken once here. Items later added to the list directly stay outside the
        // segment.
        Count = list.Count;
    }

    public MutableListSegment(IList<T> list, int offset, int count)
    {
        ArgumentOutOfRangeException.ThrowIfNegative(offset);
        ArgumentOutOfRangeException.ThrowIfGreaterThan(offset, list.Count);
        ArgumentOutOfRangeException.ThrowIfNegative(count);
        // offset may equal list.Count when count is 0. That gives an empty segment at the end of
        // the list, which Add can grow.
        ArgumentOutOfRangeException.ThrowIfGreaterThan(count, list.Count - offset);

        _list = list;
        Offset = offset;
        Count = count;
    }

    public IEnumerator<T> GetEnumerator()
    {
        // do not call GetEnumerator() from _list because the enumerator may returns itens outside of this segment
        for (int i = 0; i < Count; i++)
        {
            yield return _list[Offset + i];
        }
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public void CopyTo(T[] array, int arrayIndex)
    {
        ArgumentOutOfRangeException.ThrowIfNegative(arrayIndex);
        // Rejects a destination too short to hold all Count items starting at arrayIndex.
        ArgumentOutOfRangeException.ThrowIfGreaterThan(arrayIndex, array.Length - Count);

        for (int i = 0; i < Count; i++)
        {
            array[arrayIndex + i] = _list[Offset + i];
        }
    }

    /// <summary>
    /// Checks if the given index exists in this segment and returns the index in the context of this segment.
    /// </summary>
    /// <param name="outerIndex">Index of underlying list.</param>
    /// <param name="innerIndex">Index of this segment.</param>
    /// <returns></returns>
    public bool ContainsIndex(int outerIndex, out int innerIndex)
    {
        // innerIndex is set even when false is returned, and then lies outside 0..Count-1.
        innerIndex = outerIndex - Offset;
        return outerIndex >= Offset && outerIndex < Offset + Count;
    }

    public bool Contains(T item)
    {
        return IndexOf(item) >= 0;
    }

    /// <summary>
    /// Returns the zero-based index of the first occurrence of the specified item within this MutableListSegment instance.
    /// </summary>
    /// <param name="item">The object to locate in this MutableListSegment instance. The value can be null for reference types.</param>
    /// <returns>The zero-based index of the first occurrence of item within this MutableListSegment instance, if found; otherwise, -1.</returns>
    public int IndexOf(T item)
    {
        for (int i = 0; i < Count; i++)
        {
            // The static object.Equals is null-safe and uses the element's Equals override.
            if (Equals(_list[Offset + i], item)) return i;
        }
        return -1;
    }

    /// <summary>
    /// Determines whether this MutableListSegment instance contains the specified element.
    /// </summary>
    /// <param name="match">A function that determines whether the specified element meets certain criteria. For example, a function that defines a name ending in "een" and so might be true for Maine or Queen.</param>
    /// <returns>true if the List contains one or more elements that match the conditions defined by the specified predicate; otherwise, false..</returns>
    public bool Exists(Predicate<T> match)
    {
        return FindIndex(match) >= 0;
    }

    /// <summary>
    /// Searches this MutableListSegment for an element that matches the conditions defined by the specified predicate.
    /// </summary>
    /// <param name="match">The predicate that defines the conditions of the element to search for.</param>
    /// <returns>The zero-based index of the first occurrence of an element that matches the conditions defined by match, if found; otherwise, -1.</returns>
    public int FindIndex(Predicate<T> match)
    {
        for (int i = 0; i < Count; i++)
        {
            if (match(_list[Offset + i])) return i;
        }
        return -1;
    }

    /// <summary>
    /// Insert an item in the underlying list directly before this segment. The size of the segment will remain unchanged, but the offset will increase by one.
    /// </summary>
    /// <param name="item">The item to insert</param>
    public void InsertBeforeSegment(T item)
    {
        // Inserting at Offset puts the item in front of the first element and shifts the whole
        // segment right by one, hence the Offset step.
        _list.Insert(Offset, item);
        Offset += 1;
    }

    public void Insert(int index, T item)
    {
        ArgumentOutOfRangeException.ThrowIfNegative(index);
        // index == Count is allowed and appends at the segment's end.
        ArgumentOutOfRangeException.ThrowIfGreaterThan(index, Count);
        // we can allow insertion at index == Count, but not index > Count
        _list.Insert(Offset + index, item);
        Count += 1;
    }

    /// <summary>
    /// Insert an item in the underlying list directly after this segment. The size of the segment will remain unchanged.
    /// </summary>
    /// <param name="item">The item to insert</param>
    public void InsertAfterSegment(T item)
    {
        // Same position as Add, but Count stays the same, so the item lands just outside the
        // segment.
        _list.Insert(Offset + Count, item);
        // no change in the size of this segment
    }

    public void Add(T item)
    {
        // Appends at the end of the segment, not of the list, and items after the segment shift
        // right.
        _list.Insert(Offset + Count, item);
        Count += 1;
    }

    /// <summary>
    /// Inserts an item at the end of the underlying list. This will not change the size of this segment.
    /// </summary>
    /// <param name="item">The item to add.</param>
    public void AddAfterSegment(T item)
    {
        // When _list is a segment, the item lands at that segment's end and grows it.
        _list.Add(item);
        // no change in the size of this segment
    }

    /// <summary>
    /// Removes the first occurrence of a specific object from this segment.
    /// </summary>
    /// <param name="item">The object to remove.</param>
    /// <returns>true if item was successfully removed; otherwise, false. This method also returns false if item is not found.</returns>
    public bool Remove(T item)
    {
        int pos = IndexOf(item);
        if (pos < 0) return false;
        RemoveAt(pos);
        return true;
    }

    public void RemoveAt(int index)
    {
        ArgumentOutOfRangeException.ThrowIfNegative(index);
        ArgumentOutOfRangeException.ThrowIfGreaterThanOrEqual(index, Count);

        _list.RemoveAt(Offset + index);
        Count--;
    }

    public void Clear()
    {
        RemoveRange(0, Count);
    }

    public void RemoveRange(int index, int count)
    {
        ArgumentOutOfRangeException.ThrowIfNegative(index);
        ArgumentOutOfRangeException.ThrowIfGreaterThan(index, Count);
        ArgumentOutOfRangeException.ThrowIfNegative(count);
        ArgumentOutOfRangeException.ThrowIfGreaterThan(count, Count - index);

        if (count == 0) return;
        // A parent segment takes indices in its own range, so Offset is added. The parent also
        // shrinks its own Count.
        if (_list is MutableListSegment<T> sublist)
        {
            sublist.RemoveRange(Offset + index, count);
            Count -= count;
        }
        else if (_list is List<T> realList)
        {
            realList.RemoveRange(Offset + index, count);
            Count -= count;
        }
        else
        {
            // Fallback for other IList types: each RemoveAt at the same position pulls the next
            // item down into it. Count drops per item, so it stays true if a removal throws.
            for (; count > 0; count--)
            {
                _list.RemoveAt(Offset + index);
                Count--;
            }
        }
    }
}
