using System.Collections.Immutable;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;

namespace blueControlAPI.Resources.ApiStructs.Door.MemoryIntern;

internal static partial class DeviceDataZylinder21 
{
    internal static class PowerConfig
    {
        /// <summary>
        /// The block spans 375 to 407, 32 bytes.
        /// </summary>
        public const ushort _StartOffset = 375;
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [AccessLevel.Hersteller, AccessLevel.FertigungsAnlage, AccessLevel.RohlingAnlage, AccessLevel.KundenAnlage, AccessLevel.Dongle];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [AccessLevel.FertigungsAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [AccessLevel.Hersteller, AccessLevel.RohlingAnlage, AccessLevel.KundenAnlage, AccessLevel.Dongle];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [AccessLevel.RohlingAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [AccessLevel.Hersteller, AccessLevel.KundenAnlage, AccessLevel.Dongle];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [AccessLevel.KundenAnlage];

        /// <summary>
        /// 0x177 is 375, the first byte of the block.
        /// </summary>
        public const ushort VBatMin = 0x177;
        public const ushort VBatMin_Length = 2;
        /// <summary>
        /// Batterie LeerSpannung &lt; wird aufgrund unterschiedlicher Batterietypen auf diesen Wert umgerechnet
        /// </summary>
        /// <returns>The raw value of VBatMin</returns>
        public static ushort GetVBatMinFrom(ReadOnlySpan<byte> data, int dataStartsAt = 375) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(VBatMin - dataStartsAt) .. (VBatMin - dataStartsAt + VBatMin_Length)], true);

        /// <summary>
        /// This is a bit field. The listed bits b7 to b3 each switch one warning feature, and b2 to
        /// b0 are reserved. For example, 0xC0 sets b7 and b6.
        /// </summary>
        public const ushort BatteryWarnLevelConfig = 0x179;
        public const ushort BatteryWarnLevelConfig_Length = 1;
        /// <summary>
        /// Konfiguration der angewendeten Batteriewarnstufen 0x00 &lt;br/&gt;b7 DK/mV-Batterieleersignal &lt;br/&gt;b6 max. Innenwiderstand &lt;br/&gt;b5 Wartungsbedarf-Anzeige &lt;br/&gt;b4 Temperatur-Kompensation (-5°C unter UNKOWN) &lt;br/&gt;b3 IW-ÜS nach Luecke &lt;br/&gt;b2-b0 reserviert
        /// </summary>
        /// <returns>The raw value of BatteryWarnLevelConfig</returns>
        public static byte GetBatteryWarnLevelConfigFrom(ReadOnlySpan<byte> data, int dataStartsAt = 375) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data[(BatteryWarnLevelConfig - dataStartsAt) .. (BatteryWarnLevelConfig - dataStartsAt + BatteryWarnLevelConfig_Length)], true);

        /// <summary>
        /// 0x17A is 378, and 378 + 29 = 407, the block end.
        /// </summary>
        public const ushort Reserved = 0x17A;
        public const ushort Reserved_Length = 29;
        /// <summary>
        /// reserviert
        /// </summary>
        /// <returns>The raw value of Reserved</returns>
        public static Array29 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 375) => Array29.FromSpan(data[(Reserved - dataStartsAt) .. (Reserved - dataStartsAt + Reserved_Length)]);

        /// <summary>
        /// The minimum offset
        /// </summary>
        public const ushort _EndOffset = 407;

        /// <summary>
        /// the length if this struct in bytes
        /// </summary>
        public const ushort _Length = 32;
    }
}
