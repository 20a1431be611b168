/*
 * Typed predicate whose field is an enum value, with the type constrained to unmanaged Enum types.
 */
using System;

namespace blueControlAPI.Datamodell.Interface;

public interface IFilterPredicate<T> : IFilterPredicate where T : unmanaged, Enum
{
    T Feld { get; }
}
