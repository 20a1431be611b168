using System.Collections.Immutable;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;
using blueControlAPI.Helper;

namespace blueControlAPI.Resources.ApiStructs.Door.MemoryIntern;

/// <summary>
/// blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator   Version: 1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411
/// 
/// Diese Datei wurde automatisch erstellt! Daher sollten keine manuellen Änderungen vorgenommen werden, da diese verloren gehen!
/// This file was generated automatically! Because of that no manual changes should be made since they will get lost!
/// 
/// DeviceDataEtbIm File
/// Description: 
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal static class DeviceDataEtbIm
{
    /// <summary>
    /// HardwareInfos Offset and Descriptor Helper
    /// Description: 
    /// Offset: 0h / 0d
    /// Access-Level Rights:
    /// </summary>
    internal static class HardwareInfos
    {
        /// <summary>
        /// Start offset for this struct
        /// </summary>
        public const ushort _StartOffset = 0;
#pragma warning disable IDE0028 // Collection initialization can be simplified
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
#pragma warning restore IDE0028 // Collection initialization can be simplified

        public const ushort ElectronicsInfos = 0;
        public const ushort ElectronicsInfos_Length = 32;
        public const ushort AntennaInfos = 32;
        public const ushort AntennaInfos_Length = 32;
        public const ushort Reserved = 64;
        public const ushort Reserved_Length = 100;

        /// <summary>
        /// End offset for this struct
        /// </summary>
        public const ushort _EndOffset = 164;
        /// <summary>
        /// Size in byte
        /// </summary>
        public const ushort _Length = 164;

        public static Array32 GetElectronicsInfosFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0) => Resources.ApiStructs.Door.Types.Array32.FromSpan(data.Slice(start: ((int)ElectronicsInfos - dataStartsAt), length: (int)ElectronicsInfos_Length));
        public static Array32 GetAntennaInfosFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0) => Resources.ApiStructs.Door.Types.Array32.FromSpan(data.Slice(start: ((int)AntennaInfos - dataStartsAt), length: (int)AntennaInfos_Length));
        public static Array100 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0) => Resources.ApiStructs.Door.Types.Array100.FromSpan(data.Slice(start: ((int)Reserved - dataStartsAt), length: (int)Reserved_Length));
    }

    /// <summary>
    /// ActuatorConfig Offset and Descriptor Helper
    /// Description: 
    /// Offset: A4h / 164d
    /// Access-Level Rights:
    /// </summary>
    internal static class ActuatorConfig
    {
        /// <summary>
        /// Start offset for this struct
        /// </summary>
        public const ushort _StartOffset = 164;
#pragma warning disable IDE0028 // Collection initialization can be simplified
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
#pragma warning restore IDE0028 // Collection initialization can be simplified

        public const ushort UseOfHallSensors = 164;
        public const ushort UseOfHallSensors_Length = 1;
        public const ushort TargetPulsesHallSensor1 = 165;
        public const ushort TargetPulsesHallSensor1_Length = 1;
        public const ushort TargetValueDutyCycle = 166;
        public const ushort TargetValueDutyCycle_Length = 1;
        public const ushort ControlTimeRampMs = 167;
        public const ushort ControlTimeRampMs_Length = 1;
        public const ushort ControlTimeFixedDutyCycleMs = 168;
        public const ushort ControlTimeFixedDutyCycleMs_Length = 1;
        public const ushort MaxextraUnlockTrials = 169;
        public const ushort MaxextraUnlockTrials_Length = 1;
        public const ushort MaxextraLockTrials = 170;
        public const ushort MaxextraLockTrials_Length = 1;
        public const ushort Reserved = 171;
        public const ushort Reserved_Length = 35;

        /// <summary>
        /// End offset for this struct
        /// </summary>
        public const ushort _EndOffset = 206;
        /// <summary>
        /// Size in byte
        /// </summary>
        public const ushort _Length = 42;

        public static byte GetUseOfHallSensorsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 164) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data.Slice(start: ((int)UseOfHallSensors - dataStartsAt), length: (int)UseOfHallSensors_Length));
        public static byte GetTargetPulsesHallSensor1From(ReadOnlySpan<byte> data, int dataStartsAt = 164) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data.Slice(start: ((int)TargetPulsesHallSensor1 - dataStartsAt), length: (int)TargetPulsesHallSensor1_Length));
        public static byte GetTargetValueDutyCycleFrom(ReadOnlySpan<byte> data, int dataStartsAt = 164) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data.Slice(start: ((int)TargetValueDutyCycle - dataStartsAt), length: (int)TargetValueDutyCycle_Length));
        public static byte GetControlTimeRampMsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 164) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data.Slice(start: ((int)ControlTimeRampMs - dataStartsAt), length: (int)ControlTimeRampMs_Length));
        public static byte GetControlTimeFixedDutyCycleMsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 164) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data.Slice(start: ((int)ControlTimeFixedDutyCycleMs - dataStartsAt), length: (int)ControlTimeFixedDutyCycleMs_Length));
        public static byte GetMaxextraUnlockTrialsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 164) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data.Slice(start: ((int)MaxextraUnlockTrials - dataStartsAt), length: (int)MaxextraUnlockTrials_Length));
        public static byte GetMaxextraLockTrialsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 164) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data.Slice(start: ((int)MaxextraLockTrials - dataStartsAt), length: (int)MaxextraLockTrials_Length));
        public static Array35 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 164) => Resources.ApiStructs.Door.Types.Array35.FromSpan(data.Slice(start: ((int)Reserved - dataStartsAt), length: (int)Reserved_Length));
    }

    /// <summary>
    /// BatteryConfig Offset and Descriptor Helper
    /// Description: 
    /// Offset: CEh / 206d
    /// Access-Level Rights:
    /// </summary>
    internal static class BatteryConfig
    {
        /// <summary>
        /// Start offset for this struct
        /// </summary>
        public const ushort _StartOffset = 206;
#pragma warning disable IDE0028 // Collection initialization can be simplified
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
#pragma warning restore IDE0028 // Collection initialization can be simplified

        public const ushort BatteryTypeId = 206;
        public const ushort BatteryTypeId_Length = 1;
        public const ushort NominalVoltageMV = 207;
        public const ushort NominalVoltageMV_Length = 2;
        public const ushort NominalCapacityMAh = 209;
        public const ushort NominalCapacityMAh_Length = 2;
        public const ushort LifeCycleInMonths = 211;
        public const ushort LifeCycleInMonths_Length = 2;
        public const ushort UsableCapacityinPercent = 213;
        public const ushort UsableCapacityinPercent_Length = 2;
        public const ushort PowerConsumptionSelfDischargePerDayMAs = 215;
        public const ushort PowerConsumptionSelfDischargePerDayMAs_Length = 2;
        public const ushort PowerConsumptionDoorComponentPerDayMAs = 217;
        public const ushort PowerConsumptionDoorComponentPerDayMAs_Length = 2;
        public const ushort PowerConsumptionRadioModulePerDayMAs = 219;
        public const ushort PowerConsumptionRadioModulePerDayMAs_Length = 2;
        public const ushort PowerConsumptionDoorStatePerDayMAs = 221;
        public const ushort PowerConsumptionDoorStatePerDayMAs_Length = 2;
        public const ushort AverageCurrentConsumptionStartupUA = 223;
        public const ushort AverageCurrentConsumptionStartupUA_Length = 2;
        public const ushort AverageCurrentConsumptionExternalRfUA = 225;
        public const ushort AverageCurrentConsumptionExternalRfUA_Length = 2;
        public const ushort AverageCurrentConsumptionInternalRfUA = 227;
        public const ushort AverageCurrentConsumptionInternalRfUA_Length = 2;
        public const ushort AverageCurrentConsumptionSioUA = 229;
        public const ushort AverageCurrentConsumptionSioUA_Length = 2;
        public const ushort AverageCurrentConsumptionStandbyWithActuatorUA = 231;
        public const ushort AverageCurrentConsumptionStandbyWithActuatorUA_Length = 2;
        public const ushort PowerConsumptionDoorComponentWithActiveAutoDfgPerDayMAs = 233;
        public const ushort PowerConsumptionDoorComponentWithActiveAutoDfgPerDayMAs_Length = 2;
        public const ushort AverageCurrentConsumptionRadioModuleUA = 235;
        public const ushort AverageCurrentConsumptionRadioModuleUA_Length = 2;
        public const ushort AverageCurrentConsumptionDoorStateUA = 237;
        public const ushort AverageCurrentConsumptionDoorStateUA_Length = 2;
        public const ushort VoltageThresholdGoodmV = 239;
        public const ushort VoltageThresholdGoodmV_Length = 2;
        public const ushort VoltageThresholdBadmV = 241;
        public const ushort VoltageThresholdBadmV_Length = 2;
        public const ushort VoltageThresholdEmptymV = 243;
        public const ushort VoltageThresholdEmptymV_Length = 2;
        public const ushort VoltageThresholdBackToGoodmV = 245;
        public const ushort VoltageThresholdBackToGoodmV_Length = 2;
        public const ushort MaxCounterBatteryGood = 247;
        public const ushort MaxCounterBatteryGood_Length = 2;
        public const ushort Reserve_2 = 249;
        public const ushort Reserve_2_Length = 1;
        public const ushort BatteryType = 250;
        public const ushort BatteryType_Length = 16;
        public const ushort AverageCurrentConsumptionRFDuringUnlockTimeuAs = 266;
        public const ushort AverageCurrentConsumptionRFDuringUnlockTimeuAs_Length = 2;
        public const ushort AverageCurrentConsumptionActuatoruAs = 268;
        public const ushort AverageCurrentConsumptionActuatoruAs_Length = 2;
        public const ushort Reserved = 270;
        public const ushort Reserved_Length = 2;
        public const ushort TableVersion = 272;
        public const ushort TableVersion_Length = 2;

        /// <summary>
        /// End offset for this struct
        /// </summary>
        public const ushort _EndOffset = 274;
        /// <summary>
        /// Size in byte
        /// </summary>
        public const ushort _Length = 68;

        public static byte GetBatteryTypeIdFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data.Slice(start: ((int)BatteryTypeId - dataStartsAt), length: (int)BatteryTypeId_Length));
        public static ushort GetNominalVoltageMVFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data.Slice(start: ((int)NominalVoltageMV - dataStartsAt), length: (int)NominalVoltageMV_Length));
        public static ushort GetNominalCapacityMAhFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data.Slice(start: ((int)NominalCapacityMAh - dataStartsAt), length: (int)NominalCapacityMAh_Length));
        public static ushort GetLifeCycleInMonthsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data.Slice(start: ((int)LifeCycleInMonths - dataStartsAt), length: (int)LifeCycleInMonths_Length));
        public static ushort GetUsableCapacityinPercentFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data.Slice(start: ((int)UsableCapacityinPercent - dataStartsAt), length: (int)UsableCapacityinPercent_Length));
        public static ushort GetPowerConsumptionSelfDischargePerDayMAsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data.Slice(start: ((int)PowerConsumptionSelfDischargePerDayMAs - dataStartsAt), length: (int)PowerConsumptionSelfDischargePerDayMAs_Length));
        public static ushort GetPowerConsumptionDoorComponentPerDayMAsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data.Slice(start: ((int)PowerConsumptionDoorComponentPerDayMAs - dataStartsAt), length: (int)PowerConsumptionDoorComponentPerDayMAs_Length));
        public static ushort GetPowerConsumptionRadioModulePerDayMAsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data.Slice(start: ((int)PowerConsumptionRadioModulePerDayMAs - dataStartsAt), length: (int)PowerConsumptionRadioModulePerDayMAs_Length));
        public static ushort GetPowerConsumptionDoorStatePerDayMAsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data.Slice(start: ((int)PowerConsumptionDoorStatePerDayMAs - dataStartsAt), length: (int)PowerConsumptionDoorStatePerDayMAs_Length));
        public static ushort GetAverageCurrentConsumptionStartupUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data.Slice(start: ((int)AverageCurrentConsumptionStartupUA - dataStartsAt), length: (int)AverageCurrentConsumptionStartupUA_Length));
        public static ushort GetAverageCurrentConsumptionExternalRfUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data.Slice(start: ((int)AverageCurrentConsumptionExternalRfUA - dataStartsAt), length: (int)AverageCurrentConsumptionExternalRfUA_Length));
        public static ushort GetAverageCurrentConsumptionInternalRfUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data.Slice(start: ((int)AverageCurrentConsumptionInternalRfUA - dataStartsAt), length: (int)AverageCurrentConsumptionInternalRfUA_Length));
        public static ushort GetAverageCurrentConsumptionSioUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data.Slice(start: ((int)AverageCurrentConsumptionSioUA - dataStartsAt), length: (int)AverageCurrentConsumptionSioUA_Length));
        public static ushort GetAverageCurrentConsumptionStandbyWithActuatorUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data.Slice(start: ((int)AverageCurrentConsumptionStandbyWithActuatorUA - dataStartsAt), length: (int)AverageCurrentConsumptionStandbyWithActuatorUA_Length));
        public static ushort GetPowerConsumptionDoorComponentWithActiveAutoDfgPerDayMAsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data.Slice(start: ((int)PowerConsumptionDoorComponentWithActiveAutoDfgPerDayMAs - dataStartsAt), length: (int)PowerConsumptionDoorComponentWithActiveAutoDfgPerDayMAs_Length));
        public static ushort GetAverageCurrentConsumptionRadioModuleUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data.Slice(start: ((int)AverageCurrentConsumptionRadioModuleUA - dataStartsAt), length: (int)AverageCurrentConsumptionRadioModuleUA_Length));
        public static ushort GetAverageCurrentConsumptionDoorStateUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data.Slice(start: ((int)AverageCurrentConsumptionDoorStateUA - dataStartsAt), length: (int)AverageCurrentConsumptionDoorStateUA_Length));
        public static ushort GetVoltageThresholdGoodmVFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data.Slice(start: ((int)VoltageThresholdGoodmV - dataStartsAt), length: (int)VoltageThresholdGoodmV_Length));
        public static ushort GetVoltageThresholdBadmVFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data.Slice(start: ((int)VoltageThresholdBadmV - dataStartsAt), length: (int)VoltageThresholdBadmV_Length));
        public static ushort GetVoltageThresholdEmptymVFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data.Slice(start: ((int)VoltageThresholdEmptymV - dataStartsAt), length: (int)VoltageThresholdEmptymV_Length));
        public static ushort GetVoltageThresholdBackToGoodmVFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data.Slice(start: ((int)VoltageThresholdBackToGoodmV - dataStartsAt), length: (int)VoltageThresholdBackToGoodmV_Length));
        public static ushort GetMaxCounterBatteryGoodFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data.Slice(start: ((int)MaxCounterBatteryGood - dataStartsAt), length: (int)MaxCounterBatteryGood_Length));
        public static byte GetReserve_2From(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data.Slice(start: ((int)Reserve_2 - dataStartsAt), length: (int)Reserve_2_Length));
        public static Array16 GetBatteryTypeFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => Resources.ApiStructs.Door.Types.Array16.FromSpan(data.Slice(start: ((int)BatteryType - dataStartsAt), length: (int)BatteryType_Length));
        public static ushort GetAverageCurrentConsumptionRFDuringUnlockTimeuAsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data.Slice(start: ((int)AverageCurrentConsumptionRFDuringUnlockTimeuAs - dataStartsAt), length: (int)AverageCurrentConsumptionRFDuringUnlockTimeuAs_Length));
        public static ushort GetAverageCurrentConsumptionActuatoruAsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data.Slice(start: ((int)AverageCurrentConsumptionActuatoruAs - dataStartsAt), length: (int)AverageCurrentConsumptionActuatoruAs_Length));
        public static Array2 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => Resources.ApiStructs.Door.Types.Array2.FromSpan(data.Slice(start: ((int)Reserved - dataStartsAt), length: (int)Reserved_Length));
        public static ushort GetTableVersionFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data.Slice(start: ((int)TableVersion - dataStartsAt), length: (int)TableVersion_Length));
    }

    /// <summary>
    /// RFConfig Offset and Descriptor Helper
    /// Description: 
    /// Offset: 112h / 274d
    /// Access-Level Rights:
    /// </summary>
    internal static class RFConfig
    {
        /// <summary>
        /// Start offset for this struct
        /// </summary>
        public const ushort _StartOffset = 274;
#pragma warning disable IDE0028 // Collection initialization can be simplified
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
#pragma warning restore IDE0028 // Collection initialization can be simplified

        public const ushort Reserved = 319;
        public const ushort Reserved_Length = 8;

        /// <summary>
        /// End offset for this struct
        /// </summary>
        public const ushort _EndOffset = 327;
        /// <summary>
        /// Size in byte
        /// </summary>
        public const ushort _Length = 53;

        public static Array8 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => Resources.ApiStructs.Door.Types.Array8.FromSpan(data.Slice(start: ((int)Reserved - dataStartsAt), length: (int)Reserved_Length));


        /// <summary>
        /// Mfrc630Config Offset and Descriptor Helper
        /// Description: 
        /// Offset: 112h / 274d
        /// Access-Level Rights:
        /// </summary>
        internal static class Mfrc630Config
        {
            /// <summary>
            /// Start offset for this struct
            /// </summary>
            public const ushort _StartOffset = 274;

            public const ushort LpcdDetectionPulseUs = 274;
            public const ushort LpcdDetectionPulseUs_Length = 2;
            public const ushort LpcdPowerDownMs = 276;
            public const ushort LpcdPowerDownMs_Length = 2;
            public const ushort LpcdOptions = 278;
            public const ushort LpcdOptions_Length = 1;
            public const ushort VTuneSettings = 279;
            public const ushort VTuneSettings_Length = 1;
            public const ushort OverwriteDefaultRegisterValues106kBitpers = 280;
            public const ushort OverwriteDefaultRegisterValues106kBitpers_Length = 1;
            public const ushort DrvModeRegister106 = 281;
            public const ushort DrvModeRegister106_Length = 1;
            public const ushort TxAmpRegister106 = 282;
            public const ushort TxAmpRegister106_Length = 1;
            public const ushort TxConRegister106 = 283;
            public const ushort TxConRegister106_Length = 1;
            public const ushort TxIRegister106 = 284;
            public const ushort TxIRegister106_Length = 1;
            public const ushort TxCrcPresetRegister106 = 285;
            public const ushort TxCrcPresetRegister106_Length = 1;
            public const ushort RxCrcPresetRegister106 = 286;
            public const ushort RxCrcPresetRegister106_Length = 1;
            public const ushort TxDataNumRegister106 = 287;
            public const ushort TxDataNumRegister106_Length = 1;
            public const ushort TxDataModWidthRegister106 = 288;
            public const ushort TxDataModWidthRegister106_Length = 1;
            public const ushort TxSym10BurstLenRegister106 = 289;
            public const ushort TxSym10BurstLenRegister106_Length = 1;
            public const ushort TxWaitCtrlRegister106 = 290;
            public const ushort TxWaitCtrlRegister106_Length = 1;
            public const ushort FrameConRegister106 = 291;
            public const ushort FrameConRegister106_Length = 1;
            public const ushort RxCtrlRegister106 = 292;
            public const ushort RxCtrlRegister106_Length = 1;
            public const ushort RxThresholdRegister106 = 293;
            public const ushort RxThresholdRegister106_Length = 1;
            public const ushort RcvRegister106 = 294;
            public const ushort RcvRegister106_Length = 1;
            public const ushort RxAnaRegister106 = 295;
            public const ushort RxAnaRegister106_Length = 1;
            public const ushort SigoutRegister = 296;
            public const ushort SigoutRegister_Length = 1;
            public const ushort EnableAux = 297;
            public const ushort EnableAux_Length = 1;
            public const ushort AuxRegister = 298;
            public const ushort AuxRegister_Length = 1;
            public const ushort Reserved = 299;
            public const ushort Reserved_Length = 10;

            /// <summary>
            /// End offset for this struct
            /// </summary>
            public const ushort _EndOffset = 309;
            /// <summary>
            /// Size in byte
            /// </summary>
            public const ushort _Length = 35;

            public static ushort GetLpcdDetectionPulseUsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data.Slice(start: ((int)LpcdDetectionPulseUs - dataStartsAt), length: (int)LpcdDetectionPulseUs_Length));
            public static ushort GetLpcdPowerDownMsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data.Slice(start: ((int)LpcdPowerDownMs - dataStartsAt), length: (int)LpcdPowerDownMs_Length));
            public static byte GetLpcdOptionsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data.Slice(start: ((int)LpcdOptions - dataStartsAt), length: (int)LpcdOptions_Length));
            public static byte GetVTuneSettingsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data.Slice(start: ((int)VTuneSettings - dataStartsAt), length: (int)VTuneSettings_Length));
            public static byte GetOverwriteDefaultRegisterValues106kBitpersFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data.Slice(start: ((int)OverwriteDefaultRegisterValues106kBitpers - dataStartsAt), length: (int)OverwriteDefaultRegisterValues106kBitpers_Length));
            public static byte GetDrvModeRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data.Slice(start: ((int)DrvModeRegister106 - dataStartsAt), length: (int)DrvModeRegister106_Length));
            public static byte GetTxAmpRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data.Slice(start: ((int)TxAmpRegister106 - dataStartsAt), length: (int)TxAmpRegister106_Length));
            public static byte GetTxConRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data.Slice(start: ((int)TxConRegister106 - dataStartsAt), length: (int)TxConRegister106_Length));
            public static byte GetTxIRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data.Slice(start: ((int)TxIRegister106 - dataStartsAt), length: (int)TxIRegister106_Length));
            public static byte GetTxCrcPresetRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data.Slice(start: ((int)TxCrcPresetRegister106 - dataStartsAt), length: (int)TxCrcPresetRegister106_Length));
            public static byte GetRxCrcPresetRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data.Slice(start: ((int)RxCrcPresetRegister106 - dataStartsAt), length: (int)RxCrcPresetRegister106_Length));
            public static byte GetTxDataNumRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data.Slice(start: ((int)TxDataNumRegister106 - dataStartsAt), length: (int)TxDataNumRegister106_Length));
            public static byte GetTxDataModWidthRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data.Slice(start: ((int)TxDataModWidthRegister106 - dataStartsAt), length: (int)TxDataModWidthRegister106_Length));
            public static byte GetTxSym10BurstLenRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data.Slice(start: ((int)TxSym10BurstLenRegister106 - dataStartsAt), length: (int)TxSym10BurstLenRegister106_Length));
            public static byte GetTxWaitCtrlRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data.Slice(start: ((int)TxWaitCtrlRegister106 - dataStartsAt), length: (int)TxWaitCtrlRegister106_Length));
            public static byte GetFrameConRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data.Slice(start: ((int)FrameConRegister106 - dataStartsAt), length: (int)FrameConRegister106_Length));
            public static byte GetRxCtrlRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data.Slice(start: ((int)RxCtrlRegister106 - dataStartsAt), length: (int)RxCtrlRegister106_Length));
            public static byte GetRxThresholdRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data.Slice(start: ((int)RxThresholdRegister106 - dataStartsAt), length: (int)RxThresholdRegister106_Length));
            public static byte GetRcvRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data.Slice(start: ((int)RcvRegister106 - dataStartsAt), length: (int)RcvRegister106_Length));
            public static byte GetRxAnaRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data.Slice(start: ((int)RxAnaRegister106 - dataStartsAt), length: (int)RxAnaRegister106_Length));
            public static byte GetSigoutRegisterFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data.Slice(start: ((int)SigoutRegister - dataStartsAt), length: (int)SigoutRegister_Length));
            public static byte GetEnableAuxFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data.Slice(start: ((int)EnableAux - dataStartsAt), length: (int)EnableAux_Length));
            public static byte GetAuxRegisterFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data.Slice(start: ((int)AuxRegister - dataStartsAt), length: (int)AuxRegister_Length));
            public static Array10 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) => Resources.ApiStructs.Door.Types.Array10.FromSpan(data.Slice(start: ((int)Reserved - dataStartsAt), length: (int)Reserved_Length));
        }


        /// <summary>
        /// LpcdDemodulationConfig Offset and Descriptor Helper
        /// Description: 
        /// Offset: 135h / 309d
        /// Access-Level Rights:
        /// </summary>
        internal static class LpcdDemodulationConfig
        {
            /// <summary>
            /// Start offset for this struct
            /// </summary>
            public const ushort _StartOffset = 309;

            public const ushort AdcValueUpperBound = 309;
            public const ushort AdcValueUpperBound_Length = 2;
            public const ushort AdcValueLowerBound = 311;
            public const ushort AdcValueLowerBound_Length = 2;
            public const ushort AdcValueSwitchLevel = 313;
            public const ushort AdcValueSwitchLevel_Length = 1;
            public const ushort LPCDDebugConfig = 314;
            public const ushort LPCDDebugConfig_Length = 1;
            public const ushort Reserved = 315;
            public const ushort Reserved_Length = 4;

            /// <summary>
            /// End offset for this struct
            /// </summary>
            public const ushort _EndOffset = 319;
            /// <summary>
            /// Size in byte
            /// </summary>
            public const ushort _Length = 10;

            public static ushort GetAdcValueUpperBoundFrom(ReadOnlySpan<byte> data, int dataStartsAt = 309) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data.Slice(start: ((int)AdcValueUpperBound - dataStartsAt), length: (int)AdcValueUpperBound_Length));
            public static ushort GetAdcValueLowerBoundFrom(ReadOnlySpan<byte> data, int dataStartsAt = 309) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data.Slice(start: ((int)AdcValueLowerBound - dataStartsAt), length: (int)AdcValueLowerBound_Length));
            public static byte GetAdcValueSwitchLevelFrom(ReadOnlySpan<byte> data, int dataStartsAt = 309) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data.Slice(start: ((int)AdcValueSwitchLevel - dataStartsAt), length: (int)AdcValueSwitchLevel_Length));
            public static byte GetLPCDDebugConfigFrom(ReadOnlySpan<byte> data, int dataStartsAt = 309) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data.Slice(start: ((int)LPCDDebugConfig - dataStartsAt), length: (int)LPCDDebugConfig_Length));
            public static Array4 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 309) => Resources.ApiStructs.Door.Types.Array4.FromSpan(data.Slice(start: ((int)Reserved - dataStartsAt), length: (int)Reserved_Length));
        }
    }

    /// <summary>
    /// RTCConfig Offset and Descriptor Helper
    /// Description: 
    /// Offset: 147h / 327d
    /// Access-Level Rights:
    /// </summary>
    internal static class RTCConfig
    {
        /// <summary>
        /// Start offset for this struct
        /// </summary>
        public const ushort _StartOffset = 327;
#pragma warning disable IDE0028 // Collection initialization can be simplified
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
#pragma warning restore IDE0028 // Collection initialization can be simplified

        public const ushort InterruptTime = 327;
        public const ushort InterruptTime_Length = 2;
        public const ushort Reserved = 329;
        public const ushort Reserved_Length = 34;

        /// <summary>
        /// End offset for this struct
        /// </summary>
        public const ushort _EndOffset = 363;
        /// <summary>
        /// Size in byte
        /// </summary>
        public const ushort _Length = 36;

        public static ushort GetInterruptTimeFrom(ReadOnlySpan<byte> data, int dataStartsAt = 327) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data.Slice(start: ((int)InterruptTime - dataStartsAt), length: (int)InterruptTime_Length));
        public static Array34 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 327) => Resources.ApiStructs.Door.Types.Array34.FromSpan(data.Slice(start: ((int)Reserved - dataStartsAt), length: (int)Reserved_Length));
    }

    /// <summary>
    /// SIOConfig Offset and Descriptor Helper
    /// Description: 
    /// Offset: 16Bh / 363d
    /// Access-Level Rights:
    /// </summary>
    internal static class SIOConfig
    {
        /// <summary>
        /// Start offset for this struct
        /// </summary>
        public const ushort _StartOffset = 363;
#pragma warning disable IDE0028 // Collection initialization can be simplified
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
#pragma warning restore IDE0028 // Collection initialization can be simplified

        public const ushort InterfaceUsage = 363;
        public const ushort InterfaceUsage_Length = 1;
        public const ushort BaudRate = 364;
        public const ushort BaudRate_Length = 3;
        public const ushort Reserved = 367;
        public const ushort Reserved_Length = 8;

        /// <summary>
        /// End offset for this struct
        /// </summary>
        public const ushort _EndOffset = 375;
        /// <summary>
        /// Size in byte
        /// </summary>
        public const ushort _Length = 12;

        public static byte GetInterfaceUsageFrom(ReadOnlySpan<byte> data, int dataStartsAt = 363) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data.Slice(start: ((int)InterfaceUsage - dataStartsAt), length: (int)InterfaceUsage_Length));
        public static WhCommHelper.CytaZa GetBaudRateFrom(ReadOnlySpan<byte> data, int dataStartsAt = 363) => blueControlAPI.Helper.WhCommHelper.CytaZa.FromSpan(data.Slice(start: ((int)BaudRate - dataStartsAt), length: (int)BaudRate_Length));
        public static Array8 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 363) => Resources.ApiStructs.Door.Types.Array8.FromSpan(data.Slice(start: ((int)Reserved - dataStartsAt), length: (int)Reserved_Length));
    }

    /// <summary>
    /// PowerConfig Offset and Descriptor Helper
    /// Description: 
    /// Offset: 177h / 375d
    /// Access-Level Rights:
    /// </summary>
    internal static class PowerConfig
    {
        /// <summary>
        /// Start offset for this struct
        /// </summary>
        public const ushort _StartOffset = 375;
#pragma warning disable IDE0028 // Collection initialization can be simplified
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
#pragma warning restore IDE0028 // Collection initialization can be simplified

        public const ushort ChargeCountActive = 375;
        public const ushort ChargeCountActive_Length = 1;
        public const ushort BatteryWarnLevelConfig = 376;
        public const ushort BatteryWarnLevelConfig_Length = 1;
        public const ushort VoltageBatteryRemovedMV = 377;
        public const ushort VoltageBatteryRemovedMV_Length = 2;
        public const ushort Reserved = 379;
        public const ushort Reserved_Length = 28;

        /// <summary>
        /// End offset for this struct
        /// </summary>
        public const ushort _EndOffset = 407;
        /// <summary>
        /// Size in byte
        /// </summary>
        public const ushort _Length = 32;

        public static byte GetChargeCountActiveFrom(ReadOnlySpan<byte> data, int dataStartsAt = 375) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data.Slice(start: ((int)ChargeCountActive - dataStartsAt), length: (int)ChargeCountActive_Length));
        public static byte GetBatteryWarnLevelConfigFrom(ReadOnlySpan<byte> data, int dataStartsAt = 375) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data.Slice(start: ((int)BatteryWarnLevelConfig - dataStartsAt), length: (int)BatteryWarnLevelConfig_Length));
        public static ushort GetVoltageBatteryRemovedMVFrom(ReadOnlySpan<byte> data, int dataStartsAt = 375) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data.Slice(start: ((int)VoltageBatteryRemovedMV - dataStartsAt), length: (int)VoltageBatteryRemovedMV_Length));
        public static Array28 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 375) => Resources.ApiStructs.Door.Types.Array28.FromSpan(data.Slice(start: ((int)Reserved - dataStartsAt), length: (int)Reserved_Length));
    }

    /// <summary>
    /// TransponderTestConfig Offset and Descriptor Helper
    /// Description: 
    /// Offset: 197h / 407d
    /// Access-Level Rights:
    /// </summary>
    internal static class TransponderTestConfig
    {
        /// <summary>
        /// Start offset for this struct
        /// </summary>
        public const ushort _StartOffset = 407;
#pragma warning disable IDE0028 // Collection initialization can be simplified
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
#pragma warning restore IDE0028 // Collection initialization can be simplified

        public const ushort AccessCounterDiff = 407;
        public const ushort AccessCounterDiff_Length = 2;
        public const ushort ZeitDiff = 409;
        public const ushort ZeitDiff_Length = 2;
        public const ushort Voltage1Diff = 411;
        public const ushort Voltage1Diff_Length = 2;
        public const ushort TemperaturDiff = 413;
        public const ushort TemperaturDiff_Length = 1;
        public const ushort Reserved = 414;
        public const ushort Reserved_Length = 17;

        /// <summary>
        /// End offset for this struct
        /// </summary>
        public const ushort _EndOffset = 431;
        /// <summary>
        /// Size in byte
        /// </summary>
        public const ushort _Length = 24;

        public static ushort GetAccessCounterDiffFrom(ReadOnlySpan<byte> data, int dataStartsAt = 407) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data.Slice(start: ((int)AccessCounterDiff - dataStartsAt), length: (int)AccessCounterDiff_Length));
        public static ushort GetZeitDiffFrom(ReadOnlySpan<byte> data, int dataStartsAt = 407) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data.Slice(start: ((int)ZeitDiff - dataStartsAt), length: (int)ZeitDiff_Length));
        public static ushort GetVoltage1DiffFrom(ReadOnlySpan<byte> data, int dataStartsAt = 407) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<ushort>(data.Slice(start: ((int)Voltage1Diff - dataStartsAt), length: (int)Voltage1Diff_Length));
        public static sbyte GetTemperaturDiffFrom(ReadOnlySpan<byte> data, int dataStartsAt = 407) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<sbyte>(data.Slice(start: ((int)TemperaturDiff - dataStartsAt), length: (int)TemperaturDiff_Length), isUnsigned: false);
        public static Array17 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 407) => Resources.ApiStructs.Door.Types.Array17.FromSpan(data.Slice(start: ((int)Reserved - dataStartsAt), length: (int)Reserved_Length));
    }

    /// <summary>
    /// SignalConfig Offset and Descriptor Helper
    /// Description: 
    /// Offset: 1AFh / 431d
    /// Access-Level Rights:
    /// </summary>
    internal static class SignalConfig
    {
        /// <summary>
        /// Start offset for this struct
        /// </summary>
        public const ushort _StartOffset = 431;
#pragma warning disable IDE0028 // Collection initialization can be simplified
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
#pragma warning restore IDE0028 // Collection initialization can be simplified

        public const ushort LedLocation = 431;
        public const ushort LedLocation_Length = 1;

        /// <summary>
        /// End offset for this struct
        /// </summary>
        public const ushort _EndOffset = 432;
        /// <summary>
        /// Size in byte
        /// </summary>
        public const ushort _Length = 1;

        public static byte GetLedLocationFrom(ReadOnlySpan<byte> data, int dataStartsAt = 431) => blueControlAPI.Helper.StructHelper.ReadAsLittleEndian<byte>(data.Slice(start: ((int)LedLocation - dataStartsAt), length: (int)LedLocation_Length));
    }

    /// <summary>
    /// Reserved Offset and Descriptor Helper
    /// Description: 
    /// Offset: 1B0h / 432d
    /// Access-Level Rights:
    /// </summary>
    internal static class Reserved
    {
        /// <summary>
        /// Start offset for this struct
        /// </summary>
        public const ushort _StartOffset = 432;
#pragma warning disable IDE0028 // Collection initialization can be simplified
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
        public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = System.Collections.Immutable.ImmutableHashSet.CreateRange(new AccessLevel[] {  });
#pragma warning restore IDE0028 // Collection initialization can be simplified

        public const ushort Reserved_ = 432;
        public const ushort Reserved__Length = 80;

        /// <summary>
        /// End offset for this struct
        /// </summary>
        public const ushort _EndOffset = 512;
        /// <summary>
        /// Size in byte
        /// </summary>
        public const ushort _Length = 80;

        public static Array80 GetReserved_From(ReadOnlySpan<byte> data, int dataStartsAt = 432) => Resources.ApiStructs.Door.Types.Array80.FromSpan(data.Slice(start: ((int)Reserved_ - dataStartsAt), length: (int)Reserved__Length));
    }

}
