/*
 * Describes the 132-byte region from 565 to 697 as nine consecutive 12-byte groups followed by 24
 * reserved bytes. Every group has the same three uint fields at offsets 0, 4 and 8 within the
 * group: StartBlockIndexList, NumberOfHeaderBlocks and NumberOfDataBlocks. Only the absolute
 * offsets differ between groups. Each nested class has its own _StartOffset, so its getters by
 * default expect a span that begins at that group. Pass the outer 565 for a buffer holding the
 * whole region, or 0 for the full image. All three fields are read through
 * StructHelper.ReadAsLittleEndian<uint> over four-byte slices.
 */
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.BxpRfFe.Access;
using blueControlAPI.Resources.ApiStructs.BxpRfFe.Types;

namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.MemoryIntern;

internal static partial class AppData
{
    /// <summary>
    /// The outer class has no top-level constant for bytes 565 to 672; they can only be read
    /// through the nested groups. The region sits between ConstantSystemParameter, which ends at
    /// 565, and EventConfig, which starts at 697.
    /// </summary>
    internal static class ListConfig
    {
        public const ushort _StartOffset = 565;
        /// <summary>
        /// Each of the six access-level sets is built from an empty span and contains no
        /// AccessLevel.
        /// </summary>
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        /// <summary>
        /// Reserved starts at 673, right after the ninth group; 9 x 12 + 24 gives the _Length of
        /// 132.
        /// </summary>
        public const ushort Reserved = 673;
        public const ushort Reserved_Length = 24;
        public const ushort _EndOffset = 697;
        public const ushort _Length = 132;
        /// <summary>
        /// With the default dataStartsAt of 565, the slice starts at 673-565=108 and runs 24 bytes
        /// to index 131. The span must therefore hold the whole 132-byte region.
        /// </summary>
        public static Array24 GetReservedFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array24.FromSpan(data.Slice(Reserved - dataStartsAt, Reserved_Length));
        /// <summary>
        /// The first group, bytes 565 to 576. Its _StartOffset equals the outer one, so for this
        /// group alone the outer and inner defaults give the same indexes.
        /// </summary>
        internal static class VariableSystemData
        {
            public const ushort _StartOffset = 565;
            public const ushort StartBlockIndexList = 565;
            public const ushort StartBlockIndexList_Length = 4;
            public const ushort NumberOfHeaderBlocks = 569;
            public const ushort NumberOfHeaderBlocks_Length = 4;
            public const ushort NumberOfDataBlocks = 573;
            public const ushort NumberOfDataBlocks_Length = 4;
            public const ushort _EndOffset = 577;
            public const ushort _Length = 12;
            /// <summary>
            /// Example: a default dataStartsAt of 565 slices indexes 0 to 3; with dataStartsAt 0 it
            /// slices bytes 565 to 568 of the full image.
            /// </summary>
            public static uint GetStartBlockIndexListFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<uint>(data.Slice(StartBlockIndexList - dataStartsAt, StartBlockIndexList_Length));
            /// <summary>
            /// NumberOfHeaderBlocks sits 4 bytes into the group; the 4-byte slice length matches
            /// sizeof(uint).
            /// </summary>
            public static uint GetNumberOfHeaderBlocksFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<uint>(data.Slice(NumberOfHeaderBlocks - dataStartsAt, NumberOfHeaderBlocks_Length));
            public static uint GetNumberOfDataBlocksFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<uint>(data.Slice(NumberOfDataBlocks - dataStartsAt, NumberOfDataBlocks_Length));
        }

        /// <summary>
        /// The second group, bytes 577 to 588, 12 bytes after VariableSystemData.
        /// </summary>
        internal static class EventsTime
        {
            /// <summary>
            /// Relative to the outer region this group starts at index 12; pass 565 as dataStartsAt
            /// when the span holds the whole region.
            /// </summary>
            public const ushort _StartOffset = 577;
            public const ushort StartBlockIndexList = 577;
            public const ushort StartBlockIndexList_Length = 4;
            public const ushort NumberOfHeaderBlocks = 581;
            public const ushort NumberOfHeaderBlocks_Length = 4;
            public const ushort NumberOfDataBlocks = 585;
            public const ushort NumberOfDataBlocks_Length = 4;
            public const ushort _EndOffset = 589;
            public const ushort _Length = 12;
            public static uint GetStartBlockIndexListFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<uint>(data.Slice(StartBlockIndexList - dataStartsAt, StartBlockIndexList_Length));
            public static uint GetNumberOfHeaderBlocksFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<uint>(data.Slice(NumberOfHeaderBlocks - dataStartsAt, NumberOfHeaderBlocks_Length));
            /// <summary>
            /// Example: a default dataStartsAt of 577 gives index 585-577=8; dataStartsAt 565 gives
            /// index 20.
            /// </summary>
            public static uint GetNumberOfDataBlocksFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<uint>(data.Slice(NumberOfDataBlocks - dataStartsAt, NumberOfDataBlocks_Length));
        }

        /// <summary>
        /// The third group, bytes 589 to 600, region-relative indexes 24 to 35.
        /// </summary>
        internal static class EventsMemory
        {
            public const ushort _StartOffset = 589;
            public const ushort StartBlockIndexList = 589;
            public const ushort StartBlockIndexList_Length = 4;
            public const ushort NumberOfHeaderBlocks = 593;
            public const ushort NumberOfHeaderBlocks_Length = 4;
            public const ushort NumberOfDataBlocks = 597;
            public const ushort NumberOfDataBlocks_Length = 4;
            public const ushort _EndOffset = 601;
            public const ushort _Length = 12;
            public static uint GetStartBlockIndexListFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<uint>(data.Slice(StartBlockIndexList - dataStartsAt, StartBlockIndexList_Length));
            public static uint GetNumberOfHeaderBlocksFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<uint>(data.Slice(NumberOfHeaderBlocks - dataStartsAt, NumberOfHeaderBlocks_Length));
            public static uint GetNumberOfDataBlocksFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<uint>(data.Slice(NumberOfDataBlocks - dataStartsAt, NumberOfDataBlocks_Length));
        }

        /// <summary>
        /// The fourth group, bytes 601 to 612, region-relative indexes 36 to 47.
        /// </summary>
        internal static class EventsReset
        {
            public const ushort _StartOffset = 601;
            public const ushort StartBlockIndexList = 601;
            public const ushort StartBlockIndexList_Length = 4;
            public const ushort NumberOfHeaderBlocks = 605;
            public const ushort NumberOfHeaderBlocks_Length = 4;
            public const ushort NumberOfDataBlocks = 609;
            public const ushort NumberOfDataBlocks_Length = 4;
            public const ushort _EndOffset = 613;
            public const ushort _Length = 12;
            public static uint GetStartBlockIndexListFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<uint>(data.Slice(StartBlockIndexList - dataStartsAt, StartBlockIndexList_Length));
            public static uint GetNumberOfHeaderBlocksFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<uint>(data.Slice(NumberOfHeaderBlocks - dataStartsAt, NumberOfHeaderBlocks_Length));
            public static uint GetNumberOfDataBlocksFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<uint>(data.Slice(NumberOfDataBlocks - dataStartsAt, NumberOfDataBlocks_Length));
        }

        /// <summary>
        /// The fifth group, bytes 613 to 624, region-relative indexes 48 to 59.
        /// </summary>
        internal static class EventsUpdate
        {
            public const ushort _StartOffset = 613;
            public const ushort StartBlockIndexList = 613;
            public const ushort StartBlockIndexList_Length = 4;
            public const ushort NumberOfHeaderBlocks = 617;
            public const ushort NumberOfHeaderBlocks_Length = 4;
            public const ushort NumberOfDataBlocks = 621;
            public const ushort NumberOfDataBlocks_Length = 4;
            public const ushort _EndOffset = 625;
            public const ushort _Length = 12;
            /// <summary>
            /// A dataStartsAt above 613 makes the start index negative, and Slice then throws
            /// ArgumentOutOfRangeException.
            /// </summary>
            public static uint GetStartBlockIndexListFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<uint>(data.Slice(StartBlockIndexList - dataStartsAt, StartBlockIndexList_Length));
            public static uint GetNumberOfHeaderBlocksFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<uint>(data.Slice(NumberOfHeaderBlocks - dataStartsAt, NumberOfHeaderBlocks_Length));
            public static uint GetNumberOfDataBlocksFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<uint>(data.Slice(NumberOfDataBlocks - dataStartsAt, NumberOfDataBlocks_Length));
        }

        /// <summary>
        /// The sixth group, bytes 625 to 636, starting at region-relative index 60.
        /// </summary>
        internal static class EventsOthers
        {
            public const ushort _StartOffset = 625;
            public const ushort StartBlockIndexList = 625;
            public const ushort StartBlockIndexList_Length = 4;
            public const ushort NumberOfHeaderBlocks = 629;
            public const ushort NumberOfHeaderBlocks_Length = 4;
            public const ushort NumberOfDataBlocks = 633;
            public const ushort NumberOfDataBlocks_Length = 4;
            public const ushort _EndOffset = 637;
            public const ushort _Length = 12;
            public static uint GetStartBlockIndexListFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<uint>(data.Slice(StartBlockIndexList - dataStartsAt, StartBlockIndexList_Length));
            public static uint GetNumberOfHeaderBlocksFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<uint>(data.Slice(NumberOfHeaderBlocks - dataStartsAt, NumberOfHeaderBlocks_Length));
            public static uint GetNumberOfDataBlocksFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<uint>(data.Slice(NumberOfDataBlocks - dataStartsAt, NumberOfDataBlocks_Length));
        }

        /// <summary>
        /// The seventh group, bytes 637 to 648, region-relative indexes 72 to 83.
        /// </summary>
        internal static class EventsDevelopment
        {
            public const ushort _StartOffset = 637;
            public const ushort StartBlockIndexList = 637;
            public const ushort StartBlockIndexList_Length = 4;
            public const ushort NumberOfHeaderBlocks = 641;
            public const ushort NumberOfHeaderBlocks_Length = 4;
            public const ushort NumberOfDataBlocks = 645;
            public const ushort NumberOfDataBlocks_Length = 4;
            public const ushort _EndOffset = 649;
            public const ushort _Length = 12;
            public static uint GetStartBlockIndexListFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<uint>(data.Slice(StartBlockIndexList - dataStartsAt, StartBlockIndexList_Length));
            public static uint GetNumberOfHeaderBlocksFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<uint>(data.Slice(NumberOfHeaderBlocks - dataStartsAt, NumberOfHeaderBlocks_Length));
            public static uint GetNumberOfDataBlocksFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<uint>(data.Slice(NumberOfDataBlocks - dataStartsAt, NumberOfDataBlocks_Length));
        }

        /// <summary>
        /// The eighth group, bytes 649 to 660, region-relative indexes 84 to 95.
        /// </summary>
        internal static class EventsDoor
        {
            public const ushort _StartOffset = 649;
            public const ushort StartBlockIndexList = 649;
            public const ushort StartBlockIndexList_Length = 4;
            public const ushort NumberOfHeaderBlocks = 653;
            public const ushort NumberOfHeaderBlocks_Length = 4;
            public const ushort NumberOfDataBlocks = 657;
            public const ushort NumberOfDataBlocks_Length = 4;
            public const ushort _EndOffset = 661;
            public const ushort _Length = 12;
            public static uint GetStartBlockIndexListFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<uint>(data.Slice(StartBlockIndexList - dataStartsAt, StartBlockIndexList_Length));
            public static uint GetNumberOfHeaderBlocksFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<uint>(data.Slice(NumberOfHeaderBlocks - dataStartsAt, NumberOfHeaderBlocks_Length));
            public static uint GetNumberOfDataBlocksFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<uint>(data.Slice(NumberOfDataBlocks - dataStartsAt, NumberOfDataBlocks_Length));
        }

        /// <summary>
        /// The ninth and last group, bytes 661 to 672; its _EndOffset of 673 is the start of the
        /// outer Reserved field.
        /// </summary>
        internal static class UpdateMetaData
        {
            public const ushort _StartOffset = 661;
            public const ushort StartBlockIndexList = 661;
            public const ushort StartBlockIndexList_Length = 4;
            public const ushort NumberOfHeaderBlocks = 665;
            public const ushort NumberOfHeaderBlocks_Length = 4;
            public const ushort NumberOfDataBlocks = 669;
            public const ushort NumberOfDataBlocks_Length = 4;
            public const ushort _EndOffset = 673;
            public const ushort _Length = 12;
            public static uint GetStartBlockIndexListFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<uint>(data.Slice(StartBlockIndexList - dataStartsAt, StartBlockIndexList_Length));
            public static uint GetNumberOfHeaderBlocksFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<uint>(data.Slice(NumberOfHeaderBlocks - dataStartsAt, NumberOfHeaderBlocks_Length));
            /// <summary>
            /// Example: with dataStartsAt 565 the slice covers indexes 669-565=104 to 107, the last
            /// counter before the reserved bytes.
            /// </summary>
            public static uint GetNumberOfDataBlocksFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<uint>(data.Slice(NumberOfDataBlocks - dataStartsAt, NumberOfDataBlocks_Length));
        }
    }
}
