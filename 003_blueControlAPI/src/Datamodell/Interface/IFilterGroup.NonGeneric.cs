/*
 * Holds filter predicates in a read-only list, with no typed field.
 */
using System.Collections.Generic;

namespace blueControlAPI.Datamodell.Interface;

public interface IFilterGroup
{
    IReadOnlyList<IFilterPredicate> Filter { get; }
}
