using blueControlAPI.Datamodell.Interface;

namespace blueControlAPI.Datamodell.DTO;

/// <param name="Filter">
/// Beinhaltet die Filter, welche durch "und" verbunden sind.
/// Die einzelnen Ketten in der Innerenliste sind dann miteinander durch "oder" verbunden.
/// </param>
public sealed record FilterDTO<T>(long MandantenId, List<FilterGroupDTO<T>> Filter)
    where T : unmanaged, Enum;

/// <summary>
/// One OR-chain of predicates inside a FilterDTO. A record compares its list by reference, not by
/// contents.
/// </summary>
public sealed record FilterGroupDTO<T>(List<FilterPredicateDTO<T>> Filter) : IFilterGroup<T>
    where T : unmanaged, Enum
{
    /// <summary>
    /// Parameterless constructor starting with an empty list, for callers that need a no-argument
    /// constructor. An empty group contains no predicates at all.
    /// </summary>
    public FilterGroupDTO()
        : this([]) { }

    /// <summary>
    /// Explicit implementation. It exposes the same list read-only through the interface, while the
    /// public Filter property stays a mutable List.
    /// </summary>
    IReadOnlyList<IFilterPredicate<T>> IFilterGroup<T>.Filter => Filter;
}
