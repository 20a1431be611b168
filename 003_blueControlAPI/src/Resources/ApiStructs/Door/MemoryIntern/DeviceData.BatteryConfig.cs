/*
 * Describes the battery block of the DeviceDataZylinder21 memory image, bytes 206 up to 274, as a
 * table of absolute offsets and byte lengths with one static getter per field. Each getter
 * subtracts dataStartsAt from the field's absolute offset and slices the caller's span. Numeric
 * fields go to StructHelper.ReadAsLittleEndian; byte blocks go to a fixed-size ArrayN type's
 * FromSpan. The six access-level sets sit beside the layout as plain data, and nothing in this
 * class reads them. The block starts where ActuatorConfig ends and ends where RFConfig starts, so
 * the sections follow each other without gaps.
 */
using System.Collections.Immutable;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;

namespace blueControlAPI.Resources.ApiStructs.Door.MemoryIntern;

internal static partial class DeviceDataZylinder21 
{
    /// <summary>
    /// Every member is a constant, a read-only set or a function of its span argument alone, so the
    /// getters keep no state and can be called in any order.
    /// </summary>
    internal static class BatteryConfig
    {
        /// <summary>
        /// Equals the default dataStartsAt of every getter below, so by default callers pass a span
        /// that begins at byte 206 of the image, holding just this section. Such a span must be at
        /// least the section's _Length of 68 bytes for TableVersion, the last field, to be
        /// readable.
        /// </summary>
        public const ushort _StartOffset = 206;
        /// <summary>
        /// Read and write sets come in pairs per kind of installation: FertigungsAnlage,
        /// RohlingAnlage and KundenAnlage. Each write set holds exactly one level, the one the pair
        /// is named after, and that level is also in the matching read set. Hersteller and Dongle
        /// are in every read set and in no write set.
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [AccessLevel.Hersteller, AccessLevel.FertigungsAnlage, AccessLevel.RohlingAnlage, AccessLevel.KundenAnlage, AccessLevel.Dongle];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [AccessLevel.FertigungsAnlage];
        /// <summary>
        /// The read sets shrink down the chain: this one is the FertigungsAnlage read set without
        /// FertigungsAnlage, and the KundenAnlage read set drops RohlingAnlage as well.
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [AccessLevel.Hersteller, AccessLevel.RohlingAnlage, AccessLevel.KundenAnlage, AccessLevel.Dongle];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [AccessLevel.RohlingAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [AccessLevel.Hersteller, AccessLevel.KundenAnlage, AccessLevel.Dongle];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [AccessLevel.KundenAnlage];

        /// <summary>
        /// Offsets are absolute within the whole device-data image, not relative to this section;
        /// the getter converts them. With the default dataStartsAt of 206, 0xCE (206) gives the
        /// slice [0..1], the first byte of a section-only span. Passing dataStartsAt = 0 with a
        /// span of the full image reads [206..207] instead.
        /// </summary>
        public const ushort BatteryTypeId = 0xCE;
        /// <summary>
        /// Each _Length matches the size of its getter's result type: 1 for byte, 2 for ushort and
        /// N for ArrayN. Changing one of them means changing the other.
        /// </summary>
        public const ushort BatteryTypeId_Length = 1;
        /// <summary>
        /// Batterietyp Identifizierung
        /// </summary>
        /// <returns>The raw value of BatteryTypeId</returns>
        public static byte GetBatteryTypeIdFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data[(BatteryTypeId - dataStartsAt) .. (BatteryTypeId - dataStartsAt + BatteryTypeId_Length)], true);

        /// <summary>
        /// The fields are packed without padding, so after the one-byte type id this two-byte value
        /// starts at the odd offset 0xCF (207), slice [1..3] relative to the section. The value is
        /// taken from a byte slice, so its alignment does not matter.
        /// </summary>
        public const ushort NominalVoltageMV = 0xCF;
        public const ushort NominalVoltageMV_Length = 2;
        /// <summary>
        /// nominale Batteriespannung [mV]
        /// </summary>
        /// <returns>The raw value of NominalVoltageMV</returns>
        public static ushort GetNominalVoltageMVFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(NominalVoltageMV - dataStartsAt) .. (NominalVoltageMV - dataStartsAt + NominalVoltageMV_Length)], true);

        /// <summary>
        /// 0xD1 (209) is 207 + 2. Every field offset in this class is the previous offset plus the
        /// previous length, and that rule must hold when a field is inserted or resized.
        /// </summary>
        public const ushort NominalCapacityMAh = 0xD1;
        public const ushort NominalCapacityMAh_Length = 2;
        /// <summary>
        /// nominale Batteriekapazität [mAh]
        /// </summary>
        /// <returns>The raw value of NominalCapacityMAh</returns>
        public static ushort GetNominalCapacityMAhFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(NominalCapacityMAh - dataStartsAt) .. (NominalCapacityMAh - dataStartsAt + NominalCapacityMAh_Length)], true);

        /// <summary>
        /// Returned as the raw ushort, so at most 65535; no conversion to a duration happens here.
        /// </summary>
        public const ushort LifeCycleInMonths = 0xD3;
        public const ushort LifeCycleInMonths_Length = 2;
        /// <summary>
        /// Batterielebensdauer [Monate]
        /// </summary>
        /// <returns>The raw value of LifeCycleInMonths</returns>
        public static ushort GetLifeCycleInMonthsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(LifeCycleInMonths - dataStartsAt) .. (LifeCycleInMonths - dataStartsAt + LifeCycleInMonths_Length)], true);

        /// <summary>
        /// Stored in two bytes although a percentage fits in one; the getter returns the ushort as
        /// read and does not limit it to 100.
        /// </summary>
        public const ushort UsableCapacityinPercent = 0xD5;
        public const ushort UsableCapacityinPercent_Length = 2;
        /// <summary>
        /// nutzbare Batteriekapazität [%]
        /// </summary>
        /// <returns>The raw value of UsableCapacityinPercent</returns>
        public static ushort GetUsableCapacityinPercentFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(UsableCapacityinPercent - dataStartsAt) .. (UsableCapacityinPercent - dataStartsAt + UsableCapacityinPercent_Length)], true);

        /// <summary>
        /// The four PowerConsumption fields at 0xD7, 0xD9, 0xDB and 0xDD form a run of two-byte
        /// values. With the default dataStartsAt they are the slices [9..11], [11..13], [13..15]
        /// and [15..17].
        /// </summary>
        public const ushort PowerConsumptionSelfDischargePerDayMAs = 0xD7;
        public const ushort PowerConsumptionSelfDischargePerDayMAs_Length = 2;
        /// <summary>
        /// Leistungsaufnahme Selbstentladung [mAs/Tag] ist der Batteriewert, wird mittels Algorithmus berechnet, ggf. redundant bei Amortisationskalkulation
        /// </summary>
        /// <returns>The raw value of PowerConsumptionSelfDischargePerDayMAs</returns>
        public static ushort GetPowerConsumptionSelfDischargePerDayMAsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(PowerConsumptionSelfDischargePerDayMAs - dataStartsAt) .. (PowerConsumptionSelfDischargePerDayMAs - dataStartsAt + PowerConsumptionSelfDischargePerDayMAs_Length)], true);

        /// <summary>
        /// Each getter reads only its own slice, so no field has to be read before another.
        /// </summary>
        public const ushort PowerConsumptionDoorComponentPerDayMAs = 0xD9;
        public const ushort PowerConsumptionDoorComponentPerDayMAs_Length = 2;
        /// <summary>
        /// Leistungsaufnahme Türkomponente [mAs/Tag] redundant
        /// </summary>
        /// <returns>The raw value of PowerConsumptionDoorComponentPerDayMAs</returns>
        public static ushort GetPowerConsumptionDoorComponentPerDayMAsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(PowerConsumptionDoorComponentPerDayMAs - dataStartsAt) .. (PowerConsumptionDoorComponentPerDayMAs - dataStartsAt + PowerConsumptionDoorComponentPerDayMAs_Length)], true);

        public const ushort PowerConsumptionRadioModulePerDayMAs = 0xDB;
        public const ushort PowerConsumptionRadioModulePerDayMAs_Length = 2;
        /// <summary>
        /// Leistungsaufnahme Funkmodul [mAs/Tag] redundant
        /// </summary>
        /// <returns>The raw value of PowerConsumptionRadioModulePerDayMAs</returns>
        public static ushort GetPowerConsumptionRadioModulePerDayMAsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(PowerConsumptionRadioModulePerDayMAs - dataStartsAt) .. (PowerConsumptionRadioModulePerDayMAs - dataStartsAt + PowerConsumptionRadioModulePerDayMAs_Length)], true);

        public const ushort PowerConsumptionDoorStatePerDayMAs = 0xDD;
        public const ushort PowerConsumptionDoorStatePerDayMAs_Length = 2;
        /// <summary>
        /// Leistungsaufnahme Türzustandserkennung [mAs/Tag] redundant
        /// </summary>
        /// <returns>The raw value of PowerConsumptionDoorStatePerDayMAs</returns>
        public static ushort GetPowerConsumptionDoorStatePerDayMAsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(PowerConsumptionDoorStatePerDayMAs - dataStartsAt) .. (PowerConsumptionDoorStatePerDayMAs - dataStartsAt + PowerConsumptionDoorStatePerDayMAs_Length)], true);

        /// <summary>
        /// The average-current fields run from 0xDF (slice [17..19]) to 0xED (slice [31..33]) in
        /// two-byte steps, with Reserve_1 at 0xE9 between them.
        /// </summary>
        public const ushort AverageCurrentConsumptionStartupUA = 0xDF;
        public const ushort AverageCurrentConsumptionStartupUA_Length = 2;
        /// <summary>
        /// durchschnittliche StromAufnahme Startup  [uA]
        /// </summary>
        /// <returns>The raw value of AverageCurrentConsumptionStartupUA</returns>
        public static ushort GetAverageCurrentConsumptionStartupUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(AverageCurrentConsumptionStartupUA - dataStartsAt) .. (AverageCurrentConsumptionStartupUA - dataStartsAt + AverageCurrentConsumptionStartupUA_Length)], true);

        /// <summary>
        /// External RF (0xE1, slice [19..21]) and internal RF (0xE3, slice [21..23]) are adjacent
        /// and the same size. Swapping their offsets would swap the values without any error.
        /// </summary>
        public const ushort AverageCurrentConsumptionExternalRfUA = 0xE1;
        public const ushort AverageCurrentConsumptionExternalRfUA_Length = 2;
        /// <summary>
        /// durchschnittliche StromAufnahme Kommunikation MIT externem RF [uA]
        /// </summary>
        /// <returns>The raw value of AverageCurrentConsumptionExternalRfUA</returns>
        public static ushort GetAverageCurrentConsumptionExternalRfUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(AverageCurrentConsumptionExternalRfUA - dataStartsAt) .. (AverageCurrentConsumptionExternalRfUA - dataStartsAt + AverageCurrentConsumptionExternalRfUA_Length)], true);

        public const ushort AverageCurrentConsumptionInternalRfUA = 0xE3;
        public const ushort AverageCurrentConsumptionInternalRfUA_Length = 2;
        /// <summary>
        /// durchschnittliche StromAufnahme Kommunikation OHNE externem RF [uA]
        /// </summary>
        /// <returns>The raw value of AverageCurrentConsumptionInternalRfUA</returns>
        public static ushort GetAverageCurrentConsumptionInternalRfUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(AverageCurrentConsumptionInternalRfUA - dataStartsAt) .. (AverageCurrentConsumptionInternalRfUA - dataStartsAt + AverageCurrentConsumptionInternalRfUA_Length)], true);

        /// <summary>
        /// 0xE5 (229) gives slice [23..25] with the default start.
        /// </summary>
        public const ushort AverageCurrentConsumptionSioUA = 0xE5;
        public const ushort AverageCurrentConsumptionSioUA_Length = 2;
        /// <summary>
        /// durchschnittliche StromAufnahme Kommunikation SIOTP [uA]
        /// </summary>
        /// <returns>The raw value of AverageCurrentConsumptionSioUA</returns>
        public static ushort GetAverageCurrentConsumptionSioUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(AverageCurrentConsumptionSioUA - dataStartsAt) .. (AverageCurrentConsumptionSioUA - dataStartsAt + AverageCurrentConsumptionSioUA_Length)], true);

        /// <summary>
        /// 0xE7 (231) gives slice [25..27], the last current field before the gap at Reserve_1.
        /// </summary>
        public const ushort AverageCurrentConsumptionStandbyWithActuatorUA = 0xE7;
        public const ushort AverageCurrentConsumptionStandbyWithActuatorUA_Length = 2;
        /// <summary>
        /// durchschnittliche StromAufnahme Standby mit Aktor [uA]
        /// </summary>
        /// <returns>The raw value of AverageCurrentConsumptionStandbyWithActuatorUA</returns>
        public static ushort GetAverageCurrentConsumptionStandbyWithActuatorUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(AverageCurrentConsumptionStandbyWithActuatorUA - dataStartsAt) .. (AverageCurrentConsumptionStandbyWithActuatorUA - dataStartsAt + AverageCurrentConsumptionStandbyWithActuatorUA_Length)], true);

        /// <summary>
        /// A two-byte gap inside the field run, read as a ushort like its neighbours. It is
        /// separate from the 14-byte Reserved block at 0x102 and has its own getter,
        /// GetReserve_1From.
        /// </summary>
        public const ushort Reserve_1 = 0xE9;
        public const ushort Reserve_1_Length = 2;
        /// <summary>
        /// reserviert
        /// </summary>
        /// <returns>The raw value of Reserve_1</returns>
        public static ushort GetReserve_1From(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(Reserve_1 - dataStartsAt) .. (Reserve_1 - dataStartsAt + Reserve_1_Length)], true);

        /// <summary>
        /// Slice [29..31]. It lies after Reserve_1, so its offset depends on that gap staying two
        /// bytes wide.
        /// </summary>
        public const ushort AverageCurrentConsumptionRadioModuleUA = 0xEB;
        public const ushort AverageCurrentConsumptionRadioModuleUA_Length = 2;
        /// <summary>
        /// durchschnittliche StromAufnahme Funkmodul [uA]
        /// </summary>
        /// <returns>The raw value of AverageCurrentConsumptionRadioModuleUA</returns>
        public static ushort GetAverageCurrentConsumptionRadioModuleUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(AverageCurrentConsumptionRadioModuleUA - dataStartsAt) .. (AverageCurrentConsumptionRadioModuleUA - dataStartsAt + AverageCurrentConsumptionRadioModuleUA_Length)], true);

        /// <summary>
        /// 0xED (237) gives slice [31..33].
        /// </summary>
        public const ushort AverageCurrentConsumptionDoorStateUA = 0xED;
        public const ushort AverageCurrentConsumptionDoorStateUA_Length = 2;
        /// <summary>
        /// durchschnittliche StromAufnahme Türzustandserkennung [uA]
        /// </summary>
        /// <returns>The raw value of AverageCurrentConsumptionDoorStateUA</returns>
        public static ushort GetAverageCurrentConsumptionDoorStateUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(AverageCurrentConsumptionDoorStateUA - dataStartsAt) .. (AverageCurrentConsumptionDoorStateUA - dataStartsAt + AverageCurrentConsumptionDoorStateUA_Length)], true);

        /// <summary>
        /// The getter applies no scaling to the documented 0.1 Ohm unit, so a stored 25 comes back
        /// as 25, not 2.5.
        /// </summary>
        public const ushort BadBatteryInternalResistanceOhm = 0xEF;
        public const ushort BadBatteryInternalResistanceOhm_Length = 2;
        /// <summary>
        /// Maximaler Innenwiderstand im Zustand Batterie geschwächt [0.1 Ohm]
        /// </summary>
        /// <returns>The raw value of BadBatteryInternalResistanceOhm</returns>
        public static ushort GetBadBatteryInternalResistanceOhmFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(BadBatteryInternalResistanceOhm - dataStartsAt) .. (BadBatteryInternalResistanceOhm - dataStartsAt + BadBatteryInternalResistanceOhm_Length)], true);

        /// <summary>
        /// A single byte at 0xF1 (241, slice [35..36]), so the value is limited to 0..255. It is
        /// the last numeric field before the BatteryType byte block.
        /// </summary>
        public const ushort MaxNumberOfInternalResistanceOverruns = 0xF1;
        public const ushort MaxNumberOfInternalResistanceOverruns_Length = 1;
        /// <summary>
        /// maximale Anzahl der Innenwiderstandsüberschreitungen vom Zustand Batterie lückenhaft [0.1 Ohm]
        /// </summary>
        /// <returns>The raw value of MaxNumberOfInternalResistanceOverruns</returns>
        public static byte GetMaxNumberOfInternalResistanceOverrunsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data[(MaxNumberOfInternalResistanceOverruns - dataStartsAt) .. (MaxNumberOfInternalResistanceOverruns - dataStartsAt + MaxNumberOfInternalResistanceOverruns_Length)], true);

        /// <summary>
        /// Sixteen bytes from 0xF2 (242) up to 258, relative slice [36..52]. They are handed to
        /// Array16.FromSpan rather than to StructHelper, and this class does not parse them.
        /// </summary>
        public const ushort BatteryType = 0xF2;
        public const ushort BatteryType_Length = 16;
        /// <summary>
        /// Batterietyp
        /// </summary>
        /// <returns>The raw value of BatteryType</returns>
        public static Array16 GetBatteryTypeFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => Array16.FromSpan(data[(BatteryType - dataStartsAt) .. (BatteryType - dataStartsAt + BatteryType_Length)]);

        /// <summary>
        /// Spans 258 up to 272, which places TableVersion at 0x110. Its getter returns the bytes as
        /// an Array14.
        /// </summary>
        public const ushort Reserved = 0x102;
        public const ushort Reserved_Length = 14;
        /// <summary>
        /// reserviert
        /// </summary>
        /// <returns>The raw value of Reserved</returns>
        public static Array14 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => Array14.FromSpan(data[(Reserved - dataStartsAt) .. (Reserved - dataStartsAt + Reserved_Length)]);

        /// <summary>
        /// The final field: 0x110 is 272, slice [66..68] relative to the section, ending exactly at
        /// _EndOffset 274. With the default dataStartsAt, a span shorter than 68 bytes puts this
        /// slice out of range and the span indexer throws ArgumentOutOfRangeException. A
        /// dataStartsAt larger than a field's offset gives a negative start and throws too.
        /// </summary>
        public const ushort TableVersion = 0x110;
        public const ushort TableVersion_Length = 2;
        /// <summary>
        /// Versionen der hinterlegten Batterietyp-Tabelle sind abweichend, sind die Werte ungleich "0", dann sind neuere Werte in der Batterietyp-Tabelle hinterlegt
        /// </summary>
        /// <returns>The raw value of TableVersion</returns>
        public static ushort GetTableVersionFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(TableVersion - dataStartsAt) .. (TableVersion - dataStartsAt + TableVersion_Length)], true);

        /// <summary>
        /// The minimum offset
        /// </summary>
        public const ushort _EndOffset = 274;

        /// <summary>
        /// the length if this struct in bytes
        /// </summary>
        public const ushort _Length = 68;
    }
}
