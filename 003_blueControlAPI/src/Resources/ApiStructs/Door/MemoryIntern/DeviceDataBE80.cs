using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;
using System;
using System.CodeDom.Compiler;
using System.Collections.Immutable;

namespace blueControlAPI.Resources.ApiStructs.Door.MemoryIntern
{
	[GeneratedCode(
		"blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator",
		"1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
	internal static class DeviceDataBE80
	{
		internal static class HardwareInfos
		{
			public const ushort _StartOffset = 0;
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = ImmutableHashSet.Create<AccessLevel>();
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = ImmutableHashSet.Create<AccessLevel>();

			public const ushort ElectronicsInfos = 0;
			public const ushort ElectronicsInfos_Length = 32;

			public const ushort AntennaInfos = 32;
			public const ushort AntennaInfos_Length = 32;

			public const ushort Reserved = 64;
			public const ushort Reserved_Length = 100;

			public const ushort _EndOffset = 164;
			public const ushort _Length = 164;

			/// <summary>
			/// Use this method to get ElectronicsInfos. Source Database-Name is 'ELECTRONICS_INFOS'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>ElectronicsInfos</returns>
			public static Array32 GetElectronicsInfosFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0)
			{
				return Array32.FromSpan(data.Slice(0 - dataStartsAt, 32));
			}

			/// <summary>
			/// Use this method to get AntennaInfos. Source Database-Name is 'ANTENNA_INFOS'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>AntennaInfos</returns>
			public static Array32 GetAntennaInfosFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0)
			{
				return Array32.FromSpan(data.Slice(32 - dataStartsAt, 32));
			}

			/// <summary>
			/// Use this method to get Reserved. Source Database-Name is 'RESERVED'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>Reserved</returns>
			public static Array100 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0)
			{
				return Array100.FromSpan(data.Slice(64 - dataStartsAt, 100));
			}
		}

		internal static class ActuatorConfig
		{
			public const ushort _StartOffset = 164;
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = ImmutableHashSet.Create<AccessLevel>();
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = ImmutableHashSet.Create<AccessLevel>();

			public const ushort Reserved1 = 164;
			public const ushort Reserved1_Length = 1;

			public const ushort Reserved2 = 165;
			public const ushort Reserved2_Length = 1;

			public const ushort WaitingTimeBeforeReadActuatorStateMs = 166;
			public const ushort WaitingTimeBeforeReadActuatorStateMs_Length = 2;

			public const ushort BatteryVoltageIncreaseMvMotorSwitchOff = 168;
			public const ushort BatteryVoltageIncreaseMvMotorSwitchOff_Length = 2;

			public const ushort TimePositionReachedMs = 170;
			public const ushort TimePositionReachedMs_Length = 2;

			public const ushort Reserved = 172;
			public const ushort Reserved_Length = 34;

			public const ushort _EndOffset = 206;
			public const ushort _Length = 42;

			/// <summary>
			/// Use this method to get Reserved1. Source Database-Name is 'RESERVED1'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>Reserved1</returns>
			public static byte GetReserved1From(ReadOnlySpan<byte> data, int dataStartsAt = 164)
			{
				return data.Slice(164 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
			}

			/// <summary>
			/// Use this method to get Reserved2. Source Database-Name is 'RESERVED2'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>Reserved2</returns>
			public static byte GetReserved2From(ReadOnlySpan<byte> data, int dataStartsAt = 164)
			{
				return data.Slice(165 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
			}

			/// <summary>
			/// Use this method to get WaitingTimeBeforeReadActuatorStateMs. Source Database-Name is 'WAITING_TIME_BEFORE_READ_ACTUATOR_STATE_MS'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>WaitingTimeBeforeReadActuatorStateMs</returns>
			public static ushort GetWaitingTimeBeforeReadActuatorStateMsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 164)
			{
				return data.Slice(166 - dataStartsAt, 2).ReadAsLittleEndian<ushort>();
			}

			/// <summary>
			/// Use this method to get BatteryVoltageIncreaseMvMotorSwitchOff. Source Database-Name is 'BATTERY_VOLTAGE_INCREASE_MV_MOTOR_SWITCH_OFF'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>BatteryVoltageIncreaseMvMotorSwitchOff</returns>
			public static ushort GetBatteryVoltageIncreaseMvMotorSwitchOffFrom(ReadOnlySpan<byte> data, int dataStartsAt = 164)
			{
				return data.Slice(168 - dataStartsAt, 2).ReadAsLittleEndian<ushort>();
			}

			/// <summary>
			/// Use this method to get TimePositionReachedMs. Source Database-Name is 'TIME_POSITION_REACHED_MS'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>TimePositionReachedMs</returns>
			public static ushort GetTimePositionReachedMsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 164)
			{
				return data.Slice(170 - dataStartsAt, 2).ReadAsLittleEndian<ushort>();
			}

			/// <summary>
			/// Use this method to get Reserved. Source Database-Name is 'RESERVED'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>Reserved</returns>
			public static Array34 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 164)
			{
				return Array34.FromSpan(data.Slice(172 - dataStartsAt, 34));
			}
		}

		internal static class BatteryConfig
		{
			public const ushort _StartOffset = 206;
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = ImmutableHashSet.Create<AccessLevel>();
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = ImmutableHashSet.Create<AccessLevel>();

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

			public const ushort AverageCurrentConsumptionInternalRfUA = 225;
			public const ushort AverageCurrentConsumptionInternalRfUA_Length = 4;

			public const ushort AverageCurrentConsumptionSioUA = 229;
			public const ushort AverageCurrentConsumptionSioUA_Length = 2;

			public const ushort AverageCurrentConsumptionStandbyWithActuatorUA = 231;
			public const ushort AverageCurrentConsumptionStandbyWithActuatorUA_Length = 2;

			public const ushort AverageCurrentConsumptionLedGreenMA = 233;
			public const ushort AverageCurrentConsumptionLedGreenMA_Length = 1;

			public const ushort AverageCurrentConsumptionLedRedMA = 234;
			public const ushort AverageCurrentConsumptionLedRedMA_Length = 1;

			public const ushort AverageCurrentConsumptionRadioModuleUA = 235;
			public const ushort AverageCurrentConsumptionRadioModuleUA_Length = 2;

			public const ushort AverageCurrentConsumptionDoorStateUA = 237;
			public const ushort AverageCurrentConsumptionDoorStateUA_Length = 2;

			public const ushort AverageCurrentConsumptionActuatorUA = 239;
			public const ushort AverageCurrentConsumptionActuatorUA_Length = 2;

			public const ushort AverageCurrentConsumptionLedBlueMA = 241;
			public const ushort AverageCurrentConsumptionLedBlueMA_Length = 1;

			public const ushort VoltageThresholdEmptymV = 242;
			public const ushort VoltageThresholdEmptymV_Length = 2;

			public const ushort VoltageThresholdBackToGoodmV = 244;
			public const ushort VoltageThresholdBackToGoodmV_Length = 2;

			public const ushort MaxCounterBatteryGood = 246;
			public const ushort MaxCounterBatteryGood_Length = 2;

			public const ushort AverageCurrentConsumptionLedYellowMA = 248;
			public const ushort AverageCurrentConsumptionLedYellowMA_Length = 1;

			public const ushort BatteryType = 249;
			public const ushort BatteryType_Length = 16;

			public const ushort AverageCurrentConsumptionBasicCurrentUA = 265;
			public const ushort AverageCurrentConsumptionBasicCurrentUA_Length = 2;

			public const ushort AverageCurrentConsumptionBuzzerMA = 267;
			public const ushort AverageCurrentConsumptionBuzzerMA_Length = 1;

			public const ushort Reserved = 268;
			public const ushort Reserved_Length = 4;

			public const ushort TableVersion = 272;
			public const ushort TableVersion_Length = 2;

			public const ushort _EndOffset = 274;
			public const ushort _Length = 68;

			/// <summary>
			/// Use this method to get BatteryTypeId. Source Database-Name is 'BATTERY_TYPE_ID'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>BatteryTypeId</returns>
			public static byte GetBatteryTypeIdFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
			{
				return data.Slice(206 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
			}

			/// <summary>
			/// Use this method to get NominalVoltageMV. Source Database-Name is 'NOMINAL_VOLTAGE_MV'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>NominalVoltageMV</returns>
			public static ushort GetNominalVoltageMVFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
			{
				return data.Slice(207 - dataStartsAt, 2).ReadAsLittleEndian<ushort>();
			}

			/// <summary>
			/// Use this method to get NominalCapacityMAh. Source Database-Name is 'NOMINAL_CAPACITY_M_AH'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>NominalCapacityMAh</returns>
			public static ushort GetNominalCapacityMAhFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
			{
				return data.Slice(209 - dataStartsAt, 2).ReadAsLittleEndian<ushort>();
			}

			/// <summary>
			/// Use this method to get LifeCycleInMonths. Source Database-Name is 'LIFE_CYCLE_IN_MONTHS'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>LifeCycleInMonths</returns>
			public static ushort GetLifeCycleInMonthsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
			{
				return data.Slice(211 - dataStartsAt, 2).ReadAsLittleEndian<ushort>();
			}

			/// <summary>
			/// Use this method to get UsableCapacityinPercent. Source Database-Name is 'USABLE_CAPACITYIN_PERCENT'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>UsableCapacityinPercent</returns>
			public static ushort GetUsableCapacityinPercentFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
			{
				return data.Slice(213 - dataStartsAt, 2).ReadAsLittleEndian<ushort>();
			}

			/// <summary>
			/// Use this method to get PowerConsumptionSelfDischargePerDayMAs. Source Database-Name is 'POWER_CONSUMPTION_SELF_DISCHARGE_PER_DAY_M_AS'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>PowerConsumptionSelfDischargePerDayMAs</returns>
			public static ushort GetPowerConsumptionSelfDischargePerDayMAsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
			{
				return data.Slice(215 - dataStartsAt, 2).ReadAsLittleEndian<ushort>();
			}

			/// <summary>
			/// Use this method to get PowerConsumptionDoorComponentPerDayMAs. Source Database-Name is 'POWER_CONSUMPTION_DOOR_COMPONENT_PER_DAY_M_AS'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>PowerConsumptionDoorComponentPerDayMAs</returns>
			public static ushort GetPowerConsumptionDoorComponentPerDayMAsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
			{
				return data.Slice(217 - dataStartsAt, 2).ReadAsLittleEndian<ushort>();
			}

			/// <summary>
			/// Use this method to get PowerConsumptionRadioModulePerDayMAs. Source Database-Name is 'POWER_CONSUMPTION_RADIO_MODULE_PER_DAY_M_AS'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>PowerConsumptionRadioModulePerDayMAs</returns>
			public static ushort GetPowerConsumptionRadioModulePerDayMAsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
			{
				return data.Slice(219 - dataStartsAt, 2).ReadAsLittleEndian<ushort>();
			}

			/// <summary>
			/// Use this method to get PowerConsumptionDoorStatePerDayMAs. Source Database-Name is 'POWER_CONSUMPTION_DOOR_STATE_PER_DAY_M_AS'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>PowerConsumptionDoorStatePerDayMAs</returns>
			public static ushort GetPowerConsumptionDoorStatePerDayMAsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
			{
				return data.Slice(221 - dataStartsAt, 2).ReadAsLittleEndian<ushort>();
			}

			/// <summary>
			/// Use this method to get AverageCurrentConsumptionStartupUA. Source Database-Name is 'AVERAGE_CURRENT_CONSUMPTION_STARTUP_U_A'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>AverageCurrentConsumptionStartupUA</returns>
			public static ushort GetAverageCurrentConsumptionStartupUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
			{
				return data.Slice(223 - dataStartsAt, 2).ReadAsLittleEndian<ushort>();
			}

			/// <summary>
			/// Use this method to get AverageCurrentConsumptionInternalRfUA. Source Database-Name is 'AVERAGE_CURRENT_CONSUMPTION_INTERNAL_RF_U_A'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>AverageCurrentConsumptionInternalRfUA</returns>
			public static uint GetAverageCurrentConsumptionInternalRfUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
			{
				return data.Slice(225 - dataStartsAt, 4).ReadAsLittleEndian<uint>();
			}

			/// <summary>
			/// Use this method to get AverageCurrentConsumptionSioUA. Source Database-Name is 'AVERAGE_CURRENT_CONSUMPTION_SIO_U_A'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>AverageCurrentConsumptionSioUA</returns>
			public static ushort GetAverageCurrentConsumptionSioUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
			{
				return data.Slice(229 - dataStartsAt, 2).ReadAsLittleEndian<ushort>();
			}

			/// <summary>
			/// Use this method to get AverageCurrentConsumptionStandbyWithActuatorUA. Source Database-Name is 'AVERAGE_CURRENT_CONSUMPTION_STANDBY_WITH_ACTUATOR_U_A'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>AverageCurrentConsumptionStandbyWithActuatorUA</returns>
			public static ushort GetAverageCurrentConsumptionStandbyWithActuatorUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
			{
				return data.Slice(231 - dataStartsAt, 2).ReadAsLittleEndian<ushort>();
			}

			/// <summary>
			/// Use this method to get AverageCurrentConsumptionLedGreenMA. Source Database-Name is 'AVERAGE_CURRENT_CONSUMPTION_LED_GREEN_M_A'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>AverageCurrentConsumptionLedGreenMA</returns>
			public static byte GetAverageCurrentConsumptionLedGreenMAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
			{
				return data.Slice(233 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
			}

			/// <summary>
			/// Use this method to get AverageCurrentConsumptionLedRedMA. Source Database-Name is 'AVERAGE_CURRENT_CONSUMPTION_LED_RED_M_A'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>AverageCurrentConsumptionLedRedMA</returns>
			public static byte GetAverageCurrentConsumptionLedRedMAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
			{
				return data.Slice(234 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
			}

			/// <summary>
			/// Use this method to get AverageCurrentConsumptionRadioModuleUA. Source Database-Name is 'AVERAGE_CURRENT_CONSUMPTION_RADIO_MODULE_U_A'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>AverageCurrentConsumptionRadioModuleUA</returns>
			public static ushort GetAverageCurrentConsumptionRadioModuleUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
			{
				return data.Slice(235 - dataStartsAt, 2).ReadAsLittleEndian<ushort>();
			}

			/// <summary>
			/// Use this method to get AverageCurrentConsumptionDoorStateUA. Source Database-Name is 'AVERAGE_CURRENT_CONSUMPTION_DOOR_STATE_U_A'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>AverageCurrentConsumptionDoorStateUA</returns>
			public static ushort GetAverageCurrentConsumptionDoorStateUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
			{
				return data.Slice(237 - dataStartsAt, 2).ReadAsLittleEndian<ushort>();
			}

			/// <summary>
			/// Use this method to get AverageCurrentConsumptionActuatorUA. Source Database-Name is 'AVERAGE_CURRENT_CONSUMPTION_ACTUATOR_U_A'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>AverageCurrentConsumptionActuatorUA</returns>
			public static ushort GetAverageCurrentConsumptionActuatorUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
			{
				return data.Slice(239 - dataStartsAt, 2).ReadAsLittleEndian<ushort>();
			}

			/// <summary>
			/// Use this method to get AverageCurrentConsumptionLedBlueMA. Source Database-Name is 'AVERAGE_CURRENT_CONSUMPTION_LED_BLUE_M_A'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>AverageCurrentConsumptionLedBlueMA</returns>
			public static byte GetAverageCurrentConsumptionLedBlueMAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
			{
				return data.Slice(241 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
			}

			/// <summary>
			/// Use this method to get VoltageThresholdEmptymV. Source Database-Name is 'VOLTAGE_THRESHOLD_EMPTYM_V'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>VoltageThresholdEmptymV</returns>
			public static ushort GetVoltageThresholdEmptymVFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
			{
				return data.Slice(242 - dataStartsAt, 2).ReadAsLittleEndian<ushort>();
			}

			/// <summary>
			/// Use this method to get VoltageThresholdBackToGoodmV. Source Database-Name is 'VOLTAGE_THRESHOLD_BACK_TO_GOODM_V'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>VoltageThresholdBackToGoodmV</returns>
			public static ushort GetVoltageThresholdBackToGoodmVFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
			{
				return data.Slice(244 - dataStartsAt, 2).ReadAsLittleEndian<ushort>();
			}

			/// <summary>
			/// Use this method to get MaxCounterBatteryGood. Source Database-Name is 'MAX_COUNTER_BATTERY_GOOD'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>MaxCounterBatteryGood</returns>
			public static ushort GetMaxCounterBatteryGoodFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
			{
				return data.Slice(246 - dataStartsAt, 2).ReadAsLittleEndian<ushort>();
			}

			/// <summary>
			/// Use this method to get AverageCurrentConsumptionLedYellowMA. Source Database-Name is 'AVERAGE_CURRENT_CONSUMPTION_LED_YELLOW_M_A'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>AverageCurrentConsumptionLedYellowMA</returns>
			public static byte GetAverageCurrentConsumptionLedYellowMAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
			{
				return data.Slice(248 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
			}

			/// <summary>
			/// Use this method to get BatteryType. Source Database-Name is 'BATTERY_TYPE'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>BatteryType</returns>
			public static Array16 GetBatteryTypeFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
			{
				return Array16.FromSpan(data.Slice(249 - dataStartsAt, 16));
			}

			/// <summary>
			/// Use this method to get AverageCurrentConsumptionBasicCurrentUA. Source Database-Name is 'AVERAGE_CURRENT_CONSUMPTION_BASIC_CURRENT_U_A'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>AverageCurrentConsumptionBasicCurrentUA</returns>
			public static ushort GetAverageCurrentConsumptionBasicCurrentUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
			{
				return data.Slice(265 - dataStartsAt, 2).ReadAsLittleEndian<ushort>();
			}

			/// <summary>
			/// Use this method to get AverageCurrentConsumptionBuzzerMA. Source Database-Name is 'AVERAGE_CURRENT_CONSUMPTION_BUZZER_M_A'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>AverageCurrentConsumptionBuzzerMA</returns>
			public static byte GetAverageCurrentConsumptionBuzzerMAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
			{
				return data.Slice(267 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
			}

			/// <summary>
			/// Use this method to get Reserved. Source Database-Name is 'RESERVED'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>Reserved</returns>
			public static Array4 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
			{
				return Array4.FromSpan(data.Slice(268 - dataStartsAt, 4));
			}

			/// <summary>
			/// Use this method to get TableVersion. Source Database-Name is 'TABLE_VERSION'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>TableVersion</returns>
			public static ushort GetTableVersionFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206)
			{
				return data.Slice(272 - dataStartsAt, 2).ReadAsLittleEndian<ushort>();
			}
		}

		internal static class RFConfig
		{
			public const ushort _StartOffset = 274;
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = ImmutableHashSet.Create<AccessLevel>();
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = ImmutableHashSet.Create<AccessLevel>();

			public const ushort Reserved = 319;
			public const ushort Reserved_Length = 8;

			public const ushort _EndOffset = 327;
			public const ushort _Length = 53;

			/// <summary>
			/// Use this method to get Reserved. Source Database-Name is 'RESERVED'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>Reserved</returns>
			public static Array8 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274)
			{
				return Array8.FromSpan(data.Slice(319 - dataStartsAt, 8));
			}

			internal static class Mfrc630Config
			{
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

				public const ushort _EndOffset = 309;
				public const ushort _Length = 35;

				/// <summary>
				/// Use this method to get LpcdDetectionPulseUs. Source Database-Name is 'LPCD_DETECTION_PULSE_US'
				/// </summary>
				/// <param name="data">The fully for building LanMessage</param>
				/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
				/// <returns>LpcdDetectionPulseUs</returns>
				public static ushort GetLpcdDetectionPulseUsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274)
				{
					return data.Slice(274 - dataStartsAt, 2).ReadAsLittleEndian<ushort>();
				}

				/// <summary>
				/// Use this method to get LpcdPowerDownMs. Source Database-Name is 'LPCD_POWER_DOWN_MS'
				/// </summary>
				/// <param name="data">The fully for building LanMessage</param>
				/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
				/// <returns>LpcdPowerDownMs</returns>
				public static ushort GetLpcdPowerDownMsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274)
				{
					return data.Slice(276 - dataStartsAt, 2).ReadAsLittleEndian<ushort>();
				}

				/// <summary>
				/// Use this method to get LpcdOptions. Source Database-Name is 'LPCD_OPTIONS'
				/// </summary>
				/// <param name="data">The fully for building LanMessage</param>
				/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
				/// <returns>LpcdOptions</returns>
				public static byte GetLpcdOptionsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274)
				{
					return data.Slice(278 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
				}

				/// <summary>
				/// Use this method to get VTuneSettings. Source Database-Name is 'V_TUNE_SETTINGS'
				/// </summary>
				/// <param name="data">The fully for building LanMessage</param>
				/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
				/// <returns>VTuneSettings</returns>
				public static byte GetVTuneSettingsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274)
				{
					return data.Slice(279 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
				}

				/// <summary>
				/// Use this method to get OverwriteDefaultRegisterValues106kBitpers. Source Database-Name is 'OVERWRITE_DEFAULT_REGISTER_VALUES_106_K_BITPERS'
				/// </summary>
				/// <param name="data">The fully for building LanMessage</param>
				/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
				/// <returns>OverwriteDefaultRegisterValues106kBitpers</returns>
				public static byte GetOverwriteDefaultRegisterValues106kBitpersFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274)
				{
					return data.Slice(280 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
				}

				/// <summary>
				/// Use this method to get DrvModeRegister106. Source Database-Name is 'DRV_MODE_REGISTER_106'
				/// </summary>
				/// <param name="data">The fully for building LanMessage</param>
				/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
				/// <returns>DrvModeRegister106</returns>
				public static byte GetDrvModeRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274)
				{
					return data.Slice(281 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
				}

				/// <summary>
				/// Use this method to get TxAmpRegister106. Source Database-Name is 'TX_AMP_REGISTER_106'
				/// </summary>
				/// <param name="data">The fully for building LanMessage</param>
				/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
				/// <returns>TxAmpRegister106</returns>
				public static byte GetTxAmpRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274)
				{
					return data.Slice(282 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
				}

				/// <summary>
				/// Use this method to get TxConRegister106. Source Database-Name is 'TX_CON_REGISTER_106'
				/// </summary>
				/// <param name="data">The fully for building LanMessage</param>
				/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
				/// <returns>TxConRegister106</returns>
				public static byte GetTxConRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274)
				{
					return data.Slice(283 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
				}

				/// <summary>
				/// Use this method to get TxIRegister106. Source Database-Name is 'TX_I_REGISTER_106'
				/// </summary>
				/// <param name="data">The fully for building LanMessage</param>
				/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
				/// <returns>TxIRegister106</returns>
				public static byte GetTxIRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274)
				{
					return data.Slice(284 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
				}

				/// <summary>
				/// Use this method to get TxCrcPresetRegister106. Source Database-Name is 'TX_CRC_PRESET_REGISTER_106'
				/// </summary>
				/// <param name="data">The fully for building LanMessage</param>
				/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
				/// <returns>TxCrcPresetRegister106</returns>
				public static byte GetTxCrcPresetRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274)
				{
					return data.Slice(285 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
				}

				/// <summary>
				/// Use this method to get RxCrcPresetRegister106. Source Database-Name is 'RX_CRC_PRESET_REGISTER_106'
				/// </summary>
				/// <param name="data">The fully for building LanMessage</param>
				/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
				/// <returns>RxCrcPresetRegister106</returns>
				public static byte GetRxCrcPresetRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274)
				{
					return data.Slice(286 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
				}

				/// <summary>
				/// Use this method to get TxDataNumRegister106. Source Database-Name is 'TX_DATA_NUM_REGISTER_106'
				/// </summary>
				/// <param name="data">The fully for building LanMessage</param>
				/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
				/// <returns>TxDataNumRegister106</returns>
				public static byte GetTxDataNumRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274)
				{
					return data.Slice(287 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
				}

				/// <summary>
				/// Use this method to get TxDataModWidthRegister106. Source Database-Name is 'TX_DATA_MOD_WIDTH_REGISTER_106'
				/// </summary>
				/// <param name="data">The fully for building LanMessage</param>
				/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
				/// <returns>TxDataModWidthRegister106</returns>
				public static byte GetTxDataModWidthRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274)
				{
					return data.Slice(288 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
				}

				/// <summary>
				/// Use this method to get TxSym10BurstLenRegister106. Source Database-Name is 'TX_SYM_10_BURST_LEN_REGISTER_106'
				/// </summary>
				/// <param name="data">The fully for building LanMessage</param>
				/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
				/// <returns>TxSym10BurstLenRegister106</returns>
				public static byte GetTxSym10BurstLenRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274)
				{
					return data.Slice(289 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
				}

				/// <summary>
				/// Use this method to get TxWaitCtrlRegister106. Source Database-Name is 'TX_WAIT_CTRL_REGISTER_106'
				/// </summary>
				/// <param name="data">The fully for building LanMessage</param>
				/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
				/// <returns>TxWaitCtrlRegister106</returns>
				public static byte GetTxWaitCtrlRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274)
				{
					return data.Slice(290 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
				}

				/// <summary>
				/// Use this method to get FrameConRegister106. Source Database-Name is 'FRAME_CON_REGISTER_106'
				/// </summary>
				/// <param name="data">The fully for building LanMessage</param>
				/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
				/// <returns>FrameConRegister106</returns>
				public static byte GetFrameConRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274)
				{
					return data.Slice(291 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
				}

				/// <summary>
				/// Use this method to get RxCtrlRegister106. Source Database-Name is 'RX_CTRL_REGISTER_106'
				/// </summary>
				/// <param name="data">The fully for building LanMessage</param>
				/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
				/// <returns>RxCtrlRegister106</returns>
				public static byte GetRxCtrlRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274)
				{
					return data.Slice(292 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
				}

				/// <summary>
				/// Use this method to get RxThresholdRegister106. Source Database-Name is 'RX_THRESHOLD_REGISTER_106'
				/// </summary>
				/// <param name="data">The fully for building LanMessage</param>
				/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
				/// <returns>RxThresholdRegister106</returns>
				public static byte GetRxThresholdRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274)
				{
					return data.Slice(293 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
				}

				/// <summary>
				/// Use this method to get RcvRegister106. Source Database-Name is 'RCV_REGISTER_106'
				/// </summary>
				/// <param name="data">The fully for building LanMessage</param>
				/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
				/// <returns>RcvRegister106</returns>
				public static byte GetRcvRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274)
				{
					return data.Slice(294 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
				}

				/// <summary>
				/// Use this method to get RxAnaRegister106. Source Database-Name is 'RX_ANA_REGISTER_106'
				/// </summary>
				/// <param name="data">The fully for building LanMessage</param>
				/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
				/// <returns>RxAnaRegister106</returns>
				public static byte GetRxAnaRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274)
				{
					return data.Slice(295 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
				}

				/// <summary>
				/// Use this method to get SigoutRegister. Source Database-Name is 'SIGOUT_REGISTER'
				/// </summary>
				/// <param name="data">The fully for building LanMessage</param>
				/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
				/// <returns>SigoutRegister</returns>
				public static byte GetSigoutRegisterFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274)
				{
					return data.Slice(296 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
				}

				/// <summary>
				/// Use this method to get EnableAux. Source Database-Name is 'ENABLE_AUX'
				/// </summary>
				/// <param name="data">The fully for building LanMessage</param>
				/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
				/// <returns>EnableAux</returns>
				public static byte GetEnableAuxFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274)
				{
					return data.Slice(297 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
				}

				/// <summary>
				/// Use this method to get AuxRegister. Source Database-Name is 'AUX_REGISTER'
				/// </summary>
				/// <param name="data">The fully for building LanMessage</param>
				/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
				/// <returns>AuxRegister</returns>
				public static byte GetAuxRegisterFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274)
				{
					return data.Slice(298 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
				}

				/// <summary>
				/// Use this method to get Reserved. Source Database-Name is 'RESERVED'
				/// </summary>
				/// <param name="data">The fully for building LanMessage</param>
				/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
				/// <returns>Reserved</returns>
				public static Array10 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274)
				{
					return Array10.FromSpan(data.Slice(299 - dataStartsAt, 10));
				}
			}

			internal static class LpcdDemodulationConfig
			{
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

				public const ushort _EndOffset = 319;
				public const ushort _Length = 10;

				/// <summary>
				/// Use this method to get AdcValueUpperBound. Source Database-Name is 'ADC_VALUE_UPPER_BOUND'
				/// </summary>
				/// <param name="data">The fully for building LanMessage</param>
				/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
				/// <returns>AdcValueUpperBound</returns>
				public static ushort GetAdcValueUpperBoundFrom(ReadOnlySpan<byte> data, int dataStartsAt = 309)
				{
					return data.Slice(309 - dataStartsAt, 2).ReadAsLittleEndian<ushort>();
				}

				/// <summary>
				/// Use this method to get AdcValueLowerBound. Source Database-Name is 'ADC_VALUE_LOWER_BOUND'
				/// </summary>
				/// <param name="data">The fully for building LanMessage</param>
				/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
				/// <returns>AdcValueLowerBound</returns>
				public static ushort GetAdcValueLowerBoundFrom(ReadOnlySpan<byte> data, int dataStartsAt = 309)
				{
					return data.Slice(311 - dataStartsAt, 2).ReadAsLittleEndian<ushort>();
				}

				/// <summary>
				/// Use this method to get AdcValueSwitchLevel. Source Database-Name is 'ADC_VALUE_SWITCH_LEVEL'
				/// </summary>
				/// <param name="data">The fully for building LanMessage</param>
				/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
				/// <returns>AdcValueSwitchLevel</returns>
				public static byte GetAdcValueSwitchLevelFrom(ReadOnlySpan<byte> data, int dataStartsAt = 309)
				{
					return data.Slice(313 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
				}

				/// <summary>
				/// Use this method to get LPCDDebugConfig. Source Database-Name is 'LPCD_DEBUG_CONFIG'
				/// </summary>
				/// <param name="data">The fully for building LanMessage</param>
				/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
				/// <returns>LPCDDebugConfig</returns>
				public static byte GetLPCDDebugConfigFrom(ReadOnlySpan<byte> data, int dataStartsAt = 309)
				{
					return data.Slice(314 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
				}

				/// <summary>
				/// Use this method to get Reserved. Source Database-Name is 'RESERVED'
				/// </summary>
				/// <param name="data">The fully for building LanMessage</param>
				/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
				/// <returns>Reserved</returns>
				public static Array4 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 309)
				{
					return Array4.FromSpan(data.Slice(315 - dataStartsAt, 4));
				}
			}
		}

		internal static class RTCConfig
		{
			public const ushort _StartOffset = 327;
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = ImmutableHashSet.Create<AccessLevel>();
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = ImmutableHashSet.Create<AccessLevel>();

			public const ushort InterruptTime = 327;
			public const ushort InterruptTime_Length = 2;

			public const ushort Reserved = 329;
			public const ushort Reserved_Length = 34;

			public const ushort _EndOffset = 363;
			public const ushort _Length = 36;

			/// <summary>
			/// Use this method to get InterruptTime. Source Database-Name is 'INTERRUPT_TIME'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>InterruptTime</returns>
			public static ushort GetInterruptTimeFrom(ReadOnlySpan<byte> data, int dataStartsAt = 327)
			{
				return data.Slice(327 - dataStartsAt, 2).ReadAsLittleEndian<ushort>();
			}

			/// <summary>
			/// Use this method to get Reserved. Source Database-Name is 'RESERVED'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>Reserved</returns>
			public static Array34 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 327)
			{
				return Array34.FromSpan(data.Slice(329 - dataStartsAt, 34));
			}
		}

		internal static class SIOConfig
		{
			public const ushort _StartOffset = 363;
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = ImmutableHashSet.Create<AccessLevel>();
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = ImmutableHashSet.Create<AccessLevel>();

			public const ushort InterfaceUsage = 363;
			public const ushort InterfaceUsage_Length = 1;

			public const ushort BaudRate = 364;
			public const ushort BaudRate_Length = 3;

			public const ushort Reserved = 367;
			public const ushort Reserved_Length = 8;

			public const ushort _EndOffset = 375;
			public const ushort _Length = 12;

			/// <summary>
			/// Use this method to get InterfaceUsage. Source Database-Name is 'INTERFACE_USAGE'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>InterfaceUsage</returns>
			public static byte GetInterfaceUsageFrom(ReadOnlySpan<byte> data, int dataStartsAt = 363)
			{
				return data.Slice(363 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
			}

			/// <summary>
			/// Use this method to get BaudRate. Source Database-Name is 'BAUD_RATE'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>BaudRate</returns>
			public static WhCommHelper.CytaZa GetBaudRateFrom(ReadOnlySpan<byte> data, int dataStartsAt = 363)
			{
				return WhCommHelper.CytaZa.FromSpan(data.Slice(364 - dataStartsAt, 3));
			}

			/// <summary>
			/// Use this method to get Reserved. Source Database-Name is 'RESERVED'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>Reserved</returns>
			public static Array8 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 363)
			{
				return Array8.FromSpan(data.Slice(367 - dataStartsAt, 8));
			}
		}

		internal static class PowerConfig
		{
			public const ushort _StartOffset = 375;
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = ImmutableHashSet.Create<AccessLevel>();
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = ImmutableHashSet.Create<AccessLevel>();

			public const ushort BatteryWarnLevelConfig = 375;
			public const ushort BatteryWarnLevelConfig_Length = 1;

			public const ushort MaximumPermissibleBatteryChargingCurrentInMa = 376;
			public const ushort MaximumPermissibleBatteryChargingCurrentInMa_Length = 1;

			public const ushort Reserved = 377;
			public const ushort Reserved_Length = 30;

			public const ushort _EndOffset = 407;
			public const ushort _Length = 32;

			/// <summary>
			/// Use this method to get BatteryWarnLevelConfig. Source Database-Name is 'BATTERY_WARN_LEVEL_CONFIG'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>BatteryWarnLevelConfig</returns>
			public static byte GetBatteryWarnLevelConfigFrom(ReadOnlySpan<byte> data, int dataStartsAt = 375)
			{
				return data.Slice(375 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
			}

			/// <summary>
			/// Use this method to get MaximumPermissibleBatteryChargingCurrentInMa. Source Database-Name is 'MAXIMUM_PERMISSIBLE_BATTERY_CHARGING_CURRENT_IN_MA'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>MaximumPermissibleBatteryChargingCurrentInMa</returns>
			public static byte GetMaximumPermissibleBatteryChargingCurrentInMaFrom(ReadOnlySpan<byte> data, int dataStartsAt = 375)
			{
				return data.Slice(376 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
			}

			/// <summary>
			/// Use this method to get Reserved. Source Database-Name is 'RESERVED'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>Reserved</returns>
			public static Array30 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 375)
			{
				return Array30.FromSpan(data.Slice(377 - dataStartsAt, 30));
			}
		}

		internal static class TransponderTestConfig
		{
			public const ushort _StartOffset = 407;
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = ImmutableHashSet.Create<AccessLevel>();
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = ImmutableHashSet.Create<AccessLevel>();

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

			public const ushort _EndOffset = 431;
			public const ushort _Length = 24;

			/// <summary>
			/// Use this method to get AccessCounterDiff. Source Database-Name is 'ACCESS_COUNTER_DIFF'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>AccessCounterDiff</returns>
			public static ushort GetAccessCounterDiffFrom(ReadOnlySpan<byte> data, int dataStartsAt = 407)
			{
				return data.Slice(407 - dataStartsAt, 2).ReadAsLittleEndian<ushort>();
			}

			/// <summary>
			/// Use this method to get ZeitDiff. Source Database-Name is 'ZEIT_DIFF'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>ZeitDiff</returns>
			public static ushort GetZeitDiffFrom(ReadOnlySpan<byte> data, int dataStartsAt = 407)
			{
				return data.Slice(409 - dataStartsAt, 2).ReadAsLittleEndian<ushort>();
			}

			/// <summary>
			/// Use this method to get Voltage1Diff. Source Database-Name is 'VOLTAGE_1_DIFF'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>Voltage1Diff</returns>
			public static ushort GetVoltage1DiffFrom(ReadOnlySpan<byte> data, int dataStartsAt = 407)
			{
				return data.Slice(411 - dataStartsAt, 2).ReadAsLittleEndian<ushort>();
			}

			/// <summary>
			/// Use this method to get TemperaturDiff. Source Database-Name is 'TEMPERATUR_DIFF'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>TemperaturDiff</returns>
			public static sbyte GetTemperaturDiffFrom(ReadOnlySpan<byte> data, int dataStartsAt = 407)
			{
				return data.Slice(413 - dataStartsAt, 1).ReadAsLittleEndian<sbyte>(false);
			}

			/// <summary>
			/// Use this method to get Reserved. Source Database-Name is 'RESERVED'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>Reserved</returns>
			public static Array17 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 407)
			{
				return Array17.FromSpan(data.Slice(414 - dataStartsAt, 17));
			}
		}

		internal static class SignalConfig
		{
			public const ushort _StartOffset = 431;
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = ImmutableHashSet.Create<AccessLevel>();
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = ImmutableHashSet.Create<AccessLevel>();

			public const ushort LedGreenBrightness = 431;
			public const ushort LedGreenBrightness_Length = 1;

			public const ushort LedRedBrightness = 432;
			public const ushort LedRedBrightness_Length = 1;

			public const ushort BuzzerVolume = 433;
			public const ushort BuzzerVolume_Length = 1;

			public const ushort BuzzerStimulationFrequencyHz = 434;
			public const ushort BuzzerStimulationFrequencyHz_Length = 2;

			public const ushort LedBlueBrightness = 436;
			public const ushort LedBlueBrightness_Length = 1;

			public const ushort LedYellowBrightnessRed = 437;
			public const ushort LedYellowBrightnessRed_Length = 1;

			public const ushort LedYellowBrightnessGreen = 438;
			public const ushort LedYellowBrightnessGreen_Length = 1;

			public const ushort LedWhiteBrightnessRed = 439;
			public const ushort LedWhiteBrightnessRed_Length = 1;

			public const ushort LedWhiteBrightnessGreen = 440;
			public const ushort LedWhiteBrightnessGreen_Length = 1;

			public const ushort LedWhiteBrightnessBlue = 441;
			public const ushort LedWhiteBrightnessBlue_Length = 1;

			public const ushort Reserved = 442;
			public const ushort Reserved_Length = 5;

			public const ushort _EndOffset = 447;
			public const ushort _Length = 16;

			/// <summary>
			/// Use this method to get LedGreenBrightness. Source Database-Name is 'LED_GREEN_BRIGHTNESS'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>LedGreenBrightness</returns>
			public static byte GetLedGreenBrightnessFrom(ReadOnlySpan<byte> data, int dataStartsAt = 431)
			{
				return data.Slice(431 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
			}

			/// <summary>
			/// Use this method to get LedRedBrightness. Source Database-Name is 'LED_RED_BRIGHTNESS'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>LedRedBrightness</returns>
			public static byte GetLedRedBrightnessFrom(ReadOnlySpan<byte> data, int dataStartsAt = 431)
			{
				return data.Slice(432 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
			}

			/// <summary>
			/// Use this method to get BuzzerVolume. Source Database-Name is 'BUZZER_VOLUME'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>BuzzerVolume</returns>
			public static byte GetBuzzerVolumeFrom(ReadOnlySpan<byte> data, int dataStartsAt = 431)
			{
				return data.Slice(433 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
			}

			/// <summary>
			/// Use this method to get BuzzerStimulationFrequencyHz. Source Database-Name is 'BUZZER_STIMULATION_FREQUENCY_HZ'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>BuzzerStimulationFrequencyHz</returns>
			public static ushort GetBuzzerStimulationFrequencyHzFrom(ReadOnlySpan<byte> data, int dataStartsAt = 431)
			{
				return data.Slice(434 - dataStartsAt, 2).ReadAsLittleEndian<ushort>();
			}

			/// <summary>
			/// Use this method to get LedBlueBrightness. Source Database-Name is 'LED_BLUE_BRIGHTNESS'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>LedBlueBrightness</returns>
			public static byte GetLedBlueBrightnessFrom(ReadOnlySpan<byte> data, int dataStartsAt = 431)
			{
				return data.Slice(436 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
			}

			/// <summary>
			/// Use this method to get LedYellowBrightnessRed. Source Database-Name is 'LED_YELLOW_BRIGHTNESS_RED'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>LedYellowBrightnessRed</returns>
			public static byte GetLedYellowBrightnessRedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 431)
			{
				return data.Slice(437 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
			}

			/// <summary>
			/// Use this method to get LedYellowBrightnessGreen. Source Database-Name is 'LED_YELLOW_BRIGHTNESS_GREEN'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>LedYellowBrightnessGreen</returns>
			public static byte GetLedYellowBrightnessGreenFrom(ReadOnlySpan<byte> data, int dataStartsAt = 431)
			{
				return data.Slice(438 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
			}

			/// <summary>
			/// Use this method to get LedWhiteBrightnessRed. Source Database-Name is 'LED_WHITE_BRIGHTNESS_RED'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>LedWhiteBrightnessRed</returns>
			public static byte GetLedWhiteBrightnessRedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 431)
			{
				return data.Slice(439 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
			}

			/// <summary>
			/// Use this method to get LedWhiteBrightnessGreen. Source Database-Name is 'LED_WHITE_BRIGHTNESS_GREEN'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>LedWhiteBrightnessGreen</returns>
			public static byte GetLedWhiteBrightnessGreenFrom(ReadOnlySpan<byte> data, int dataStartsAt = 431)
			{
				return data.Slice(440 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
			}

			/// <summary>
			/// Use this method to get LedWhiteBrightnessBlue. Source Database-Name is 'LED_WHITE_BRIGHTNESS_BLUE'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>LedWhiteBrightnessBlue</returns>
			public static byte GetLedWhiteBrightnessBlueFrom(ReadOnlySpan<byte> data, int dataStartsAt = 431)
			{
				return data.Slice(441 - dataStartsAt, 1).ReadAsLittleEndian<byte>();
			}

			/// <summary>
			/// Use this method to get Reserved. Source Database-Name is 'RESERVED'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>Reserved</returns>
			public static Array5 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 431)
			{
				return Array5.FromSpan(data.Slice(442 - dataStartsAt, 5));
			}
		}

		internal static class Reserved
		{
			public const ushort _StartOffset = 447;
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = ImmutableHashSet.Create<AccessLevel>();
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = ImmutableHashSet.Create(AccessLevel.Reader, AccessLevel.Customer, AccessLevel.Admin);
			public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = ImmutableHashSet.Create<AccessLevel>();

			public const ushort Reserved_ = 447;
			public const ushort Reserved__Length = 65;

			public const ushort _EndOffset = 512;
			public const ushort _Length = 65;

			/// <summary>
			/// Use this method to get Reserved. Source Database-Name is 'RESERVED'
			/// </summary>
			/// <param name="data">The fully for building LanMessage</param>
			/// <param name="dataStartsAt">The database based offset when the data Span save not at database starting point</param>
			/// <returns>Reserved</returns>
			public static Array65 GetReserved_From(ReadOnlySpan<byte> data, int dataStartsAt = 447)
			{
				return Array65.FromSpan(data.Slice(447 - dataStartsAt, 65));
			}
		}
	}
}
