/*
 * Untyped predicate: a mutable list of long values and a predefined flag.
 */
using System.Collections.Generic;

namespace blueControlAPI.Datamodell.Interface;

public interface IFilterPredicate
{
    List<long> Values { get; }
    bool Predefined { get; }
}
