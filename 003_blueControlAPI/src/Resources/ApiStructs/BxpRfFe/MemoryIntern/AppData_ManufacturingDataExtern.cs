/*
 * Lays out the 504-byte region from 1160 to 1664 as a run of fixed-length byte fields. Each field
 * is returned as a fixed-size array type whose size matches the field length. Each getter slices
 * at the field's absolute offset minus dataStartsAt, which defaults to 1160. The span is therefore
 * expected to start at the region unless another base is given, and 0 reads directly from a full
 * image. No field here is decoded as a number; each one passes through an ArrayN.FromSpan helper.
 */
using blueControlAPI.Resources.ApiStructs.BxpRfFe.Access;
using blueControlAPI.Resources.ApiStructs.BxpRfFe.Types;

namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.MemoryIntern;

internal static partial class AppData
{
    /// <summary>
    /// Follows ManufacturingDataOtp, which ends at 1160, and ends where the Reserved region starts.
    /// The lengths 7+7+10+4+6x20+100+256 sum to the _Length of 504.
    /// </summary>
    internal static class ManufacturingDataExtern
    {
        public const ushort _StartOffset = 1160;
        /// <summary>
        /// All six access-level sets start from an empty span and so are empty.
        /// </summary>
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = System.Collections.Immutable.ImmutableHashSet.Create(System.ReadOnlySpan<AccessLevel>.Empty);

        public const ushort SapMaterialNummer = 1160;
        public const ushort SapMaterialNummer_Length = 7;
        public const ushort SapLieferantenNummer = 1167;
        public const ushort SapLieferantenNummer_Length = 7;
        public const ushort FertigerSerienNummer = 1174;
        public const ushort FertigerSerienNummer_Length = 10;
        public const ushort Fertigungsdatum = 1184;
        public const ushort Fertigungsdatum_Length = 4;
        /// <summary>
        /// Six 20-byte fields follow back to back from 1188 to 1307, each at the previous offset
        /// plus 20.
        /// </summary>
        public const ushort VersionsstandZeichnung = 1188;
        public const ushort VersionsstandZeichnung_Length = 20;
        public const ushort VersionsstandHardware = 1208;
        public const ushort VersionsstandHardware_Length = 20;
        public const ushort VersionsstandFirmware = 1228;
        public const ushort VersionsstandFirmware_Length = 20;
        public const ushort VersionsstandFertigungsvorschrift = 1248;
        public const ushort VersionsstandFertigungsvorschrift_Length = 20;
        public const ushort VersionsstandPruefvorschrift = 1268;
        public const ushort VersionsstandPruefvorschrift_Length = 20;
        public const ushort VersionsstandPruefzubehoer = 1288;
        public const ushort VersionsstandPruefzubehoer_Length = 20;
        /// <summary>
        /// Reserve covers 100 bytes, 1308 to 1407, and is still exposed through its own getter like
        /// the named fields.
        /// </summary>
        public const ushort Reserve = 1308;
        public const ushort Reserve_Length = 100;
        /// <summary>
        /// The last field takes 256 bytes, 1408 to 1663, filling the region up to _EndOffset.
        /// </summary>
        public const ushort Fertigungsmesswerte = 1408;
        public const ushort Fertigungsmesswerte_Length = 256;
        public const ushort _EndOffset = 1664;
        public const ushort _Length = 504;
        public static Array7 GetSapMaterialNummerFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array7.FromSpan(data.Slice(SapMaterialNummer - dataStartsAt, SapMaterialNummer_Length));
        public static Array7 GetSapLieferantenNummerFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array7.FromSpan(data.Slice(SapLieferantenNummer - dataStartsAt, SapLieferantenNummer_Length));
        public static Array10 GetFertigerSerienNummerFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array10.FromSpan(data.Slice(FertigerSerienNummer - dataStartsAt, FertigerSerienNummer_Length));
        /// <summary>
        /// These four bytes are returned as Array4 rather than as a numeric type, so interpreting
        /// them is left to the caller.
        /// </summary>
        public static Array4 GetFertigungsdatumFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array4.FromSpan(data.Slice(Fertigungsdatum - dataStartsAt, Fertigungsdatum_Length));
        public static Array20 GetVersionsstandZeichnungFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array20.FromSpan(data.Slice(VersionsstandZeichnung - dataStartsAt, VersionsstandZeichnung_Length));
        public static Array20 GetVersionsstandHardwareFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array20.FromSpan(data.Slice(VersionsstandHardware - dataStartsAt, VersionsstandHardware_Length));
        public static Array20 GetVersionsstandFirmwareFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array20.FromSpan(data.Slice(VersionsstandFirmware - dataStartsAt, VersionsstandFirmware_Length));
        public static Array20 GetVersionsstandFertigungsvorschriftFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array20.FromSpan(data.Slice(VersionsstandFertigungsvorschrift - dataStartsAt, VersionsstandFertigungsvorschrift_Length));
        public static Array20 GetVersionsstandPruefvorschriftFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array20.FromSpan(data.Slice(VersionsstandPruefvorschrift - dataStartsAt, VersionsstandPruefvorschrift_Length));
        public static Array20 GetVersionsstandPruefzubehoerFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array20.FromSpan(data.Slice(VersionsstandPruefzubehoer - dataStartsAt, VersionsstandPruefzubehoer_Length));
        public static Array100 GetReserveFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array100.FromSpan(data.Slice(Reserve - dataStartsAt, Reserve_Length));
        /// <summary>
        /// Example: a default dataStartsAt of 1160 gives a slice from index 248 to 503. A region
        /// buffer shorter than 504 bytes therefore makes Slice throw.
        /// </summary>
        public static Array256 GetFertigungsmesswerteFrom(System.ReadOnlySpan<byte> data, int dataStartsAt = _StartOffset)
        => Array256.FromSpan(data.Slice(Fertigungsmesswerte - dataStartsAt, Fertigungsmesswerte_Length));
    }
}
