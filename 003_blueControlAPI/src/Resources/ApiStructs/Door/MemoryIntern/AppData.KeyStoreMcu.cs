/*
 * Describes part of a device memory image: fixed byte offsets for per-key metadata records, the
 * key store block and a trailing reserved block, plus static getters that read each field out of a
 * byte span. Each group gives a field's absolute offset and length as constants, and
 * `_StartOffset`/`_EndOffset` mark a half-open range in which one group's end equals the next
 * group's start. Every getter subtracts `dataStartsAt` from the absolute offset before slicing, so
 * the caller may pass either the whole image (with `dataStartsAt` 0) or a span that begins at the
 * group's own start (the default). The getters only read and hold no state.
 */
namespace blueControlAPI.Resources.ApiStructs.Door.MemoryIntern;

using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;
using System;
using System.Collections.Immutable;

internal static partial class AppData
{
    internal static partial class KeyStoreMcuMetaInfo
    {
        internal static partial class ReserveKey2
        {
            /// <summary>
            /// In this part of `ReserveKey2`, the defaults place the record start at 2487 and the
            /// three version bytes at relative indexes 3, 4 and 5. For example, with the default
            /// the key version A byte is read at index 2490 - 2487 = 3. If `dataStartsAt` exceeds
            /// 2490 or the span is too short, `Slice` throws `ArgumentOutOfRangeException`.
            /// </summary>
            public static byte GetKeyVerAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 2487)
                => data.Slice(2490 - dataStartsAt, 1).ReadAsLittleEndian<byte>();

            /// <summary>
            /// Same pattern as `GetKeyVerAFrom`, one byte later: index 2491 - `dataStartsAt`, which
            /// is 4 with the default.
            /// </summary>
            public static byte GetKeyVerBFrom(ReadOnlySpan<byte> data, int dataStartsAt = 2487)
                => data.Slice(2491 - dataStartsAt, 1).ReadAsLittleEndian<byte>();

            public static byte GetKeyVerCFrom(ReadOnlySpan<byte> data, int dataStartsAt = 2487)
                => data.Slice(2492 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
        }

        /// <summary>
        /// Six one-byte fields laid out back to back from 2493 to 2498; `ReserveKey4`,
        /// `ReserveKey5` and `ReserveKey6` repeat this layout shifted by 6 bytes each.
        /// </summary>
        internal static class ReserveKey3
        {
            /// <summary>
            /// Absolute offset in the memory image, not an index into any particular span; the
            /// getters below turn it into a span index by subtracting `dataStartsAt`.
            /// </summary>
            public const ushort _StartOffset = 2493;

            public const ushort EnableKeyEntry = 2493; // = _StartOffset;
            public const ushort EnableKeyEntry_Length = 1;

            public const ushort KeyNoCek = 2494;
            public const ushort KeyNoCek_Length = 1;

            public const ushort KeyVerCek = 2495;
            public const ushort KeyVerCek_Length = 1;

            public const ushort KeyVerA = 2496;
            public const ushort KeyVerA_Length = 1;

            public const ushort KeyVerB = 2497;
            public const ushort KeyVerB_Length = 1;

            public const ushort KeyVerC = 2498;
            public const ushort KeyVerC_Length = 1;

            /// <summary>
            /// Exclusive end: 2493 + 6 = 2499, which is exactly `ReserveKey4._StartOffset`, so the
            /// records touch without overlap or gap.
            /// </summary>
            public const ushort _EndOffset = 2499; // EnableKeyEntry_Length + KeyNoCek_Length + KeyVerCek_Length + KeyVerA_Length + KeyVerB_Length + KeyVerC_Length
            public const ushort _Length = 6;       // EnableKeyEntry_Length + KeyNoCek_Length + KeyVerCek_Length + KeyVerA_Length + KeyVerB_Length + KeyVerC_Length

            /// <summary>
            /// Reads one byte at index 2493 - `dataStartsAt`: 0 with the default, 2493 when the
            /// whole image is passed with `dataStartsAt` 0. For a single byte, the little-endian
            /// read has no byte order to apply and yields that byte unchanged.
            /// </summary>
            public static byte GetEnableKeyEntryFrom(ReadOnlySpan<byte> data, int dataStartsAt = 2493)
                => data.Slice(2493 - dataStartsAt, 1).ReadAsLittleEndian<byte>();

            public static byte GetKeyNoCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 2493)
                => data.Slice(2494 - dataStartsAt, 1).ReadAsLittleEndian<byte>();

            public static byte GetKeyVerCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 2493)
                => data.Slice(2495 - dataStartsAt, 1).ReadAsLittleEndian<byte>();

            /// <summary>
            /// Example with a span cut at the record start: 2496 - 2493 = 3, the fourth byte. The
            /// literals in these getters duplicate the constants above and have to be changed
            /// together with them.
            /// </summary>
            public static byte GetKeyVerAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 2493)
                => data.Slice(2496 - dataStartsAt, 1).ReadAsLittleEndian<byte>();

            public static byte GetKeyVerBFrom(ReadOnlySpan<byte> data, int dataStartsAt = 2493)
                => data.Slice(2497 - dataStartsAt, 1).ReadAsLittleEndian<byte>();

            public static byte GetKeyVerCFrom(ReadOnlySpan<byte> data, int dataStartsAt = 2493)
                => data.Slice(2498 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
        }

        /// <summary>
        /// Covers 2499 to 2504, ending where `ReserveKey5` starts.
        /// </summary>
        internal static class ReserveKey4
        {
            /// <summary>
            /// Must equal `ReserveKey3._EndOffset`; moving it without shifting the neighbours would
            /// make records overlap.
            /// </summary>
            public const ushort _StartOffset = 2499;

            public const ushort EnableKeyEntry = 2499; // = _StartOffset;
            public const ushort EnableKeyEntry_Length = 1;

            public const ushort KeyNoCek = 2500;
            public const ushort KeyNoCek_Length = 1;

            public const ushort KeyVerCek = 2501;
            public const ushort KeyVerCek_Length = 1;

            public const ushort KeyVerA = 2502;
            public const ushort KeyVerA_Length = 1;

            public const ushort KeyVerB = 2503;
            public const ushort KeyVerB_Length = 1;

            public const ushort KeyVerC = 2504;
            public const ushort KeyVerC_Length = 1;

            public const ushort _EndOffset = 2505; // EnableKeyEntry_Length + KeyNoCek_Length + KeyVerCek_Length + KeyVerA_Length + KeyVerB_Length + KeyVerC_Length
            public const ushort _Length = 6;       // EnableKeyEntry_Length + KeyNoCek_Length + KeyVerCek_Length + KeyVerA_Length + KeyVerB_Length + KeyVerC_Length

            /// <summary>
            /// Passing a `dataStartsAt` greater than 2499 makes the slice start negative, and
            /// `Slice` then throws instead of reading an earlier byte.
            /// </summary>
            public static byte GetEnableKeyEntryFrom(ReadOnlySpan<byte> data, int dataStartsAt = 2499)
                => data.Slice(2499 - dataStartsAt, 1).ReadAsLittleEndian<byte>();

            public static byte GetKeyNoCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 2499)
                => data.Slice(2500 - dataStartsAt, 1).ReadAsLittleEndian<byte>();

            public static byte GetKeyVerCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 2499)
                => data.Slice(2501 - dataStartsAt, 1).ReadAsLittleEndian<byte>();

            public static byte GetKeyVerAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 2499)
                => data.Slice(2502 - dataStartsAt, 1).ReadAsLittleEndian<byte>();

            public static byte GetKeyVerBFrom(ReadOnlySpan<byte> data, int dataStartsAt = 2499)
                => data.Slice(2503 - dataStartsAt, 1).ReadAsLittleEndian<byte>();

            public static byte GetKeyVerCFrom(ReadOnlySpan<byte> data, int dataStartsAt = 2499)
                => data.Slice(2504 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
        }

        /// <summary>
        /// Covers 2505 to 2510 with the same field order as `ReserveKey3`.
        /// </summary>
        internal static class ReserveKey5
        {
            public const ushort _StartOffset = 2505;

            public const ushort EnableKeyEntry = 2505; // = _StartOffset;
            public const ushort EnableKeyEntry_Length = 1;

            public const ushort KeyNoCek = 2506;
            public const ushort KeyNoCek_Length = 1;

            public const ushort KeyVerCek = 2507;
            public const ushort KeyVerCek_Length = 1;

            public const ushort KeyVerA = 2508;
            public const ushort KeyVerA_Length = 1;

            public const ushort KeyVerB = 2509;
            public const ushort KeyVerB_Length = 1;

            public const ushort KeyVerC = 2510;
            public const ushort KeyVerC_Length = 1;

            /// <summary>
            /// 2505 + 6 = 2511, the start of `ReserveKey6`.
            /// </summary>
            public const ushort _EndOffset = 2511; // EnableKeyEntry_Length + KeyNoCek_Length + KeyVerCek_Length + KeyVerA_Length + KeyVerB_Length + KeyVerC_Length
            public const ushort _Length = 6;       // EnableKeyEntry_Length + KeyNoCek_Length + KeyVerCek_Length + KeyVerA_Length + KeyVerB_Length + KeyVerC_Length

            public static byte GetEnableKeyEntryFrom(ReadOnlySpan<byte> data, int dataStartsAt = 2505)
                => data.Slice(2505 - dataStartsAt, 1).ReadAsLittleEndian<byte>();

            public static byte GetKeyNoCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 2505)
                => data.Slice(2506 - dataStartsAt, 1).ReadAsLittleEndian<byte>();

            public static byte GetKeyVerCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 2505)
                => data.Slice(2507 - dataStartsAt, 1).ReadAsLittleEndian<byte>();

            public static byte GetKeyVerAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 2505)
                => data.Slice(2508 - dataStartsAt, 1).ReadAsLittleEndian<byte>();

            public static byte GetKeyVerBFrom(ReadOnlySpan<byte> data, int dataStartsAt = 2505)
                => data.Slice(2509 - dataStartsAt, 1).ReadAsLittleEndian<byte>();

            public static byte GetKeyVerCFrom(ReadOnlySpan<byte> data, int dataStartsAt = 2505)
                => data.Slice(2510 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
        }

        /// <summary>
        /// Covers 2511 to 2516; its exclusive end is 2517.
        /// </summary>
        internal static class ReserveKey6
        {
            public const ushort _StartOffset = 2511;

            public const ushort EnableKeyEntry = 2511; // = _StartOffset;
            public const ushort EnableKeyEntry_Length = 1;

            public const ushort KeyNoCek = 2512;
            public const ushort KeyNoCek_Length = 1;

            public const ushort KeyVerCek = 2513;
            public const ushort KeyVerCek_Length = 1;

            public const ushort KeyVerA = 2514;
            public const ushort KeyVerA_Length = 1;

            public const ushort KeyVerB = 2515;
            public const ushort KeyVerB_Length = 1;

            public const ushort KeyVerC = 2516;
            public const ushort KeyVerC_Length = 1;

            public const ushort _EndOffset = 2517; // EnableKeyEntry_Length + KeyNoCek_Length + KeyVerCek_Length + KeyVerA_Length + KeyVerB_Length + KeyVerC_Length
            public const ushort _Length = 6;       // EnableKeyEntry_Length + KeyNoCek_Length + KeyVerCek_Length + KeyVerA_Length + KeyVerB_Length + KeyVerC_Length

            /// <summary>
            /// Relative index 0 with the default, so a span holding only this 6-byte record is
            /// enough for every getter in this class.
            /// </summary>
            public static byte GetEnableKeyEntryFrom(ReadOnlySpan<byte> data, int dataStartsAt = 2511)
                => data.Slice(2511 - dataStartsAt, 1).ReadAsLittleEndian<byte>();

            public static byte GetKeyNoCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 2511)
                => data.Slice(2512 - dataStartsAt, 1).ReadAsLittleEndian<byte>();

            public static byte GetKeyVerCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 2511)
                => data.Slice(2513 - dataStartsAt, 1).ReadAsLittleEndian<byte>();

            public static byte GetKeyVerAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 2511)
                => data.Slice(2514 - dataStartsAt, 1).ReadAsLittleEndian<byte>();

            public static byte GetKeyVerBFrom(ReadOnlySpan<byte> data, int dataStartsAt = 2511)
                => data.Slice(2515 - dataStartsAt, 1).ReadAsLittleEndian<byte>();

            public static byte GetKeyVerCFrom(ReadOnlySpan<byte> data, int dataStartsAt = 2511)
                => data.Slice(2516 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
        }
    }

    /// <summary>
    /// Ten fixed-size fields: nine 16-byte keys followed by a 64-byte reserved area, starting at
    /// 2539 and stored contiguously.
    /// </summary>
    internal static class KeyStoreMcu
    {
        public const ushort _StartOffset = 2539;

        /// <summary>
        /// Each key's offset is the previous key's offset plus 16; for example, 2539 + 16 = 2555
        /// for the next field.
        /// </summary>
        public const ushort DivTKAMCUOCKey = 2539; // = _StartOffset;
        public const ushort DivTKAMCUOCKey_Length = 16;

        public const ushort DivTKAMCUSAMKey = 2555;
        public const ushort DivTKAMCUSAMKey_Length = 16;

        public const ushort DivTKAMCUMEMKey = 2571;
        public const ushort DivTKAMCUMEMKey_Length = 16;

        public const ushort TRATKXAKeyA = 2587;
        public const ushort TRATKXAKeyA_Length = 16;

        public const ushort TRATKXAKeyB = 2603;
        public const ushort TRATKXAKeyB_Length = 16;

        public const ushort TRATKXAKeyC = 2619;
        public const ushort TRATKXAKeyC_Length = 16;

        public const ushort ReserveKey4 = 2635;
        public const ushort ReserveKey4_Length = 16;

        public const ushort ReserveKey5 = 2651;
        public const ushort ReserveKey5_Length = 16;

        public const ushort ReserveKey6 = 2667;
        public const ushort ReserveKey6_Length = 16;

        /// <summary>
        /// Follows the last key: 2667 + 16 = 2683.
        /// </summary>
        public const ushort Reserved = 2683;
        public const ushort Reserved_Length = 64;

        /// <summary>
        /// 2683 + 64 = 2747, which equals `Reserved._StartOffset` further below.
        /// </summary>
        public const ushort _EndOffset = 2747; // DivTKAMCUOCKey_Length + DivTKAMCUSAMKey_Length + DivTKAMCUMEMKey_Length + TRATKXAKeyA_Length + TRATKXAKeyB_Length + TRATKXAKeyC_Length + ReserveKey4_Length + ReserveKey5_Length + ReserveKey6_Length + Reserved_Length
        /// <summary>
        /// Nine keys of 16 bytes give 144, and the 64 reserved bytes bring the total to 208; 2539 +
        /// 208 = 2747 matches `_EndOffset`.
        /// </summary>
        public const ushort _Length = 208;     // DivTKAMCUOCKey_Length + DivTKAMCUSAMKey_Length + DivTKAMCUMEMKey_Length + TRATKXAKeyA_Length + TRATKXAKeyB_Length + TRATKXAKeyC_Length + ReserveKey4_Length + ReserveKey5_Length + ReserveKey6_Length + Reserved_Length

        /// <summary>
        /// Slices 16 bytes at 2539 - `dataStartsAt` and wraps them with `Array16.FromSpan`. With
        /// the default, a 208-byte span holding just this block is enough; with `dataStartsAt` 0
        /// the whole image is indexed directly.
        /// </summary>
        public static Array16 GetDivTKAMCUOCKeyFrom(ReadOnlySpan<byte> data, int dataStartsAt = 2539)
            => Array16.FromSpan(data.Slice(2539 - dataStartsAt, 16));

        public static Array16 GetDivTKAMCUSAMKeyFrom(ReadOnlySpan<byte> data, int dataStartsAt = 2539)
            => Array16.FromSpan(data.Slice(2555 - dataStartsAt, 16));

        public static Array16 GetDivTKAMCUMEMKeyFrom(ReadOnlySpan<byte> data, int dataStartsAt = 2539)
            => Array16.FromSpan(data.Slice(2571 - dataStartsAt, 16));

        public static Array16 GetTRATKXAKeyAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 2539)
            => Array16.FromSpan(data.Slice(2587 - dataStartsAt, 16));

        public static Array16 GetTRATKXAKeyBFrom(ReadOnlySpan<byte> data, int dataStartsAt = 2539)
            => Array16.FromSpan(data.Slice(2603 - dataStartsAt, 16));

        public static Array16 GetTRATKXAKeyCFrom(ReadOnlySpan<byte> data, int dataStartsAt = 2539)
            => Array16.FromSpan(data.Slice(2619 - dataStartsAt, 16));

        /// <summary>
        /// This 16-byte field at 2635 is separate from the 6-byte `KeyStoreMcuMetaInfo.ReserveKey4`
        /// record at 2499; the two only share a name.
        /// </summary>
        public static Array16 GetReserveKey4From(ReadOnlySpan<byte> data, int dataStartsAt = 2539)
            => Array16.FromSpan(data.Slice(2635 - dataStartsAt, 16));

        public static Array16 GetReserveKey5From(ReadOnlySpan<byte> data, int dataStartsAt = 2539)
            => Array16.FromSpan(data.Slice(2651 - dataStartsAt, 16));

        public static Array16 GetReserveKey6From(ReadOnlySpan<byte> data, int dataStartsAt = 2539)
            => Array16.FromSpan(data.Slice(2667 - dataStartsAt, 16));

        /// <summary>
        /// With the default, reads relative bytes 144 to 207, the last 64 bytes of a 208-byte span.
        /// </summary>
        public static Array64 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 2539)
            => Array64.FromSpan(data.Slice(2683 - dataStartsAt, 64));

        /// <summary>
        /// Created as empty sets, so membership checks against any `AccessLevel` return false; the
        /// read and write sets are separate objects per kind of setup.
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR =
            ImmutableHashSet.Create<AccessLevel>();

        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW =
            ImmutableHashSet.Create<AccessLevel>();

        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR =
            ImmutableHashSet.Create<AccessLevel>();

        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW =
            ImmutableHashSet.Create<AccessLevel>();

        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR =
            ImmutableHashSet.Create<AccessLevel>();

        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW =
            ImmutableHashSet.Create<AccessLevel>();
    }

    /// <summary>
    /// A single 821-byte field that spans 2747 up to, but not including, 3568.
    /// </summary>
    internal static class Reserved
    {
        public const ushort _StartOffset = 2747;
        
        /// <summary>
        /// These six sets have no initializer, so they stay null. Code that uses them must check
        /// for null, unlike the empty sets in `KeyStoreMcu`.
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR;

        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW;

        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR;

        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW;

        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR;

        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW;

        public const ushort Reserved_ = 2747; // = _StartOffset;
        public const ushort Reserved__Length = 821;

        /// <summary>
        /// Exclusive end: 2747 + 821 = 3568.
        /// </summary>
        public const ushort _EndOffset = 3568; // Reserved__Length
        public const ushort _Length = 821;     // Reserved__Length

        /// <summary>
        /// Reads 821 bytes at 2747 - `dataStartsAt` into an `Array821`. The span therefore needs at
        /// least 3568 - `dataStartsAt` bytes, or `Slice` throws.
        /// </summary>
        public static Array821 GetReserved_From(ReadOnlySpan<byte> data, int dataStartsAt = 2747)
            => Array821.FromSpan(data.Slice(2747 - dataStartsAt, 821));
    }
}
