using System.Collections.Immutable;

namespace blueControlAPI.Resources.ApiStructs.Door.Access;

// The tables these lookups read (which access levels a command needs in which component state, and
// which levels rank below another) are not in the project's files. Without them a lookup finds no
// entry: a command looked up this way gets no access level, so it is never offered, and a level named
// directly counts as itself only.

internal static class AccessLevelsManager
{
    public static ImmutableHashSet<AccessLevel> GetAccessLevels(byte id, ComponentState state) => ImmutableHashSet<AccessLevel>.Empty;
}

internal static class AccessLevelLookup
{
    public static ImmutableHashSet<AccessLevel> RequirementsFor(string stateName, string commandName, StringComparison comparison) =>
        ImmutableHashSet<AccessLevel>.Empty;
}

internal static class AccessLevelFinder
{
    public static ImmutableHashSet<AccessLevel> GetEqualOrLowerGroups(params AccessLevel[] levels) => [.. levels];
}
