/*
 * Maps the 64-byte region from 1096 to 1160 to named fields and decodes each from a span. Each of
 * the two small named values is followed by a reserved run, and together each pair fills 8 bytes:
 * 1 + 7 and 2 + 6. The slice start is the field offset minus dataStartsAt, which defaults to 1096,
 * so a whole-image span needs dataStartsAt 0.
 */
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.BxpRfFe.Access;
using blueControlAPI.Resources.ApiStructs.BxpRfFe.Types;

namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.MemoryIntern;

internal static partial class AppData
{
    /// <summary>
    /// Sits between RohlingCryptograms, which ends at 1096, and ManufacturingDataExtern, which
    /// starts at 1160. 32+1+7+2+6+16 gives the _Length of 64.
    /// </summary>
    internal static class ManufacturingDataOtp
    {
        public const ushort _StartOffset = 1096;
        /// <summary>
        /// Each access-level set is built from an empty span and holds no AccessLevel.
        /// </summary>
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public const ushort WHSeriennummer = 1096;
        public const ushort WHSeriennummer_Length = 32;
        public const ushort HWIteration = 1128;
        public const ushort HWIteration_Length = 1;
        public const ushort HWIterationReserve = 1129;
        public const ushort HWIterationReserve_Length = 7;
        public const ushort Gangabweichung = 1136;
        public const ushort Gangabweichung_Length = 2;
        public const ushort GangabweichungReserve = 1138;
        public const ushort GangabweichungReserve_Length = 6;
        public const ushort Reserved = 1144;
        public const ushort Reserved_Length = 16;
        public const ushort _EndOffset = 1160;
        public const ushort _Length = 64;
        public static Array32 GetWHSeriennummerFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array32.FromSpan(data.Slice(WHSeriennummer - dataStartsAt, WHSeriennummer_Length));
        /// <summary>
        /// A default dataStartsAt of 1096 gives index 1128-1096=32, the byte right after the
        /// 32-byte WHSeriennummer.
        /// </summary>
        public static byte GetHWIterationFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => StructHelper.ReadAsLittleEndian<byte>(data.Slice(HWIteration - dataStartsAt, HWIteration_Length));
        public static Array7 GetHWIterationReserveFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array7.FromSpan(data.Slice(HWIterationReserve - dataStartsAt, HWIterationReserve_Length));
        /// <summary>
        /// This is the only signed read here. The two bytes at 1136 (index 40) are decoded as a
        /// short through StructHelper.ReadAsLittleEndian. This call passes an extra false argument
        /// that the other reads do not pass.
        /// </summary>
        public static short GetGangabweichungFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => StructHelper.ReadAsLittleEndian<short>(data.Slice(Gangabweichung - dataStartsAt, Gangabweichung_Length), false);
        public static Array6 GetGangabweichungReserveFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array6.FromSpan(data.Slice(GangabweichungReserve - dataStartsAt, GangabweichungReserve_Length));
        /// <summary>
        /// Reserved runs from 1144 to 1159, indexes 48 to 63, so a region buffer must be the full
        /// 64 bytes for this read.
        /// </summary>
        public static Array16 GetReservedFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array16.FromSpan(data.Slice(Reserved - dataStartsAt, Reserved_Length));
    }
}
