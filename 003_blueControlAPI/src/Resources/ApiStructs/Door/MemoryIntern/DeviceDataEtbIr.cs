#pragma warning disable 
using System;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using static blueControlAPI.Helper.WhCommHelper;
using blueControlAPI.Resources.ApiStructs.Door.Types;
namespace blueControlAPI.Resources.ApiStructs.Door.MemoryIntern
{
  [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
  internal static class DeviceDataEtbIr 
  {
    internal static class HardwareInfos
    {
      public const ushort _StartOffset = 0;
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = AccessLevel.FromToolLevel(AccessBriefAnlage.FertigungsAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = AccessLevel.FromToolLevel(AccessBriefAnlage.FertigungsAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = AccessLevel.FromToolLevel(AccessBriefAnlage.RohlingAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = AccessLevel.FromToolLevel(AccessBriefAnlage.RohlingAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = AccessLevel.FromToolLevel(AccessBriefAnlage.KundenAnlage, '0');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = AccessLevel.FromToolLevel(AccessBriefAnlage.KundenAnlage, '2');
      public const ushort ElectronicsInfos = 0;
      public const ushort ElectronicsInfos_Length = 32;
      public const ushort AntennaInfos = 32;
      public const ushort AntennaInfos_Length = 32;
      public const ushort MotorInfos = 64;
      public const ushort MotorInfos_Length = 32;
      public const ushort Reserved = 96;
      public const ushort Reserved_Length = 68;
      public const ushort _EndOffset = 164;
      public const ushort _Length = 164;

      public static Array32 GetElectronicsInfosFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0) =>
        Array32.FromSpan(data.Slice(0 - dataStartsAt, 32));

      public static Array32 GetAntennaInfosFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0) =>
        Array32.FromSpan(data.Slice(32 - dataStartsAt, 32));

      public static Array32 GetMotorInfosFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0) =>
        Array32.FromSpan(data.Slice(64 - dataStartsAt, 32));

      public static Array68 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 0) =>
        Array68.FromSpan(data.Slice(96 - dataStartsAt, 68));
    }
    internal static class Reserved2
    {
      public const ushort _StartOffset = 164;
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = AccessLevel.FromToolLevel(AccessBriefAnlage.FertigungsAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = AccessLevel.FromToolLevel(AccessBriefAnlage.FertigungsAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = AccessLevel.FromToolLevel(AccessBriefAnlage.RohlingAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = AccessLevel.FromToolLevel(AccessBriefAnlage.RohlingAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = AccessLevel.FromToolLevel(AccessBriefAnlage.KundenAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = AccessLevel.FromToolLevel(AccessBriefAnlage.KundenAnlage, '2');
      public const ushort Reserved2_ = 164;
      public const ushort Reserved2__Length = 42;
      public const ushort _EndOffset = 206;
      public const ushort _Length = 42;

      public static Array42 GetReserved2_From(ReadOnlySpan<byte> data, int dataStartsAt = 164) =>
        Array42.FromSpan(data.Slice(164 - dataStartsAt, 42));
    }
    internal static class BatteryConfig
    {
      public const ushort _StartOffset = 206;
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = AccessLevel.FromToolLevel(AccessBriefAnlage.FertigungsAnlage, '1');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = AccessLevel.FromToolLevel(AccessBriefAnlage.FertigungsAnlage, '1', '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = AccessLevel.FromToolLevel(AccessBriefAnlage.RohlingAnlage, '1');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = AccessLevel.FromToolLevel(AccessBriefAnlage.RohlingAnlage, '1', '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = AccessLevel.FromToolLevel(AccessBriefAnlage.KundenAnlage, '1');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = AccessLevel.FromToolLevel(AccessBriefAnlage.KundenAnlage, '1', '2');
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
      public const ushort _EndOffset = 274;
      public const ushort _Length = 68;

      public static byte GetBatteryTypeIdFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) =>
        StructHelper.ReadAsLittleEndian<byte>(data.Slice(206 - dataStartsAt, 1), true);

      public static ushort GetNominalVoltageMVFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) =>
        StructHelper.ReadAsLittleEndian<ushort>(data.Slice(207 - dataStartsAt, 2), true);

      public static ushort GetNominalCapacityMAhFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) =>
        StructHelper.ReadAsLittleEndian<ushort>(data.Slice(209 - dataStartsAt, 2), true);

      public static ushort GetLifeCycleInMonthsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) =>
        StructHelper.ReadAsLittleEndian<ushort>(data.Slice(211 - dataStartsAt, 2), true);

      public static ushort GetUsableCapacityinPercentFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) =>
        StructHelper.ReadAsLittleEndian<ushort>(data.Slice(213 - dataStartsAt, 2), true);

      public static ushort GetPowerConsumptionSelfDischargePerDayMAsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) =>
        StructHelper.ReadAsLittleEndian<ushort>(data.Slice(215 - dataStartsAt, 2), true);

      public static ushort GetPowerConsumptionDoorComponentPerDayMAsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) =>
        StructHelper.ReadAsLittleEndian<ushort>(data.Slice(217 - dataStartsAt, 2), true);

      public static ushort GetPowerConsumptionRadioModulePerDayMAsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) =>
        StructHelper.ReadAsLittleEndian<ushort>(data.Slice(219 - dataStartsAt, 2), true);

      public static ushort GetPowerConsumptionDoorStatePerDayMAsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) =>
        StructHelper.ReadAsLittleEndian<ushort>(data.Slice(221 - dataStartsAt, 2), true);

      public static ushort GetAverageCurrentConsumptionStartupUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) =>
        StructHelper.ReadAsLittleEndian<ushort>(data.Slice(223 - dataStartsAt, 2), true);

      public static ushort GetAverageCurrentConsumptionExternalRfUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) =>
        StructHelper.ReadAsLittleEndian<ushort>(data.Slice(225 - dataStartsAt, 2), true);

      public static ushort GetAverageCurrentConsumptionInternalRfUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) =>
        StructHelper.ReadAsLittleEndian<ushort>(data.Slice(227 - dataStartsAt, 2), true);

      public static ushort GetAverageCurrentConsumptionSioUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) =>
        StructHelper.ReadAsLittleEndian<ushort>(data.Slice(229 - dataStartsAt, 2), true);

      public static ushort GetAverageCurrentConsumptionStandbyWithActuatorUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) =>
        StructHelper.ReadAsLittleEndian<ushort>(data.Slice(231 - dataStartsAt, 2), true);

      public static ushort GetPowerConsumptionDoorComponentWithActiveAutoDfgPerDayMAsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) =>
        StructHelper.ReadAsLittleEndian<ushort>(data.Slice(233 - dataStartsAt, 2), true);

      public static ushort GetAverageCurrentConsumptionRadioModuleUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) =>
        StructHelper.ReadAsLittleEndian<ushort>(data.Slice(235 - dataStartsAt, 2), true);

      public static ushort GetAverageCurrentConsumptionDoorStateUAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) =>
        StructHelper.ReadAsLittleEndian<ushort>(data.Slice(237 - dataStartsAt, 2), true);

      public static ushort GetVoltageThresholdGoodmVFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) =>
        StructHelper.ReadAsLittleEndian<ushort>(data.Slice(239 - dataStartsAt, 2), true);

      public static ushort GetVoltageThresholdBadmVFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) =>
        StructHelper.ReadAsLittleEndian<ushort>(data.Slice(241 - dataStartsAt, 2), true);

      public static ushort GetVoltageThresholdEmptymVFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) =>
        StructHelper.ReadAsLittleEndian<ushort>(data.Slice(243 - dataStartsAt, 2), true);

      public static ushort GetVoltageThresholdBackToGoodmVFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) =>
        StructHelper.ReadAsLittleEndian<ushort>(data.Slice(245 - dataStartsAt, 2), true);

      public static ushort GetMaxCounterBatteryGoodFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) =>
        StructHelper.ReadAsLittleEndian<ushort>(data.Slice(247 - dataStartsAt, 2), true);

      public static byte GetReserve_2From(ReadOnlySpan<byte> data, int dataStartsAt = 206) =>
        StructHelper.ReadAsLittleEndian<byte>(data.Slice(249 - dataStartsAt, 1), true);

      public static Array16 GetBatteryTypeFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) =>
        Array16.FromSpan(data.Slice(250 - dataStartsAt, 16));

      public static ushort GetAverageCurrentConsumptionRFDuringUnlockTimeuAsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) =>
        StructHelper.ReadAsLittleEndian<ushort>(data.Slice(266 - dataStartsAt, 2), true);

      public static ushort GetAverageCurrentConsumptionActuatoruAsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) =>
        StructHelper.ReadAsLittleEndian<ushort>(data.Slice(268 - dataStartsAt, 2), true);

      public static Array2 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) =>
        Array2.FromSpan(data.Slice(270 - dataStartsAt, 2));

      public static ushort GetTableVersionFrom(ReadOnlySpan<byte> data, int dataStartsAt = 206) =>
        StructHelper.ReadAsLittleEndian<ushort>(data.Slice(272 - dataStartsAt, 2), true);
    }
    internal static class RFConfig
    {
      public const ushort _StartOffset = 274;
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = AccessLevel.FromToolLevel(AccessBriefAnlage.FertigungsAnlage, '0');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = AccessLevel.FromToolLevel(AccessBriefAnlage.FertigungsAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = AccessLevel.FromToolLevel(AccessBriefAnlage.RohlingAnlage, '0');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = AccessLevel.FromToolLevel(AccessBriefAnlage.RohlingAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = AccessLevel.FromToolLevel(AccessBriefAnlage.KundenAnlage, '0');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = AccessLevel.FromToolLevel(AccessBriefAnlage.KundenAnlage, '2');
      public const ushort Reserved = 319;
      public const ushort Reserved_Length = 8;
      public const ushort _EndOffset = 327;
      public const ushort _Length = 53;

      public static Array8 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) =>
        Array8.FromSpan(data.Slice(319 - dataStartsAt, 8));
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

        public static ushort GetLpcdDetectionPulseUsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) =>
          StructHelper.ReadAsLittleEndian<ushort>(data.Slice(274 - dataStartsAt, 2), true);

        public static ushort GetLpcdPowerDownMsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) =>
          StructHelper.ReadAsLittleEndian<ushort>(data.Slice(276 - dataStartsAt, 2), true);

        public static byte GetLpcdOptionsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) =>
          StructHelper.ReadAsLittleEndian<byte>(data.Slice(278 - dataStartsAt, 1), true);

        public static byte GetVTuneSettingsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) =>
          StructHelper.ReadAsLittleEndian<byte>(data.Slice(279 - dataStartsAt, 1), true);

        public static byte GetOverwriteDefaultRegisterValues106kBitpersFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) =>
          StructHelper.ReadAsLittleEndian<byte>(data.Slice(280 - dataStartsAt, 1), true);

        public static byte GetDrvModeRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274) =>
          StructHelper.ReadAsLittleEndian<byte>(data.Slice(281 - dataStartsAt, 1), true);

        public static byte GetTxAmpRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274) =>
          StructHelper.ReadAsLittleEndian<byte>(data.Slice(282 - dataStartsAt, 1), true);

        public static byte GetTxConRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274) =>
          StructHelper.ReadAsLittleEndian<byte>(data.Slice(283 - dataStartsAt, 1), true);

        public static byte GetTxIRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274) =>
          StructHelper.ReadAsLittleEndian<byte>(data.Slice(284 - dataStartsAt, 1), true);

        public static byte GetTxCrcPresetRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274) =>
          StructHelper.ReadAsLittleEndian<byte>(data.Slice(285 - dataStartsAt, 1), true);

        public static byte GetRxCrcPresetRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274) =>
          StructHelper.ReadAsLittleEndian<byte>(data.Slice(286 - dataStartsAt, 1), true);

        public static byte GetTxDataNumRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274) =>
          StructHelper.ReadAsLittleEndian<byte>(data.Slice(287 - dataStartsAt, 1), true);

        public static byte GetTxDataModWidthRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274) =>
          StructHelper.ReadAsLittleEndian<byte>(data.Slice(288 - dataStartsAt, 1), true);

        public static byte GetTxSym10BurstLenRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274) =>
          StructHelper.ReadAsLittleEndian<byte>(data.Slice(289 - dataStartsAt, 1), true);

        public static byte GetTxWaitCtrlRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274) =>
          StructHelper.ReadAsLittleEndian<byte>(data.Slice(290 - dataStartsAt, 1), true);

        public static byte GetFrameConRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274) =>
          StructHelper.ReadAsLittleEndian<byte>(data.Slice(291 - dataStartsAt, 1), true);

        public static byte GetRxCtrlRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274) =>
          StructHelper.ReadAsLittleEndian<byte>(data.Slice(292 - dataStartsAt, 1), true);

        public static byte GetRxThresholdRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274) =>
          StructHelper.ReadAsLittleEndian<byte>(data.Slice(293 - dataStartsAt, 1), true);

        public static byte GetRcvRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274) =>
          StructHelper.ReadAsLittleEndian<byte>(data.Slice(294 - dataStartsAt, 1), true);

        public static byte GetRxAnaRegister106From(ReadOnlySpan<byte> data, int dataStartsAt = 274) =>
          StructHelper.ReadAsLittleEndian<byte>(data.Slice(295 - dataStartsAt, 1), true);

        public static byte GetSigoutRegisterFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) =>
          StructHelper.ReadAsLittleEndian<byte>(data.Slice(296 - dataStartsAt, 1), true);

        public static byte GetEnableAuxFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) =>
          StructHelper.ReadAsLittleEndian<byte>(data.Slice(297 - dataStartsAt, 1), true);

        public static byte GetAuxRegisterFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) =>
          StructHelper.ReadAsLittleEndian<byte>(data.Slice(298 - dataStartsAt, 1), true);

        public static Array10 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 274) =>
          Array10.FromSpan(data.Slice(299 - dataStartsAt, 10));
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

        public static ushort GetAdcValueUpperBoundFrom(ReadOnlySpan<byte> data, int dataStartsAt = 309) =>
          StructHelper.ReadAsLittleEndian<ushort>(data.Slice(309 - dataStartsAt, 2), true);

        public static ushort GetAdcValueLowerBoundFrom(ReadOnlySpan<byte> data, int dataStartsAt = 309) =>
          StructHelper.ReadAsLittleEndian<ushort>(data.Slice(311 - dataStartsAt, 2), true);

        public static byte GetAdcValueSwitchLevelFrom(ReadOnlySpan<byte> data, int dataStartsAt = 309) =>
          StructHelper.ReadAsLittleEndian<byte>(data.Slice(313 - dataStartsAt, 1), true);

        public static byte GetLPCDDebugConfigFrom(ReadOnlySpan<byte> data, int dataStartsAt = 309) =>
          StructHelper.ReadAsLittleEndian<byte>(data.Slice(314 - dataStartsAt, 1), true);

        public static Array4 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 309) =>
          Array4.FromSpan(data.Slice(315 - dataStartsAt, 4));
      }
    }
    internal static class RTCConfig
    {
      public const ushort _StartOffset = 327;
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = AccessLevel.FromToolLevel(AccessBriefAnlage.FertigungsAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = AccessLevel.FromToolLevel(AccessBriefAnlage.FertigungsAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = AccessLevel.FromToolLevel(AccessBriefAnlage.RohlingAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = AccessLevel.FromToolLevel(AccessBriefAnlage.RohlingAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = AccessLevel.FromToolLevel(AccessBriefAnlage.KundenAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = AccessLevel.FromToolLevel(AccessBriefAnlage.KundenAnlage, '2');
      public const ushort InterruptTime = 327;
      public const ushort InterruptTime_Length = 2;
      public const ushort Reserved = 329;
      public const ushort Reserved_Length = 34;
      public const ushort _EndOffset = 363;
      public const ushort _Length = 36;

      public static ushort GetInterruptTimeFrom(ReadOnlySpan<byte> data, int dataStartsAt = 327) =>
        StructHelper.ReadAsLittleEndian<ushort>(data.Slice(327 - dataStartsAt, 2), true);

      public static Array34 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 327) =>
        Array34.FromSpan(data.Slice(329 - dataStartsAt, 34));
    }
    internal static class SIOConfig
    {
      public const ushort _StartOffset = 363;
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = AccessLevel.FromToolLevel(AccessBriefAnlage.FertigungsAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = AccessLevel.FromToolLevel(AccessBriefAnlage.FertigungsAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = AccessLevel.FromToolLevel(AccessBriefAnlage.RohlingAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = AccessLevel.FromToolLevel(AccessBriefAnlage.RohlingAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = AccessLevel.FromToolLevel(AccessBriefAnlage.KundenAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = AccessLevel.FromToolLevel(AccessBriefAnlage.KundenAnlage, '2');
      public const ushort InterfaceUsage = 363;
      public const ushort InterfaceUsage_Length = 1;
      public const ushort BaudRate = 364;
      public const ushort BaudRate_Length = 3;
      public const ushort Reserved = 367;
      public const ushort Reserved_Length = 8;
      public const ushort _EndOffset = 375;
      public const ushort _Length = 12;

      public static byte GetInterfaceUsageFrom(ReadOnlySpan<byte> data, int dataStartsAt = 363) =>
        StructHelper.ReadAsLittleEndian<byte>(data.Slice(363 - dataStartsAt, 1), true);

      public static CytaZa GetBaudRateFrom(ReadOnlySpan<byte> data, int dataStartsAt = 363) =>
        CytaZa.FromSpan(data.Slice(364 - dataStartsAt, 3));

      public static Array8 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 363) =>
        Array8.FromSpan(data.Slice(367 - dataStartsAt, 8));
    }
    internal static class PowerConfig
    {
      public const ushort _StartOffset = 375;
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = AccessLevel.FromToolLevel(AccessBriefAnlage.FertigungsAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = AccessLevel.FromToolLevel(AccessBriefAnlage.FertigungsAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = AccessLevel.FromToolLevel(AccessBriefAnlage.RohlingAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = AccessLevel.FromToolLevel(AccessBriefAnlage.RohlingAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = AccessLevel.FromToolLevel(AccessBriefAnlage.KundenAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = AccessLevel.FromToolLevel(AccessBriefAnlage.KundenAnlage, '2');
      public const ushort ChargeCountActive = 375;
      public const ushort ChargeCountActive_Length = 1;
      public const ushort BatteryWarnLevelConfig = 376;
      public const ushort BatteryWarnLevelConfig_Length = 1;
      public const ushort VoltageBatteryRemovedMV = 377;
      public const ushort VoltageBatteryRemovedMV_Length = 2;
      public const ushort Reserved = 379;
      public const ushort Reserved_Length = 28;
      public const ushort _EndOffset = 407;
      public const ushort _Length = 32;

      public static byte GetChargeCountActiveFrom(ReadOnlySpan<byte> data, int dataStartsAt = 375) =>
        StructHelper.ReadAsLittleEndian<byte>(data.Slice(375 - dataStartsAt, 1), true);

      public static byte GetBatteryWarnLevelConfigFrom(ReadOnlySpan<byte> data, int dataStartsAt = 375) =>
        StructHelper.ReadAsLittleEndian<byte>(data.Slice(376 - dataStartsAt, 1), true);

      public static ushort GetVoltageBatteryRemovedMVFrom(ReadOnlySpan<byte> data, int dataStartsAt = 375) =>
        StructHelper.ReadAsLittleEndian<ushort>(data.Slice(377 - dataStartsAt, 2), true);

      public static Array28 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 375) =>
        Array28.FromSpan(data.Slice(379 - dataStartsAt, 28));
    }
    internal static class TransponderTestConfig
    {
      public const ushort _StartOffset = 407;
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = AccessLevel.FromToolLevel(AccessBriefAnlage.FertigungsAnlage, '0');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = AccessLevel.FromToolLevel(AccessBriefAnlage.FertigungsAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = AccessLevel.FromToolLevel(AccessBriefAnlage.RohlingAnlage, '0');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = AccessLevel.FromToolLevel(AccessBriefAnlage.RohlingAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = AccessLevel.FromToolLevel(AccessBriefAnlage.KundenAnlage, '0');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = AccessLevel.FromToolLevel(AccessBriefAnlage.KundenAnlage, '2');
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

      public static ushort GetAccessCounterDiffFrom(ReadOnlySpan<byte> data, int dataStartsAt = 407) =>
        StructHelper.ReadAsLittleEndian<ushort>(data.Slice(407 - dataStartsAt, 2), true);

      public static ushort GetZeitDiffFrom(ReadOnlySpan<byte> data, int dataStartsAt = 407) =>
        StructHelper.ReadAsLittleEndian<ushort>(data.Slice(409 - dataStartsAt, 2), true);

      public static ushort GetVoltage1DiffFrom(ReadOnlySpan<byte> data, int dataStartsAt = 407) =>
        StructHelper.ReadAsLittleEndian<ushort>(data.Slice(411 - dataStartsAt, 2), true);

      public static sbyte GetTemperaturDiffFrom(ReadOnlySpan<byte> data, int dataStartsAt = 407) =>
        StructHelper.ReadAsLittleEndian<sbyte>(data.Slice(413 - dataStartsAt, 1), false);

      public static Array17 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 407) =>
        Array17.FromSpan(data.Slice(414 - dataStartsAt, 17));
    }
    internal static class SignalConfig
    {
      public const ushort _StartOffset = 431;
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = AccessLevel.FromToolLevel(AccessBriefAnlage.FertigungsAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = AccessLevel.FromToolLevel(AccessBriefAnlage.FertigungsAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = AccessLevel.FromToolLevel(AccessBriefAnlage.RohlingAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = AccessLevel.FromToolLevel(AccessBriefAnlage.RohlingAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = AccessLevel.FromToolLevel(AccessBriefAnlage.KundenAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = AccessLevel.FromToolLevel(AccessBriefAnlage.KundenAnlage, '2');
      public const ushort LedLocation = 431;
      public const ushort LedLocation_Length = 1;
      public const ushort _EndOffset = 432;
      public const ushort _Length = 1;

      public static byte GetLedLocationFrom(ReadOnlySpan<byte> data, int dataStartsAt = 431) =>
        StructHelper.ReadAsLittleEndian<byte>(data.Slice(431 - dataStartsAt, 1), true);
    }
    internal static class Reserved
    {
      public const ushort _StartOffset = 432;
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = AccessLevel.FromToolLevel(AccessBriefAnlage.FertigungsAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = AccessLevel.FromToolLevel(AccessBriefAnlage.FertigungsAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = AccessLevel.FromToolLevel(AccessBriefAnlage.RohlingAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = AccessLevel.FromToolLevel(AccessBriefAnlage.RohlingAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = AccessLevel.FromToolLevel(AccessBriefAnlage.KundenAnlage, '2');
      public static readonly System.Collections.Immutable.ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = AccessLevel.FromToolLevel(AccessBriefAnlage.KundenAnlage, '2');
      public const ushort Reserved_ = 432;
      public const ushort Reserved__Length = 80;
      public const ushort _EndOffset = 512;
      public const ushort _Length = 80;

      public static Array80 GetReserved_From(ReadOnlySpan<byte> data, int dataStartsAt = 432) =>
        Array80.FromSpan(data.Slice(432 - dataStartsAt, 80));
    }
  }
}
#pragma warning restore
