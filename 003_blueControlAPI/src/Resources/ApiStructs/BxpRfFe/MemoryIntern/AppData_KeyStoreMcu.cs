/*
 * Lays out the 80-byte region from 745 to 825 as three 16-byte fields and a 32-byte reserved tail.
 * Each field is returned as a fixed-size array built by Array16.FromSpan or Array32.FromSpan. The
 * slice start is the field offset minus dataStartsAt, which defaults to 745, so a caller passing
 * the whole memory image must pass 0.
 */
using blueControlAPI.Resources.ApiStructs.BxpRfFe.Access;
using blueControlAPI.Resources.ApiStructs.BxpRfFe.Types;

namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.MemoryIntern;

internal static partial class AppData
{
    /// <summary>
    /// Follows KeyStoreMcuMetaInfo, whose nested classes with the same three names occupy 715 to
    /// 733, and ends at 825, where RohlingCryptograms begins.
    /// </summary>
    internal static class KeyStoreMcu
    {
        public const ushort _StartOffset = 745;
        /// <summary>
        /// Each access-level set here is built from an empty span and holds no entries.
        /// </summary>
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public const ushort DivBXPFEAMCUOCKey = 745;
        public const ushort DivBXPFEAMCUOCKey_Length = 16;
        public const ushort DivBXPFEAMCUSAMKey = 761;
        public const ushort DivBXPFEAMCUSAMKey_Length = 16;
        public const ushort DivBXPFEAMCUMEMKey = 777;
        public const ushort DivBXPFEAMCUMEMKey_Length = 16;
        public const ushort Reserved = 793;
        public const ushort Reserved_Length = 32;
        public const ushort _EndOffset = 825;
        public const ushort _Length = 80;
        public static Array16 GetDivBXPFEAMCUOCKeyFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array16.FromSpan(data.Slice(DivBXPFEAMCUOCKey - dataStartsAt, DivBXPFEAMCUOCKey_Length));
        /// <summary>
        /// Example: 761-745=16, so in a region buffer this field covers indexes 16 to 31, right
        /// after the first 16-byte field.
        /// </summary>
        public static Array16 GetDivBXPFEAMCUSAMKeyFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array16.FromSpan(data.Slice(DivBXPFEAMCUSAMKey - dataStartsAt, DivBXPFEAMCUSAMKey_Length));
        public static Array16 GetDivBXPFEAMCUMEMKeyFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array16.FromSpan(data.Slice(DivBXPFEAMCUMEMKey - dataStartsAt, DivBXPFEAMCUMEMKey_Length));
        /// <summary>
        /// Reserved spans 793 to 824 inclusive; a region buffer shorter than 80 bytes makes this
        /// Slice throw.
        /// </summary>
        public static Array32 GetReservedFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array32.FromSpan(data.Slice(Reserved - dataStartsAt, Reserved_Length));
    }
}
