using System.Collections.Immutable;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;

namespace blueControlAPI.Resources.ApiStructs.Door.MemoryIntern;

internal static partial class DeviceDataZylinder21 
{
    internal static class ActuatorConfig
    {
        /// <summary>
        /// The block covers absolute offsets 164 up to 206 (exclusive), so _StartOffset plus
        /// _Length equals _EndOffset: 164 + 42 = 206. This start must equal the previous block's
        /// _EndOffset, or the map gains a gap or an overlap.
        /// </summary>
        public const ushort _StartOffset = 164;
        /// <summary>
        /// Readers are a superset of writers in each pair. Only the level that owns a field group
        /// may write it, while Hersteller and Dongle may read every group.
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [AccessLevel.Hersteller, AccessLevel.FertigungsAnlage, AccessLevel.RohlingAnlage, AccessLevel.KundenAnlage, AccessLevel.Dongle];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [AccessLevel.FertigungsAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [AccessLevel.Hersteller, AccessLevel.RohlingAnlage, AccessLevel.KundenAnlage, AccessLevel.Dongle];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [AccessLevel.RohlingAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [AccessLevel.Hersteller, AccessLevel.KundenAnlage, AccessLevel.Dongle];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [AccessLevel.KundenAnlage];

        /// <summary>
        /// Field offsets are absolute positions in device memory, not positions inside the block.
        /// 0xA4 is 164, the first byte of this block.
        /// </summary>
        public const ushort TargetVoltage = 0xA4;
        public const ushort TargetVoltage_Length = 2;
        /// <summary>
        /// Spannungswert (in mV) der Aktor-LS-Antriebsspannung orientiert sich an der gealterten Batterie, bei 0V wird ein Fehler 0xB erzeugt
        /// </summary>
        /// <returns>The raw value of TargetVoltage</returns>
        public static ushort GetTargetVoltageFrom(ReadOnlySpan<byte> data, int dataStartsAt = 164) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(TargetVoltage - dataStartsAt) .. (TargetVoltage - dataStartsAt + TargetVoltage_Length)], true);

        /// <summary>
        /// The field follows TargetVoltage directly: 0xA4 + 2 = 0xA6. Changing one length shifts
        /// every later offset.
        /// </summary>
        public const ushort InductancePressed = 0xA6;
        public const ushort InductancePressed_Length = 2;
        /// <summary>
        /// Induktivität , welche eine gedrückte Schiene charakterisiert
        /// </summary>
        /// <returns>The raw value of InductancePressed</returns>
        public static ushort GetInductancePressedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 164) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(InductancePressed - dataStartsAt) .. (InductancePressed - dataStartsAt + InductancePressed_Length)], true);

        public const ushort InductanceReleased = 0xA8;
        public const ushort InductanceReleased_Length = 2;
        /// <summary>
        /// Induktivität , welche eine losgelassene Schiene charakterisiert
        /// </summary>
        /// <returns>The raw value of InductanceReleased</returns>
        public static ushort GetInductanceReleasedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 164) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(InductanceReleased - dataStartsAt) .. (InductanceReleased - dataStartsAt + InductanceReleased_Length)], true);

        /// <summary>
        /// The value is in millivolts, so a 5 V supply reads as 5000.
        /// </summary>
        public const ushort ReleaseVoltage = 0xAA;
        public const ushort ReleaseVoltage_Length = 2;
        /// <summary>
        /// Spannungswert (in mV) bestehend aus Spannungsabfall bei anliegendem Zug und Release Spannung Versorgung (5V)
        /// </summary>
        /// <returns>The raw value of ReleaseVoltage</returns>
        public static ushort GetReleaseVoltageFrom(ReadOnlySpan<byte> data, int dataStartsAt = 164) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(ReleaseVoltage - dataStartsAt) .. (ReleaseVoltage - dataStartsAt + ReleaseVoltage_Length)], true);

        public const ushort MaxReleaseTime = 0xAC;
        public const ushort MaxReleaseTime_Length = 2;
        /// <summary>
        /// maximale Haltezeit in ms zusätzlich zum Release-Signal (S36-Antriebe, NICHT für Zylinderbetrieb zugelassen, gesperrt)
        /// </summary>
        /// <returns>The raw value of MaxReleaseTime</returns>
        public static ushort GetMaxReleaseTimeFrom(ReadOnlySpan<byte> data, int dataStartsAt = 164) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(MaxReleaseTime - dataStartsAt) .. (MaxReleaseTime - dataStartsAt + MaxReleaseTime_Length)], true);

        /// <summary>
        /// DiagnosticsConfiguration is one byte at 0xAE. The reserved tail starts right after it at
        /// 0xAF, which is 175.
        /// </summary>
        public const ushort DiagnosticsConfiguration = 0xAE;
        public const ushort DiagnosticsConfiguration_Length = 1;
        /// <summary>
        /// Konfiguration der Diagnose
        /// </summary>
        /// <returns>The raw value of DiagnosticsConfiguration</returns>
        public static byte GetDiagnosticsConfigurationFrom(ReadOnlySpan<byte> data, int dataStartsAt = 164) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data[(DiagnosticsConfiguration - dataStartsAt) .. (DiagnosticsConfiguration - dataStartsAt + DiagnosticsConfiguration_Length)], true);

        /// <summary>
        /// 31 reserved bytes run from 175 to 206, which closes the block exactly at _EndOffset.
        /// </summary>
        public const ushort Reserved = 0xAF;
        public const ushort Reserved_Length = 31;
        /// <summary>
        /// reserviert
        /// </summary>
        /// <returns>The raw value of Reserved</returns>
        public static Array31 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 164) => Array31.FromSpan(data[(Reserved - dataStartsAt) .. (Reserved - dataStartsAt + Reserved_Length)]);

        /// <summary>
        /// The minimum offset
        /// </summary>
        public const ushort _EndOffset = 206;

        /// <summary>
        /// the length if this struct in bytes
        /// </summary>
        public const ushort _Length = 42;
    }
}
