/*
 * Describes the 32-byte region from 713 to 745: a two-byte counter at the start, three nested
 * six-byte groups, and 12 reserved bytes. Each nested class repeats the same six one-byte fields
 * at its own offsets. Each also has its own _StartOffset, so its getters by default expect a
 * buffer that begins at that group, not at 713. For a buffer holding the whole region, pass the
 * outer _StartOffset 713 as dataStartsAt; for the full image pass 0. One-byte and ushort fields
 * are decoded through StructHelper.ReadAsLittleEndian.
 */
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.BxpRfFe.Access;
using blueControlAPI.Resources.ApiStructs.BxpRfFe.Types;

namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.MemoryIntern;

internal static partial class AppData
{
    /// <summary>
    /// Field order in memory is ChangeCtr (713 to 714), then the three nested groups (715 to 732),
    /// then Reserved (733 to 744). 2+6+6+6+12 gives the _Length of 32, and the region ends where
    /// KeyStoreMcu starts.
    /// </summary>
    internal static class KeyStoreMcuMetaInfo
    {
        public const ushort _StartOffset = 713;
        /// <summary>
        /// The access-level sets, one R and one W for each prefix, are each created from an empty
        /// span.
        /// </summary>
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public const ushort ChangeCtr = 713;
        public const ushort ChangeCtr_Length = 2;
        /// <summary>
        /// Reserved is declared right after ChangeCtr in the source but lies after all three nested
        /// groups in memory, at 733.
        /// </summary>
        public const ushort Reserved = 733;
        public const ushort Reserved_Length = 12;
        public const ushort _EndOffset = 745;
        public const ushort _Length = 32;
        /// <summary>
        /// Reads the 2 bytes at 713 as a ushort through StructHelper.ReadAsLittleEndian; with the
        /// default dataStartsAt these are indexes 0 and 1.
        /// </summary>
        public static ushort GetChangeCtrFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(ChangeCtr - dataStartsAt, ChangeCtr_Length));
        public static Array12 GetReservedFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array12.FromSpan(data.Slice(Reserved - dataStartsAt, Reserved_Length));
        /// <summary>
        /// This group covers bytes 715 to 720. The outer class has no top-level constants for these
        /// bytes, so they can only be read through this nested class.
        /// </summary>
        internal static class DivBXPFEAMCUOCKey
        {
            /// <summary>
            /// This is the default base for this group's getters. Pass
            /// KeyStoreMcuMetaInfo._StartOffset (713) instead when the span starts at the region,
            /// which puts this group at indexes 2 to 7.
            /// </summary>
            public const ushort _StartOffset = 715;
            public const ushort EnableKeyEntry = 715;
            public const ushort EnableKeyEntry_Length = 1;
            public const ushort KeyNoCek = 716;
            public const ushort KeyNoCek_Length = 1;
            public const ushort KeyVerCek = 717;
            public const ushort KeyVerCek_Length = 1;
            public const ushort KeyVerA = 718;
            public const ushort KeyVerA_Length = 1;
            public const ushort KeyVerB = 719;
            public const ushort KeyVerB_Length = 1;
            public const ushort KeyVerC = 720;
            public const ushort KeyVerC_Length = 1;
            public const ushort _EndOffset = 721;
            public const ushort _Length = 6;
            /// <summary>
            /// Example: a default dataStartsAt of 715 gives index 0; dataStartsAt 713 gives index
            /// 2; dataStartsAt 0 gives index 715.
            /// </summary>
            public static byte GetEnableKeyEntryFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<byte>(data.Slice(EnableKeyEntry - dataStartsAt, EnableKeyEntry_Length));
            public static byte GetKeyNoCekFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<byte>(data.Slice(KeyNoCek - dataStartsAt, KeyNoCek_Length));
            public static byte GetKeyVerCekFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<byte>(data.Slice(KeyVerCek - dataStartsAt, KeyVerCek_Length));
            public static byte GetKeyVerAFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<byte>(data.Slice(KeyVerA - dataStartsAt, KeyVerA_Length));
            public static byte GetKeyVerBFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<byte>(data.Slice(KeyVerB - dataStartsAt, KeyVerB_Length));
            public static byte GetKeyVerCFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<byte>(data.Slice(KeyVerC - dataStartsAt, KeyVerC_Length));
        }

        /// <summary>
        /// Has the same six one-byte fields as the previous group, shifted by 6 to bytes 721 to
        /// 726.
        /// </summary>
        internal static class DivBXPFEAMCUSAMKey
        {
            /// <summary>
            /// With a region buffer starting at 713, this group occupies indexes 8 to 13.
            /// </summary>
            public const ushort _StartOffset = 721;
            public const ushort EnableKeyEntry = 721;
            public const ushort EnableKeyEntry_Length = 1;
            public const ushort KeyNoCek = 722;
            public const ushort KeyNoCek_Length = 1;
            public const ushort KeyVerCek = 723;
            public const ushort KeyVerCek_Length = 1;
            public const ushort KeyVerA = 724;
            public const ushort KeyVerA_Length = 1;
            public const ushort KeyVerB = 725;
            public const ushort KeyVerB_Length = 1;
            public const ushort KeyVerC = 726;
            public const ushort KeyVerC_Length = 1;
            public const ushort _EndOffset = 727;
            public const ushort _Length = 6;
            public static byte GetEnableKeyEntryFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<byte>(data.Slice(EnableKeyEntry - dataStartsAt, EnableKeyEntry_Length));
            public static byte GetKeyNoCekFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<byte>(data.Slice(KeyNoCek - dataStartsAt, KeyNoCek_Length));
            public static byte GetKeyVerCekFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<byte>(data.Slice(KeyVerCek - dataStartsAt, KeyVerCek_Length));
            public static byte GetKeyVerAFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<byte>(data.Slice(KeyVerA - dataStartsAt, KeyVerA_Length));
            public static byte GetKeyVerBFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<byte>(data.Slice(KeyVerB - dataStartsAt, KeyVerB_Length));
            /// <summary>
            /// KeyVerC at 726 is the last byte of this group. _EndOffset 727 is exclusive and
            /// equals the next group's start.
            /// </summary>
            public static byte GetKeyVerCFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<byte>(data.Slice(KeyVerC - dataStartsAt, KeyVerC_Length));
        }

        /// <summary>
        /// The last group, bytes 727 to 732; its _EndOffset of 733 is where the outer Reserved
        /// field begins.
        /// </summary>
        internal static class DivBXPFEAMCUMEMKey
        {
            /// <summary>
            /// With a region buffer starting at 713, this group is at indexes 14 to 19.
            /// </summary>
            public const ushort _StartOffset = 727;
            public const ushort EnableKeyEntry = 727;
            public const ushort EnableKeyEntry_Length = 1;
            public const ushort KeyNoCek = 728;
            public const ushort KeyNoCek_Length = 1;
            public const ushort KeyVerCek = 729;
            public const ushort KeyVerCek_Length = 1;
            public const ushort KeyVerA = 730;
            public const ushort KeyVerA_Length = 1;
            public const ushort KeyVerB = 731;
            public const ushort KeyVerB_Length = 1;
            public const ushort KeyVerC = 732;
            public const ushort KeyVerC_Length = 1;
            public const ushort _EndOffset = 733;
            public const ushort _Length = 6;
            public static byte GetEnableKeyEntryFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<byte>(data.Slice(EnableKeyEntry - dataStartsAt, EnableKeyEntry_Length));
            public static byte GetKeyNoCekFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<byte>(data.Slice(KeyNoCek - dataStartsAt, KeyNoCek_Length));
            public static byte GetKeyVerCekFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<byte>(data.Slice(KeyVerCek - dataStartsAt, KeyVerCek_Length));
            public static byte GetKeyVerAFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<byte>(data.Slice(KeyVerA - dataStartsAt, KeyVerA_Length));
            public static byte GetKeyVerBFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<byte>(data.Slice(KeyVerB - dataStartsAt, KeyVerB_Length));
            /// <summary>
            /// With the default dataStartsAt of 727, byte 732 maps to index 5, so a buffer for this
            /// group alone needs 6 bytes.
            /// </summary>
            public static byte GetKeyVerCFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
            => StructHelper.ReadAsLittleEndian<byte>(data.Slice(KeyVerC - dataStartsAt, KeyVerC_Length));
        }
    }
}
