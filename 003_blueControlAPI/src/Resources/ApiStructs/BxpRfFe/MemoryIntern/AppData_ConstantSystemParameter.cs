/*
 * Maps one fixed region of a device memory image, bytes 509 up to 565, to named field offsets and
 * lengths, and decodes each field from a byte span. Each getter starts its slice at the field's
 * absolute offset minus dataStartsAt. With the default, the method works on a buffer that holds
 * just this region. Passing 0 makes the same method read from the whole image. Byte-array fields
 * go through the ArrayN.FromSpan helpers and numeric fields through
 * StructHelper.ReadAsLittleEndian.
 */
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.BxpRfFe.Access;
using blueControlAPI.Resources.ApiStructs.BxpRfFe.Types;

namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.MemoryIntern;

internal static partial class AppData
{
    /// <summary>
    /// The region sits directly after ManufacturingData, which ends at 509, and its _EndOffset of
    /// 565 is where ListConfig starts. Each field offset equals the previous offset plus its
    /// length, so 12+1+3+3+5+4+28 gives the _Length of 56.
    /// </summary>
    internal static class ConstantSystemParameter
    {
        public const ushort _StartOffset = 509;
        /// <summary>
        /// There are six access-level sets, one R and one W for each name prefix. All of them are
        /// built from an empty span, so each holds no AccessLevel.
        /// </summary>
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public const ushort ProgTimeUtc = 509;
        public const ushort ProgTimeUtc_Length = 12;
        public const ushort ProgSoftwareFlag = 521;
        public const ushort ProgSoftwareFlag_Length = 1;
        public const ushort ProgSoftwareVersion = 522;
        public const ushort ProgSoftwareVersion_Length = 3;
        public const ushort ProgSoftwareAdditionalInfos = 525;
        public const ushort ProgSoftwareAdditionalInfos_Length = 3;
        public const ushort SystemNumber = 528;
        public const ushort SystemNumber_Length = 5;
        public const ushort SetTimeActivationTimeout = 533;
        public const ushort SetTimeActivationTimeout_Length = 4;
        public const ushort Reserved = 537;
        public const ushort Reserved_Length = 28;
        /// <summary>
        /// _EndOffset is exclusive: it is _StartOffset 509 plus _Length 56.
        /// </summary>
        public const ushort _EndOffset = 565;
        public const ushort _Length = 56;
        public static Array12 GetProgTimeUtcFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array12.FromSpan(data.Slice(ProgTimeUtc - dataStartsAt, ProgTimeUtc_Length));
        public static byte GetProgSoftwareFlagFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => StructHelper.ReadAsLittleEndian<byte>(data.Slice(ProgSoftwareFlag - dataStartsAt, ProgSoftwareFlag_Length));
        public static Array3 GetProgSoftwareVersionFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array3.FromSpan(data.Slice(ProgSoftwareVersion - dataStartsAt, ProgSoftwareVersion_Length));
        public static Array3 GetProgSoftwareAdditionalInfosFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array3.FromSpan(data.Slice(ProgSoftwareAdditionalInfos - dataStartsAt, ProgSoftwareAdditionalInfos_Length));
        /// <summary>
        /// Example: with the default dataStartsAt of 509, the slice starts at 528-509=19 and spans
        /// 5 bytes; with dataStartsAt 0 it starts at 528. Slice throws ArgumentOutOfRangeException
        /// if the span is shorter than start plus length, or if dataStartsAt is above 528.
        /// </summary>
        public static Array5 GetSystemNumberFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array5.FromSpan(data.Slice(SystemNumber - dataStartsAt, SystemNumber_Length));
        /// <summary>
        /// Reads the 4 bytes at 533 through StructHelper.ReadAsLittleEndian as a uint; the slice
        /// length matches sizeof(uint).
        /// </summary>
        public static uint GetSetTimeActivationTimeoutFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => StructHelper.ReadAsLittleEndian<uint>(data.Slice(SetTimeActivationTimeout - dataStartsAt, SetTimeActivationTimeout_Length));
        public static Array28 GetReservedFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array28.FromSpan(data.Slice(Reserved - dataStartsAt, Reserved_Length));
    }
}
