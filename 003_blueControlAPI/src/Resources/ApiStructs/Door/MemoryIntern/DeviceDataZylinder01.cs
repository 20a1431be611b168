using blueControlAPI.Helper;
using static blueControlAPI.Helper.WhCommHelper;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;

namespace blueControlAPI.Resources.ApiStructs.Door.MemoryIntern
{
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class DeviceDataZylinder01
    {
        internal static class HardwareInfos
        {
            #region Consts
            public const ushort _StartOffset = 0;

            // LengthA
            public const ushort LengthA = 0;
            public const ushort LengthA_Length = 1;

            // LengthB
            public const ushort LengthB = 1;
            public const ushort LengthB_Length = 1;

            // Color
            public const ushort Color = 2;
            public const ushort Color_Length = 2;

            // ElectronicsInfos
            public const ushort ElectronicsInfos = 4;
            public const ushort ElectronicsInfos_Length = 32;

            // MagnetInfos
            public const ushort MagnetInfos = 36;
            public const ushort MagnetInfos_Length = 32;

            // BatteryCaseInfos
            public const ushort BatteryCaseInfos = 68;
            public const ushort BatteryCaseInfos_Length = 32;

            // AntennaInfos
            public const ushort AntennaInfos = 100;
            public const ushort AntennaInfos_Length = 32;

            // Reserved
            public const ushort Reserved = 132;
            public const ushort Reserved_Length = 32;

            public const ushort _EndOffset = 164; // Points to the first stop MemberoffSet outside this struct
            public const ushort _Length = 164;  // The length of this part
            #endregion

            #region Access Levels

            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [];
            #endregion
            #region Getter
            public static byte GetLengthAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0) => StructHelper.ReadAsLittleEndian<byte>(data.Slice(0 - dataStartsAt, 1), true);

            public static byte GetLengthBFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0) => StructHelper.ReadAsLittleEndian<byte>(data.Slice(1 - dataStartsAt, 1), true);

            public static Array2 GetColorFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0) => Array2.FromSpan(data.Slice(2 - dataStartsAt, 2));

            public static Array32 GetElectronicsInfosFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0) => Array32.FromSpan(data.Slice(4 - dataStartsAt, 32));

            public static Array32 GetMagnetInfosFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0) => Array32.FromSpan(data.Slice(36 - dataStartsAt, 32));

            public static Array32 GetBatteryCaseInfosFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0) => Array32.FromSpan(data.Slice(68 - dataStartsAt, 32));

            public static Array32 GetAntennaInfosFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0) => Array32.FromSpan(data.Slice(100 - dataStartsAt, 32));

            public static Array32 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0) => Array32.FromSpan(data.Slice(132 - dataStartsAt, 32));
            #endregion
        }
        internal static class ActuatorConfig
        {
            #region Consts
            public const ushort _StartOffset = 164;

            // TargetVoltage
            public const ushort TargetVoltage = 164;
            public const ushort TargetVoltage_Length = 2;

            // InductancePressed
            public const ushort InductancePressed = 166;
            public const ushort InductancePressed_Length = 2;

            // InductanceReleased
            public const ushort InductanceReleased = 168;
            public const ushort InductanceReleased_Length = 2;

            // ReleaseVoltage
            public const ushort ReleaseVoltage = 170;
            public const ushort ReleaseVoltage_Length = 2;

            // MaxReleaseTime
            public const ushort MaxReleaseTime = 172;
            public const ushort MaxReleaseTime_Length = 2;

            // DiagnosticsConfiguration
            public const ushort DiagnosticsConfiguration = 174;
            public const ushort DiagnosticsConfiguration_Length = 1;

            // Reserved
            public const ushort Reserved = 175;
            public const ushort Reserved_Length = 31;

            public const ushort _EndOffset = 206; // Points to the first stop MemberoffSet outside this struct
            public const ushort _Length = 42;   // The length of this part
            #endregion

            #region Access Levels

            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [];
            #endregion
            #region Getter
            public static ushort GetTargetVoltageFrom(ReadOnlySpan<byte> data, int dataStartsAt = 164) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(164 - dataStartsAt, 2), true);

            public static ushort GetInductancePressedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 164) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(166 - dataStartsAt, 2), true);

            public static ushort GetInductanceReleasedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 164) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(168 - dataStartsAt, 2), true);

            public static ushort GetReleaseVoltageFrom(ReadOnlySpan<byte> data, int dataStartsAt = 164) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(170 - dataStartsAt, 2), true);

            public static ushort GetMaxReleaseTimeFrom(ReadOnlySpan<byte> data, int dataStartsAt = 164) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(172 - dataStartsAt, 2), true);

            public static byte GetDiagnosticsConfigurationFrom(ReadOnlySpan<byte> data, int dataStartsAt = 164) => StructHelper.ReadAsLittleEndian<byte>(data.Slice(174 - dataStartsAt, 1), true);

            public static Array31 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 164) => Array31.FromSpan(data.Slice(175 - dataStartsAt, 31));
            #endregion
        }
        internal static class BatteryConfig
        {
            #region Consts
            public const ushort _StartOffset = 206;

            // BatteryTypeId
            public const ushort BatteryTypeId = 206;
            public const ushort BatteryTypeId_Length = 1;

            // NominalVoltageMV
            public const ushort NominalVoltageMV = 207;
            public const ushort NominalVoltageMV_Length = 2;

            // NominalCapacityMAh
            public const ushort NominalCapacityMAh = 209;
            public const ushort NominalCapacityMAh_Length = 2;

            // LifeCycleInMonths
            public const ushort LifeCycleInMonths = 211;
            public const ushort LifeCycleInMonths_Length = 2;

            // UsableCapacityinPercent
            public const ushort UsableCapacityinPercent = 213;
            public const ushort UsableCapacityinPercent_Length = 2;

            // PowerConsumptionSelfDischargePerDayMAs
            public const ushort PowerConsumptionSelfDischargePerDayMAs = 215;
            public const ushort PowerConsumptionSelfDischargePerDayMAs_Length = 2;

            // PowerConsumptionDoorComponentPerDayMAs
            public const ushort PowerConsumptionDoorComponentPerDayMAs = 217;
            public const ushort PowerConsumptionDoorComponentPerDayMAs_Length = 2;

            // PowerConsumptionRadioModulePerDayMAs
            public const ushort PowerConsumptionRadioModulePerDayMAs = 219;
            public const ushort PowerConsumptionRadioModulePerDayMAs_Length = 2;

            // PowerConsumptionDoorStateperDayMAs
            public const ushort PowerConsumptionDoorStateperDayMAs = 221;
            public const ushort PowerConsumptionDoorStateperDayMAs_Length = 2;

            // AverageCurrentConsumptionStartupUA
            public const ushort AverageCurrentConsumptionStartupUA = 223;
            public const ushort AverageCurrentConsumptionStartupUA_Length = 2;

            // AverageCurrentConsumptionExternalRfUA
            public const ushort AverageCurrentConsumptionExternalRfUA = 225;
            public const ushort AverageCurrentConsumptionExternalRfUA_Length = 2;

            // AverageCurrentConsumptionInternalRfUA
            public const ushort AverageCurrentConsumptionInternalRfUA = 227;
            public const ushort AverageCurrentConsumptionInternalRfUA_Length = 2;

            // AverageCurrentConsumptionSioUA
            public const ushort AverageCurrentConsumptionSioUA = 229;
            public const ushort AverageCurrentConsumptionSioUA_Length = 2;

            // AverageCurrentConsumptionStandbyWithActuatorUA
            public const ushort AverageCurrentConsumptionStandbyWithActuatorUA = 231;
            public const ushort AverageCurrentConsumptionStandbyWithActuatorUA_Length = 2;

            // Reserve_1
            public const ushort Reserve_1 = 233;
            public const ushort Reserve_1_Length = 2;

            // AverageCurrentConsumptionRadioModuleUA
            public const ushort AverageCurrentConsumptionRadioModuleUA = 235;
            public const ushort AverageCurrentConsumptionRadioModuleUA_Length = 2;

            // AverageCurrentConsumptionDoorStateUA
            public const ushort AverageCurrentConsumptionDoorStateUA = 237;
            public const ushort AverageCurrentConsumptionDoorStateUA_Length = 2;

            // BadBatteryInternalResistanceOhm
            public const ushort BadBatteryInternalResistanceOhm = 239;
            public const ushort BadBatteryInternalResistanceOhm_Length = 2;

            // MaxNumberOfInternalResistanceOverruns
            public const ushort MaxNumberOfInternalResistanceOverruns = 241;
            public const ushort MaxNumberOfInternalResistanceOverruns_Length = 1;

            // BatteryType
            public const ushort BatteryType = 242;
            public const ushort BatteryType_Length = 16;

            // Reserved
            public const ushort Reserved = 258;
            public const ushort Reserved_Length = 14;

            // TableVersion
            public const ushort TableVersion = 272;
            public const ushort TableVersion_Length = 2;

            public const ushort _EndOffset = 274; // Points to the first stop MemberoffSet outside this struct
            public const ushort _Length = 68;   // The length of this part
            #endregion

            #region Access Levels

            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [];
            #endregion
            #region Getter
            public static byte GetBatteryTypeIdFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => StructHelper.ReadAsLittleEndian<byte>(data.Slice(206 - dataStartsAt, 1), true);

            public static ushort GetNominalVoltageMVFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(207 - dataStartsAt, 2), true);

            public static ushort GetNominalCapacityMAhFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(209 - dataStartsAt, 2), true);

            public static ushort GetLifeCycleInMonthsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(211 - dataStartsAt, 2), true);

            public static ushort GetUsableCapacityinPercentFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(213 - dataStartsAt, 2), true);

            public static ushort GetPowerConsumptionSelfDischargePerDayMAsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(215 - dataStartsAt, 2), true);

            public static ushort GetPowerConsumptionDoorComponentPerDayMAsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(217 - dataStartsAt, 2), true);

            public static ushort GetPowerConsumptionRadioModulePerDayMAsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(219 - dataStartsAt, 2), true);

            public static ushort GetPowerConsumptionDoorStateperDayMAsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(221 - dataStartsAt, 2), true);

            public static ushort GetAverageCurrentConsumptionStartupUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(223 - dataStartsAt, 2), true);

            public static ushort GetAverageCurrentConsumptionExternalRfUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(225 - dataStartsAt, 2), true);

            public static ushort GetAverageCurrentConsumptionInternalRfUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(227 - dataStartsAt, 2), true);

            public static ushort GetAverageCurrentConsumptionSioUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(229 - dataStartsAt, 2), true);

            public static ushort GetAverageCurrentConsumptionStandbyWithActuatorUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(231 - dataStartsAt, 2), true);

            public static ushort GetReserve_1From(ReadOnlySpan<byte> data, int dataStartsAt = 206) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(233 - dataStartsAt, 2), true);

            public static ushort GetAverageCurrentConsumptionRadioModuleUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(235 - dataStartsAt, 2), true);

            public static ushort GetAverageCurrentConsumptionDoorStateUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(237 - dataStartsAt, 2), true);

            public static ushort GetBadBatteryInternalResistanceOhmFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(239 - dataStartsAt, 2), true);

            public static byte GetMaxNumberOfInternalResistanceOverrunsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => StructHelper.ReadAsLittleEndian<byte>(data.Slice(241 - dataStartsAt, 1), true);

            public static Array16 GetBatteryTypeFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => Array16.FromSpan(data.Slice(242 - dataStartsAt, 16));

            public static Array14 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => Array14.FromSpan(data.Slice(258 - dataStartsAt, 14));

            public static ushort GetTableVersionFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(272 - dataStartsAt, 2), true);
            #endregion
        }
        internal static class RFConfig
        {
            #region Consts
            public const ushort _StartOffset = 274;

            // AlwaysSearchBothAntennas
            public const ushort AlwaysSearchBothAntennas = 274;
            public const ushort AlwaysSearchBothAntennas_Length = 1;

            // WaitRfOn
            public const ushort WaitRfOn = 275;
            public const ushort WaitRfOn_Length = 1;

            // TryCntGetTransp
            public const ushort TryCntGetTransp = 276;
            public const ushort TryCntGetTransp_Length = 1;

            // SearchOrderOfAntennas
            public const ushort SearchOrderOfAntennas = 277;
            public const ushort SearchOrderOfAntennas_Length = 1;

            // DacValueVCapSide1
            public const ushort DacValueVCapSide1 = 278;
            public const ushort DacValueVCapSide1_Length = 2;

            // AntennaVoltageWithoutTransponderSide1
            public const ushort AntennaVoltageWithoutTransponderSide1 = 280;
            public const ushort AntennaVoltageWithoutTransponderSide1_Length = 2;

            // AntennaVoltageWithTransponderSide1
            public const ushort AntennaVoltageWithTransponderSide1 = 282;
            public const ushort AntennaVoltageWithTransponderSide1_Length = 2;

            // DacValueVCapSide2
            public const ushort DacValueVCapSide2 = 284;
            public const ushort DacValueVCapSide2_Length = 2;

            // AntennaVoltageWithoutTransponderSide2
            public const ushort AntennaVoltageWithoutTransponderSide2 = 286;
            public const ushort AntennaVoltageWithoutTransponderSide2_Length = 2;

            // AntennaVoltageWithTransponderSide2
            public const ushort AntennaVoltageWithTransponderSide2 = 288;
            public const ushort AntennaVoltageWithTransponderSide2_Length = 2;

            // DACReferenceValueComparator
            public const ushort DACReferenceValueComparator = 290;
            public const ushort DACReferenceValueComparator_Length = 2;

            // CommunicationTime
            public const ushort CommunicationTime = 292;
            public const ushort CommunicationTime_Length = 2;

            // TxDelayMs
            public const ushort TxDelayMs = 294;
            public const ushort TxDelayMs_Length = 1;

            // DACOffsetValueComparator
            public const ushort DACOffsetValueComparator = 295;
            public const ushort DACOffsetValueComparator_Length = 2;

            // UseHighRfDriverVoltage
            public const ushort UseHighRfDriverVoltage = 297;
            public const ushort UseHighRfDriverVoltage_Length = 1;

            // DacValueVCapPoweradapter
            public const ushort DacValueVCapPoweradapter = 298;
            public const ushort DacValueVCapPoweradapter_Length = 2;

            // DACOffsetValueComparatorPoweradapter
            public const ushort DACOffsetValueComparatorPoweradapter = 300;
            public const ushort DACOffsetValueComparatorPoweradapter_Length = 2;

            // ExternalRfAntennaVoltageStartMv
            public const ushort ExternalRfAntennaVoltageStartMv = 302;
            public const ushort ExternalRfAntennaVoltageStartMv_Length = 2;

            // ExternalRfAntennaTimeoutStartMs
            public const ushort ExternalRfAntennaTimeoutStartMs = 304;
            public const ushort ExternalRfAntennaTimeoutStartMs_Length = 2;

            // Reserved
            public const ushort Reserved = 306;
            public const ushort Reserved_Length = 21;

            public const ushort _EndOffset = 327; // Points to the first stop MemberoffSet outside this struct
            public const ushort _Length = 53;   // The length of this part
            #endregion

            #region Access Levels

            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [];
            #endregion
            #region Getter
            public static byte GetAlwaysSearchBothAntennasFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => StructHelper.ReadAsLittleEndian<byte>(data.Slice(274 - dataStartsAt, 1), true);

            public static byte GetWaitRfOnFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => StructHelper.ReadAsLittleEndian<byte>(data.Slice(275 - dataStartsAt, 1), true);

            public static byte GetTryCntGetTranspFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => StructHelper.ReadAsLittleEndian<byte>(data.Slice(276 - dataStartsAt, 1), true);

            public static byte GetSearchOrderOfAntennasFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => StructHelper.ReadAsLittleEndian<byte>(data.Slice(277 - dataStartsAt, 1), true);

            public static ushort GetDacValueVCapSide1From(ReadOnlySpan<byte> data, int dataStartsAt = 274) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(278 - dataStartsAt, 2), true);

            public static ushort GetAntennaVoltageWithoutTransponderSide1From(ReadOnlySpan<byte> data, int dataStartsAt = 274) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(280 - dataStartsAt, 2), true);

            public static ushort GetAntennaVoltageWithTransponderSide1From(ReadOnlySpan<byte> data, int dataStartsAt = 274) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(282 - dataStartsAt, 2), true);

            public static ushort GetDacValueVCapSide2From(ReadOnlySpan<byte> data, int dataStartsAt = 274) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(284 - dataStartsAt, 2), true);

            public static ushort GetAntennaVoltageWithoutTransponderSide2From(ReadOnlySpan<byte> data, int dataStartsAt = 274) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(286 - dataStartsAt, 2), true);

            public static ushort GetAntennaVoltageWithTransponderSide2From(ReadOnlySpan<byte> data, int dataStartsAt = 274) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(288 - dataStartsAt, 2), true);

            public static ushort GetDACReferenceValueComparatorFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(290 - dataStartsAt, 2), true);

            public static ushort GetCommunicationTimeFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(292 - dataStartsAt, 2), true);

            public static byte GetTxDelayMsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => StructHelper.ReadAsLittleEndian<byte>(data.Slice(294 - dataStartsAt, 1), true);

            public static short GetDACOffsetValueComparatorFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => StructHelper.ReadAsLittleEndian<short>(data.Slice(295 - dataStartsAt, 2), false);

            public static byte GetUseHighRfDriverVoltageFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => StructHelper.ReadAsLittleEndian<byte>(data.Slice(297 - dataStartsAt, 1), true);

            public static ushort GetDacValueVCapPoweradapterFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(298 - dataStartsAt, 2), true);

            public static short GetDACOffsetValueComparatorPoweradapterFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => StructHelper.ReadAsLittleEndian<short>(data.Slice(300 - dataStartsAt, 2), false);

            public static ushort GetExternalRfAntennaVoltageStartMvFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(302 - dataStartsAt, 2), true);

            public static ushort GetExternalRfAntennaTimeoutStartMsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(304 - dataStartsAt, 2), true);

            public static Array21 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => Array21.FromSpan(data.Slice(306 - dataStartsAt, 21));
            #endregion
        }
        internal static class RTCConfig
        {
            #region Consts
            public const ushort _StartOffset = 327;

            // InterruptTime
            public const ushort InterruptTime = 327;
            public const ushort InterruptTime_Length = 2;

            // Reserved
            public const ushort Reserved = 329;
            public const ushort Reserved_Length = 34;

            public const ushort _EndOffset = 363; // Points to the first stop MemberoffSet outside this struct
            public const ushort _Length = 36;   // The length of this part
            #endregion

            #region Access Levels

            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [];
            #endregion
            #region Getter
            public static ushort GetInterruptTimeFrom(ReadOnlySpan<byte> data, int dataStartsAt = 327) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(327 - dataStartsAt, 2), true);

            public static Array34 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 327) => Array34.FromSpan(data.Slice(329 - dataStartsAt, 34));
            #endregion
        }
        internal static class SIOConfig
        {
            #region Consts
            public const ushort _StartOffset = 363;

            // InterfaceUsage
            public const ushort InterfaceUsage = 363;
            public const ushort InterfaceUsage_Length = 1;

            // BaudRate
            public const ushort BaudRate = 364;
            public const ushort BaudRate_Length = 3;

            // Reserved
            public const ushort Reserved = 367;
            public const ushort Reserved_Length = 8;

            public const ushort _EndOffset = 375; // Points to the first stop MemberoffSet outside this struct
            public const ushort _Length = 12;   // The length of this part
            #endregion

            #region Access Levels

            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [];
            #endregion
            #region Getter
            public static byte GetInterfaceUsageFrom(ReadOnlySpan<byte> data, int dataStartsAt = 363) => StructHelper.ReadAsLittleEndian<byte>(data.Slice(363 - dataStartsAt, 1), true);

            public static CytaZa GetBaudRateFrom(ReadOnlySpan<byte> data, int dataStartsAt = 363) => CytaZa.FromSpan(data.Slice(364 - dataStartsAt, 3));

            public static Array8 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 363) => Array8.FromSpan(data.Slice(367 - dataStartsAt, 8));
            #endregion
        }
        internal static class PowerConfig
        {
            #region Consts
            public const ushort _StartOffset = 375;

            // VBatMin
            public const ushort VBatMin = 375;
            public const ushort VBatMin_Length = 2;

            // BatteryWarnLevelConfig
            public const ushort BatteryWarnLevelConfig = 377;
            public const ushort BatteryWarnLevelConfig_Length = 1;

            // Reserved
            public const ushort Reserved = 378;
            public const ushort Reserved_Length = 29;

            public const ushort _EndOffset = 407; // Points to the first stop MemberoffSet outside this struct
            public const ushort _Length = 32;   // The length of this part
            #endregion

            #region Access Levels

            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [];
            #endregion
            #region Getter
            public static ushort GetVBatMinFrom(ReadOnlySpan<byte> data, int dataStartsAt = 375) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(375 - dataStartsAt, 2), true);

            public static byte GetBatteryWarnLevelConfigFrom(ReadOnlySpan<byte> data, int dataStartsAt = 375) => StructHelper.ReadAsLittleEndian<byte>(data.Slice(377 - dataStartsAt, 1), true);

            public static Array29 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 375) => Array29.FromSpan(data.Slice(378 - dataStartsAt, 29));
            #endregion
        }
        internal static class TransponderTestConfig
        {
            #region Consts
            public const ushort _StartOffset = 407;

            // AccessCounterDiff
            public const ushort AccessCounterDiff = 407;
            public const ushort AccessCounterDiff_Length = 2;

            // ZeitDiff
            public const ushort ZeitDiff = 409;
            public const ushort ZeitDiff_Length = 2;

            // Voltage1Diff
            public const ushort Voltage1Diff = 411;
            public const ushort Voltage1Diff_Length = 2;

            // TemperaturDiff
            public const ushort TemperaturDiff = 413;
            public const ushort TemperaturDiff_Length = 1;

            // Reserved
            public const ushort Reserved = 414;
            public const ushort Reserved_Length = 17;

            public const ushort _EndOffset = 431; // Points to the first stop MemberoffSet outside this struct
            public const ushort _Length = 24;   // The length of this part
            #endregion

            #region Access Levels

            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [];
            #endregion
            #region Getter
            public static ushort GetAccessCounterDiffFrom(ReadOnlySpan<byte> data, int dataStartsAt = 407) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(407 - dataStartsAt, 2), true);

            public static ushort GetZeitDiffFrom(ReadOnlySpan<byte> data, int dataStartsAt = 407) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(409 - dataStartsAt, 2), true);

            public static ushort GetVoltage1DiffFrom(ReadOnlySpan<byte> data, int dataStartsAt = 407) => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(411 - dataStartsAt, 2), true);

            public static sbyte GetTemperaturDiffFrom(ReadOnlySpan<byte> data, int dataStartsAt = 407) => StructHelper.ReadAsLittleEndian<sbyte>(data.Slice(413 - dataStartsAt, 1), false);

            public static Array17 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 407) => Array17.FromSpan(data.Slice(414 - dataStartsAt, 17));
            #endregion
        }
        internal static class Reserved
        {
            #region Consts
            public const ushort _StartOffset = 431;

            // Reserved_
            public const ushort Reserved_ = 431;
            public const ushort Reserved__Length = 81;

            public const ushort _EndOffset = 512; // Points to the first stop MemberoffSet outside this struct
            public const ushort _Length = 81;   // The length of this part
            #endregion

            #region Access Levels

            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [];
            public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [];
            #endregion
            #region Getter
            public static Array81 GetReserved_From(ReadOnlySpan<byte> data, int dataStartsAt = 431) => Array81.FromSpan(data.Slice(431 - dataStartsAt, 81));
            #endregion
        }
    }
}
