/*
 * Lays out the 271-byte region from 825 to 1096 as two 90-byte fields and a 91-byte reserved tail,
 * each returned as a fixed-size array. Getters slice at the field offset minus dataStartsAt, which
 * defaults to 825; pass 0 to read from a full image.
 */
using blueControlAPI.Resources.ApiStructs.BxpRfFe.Access;
using blueControlAPI.Resources.ApiStructs.BxpRfFe.Types;

namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.MemoryIntern;

internal static partial class AppData
{
    /// <summary>
    /// Follows KeyStoreMcu, which ends at 825, and is followed by ManufacturingDataOtp at 1096.
    /// 90+90+91 gives the _Length of 271.
    /// </summary>
    internal static class RohlingCryptograms
    {
        public const ushort _StartOffset = 825;
        /// <summary>
        /// Each access-level set here is created from an empty span and holds no entries.
        /// </summary>
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public const ushort RohlingCryptogramMainKsDiv_BXPFE_A_OC_Key = 825;
        public const ushort RohlingCryptogramMainKsDiv_BXPFE_A_OC_Key_Length = 90;
        public const ushort RohlingCryptogramMcuKsDiv_BXPFE_A_MCUOC_Key = 915;
        public const ushort RohlingCryptogramMcuKsDiv_BXPFE_A_MCUOC_Key_Length = 90;
        public const ushort Reserved = 1005;
        public const ushort Reserved_Length = 91;
        public const ushort _EndOffset = 1096;
        public const ushort _Length = 271;
        public static Array90 GetRohlingCryptogramMainKsDiv_BXPFE_A_OC_KeyFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array90.FromSpan(data.Slice(RohlingCryptogramMainKsDiv_BXPFE_A_OC_Key - dataStartsAt, RohlingCryptogramMainKsDiv_BXPFE_A_OC_Key_Length));
        /// <summary>
        /// Example: a default dataStartsAt of 825 gives 915-825=90, so the second field occupies
        /// indexes 90 to 179.
        /// </summary>
        public static Array90 GetRohlingCryptogramMcuKsDiv_BXPFE_A_MCUOC_KeyFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array90.FromSpan(data.Slice(RohlingCryptogramMcuKsDiv_BXPFE_A_MCUOC_Key - dataStartsAt, RohlingCryptogramMcuKsDiv_BXPFE_A_MCUOC_Key_Length));
        /// <summary>
        /// Reserved runs from 1005 to 1095, which is indexes 180 to 270. A region buffer shorter
        /// than 271 bytes makes this Slice throw.
        /// </summary>
        public static Array91 GetReservedFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array91.FromSpan(data.Slice(Reserved - dataStartsAt, Reserved_Length));
    }
}
