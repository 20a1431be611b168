/*
 * Holds a list of filter predicates over an enum of fields.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using static blueControlAPI.Datamodell.DTO.FirmwareupdateDTO;

namespace blueControlAPI.Datamodell.Interface;

public sealed record FilterGroup<T>(List<FilterPredicate<T>> Filter) : IFilterGroup<T> where T : unmanaged, Enum
{
    /// <summary>
    /// Exposes the same list read-only, not a copy; the parameterless constructor starts with an
    /// empty list.
    /// </summary>
    IReadOnlyList<IFilterPredicate<T>> IFilterGroup<T>.Filter => Filter;

    public FilterGroup() : this([])
    {
    }
}
