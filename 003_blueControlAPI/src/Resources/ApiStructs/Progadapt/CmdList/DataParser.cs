using System;
using System.CodeDom.Compiler;

namespace blueControlAPI.Resources.ApiStructs.Progadapt.CmdList
{
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class DataParser
    {
        internal static IApiProgadaptCmdData ParseCmdData(ushort cmdCode, ReadOnlySpan<byte> data)
        {
            switch (cmdCode)
            {
                case 0x0001: return General.ReadInfo.CmdData.FromSpan(data);
                case 0x0002: return General.ReadProgrammingInfos.CmdData.FromSpan(data);
                case 0x0003: return General.BurnInLANBENEX.CmdData.FromSpan(data);
                case 0x0004: return General.RestartMcu.CmdData.FromSpan(data);
                case 0x0005: return General.ReadFreeRtosInfo.CmdData.FromSpan(data);
                case 0x0006: return General.ActivateRdpLevel1.CmdData.FromSpan(data);
                case 0x0007: return General.ActivateRdpLevel2.CmdData.FromSpan(data);
                case 0x0008: return General.ReadRdpLevel.CmdData.FromSpan(data);
                case 0x0009: return General.ReadDualBankInfo.CmdData.FromSpan(data);
                case 0x000B: return General.LoopbackDelayed.CmdData.FromSpan(data);
                case 0x0100: return Transparent.ExchangeReader.CmdData.FromSpan(data);
                case 0x0200: return MemoryIntern.WriteAppData.CmdData.FromSpan(data);
                case 0x0201: return MemoryIntern.WriteDeviceData.CmdData.FromSpan(data);
                case 0x0202: return MemoryIntern.ReadAppData.CmdData.FromSpan(data);
                case 0x0203: return MemoryIntern.ReadDeviceData.CmdData.FromSpan(data);
                case 0x0204: return MemoryIntern.InitializeWithDefaultData.CmdData.FromSpan(data);
                case 0x0601: return FirmwareUpdate.AuthorizeUpdate.CmdData.FromSpan(data);
                case 0x0602: return FirmwareUpdate.WriteUpdateBytes.CmdData.FromSpan(data);
                case 0x0603: return FirmwareUpdate.VerifyAndExecuteUpdate.CmdData.FromSpan(data);
                case 0x0604: return FirmwareUpdate.AbortUpdate.CmdData.FromSpan(data);
                case 0x0605: return FirmwareUpdate.ReadStatus.CmdData.FromSpan(data);
                case 0x0606: return FirmwareUpdate.ReadSignature.CmdData.FromSpan(data);
                case 0x2101: return HceController.StartConnection.CmdData.FromSpan(data);
                case 0x2102: return HceController.SetAutoStopConnectionTimeout.CmdData.FromSpan(data);
                case 0x2103: return HceController.FetchCommandApdu.CmdData.FromSpan(data);
                case 0x2104: return HceController.TransmitResponseApdu.CmdData.FromSpan(data);
                case 0x2105: return HceController.StopConnection.CmdData.FromSpan(data);
                case 0x2201: return HceTestApp.ReadLoopbackFile.CmdData.FromSpan(data);
                case 0x2202: return HceTestApp.WriteLoopbackFile.CmdData.FromSpan(data);
                case 0x2301: return HceTask.SetStartCardEmulationOnExternalRfMode.CmdData.FromSpan(data);
                case 0x2302: return HceTask.GetStartCardEmulationOnExternalRfMode.CmdData.FromSpan(data);
                case 0x2303: return HceTask.ClearCardEmulationStatistics.CmdData.FromSpan(data);
                case 0x2304: return HceTask.ReadCardEmulationStatistics.CmdData.FromSpan(data);
                case 0x8201: return LLFpga.FirmwareVersionlesen.CmdData.FromSpan(data);
                case 0x8202: return LLFpga.Registerlesen.CmdData.FromSpan(data);
                case 0x8203: return LLFpga.Registerschreiben.CmdData.FromSpan(data);
                case 0x8204: return LLFpga.FirmwareUpdateschreiben.CmdData.FromSpan(data);
                case 0x8211: return LLFpga.SetFpgaFrequency.CmdData.FromSpan(data);
                case 0x8212: return LLFpga.GetFpgaFrequency.CmdData.FromSpan(data);
                case 0x8213: return LLFpga.ConfigureTestpins.CmdData.FromSpan(data);
                case 0x8214: return LLFpga.ReadIdCodeAndTraceId.CmdData.FromSpan(data);
                case 0x8301: return LLRfFrontendToReader.GetFrontendInfos.CmdData.FromSpan(data);
                case 0x8302: return LLRfFrontendToReader.InitializeFrontendModeObsolet.CmdData.FromSpan(data);
                case 0x8303: return LLRfFrontendToReader.SetDataTransferModeObsolet.CmdData.FromSpan(data);
                case 0x8304: return LLRfFrontendToReader.SetRfCarrierEnabledObsolet.CmdData.FromSpan(data);
                case 0x8305: return LLRfFrontendToReader.SetRfDriverVoltageObsolet.CmdData.FromSpan(data);
                case 0x8306: return LLRfFrontendToReader.SetRfDriverCurrentLimitObsolet.CmdData.FromSpan(data);
                case 0x8307: return LLRfFrontendToReader.SetModulationLevelVoltageObsolet.CmdData.FromSpan(data);
                case 0x830A: return LLRfFrontendToReader.SetCapacityC2Obsolet.CmdData.FromSpan(data);
                case 0x830B: return LLRfFrontendToReader.SetCapacityC2Switch1Obsolet.CmdData.FromSpan(data);
                case 0x830C: return LLRfFrontendToReader.GetFrontendInfosNew.CmdData.FromSpan(data);
                case 0x830D: return LLRfFrontendToReader.SetCapacityC2Switch2Obsolet.CmdData.FromSpan(data);
                case 0x8310: return LLRfFrontendToReader.MeasureAntennaVoltage.CmdData.FromSpan(data);
                case 0x8311: return LLRfFrontendToReader.MeasureRfDriverCurrent.CmdData.FromSpan(data);
                case 0x8312: return LLRfFrontendToReader.MeasureRfDriverVoltageLimited.CmdData.FromSpan(data);
                case 0x8320: return LLRfFrontendToReader.SweepFpgaFrequencyWhileMeasureAntennaVoltage.CmdData.FromSpan(data);
                case 0x8321: return LLRfFrontendToReader.SweepC1C2WhileMeasureAntennaVoltage.CmdData.FromSpan(data);
                case 0x8322: return LLRfFrontendToReader.TransmitTestDataObsolet.CmdData.FromSpan(data);
                case 0x8323: return LLRfFrontendToReader.SweepFpgaFrequencyWhileMeasureAntennaVoltageNew.CmdData.FromSpan(data);
                case 0x8324: return LLRfFrontendToReader.SweepFpgaFrequencyWhileMeasureAntennaVoltageShortPulsed.CmdData.FromSpan(data);
                case 0x8325: return LLRfFrontendToReader.MeasurePoweradapterDemodulatorVoltage.CmdData.FromSpan(data);
                case 0x8401: return LLRfFrontendToTransp.GetFrontendInfos.CmdData.FromSpan(data);
                case 0x8403: return LLRfFrontendToTransp.SetDataTransferModeObsolet.CmdData.FromSpan(data);
                case 0x8404: return LLRfFrontendToTransp.SetRfEnabledObsolet.CmdData.FromSpan(data);
                case 0x8412: return LLRfFrontendToTransp.GenerateTestpattern.CmdData.FromSpan(data);
                case 0x8413: return LLRfFrontendToTransp.MeasureExtTranspDemodSettlingTime.CmdData.FromSpan(data);
                case 0x8414: return LLRfFrontendToTransp.TestTimeBetweenFpgaStartupandReqA.CmdData.FromSpan(data);
                case 0x8501: return LLMax77651.MeasureUsbVoltage.CmdData.FromSpan(data);
                case 0x8502: return LLMax77651.MeasureBatteryVoltage.CmdData.FromSpan(data);
                case 0x8503: return LLMax77651.MeasureSysVoltage.CmdData.FromSpan(data);
                case 0x8504: return LLMax77651.ShowLedColor.CmdData.FromSpan(data);
                case 0x8505: return LLMax77651.MeasureUsbCurrent.CmdData.FromSpan(data);
                case 0x8510: return LLMax77651.ReadRegister.CmdData.FromSpan(data);
                case 0x8601: return LLMcu.GetMcuInfos.CmdData.FromSpan(data);
                case 0x8602: return LLMcu.EnableLsco.CmdData.FromSpan(data);
                case 0x8603: return LLMcu.MeasureTemperature.CmdData.FromSpan(data);
                default: throw new ArgumentOutOfRangeException(nameof(cmdCode), cmdCode, "Unknown CmdCode");
            }
        }

        internal static IApiProgadaptCmdData ParseCmdData(ushort cmdCode, ReadOnlySpan<byte> data, out int bytesRead)
        {
            switch (cmdCode)
            {
                case 0x0001: return General.ReadInfo.CmdData.FromSpan(data, out bytesRead);
                case 0x0002: return General.ReadProgrammingInfos.CmdData.FromSpan(data, out bytesRead);
                case 0x0003: return General.BurnInLANBENEX.CmdData.FromSpan(data, out bytesRead);
                case 0x0004: return General.RestartMcu.CmdData.FromSpan(data, out bytesRead);
                case 0x0005: return General.ReadFreeRtosInfo.CmdData.FromSpan(data, out bytesRead);
                case 0x0006: return General.ActivateRdpLevel1.CmdData.FromSpan(data, out bytesRead);
                case 0x0007: return General.ActivateRdpLevel2.CmdData.FromSpan(data, out bytesRead);
                case 0x0008: return General.ReadRdpLevel.CmdData.FromSpan(data, out bytesRead);
                case 0x0009: return General.ReadDualBankInfo.CmdData.FromSpan(data, out bytesRead);
                case 0x000B: return General.LoopbackDelayed.CmdData.FromSpan(data, out bytesRead);
                case 0x0100: return Transparent.ExchangeReader.CmdData.FromSpan(data, out bytesRead);
                case 0x0200: return MemoryIntern.WriteAppData.CmdData.FromSpan(data, out bytesRead);
                case 0x0201: return MemoryIntern.WriteDeviceData.CmdData.FromSpan(data, out bytesRead);
                case 0x0202: return MemoryIntern.ReadAppData.CmdData.FromSpan(data, out bytesRead);
                case 0x0203: return MemoryIntern.ReadDeviceData.CmdData.FromSpan(data, out bytesRead);
                case 0x0204: return MemoryIntern.InitializeWithDefaultData.CmdData.FromSpan(data, out bytesRead);
                case 0x0601: return FirmwareUpdate.AuthorizeUpdate.CmdData.FromSpan(data, out bytesRead);
                case 0x0602: return FirmwareUpdate.WriteUpdateBytes.CmdData.FromSpan(data, out bytesRead);
                case 0x0603: return FirmwareUpdate.VerifyAndExecuteUpdate.CmdData.FromSpan(data, out bytesRead);
                case 0x0604: return FirmwareUpdate.AbortUpdate.CmdData.FromSpan(data, out bytesRead);
                case 0x0605: return FirmwareUpdate.ReadStatus.CmdData.FromSpan(data, out bytesRead);
                case 0x0606: return FirmwareUpdate.ReadSignature.CmdData.FromSpan(data, out bytesRead);
                case 0x2101: return HceController.StartConnection.CmdData.FromSpan(data, out bytesRead);
                case 0x2102: return HceController.SetAutoStopConnectionTimeout.CmdData.FromSpan(data, out bytesRead);
                case 0x2103: return HceController.FetchCommandApdu.CmdData.FromSpan(data, out bytesRead);
                case 0x2104: return HceController.TransmitResponseApdu.CmdData.FromSpan(data, out bytesRead);
                case 0x2105: return HceController.StopConnection.CmdData.FromSpan(data, out bytesRead);
                case 0x2201: return HceTestApp.ReadLoopbackFile.CmdData.FromSpan(data, out bytesRead);
                case 0x2202: return HceTestApp.WriteLoopbackFile.CmdData.FromSpan(data, out bytesRead);
                case 0x2301: return HceTask.SetStartCardEmulationOnExternalRfMode.CmdData.FromSpan(data, out bytesRead);
                case 0x2302: return HceTask.GetStartCardEmulationOnExternalRfMode.CmdData.FromSpan(data, out bytesRead);
                case 0x2303: return HceTask.ClearCardEmulationStatistics.CmdData.FromSpan(data, out bytesRead);
                case 0x2304: return HceTask.ReadCardEmulationStatistics.CmdData.FromSpan(data, out bytesRead);
                case 0x8201: return LLFpga.FirmwareVersionlesen.CmdData.FromSpan(data, out bytesRead);
                case 0x8202: return LLFpga.Registerlesen.CmdData.FromSpan(data, out bytesRead);
                case 0x8203: return LLFpga.Registerschreiben.CmdData.FromSpan(data, out bytesRead);
                case 0x8204: return LLFpga.FirmwareUpdateschreiben.CmdData.FromSpan(data, out bytesRead);
                case 0x8211: return LLFpga.SetFpgaFrequency.CmdData.FromSpan(data, out bytesRead);
                case 0x8212: return LLFpga.GetFpgaFrequency.CmdData.FromSpan(data, out bytesRead);
                case 0x8213: return LLFpga.ConfigureTestpins.CmdData.FromSpan(data, out bytesRead);
                case 0x8214: return LLFpga.ReadIdCodeAndTraceId.CmdData.FromSpan(data, out bytesRead);
                case 0x8301: return LLRfFrontendToReader.GetFrontendInfos.CmdData.FromSpan(data, out bytesRead);
                case 0x8302: return LLRfFrontendToReader.InitializeFrontendModeObsolet.CmdData.FromSpan(data, out bytesRead);
                case 0x8303: return LLRfFrontendToReader.SetDataTransferModeObsolet.CmdData.FromSpan(data, out bytesRead);
                case 0x8304: return LLRfFrontendToReader.SetRfCarrierEnabledObsolet.CmdData.FromSpan(data, out bytesRead);
                case 0x8305: return LLRfFrontendToReader.SetRfDriverVoltageObsolet.CmdData.FromSpan(data, out bytesRead);
                case 0x8306: return LLRfFrontendToReader.SetRfDriverCurrentLimitObsolet.CmdData.FromSpan(data, out bytesRead);
                case 0x8307: return LLRfFrontendToReader.SetModulationLevelVoltageObsolet.CmdData.FromSpan(data, out bytesRead);
                case 0x830A: return LLRfFrontendToReader.SetCapacityC2Obsolet.CmdData.FromSpan(data, out bytesRead);
                case 0x830B: return LLRfFrontendToReader.SetCapacityC2Switch1Obsolet.CmdData.FromSpan(data, out bytesRead);
                case 0x830C: return LLRfFrontendToReader.GetFrontendInfosNew.CmdData.FromSpan(data, out bytesRead);
                case 0x830D: return LLRfFrontendToReader.SetCapacityC2Switch2Obsolet.CmdData.FromSpan(data, out bytesRead);
                case 0x8310: return LLRfFrontendToReader.MeasureAntennaVoltage.CmdData.FromSpan(data, out bytesRead);
                case 0x8311: return LLRfFrontendToReader.MeasureRfDriverCurrent.CmdData.FromSpan(data, out bytesRead);
                case 0x8312: return LLRfFrontendToReader.MeasureRfDriverVoltageLimited.CmdData.FromSpan(data, out bytesRead);
                case 0x8320: return LLRfFrontendToReader.SweepFpgaFrequencyWhileMeasureAntennaVoltage.CmdData.FromSpan(data, out bytesRead);
                case 0x8321: return LLRfFrontendToReader.SweepC1C2WhileMeasureAntennaVoltage.CmdData.FromSpan(data, out bytesRead);
                case 0x8322: return LLRfFrontendToReader.TransmitTestDataObsolet.CmdData.FromSpan(data, out bytesRead);
                case 0x8323: return LLRfFrontendToReader.SweepFpgaFrequencyWhileMeasureAntennaVoltageNew.CmdData.FromSpan(data, out bytesRead);
                case 0x8324: return LLRfFrontendToReader.SweepFpgaFrequencyWhileMeasureAntennaVoltageShortPulsed.CmdData.FromSpan(data, out bytesRead);
                case 0x8325: return LLRfFrontendToReader.MeasurePoweradapterDemodulatorVoltage.CmdData.FromSpan(data, out bytesRead);
                case 0x8401: return LLRfFrontendToTransp.GetFrontendInfos.CmdData.FromSpan(data, out bytesRead);
                case 0x8403: return LLRfFrontendToTransp.SetDataTransferModeObsolet.CmdData.FromSpan(data, out bytesRead);
                case 0x8404: return LLRfFrontendToTransp.SetRfEnabledObsolet.CmdData.FromSpan(data, out bytesRead);
                case 0x8412: return LLRfFrontendToTransp.GenerateTestpattern.CmdData.FromSpan(data, out bytesRead);
                case 0x8413: return LLRfFrontendToTransp.MeasureExtTranspDemodSettlingTime.CmdData.FromSpan(data, out bytesRead);
                case 0x8414: return LLRfFrontendToTransp.TestTimeBetweenFpgaStartupandReqA.CmdData.FromSpan(data, out bytesRead);
                case 0x8501: return LLMax77651.MeasureUsbVoltage.CmdData.FromSpan(data, out bytesRead);
                case 0x8502: return LLMax77651.MeasureBatteryVoltage.CmdData.FromSpan(data, out bytesRead);
                case 0x8503: return LLMax77651.MeasureSysVoltage.CmdData.FromSpan(data, out bytesRead);
                case 0x8504: return LLMax77651.ShowLedColor.CmdData.FromSpan(data, out bytesRead);
                case 0x8505: return LLMax77651.MeasureUsbCurrent.CmdData.FromSpan(data, out bytesRead);
                case 0x8510: return LLMax77651.ReadRegister.CmdData.FromSpan(data, out bytesRead);
                case 0x8601: return LLMcu.GetMcuInfos.CmdData.FromSpan(data, out bytesRead);
                case 0x8602: return LLMcu.EnableLsco.CmdData.FromSpan(data, out bytesRead);
                case 0x8603: return LLMcu.MeasureTemperature.CmdData.FromSpan(data, out bytesRead);
                default: throw new ArgumentOutOfRangeException(nameof(cmdCode), cmdCode, "Unknown CmdCode");
            }
        }

        internal static IApiProgadaptRespData ParseRespData(ushort cmdCode, ReadOnlySpan<byte> data)
        {
            switch (cmdCode)
            {
                case 0x0001: return General.ReadInfo.RespData.FromSpan(data);
                case 0x0002: return General.ReadProgrammingInfos.RespData.FromSpan(data);
                case 0x0003: return General.BurnInLANBENEX.RespData.FromSpan(data);
                case 0x0004: return General.RestartMcu.RespData.FromSpan(data);
                case 0x0005: return General.ReadFreeRtosInfo.RespData.FromSpan(data);
                case 0x0006: return General.ActivateRdpLevel1.RespData.FromSpan(data);
                case 0x0007: return General.ActivateRdpLevel2.RespData.FromSpan(data);
                case 0x0008: return General.ReadRdpLevel.RespData.FromSpan(data);
                case 0x0009: return General.ReadDualBankInfo.RespData.FromSpan(data);
                case 0x000B: return General.LoopbackDelayed.RespData.FromSpan(data);
                case 0x0100: return Transparent.ExchangeReader.RespData.FromSpan(data);
                case 0x0200: return MemoryIntern.WriteAppData.RespData.FromSpan(data);
                case 0x0201: return MemoryIntern.WriteDeviceData.RespData.FromSpan(data);
                case 0x0202: return MemoryIntern.ReadAppData.RespData.FromSpan(data);
                case 0x0203: return MemoryIntern.ReadDeviceData.RespData.FromSpan(data);
                case 0x0204: return MemoryIntern.InitializeWithDefaultData.RespData.FromSpan(data);
                case 0x0601: return FirmwareUpdate.AuthorizeUpdate.RespData.FromSpan(data);
                case 0x0602: return FirmwareUpdate.WriteUpdateBytes.RespData.FromSpan(data);
                case 0x0603: return FirmwareUpdate.VerifyAndExecuteUpdate.RespData.FromSpan(data);
                case 0x0604: return FirmwareUpdate.AbortUpdate.RespData.FromSpan(data);
                case 0x0605: return FirmwareUpdate.ReadStatus.RespData.FromSpan(data);
                case 0x0606: return FirmwareUpdate.ReadSignature.RespData.FromSpan(data);
                case 0x2101: return HceController.StartConnection.RespData.FromSpan(data);
                case 0x2102: return HceController.SetAutoStopConnectionTimeout.RespData.FromSpan(data);
                case 0x2103: return HceController.FetchCommandApdu.RespData.FromSpan(data);
                case 0x2104: return HceController.TransmitResponseApdu.RespData.FromSpan(data);
                case 0x2105: return HceController.StopConnection.RespData.FromSpan(data);
                case 0x2201: return HceTestApp.ReadLoopbackFile.RespData.FromSpan(data);
                case 0x2202: return HceTestApp.WriteLoopbackFile.RespData.FromSpan(data);
                case 0x2301: return HceTask.SetStartCardEmulationOnExternalRfMode.RespData.FromSpan(data);
                case 0x2302: return HceTask.GetStartCardEmulationOnExternalRfMode.RespData.FromSpan(data);
                case 0x2303: return HceTask.ClearCardEmulationStatistics.RespData.FromSpan(data);
                case 0x2304: return HceTask.ReadCardEmulationStatistics.RespData.FromSpan(data);
                case 0x8201: return LLFpga.FirmwareVersionlesen.RespData.FromSpan(data);
                case 0x8202: return LLFpga.Registerlesen.RespData.FromSpan(data);
                case 0x8203: return LLFpga.Registerschreiben.RespData.FromSpan(data);
                case 0x8204: return LLFpga.FirmwareUpdateschreiben.RespData.FromSpan(data);
                case 0x8211: return LLFpga.SetFpgaFrequency.RespData.FromSpan(data);
                case 0x8212: return LLFpga.GetFpgaFrequency.RespData.FromSpan(data);
                case 0x8213: return LLFpga.ConfigureTestpins.RespData.FromSpan(data);
                case 0x8214: return LLFpga.ReadIdCodeAndTraceId.RespData.FromSpan(data);
                case 0x8301: return LLRfFrontendToReader.GetFrontendInfos.RespData.FromSpan(data);
                case 0x8302: return LLRfFrontendToReader.InitializeFrontendModeObsolet.RespData.FromSpan(data);
                case 0x8303: return LLRfFrontendToReader.SetDataTransferModeObsolet.RespData.FromSpan(data);
                case 0x8304: return LLRfFrontendToReader.SetRfCarrierEnabledObsolet.RespData.FromSpan(data);
                case 0x8305: return LLRfFrontendToReader.SetRfDriverVoltageObsolet.RespData.FromSpan(data);
                case 0x8306: return LLRfFrontendToReader.SetRfDriverCurrentLimitObsolet.RespData.FromSpan(data);
                case 0x8307: return LLRfFrontendToReader.SetModulationLevelVoltageObsolet.RespData.FromSpan(data);
                case 0x830A: return LLRfFrontendToReader.SetCapacityC2Obsolet.RespData.FromSpan(data);
                case 0x830B: return LLRfFrontendToReader.SetCapacityC2Switch1Obsolet.RespData.FromSpan(data);
                case 0x830C: return LLRfFrontendToReader.GetFrontendInfosNew.RespData.FromSpan(data);
                case 0x830D: return LLRfFrontendToReader.SetCapacityC2Switch2Obsolet.RespData.FromSpan(data);
                case 0x8310: return LLRfFrontendToReader.MeasureAntennaVoltage.RespData.FromSpan(data);
                case 0x8311: return LLRfFrontendToReader.MeasureRfDriverCurrent.RespData.FromSpan(data);
                case 0x8312: return LLRfFrontendToReader.MeasureRfDriverVoltageLimited.RespData.FromSpan(data);
                case 0x8320: return LLRfFrontendToReader.SweepFpgaFrequencyWhileMeasureAntennaVoltage.RespData.FromSpan(data);
                case 0x8321: return LLRfFrontendToReader.SweepC1C2WhileMeasureAntennaVoltage.RespData.FromSpan(data);
                case 0x8322: return LLRfFrontendToReader.TransmitTestDataObsolet.RespData.FromSpan(data);
                case 0x8323: return LLRfFrontendToReader.SweepFpgaFrequencyWhileMeasureAntennaVoltageNew.RespData.FromSpan(data);
                case 0x8324: return LLRfFrontendToReader.SweepFpgaFrequencyWhileMeasureAntennaVoltageShortPulsed.RespData.FromSpan(data);
                case 0x8325: return LLRfFrontendToReader.MeasurePoweradapterDemodulatorVoltage.RespData.FromSpan(data);
                case 0x8401: return LLRfFrontendToTransp.GetFrontendInfos.RespData.FromSpan(data);
                case 0x8403: return LLRfFrontendToTransp.SetDataTransferModeObsolet.RespData.FromSpan(data);
                case 0x8404: return LLRfFrontendToTransp.SetRfEnabledObsolet.RespData.FromSpan(data);
                case 0x8412: return LLRfFrontendToTransp.GenerateTestpattern.RespData.FromSpan(data);
                case 0x8413: return LLRfFrontendToTransp.MeasureExtTranspDemodSettlingTime.RespData.FromSpan(data);
                case 0x8414: return LLRfFrontendToTransp.TestTimeBetweenFpgaStartupandReqA.RespData.FromSpan(data);
                case 0x8501: return LLMax77651.MeasureUsbVoltage.RespData.FromSpan(data);
                case 0x8502: return LLMax77651.MeasureBatteryVoltage.RespData.FromSpan(data);
                case 0x8503: return LLMax77651.MeasureSysVoltage.RespData.FromSpan(data);
                case 0x8504: return LLMax77651.ShowLedColor.RespData.FromSpan(data);
                case 0x8505: return LLMax77651.MeasureUsbCurrent.RespData.FromSpan(data);
                case 0x8510: return LLMax77651.ReadRegister.RespData.FromSpan(data);
                case 0x8601: return LLMcu.GetMcuInfos.RespData.FromSpan(data);
                case 0x8602: return LLMcu.EnableLsco.RespData.FromSpan(data);
                case 0x8603: return LLMcu.MeasureTemperature.RespData.FromSpan(data);
                default: throw new ArgumentOutOfRangeException(nameof(cmdCode), cmdCode, "Unknown CmdCode");
            }
        }

        internal static IApiProgadaptRespData ParseRespData(ushort cmdCode, ReadOnlySpan<byte> data, out int bytesRead)
        {
            switch (cmdCode)
            {
                case 0x0001: return General.ReadInfo.RespData.FromSpan(data, out bytesRead);
                case 0x0002: return General.ReadProgrammingInfos.RespData.FromSpan(data, out bytesRead);
                case 0x0003: return General.BurnInLANBENEX.RespData.FromSpan(data, out bytesRead);
                case 0x0004: return General.RestartMcu.RespData.FromSpan(data, out bytesRead);
                case 0x0005: return General.ReadFreeRtosInfo.RespData.FromSpan(data, out bytesRead);
                case 0x0006: return General.ActivateRdpLevel1.RespData.FromSpan(data, out bytesRead);
                case 0x0007: return General.ActivateRdpLevel2.RespData.FromSpan(data, out bytesRead);
                case 0x0008: return General.ReadRdpLevel.RespData.FromSpan(data, out bytesRead);
                case 0x0009: return General.ReadDualBankInfo.RespData.FromSpan(data, out bytesRead);
                case 0x000B: return General.LoopbackDelayed.RespData.FromSpan(data, out bytesRead);
                case 0x0100: return Transparent.ExchangeReader.RespData.FromSpan(data, out bytesRead);
                case 0x0200: return MemoryIntern.WriteAppData.RespData.FromSpan(data, out bytesRead);
                case 0x0201: return MemoryIntern.WriteDeviceData.RespData.FromSpan(data, out bytesRead);
                case 0x0202: return MemoryIntern.ReadAppData.RespData.FromSpan(data, out bytesRead);
                case 0x0203: return MemoryIntern.ReadDeviceData.RespData.FromSpan(data, out bytesRead);
                case 0x0204: return MemoryIntern.InitializeWithDefaultData.RespData.FromSpan(data, out bytesRead);
                case 0x0601: return FirmwareUpdate.AuthorizeUpdate.RespData.FromSpan(data, out bytesRead);
                case 0x0602: return FirmwareUpdate.WriteUpdateBytes.RespData.FromSpan(data, out bytesRead);
                case 0x0603: return FirmwareUpdate.VerifyAndExecuteUpdate.RespData.FromSpan(data, out bytesRead);
                case 0x0604: return FirmwareUpdate.AbortUpdate.RespData.FromSpan(data, out bytesRead);
                case 0x0605: return FirmwareUpdate.ReadStatus.RespData.FromSpan(data, out bytesRead);
                case 0x0606: return FirmwareUpdate.ReadSignature.RespData.FromSpan(data, out bytesRead);
                case 0x2101: return HceController.StartConnection.RespData.FromSpan(data, out bytesRead);
                case 0x2102: return HceController.SetAutoStopConnectionTimeout.RespData.FromSpan(data, out bytesRead);
                case 0x2103: return HceController.FetchCommandApdu.RespData.FromSpan(data, out bytesRead);
                case 0x2104: return HceController.TransmitResponseApdu.RespData.FromSpan(data, out bytesRead);
                case 0x2105: return HceController.StopConnection.RespData.FromSpan(data, out bytesRead);
                case 0x2201: return HceTestApp.ReadLoopbackFile.RespData.FromSpan(data, out bytesRead);
                case 0x2202: return HceTestApp.WriteLoopbackFile.RespData.FromSpan(data, out bytesRead);
                case 0x2301: return HceTask.SetStartCardEmulationOnExternalRfMode.RespData.FromSpan(data, out bytesRead);
                case 0x2302: return HceTask.GetStartCardEmulationOnExternalRfMode.RespData.FromSpan(data, out bytesRead);
                case 0x2303: return HceTask.ClearCardEmulationStatistics.RespData.FromSpan(data, out bytesRead);
                case 0x2304: return HceTask.ReadCardEmulationStatistics.RespData.FromSpan(data, out bytesRead);
                case 0x8201: return LLFpga.FirmwareVersionlesen.RespData.FromSpan(data, out bytesRead);
                case 0x8202: return LLFpga.Registerlesen.RespData.FromSpan(data, out bytesRead);
                case 0x8203: return LLFpga.Registerschreiben.RespData.FromSpan(data, out bytesRead);
                case 0x8204: return LLFpga.FirmwareUpdateschreiben.RespData.FromSpan(data, out bytesRead);
                case 0x8211: return LLFpga.SetFpgaFrequency.RespData.FromSpan(data, out bytesRead);
                case 0x8212: return LLFpga.GetFpgaFrequency.RespData.FromSpan(data, out bytesRead);
                case 0x8213: return LLFpga.ConfigureTestpins.RespData.FromSpan(data, out bytesRead);
                case 0x8214: return LLFpga.ReadIdCodeAndTraceId.RespData.FromSpan(data, out bytesRead);
                case 0x8301: return LLRfFrontendToReader.GetFrontendInfos.RespData.FromSpan(data, out bytesRead);
                case 0x8302: return LLRfFrontendToReader.InitializeFrontendModeObsolet.RespData.FromSpan(data, out bytesRead);
                case 0x8303: return LLRfFrontendToReader.SetDataTransferModeObsolet.RespData.FromSpan(data, out bytesRead);
                case 0x8304: return LLRfFrontendToReader.SetRfCarrierEnabledObsolet.RespData.FromSpan(data, out bytesRead);
                case 0x8305: return LLRfFrontendToReader.SetRfDriverVoltageObsolet.RespData.FromSpan(data, out bytesRead);
                case 0x8306: return LLRfFrontendToReader.SetRfDriverCurrentLimitObsolet.RespData.FromSpan(data, out bytesRead);
                case 0x8307: return LLRfFrontendToReader.SetModulationLevelVoltageObsolet.RespData.FromSpan(data, out bytesRead);
                case 0x830A: return LLRfFrontendToReader.SetCapacityC2Obsolet.RespData.FromSpan(data, out bytesRead);
                case 0x830B: return LLRfFrontendToReader.SetCapacityC2Switch1Obsolet.RespData.FromSpan(data, out bytesRead);
                case 0x830C: return LLRfFrontendToReader.GetFrontendInfosNew.RespData.FromSpan(data, out bytesRead);
                case 0x830D: return LLRfFrontendToReader.SetCapacityC2Switch2Obsolet.RespData.FromSpan(data, out bytesRead);
                case 0x8310: return LLRfFrontendToReader.MeasureAntennaVoltage.RespData.FromSpan(data, out bytesRead);
                case 0x8311: return LLRfFrontendToReader.MeasureRfDriverCurrent.RespData.FromSpan(data, out bytesRead);
                case 0x8312: return LLRfFrontendToReader.MeasureRfDriverVoltageLimited.RespData.FromSpan(data, out bytesRead);
                case 0x8320: return LLRfFrontendToReader.SweepFpgaFrequencyWhileMeasureAntennaVoltage.RespData.FromSpan(data, out bytesRead);
                case 0x8321: return LLRfFrontendToReader.SweepC1C2WhileMeasureAntennaVoltage.RespData.FromSpan(data, out bytesRead);
                case 0x8322: return LLRfFrontendToReader.TransmitTestDataObsolet.RespData.FromSpan(data, out bytesRead);
                case 0x8323: return LLRfFrontendToReader.SweepFpgaFrequencyWhileMeasureAntennaVoltageNew.RespData.FromSpan(data, out bytesRead);
                case 0x8324: return LLRfFrontendToReader.SweepFpgaFrequencyWhileMeasureAntennaVoltageShortPulsed.RespData.FromSpan(data, out bytesRead);
                case 0x8325: return LLRfFrontendToReader.MeasurePoweradapterDemodulatorVoltage.RespData.FromSpan(data, out bytesRead);
                case 0x8401: return LLRfFrontendToTransp.GetFrontendInfos.RespData.FromSpan(data, out bytesRead);
                case 0x8403: return LLRfFrontendToTransp.SetDataTransferModeObsolet.RespData.FromSpan(data, out bytesRead);
                case 0x8404: return LLRfFrontendToTransp.SetRfEnabledObsolet.RespData.FromSpan(data, out bytesRead);
                case 0x8412: return LLRfFrontendToTransp.GenerateTestpattern.RespData.FromSpan(data, out bytesRead);
                case 0x8413: return LLRfFrontendToTransp.MeasureExtTranspDemodSettlingTime.RespData.FromSpan(data, out bytesRead);
                case 0x8414: return LLRfFrontendToTransp.TestTimeBetweenFpgaStartupandReqA.RespData.FromSpan(data, out bytesRead);
                case 0x8501: return LLMax77651.MeasureUsbVoltage.RespData.FromSpan(data, out bytesRead);
                case 0x8502: return LLMax77651.MeasureBatteryVoltage.RespData.FromSpan(data, out bytesRead);
                case 0x8503: return LLMax77651.MeasureSysVoltage.RespData.FromSpan(data, out bytesRead);
                case 0x8504: return LLMax77651.ShowLedColor.RespData.FromSpan(data, out bytesRead);
                case 0x8505: return LLMax77651.MeasureUsbCurrent.RespData.FromSpan(data, out bytesRead);
                case 0x8510: return LLMax77651.ReadRegister.RespData.FromSpan(data, out bytesRead);
                case 0x8601: return LLMcu.GetMcuInfos.RespData.FromSpan(data, out bytesRead);
                case 0x8602: return LLMcu.EnableLsco.RespData.FromSpan(data, out bytesRead);
                case 0x8603: return LLMcu.MeasureTemperature.RespData.FromSpan(data, out bytesRead);
                default: throw new ArgumentOutOfRangeException(nameof(cmdCode), cmdCode, "Unknown CmdCode");
            }
        }
    }
}
