/*
 * Describes which ids match: all of them, none, or an explicit immutable set. All and None are
 * shared instances. The factories turn an empty input into None, never All, and Matches checks
 * membership only for List filters. Equality compares the filter type and the set contents, so two
 * lists holding the same ids in any order are equal.
 */
using System.Collections.Immutable;

namespace blueControlAPI.Helper;

public class IdFilter
{
    public static readonly IdFilter All = new IdFilter(Type.All, ImmutableHashSet<long>.Empty);
    public static readonly IdFilter None = new IdFilter(Type.None, ImmutableHashSet<long>.Empty);
    public Type FilterType { get; init; }
    public ImmutableHashSet<long> Ids { get; init; }
    private IdFilter(Type filterType, ImmutableHashSet<long> ids)
    {
        FilterType = filterType;
        Ids = ids;
    }
    public static IdFilter FromList(IEnumerable<long> ids)
    {
        // An ImmutableHashSet is an IReadOnlyCollection, so this call goes to that overload after
        // duplicate ids collapse.
        return IdFilter.FromList(ids.ToImmutableHashSet());
    }
    public static IdFilter FromList(IReadOnlyCollection<long> ids)
    {
        if (ids.Count == 0)
        {
            return IdFilter.None;
        }
        return new IdFilter(Type.List, [.. ids]);
    }
    public static IdFilter FromList(params long[] ids)
    {
        if (ids.Length == 0)
        {
            return IdFilter.None;
        }
        return new IdFilter(Type.List, [.. ids]);
    }
    /// <summary>
    /// Builds a new List filter holding only this id.
    /// </summary>
    public static IdFilter Single(long id)
    {
        return new IdFilter(Type.List, [id]);
    }
    public bool Matches(long id)
    {
        return FilterType switch
        {
            Type.All => true,
            Type.None => false,
            _ => Ids.Contains(id)
        };
    }
    public enum Type
    {
        All,
        None,
        List
    }
    public override bool Equals(object? obj)
    {
        if (obj is not IdFilter other)
        {
            return false;
        }
        if (ReferenceEquals(this, other))
        {
            return true;
        }
        return (FilterType == other.FilterType) && Ids.SetEquals(other.Ids);
    }
    public override int GetHashCode()
    {
        // XOR ignores order, which matches SetEquals; All and None hash on the type alone.
        return FilterType == Type.List
            ? HashCode.Combine(FilterType, Ids.Aggregate(0, static (hash, id) => hash ^ id.GetHashCode()))
            : HashCode.Combine(FilterType);
    }
    public static bool operator == (IdFilter left, IdFilter right)
    {
        // Two nulls are equal; a null left with a non-null right is not.
        return ReferenceEquals(left, right) || (left is not null && left.Equals(right));
    }
    public static bool operator != (IdFilter left, IdFilter right)
    {
        return !(left == right);
    }
}
