/*
 * Describes the transponder-test block of the DeviceDataZylinder21 image, bytes 407 up to 431:
 * four small difference values and 17 reserved bytes. Each getter slices its field from the
 * caller's span at offset minus dataStartsAt. It then reads the slice through StructHelper, or
 * through Array17.FromSpan for the reserved bytes.
 */
using System.Collections.Immutable;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;

namespace blueControlAPI.Resources.ApiStructs.Door.MemoryIntern;

internal static partial class DeviceDataZylinder21 
{
    internal static class TransponderTestConfig
    {
        /// <summary>
        /// 407 is PowerConfig's _EndOffset and the default dataStartsAt for every getter here.
        /// </summary>
        public const ushort _StartOffset = 407;
        /// <summary>
        /// The same six access-level sets as the other sections.
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [AccessLevel.Hersteller, AccessLevel.FertigungsAnlage, AccessLevel.RohlingAnlage, AccessLevel.KundenAnlage, AccessLevel.Dongle];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [AccessLevel.FertigungsAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [AccessLevel.Hersteller, AccessLevel.RohlingAnlage, AccessLevel.KundenAnlage, AccessLevel.Dongle];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [AccessLevel.RohlingAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [AccessLevel.Hersteller, AccessLevel.KundenAnlage, AccessLevel.Dongle];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [AccessLevel.KundenAnlage];

        /// <summary>
        /// 0x197 is 407, so this is slice [0..2] with the default start.
        /// </summary>
        public const ushort AccessCounterDiff = 0x197;
        public const ushort AccessCounterDiff_Length = 2;
        /// <summary>
        /// Anzahl der Zuglöcher
        /// </summary>
        /// <returns>The raw value of AccessCounterDiff</returns>
        public static ushort GetAccessCounterDiffFrom(ReadOnlySpan<byte> data, int dataStartsAt = 407) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(AccessCounterDiff - dataStartsAt) .. (AccessCounterDiff - dataStartsAt + AccessCounterDiff_Length)], true);

        /// <summary>
        /// 0x199 is 409, slice [2..4]. It is read as an unsigned ushort, so the getter never
        /// returns a negative difference.
        /// </summary>
        public const ushort ZeitDiff = 0x199;
        public const ushort ZeitDiff_Length = 2;
        /// <summary>
        /// Systemzeitdifferenz zwischen RTC und Transponder in Sekunden
        /// </summary>
        /// <returns>The raw value of ZeitDiff</returns>
        public static ushort GetZeitDiffFrom(ReadOnlySpan<byte> data, int dataStartsAt = 407) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(ZeitDiff - dataStartsAt) .. (ZeitDiff - dataStartsAt + ZeitDiff_Length)], true);

        /// <summary>
        /// 0x19B is 411, slice [4..6].
        /// </summary>
        public const ushort Voltage1Diff = 0x19B;
        public const ushort Voltage1Diff_Length = 2;
        /// <summary>
        /// Leerspannung der Batterie auf Fertigstellung
        /// </summary>
        /// <returns>The raw value of Voltage1Diff</returns>
        public static ushort GetVoltage1DiffFrom(ReadOnlySpan<byte> data, int dataStartsAt = 407) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(Voltage1Diff - dataStartsAt) .. (Voltage1Diff - dataStartsAt + Voltage1Diff_Length)], true);

        /// <summary>
        /// The only signed field here: one byte at 0x19D (413, slice [6..7]) read as sbyte, range
        /// -128 to 127. Its call passes false as the helper's second argument, where the unsigned
        /// fields pass true.
        /// </summary>
        public const ushort TemperaturDiff = 0x19D;
        public const ushort TemperaturDiff_Length = 1;
        /// <summary>
        /// Runtime-Temperatur °C zu Fertigstellung
        /// </summary>
        /// <returns>The raw value of TemperaturDiff</returns>
        public static sbyte GetTemperaturDiffFrom(ReadOnlySpan<byte> data, int dataStartsAt = 407) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<sbyte>(data[(TemperaturDiff - dataStartsAt) .. (TemperaturDiff - dataStartsAt + TemperaturDiff_Length)], false);

        /// <summary>
        /// 0x19E is 414, and 414 + 17 = 431, the _EndOffset. So _Length is 2 + 2 + 2 + 1 + 17 = 24.
        /// </summary>
        public const ushort Reserved = 0x19E;
        public const ushort Reserved_Length = 17;
        /// <summary>
        /// reserviert
        /// </summary>
        /// <returns>The raw value of Reserved</returns>
        public static Array17 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 407) => Array17.FromSpan(data[(Reserved - dataStartsAt) .. (Reserved - dataStartsAt + Reserved_Length)]);

        /// <summary>
        /// The minimum offset
        /// </summary>
        public const ushort _EndOffset = 431;

        /// <summary>
        /// the length if this struct in bytes
        /// </summary>
        public const ushort _Length = 24;
    }
}
