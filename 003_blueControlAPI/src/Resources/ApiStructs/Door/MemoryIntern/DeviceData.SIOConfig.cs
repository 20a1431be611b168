using System.Collections.Immutable;
using static blueControlAPI.Helper.WhCommHelper;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;

namespace blueControlAPI.Resources.ApiStructs.Door.MemoryIntern;

internal static partial class DeviceDataZylinder21 
{
    internal static class SIOConfig
    {
        /// <summary>
        /// The block spans 363 to 375, 12 bytes.
        /// </summary>
        public const ushort _StartOffset = 363;
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [AccessLevel.Hersteller, AccessLevel.FertigungsAnlage, AccessLevel.RohlingAnlage, AccessLevel.KundenAnlage, AccessLevel.Dongle];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [AccessLevel.FertigungsAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [AccessLevel.Hersteller, AccessLevel.RohlingAnlage, AccessLevel.KundenAnlage, AccessLevel.Dongle];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [AccessLevel.RohlingAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [AccessLevel.Hersteller, AccessLevel.KundenAnlage, AccessLevel.Dongle];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [AccessLevel.KundenAnlage];

        /// <summary>
        /// 0x16B is 363, the first byte of the block.
        /// </summary>
        public const ushort InterfaceUsage = 0x16B;
        public const ushort InterfaceUsage_Length = 1;
        /// <summary>
        /// Soll die seriele Schnittstelle (SIOTP) beim Start aktiv sein, wird über Firmware-Eintrag gesteuert
        /// </summary>
        /// <returns>The raw value of InterfaceUsage</returns>
        public static byte GetInterfaceUsageFrom(ReadOnlySpan<byte> data, int dataStartsAt = 363) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data[(InterfaceUsage - dataStartsAt) .. (InterfaceUsage - dataStartsAt + InterfaceUsage_Length)], true);

        /// <summary>
        /// The baud rate is a three-byte field returned as CytaZa rather than read through
        /// StructHelper. Three bytes hold up to 16777215, enough for 115200.
        /// </summary>
        public const ushort BaudRate = 0x16C;
        public const ushort BaudRate_Length = 3;
        /// <summary>
        /// Schnittstellengeschwindigkeit, wird über Firmware-Eintrag gesteuert
        /// </summary>
        /// <returns>The raw value of BaudRate</returns>
        public static CytaZa GetBaudRateFrom(ReadOnlySpan<byte> data, int dataStartsAt = 363) => CytaZa.FromSpan(data[(BaudRate - dataStartsAt) .. (BaudRate - dataStartsAt + BaudRate_Length)]);

        /// <summary>
        /// 0x16F is 367, and 367 + 8 = 375, the block end.
        /// </summary>
        public const ushort Reserved = 0x16F;
        public const ushort Reserved_Length = 8;
        /// <summary>
        /// reserviert
        /// </summary>
        /// <returns>The raw value of Reserved</returns>
        public static Array8 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 363) => Array8.FromSpan(data[(Reserved - dataStartsAt) .. (Reserved - dataStartsAt + Reserved_Length)]);

        /// <summary>
        /// The minimum offset
        /// </summary>
        public const ushort _EndOffset = 375;

        /// <summary>
        /// the length if this struct in bytes
        /// </summary>
        public const ushort _Length = 12;
    }
}
