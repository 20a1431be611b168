using System.CodeDom.Compiler;
using System.Collections.Immutable;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;

namespace blueControlAPI.Resources.ApiStructs.Door.MemoryIntern;

[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal static partial class DeviceDataZylinder21 
{
    internal static class HardwareInfos
    {
        public const ushort _StartOffset = 0;
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [AccessLevel.Hersteller, AccessLevel.FertigungsAnlage, AccessLevel.RohlingAnlage, AccessLevel.KundenAnlage, AccessLevel.Dongle];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [AccessLevel.FertigungsAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [AccessLevel.Hersteller, AccessLevel.RohlingAnlage, AccessLevel.KundenAnlage, AccessLevel.Dongle];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [AccessLevel.RohlingAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [AccessLevel.Hersteller, AccessLevel.KundenAnlage, AccessLevel.Dongle];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [AccessLevel.KundenAnlage];

        public const ushort LengthA = 0x0;
        public const ushort LengthA_Length = 1;
        /// <summary>
        /// Länge A des zugehörigen Zylinders
        /// </summary>
        /// <returns>The raw value of LengthA</returns>
        public static byte GetLengthAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data[(LengthA - dataStartsAt) .. (LengthA - dataStartsAt + LengthA_Length)], true);

        public const ushort LengthB = 0x1;
        public const ushort LengthB_Length = 1;
        /// <summary>
        /// Länge B des zugehörigen Zylinders
        /// </summary>
        /// <returns>The raw value of LengthB</returns>
        public static byte GetLengthBFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data[(LengthB - dataStartsAt) .. (LengthB - dataStartsAt + LengthB_Length)], true);

        public const ushort Color = 0x2;
        public const ushort Color_Length = 2;
        /// <summary>
        /// Farbe des zugehörigen Zylinders
        /// </summary>
        /// <returns>The raw value of Color</returns>
        public static Array2 GetColorFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0) => Array2.FromSpan(data[(Color - dataStartsAt) .. (Color - dataStartsAt + Color_Length)]);

        public const ushort ElectronicsInfos = 0x4;
        public const ushort ElectronicsInfos_Length = 32;
        /// <summary>
        /// Herstellinformationen der Hardware
        /// </summary>
        /// <returns>The raw value of ElectronicsInfos</returns>
        public static Array32 GetElectronicsInfosFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0) => Array32.FromSpan(data[(ElectronicsInfos - dataStartsAt) .. (ElectronicsInfos - dataStartsAt + ElectronicsInfos_Length)]);

        public const ushort MagnetInfos = 0x24;
        public const ushort MagnetInfos_Length = 32;
        /// <summary>
        /// Magnet-Informationen
        /// </summary>
        /// <returns>The raw value of MagnetInfos</returns>
        public static Array32 GetMagnetInfosFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0) => Array32.FromSpan(data[(MagnetInfos - dataStartsAt) .. (MagnetInfos - dataStartsAt + MagnetInfos_Length)]);

        public const ushort AntennaInfos = 0x44;
        public const ushort AntennaInfos_Length = 32;
        /// <summary>
        /// Antennen-Informationen
        /// </summary>
        /// <returns>The raw value of AntennaInfos</returns>
        public static Array32 GetAntennaInfosFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0) => Array32.FromSpan(data[(AntennaInfos - dataStartsAt) .. (AntennaInfos - dataStartsAt + AntennaInfos_Length)]);

        public const ushort Reserved = 0x64;
        public const ushort Reserved_Length = 64;
        /// <summary>
        /// reserviert
        /// </summary>
        /// <returns>The raw value of Reserved</returns>
        public static Array64 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0) => Array64.FromSpan(data[(Reserved - dataStartsAt) .. (Reserved - dataStartsAt + Reserved_Length)]);

        /// <summary>
        /// The minimum offset
        /// </summary>
        public const ushort _EndOffset = 164;

        /// <summary>
        /// the length if this struct in bytes
        /// </summary>
        public const ushort _Length = 164;
    }
}
