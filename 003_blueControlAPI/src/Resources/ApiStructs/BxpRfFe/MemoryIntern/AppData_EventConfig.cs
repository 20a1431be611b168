/*
 * Describes the 16-byte region from 697 to 713 of the memory image as seven one-byte fields
 * followed by 9 reserved bytes, and decodes each field from a span. A getter subtracts
 * dataStartsAt from the field's absolute offset to find where to slice. By default the span is
 * expected to begin at 697; pass 0 to read from a full image. Every single-byte field goes through
 * StructHelper.ReadAsLittleEndian<byte>, and the reserved block goes through Array9.FromSpan.
 */
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.BxpRfFe.Access;
using blueControlAPI.Resources.ApiStructs.BxpRfFe.Types;

namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.MemoryIntern;

internal static partial class AppData
{
    /// <summary>
    /// Sits between ListConfig, which ends at 697, and KeyStoreMcuMetaInfo, which starts at 713.
    /// The seven one-byte fields occupy 697 to 703 with no gaps.
    /// </summary>
    internal static class EventConfig
    {
        public const ushort _StartOffset = 697;
        /// <summary>
        /// All six access-level sets are created from an empty span and so contain no AccessLevel.
        /// </summary>
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public const ushort Time = 697;
        public const ushort Time_Length = 1;
        public const ushort Update = 698;
        public const ushort Update_Length = 1;
        public const ushort Memory = 699;
        public const ushort Memory_Length = 1;
        public const ushort Reset = 700;
        public const ushort Reset_Length = 1;
        public const ushort Development = 701;
        public const ushort Development_Length = 1;
        public const ushort Other = 702;
        public const ushort Other_Length = 1;
        public const ushort Door = 703;
        public const ushort Door_Length = 1;
        public const ushort Reserved = 704;
        public const ushort Reserved_Length = 9;
        public const ushort _EndOffset = 713;
        public const ushort _Length = 16;
        /// <summary>
        /// Time lies at the region start, so with the default dataStartsAt the slice starts at
        /// index 0; an empty span makes Slice throw here.
        /// </summary>
        public static byte GetTimeFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => StructHelper.ReadAsLittleEndian<byte>(data.Slice(Time - dataStartsAt, Time_Length));
        public static byte GetUpdateFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => StructHelper.ReadAsLittleEndian<byte>(data.Slice(Update - dataStartsAt, Update_Length));
        public static byte GetMemoryFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => StructHelper.ReadAsLittleEndian<byte>(data.Slice(Memory - dataStartsAt, Memory_Length));
        public static byte GetResetFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => StructHelper.ReadAsLittleEndian<byte>(data.Slice(Reset - dataStartsAt, Reset_Length));
        public static byte GetDevelopmentFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => StructHelper.ReadAsLittleEndian<byte>(data.Slice(Development - dataStartsAt, Development_Length));
        public static byte GetOtherFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => StructHelper.ReadAsLittleEndian<byte>(data.Slice(Other - dataStartsAt, Other_Length));
        /// <summary>
        /// Door at 703 maps to index 6 of a region buffer, so this read needs a span of at least 7
        /// bytes.
        /// </summary>
        public static byte GetDoorFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => StructHelper.ReadAsLittleEndian<byte>(data.Slice(Door - dataStartsAt, Door_Length));
        /// <summary>
        /// The reserved bytes run from 704 to 712 inclusive, which is index 7 to 15 of a region
        /// buffer. This is why a region buffer needs the full 16 bytes.
        /// </summary>
        public static Array9 GetReservedFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array9.FromSpan(data.Slice(Reserved - dataStartsAt, Reserved_Length));
    }
}
