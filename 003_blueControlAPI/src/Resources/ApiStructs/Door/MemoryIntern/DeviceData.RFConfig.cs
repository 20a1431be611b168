using System.Collections.Immutable;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;

namespace blueControlAPI.Resources.ApiStructs.Door.MemoryIntern;

internal static partial class DeviceDataZylinder21 
{
    internal static class RFConfig
    {
        /// <summary>
        /// The block spans 274 to 327, 53 bytes, and starts where BatteryConfig ends.
        /// </summary>
        public const ushort _StartOffset = 274;
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [AccessLevel.Hersteller, AccessLevel.FertigungsAnlage, AccessLevel.RohlingAnlage, AccessLevel.KundenAnlage, AccessLevel.Dongle];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [AccessLevel.FertigungsAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [AccessLevel.Hersteller, AccessLevel.RohlingAnlage, AccessLevel.KundenAnlage, AccessLevel.Dongle];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [AccessLevel.RohlingAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [AccessLevel.Hersteller, AccessLevel.KundenAnlage, AccessLevel.Dongle];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [AccessLevel.KundenAnlage];

        /// <summary>
        /// 0x112 is 274, the first byte of the block.
        /// </summary>
        public const ushort AlwaysSearchBothAntennas = 0x112;
        public const ushort AlwaysSearchBothAntennas_Length = 1;
        /// <summary>
        /// Einstellung ob die nicht erkannt Antenne im schlafbetrieb immer gesucht werden soll
        /// </summary>
        /// <returns>The raw value of AlwaysSearchBothAntennas</returns>
        public static byte GetAlwaysSearchBothAntennasFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data[(AlwaysSearchBothAntennas - dataStartsAt) .. (AlwaysSearchBothAntennas - dataStartsAt + AlwaysSearchBothAntennas_Length)], true);

        /// <summary>
        /// The wait is counted in steps of 50 µs, so a raw value of 4 means 200 µs. One byte allows
        /// at most 255 × 50 µs = 12.75 ms.
        /// </summary>
        public const ushort WaitRfOn = 0x113;
        public const ushort WaitRfOn_Length = 1;
        /// <summary>
        /// Welle vor dem lesen in n*50µs
        /// </summary>
        /// <returns>The raw value of WaitRfOn</returns>
        public static byte GetWaitRfOnFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data[(WaitRfOn - dataStartsAt) .. (WaitRfOn - dataStartsAt + WaitRfOn_Length)], true);

        public const ushort TryCntGetTransp = 0x114;
        public const ushort TryCntGetTransp_Length = 1;
        /// <summary>
        /// Versuche Transponder auszulesen
        /// </summary>
        /// <returns>The raw value of TryCntGetTransp</returns>
        public static byte GetTryCntGetTranspFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data[(TryCntGetTransp - dataStartsAt) .. (TryCntGetTransp - dataStartsAt + TryCntGetTransp_Length)], true);

        /// <summary>
        /// The documented values are 6 and 7. This reader returns whatever byte is stored and does
        /// not check it.
        /// </summary>
        public const ushort SearchOrderOfAntennas = 0x115;
        public const ushort SearchOrderOfAntennas_Length = 1;
        /// <summary>
        /// Aktuelle Reihenfolge der Antenne, die als erstes nach einem Transponder suchen (benötigt wird die Angabe von 6 oder 7).&lt;br/&gt;6: Einstellung, dass mit linker Antenne (Antenne 1) begonnen wird&lt;br/&gt;7: Einstellung, dass mit rechter Antenne (Antenne 2) begonnen wird&lt;br/&gt;wird der Gesamt-Zugriffszähler hochzählen, dann wird die Antenne oder Reihenfolge umgestellt&lt;br/&gt;weitere Eigenschaften zum Antennenwechsel:&lt;br/&gt;wird nur auf einer Antenne ein Transponder gefunden, dann wird diese gemerkt und versucht&lt;br/&gt;bei einem erneuten wach werden, erst die Antenne auszulesen auf der ein Transponder schon einmal erkannt wurde&lt;br/&gt;wird nur jede x-te Aufweckung versucht von der Antenne zu empfangen, von der ein Transponder schon einmal erkannt wurde&lt;br/&gt;wird nur jede y-te Aufweckung versucht von der Antenne zu empfangen, von der kein Transponder schon einmal erkannt wurde&lt;br/&gt;Wird bei entsprechenden Funktionen wechselseitig gesucht, wird im letzten Fall der&lt;br/&gt;Klasse die letzte Antenne mit der erfolgreich jeweils ein Transponder empfangen wurde zuerst aufgesucht.&lt;br&gt;Wie der letzte Fall wird gehandhabt, wenn kein Transponder aufgesucht wird.&lt;br/&gt;Wird nacheinander gesucht, wird im letzten Fall die Reihenfolge gewählt,&lt;br/&gt;die das letzte Sucherfolgserlebnis wahr und im nächsten Fall mit der anderen Antenne versucht.
        /// </summary>
        /// <returns>The raw value of SearchOrderOfAntennas</returns>
        public static byte GetSearchOrderOfAntennasFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data[(SearchOrderOfAntennas - dataStartsAt) .. (SearchOrderOfAntennas - dataStartsAt + SearchOrderOfAntennas_Length)], true);

        public const ushort DacValueVCapSide1 = 0x116;
        public const ushort DacValueVCapSide1_Length = 2;
        /// <summary>
        /// DAC Wert an Pin 33 (Ausgang)
        /// </summary>
        /// <returns>The raw value of DacValueVCapSide1</returns>
        public static ushort GetDacValueVCapSide1From(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(DacValueVCapSide1 - dataStartsAt) .. (DacValueVCapSide1 - dataStartsAt + DacValueVCapSide1_Length)], true);

        /// <summary>
        /// According to the existing doc comment, the unit is mV/1000, which is volts.
        /// </summary>
        public const ushort AntennaVoltageWithoutTransponderSide1 = 0x118;
        public const ushort AntennaVoltageWithoutTransponderSide1_Length = 2;
        /// <summary>
        /// Antennenspannung ohne Transponder in [mV/1000]
        /// </summary>
        /// <returns>The raw value of AntennaVoltageWithoutTransponderSide1</returns>
        public static ushort GetAntennaVoltageWithoutTransponderSide1From(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(AntennaVoltageWithoutTransponderSide1 - dataStartsAt) .. (AntennaVoltageWithoutTransponderSide1 - dataStartsAt + AntennaVoltageWithoutTransponderSide1_Length)], true);

        public const ushort AntennaVoltageWithTransponderSide1 = 0x11A;
        public const ushort AntennaVoltageWithTransponderSide1_Length = 2;
        /// <summary>
        /// Antennenspannung mit Transponder in [mV/1000]
        /// </summary>
        /// <returns>The raw value of AntennaVoltageWithTransponderSide1</returns>
        public static ushort GetAntennaVoltageWithTransponderSide1From(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(AntennaVoltageWithTransponderSide1 - dataStartsAt) .. (AntennaVoltageWithTransponderSide1 - dataStartsAt + AntennaVoltageWithTransponderSide1_Length)], true);

        public const ushort DacValueVCapSide2 = 0x11C;
        public const ushort DacValueVCapSide2_Length = 2;
        /// <summary>
        /// DAC Wert an Pin 73 (Ausgang)
        /// </summary>
        /// <returns>The raw value of DacValueVCapSide2</returns>
        public static ushort GetDacValueVCapSide2From(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(DacValueVCapSide2 - dataStartsAt) .. (DacValueVCapSide2 - dataStartsAt + DacValueVCapSide2_Length)], true);

        public const ushort AntennaVoltageWithoutTransponderSide2 = 0x11E;
        public const ushort AntennaVoltageWithoutTransponderSide2_Length = 2;
        /// <summary>
        /// Antennenspannung ohne Transponder in [mV/1000]
        /// </summary>
        /// <returns>The raw value of AntennaVoltageWithoutTransponderSide2</returns>
        public static ushort GetAntennaVoltageWithoutTransponderSide2From(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(AntennaVoltageWithoutTransponderSide2 - dataStartsAt) .. (AntennaVoltageWithoutTransponderSide2 - dataStartsAt + AntennaVoltageWithoutTransponderSide2_Length)], true);

        public const ushort AntennaVoltageWithTransponderSide2 = 0x120;
        public const ushort AntennaVoltageWithTransponderSide2_Length = 2;
        /// <summary>
        /// Antennenspannung mit Transponder in [mV/1000]
        /// </summary>
        /// <returns>The raw value of AntennaVoltageWithTransponderSide2</returns>
        public static ushort GetAntennaVoltageWithTransponderSide2From(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(AntennaVoltageWithTransponderSide2 - dataStartsAt) .. (AntennaVoltageWithTransponderSide2 - dataStartsAt + AntennaVoltageWithTransponderSide2_Length)], true);

        public const ushort DACReferenceValueComparator = 0x122;
        public const ushort DACReferenceValueComparator_Length = 2;
        /// <summary>
        /// DAC Referenzwert für Komparator
        /// </summary>
        /// <returns>The raw value of DACReferenceValueComparator</returns>
        public static ushort GetDACReferenceValueComparatorFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(DACReferenceValueComparator - dataStartsAt) .. (DACReferenceValueComparator - dataStartsAt + DACReferenceValueComparator_Length)], true);

        /// <summary>
        /// The value is in milliseconds, up to 65535 in two bytes.
        /// </summary>
        public const ushort CommunicationTime = 0x124;
        public const ushort CommunicationTime_Length = 2;
        /// <summary>
        /// maximale Kommunikationszeit in ms
        /// </summary>
        /// <returns>The raw value of CommunicationTime</returns>
        public static ushort GetCommunicationTimeFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(CommunicationTime - dataStartsAt) .. (CommunicationTime - dataStartsAt + CommunicationTime_Length)], true);

        /// <summary>
        /// 0 means no delay. Values 1 to 16 add 1 to 16 ms, so a raw 5 gives +5 ms.
        /// </summary>
        public const ushort TxDelayMs = 0x126;
        public const ushort TxDelayMs_Length = 1;
        /// <summary>
        /// Sendeverzögerung nach Transponderpiepser: 0x00 Standardverhalten (keine Verzögerung), 0x01….0x10 Verzögerung bis zur Ansprechzeit +1…+16 ms
        /// </summary>
        /// <returns>The raw value of TxDelayMs</returns>
        public static byte GetTxDelayMsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data[(TxDelayMs - dataStartsAt) .. (TxDelayMs - dataStartsAt + TxDelayMs_Length)], true);

        /// <summary>
        /// The field starts at an odd offset, 0x127, because TxDelayMs is one byte.
        /// </summary>
        public const ushort DACOffsetValueComparator = 0x127;
        public const ushort DACOffsetValueComparator_Length = 2;
        /// <summary>
        /// Offsetwert Komparator
        /// </summary>
        /// <returns>The raw value of DACOffsetValueComparator</returns>
        public static short GetDACOffsetValueComparatorFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<short>(data[(DACOffsetValueComparator - dataStartsAt) .. (DACOffsetValueComparator - dataStartsAt + DACOffsetValueComparator_Length)], false);

        /// <summary>
        /// According to the existing doc comment, 0 keeps 4 V and 1 raises it to 6 V.
        /// </summary>
        public const ushort UseHighRfDriverVoltage = 0x129;
        public const ushort UseHighRfDriverVoltage_Length = 1;
        /// <summary>
        /// Versorgungsspannung an Pin 35 bleibt im Betrieb bei 4 V (0x00) oder wird auf 6 V erhöht (0x01)
        /// </summary>
        /// <returns>The raw value of UseHighRfDriverVoltage</returns>
        public static byte GetUseHighRfDriverVoltageFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data[(UseHighRfDriverVoltage - dataStartsAt) .. (UseHighRfDriverVoltage - dataStartsAt + UseHighRfDriverVoltage_Length)], true);

        public const ushort DacValueVCapPoweradapter = 0x12A;
        public const ushort DacValueVCapPoweradapter_Length = 2;
        /// <summary>
        /// DAC Wert an Pins 33 und 73 (Ausgang) bei 4 V am VDD_5_8V
        /// </summary>
        /// <returns>The raw value of DacValueVCapPoweradapter</returns>
        public static ushort GetDacValueVCapPoweradapterFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(DacValueVCapPoweradapter - dataStartsAt) .. (DacValueVCapPoweradapter - dataStartsAt + DacValueVCapPoweradapter_Length)], true);

        public const ushort DACOffsetValueComparatorPoweradapter = 0x12C;
        public const ushort DACOffsetValueComparatorPoweradapter_Length = 2;
        /// <summary>
        /// Offsetwert Komparator
        /// </summary>
        /// <returns>The raw value of DACOffsetValueComparatorPoweradapter</returns>
        public static short GetDACOffsetValueComparatorPoweradapterFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<short>(data[(DACOffsetValueComparatorPoweradapter - dataStartsAt) .. (DACOffsetValueComparatorPoweradapter - dataStartsAt + DACOffsetValueComparatorPoweradapter_Length)], false);

        public const ushort ExternalRfAntennaVoltageStartMv = 0x12E;
        public const ushort ExternalRfAntennaVoltageStartMv_Length = 2;
        /// <summary>
        /// Antennenspannung für Start externer RF-Kommunikation [mV]
        /// </summary>
        /// <returns>The raw value of ExternalRfAntennaVoltageStartMv</returns>
        public static ushort GetExternalRfAntennaVoltageStartMvFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(ExternalRfAntennaVoltageStartMv - dataStartsAt) .. (ExternalRfAntennaVoltageStartMv - dataStartsAt + ExternalRfAntennaVoltageStartMv_Length)], true);

        public const ushort ExternalRfAntennaTimeoutStartMs = 0x130;
        public const ushort ExternalRfAntennaTimeoutStartMs_Length = 2;
        /// <summary>
        /// Timeout bis Kommunikationsstart innerhalb der definierten Antennenspannung [ms]
        /// </summary>
        /// <returns>The raw value of ExternalRfAntennaTimeoutStartMs</returns>
        public static ushort GetExternalRfAntennaTimeoutStartMsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data[(ExternalRfAntennaTimeoutStartMs - dataStartsAt) .. (ExternalRfAntennaTimeoutStartMs - dataStartsAt + ExternalRfAntennaTimeoutStartMs_Length)], true);

        /// <summary>
        /// 0x132 is 306, and 306 + 21 = 327, the block end.
        /// </summary>
        public const ushort Reserved = 0x132;
        public const ushort Reserved_Length = 21;
        /// <summary>
        /// reserviert
        /// </summary>
        /// <returns>The raw value of Reserved</returns>
        public static Array21 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => Array21.FromSpan(data[(Reserved - dataStartsAt) .. (Reserved - dataStartsAt + Reserved_Length)]);

        /// <summary>
        /// The minimum offset
        /// </summary>
        public const ushort _EndOffset = 327;

        /// <summary>
        /// the length if this struct in bytes
        /// </summary>
        public const ushort _Length = 53;
    }
}
