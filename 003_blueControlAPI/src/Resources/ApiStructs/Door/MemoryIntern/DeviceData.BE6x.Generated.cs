#nullable enable annotations
using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using blueControlAPI.Resources.ApiStructs.Door.Types;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Helper;
using System.Collections.Immutable;

namespace blueControlAPI.Resources.ApiStructs.Door.MemoryIntern;

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal static class DeviceDataBE6x
{
    internal static class HardwareInfos
    {
        public const ushort _StartOffset = 0;
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [AccessLevel.FertigungsAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [AccessLevel.FertigungsAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [AccessLevel.RohlingAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [AccessLevel.RohlingAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [AccessLevel.KundenAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [AccessLevel.KundenAnlage];
        /// <summary>
        /// 
        ///  DataType:  Array32  StartOffset: 0x0000  Length: 0x20
        /// </summary>
        public const ushort ElectronicsInfos = 0;
        public const ushort ElectronicsInfos_Length = 32;
        /// <summary>
        /// 
        ///  DataType:  uint8  StartOffset: 0x0020  Length: 0x01
        /// </summary>
        public const ushort InstallationSide = 32;
        public const ushort InstallationSide_Length = 1;
        /// <summary>
        /// 
        ///  DataType:  uint32  StartOffset: 0x0021  Length: 0x04
        /// </summary>
        public const ushort LanbenexOtherKnob = 33;
        public const ushort LanbenexOtherKnob_Length = 4;
        /// <summary>
        /// 
        ///  DataType:  Array127  StartOffset: 0x0025  Length: 0x7F
        /// </summary>
        public const ushort Reserve = 37;
        public const ushort Reserve_Length = 127;
        public const ushort _EndOffset = 164;
        public const ushort _Length = 164;
        public static Array32 GetElectronicsInfosFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0)
            => Array32.FromSpan(data.Slice(ElectronicsInfos - dataStartsAt, ElectronicsInfos_Length));
        public static byte GetInstallationSideFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0)
            => StructHelper.ReadAsLittleEndian<byte>(data.Slice(InstallationSide - dataStartsAt, InstallationSide_Length), true);
        public static uint GetLanbenexOtherKnobFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0)
            => StructHelper.ReadAsLittleEndian<uint>(data.Slice(LanbenexOtherKnob - dataStartsAt, LanbenexOtherKnob_Length), true);
        public static Array127 GetReserveFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0)
            => Array127.FromSpan(data.Slice(Reserve - dataStartsAt, Reserve_Length));
    }

    internal static class ActuatorConfig
    {
        public const ushort _StartOffset = 164;
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [AccessLevel.FertigungsAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [AccessLevel.FertigungsAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [AccessLevel.RohlingAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [AccessLevel.RohlingAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [AccessLevel.KundenAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [AccessLevel.KundenAnlage];
        /// <summary>
        /// 
        ///  DataType:  uint8  StartOffset: 0x00A4  Length: 0x01
        /// </summary>
        public const ushort RotationTimeMs = 164;
        public const ushort RotationTimeMs_Length = 1;
        /// <summary>
        /// 
        ///  DataType:  uint8  StartOffset: 0x00A5  Length: 0x01
        /// </summary>
        public const ushort MotorCurrentEvaluationActive = 165;
        public const ushort MotorCurrentEvaluationActive_Length = 1;
        /// <summary>
        /// 
        ///  DataType:  Array40  StartOffset: 0x00A6  Length: 0x28
        /// </summary>
        public const ushort Reserved = 166;
        public const ushort Reserved_Length = 40;
        public const ushort _EndOffset = 206;
        public const ushort _Length = 42;
        public static byte GetRotationTimeMsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 164)
            => StructHelper.ReadAsLittleEndian<byte>(data.Slice(RotationTimeMs - dataStartsAt, RotationTimeMs_Length), true);
        public static byte GetMotorCurrentEvaluationActiveFrom(ReadOnlySpan<byte> data, int dataStartsAt = 164)
            => StructHelper.ReadAsLittleEndian<byte>(data.Slice(MotorCurrentEvaluationActive - dataStartsAt, MotorCurrentEvaluationActive_Length), true);
        public static Array40 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 164)
            => Array40.FromSpan(data.Slice(Reserved - dataStartsAt, Reserved_Length));
    }

    internal static class BatteryConfig
    {
        public const ushort _StartOffset = 206;
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [AccessLevel.FertigungsAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [AccessLevel.FertigungsAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [AccessLevel.RohlingAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [AccessLevel.RohlingAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [AccessLevel.KundenAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [AccessLevel.KundenAnlage];
        /// <summary>
        /// 
        ///  DataType:  uint8  StartOffset: 0x00CE  Length: 0x01
        /// </summary>
        public const ushort BatteryTypeId = 206;
        public const ushort BatteryTypeId_Length = 1;
        /// <summary>
        /// 
        ///  DataType:  uint16  StartOffset: 0x00CF  Length: 0x02
        /// </summary>
        public const ushort NominalVoltageMV = 207;
        public const ushort NominalVoltageMV_Length = 2;
        /// <summary>
        /// 
        ///  DataType:  uint16  StartOffset: 0x00D1  Length: 0x02
        /// </summary>
        public const ushort NominalCapacityMAh = 209;
        public const ushort NominalCapacityMAh_Length = 2;
        /// <summary>
        /// 
        ///  DataType:  uint16  StartOffset: 0x00D3  Length: 0x02
        /// </summary>
        public const ushort LifeCycleInMonths = 211;
        public const ushort LifeCycleInMonths_Length = 2;
        /// <summary>
        /// 
        ///  DataType:  uint16  StartOffset: 0x00D5  Length: 0x02
        /// </summary>
        public const ushort UsableCapacityinPercent = 213;
        public const ushort UsableCapacityinPercent_Length = 2;
        /// <summary>
        /// 
        ///  DataType:  uint16  StartOffset: 0x00D7  Length: 0x02
        /// </summary>
        public const ushort PowerConsumptionSelfDischargePerDayMAs = 215;
        public const ushort PowerConsumptionSelfDischargePerDayMAs_Length = 2;
        /// <summary>
        /// 
        ///  DataType:  uint16  StartOffset: 0x00D9  Length: 0x02
        /// </summary>
        public const ushort PowerConsumptionDoorComponentPerDayMAs = 217;
        public const ushort PowerConsumptionDoorComponentPerDayMAs_Length = 2;
        /// <summary>
        /// 
        ///  DataType:  uint16  StartOffset: 0x00DB  Length: 0x02
        /// </summary>
        public const ushort PowerConsumptionRadioModulePerDayMAs = 219;
        public const ushort PowerConsumptionRadioModulePerDayMAs_Length = 2;
        /// <summary>
        /// 
        ///  DataType:  uint16  StartOffset: 0x00DD  Length: 0x02
        /// </summary>
        public const ushort PowerConsumptionDoorStatePerDayMAs = 221;
        public const ushort PowerConsumptionDoorStatePerDayMAs_Length = 2;
        /// <summary>
        /// 
        ///  DataType:  uint16  StartOffset: 0x00DF  Length: 0x02
        /// </summary>
        public const ushort AverageCurrentConsumptionStartupUA = 223;
        public const ushort AverageCurrentConsumptionStartupUA_Length = 2;
        /// <summary>
        /// 
        ///  DataType:  uint32  StartOffset: 0x00E1  Length: 0x04
        /// </summary>
        public const ushort AverageCurrentConsumptionInternalRfUA = 225;
        public const ushort AverageCurrentConsumptionInternalRfUA_Length = 4;
        /// <summary>
        /// 
        ///  DataType:  uint16  StartOffset: 0x00E5  Length: 0x02
        /// </summary>
        public const ushort AverageCurrentConsumptionSioUA = 229;
        public const ushort AverageCurrentConsumptionSioUA_Length = 2;
        /// <summary>
        /// 
        ///  DataType:  uint16  StartOffset: 0x00E7  Length: 0x02
        /// </summary>
        public const ushort AverageCurrentConsumptionStandbyWithActuatorUA = 231;
        public const ushort AverageCurrentConsumptionStandbyWithActuatorUA_Length = 2;
        /// <summary>
        /// 
        ///  DataType:  uint8  StartOffset: 0x00E9  Length: 0x01
        /// </summary>
        public const ushort AverageCurrentConsumptionLedGreenMA = 233;
        public const ushort AverageCurrentConsumptionLedGreenMA_Length = 1;
        /// <summary>
        /// 
        ///  DataType:  uint8  StartOffset: 0x00EA  Length: 0x01
        /// </summary>
        public const ushort AverageCurrentConsumptionLedRedMA = 234;
        public const ushort AverageCurrentConsumptionLedRedMA_Length = 1;
        /// <summary>
        /// 
        ///  DataType:  uint16  StartOffset: 0x00EB  Length: 0x02
        /// </summary>
        public const ushort AverageCurrentConsumptionRadioModuleUA = 235;
        public const ushort AverageCurrentConsumptionRadioModuleUA_Length = 2;
        /// <summary>
        /// 
        ///  DataType:  uint16  StartOffset: 0x00ED  Length: 0x02
        /// </summary>
        public const ushort AverageCurrentConsumptionDoorStateUA = 237;
        public const ushort AverageCurrentConsumptionDoorStateUA_Length = 2;
        /// <summary>
        /// 
        ///  DataType:  uint16  StartOffset: 0x00EF  Length: 0x02
        /// </summary>
        public const ushort BadBatteryInternalResistanceMOhm = 239;
        public const ushort BadBatteryInternalResistanceMOhm_Length = 2;
        /// <summary>
        /// 
        ///  DataType:  uint8  StartOffset: 0x00F1  Length: 0x01
        /// </summary>
        public const ushort MaxNumberOfInternalResistanceOverruns = 241;
        public const ushort MaxNumberOfInternalResistanceOverruns_Length = 1;
        /// <summary>
        /// 
        ///  DataType:  uint16  StartOffset: 0x00F2  Length: 0x02
        /// </summary>
        public const ushort VoltageThresholdEmptymV = 242;
        public const ushort VoltageThresholdEmptymV_Length = 2;
        /// <summary>
        /// 
        ///  DataType:  uint16  StartOffset: 0x00F4  Length: 0x02
        /// </summary>
        public const ushort VoltageThresholdBackToGoodmV = 244;
        public const ushort VoltageThresholdBackToGoodmV_Length = 2;
        /// <summary>
        /// 
        ///  DataType:  uint16  StartOffset: 0x00F6  Length: 0x02
        /// </summary>
        public const ushort MaxCounterBatteryGood = 246;
        public const ushort MaxCounterBatteryGood_Length = 2;
        /// <summary>
        /// 
        ///  DataType:  uint8  StartOffset: 0x00F8  Length: 0x01
        /// </summary>
        public const ushort AverageCurrentConsumptionLedYellowMA = 248;
        public const ushort AverageCurrentConsumptionLedYellowMA_Length = 1;
        /// <summary>
        /// 
        ///  DataType:  Array16  StartOffset: 0x00F9  Length: 0x10
        /// </summary>
        public const ushort BatteryType = 249;
        public const ushort BatteryType_Length = 16;
        /// <summary>
        /// 
        ///  DataType:  uint16  StartOffset: 0x0109  Length: 0x02
        /// </summary>
        public const ushort AverageCurrentConsumptionBasicCurrentUA = 265;
        public const ushort AverageCurrentConsumptionBasicCurrentUA_Length = 2;
        /// <summary>
        /// 
        ///  DataType:  uint16  StartOffset: 0x010B  Length: 0x02
        /// </summary>
        public const ushort PowerConsumptionDoorComponentWithActiveAutoDfgPerDayMAs = 267;
        public const ushort PowerConsumptionDoorComponentWithActiveAutoDfgPerDayMAs_Length = 2;
        /// <summary>
        /// 
        ///  DataType:  Array3  StartOffset: 0x010D  Length: 0x03
        /// </summary>
        public const ushort Reserved = 269;
        public const ushort Reserved_Length = 3;
        /// <summary>
        /// 
        ///  DataType:  uint16  StartOffset: 0x0110  Length: 0x02
        /// </summary>
        public const ushort TableVersion = 272;
        public const ushort TableVersion_Length = 2;
        public const ushort _EndOffset = 274;
        public const ushort _Length = 68;
        public static byte GetBatteryTypeIdFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
            => StructHelper.ReadAsLittleEndian<byte>(data.Slice(BatteryTypeId - dataStartsAt, BatteryTypeId_Length), true);
        public static ushort GetNominalVoltageMVFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
            => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(NominalVoltageMV - dataStartsAt, NominalVoltageMV_Length), true);
        public static ushort GetNominalCapacityMAhFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
            => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(NominalCapacityMAh - dataStartsAt, NominalCapacityMAh_Length), true);
        public static ushort GetLifeCycleInMonthsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
            => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(LifeCycleInMonths - dataStartsAt, LifeCycleInMonths_Length), true);
        public static ushort GetUsableCapacityinPercentFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
            => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(UsableCapacityinPercent - dataStartsAt, UsableCapacityinPercent_Length), true);
        public static ushort GetPowerConsumptionSelfDischargePerDayMAsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
            => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(PowerConsumptionSelfDischargePerDayMAs - dataStartsAt, PowerConsumptionSelfDischargePerDayMAs_Length), true);
        public static ushort GetPowerConsumptionDoorComponentPerDayMAsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
            => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(PowerConsumptionDoorComponentPerDayMAs - dataStartsAt, PowerConsumptionDoorComponentPerDayMAs_Length), true);
        public static ushort GetPowerConsumptionRadioModulePerDayMAsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
            => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(PowerConsumptionRadioModulePerDayMAs - dataStartsAt, PowerConsumptionRadioModulePerDayMAs_Length), true);
        public static ushort GetPowerConsumptionDoorStatePerDayMAsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
            => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(PowerConsumptionDoorStatePerDayMAs - dataStartsAt, PowerConsumptionDoorStatePerDayMAs_Length), true);
        public static ushort GetAverageCurrentConsumptionStartupUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
            => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(AverageCurrentConsumptionStartupUA - dataStartsAt, AverageCurrentConsumptionStartupUA_Length), true);
        public static uint GetAverageCurrentConsumptionInternalRfUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
            => StructHelper.ReadAsLittleEndian<uint>(data.Slice(AverageCurrentConsumptionInternalRfUA - dataStartsAt, AverageCurrentConsumptionInternalRfUA_Length), true);
        public static ushort GetAverageCurrentConsumptionSioUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
            => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(AverageCurrentConsumptionSioUA - dataStartsAt, AverageCurrentConsumptionSioUA_Length), true);
        public static ushort GetAverageCurrentConsumptionStandbyWithActuatorUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
            => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(AverageCurrentConsumptionStandbyWithActuatorUA - dataStartsAt, AverageCurrentConsumptionStandbyWithActuatorUA_Length), true);
        public static byte GetAverageCurrentConsumptionLedGreenMAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
            => StructHelper.ReadAsLittleEndian<byte>(data.Slice(AverageCurrentConsumptionLedGreenMA - dataStartsAt, AverageCurrentConsumptionLedGreenMA_Length), true);
        public static byte GetAverageCurrentConsumptionLedRedMAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
            => StructHelper.ReadAsLittleEndian<byte>(data.Slice(AverageCurrentConsumptionLedRedMA - dataStartsAt, AverageCurrentConsumptionLedRedMA_Length), true);
        public static ushort GetAverageCurrentConsumptionRadioModuleUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
            => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(AverageCurrentConsumptionRadioModuleUA - dataStartsAt, AverageCurrentConsumptionRadioModuleUA_Length), true);
        public static ushort GetAverageCurrentConsumptionDoorStateUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
            => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(AverageCurrentConsumptionDoorStateUA - dataStartsAt, AverageCurrentConsumptionDoorStateUA_Length), true);
        public static ushort GetBadBatteryInternalResistanceMOhmFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
            => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(BadBatteryInternalResistanceMOhm - dataStartsAt, BadBatteryInternalResistanceMOhm_Length), true);
        public static byte GetMaxNumberOfInternalResistanceOverrunsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
            => StructHelper.ReadAsLittleEndian<byte>(data.Slice(MaxNumberOfInternalResistanceOverruns - dataStartsAt, MaxNumberOfInternalResistanceOverruns_Length), true);
        public static ushort GetVoltageThresholdEmptymVFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
            => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(VoltageThresholdEmptymV - dataStartsAt, VoltageThresholdEmptymV_Length), true);
        public static ushort GetVoltageThresholdBackToGoodmVFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
            => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(VoltageThresholdBackToGoodmV - dataStartsAt, VoltageThresholdBackToGoodmV_Length), true);
        public static ushort GetMaxCounterBatteryGoodFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
            => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(MaxCounterBatteryGood - dataStartsAt, MaxCounterBatteryGood_Length), true);
        public static byte GetAverageCurrentConsumptionLedYellowMAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
            => StructHelper.ReadAsLittleEndian<byte>(data.Slice(AverageCurrentConsumptionLedYellowMA - dataStartsAt, AverageCurrentConsumptionLedYellowMA_Length), true);
        public static Array16 GetBatteryTypeFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
            => Array16.FromSpan(data.Slice(BatteryType - dataStartsAt, BatteryType_Length));
        public static ushort GetAverageCurrentConsumptionBasicCurrentUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
            => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(AverageCurrentConsumptionBasicCurrentUA - dataStartsAt, AverageCurrentConsumptionBasicCurrentUA_Length), true);
        public static ushort GetPowerConsumptionDoorComponentWithActiveAutoDfgPerDayMAsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
            => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(PowerConsumptionDoorComponentWithActiveAutoDfgPerDayMAs - dataStartsAt, PowerConsumptionDoorComponentWithActiveAutoDfgPerDayMAs_Length), true);
        public static Array3 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
            => Array3.FromSpan(data.Slice(Reserved - dataStartsAt, Reserved_Length));
        public static ushort GetTableVersionFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
            => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(TableVersion - dataStartsAt, TableVersion_Length), true);
    }

    internal static class RFConfig
    {
        public const ushort _StartOffset = 274;
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [AccessLevel.FertigungsAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [AccessLevel.FertigungsAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [AccessLevel.RohlingAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [AccessLevel.RohlingAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [AccessLevel.KundenAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [AccessLevel.KundenAnlage];
        /// <summary>
        /// 
        ///  DataType:  Array8  StartOffset: 0x013F  Length: 0x08
        /// </summary>
        public const ushort Reserved = 319;
        public const ushort Reserved_Length = 8;
        public const ushort _EndOffset = 327;
        public const ushort _Length = 53;
        public static Array8 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274)
            => Array8.FromSpan(data.Slice(Reserved - dataStartsAt, Reserved_Length));

        internal static class Mfrc630Config
        {
            public const ushort _StartOffset = 274;
            /// <summary>
            /// 
            ///  DataType:  uint16  StartOffset: 0x0112  Length: 0x02
            /// </summary>
            public const ushort LpcdDetectionPulseUs = 274;
            public const ushort LpcdDetectionPulseUs_Length = 2;
            /// <summary>
            /// 
            ///  DataType:  uint16  StartOffset: 0x0114  Length: 0x02
            /// </summary>
            public const ushort LpcdPowerDownMs = 276;
            public const ushort LpcdPowerDownMs_Length = 2;
            /// <summary>
            /// 
            ///  DataType:  uint8  StartOffset: 0x0116  Length: 0x01
            /// </summary>
            public const ushort LpcdOptions = 278;
            public const ushort LpcdOptions_Length = 1;
            /// <summary>
            /// 
            ///  DataType:  uint8  StartOffset: 0x0117  Length: 0x01
            /// </summary>
            public const ushort VTuneSettings = 279;
            public const ushort VTuneSettings_Length = 1;
            /// <summary>
            /// 
            ///  DataType:  uint8  StartOffset: 0x0118  Length: 0x01
            /// </summary>
            public const ushort OverwriteDefaultRegisterValues106kBitpers = 280;
            public const ushort OverwriteDefaultRegisterValues106kBitpers_Length = 1;
            /// <summary>
            /// 
            ///  DataType:  uint8  StartOffset: 0x0119  Length: 0x01
            /// </summary>
            public const ushort DrvModeRegister106 = 281;
            public const ushort DrvModeRegister106_Length = 1;
            /// <summary>
            /// 
            ///  DataType:  uint8  StartOffset: 0x011A  Length: 0x01
            /// </summary>
            public const ushort TxAmpRegister106 = 282;
            public const ushort TxAmpRegister106_Length = 1;
            /// <summary>
            /// 
            ///  DataType:  uint8  StartOffset: 0x011B  Length: 0x01
            /// </summary>
            public const ushort TxConRegister106 = 283;
            public const ushort TxConRegister106_Length = 1;
            /// <summary>
            /// 
            ///  DataType:  uint8  StartOffset: 0x011C  Length: 0x01
            /// </summary>
            public const ushort TxIRegister106 = 284;
            public const ushort TxIRegister106_Length = 1;
            /// <summary>
            /// 
            ///  DataType:  uint8  StartOffset: 0x011D  Length: 0x01
            /// </summary>
            public const ushort TxCrcPresetRegister106 = 285;
            public const ushort TxCrcPresetRegister106_Length = 1;
            /// <summary>
            /// 
            ///  DataType:  uint8  StartOffset: 0x011E  Length: 0x01
            /// </summary>
            public const ushort RxCrcPresetRegister106 = 286;
            public const ushort RxCrcPresetRegister106_Length = 1;
            /// <summary>
            /// 
            ///  DataType:  uint8  StartOffset: 0x011F  Length: 0x01
            /// </summary>
            public const ushort TxDataNumRegister106 = 287;
            public const ushort TxDataNumRegister106_Length = 1;
            /// <summary>
            /// 
            ///  DataType:  uint8  StartOffset: 0x0120  Length: 0x01
            /// </summary>
            public const ushort TxDataModWidthRegister106 = 288;
            public const ushort TxDataModWidthRegister106_Length = 1;
            /// <summary>
            /// 
            ///  DataType:  uint8  StartOffset: 0x0121  Length: 0x01
            /// </summary>
            public const ushort TxSym10BurstLenRegister106 = 289;
            public const ushort TxSym10BurstLenRegister106_Length = 1;
            /// <summary>
            /// 
            ///  DataType:  uint8  StartOffset: 0x0122  Length: 0x01
            /// </summary>
            public const ushort TxWaitCtrlRegister106 = 290;
            public const ushort TxWaitCtrlRegister106_Length = 1;
            /// <summary>
            /// 
            ///  DataType:  uint8  StartOffset: 0x0123  Length: 0x01
            /// </summary>
            public const ushort FrameConRegister106 = 291;
            public const ushort FrameConRegister106_Length = 1;
            /// <summary>
            /// 
            ///  DataType:  uint8  StartOffset: 0x0124  Length: 0x01
            /// </summary>
            public const ushort RxCtrlRegister106 = 292;
            public const ushort RxCtrlRegister106_Length = 1;
            /// <summary>
            /// 
            ///  DataType:  uint8  StartOffset: 0x0125  Length: 0x01
            /// </summary>
            public const ushort RxThresholdRegister106 = 293;
            public const ushort RxThresholdRegister106_Length = 1;
            /// <summary>
            /// 
            ///  DataType:  uint8  StartOffset: 0x0126  Length: 0x01
            /// </summary>
            public const ushort RcvRegister106 = 294;
            public const ushort RcvRegister106_Length = 1;
            /// <summary>
            /// 
            ///  DataType:  uint8  StartOffset: 0x0127  Length: 0x01
            /// </summary>
            public const ushort RxAnaRegister106 = 295;
            public const ushort RxAnaRegister106_Length = 1;
            /// <summary>
            /// 
            ///  DataType:  uint8  StartOffset: 0x0128  Length: 0x01
            /// </summary>
            public const ushort SigoutRegister = 296;
            public const ushort SigoutRegister_Length = 1;
            /// <summary>
            /// 
            ///  DataType:  uint8  StartOffset: 0x0129  Length: 0x01
            /// </summary>
            public const ushort EnableAux = 297;
            public const ushort EnableAux_Length = 1;
            /// <summary>
            /// 
            ///  DataType:  uint8  StartOffset: 0x012A  Length: 0x01
            /// </summary>
            public const ushort AuxRegister = 298;
            public const ushort AuxRegister_Length = 1;
            /// <summary>
            /// 
            ///  DataType:  Array10  StartOffset: 0x012B  Length: 0x0A
            /// </summary>
            public const ushort Reserved = 299;
            public const ushort Reserved_Length = 10;
            public const ushort _EndOffset = 309;
            public const ushort _Length = 35;
            public static ushort GetLpcdDetectionPulseUsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274)
                => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(LpcdDetectionPulseUs - dataStartsAt, LpcdDetectionPulseUs_Length), true);
            public static ushort GetLpcdPowerDownMsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274)
                => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(LpcdPowerDownMs - dataStartsAt, LpcdPowerDownMs_Length), true);
            public static byte GetLpcdOptionsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274)
                => StructHelper.ReadAsLittleEndian<byte>(data.Slice(LpcdOptions - dataStartsAt, LpcdOptions_Length), true);
            public static byte GetVTuneSettingsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274)
                => StructHelper.ReadAsLittleEndian<byte>(data.Slice(VTuneSettings - dataStartsAt, VTuneSettings_Length), true);
            public static byte GetOverwriteDefaultRegisterValues106kBitpersFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274)
                => StructHelper.ReadAsLittleEndian<byte>(data.Slice(OverwriteDefaultRegisterValues106kBitpers - dataStartsAt, OverwriteDefaultRegisterValues106kBitpers_Length), true);
            public static byte GetDrvModeRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274)
                => StructHelper.ReadAsLittleEndian<byte>(data.Slice(DrvModeRegister106 - dataStartsAt, DrvModeRegister106_Length), true);
            public static byte GetTxAmpRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274)
                => StructHelper.ReadAsLittleEndian<byte>(data.Slice(TxAmpRegister106 - dataStartsAt, TxAmpRegister106_Length), true);
            public static byte GetTxConRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274)
                => StructHelper.ReadAsLittleEndian<byte>(data.Slice(TxConRegister106 - dataStartsAt, TxConRegister106_Length), true);
            public static byte GetTxIRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274)
                => StructHelper.ReadAsLittleEndian<byte>(data.Slice(TxIRegister106 - dataStartsAt, TxIRegister106_Length), true);
            public static byte GetTxCrcPresetRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274)
                => StructHelper.ReadAsLittleEndian<byte>(data.Slice(TxCrcPresetRegister106 - dataStartsAt, TxCrcPresetRegister106_Length), true);
            public static byte GetRxCrcPresetRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274)
                => StructHelper.ReadAsLittleEndian<byte>(data.Slice(RxCrcPresetRegister106 - dataStartsAt, RxCrcPresetRegister106_Length), true);
            public static byte GetTxDataNumRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274)
                => StructHelper.ReadAsLittleEndian<byte>(data.Slice(TxDataNumRegister106 - dataStartsAt, TxDataNumRegister106_Length), true);
            public static byte GetTxDataModWidthRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274)
                => StructHelper.ReadAsLittleEndian<byte>(data.Slice(TxDataModWidthRegister106 - dataStartsAt, TxDataModWidthRegister106_Length), true);
            public static byte GetTxSym10BurstLenRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274)
                => StructHelper.ReadAsLittleEndian<byte>(data.Slice(TxSym10BurstLenRegister106 - dataStartsAt, TxSym10BurstLenRegister106_Length), true);
            public static byte GetTxWaitCtrlRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274)
                => StructHelper.ReadAsLittleEndian<byte>(data.Slice(TxWaitCtrlRegister106 - dataStartsAt, TxWaitCtrlRegister106_Length), true);
            public static byte GetFrameConRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274)
                => StructHelper.ReadAsLittleEndian<byte>(data.Slice(FrameConRegister106 - dataStartsAt, FrameConRegister106_Length), true);
            public static byte GetRxCtrlRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274)
                => StructHelper.ReadAsLittleEndian<byte>(data.Slice(RxCtrlRegister106 - dataStartsAt, RxCtrlRegister106_Length), true);
            public static byte GetRxThresholdRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274)
                => StructHelper.ReadAsLittleEndian<byte>(data.Slice(RxThresholdRegister106 - dataStartsAt, RxThresholdRegister106_Length), true);
            public static byte GetRcvRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274)
                => StructHelper.ReadAsLittleEndian<byte>(data.Slice(RcvRegister106 - dataStartsAt, RcvRegister106_Length), true);
            public static byte GetRxAnaRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274)
                => StructHelper.ReadAsLittleEndian<byte>(data.Slice(RxAnaRegister106 - dataStartsAt, RxAnaRegister106_Length), true);
            public static byte GetSigoutRegisterFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274)
                => StructHelper.ReadAsLittleEndian<byte>(data.Slice(SigoutRegister - dataStartsAt, SigoutRegister_Length), true);
            public static byte GetEnableAuxFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274)
                => StructHelper.ReadAsLittleEndian<byte>(data.Slice(EnableAux - dataStartsAt, EnableAux_Length), true);
            public static byte GetAuxRegisterFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274)
                => StructHelper.ReadAsLittleEndian<byte>(data.Slice(AuxRegister - dataStartsAt, AuxRegister_Length), true);
            public static Array10 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274)
                => Array10.FromSpan(data.Slice(Reserved - dataStartsAt, Reserved_Length));
        }
        internal static class LpcdDemodulationConfig
        {
            public const ushort _StartOffset = 309;
            /// <summary>
            /// 
            ///  DataType:  uint16  StartOffset: 0x0135  Length: 0x02
            /// </summary>
            public const ushort AdcValueUpperBound = 309;
            public const ushort AdcValueUpperBound_Length = 2;
            /// <summary>
            /// 
            ///  DataType:  uint16  StartOffset: 0x0137  Length: 0x02
            /// </summary>
            public const ushort AdcValueLowerBound = 311;
            public const ushort AdcValueLowerBound_Length = 2;
            /// <summary>
            /// 
            ///  DataType:  uint8  StartOffset: 0x0139  Length: 0x01
            /// </summary>
            public const ushort AdcValueSwitchLevel = 313;
            public const ushort AdcValueSwitchLevel_Length = 1;
            /// <summary>
            /// 
            ///  DataType:  uint8  StartOffset: 0x013A  Length: 0x01
            /// </summary>
            public const ushort LPCDDebugConfig = 314;
            public const ushort LPCDDebugConfig_Length = 1;
            /// <summary>
            /// 
            ///  DataType:  Array4  StartOffset: 0x013B  Length: 0x04
            /// </summary>
            public const ushort Reserved = 315;
            public const ushort Reserved_Length = 4;
            public const ushort _EndOffset = 319;
            public const ushort _Length = 10;
            public static ushort GetAdcValueUpperBoundFrom(ReadOnlySpan<byte> data, int dataStartsAt = 309)
                => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(AdcValueUpperBound - dataStartsAt, AdcValueUpperBound_Length), true);
            public static ushort GetAdcValueLowerBoundFrom(ReadOnlySpan<byte> data, int dataStartsAt = 309)
                => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(AdcValueLowerBound - dataStartsAt, AdcValueLowerBound_Length), true);
            public static byte GetAdcValueSwitchLevelFrom(ReadOnlySpan<byte> data, int dataStartsAt = 309)
                => StructHelper.ReadAsLittleEndian<byte>(data.Slice(AdcValueSwitchLevel - dataStartsAt, AdcValueSwitchLevel_Length), true);
            public static byte GetLPCDDebugConfigFrom(ReadOnlySpan<byte> data, int dataStartsAt = 309)
                => StructHelper.ReadAsLittleEndian<byte>(data.Slice(LPCDDebugConfig - dataStartsAt, LPCDDebugConfig_Length), true);
            public static Array4 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 309)
                => Array4.FromSpan(data.Slice(Reserved - dataStartsAt, Reserved_Length));
        }
    }

    internal static class RTCConfig
    {
        public const ushort _StartOffset = 327;
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [AccessLevel.FertigungsAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [AccessLevel.FertigungsAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [AccessLevel.RohlingAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [AccessLevel.RohlingAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [AccessLevel.KundenAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [AccessLevel.KundenAnlage];
        /// <summary>
        /// 
        ///  DataType:  uint16  StartOffset: 0x0147  Length: 0x02
        /// </summary>
        public const ushort InterruptTime = 327;
        public const ushort InterruptTime_Length = 2;
        /// <summary>
        /// 
        ///  DataType:  Array34  StartOffset: 0x0149  Length: 0x22
        /// </summary>
        public const ushort Reserved = 329;
        public const ushort Reserved_Length = 34;
        public const ushort _EndOffset = 363;
        public const ushort _Length = 36;
        public static ushort GetInterruptTimeFrom(ReadOnlySpan<byte> data, int dataStartsAt = 327)
            => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(InterruptTime - dataStartsAt, InterruptTime_Length), true);
        public static Array34 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 327)
            => Array34.FromSpan(data.Slice(Reserved - dataStartsAt, Reserved_Length));
    }

    internal static class SIOConfig
    {
        public const ushort _StartOffset = 363;
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [AccessLevel.FertigungsAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [AccessLevel.FertigungsAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [AccessLevel.RohlingAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [AccessLevel.RohlingAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [AccessLevel.KundenAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [AccessLevel.KundenAnlage];
        /// <summary>
        /// 
        ///  DataType:  uint8  StartOffset: 0x016B  Length: 0x01
        /// </summary>
        public const ushort InterfaceUsage = 363;
        public const ushort InterfaceUsage_Length = 1;
        /// <summary>
        /// 
        ///  DataType:  CytaZa  StartOffset: 0x016C  Length: 0x03
        /// </summary>
        public const ushort BaudRate = 364;
        public const ushort BaudRate_Length = 3;
        /// <summary>
        /// 
        ///  DataType:  Array8  StartOffset: 0x016F  Length: 0x08
        /// </summary>
        public const ushort Reserved = 367;
        public const ushort Reserved_Length = 8;
        public const ushort _EndOffset = 375;
        public const ushort _Length = 12;
        public static byte GetInterfaceUsageFrom(ReadOnlySpan<byte> data, int dataStartsAt = 363)
            => StructHelper.ReadAsLittleEndian<byte>(data.Slice(InterfaceUsage - dataStartsAt, InterfaceUsage_Length), true);
        public static WhCommHelper.CytaZa GetBaudRateFrom(ReadOnlySpan<byte> data, int dataStartsAt = 363)
            => WhCommHelper.CytaZa.FromSpan(data.Slice(BaudRate - dataStartsAt, BaudRate_Length));
        public static Array8 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 363)
            => Array8.FromSpan(data.Slice(Reserved - dataStartsAt, Reserved_Length));
    }

    internal static class PowerConfig
    {
        public const ushort _StartOffset = 375;
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [AccessLevel.FertigungsAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [AccessLevel.FertigungsAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [AccessLevel.RohlingAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [AccessLevel.RohlingAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [AccessLevel.KundenAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [AccessLevel.KundenAnlage];
        /// <summary>
        /// 
        ///  DataType:  ChargeCountActive  StartOffset: 0x0177  Length: 0x01
        /// </summary>
        public const ushort ChargeCountActive = 375;
        public const ushort ChargeCountActive_Length = 1;
        /// <summary>
        /// 
        ///  DataType:  uint8  StartOffset: 0x0178  Length: 0x01
        /// </summary>
        public const ushort BatteryWarnLevelConfig = 376;
        public const ushort BatteryWarnLevelConfig_Length = 1;
        /// <summary>
        /// 
        ///  DataType:  Array30  StartOffset: 0x0179  Length: 0x1E
        /// </summary>
        public const ushort Reserved = 377;
        public const ushort Reserved_Length = 30;
        public const ushort _EndOffset = 407;
        public const ushort _Length = 32;
        public static byte GetChargeCountActiveFrom(ReadOnlySpan<byte> data, int dataStartsAt = 375)
            => StructHelper.ReadAsLittleEndian<byte>(data.Slice(ChargeCountActive - dataStartsAt, ChargeCountActive_Length), true);
        public static byte GetBatteryWarnLevelConfigFrom(ReadOnlySpan<byte> data, int dataStartsAt = 375)
            => StructHelper.ReadAsLittleEndian<byte>(data.Slice(BatteryWarnLevelConfig - dataStartsAt, BatteryWarnLevelConfig_Length), true);
        public static Array30 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 375)
            => Array30.FromSpan(data.Slice(Reserved - dataStartsAt, Reserved_Length));
    }

    internal static class TransponderTestConfig
    {
        public const ushort _StartOffset = 407;
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [AccessLevel.FertigungsAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [AccessLevel.FertigungsAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [AccessLevel.RohlingAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [AccessLevel.RohlingAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [AccessLevel.KundenAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [AccessLevel.KundenAnlage];
        /// <summary>
        /// 
        ///  DataType:  uint16  StartOffset: 0x0197  Length: 0x02
        /// </summary>
        public const ushort AccessCounterDiff = 407;
        public const ushort AccessCounterDiff_Length = 2;
        /// <summary>
        /// 
        ///  DataType:  uint16  StartOffset: 0x0199  Length: 0x02
        /// </summary>
        public const ushort ZeitDiff = 409;
        public const ushort ZeitDiff_Length = 2;
        /// <summary>
        /// 
        ///  DataType:  uint16  StartOffset: 0x019B  Length: 0x02
        /// </summary>
        public const ushort Voltage1Diff = 411;
        public const ushort Voltage1Diff_Length = 2;
        /// <summary>
        /// 
        ///  DataType:  int8  StartOffset: 0x019D  Length: 0x01
        /// </summary>
        public const ushort TemperaturDiff = 413;
        public const ushort TemperaturDiff_Length = 1;
        /// <summary>
        /// 
        ///  DataType:  Array17  StartOffset: 0x019E  Length: 0x11
        /// </summary>
        public const ushort Reserved = 414;
        public const ushort Reserved_Length = 17;
        public const ushort _EndOffset = 431;
        public const ushort _Length = 24;
        public static ushort GetAccessCounterDiffFrom(ReadOnlySpan<byte> data, int dataStartsAt = 407)
            => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(AccessCounterDiff - dataStartsAt, AccessCounterDiff_Length), true);
        public static ushort GetZeitDiffFrom(ReadOnlySpan<byte> data, int dataStartsAt = 407)
            => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(ZeitDiff - dataStartsAt, ZeitDiff_Length), true);
        public static ushort GetVoltage1DiffFrom(ReadOnlySpan<byte> data, int dataStartsAt = 407)
            => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(Voltage1Diff - dataStartsAt, Voltage1Diff_Length), true);
        public static sbyte GetTemperaturDiffFrom(ReadOnlySpan<byte> data, int dataStartsAt = 407)
            => StructHelper.ReadAsLittleEndian<sbyte>(data.Slice(TemperaturDiff - dataStartsAt, TemperaturDiff_Length), false);
        public static Array17 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 407)
            => Array17.FromSpan(data.Slice(Reserved - dataStartsAt, Reserved_Length));
    }

    internal static class SignalConfig
    {
        public const ushort _StartOffset = 431;
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [AccessLevel.FertigungsAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [AccessLevel.FertigungsAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [AccessLevel.RohlingAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [AccessLevel.RohlingAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [AccessLevel.KundenAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [AccessLevel.KundenAnlage];
        /// <summary>
        /// 
        ///  DataType:  uint8  StartOffset: 0x01AF  Length: 0x01
        /// </summary>
        public const ushort LedGreenBrightness = 431;
        public const ushort LedGreenBrightness_Length = 1;
        /// <summary>
        /// 
        ///  DataType:  uint8  StartOffset: 0x01B0  Length: 0x01
        /// </summary>
        public const ushort LedRedBrightness = 432;
        public const ushort LedRedBrightness_Length = 1;
        /// <summary>
        /// 
        ///  DataType:  uint8  StartOffset: 0x01B1  Length: 0x01
        /// </summary>
        public const ushort BuzzerVolume = 433;
        public const ushort BuzzerVolume_Length = 1;
        /// <summary>
        /// 
        ///  DataType:  uint16  StartOffset: 0x01B2  Length: 0x02
        /// </summary>
        public const ushort BuzzerStimulationFrequencyKhz = 434;
        public const ushort BuzzerStimulationFrequencyKhz_Length = 2;
        /// <summary>
        /// 
        ///  DataType:  Array11  StartOffset: 0x01B4  Length: 0x0B
        /// </summary>
        public const ushort Reserved = 436;
        public const ushort Reserved_Length = 11;
        public const ushort _EndOffset = 447;
        public const ushort _Length = 16;
        public static byte GetLedGreenBrightnessFrom(ReadOnlySpan<byte> data, int dataStartsAt = 431)
            => StructHelper.ReadAsLittleEndian<byte>(data.Slice(LedGreenBrightness - dataStartsAt, LedGreenBrightness_Length), true);
        public static byte GetLedRedBrightnessFrom(ReadOnlySpan<byte> data, int dataStartsAt = 431)
            => StructHelper.ReadAsLittleEndian<byte>(data.Slice(LedRedBrightness - dataStartsAt, LedRedBrightness_Length), true);
        public static byte GetBuzzerVolumeFrom(ReadOnlySpan<byte> data, int dataStartsAt = 431)
            => StructHelper.ReadAsLittleEndian<byte>(data.Slice(BuzzerVolume - dataStartsAt, BuzzerVolume_Length), true);
        public static ushort GetBuzzerStimulationFrequencyKhzFrom(ReadOnlySpan<byte> data, int dataStartsAt = 431)
            => StructHelper.ReadAsLittleEndian<ushort>(data.Slice(BuzzerStimulationFrequencyKhz - dataStartsAt, BuzzerStimulationFrequencyKhz_Length), true);
        public static Array11 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 431)
            => Array11.FromSpan(data.Slice(Reserved - dataStartsAt, Reserved_Length));
    }

    internal static class Reserved
    {
        public const ushort _StartOffset = 447;
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = [AccessLevel.FertigungsAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = [AccessLevel.FertigungsAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = [AccessLevel.RohlingAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = [AccessLevel.RohlingAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = [AccessLevel.KundenAnlage];
        public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = [AccessLevel.KundenAnlage];
        /// <summary>
        /// 
        ///  DataType:  Array65  StartOffset: 0x01BF  Length: 0x41
        /// </summary>
        public const ushort Reserved_ = 447;
        public const ushort Reserved__Length = 65;
        public const ushort _EndOffset = 512;
        public const ushort _Length = 65;
        public static Array65 GetReserved_From(ReadOnlySpan<byte> data, int dataStartsAt = 447)
            => Array65.FromSpan(data.Slice(Reserved_ - dataStartsAt, Reserved__Length));
    }
}

#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
