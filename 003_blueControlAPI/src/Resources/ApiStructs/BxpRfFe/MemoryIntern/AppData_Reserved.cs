/*
 * Describes the last region, bytes 1664 to 2032, as one 368-byte field returned whole as Array368.
 * The slice start is 1664 minus dataStartsAt, so the default reads from index 0 of a region buffer
 * and 0 reads from a full image.
 */
using blueControlAPI.Resources.ApiStructs.BxpRfFe.Access;
using blueControlAPI.Resources.ApiStructs.BxpRfFe.Types;

namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.MemoryIntern;

internal static partial class AppData
{
    /// <summary>
    /// Starts where ManufacturingDataExtern ends. Its single field has the same offset and length
    /// as the region, so _Length and Reserved__Length are both 368.
    /// </summary>
    internal static class Reserved
    {
        public const ushort _StartOffset = 1664;
        /// <summary>
        /// All six access-level sets are built from an empty span and are empty.
        /// </summary>
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public const ushort Reserved_ = 1664;
        public const ushort Reserved__Length = 368;
        public const ushort _EndOffset = 2032;
        public const ushort _Length = 368;
        public static Array368 GetReserved_From(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array368.FromSpan(data.Slice(Reserved_ - dataStartsAt, Reserved__Length));
    }
}
