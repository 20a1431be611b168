using System;

namespace blueControlAPI.Resources.ApiStructs.Progadapt
{
// =================================================================================================
//!  \brief  Progadapt response codes
// =================================================================================================
[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal enum ProgadaptRespCodes : System.UInt32
    {
        // NO  ERROR  -----------------------------------------------
        Ok                        = 0x00000000,

       // ------------------------ Activation Layer - - - - - - - - -

      // CmdProcessing ------------------------
        Progadapt_AL_CmdProcessing_UnknownCmd                       = 0x08101001,
        Progadapt_AL_CmdProcessing_NotAuthenticated                 = 0x08101002,
        Progadapt_AL_CmdProcessing_CmdPayloadLengthInvalid          = 0x08101003,
        Progadapt_AL_CmdProcessing_UnknownEnumValue                 = 0x08101004,
        Progadapt_AL_CmdProcessing_RespPayloadBufferTooSmall        = 0x08101005,
        Progadapt_AL_CmdProcessing_NoCmdCodeReceived                = 0x08101006,
        Progadapt_AL_CmdProcessing_AuthLevelInsufficient            = 0x08101007,
        Progadapt_AL_CmdProcessing_DeprecatedCmd                    = 0x08101008,
        Progadapt_AL_CmdProcessing_ObsoletCmd                       = 0x08101008,

      // RfFrontendToTransp ------------------------
        Progadapt_AL_RfFrontendToTransp_FpgaDecodeError                        = 0x08103001,
        Progadapt_AL_RfFrontendToTransp_FpgaParityError                        = 0x08103002,
        Progadapt_AL_RfFrontendToTransp_BufferOverflow                         = 0x08103003,
        Progadapt_AL_RfFrontendToTransp_FalscheAnzahlanBitsimLetztenByte       = 0x08103004,
        Progadapt_AL_RfFrontendToTransp_NoDataReceived                         = 0x08103005,
        Progadapt_AL_RfFrontendToTransp_ExchangeDirect_TimeoutError            = 0x08103011,
        Progadapt_AL_RfFrontendToTransp_ExchangeDirect_IntegrityError          = 0x08103012,
        Progadapt_AL_RfFrontendToTransp_ExchangeDirect_ReceiveTranspFrameError = 0x08103013,
        Progadapt_AL_RfFrontendToTransp_ExchangeDirect_StartTimeoutUsageError  = 0x08103014,
        Progadapt_AL_RfFrontendToTransp_ExchangeDirect_StopTimeoutUsageError   = 0x08103015,

      // RfFrontendToDoor ------------------------
        Progadapt_AL_RfFrontendToDoor_FpgaDecodeError                                 = 0x08104001,
        Progadapt_AL_RfFrontendToDoor_FpgaParityError                                 = 0x08104002,
        Progadapt_AL_RfFrontendToDoor_BufferOverflow                                  = 0x08104003,
        Progadapt_AL_RfFrontendToDoor_SelectedCapacityNotSupported                    = 0x08104004,
        Progadapt_AL_RfFrontendToDoor_InitError                                       = 0x08104005,
        Progadapt_AL_RfFrontendToDoor_NoDataReceived                                  = 0x08104006,
        Progadapt_AL_RfFrontendToDoor_UnknownFrontendMode                             = 0x08104007,
        Progadapt_AL_RfFrontendToDoor_PerformCylinderSearchPulse_ActivateChannelAndMeasureError   = 0x08104011,
        Progadapt_AL_RfFrontendToDoor_PerformCylinderSearchPulse_RfOnError                        = 0x08104012,
        Progadapt_AL_RfFrontendToDoor_PerformCylinderSearchPulse_RfOffError                       = 0x08104013,
        Progadapt_AL_RfFrontendToDoor_SetRfDriverCurrentLimit_DacDisableChannelError  = 0x08104021,
        Progadapt_AL_RfFrontendToDoor_SetRfDriverCurrentLimit_DacEnableChannelError   = 0x08104022,
        Progadapt_AL_RfFrontendToDoor_SetCapacityC2_DacDisableChannelError            = 0x08104031,
        Progadapt_AL_RfFrontendToDoor_SetCapacityC2_DacEnableChannelError             = 0x08104032,
        Progadapt_AL_RfFrontendToDoor_SetRfDriverVoltageAndCurrentLimitSlowly_SetRfDriverVoltage1Error            = 0x08104041,
        Progadapt_AL_RfFrontendToDoor_SetRfDriverVoltageAndCurrentLimitSlowly_SetRfDriverCurrentLimit1Error       = 0x08104042,
        Progadapt_AL_RfFrontendToDoor_SetRfDriverVoltageAndCurrentLimitSlowly_SetRfDriverCurrentLimit2Error       = 0x08104043,

       // RfFrontend ------------------------
        Progadapt_AL_RfFrontend_ConfigureCardEmulationForIdleModeAndUnlockRfFrontend_ConfigureCardEmulationForIdleModeError       = 0x08105011,
        Progadapt_AL_RfFrontend_LockRfFrontend_OsMutexAcquireError                                                                = 0x08105021,
        Progadapt_AL_RfFrontend_ConfigureCardEmulationForIdleMode_SetRfDriverCurrentLimitError                                    = 0x08105031,
        Progadapt_AL_RfFrontend_ConfigureCardEmulationForIdleMode_SetCapacityC2Error                                              = 0x08105032,
        Progadapt_AL_RfFrontend_ConfigureCardEmulationForIdleMode_SetCapacityC2Switch1Error                                       = 0x08105033,
        Progadapt_AL_RfFrontend_ConfigureCardEmulationForIdleMode_SetCapacityC2Switch2Error                                       = 0x08105034,
        Progadapt_AL_RfFrontend_ConfigureCardEmulationForIdleMode_SetRfDriverVoltageError                                         = 0x08105035,
        Progadapt_AL_RfFrontend_ConfigureCardEmulationForIdleMode_SetZylRfEnabledError                                            = 0x08105036,
        Progadapt_AL_RfFrontend_ConfigureCardEmulationForIdleMode_EnableFpgaAndRfFrontendError                                    = 0x08105037,
        Progadapt_AL_RfFrontend_ConfigureCardEmulationInCardMode_EnableRfFrontendAndFpgaError                                     = 0x08105041,
        Progadapt_AL_RfFrontend_ConfigureCardEmulationInCardMode_SetRfDriverCurrentLimitError                                     = 0x08105042,
        Progadapt_AL_RfFrontend_ConfigureCardEmulationInCardMode_SetCapacityC2Error                                               = 0x08105043,
        Progadapt_AL_RfFrontend_ConfigureCardEmulationInCardMode_SetCapacityC2Switch1Error                                        = 0x08105044,
        Progadapt_AL_RfFrontend_ConfigureCardEmulationInCardMode_SetCapacityC2Switch2Error                                        = 0x08105045,
        Progadapt_AL_RfFrontend_ConfigureCardEmulationInCardMode_SetRfDriverVoltageError                                          = 0x08105046,
        Progadapt_AL_RfFrontend_ConfigureCardEmulationInCardMode_SetZylRfEnabledError                                             = 0x08105047,
        Progadapt_AL_RfFrontend_ConfigureCardEmulationInCardMode_SetTranspRfEnabledError                                          = 0x08105048,
        Progadapt_AL_RfFrontend_ConfigureCardEmulationInCardMode_ConfigureFpgaTestpinsError                                       = 0x08105049,
        Progadapt_AL_RfFrontend_ConfigureCardEmulationInPoweradapterMode_EnableRfFrontendAndFpgaError                             = 0x08105051,
        Progadapt_AL_RfFrontend_ConfigureCardEmulationInPoweradapterMode_SetRfDriverCurrentLimitOffError                          = 0x08105052,
        Progadapt_AL_RfFrontend_ConfigureCardEmulationInPoweradapterMode_SetCapacityC2Error                                       = 0x08105053,
        Progadapt_AL_RfFrontend_ConfigureCardEmulationInPoweradapterMode_SetCapacityC2Switch1Error                                = 0x08105054,
        Progadapt_AL_RfFrontend_ConfigureCardEmulationInPoweradapterMode_SetCapacityC2Switch2Error                                = 0x08105055,
        Progadapt_AL_RfFrontend_ConfigureCardEmulationInPoweradapterMode_SetRfDriverVoltageOffError                               = 0x08105056,
        Progadapt_AL_RfFrontend_ConfigureCardEmulationInPoweradapterMode_SetPoweradapterDemodLowGainError                         = 0x08105057,
        Progadapt_AL_RfFrontend_ConfigureCardEmulationInPoweradapterMode_SetZylRfEnabledOffError                                  = 0x08105058,
        Progadapt_AL_RfFrontend_ConfigureCardEmulationInPoweradapterMode_SetRfDriverVoltageAndCurrentLimitSlowlyError              = 0x08105059,
        Progadapt_AL_RfFrontend_ConfigureCardEmulationInPoweradapterMode_SetRfDriverCurrentLimitOnInitError                       = 0x0810505a,
        Progadapt_AL_RfFrontend_ConfigureCardEmulationInPoweradapterMode_SetZylRfEnabledOnError                                   = 0x0810505b,
        Progadapt_AL_RfFrontend_ConfigureCardEmulationInPoweradapterMode_SetRfDriverVoltageOnError                                = 0x0810505c,
        Progadapt_AL_RfFrontend_ConfigureCardEmulationInPoweradapterMode_SetRfDriverCurrentLimitOnError                           = 0x0810505d,
        Progadapt_AL_RfFrontend_ConfigureCardEmulationInPoweradapterMode_SetTranspRfEnabledError                                  = 0x0810505e,
        Progadapt_AL_RfFrontend_SendPing_EnableRfFrontendAndFpgaError                                                             = 0x08105061,
        Progadapt_AL_RfFrontend_SendPing_SetRfDriverVoltageAndCurrentLimitSlowlyError                                             = 0x08105062,
        Progadapt_AL_RfFrontend_SendPing_SetRfDriverCurrentLimitOnError                                                           = 0x08105063,
        Progadapt_AL_RfFrontend_SendPing_SetZylRfEnabledOnError                                                                   = 0x08105064,
        Progadapt_AL_RfFrontend_SendPing_SetRfDriverVoltageOffError                                                               = 0x08105065,
        Progadapt_AL_RfFrontend_SendPing_SetRfDriverCurrentLimitOffError                                                          = 0x08105066,
        Progadapt_AL_RfFrontend_SendPing_SetZylRfEnabledOffError                                                                  = 0x08105067,
        Progadapt_AL_RfFrontend_SendPing_ConfigureCardEmulationForIdleModeError                                                   = 0x08105068,
        Progadapt_AL_RfFrontend_ConfigureCardEmulationInPoweradapterMode2_ConfigureFpgaTestpinsError                              = 0x08105071,
        Progadapt_AL_RfFrontend_ConfigureDirectTranspCommunication_EnableFpgaAndRfFrontendError                                   = 0x08105081,
        Progadapt_AL_RfFrontend_ConfigureDirectTranspCommunication_ConfigureFpgaTestpinsError                                     = 0x08105082,
        Progadapt_AL_RfFrontend_ConfigureDirectTranspCommunication_SetTranspRfEnabledError                                        = 0x08105083,
        Progadapt_AL_RfFrontend_ConfigureServiceCommunicationFromMainTask_EnableFpgaAndRfFrontendError                            = 0x08105091,
        Progadapt_AL_RfFrontend_ConfigureServiceCommunicationFromMainTask_ConfigureFpgaTestpinsError                              = 0x08105092,
        Progadapt_AL_RfFrontend_ConfigureExtTranspAndCylinderPolling_EnableFpgaAndRfFrontendError                                 = 0x081050A1,
        Progadapt_AL_RfFrontend_ConfigureExtTranspAndCylinderPolling_ConfigureFpgaTestpinsError                                   = 0x081050A2,
        Progadapt_AL_RfFrontend_ConfigureExtTranspAndCylinderPolling_SetCapacityC2Error                                           = 0x081050A3,
        Progadapt_AL_RfFrontend_ConfigureExtTranspAndCylinderPolling_SetCapacityC2Switch1Error                                    = 0x081050A4,
        Progadapt_AL_RfFrontend_ConfigureExtTranspAndCylinderPolling_SetCapacityC2Switch2Error                                    = 0x081050A5,
        Progadapt_AL_RfFrontend_ConfigureExtTranspAndCylinderPolling_SetRfDriverVoltageAndCurrentLimitSlowlyError                 = 0x081050A6,
        Progadapt_AL_RfFrontend_ConfigureExtTranspAndCylinderPolling_SetRfDriverCurrentLimitOnError                               = 0x081050A7,
        Progadapt_AL_RfFrontend_EnableRfFrontendAndFpga_EnablePowerError                                                          = 0x081050B1,
        Progadapt_AL_RfFrontend_EnableRfFrontendAndFpga_FpgaStartupTimeout                                                        = 0x081050B2,
        Progadapt_AL_RfFrontend_EnableRfFrontendAndFpga_DisableFpgaFreqError                                                      = 0x081050B3,
        Progadapt_AL_RfFrontend_EnableRfFrontendAndFpga_DisableFpgaInterfaceError                                                 = 0x081050B4,
        Progadapt_AL_RfFrontend_EnableRfFrontendAndFpga_DisablePowerError                                                         = 0x081050B5,
        Progadapt_AL_RfFrontend_EnableRfFrontendAndFpga_FpgaPowerdownTimeout                                                      = 0x081050B6,
        Progadapt_AL_RfFrontend_EnableRfFrontendAndFpga_EnableFpgaFreqError                                                       = 0x081050B7,
        Progadapt_AL_RfFrontend_EnableRfFrontendAndFpga_EnableFpgaInterfaceError                                                  = 0x081050B8,
        Progadapt_AL_RfFrontend_CheckIfCylinderIsAvailable_PerformCylinderSearchPulseError                                        = 0x081050C1,

        // PowerManager ------------------------
        Progadapt_AL_PowerManager_EnableFpgaAndRfFrontend_SwitchPowerSupplysError       = 0x08106011,
        Progadapt_AL_PowerManager_EnableFlash_SwitchPowerSupplysError                   = 0x08106021,
        Progadapt_AL_PowerManager_EnableSam_SwitchPowerSupplysError                     = 0x08106031,
        Progadapt_AL_PowerManager_EnableBtle_SwitchPowerSupplysError                    = 0x08106041,
        Progadapt_AL_PowerManager_DisableAllBeforeShutdown_SwitchPowerSupplysError      = 0x08106051,
        Progadapt_AL_PowerManager_SwitchPowerSupplys_EnableFpgaCoreVoltageError         = 0x08106061,
        Progadapt_AL_PowerManager_SwitchPowerSupplys_EnableRfFrontendLdoVoltageError    = 0x08106062,
        Progadapt_AL_PowerManager_SwitchPowerSupplys_StartI2cUsageError                 = 0x08106063,
        Progadapt_AL_PowerManager_SwitchPowerSupplys_SetLowPowerModeCanBeUsed1Error     = 0x08106064,
        Progadapt_AL_PowerManager_SwitchPowerSupplys_PerformSoftWakeupError             = 0x08106065,
        Progadapt_AL_PowerManager_SwitchPowerSupplys_FpgaPowerOnTimeout                 = 0x08106066,
        Progadapt_AL_PowerManager_SwitchPowerSupplys_SetLowPowerModeCanBeUsed2Error     = 0x08106067,
        Progadapt_AL_PowerManager_SwitchPowerSupplys_StopI2cUsageError                  = 0x08106068,

       // FPGA ------------------------
        Progadapt_AL_Fpga_ReadFwVersion_LockRfFrontendError                                          = 0x08107011,
        Progadapt_AL_Fpga_ReadFwVersion_ConfigureServiceCommunicationFromMainTaskError               = 0x08107012,
        Progadapt_AL_Fpga_JtagUpdate_LockRfFrontendError                                             = 0x08107021,
        Progadapt_AL_Fpga_JtagUpdate_ConfigureServiceCommunicationFromMainTaskError                  = 0x08107022,
        Progadapt_AL_Fpga_JtagUpdate_EnableRfFrontendAndFpgaError                                    = 0x08107023,
        Progadapt_AL_Fpga_ReadIdCodeAndTraceIdViaJtag_LockRfFrontendError                            = 0x08107031,
        Progadapt_AL_Fpga_ReadIdCodeAndTraceIdViaJtag_ConfigureServiceCommunicationFromMainTaskError = 0x08107032,
        Progadapt_AL_Fpga_ReadRegister_LockRfFrontendError                                           = 0x08107041,
        Progadapt_AL_Fpga_ReadRegister_ConfigureServiceCommunicationFromMainTaskError                = 0x08107042,

       // -- LED
        Progadapt_AL_Led_ShowInternalErrorSignal_ShowColorRedError           = 0x0810D011,
        Progadapt_AL_Led_ShowInternalErrorSignal_ShowColorOff1Error          = 0x0810D012,
        Progadapt_AL_Led_ShowInternalErrorSignal_ShowColorBlueError          = 0x0810D013,
        Progadapt_AL_Led_ShowInternalErrorSignal_ShowColorOff2Error          = 0x0810D014,
        Progadapt_AL_Led_ShowInternalErrorSignal_ResumeBackgroundSignalError = 0x0810D015,
        Progadapt_AL_Led_ShowSignalFreigabe_ShowColorGreenError              = 0x0810D021,
        Progadapt_AL_Led_ShowSignalFreigabe_ResumeBackgroundSignalError      = 0x0810D022,
        Progadapt_AL_Led_ShowSignalSperrung_ShowColorRedError                = 0x0810D031,
        Progadapt_AL_Led_ShowSignalSperrung_ResumeBackgroundSignalError      = 0x0810D032,
        Progadapt_AL_Led_ShowSignalDoorCommunicationError_ShowColorRed1Error = 0x0810D041,
        Progadapt_AL_Led_ShowSignalDoorCommunicationError_ShowColorOff1Error = 0x0810D042,
        Progadapt_AL_Led_ShowSignalDoorCommunicationError_ShowColorRed2Error = 0x0810D043,
        Progadapt_AL_Led_ShowSignalDoorCommunicationError_ShowColorOff2Error = 0x0810D044,
        Progadapt_AL_Led_ShowSignalDoorCommunicationError_ShowColorRed3Error = 0x0810D045,
        Progadapt_AL_Led_ShowSignalDoorCommunicationError_ShowColorOff3Error = 0x0810D046,
        Progadapt_AL_Led_ShowSignalDoorCommunicationError_ShowColorRed4Error = 0x0810D047,
        Progadapt_AL_Led_ShowSignalDoorCommunicationError_ResumeBackgroundSignalError = 0x0810D048,
        Progadapt_AL_Led_SetBackgroundSignal_RefreshBackgroundSignalError      = 0x0810D051,
        Progadapt_AL_Led_SetBackgroundIdleSignal_RefreshBackgroundSignalError  = 0x0810D061,
        Progadapt_AL_Led_RefreshBackgroundSignal_ShowColorFromBackgroundSignalError        = 0x0810D071,
        Progadapt_AL_Led_ShowColorFromBackgroundSignal_ShowColorError          = 0x0810D081,
        Progadapt_AL_Led_ResumeBackgroundSignal_ShowColorFromBackgroundSignalError     = 0x0810D091,

        // -- HceDoorConnection ------------------------
        Progadapt_AL_HceDoorConnection_StartConnectionInner_ConnectionAlreadyStarted           = 0x08110011,
        Progadapt_AL_HceDoorConnection_StartConnectionInner_RegisterAppsError                  = 0x08110012,
        Progadapt_AL_HceDoorConnection_StartConnectionInner_ConnectionOccupied                 = 0x08110013,
        Progadapt_AL_HceDoorConnection_StartConnectionInner_SetAutoStopConnectionError         = 0x08110014,
        Progadapt_AL_HceDoorConnection_StartConnectionInner_StopCardEmulationError             = 0x08110015,
        Progadapt_AL_HceDoorConnection_StartConnectionInner_StartProgrammingConnectionError    = 0x08110016,
        Progadapt_AL_HceDoorConnection_StartConnectionInner_StartReaderOnlyConnectionInternError    = 0x08110017,
        Progadapt_AL_HceDoorConnection_StartConnectionInner_StartReaderOnlyConnectionExternError    = 0x08110018,
        Progadapt_AL_HceDoorConnection_StartConnectionInner_StartPoweradapterConnectionInternError    = 0x08110019,
        Progadapt_AL_HceDoorConnection_StartConnectionInner_StartPoweradapterConnectionExternError    = 0x0811001a,
        Progadapt_AL_HceDoorConnection_FetchCommandApdu_WrongAppLocation                       = 0x08110021,
        Progadapt_AL_HceDoorConnection_FetchCommandApdu_NoAppSelected                          = 0x08110022,
        Progadapt_AL_HceDoorConnection_FetchCommandApdu_NoCommandApduReceived                  = 0x08110023,
        Progadapt_AL_HceDoorConnection_FetchCommandApdu_ConnectionStopped                      = 0x08110024,
        Progadapt_AL_HceDoorConnection_FetchCommandApdu_NotConnectedError                      = 0x08110025,
        Progadapt_AL_HceDoorConnection_TransmitResponseApdu_AppLocationIsNotCorrespondingWithSelectedApp   = 0x08110031,
        Progadapt_AL_HceDoorConnection_TransmitResponseApdu_AppPosIsNotCorrespondingWithSelectedApp        = 0x08110032,
        Progadapt_AL_HceDoorConnection_TransmitResponseApdu_TransmittionError                              = 0x08110033,
        Progadapt_AL_HceDoorConnection_TransmitResponseApdu_NotConnectedError                              = 0x08110034,
        Progadapt_AL_HceDoorConnection_RestartAutoStopConnectionTimeout_SemaphoreReleaseError              = 0x08110041,
        Progadapt_AL_HceDoorConnection_StopConnection_SemaphoreReleaseError                    = 0x08110051,
        Progadapt_AL_HceDoorConnection_StartProgrammingConnection_CouldNotEstablishConnection              = 0x08110061,
        Progadapt_AL_HceDoorConnection_Init_SemaphoreReleaseError                                          = 0x08110081,
        Progadapt_AL_HceDoorConnection_CheckIfExtTranspIsAvailable_ConnectionOccupied          = 0x08110091,
        Progadapt_AL_HceDoorConnection_CheckIfExtTranspIsAvailable_RfInterfaceBusy             = 0x08110092,
        Progadapt_AL_HceDoorConnection_HceControllerTask_UnknownMessage                        = 0x081100A1,
        Progadapt_AL_HceDoorConnection_SuspendHce_OsMessageError                               = 0x081100B1,
        Progadapt_AL_HceDoorConnection_SuspendHce_OsSemaphoreError                             = 0x081100B2,
        Progadapt_AL_HceDoorConnection_ResumeHce_OsMessageError                                = 0x081100C1,
        Progadapt_AL_HceDoorConnection_StartPoweradapterConnection_StartPoweradapterConnectionInnerError           = 0x081100D1,
        Progadapt_AL_HceDoorConnection_StartPoweradapterConnectionInner_StartCardEmulationForDoorConnectionError   = 0x081100E1,
        Progadapt_AL_HceDoorConnection_StartPoweradapterConnectionInner_OsSemaphoreAcquireError                    = 0x081100E2,
        Progadapt_AL_HceDoorConnection_StartReaderOnlyConnection_StartReaderOnlyConnectionInnerError               = 0x081100F1,
        Progadapt_AL_HceDoorConnection_StartReaderOnlyConnectionInner_StartCardEmulationForDoorConnectionError     = 0x08110101,
        Progadapt_AL_HceDoorConnection_StartReaderOnlyConnectionInner_OsSemaphoreAcquireError                      = 0x08110102,
        Progadapt_AL_HceDoorConnection_StartProgrammingConnectionInner_StartCardEmulationForDoorConnectionInPoweradapterModeError    = 0x08110111,
        Progadapt_AL_HceDoorConnection_StartProgrammingConnectionInner_StopCardEmulationError                      = 0x08110112,
        Progadapt_AL_HceDoorConnection_StartProgrammingConnectionInner_StartCardEmulationForDoorConnectionInCardModeError = 0x08110113,
        Progadapt_AL_HceDoorConnection_StartProgrammingConnectionInner_OsSemaphoreAcquireError                        = 0x08110114,

     // -- Application layer --------------------------------------
        // -- HceAidRouter ------------------------
        Progadapt_AL_HceAidRouter_NoFreeAppPos                    = 0x08111001,
        Progadapt_AL_HceAidRouter_AppIdTooShort                   = 0x08111002,
        Progadapt_AL_HceAidRouter_WrongAppLocationRequested       = 0x08111003,
        Progadapt_AL_HceAidRouter_InternalAppNotRegistered        = 0x08111004,
        Progadapt_AL_HceAidRouter_ExternalAppNotRegistered        = 0x08111005,
        Progadapt_AL_HceAidRouter_AppNotSelected                  = 0x08111006,

        // -- HceIsoHandler ------------------------
        Progadapt_AL_HceIsoHandler_WrongCommunicationMode                        = 0x08112001,
        Progadapt_AL_HceIsoHandler_WaitForTranspActivation_Timeout               = 0x08112011,
        Progadapt_AL_HceIsoHandler_WaitForTranspDeactivation_Timeout             = 0x08112021,
        Progadapt_AL_HceIsoHandler_WaitForCommandApdu_WrongAppLocation           = 0x08112031,
        Progadapt_AL_HceIsoHandler_WaitForCommandApdu_ConnectionStopped          = 0x08112032,
        Progadapt_AL_HceIsoHandler_WaitForCommandApdu_Timeout                    = 0x08112033,

        Progadapt_AL_HceIsoHandler_ActivationMonitoring_CheckPcdFrame_UnexpectedPcdFrameReceived = 0x08112041,
        Progadapt_AL_HceIsoHandler_ActivationMonitoring_CheckPiccFrame_UnexpectedPiccFrameReceived = 0x08112051,

        Progadapt_AL_HceIsoHandler_DataMonitoring_CheckPcdFrame_UnexpectedPcdFrameReceived      = 0x08112061,
        Progadapt_AL_HceIsoHandler_DataMonitoring_CheckPcdFrame_WrongNumberOfBits               = 0x08112062,
        Progadapt_AL_HceIsoHandler_DataMonitoring_CheckPiccFrame_UnexpectedPiccFrameReceived    = 0x08112071,
        Progadapt_AL_HceIsoHandler_DataMonitoring_CheckPiccFrame_WrongNumberOfBits              = 0x08112072,

        Progadapt_AL_HceIsoHandler_DataProcessing_CheckPcdFrame_WrongNumberOfBits               = 0x08112081,

        // -- HceIso14443p4 ------------------------
        Progadapt_AL_HceIso14443p4_StateInvalidObsolet                           = 0x08113001,
        Progadapt_AL_HceIso14443p4_RatsInvalidObsolet                            = 0x08113002,
        Progadapt_AL_HceIso14443p4_CrcErrorObsolet                               = 0x08113003,
        Progadapt_AL_HceIso14443p4_WrongCidReceivedObsolet                       = 0x08113004,
        Progadapt_AL_HceIso14443p4_AtsInvalidObsolet                             = 0x08113005,
        Progadapt_AL_HceIso14443p4_AtsTa1InvalidObsolet                          = 0x08113006,
        Progadapt_AL_HceIso14443p4_AtsTb1InvalidObsolet                          = 0x08113007,
        Progadapt_AL_HceIso14443p4_AtsTc1InvalidObsolet                          = 0x08113008,
        Progadapt_AL_HceIso14443p4_FwiInvalidObsolet                             = 0x08113009,
        Progadapt_AL_HceIso14443p4_SfgiInvalidObsolet                            = 0x0811300a,
        Progadapt_AL_HceIso14443p4_NadNotSupportedByThisFirmwareObsolet          = 0x0811300b,
        Progadapt_AL_HceIso14443p4_NoDataReceivedObsolet                         = 0x0811300c,
        Progadapt_AL_HceIso14443p4_ProtocolErrorObsolet                          = 0x0811300d,
        Progadapt_AL_HceIso14443p4_SuccessChainingObsolet                        = 0x0811300e,
        Progadapt_AL_HceIso14443p4_BufferOverflowObsolet                         = 0x0811300f,
        Progadapt_AL_HceIso14443p4_ReceiveAndValidateDoorFrame_ReceiveDoorFrameError  = 0x08113011,
        Progadapt_AL_HceIso14443p4_MonitorAndEmulateIso14443p4_ReceiveCmdApduError    = 0x08113021,
        Progadapt_AL_HceIso14443p4_MonitorAndEmulateIso14443p4_TransferCmdApduToAppTaskError    = 0x08113022,
        Progadapt_AL_HceIso14443p4_MonitorAndEmulateIso14443p4_ExchangeWtxError    = 0x08113023,
        Progadapt_AL_HceIso14443p4_MonitorAndEmulateIso14443p4_WaitForRespApduFromAppTaskError    = 0x08113024,
        Progadapt_AL_HceIso14443p4_MonitorAndEmulateIso14443p4_TransmitRespApduError    = 0x08113025,
        Progadapt_AL_HceIso14443p4_MonitorAndEmulateIso14443p4_Deselected    = 0x08113026,
        Progadapt_AL_HceIso14443p4_ReceiveCmdApdu_BufferOverflow    = 0x08113031,
        Progadapt_AL_HceIso14443p4_ReceiveCmdApdu_PpsRequestError    = 0x08113032,
        Progadapt_AL_HceIso14443p4_ReceiveCmdApdu_ValidatePpsResponseError    = 0x08113033,
        Progadapt_AL_HceIso14443p4_ReceiveCmdApdu_PiccIsNotRespondingToPcdFrame    = 0x08113034,
        Progadapt_AL_HceIso14443p4_ReceiveCmdApdu_BufferOverflow2    = 0x08113035,
        Progadapt_AL_HceIso14443p4_ReceiveCmdApdu_Deselected    = 0x08113036,
        Progadapt_AL_HceIso14443p4_ValidateActivation_RatsInvalid    = 0x08113042,
        Progadapt_AL_HceIso14443p4_ValidateActivation_CrcError    = 0x08113043,
        Progadapt_AL_HceIso14443p4_ValidateActivation_WrongCidReceived    = 0x08113044,
        Progadapt_AL_HceIso14443p4_ValidateActivation_AtsInvalid    = 0x08113045,
        Progadapt_AL_HceIso14443p4_ValidateActivation_AtsTa1Invalid    = 0x08113046,
        Progadapt_AL_HceIso14443p4_ValidateActivation_AtsTb1Invalid    = 0x08113047,
        Progadapt_AL_HceIso14443p4_ValidateActivation_AtsTc1Invalid    = 0x08113048,
        Progadapt_AL_HceIso14443p4_ValidateActivation_FwiInvalid    = 0x08113049,
        Progadapt_AL_HceIso14443p4_ValidateActivation_SfgiInvalid    = 0x0811304a,
        Progadapt_AL_HceIso14443p4_ValidateActivation_NadNotSupportedByThisFirmware    = 0x0811304b,
        Progadapt_AL_HceIso14443p4_ValidateActivation_ProtocolError    = 0x0811304d,
        Progadapt_AL_HceIso14443p4_ValidateActivation_Deselected    = 0x0811304e,
        Progadapt_AL_HceIso14443p4_ValidatePpsResponse_ProtocolError    = 0x08113051,
        Progadapt_AL_HceIso14443p4_ExchangeWtx_Deselected   = 0x08113061,
        Progadapt_AL_HceIso14443p4_TransmitRespApdu_Deselected   = 0x08113071,

        // -- CmdProcessing ------------------------
        Progadapt_AL_CmdProcessing_Transparent_ExchangeReader_ErrorNxpRdLibIfInit      = 0x08114011,
        Progadapt_AL_CmdProcessing_Transparent_ExchangeReader_ResponseBufferTooSmall   = 0x08114012,

        // -- HceAppRunnerObsolet ------------------------
        Progadapt_AL_HceAppRunnerObsolet_AppPosOutOfRangeObsolet         = 0x08115001,

        // -- HceTestApp ------------------------
        Progadapt_AL_HceTestApp_WriteLoopbackFileError         = 0x08116001,
        Progadapt_AL_HceTestApp_ReadLoopbackFileError          = 0x08116002,

        // -- HceApduRouter ------------------------
        Progadapt_AL_HceApduRouter_WaitForCmdApduFromHceTask_ErrorOsSemaphoreWait               = 0x08118011,
        Progadapt_AL_HceApduRouter_TransferRespApduToHceTask_AppLocationNotSupported            = 0x08118021,
        Progadapt_AL_HceApduRouter_TransferRespApduToHceTask_ErrorBufferOverflow                = 0x08118022,
        Progadapt_AL_HceApduRouter_TransferCmdApduToAppTask_AppLocationNotSupported             = 0x08118031,
        Progadapt_AL_HceApduRouter_WaitForCmdApduFromHceTask_AppLocationNotSupported            = 0x08118041,
        Progadapt_AL_HceApduRouter_WaitForRespApduFromAppTask_Timeout                           = 0x08118051,

       // -- HcePermanentAppRunnerTask ------------------------
        Progadapt_AL_HcePermanentAppRunnerTask_RegisterPermanentApps_RegisterPermanentAppsError = 0x08119011,
        Progadapt_AL_HcePermanentAppRunnerTask_SelectApp_AppPosOutOfRange                       = 0x08119021,
        Progadapt_AL_HcePermanentAppRunnerTask_Poll_WaitForCmdApduFromHceTaskError              = 0x08119031,
        Progadapt_AL_HcePermanentAppRunnerTask_Poll_SelectAppError                              = 0x08119032,
        Progadapt_AL_HcePermanentAppRunnerTask_Poll_NoAppSelectedError                          = 0x08119033,
        Progadapt_AL_HcePermanentAppRunnerTask_Poll_TransferRespApduToHceTaskError              = 0x08119034,

       // -- HceTask ------------------------
        Progadapt_AL_HceTask_ExtRfIsGone                                                        = 0x0811A001,
        Progadapt_AL_HceTask_StartCardEmulationForDoorConnection_CardEmulationIsRunningError    = 0x0811A011,
        Progadapt_AL_HceTask_StopCardEmulation_OsSemaphoreAcquireError                          = 0x0811A031,
        Progadapt_AL_HceTask_EmulateCardForDoorConnection_SendPingError                         = 0x0811A041,
        Progadapt_AL_HceTask_EmulateCardForDoorConnection_ConfigureCardEmulationForCardModeError    = 0x0811A042,
        Progadapt_AL_HceTask_EmulateCardForDoorConnection_EmulateCardIso14443aError1            = 0x0811A043,
        Progadapt_AL_HceTask_EmulateCardForDoorConnection_ConfigureCardEmulationForIdleModeError    = 0x0811A044,
        Progadapt_AL_HceTask_EmulateCardForDoorConnection_ConfigureCardEmulationForPoweradapterModeError    = 0x0811A045,
        Progadapt_AL_HceTask_EmulateCardForDoorConnection_EmulateCardIso14443aError2            = 0x0811A046,
        Progadapt_AL_HceTask_EmulateCardNormal_ConfigureCardEmulationForCardModeError           = 0x0811A051,
        Progadapt_AL_HceTask_EmulateCardNormal_EmulateCardIso14443aError                        = 0x0811A052,
        Progadapt_AL_HceTask_ResetToIdle_InitTranspFrontendError                                = 0x0811A061,
        Progadapt_AL_HceTask_ResetToIdle_InitDoorFrontendError                                  = 0x0811A062,
        Progadapt_AL_HceTask_EmulateCardIso14443a_MonitorActivationUntilProtocolStateReacedError    = 0x0811A071,
        Progadapt_AL_HceTask_EmulateCardIso14443a_MonitorAndEmulateIso14443p4Error                  = 0x0811A072,


        // -- HceIso14443p3a ------------------------
        Progadapt_AL_HceIso14443p3a_MonitorActivationUntilProtocolStateReaced_ReceiveDoorFrameAndRestartReceiverError    = 0x0811B011,
        Progadapt_AL_HceIso14443p3a_MonitorActivationUntilProtocolStateReaced_ReceiveTranspFrameAndRestartReceiverError    = 0x0811B012,
        Progadapt_AL_HceIso14443p3a_MonitorActivationUntilProtocolStateReaced_ValidateActivationError    = 0x0811B013,

        // -- HceController ------------------------
        Progadapt_AL_HceController_Init_ConfigureFpgaTestpinsError                                              = 0x0811C011,
        Progadapt_AL_HceController_Init_RegisterPermanentAppsError                                              = 0x0811C012,
        Progadapt_AL_HceController_Init_ConfigureServiceCommunicationFromMainTaskError                          = 0x0811C013,
        Progadapt_AL_HceController_Init_ConfigureCardEmulationForIdleModeError                                  = 0x0811C014,

        // -- HceFrameReceiver ------------------------
        Progadapt_AL_HceFrameReceiver_ReceiveTranspFrameAndRestartReceiver_TranspFrameError                     = 0x0811D011,
        Progadapt_AL_HceFrameReceiver_ReceiveTranspFrameAndRestartReceiver_PiccFrameTimeout                     = 0x0811D012,
        Progadapt_AL_HceFrameReceiver_ReceiveTranspFrameAndRestartReceiver_WaitForFpgaIrqError                  = 0x0811D013,
        Progadapt_AL_HceFrameReceiver_ReceiveTranspFrameAndRestartReceiver_ReceiveTranspFrameNonBlockingError   = 0x0811D014,
        Progadapt_AL_HceFrameReceiver_ReceiveDoorFrameAndRestartReceiver_DoorFrameError                         = 0x0811D021,
        Progadapt_AL_HceFrameReceiver_ReceiveDoorFrameAndRestartReceiver_WrongNumberOfBitsError                 = 0x0811D022,
        Progadapt_AL_HceFrameReceiver_ReceiveDoorFrameAndRestartReceiver_WaitForFpgaIrqError                    = 0x0811D023,
        Progadapt_AL_HceFrameReceiver_ReceiveDoorFrameAndRestartReceiver_ReceiveDoorFrameNonBlockingError      = 0x0811D024,
        Progadapt_AL_HceFrameReceiver_WaitForFpgaIrqSignal_Timeout                                              = 0x0811D031,

        // -- DoorProgramming ------------------------
        Progadapt_AL_DoorProgramming_AuthenticateDoorComponent_ErrorReadProgrammingInfos                        = 0x0811E011,
        Progadapt_AL_DoorProgramming_AuthenticateDoorComponent_ErrorHostAuth                                     = 0x0811E012,
        Progadapt_AL_DoorProgramming_AuthenticateDoorComponent_ErrorSetKey                                       = 0x0811E013,
        Progadapt_AL_DoorProgramming_AuthenticateDoorComponent_ErrorAuthenticate                                 = 0x0811E014,
        Progadapt_AL_DoorProgramming_AuthenticateDoorComponent_ErrorResetAuthentication                          = 0x0811E015,
        Progadapt_AL_DoorProgramming_ResetAuthenticationDoorComponent_ErrorResetAuthentication                   = 0x0811E021,
        Progadapt_AL_DoorProgramming_ReadSecurityAreaAndComponentId_ErrorReadAppData                             = 0x0811E031,
        Progadapt_AL_DoorProgramming_ReadSecurityAreaAndComponentId_WrongDataSize                                = 0x0811E032,
        Progadapt_AL_DoorProgramming_PerformPoweradapter_ErrorGetTimeUtc                                         = 0x0811E041,
        Progadapt_AL_DoorProgramming_PerformPoweradapter_ErrorAuthenticateDoorComponent                          = 0x0811E042,
        Progadapt_AL_DoorProgramming_PerformPoweradapter_ErrorExecuteTimeSetTemporaryTimeUtc                     = 0x0811E043,
        Progadapt_AL_DoorProgramming_PerformPoweradapter_ErrorResetAuthenticationDoorComponent                   = 0x0811E044,
        Progadapt_AL_DoorProgramming_PerformPoweradapter_ErrorExecutePoweradapterCheckAccessApp                  = 0x0811E045,
        Progadapt_AL_DoorProgramming_PerformPoweradapter_ErrorExecutePoweradapterGetActuatorStatus               = 0x0811E046,
        Progadapt_AL_DoorProgramming_PerformPoweradapter_ErrorTerminateDoorProgramming                           = 0x0811E047,
        Progadapt_AL_DoorProgramming_PerformPoweradapter_ErrorSetAutoStopConnectionTimeout                       = 0x0811E048,
        Progadapt_AL_DoorProgramming_PerformPoweradapter_ErrorStartDoorConnection                                = 0x0811E049,

       // -- RfMonitor ------------------------
        Progadapt_AL_RfMonitor_MeasureRfVoltage_StartAdcUsageError                              = 0x0811F011,
        Progadapt_AL_RfMonitor_MeasureRfVoltage_MeasureError                                    = 0x0811F012,
        Progadapt_AL_RfMonitor_MeasureRfVoltage_StopAdcUsageError                               = 0x0811F013,
        Progadapt_AL_RfMonitor_MeasureRfDriverCurrent_StartAdcUsageError                        = 0x0811F021,
        Progadapt_AL_RfMonitor_MeasureRfDriverCurrent_MeasureError                              = 0x0811F022,
        Progadapt_AL_RfMonitor_MeasureRfDriverCurrent_StopAdcUsageError                         = 0x0811F023,
        Progadapt_AL_RfMonitor_MeasureRfDriverVoltageLimited_StartAdcUsageError                 = 0x0811F031,
        Progadapt_AL_RfMonitor_MeasureRfDriverVoltageLimited_MeasureError                       = 0x0811F032,
        Progadapt_AL_RfMonitor_MeasureRfDriverVoltageLimited_StopAdcUsageError                  = 0x0811F033,
        Progadapt_AL_RfMonitor_PerformCylinderSearchPulse_StartMeasurementError                 = 0x0811F041,
        Progadapt_AL_RfMonitor_PerformCylinderSearchPulse_MeasureError                          = 0x0811F042,
        Progadapt_AL_RfMonitor_PerformCylinderSearchPulse_RfOnError                             = 0x0811F043,
        Progadapt_AL_RfMonitor_PerformCylinderSearchPulse_MeasureConsecutiveError               = 0x0811F044,
        Progadapt_AL_RfMonitor_PerformCylinderSearchPulse_RfOffError                            = 0x0811F045,
        Progadapt_AL_RfMonitor_PerformCylinderSearchPulse_StartTimeoutUsageError               = 0x0811F046,
        Progadapt_AL_RfMonitor_PerformCylinderSearchPulse_StopTimeoutUsageError                 = 0x0811F047,
        Progadapt_AL_RfMonitor_PerformCylinderSearchPulse_StopMeasurementError                  = 0x0811F048,

        // ==============================================================================
        // -- DoorCompController ------------------------
        Progadapt_AL_DoorCompController_CmdFileWriteError                         = 0x08120001,
        Progadapt_AL_DoorCompController_RespFileReadError                         = 0x08120001,
        Progadapt_AL_DoorCompController_ResponseNotYetAvailable                   = 0x08120002,
        Progadapt_AL_DoorCompController_ResponseTimeout                           = 0x08120003,

        // -- Info ------------------------
        Progadapt_AL_Info_BurnInLANBENEX_ErrorAlreadySet                             = 0x08130011,
        Progadapt_AL_Info_BurnInLANBENEX_ErrorNotValid                               = 0x08130012,
        Progadapt_AL_Info_BurnInLANBENEX_ErrorWrite                                  = 0x08130013,

        // -- MainTask ------------------------
        Progadapt_AL_MainTask_InitApplication_Max77651BaselineInitializationError       = 0x08131011,
        Progadapt_AL_MainTask_InitApplication_InitHceControllerError                    = 0x08131012,
        Progadapt_AL_MainTask_InitApplication_InitMcuKeyStoreError                      = 0x08131013,
        Progadapt_AL_MainTask_InitApplication_InitMainKeyStoreError                     = 0x08131014,
        Progadapt_AL_MainTask_InitApplication_EnsureSamPortOpenedError                  = 0x08131015,
        Progadapt_AL_MainTask_InitApplication_WsspL1SlaveUsbInitError                   = 0x08131016,
        Progadapt_AL_MainTask_InitApplication_WsspL1SlaveUsbStartError                  = 0x08131017,
        Progadapt_AL_MainTask_InitApplication_Adc3OscilloscopeInitError                 = 0x08131018,
        Progadapt_AL_MainTask_InitApplication_FirmwareUpdatePostUpdateHandlingError     = 0x08131019,
        Progadapt_AL_MainTask_EmcTestmodeInner_StartDoorConnectionError                 = 0x08131031,
        Progadapt_AL_MainTask_EmcTestmodeInner_EmcTestmodeAborted                       = 0x08131032,
        Progadapt_AL_MainTask_EmcTestmodeInner_WaitForSpecificMessageError              = 0x08131033,
        Progadapt_AL_MainTask_EmcTestmodeInner_ExecuteGeneralReadInfoError              = 0x08131034,
        Progadapt_AL_MainTask_EmcTestmodeInner_RtcActivateSetTimeError                  = 0x08131035,
        Progadapt_AL_MainTask_EmcTestmodeInner_RtcSetTimeError                          = 0x08131036,
        Progadapt_AL_MainTask_EmcTestmodeInner_RtcGetTimeError                          = 0x08131037,
        Progadapt_AL_MainTask_EmcTestmodeInner_RtcGetTimeInvalid                        = 0x08131038,
        Progadapt_AL_MainTask_EmcTestmodeInner_MemoryExternReadError                    = 0x08131039,
        Progadapt_AL_MainTask_EmcTestmodeInner_KeyStoreMainEnsureSamPortOpenedError     = 0x0813103a,
        Progadapt_AL_MainTask_EmcTestmodeInner_KeyStoreMainGetKeyEntryError             = 0x0813103b,
        Progadapt_AL_MainTask_PutMessage_OsMessageError                                 = 0x08131041,
        Progadapt_AL_MainTask_WaitForSpecificMessage_Timeout                                = 0x08131051,
        Progadapt_AL_MainTask_ProcessMainWithStandalonePoweradapter_LockRfFrontendError         = 0x08131061,
        Progadapt_AL_MainTask_ProcessMainWithStandalonePoweradapter_ConfigureExtTranspAndCylinderPollingError         = 0x08131062,
        Progadapt_AL_MainTask_ProcessMainWithStandalonePoweradapter_CheckIfCylinderIsAvailableError1                     = 0x08131063,
        Progadapt_AL_MainTask_ProcessMainWithStandalonePoweradapter_CheckIfCylinderIsAvailableError2                     = 0x08131064,
        Progadapt_AL_MainTask_ProcessMainWithStandalonePoweradapter_CheckIfCylinderIsAvailableError3                     = 0x08131065,
        Progadapt_AL_MainTask_ProcessMainWithStandalonePoweradapter_StartAdcUsageError         = 0x08131066,
        Progadapt_AL_MainTask_ProcessMainWithStandalonePoweradapter_StopAdcUsageError          = 0x08131067,

        // -- MemoryIntern ------------------------
        Progadapt_AL_MemoryIntern_CheckRegion_ErrorIsCrc32CorrectHeader         = 0x08141011,
        Progadapt_AL_MemoryIntern_CheckRegion_CrcHeaderInvalid                  = 0x08141012,
        Progadapt_AL_MemoryIntern_CheckRegion_ErrorIsCrc32CorrectData           = 0x08141013,
        Progadapt_AL_MemoryIntern_CheckRegion_CrcDataInvalid                    = 0x08141014,
        Progadapt_AL_MemoryIntern_Save_ErrorCalculateCrc32Data                  = 0x08141021,
        Progadapt_AL_MemoryIntern_Save_ErrorCalculateCrc32Header                = 0x08141022,
        Progadapt_AL_MemoryIntern_Save_ErrorWriteRegionBuffer                   = 0x08141023,
        Progadapt_AL_MemoryIntern_Initialize_ErrorSaveToRegion2                 = 0x08141031,
        Progadapt_AL_MemoryIntern_Initialize_ErrorSaveToRegion1                 = 0x08141032,
        Progadapt_AL_MemoryIntern_ReadDataBytewise_RegionNotLoaded              = 0x08141041,
        Progadapt_AL_MemoryIntern_ReadDataBytewise_ErrorRequestAccessAppData    = 0x08141042,
        Progadapt_AL_MemoryIntern_ReadDataBytewise_ErrorRequestAccessDeviceData = 0x08141043,
        Progadapt_AL_MemoryIntern_WriteDataBytewise_RegionNotLoaded              = 0x08141051,
        Progadapt_AL_MemoryIntern_WriteDataBytewise_ErrorRequestAccessAppData    = 0x08141052,
        Progadapt_AL_MemoryIntern_WriteDataBytewise_ErrorRequestAccessDeviceData = 0x08141053,
        Progadapt_AL_MemoryIntern_WriteDataBytewise_ErrorSave                    = 0x08141054,

    // -- MemoryInternAccesscontrol ------------------------
        Progadapt_AL_MemoryInternAccessControl_RequestAccessInternal_AccessOutsideArea  = 0x08142011,
        Progadapt_AL_MemoryInternAccessControl_RequestAccessInternal_NoReadAccess       = 0x08142012,
        Progadapt_AL_MemoryInternAccessControl_RequestAccessInternal_NoWriteAccess      = 0x08142013,
        Progadapt_AL_MemoryInternAccessControl_RequestAccessInternal_NoAccess           = 0x08142014,

    // -- FirmwareUpdate ------------------------
        Progadapt_AL_FirmwareUpdate_InitState_ErrorLoadUpdateContinuationData                      = 0x08150011,
        Progadapt_AL_FirmwareUpdate_InitState_ErrorRecalcSha256                                     = 0x08150012,
        Progadapt_AL_FirmwareUpdate_InitState_ErrorReadHeaderWaitForBytes                           = 0x08150013,
        Progadapt_AL_FirmwareUpdate_InitState_ErrorReadHeaderReadyForInstallation                   = 0x08150014,
        Progadapt_AL_FirmwareUpdate_InitState_ErrorInvalidState                                     = 0x08150015,
        Progadapt_AL_FirmwareUpdate_InitState_InvalidByteCnt                                        = 0x08150016,
        Progadapt_AL_FirmwareUpdate_ChangeState_ErrorSaveUpdateContinuationData                     = 0x08150021,
        Progadapt_AL_FirmwareUpdate_ChangeState_ErrorInsertAuthorizeEvent                           = 0x08150022,
        Progadapt_AL_FirmwareUpdate_ChangeState_ErrorInsertTransCompleteEvent                       = 0x08150023,
        Progadapt_AL_FirmwareUpdate_ChangeState_ErrorInsertVerifyEvent                              = 0x08150024,
        Progadapt_AL_FirmwareUpdate_Authorize_WrongState                                            = 0x08150031,
        Progadapt_AL_FirmwareUpdate_Authorize_ErrorResetSha256                                      = 0x08150032,
        Progadapt_AL_FirmwareUpdate_Authorize_ErrorChangeState                                      = 0x08150033,
        Progadapt_AL_FirmwareUpdate_Authorize_ErrorEraseUpdateMemory                                = 0x08150034,
        Progadapt_AL_FirmwareUpdate_WriteBytes_WrongState                                           = 0x08150041,
        Progadapt_AL_FirmwareUpdate_WriteBytes_ErrorCheckHeader                                     = 0x08150042,
        Progadapt_AL_FirmwareUpdate_WriteBytes_ErrorWriteUpdateMemoryHeader                         = 0x08150043,
        Progadapt_AL_FirmwareUpdate_WriteBytes_ErrorUpdateSha256Header                              = 0x08150046,
        Progadapt_AL_FirmwareUpdate_WriteBytes_ErrorForceWrite                                      = 0x08150048,
        Progadapt_AL_FirmwareUpdate_WriteBytes_ErrorHeaderNotComplete                               = 0x08150049,
        Progadapt_AL_FirmwareUpdate_WriteBytes_ErrorDecryptDataEncKey                               = 0x0815004a,
        Progadapt_AL_FirmwareUpdate_WriteBytes_ErrorPushBytesToChunkBuffer                          = 0x0815004b,
        Progadapt_AL_FirmwareUpdate_CheckHeader_ErrorWrongSystemID                                  = 0x08150051,
        Progadapt_AL_FirmwareUpdate_CheckHeader_ErrorWrongTypeID                                    = 0x08150052,
        Progadapt_AL_FirmwareUpdate_CheckHeader_ErrorIterationNotFound                              = 0x08150053,
        Progadapt_AL_FirmwareUpdate_CheckHeader_ErrorNoIterationSet                                 = 0x08150054,
        Progadapt_AL_FirmwareUpdate_CheckHeader_NewFwVersionDoesNotSupportRdp2ButRdp2IsActive       = 0x08150055,
        Progadapt_AL_FirmwareUpdate_CheckHeader_UpdateSizeNotMultipleOf16                           = 0x08150056,
        Progadapt_AL_FirmwareUpdate_CheckHeader_FirmwareTooLarge                                    = 0x08150057,
        Progadapt_AL_FirmwareUpdate_VerifyAndExecute_WrongState                                     = 0x08150061,
        Progadapt_AL_FirmwareUpdate_VerifyAndExecute_ErrorGetSha256                                 = 0x08150062,
        Progadapt_AL_FirmwareUpdate_VerifyAndExecute_ErrorVerifySignature                           = 0x08150063,
        Progadapt_AL_FirmwareUpdate_VerifyAndExecute_ErrorCalculateCrc32                            = 0x08150064,
        Progadapt_AL_FirmwareUpdate_VerifyAndExecute_ErrorWriteBootInfo                             = 0x08150065,
        Progadapt_AL_FirmwareUpdate_VerifyAndExecute_ErrorDecryptDataEncKey                         = 0x08150066,
        Progadapt_AL_FirmwareUpdate_VerifyAndExecute_ErrorSetFpgaUpdateReq                          = 0x08150067,
        Progadapt_AL_FirmwareUpdate_VerifyAndExecute_ErrorCopyMemoryInternRegion1                   = 0x08150068,
        Progadapt_AL_FirmwareUpdate_VerifyAndExecute_ErrorCopyMemoryInternRegion2                   = 0x08150069,
        Progadapt_AL_FirmwareUpdate_VerifyAndExecute_ErrorPrepareBankSwitch                         = 0x0815006a,
        Progadapt_AL_FirmwareUpdate_Cleanup_ErrorInvalidByteCnt                                     = 0x08150071,
        Progadapt_AL_FirmwareUpdate_WriteChunkBuffer_ErrorWriteUpdateMemoryData                     = 0x08150081,
        Progadapt_AL_FirmwareUpdate_WriteChunkBuffer_ErrorUpdateSha256Data                          = 0x08150082,
        Progadapt_AL_FirmwareUpdate_WriteChunkBuffer_ErrorDecryptDataObsolet                        = 0x08150083,
        Progadapt_AL_FirmwareUpdate_WriteChunkBuffer_ErrorLoadKeyDirect                             = 0x08150084,
        Progadapt_AL_FirmwareUpdate_WriteChunkBuffer_ErrorDecryptCbc                                = 0x08150085,
        Progadapt_AL_FirmwareUpdate_PushBytesToChunkBuffer_ErrorWriteChunk                          = 0x08150091,
        Progadapt_AL_FirmwareUpdate_DecryptDataDecKeyObsolet_ErrorCalcDataEncKeyDecKeyObsolet       = 0x081500c1,
        Progadapt_AL_FirmwareUpdate_DecryptDataDecKeyObsolet_ErrorDecryptDataEncKeyObsolet          = 0x081500c2,
        Progadapt_AL_FirmwareUpdate_DecryptDataDecKeyObsolet_ErrorCalcDataDecKeyObsolet             = 0x081500c3,
        Progadapt_AL_FirmwareUpdate_DecryptDataEncKey_ErrorLoadKeyDirect                            = 0x081500d1,
        Progadapt_AL_FirmwareUpdate_DecryptDataEncKey_ErrorDecryptCbc                               = 0x081500d2,
        Progadapt_AL_FirmwareUpdate_DecryptDataEncKey_ErrorInvalidate                               = 0x081500d3,

    // -- Max77651 ------------------------
        Progadapt_AL_Max77651_OutputVoltageOutOfRange                                       = 0x08160001,
        Progadapt_AL_Max77651_EnableInterrupts_ErrorReadRegister                            = 0x08160011,
        Progadapt_AL_Max77651_EnableInterrupts_ErrorWriteRegister                           = 0x08160012,
        Progadapt_AL_Max77651_ReadAndClearIrqFlags_ErrorReadRegister                        = 0x08160021,
        Progadapt_AL_Max77651_InitCharger_ErrorCheckChginDtls                               = 0x08160031,
        Progadapt_AL_Max77651_InitCharger_ErrorGetStatusChargerB1                           = 0x08160032,
        Progadapt_AL_Max77651_InitCharger_ErrorGetStatusChargerA1                           = 0x08160033,
        Progadapt_AL_Max77651_InitCharger_ErrorGetStatusChargerA2                           = 0x08160034,
        Progadapt_AL_Max77651_InitCharger_ErrorGetStatusChargerB2                           = 0x08160035,
        Progadapt_AL_Max77651_InitCharger_ErrorConfigureIrqsCharger                         = 0x08160036,
        Progadapt_AL_Max77651_InitCharger_ErrorConfigureChargerA                            = 0x08160037,
        Progadapt_AL_Max77651_InitCharger_ErrorConfigureChargerB                            = 0x08160038,
        Progadapt_AL_Max77651_InitCharger_ErrorConfigureChargerC                            = 0x08160039,
        Progadapt_AL_Max77651_InitCharger_ErrorGetStatusChargerH                            = 0x0816003a,
        Progadapt_AL_Max77651_InitCharger_ErrorConfigureChargerD                            = 0x0816003b,
        Progadapt_AL_Max77651_InitCharger_ErrorConfigureChargerE                            = 0x0816003c,
        Progadapt_AL_Max77651_InitCharger_ErrorConfigureChargerF                            = 0x0816003d,
        Progadapt_AL_Max77651_InitCharger_ErrorConfigureChargerG                            = 0x0816003e,
        Progadapt_AL_Max77651_InitCharger2_ErrorAreIrqsOccuredCharger                       = 0x08160041,
        Progadapt_AL_Max77651_InitCharger2_ErrorConfigureChargerH                           = 0x08160042,
        Progadapt_AL_Max77651_InitCharger2_ErrorSetBatteryDischargeCurrentScale             = 0x08160043,
        Progadapt_AL_Max77651_InitCharger2_ErrorSetAmux                                     = 0x08160044,
        Progadapt_AL_Max77651_ChargerMonitoring_CyclicChargerConfigurationCheckFailed       = 0x08160051,
        Progadapt_AL_Max77651_ChargerMonitoring_ErrorDisableCharger                         = 0x08160052,
        Progadapt_AL_Max77651_CyclicChargerConfigurationCheck_ErrorGetchargerA              = 0x08160061,
        Progadapt_AL_Max77651_CyclicChargerConfigurationCheck_UnexpectedValueRegisterA      = 0x08160062,
        Progadapt_AL_Max77651_CyclicChargerConfigurationCheck_UnexpectedValueRegisterB      = 0x08160063,
        Progadapt_AL_Max77651_CyclicChargerConfigurationCheck_UnexpectedValueRegisterC      = 0x08160064,
        Progadapt_AL_Max77651_CyclicChargerConfigurationCheck_ErrorGetchargerD              = 0x08160065,
        Progadapt_AL_Max77651_CyclicChargerConfigurationCheck_UnexpectedValueRegisterD      = 0x08160066,
        Progadapt_AL_Max77651_CyclicChargerConfigurationCheck_ErrorGetchargerE              = 0x08160067,
        Progadapt_AL_Max77651_CyclicChargerConfigurationCheck_UnexpectedValueRegisterE      = 0x08160068,
        Progadapt_AL_Max77651_CyclicChargerConfigurationCheck_UnexpectedValueRegisterF      = 0x08160069,
        Progadapt_AL_Max77651_CyclicChargerConfigurationCheck_UnexpectedValueRegisterG      = 0x0816006a,
        Progadapt_AL_Max77651_CyclicChargerConfigurationCheck_UnexpectedValueRegisterH      = 0x0816006b,
        Progadapt_AL_Max77651_CheckChgingDtls_ErrorDisableChargerOnUndervoltageLockout      = 0x08160071,
        Progadapt_AL_Max77651_CheckChgingDtls_StatusRegBChgindtlsUndervoltageLockout        = 0x08160072,
        Progadapt_AL_Max77651_CheckChgingDtls_ErrorDisableChargerOnOvervoltageLockout       = 0x08160073,
        Progadapt_AL_Max77651_CheckChgingDtls_StatusRegBChgindtlsOverervoltageLockout       = 0x08160074,
        Progadapt_AL_Max77651_CheckChgingDtls_ErrorConfigureChargerBOnSettingCurrentLimit   = 0x08160075,
        Progadapt_AL_Max77651_CheckChgingDtls_ErrorConfigureChargerBOnEnablingCharger       = 0x08160076,
        Progadapt_AL_Max77651_GetStatusChargerA_ErrorReadStatusRegisterA                    = 0x08160081,
        Progadapt_AL_Max77651_GetStatusChargerB_ErrorReadStatusRegisterB                    = 0x08160091,
        Progadapt_AL_Max77651_ConfigureChargerA_ErrorWriteRegisterA                         = 0x081600a1,
        Progadapt_AL_Max77651_DisableCharger_ErrorReadRegisterCnfg_Chg_B                    = 0x081600b1,
        Progadapt_AL_Max77651_DisableCharger_ErrorWriteRegisterCnfg_Chg_B                   = 0x081600b2,
        Progadapt_AL_Max77651_GetChargerA_ErrorReadRegisterA                                = 0x081600c1,
        Progadapt_AL_Max77651_GetChargerB_ErrorReadRegisterB                                = 0x081600d1,
        Progadapt_AL_Max77651_ConfigureChargerC_ErrorWriteRegisterC                         = 0x081600e1,
        Progadapt_AL_Max77651_GetChargerC_ErrorReadRegisterC                                = 0x081600f1,
        Progadapt_AL_Max77651_ConfigureChargerD_ErrorWriteRegisterD                         = 0x08160101,
        Progadapt_AL_Max77651_GetChargerD_ErrorReadRegisterD                                = 0x08160111,
        Progadapt_AL_Max77651_ConfigureChargerE_ErrorWriteRegisterE                         = 0x08160121,
        Progadapt_AL_Max77651_GetChargerE_ErrorReadRegisterE                                = 0x08160131,
        Progadapt_AL_Max77651_ConfigureChargerF_ErrorWriteRegisterF                         = 0x08160141,
        Progadapt_AL_Max77651_GetChargerF_ErrorReadRegisterF                                = 0x08160151,
        Progadapt_AL_Max77651_ConfigureChargerG_ErrorWriteRegisterG                         = 0x08160161,
        Progadapt_AL_Max77651_GetChargerG_ErrorReadRegisterG                                = 0x08160171,
        Progadapt_AL_Max77651_ConfigureChargerH_ErrorWriteRegisterH                         = 0x08160181,
        Progadapt_AL_Max77651_GetChargerH_ErrorReadRegisterH                                = 0x08160191,
        Progadapt_AL_Max77651_GetChargerI_ErrorReadRegisterI                                = 0x081601a1,
        Progadapt_AL_Max77651_SetBatteryDischargeCurrentScale_ErrorReadRegisterI            = 0x081601b1,
        Progadapt_AL_Max77651_SetBatteryDischargeCurrentScale_ErrorWriteRegisterI           = 0x081601b2,
        Progadapt_AL_Max77651_ConfigureIrqsGlobal_ErrorReadRegister                         = 0x081601c1,
        Progadapt_AL_Max77651_ConfigureIrqsGlobal_ErrorWriteRegister                        = 0x081601c2,
        Progadapt_AL_Max77651_ConfigureIrqsCharger_ErrorReadRegister                        = 0x081601d1,
        Progadapt_AL_Max77651_ConfigureIrqsCharger_ErrorWriteRegister                       = 0x081601d2,
        Progadapt_AL_Max77651_ReadAndClearIrqFlagsGlobal_ErrorReadRegister                  = 0x081601e1,
        Progadapt_AL_Max77651_ReadAndClearIrqFlagsCharger_ErrorReadRegister                 = 0x081601f1,
        Progadapt_AL_Max77651_ProcessIrqsGlobal_ErrorAreIrqsOccuredGlobal                   = 0x08160201,
        Progadapt_AL_Max77651_AreIrqsOccuredGlobal_ErrorReadAndClearIrqFlagsGlobal          = 0x08160211,
        Progadapt_AL_Max77651_AreIrqsOccuredCharger_ErrorReadAndClearIrqFlagsCharger        = 0x08160221,
        Progadapt_AL_Max77651_ReadStatusRegisterAb_ErrorReadStatusRegisterA                 = 0x08160231,
        Progadapt_AL_Max77651_ReadStatusRegisterAb_ErrorReadStatusRegisterB                 = 0x08160232,
        Progadapt_AL_Max77651_CyclicChargerConfigurationCheck_ErrorGetchargerB              = 0x08160241,
        Progadapt_AL_Max77651_CyclicChargerConfigurationCheck_ErrorGetchargerC              = 0x08160242,
        Progadapt_AL_Max77651_CyclicChargerConfigurationCheck_ErrorGetchargerF              = 0x08160243,
        Progadapt_AL_Max77651_CyclicChargerConfigurationCheck_ErrorGetchargerG              = 0x08160244,
        Progadapt_AL_Max77651_CyclicChargerConfigurationCheck_ErrorGetchargerH              = 0x08160245,
        Progadapt_AL_Max77651_CheckChgingDtls_ErrorGetStatusChargerB                        = 0x08160251,
        Progadapt_AL_Max77651_BaselineInitialization_StartI2cUsageError                     = 0x08160261,
        Progadapt_AL_Max77651_BaselineInitialization_ValidateHardwareError                  = 0x08160262,
        Progadapt_AL_Max77651_BaselineInitialization_WriteChargerStateAndCurrentLimitError  = 0x08160263,
        Progadapt_AL_Max77651_BaselineInitialization_ConfigureLdoError                      = 0x08160264,
        Progadapt_AL_Max77651_BaselineInitialization_ConfigureSbb0Error                     = 0x08160265,
        Progadapt_AL_Max77651_BaselineInitialization_ConfigureSbb1Error                     = 0x08160266,
        Progadapt_AL_Max77651_BaselineInitialization_ConfigureSbb2Error                     = 0x08160267,
        Progadapt_AL_Max77651_BaselineInitialization_EnableLedMasterBitError                = 0x08160268,
        Progadapt_AL_Max77651_BaselineInitialization_ConfigureIrqsError                     = 0x08160269,
        Progadapt_AL_Max77651_BaselineInitialization_StopI2cUsageError                      = 0x0816026a,
        Progadapt_AL_Max77651_BaselineInitialization_ReadErcFlagsError                      = 0x0816026b,
        Progadapt_AL_Max77651_BaselineInitialization_ReadAndClearIrqFlagsError              = 0x0816026c,
        Progadapt_AL_Max77651_SetRfDriverVoltage_StartI2cUsageError                         = 0x08160271,
        Progadapt_AL_Max77651_SetRfDriverVoltage_ConfigureSbb2Error                         = 0x08160272,
        Progadapt_AL_Max77651_SetRfDriverVoltage_StopI2cUsageError                          = 0x08160273,
        Progadapt_AL_Max77651_EnableFpgaCoreVoltage_StartI2cUsageError                      = 0x08160281,
        Progadapt_AL_Max77651_EnableFpgaCoreVoltage_WriteRegisterError                      = 0x08160282,
        Progadapt_AL_Max77651_EnableFpgaCoreVoltage_StopI2cUsageError                       = 0x08160283,
        Progadapt_AL_Max77651_EnableRfFrontendLdoVoltage_StartI2cUsageError                 = 0x08160291,
        Progadapt_AL_Max77651_EnableRfFrontendLdoVoltage_WriteRegisterError                 = 0x08160292,
        Progadapt_AL_Max77651_EnableRfFrontendLdoVoltage_StopI2cUsageError                  = 0x08160293,
        Progadapt_AL_Max77651_MeasureUsbVoltage_StartI2cUsageError                          = 0x081602a1,
        Progadapt_AL_Max77651_MeasureUsbVoltage_SetAmuxError                                = 0x081602a2,
        Progadapt_AL_Max77651_MeasureUsbVoltage_MeasureAmuxVoltageError                     = 0x081602a3,
        Progadapt_AL_Max77651_MeasureUsbVoltage_SetAmuxDisabledError                        = 0x081602a4,
        Progadapt_AL_Max77651_MeasureUsbVoltage_StopI2cUsageError                           = 0x081602a5,
        Progadapt_AL_Max77651_MeasureBatteryVoltage_StartI2cUsageError                      = 0x081602b1,
        Progadapt_AL_Max77651_MeasureBatteryVoltage_SetAmuxError                            = 0x081602b2,
        Progadapt_AL_Max77651_MeasureBatteryVoltage_MeasureAmuxVoltageError                 = 0x081602b3,
        Progadapt_AL_Max77651_MeasureBatteryVoltage_SetAmuxDisabledError                    = 0x081602b4,
        Progadapt_AL_Max77651_MeasureBatteryVoltage_StopI2cUsageError                       = 0x081602b5,
        Progadapt_AL_Max77651_MeasureSysVoltage_StartI2cUsageError                          = 0x081602c1,
        Progadapt_AL_Max77651_MeasureSysVoltage_SetAmuxError                                = 0x081602c2,
        Progadapt_AL_Max77651_MeasureSysVoltage_MeasureAmuxVoltageError                     = 0x081602c3,
        Progadapt_AL_Max77651_MeasureSysVoltage_SetAmuxDisabledError                        = 0x081602c4,
        Progadapt_AL_Max77651_MeasureSysVoltage_StopI2cUsageError                           = 0x081602c5,
        Progadapt_AL_Max77651_MeasureUsbCurrent_StartI2cUsageError                          = 0x081602d1,
        Progadapt_AL_Max77651_MeasureUsbCurrent_SetAmuxError                                = 0x081602d2,
        Progadapt_AL_Max77651_MeasureUsbCurrent_MeasureAmuxVoltageError                     = 0x081602d3,
        Progadapt_AL_Max77651_MeasureUsbCurrent_SetAmuxDisabledError                        = 0x081602d4,
        Progadapt_AL_Max77651_MeasureUsbCurrent_StopI2cUsageError                           = 0x081602d5,
        Progadapt_AL_Max77651_MeasureAmuxVoltage_StartAdcUsageError                         = 0x081602e1,
        Progadapt_AL_Max77651_MeasureAmuxVoltage_MeasureMax77651AmuxVoltageError            = 0x081602e2,
        Progadapt_AL_Max77651_MeasureAmuxVoltage_StopAdcUsageError                          = 0x081602e3,
        Progadapt_AL_Max77651_ReadCid_ReadRegisterError                                     = 0x081602f1,
        Progadapt_AL_Max77651_ConfigureChargerB_WriteRegisterError                          = 0x08160301,
        Progadapt_AL_Max77651_EnableInterrupts_WriteRegisterError                           = 0x08160311,
        Progadapt_AL_Max77651_ConfigureLdo_WriteRegister1Error                              = 0x08160321,
        Progadapt_AL_Max77651_ConfigureLdo_WriteRegister2Error                              = 0x08160322,
        Progadapt_AL_Max77651_ConfigureSbb0_WriteRegister1Error                             = 0x08160331,
        Progadapt_AL_Max77651_ConfigureSbb0_WriteRegister2Error                             = 0x08160332,
        Progadapt_AL_Max77651_ConfigureSbb1_WriteRegister1Error                             = 0x08160341,
        Progadapt_AL_Max77651_ConfigureSbb1_WriteRegister2Error                             = 0x08160342,
        Progadapt_AL_Max77651_ConfigureSbb2_WriteRegister1Error                             = 0x08160351,
        Progadapt_AL_Max77651_ConfigureSbb2_WriteRegister2Error                             = 0x08160352,
        Progadapt_AL_Max77651_ConfigureLedMasterBit_WriteRegisterError                      = 0x08160361,
        Progadapt_AL_Max77651_DisableLedMasterBit_WriteRegisterError                        = 0x08160371,
        Progadapt_AL_Max77651_ConfigureLed_WriteRegister1Error                              = 0x08160381,
        Progadapt_AL_Max77651_ConfigureLed_WriteRegister2Error                              = 0x08160382,
        Progadapt_AL_Max77651_SetAmux_ReadRegisterError                                     = 0x08160391,
        Progadapt_AL_Max77651_SetAmux_WriteRegisterError                                    = 0x08160392,
        Progadapt_AL_Max77651_ShowColor_StartI2cUsageError                                  = 0x081603a1,
        Progadapt_AL_Max77651_ShowColor_ConfigureRedLedError                                = 0x081603a2,
        Progadapt_AL_Max77651_ShowColor_ConfigureGreenLedError                              = 0x081603a3,
        Progadapt_AL_Max77651_ShowColor_ConfigureBlueLedError                               = 0x081603a4,
        Progadapt_AL_Max77651_ShowColor_StopI2cUsageError                                   = 0x081603a5,
        Progadapt_AL_Max77651_ShowColor_ConfigureLedMasterBitError                          = 0x081603a6,
        Progadapt_AL_Max77651_ReadErcFlags_ReadRegisterError                                = 0x081603b1,
        Progadapt_AL_Max77651_ValidateHardwareIsMax77651B_ReadStatGlblError                 = 0x081603c1,
        Progadapt_AL_Max77651_ValidateHardwareIsMax77651B_ReadCidError                      = 0x081603c2,
        Progadapt_AL_Max77651_ValidateHardwareIsMax77651B_DidmMismatchError                 = 0x081603c3,
        Progadapt_AL_Max77651_ValidateHardwareIsMax77651B_CidMismatchError                  = 0x081603c4,
        Progadapt_AL_Max77651_WriteChargerStateAndCurrentLimit_ReadRegisterChgBError        = 0x081603d1,
        Progadapt_AL_Max77651_WriteChargerStateAndCurrentLimit_WriteRegisterChgBError       = 0x081603d2,
        Progadapt_AL_Max77651_ConfigureIrqs_WriteRegisterIntMGlblError                      = 0x081603e1,
        Progadapt_AL_Max77651_ConfigureIrqs_WriteRegisterIntMChgError                       = 0x081603e2,
        Progadapt_AL_Max77651_ReadAndClearIrqFlags_ReadRegisterIntGlblError                 = 0x081603f1,
        Progadapt_AL_Max77651_ReadAndClearIrqFlags_ReadRegisterIntChgError                  = 0x081603f2,
        Progadapt_AL_Max77651_ReadRegisterFromCommand_StartI2CUsageError                    = 0x081604e1,
        Progadapt_AL_Max77651_ReadRegisterFromCommand_ReadRegisterError                     = 0x081604e2,
        Progadapt_AL_Max77651_ReadRegisterFromCommand_StopI2CUsageError                     = 0x081604e3,

    // ------------------------ Command Layer - - - - - - - - - - -
        // -- MemoryIntern ------------------------
        Progadapt_AL_CmdProcessing_MemoryIntern_ReadAppData_RespBufferTooSmall          = 0x081C0011,
        Progadapt_AL_CmdProcessing_MemoryIntern_ReadAppData_ErrorReadDataBytewise       = 0x081C0012,
        Progadapt_AL_CmdProcessing_MemoryIntern_ReadAppData_ErrorAppendDataToData       = 0x081C0013,
        Progadapt_AL_CmdProcessing_MemoryIntern_ReadAppData_DataNullptr                 = 0x081C0014,
        Progadapt_AL_CmdProcessing_MemoryIntern_ReadDeviceData_RespBufferTooSmall       = 0x081C0021, // Error
        Progadapt_AL_CmdProcessing_MemoryIntern_ReadDeviceData_ErrorReadDataBytewise    = 0x081C0022, // Error
        Progadapt_AL_CmdProcessing_MemoryIntern_ReadDeviceData_ErrorAppendDataToData    = 0x081C0023, // Error
        Progadapt_AL_CmdProcessing_MemoryIntern_ReadDeviceData_DataNullptr              = 0x081C0024, // Error
        Progadapt_AL_CmdProcessing_MemoryIntern_WriteAppData_ErrorWriteDataBytewise     = 0x081C0031, // Error
        Progadapt_AL_CmdProcessing_MemoryIntern_WriteDeviceData_ErrorWriteDataBytewise  = 0x081C0041, // Error
        Progadapt_AL_CmdProcessing_MemoryIntern_InitializeWithDefaultData_ErrorInitialize = 0x081C0051, // Error

        // -- HceController ------------------------
        Progadapt_AL_CmdProcessing_HceController_StartConnection_TooManyApps                = 0x081C2011,
        Progadapt_AL_CmdProcessing_HceController_StartConnection_WrongLengthOfAppIds        = 0x081C2012,
        Progadapt_AL_CmdProcessing_HceController_FetchCommandApdu_WrongParameterError       = 0x081C2021,
        Progadapt_AL_CmdProcessing_HceController_FetchCommandApdu_FetchCommandApduError     = 0x081C2022,
        Progadapt_AL_CmdProcessing_HceController_FetchCommandApdu_AppendDataToApduError     = 0x081C2023,

        // -- General ------------------------
        Progadapt_AL_CmdProcessing_General_ReadInfo_ReadFwVersionError          = 0x081C3011,
        Progadapt_AL_CmdProcessing_General_ActivateRdpLevel1_RdpLevel2AlreadyActive  = 0x081C3021,
        Progadapt_AL_CmdProcessing_General_ActivateRdpLevel1_ActivateRdpLevelError    = 0x081C3022,
        Progadapt_AL_CmdProcessing_General_ActivateRdpLevel2_ActivateRdpLevelError    = 0x081C3031,
        Progadapt_AL_CmdProcessing_General_LoopbackDelayed_InvalidWaitMode    = 0x081C3051,
        Progadapt_AL_CmdProcessing_General_LoopbackDelayed_AppendDataError    = 0x081C3052,

        // -- LLFpga ------------------------
        Progadapt_AL_CmdProcessing_LLFpga_FirmwareVersionLesen_ReadFwVersionError = 0x081C4011,
        Progadapt_AL_CmdProcessing_LLFpga_RegisterLesen_ReadRegisterError = 0x081C4021,

        // -- LLRfFrontendToReader ------------------------
        Progadapt_AL_CmdProcessing_LLRfFrontendToReader_SweepFpgaFrequencyWhileMeasureAntennaVoltage_ConfigureServiceCommunicationFromMainTaskError    = 0x081C5011,
        Progadapt_AL_CmdProcessing_LLRfFrontendToReader_SweepFpgaFrequencyWhileMeasureAntennaVoltage_SetRfDriverCurrentLimitError                       = 0x081C5012,
        Progadapt_AL_CmdProcessing_LLRfFrontendToReader_SweepFpgaFrequencyWhileMeasureAntennaVoltage_SetCapacityC2Error                                 = 0x081C5013,
        Progadapt_AL_CmdProcessing_LLRfFrontendToReader_SweepFpgaFrequencyWhileMeasureAntennaVoltage_SetCapacityC2Switch1Error                          = 0x081C5014,
        Progadapt_AL_CmdProcessing_LLRfFrontendToReader_SweepFpgaFrequencyWhileMeasureAntennaVoltage_SetCapacityC2Switch2Error                          = 0x081C5015,
        Progadapt_AL_CmdProcessing_LLRfFrontendToReader_SweepFpgaFrequencyWhileMeasureAntennaVoltage_SetRfDriverVoltageError                            = 0x081C5016,
        Progadapt_AL_CmdProcessing_LLRfFrontendToReader_SweepFpgaFrequencyWhileMeasureAntennaVoltage_SetPoweradapterDemodLowGainError                  = 0x081C5017,
        Progadapt_AL_CmdProcessing_LLRfFrontendToReader_SweepFpgaFrequencyWhileMeasureAntennaVoltage_SetZylRfEnabledOnError                             = 0x081C5018,
        Progadapt_AL_CmdProcessing_LLRfFrontendToReader_SweepFpgaFrequencyWhileMeasureAntennaVoltage_SwitchFpgaFreqError                               = 0x081C5019,
        Progadapt_AL_CmdProcessing_LLRfFrontendToReader_SweepFpgaFrequencyWhileMeasureAntennaVoltage_SwitchFpgaFreqBackError                           = 0x081C501a,
        Progadapt_AL_CmdProcessing_LLRfFrontendToReader_SweepFpgaFrequencyWhileMeasureAntennaVoltage_LockRfFrontendError                               = 0x081C501b,
        Progadapt_AL_CmdProcessing_LLRfFrontendToReader_SweepFpgaFrequencyWhileMeasureAntennaVoltage_StopAdcUsageError                                 = 0x081C501c,
        Progadapt_AL_CmdProcessing_LLRfFrontendToReader_SweepFpgaFrequencyWhileMeasureAntennaVoltage_UnlockRfFrontendError                             = 0x081C501d,
        Progadapt_AL_CmdProcessing_LLRfFrontendToReader_CheckIfCylinderIsAvailable_LockRfFrontendError                                                  = 0x081C5021,
        Progadapt_AL_CmdProcessing_LLRfFrontendToReader_CheckIfCylinderIsAvailable_ConfigureServiceCommunicationFromMainTaskError                        = 0x081C5022,
        Progadapt_AL_CmdProcessing_LLRfFrontendToReader_CheckIfCylinderIsAvailable_CheckIfCylinderIsAvailableError                                      = 0x081C5023,
        Progadapt_AL_CmdProcessing_LLRfFrontendToReader_MeasureAntennaVoltage_MeasureRfVoltageError                                                     = 0x081C5031,
        Progadapt_AL_CmdProcessing_LLRfFrontendToReader_MeasureRfDriverVoltageLimited_MeasureRfDriverVoltageLimitedError                               = 0x081C5042,
        Progadapt_AL_CmdProcessing_LLRfFrontendToReader_SweepFpgaFrequencyWhileMeasureAntennaVoltage_MeasureRfVoltageError                              = 0x081C5051,
        Progadapt_AL_CmdProcessing_LLRfFrontendToReader_SweepFpgaFrequencyWhileMeasureAntennaVoltage_MeasureRfDriverCurrentError                        = 0x081C5052,
        Progadapt_AL_CmdProcessing_LLRfFrontendToReader_SweepFpgaFrequencyWhileMeasureAntennaVoltage_AppendDataError                                    = 0x081C5053,
        Progadapt_AL_CmdProcessing_LLRfFrontendToReader_SweepFpgaFrequencyWhileMeasureAntennaVoltage_MeasureRfDriverVoltageLimitedError                 = 0x081C5054,
        Progadapt_AL_CmdProcessing_LLRfFrontendToReader_SweepFpgaFrequencyWhileMeasureAntennaVoltage_PerformCylinderSearchPulseError                     = 0x081C5055,
        Progadapt_AL_CmdProcessing_LLRfFrontendToReader_MeasureRfDriverCurrent_MeasureRfDriverCurrentError                                              = 0x081C5061,
        Progadapt_AL_CmdProcessing_LLRfFrontendToReader_MeasurePoweradapterDemodulatorVoltage_LockRfFrontendError                                       = 0x081C5071,
        Progadapt_AL_CmdProcessing_LLRfFrontendToReader_MeasurePoweradapterDemodulatorVoltage_ConfigurePoweradapterModeError                           = 0x081C5072,
        Progadapt_AL_CmdProcessing_LLRfFrontendToReader_MeasurePoweradapterDemodulatorVoltage_StartAdcAndMeasureDemodVoltageError                       = 0x081C5073,
        Progadapt_AL_CmdProcessing_LLRfFrontendToReader_MeasurePoweradapterDemodulatorVoltage_WaitForDemodVoltageAndStopAdcError                        = 0x081C5074,
        Progadapt_AL_CmdProcessing_LLRfFrontendToReader_MeasurePoweradapterDemodulatorVoltage_AppendDataError                                           = 0x081C5075,
        Progadapt_AL_CmdProcessing_LLRfFrontendToReader_MeasurePoweradapterDemodulatorVoltage_RfFrontendUnlockError                                     = 0x081C5076,

        // -- LLRfFrontendToTransp ------------------------
        Progadapt_AL_CmdProcessing_LLRfFrontendToTransp_MeasureExtTranspDemodSettlingTime_ConfigureServiceCommunicationFromMainTaskError   = 0x081C6011,
        Progadapt_AL_CmdProcessing_LLRfFrontendToTransp_MeasureExtTranspDemodSettlingTime_ResetToIdleError                                 = 0x081C6012,
        Progadapt_AL_CmdProcessing_LLRfFrontendToTransp_MeasureExtTranspDemodSettlingTime_LockRfFrontendError                              = 0x081C6013,
        Progadapt_AL_CmdProcessing_LLRfFrontendToTransp_GenerateTestpattern_ConfigureServiceCommunicationFromMainTaskError                  = 0x081C6021,
        Progadapt_AL_CmdProcessing_LLRfFrontendToTransp_GenerateTestpattern_SetTranspRfEnabledOnError                                      = 0x081C6022,
        Progadapt_AL_CmdProcessing_LLRfFrontendToTransp_GenerateTestpattern_SetTranspRfEnabledOffError                                     = 0x081C6023,
        Progadapt_AL_CmdProcessing_LLRfFrontendToTransp_GenerateTestpattern_LockRfFrontendError                                            = 0x081C6024,
        Progadapt_AL_CmdProcessing_LLRfFrontendToTransp_TestTimeBetweenFpgaStartupAndReqa_EnableFpgaAndRfFrontendError                    = 0x081C6031,
        Progadapt_AL_CmdProcessing_LLRfFrontendToTransp_TestTimeBetweenFpgaStartupAndReqa_SetTranspRfEnabledError                          = 0x081C6032,
        Progadapt_AL_CmdProcessing_LLRfFrontendToTransp_TestTimeBetweenFpgaStartupAndReqa_ConfigureFpgaTestpinsError                       = 0x081C6033,
        Progadapt_AL_CmdProcessing_LLRfFrontendToTransp_TestTimeBetweenFpgaStartupAndReqa_FpgaStartupToSlow                               = 0x081C6034,
        Progadapt_AL_CmdProcessing_LLRfFrontendToTransp_TestTimeBetweenFpgaStartupAndReqa_ReceiveTranspFrameError                          = 0x081C6035,
        Progadapt_AL_CmdProcessing_LLRfFrontendToTransp_TestTimeBetweenFpgaStartupAndReqa_LockRfFrontendError                             = 0x081C6036,
        Progadapt_AL_CmdProcessing_LLRfFrontendToTransp_TestTimeBetweenFpgaStartupAndReqa_StartTimeoutUsageError                          = 0x081C6037,
        Progadapt_AL_CmdProcessing_LLRfFrontendToTransp_TestTimeBetweenFpgaStartupAndReqa_StopTimeoutUsageError                           = 0x081C6038,
        Progadapt_AL_CmdProcessing_LLRfFrontendToTransp_CheckIfExtTranspIsAvailable_LockRfFrontendError                                   = 0x081C6041,
        Progadapt_AL_CmdProcessing_LLRfFrontendToTransp_CheckIfExtTranspIsAvailable_ConfigureServiceCommunicationFromMainTaskError         = 0x081C6042,
        Progadapt_AL_CmdProcessing_LLRfFrontendToTransp_CheckIfExtTranspIsAvailable_CheckIfExtTranspIsAvailableError                       = 0x081C6043,

        // -- HceTask ------------------------
        Progadapt_AL_CmdProcessing_HceTask_SetStartCardEmulationOnExternalRfMode_InvalidEnumValue    = 0x081C7011,
        Progadapt_AL_CmdProcessing_HceTask_GetStartCardEmulationOnExternalRfMode_InvalidEnumValue    = 0x081C7021,


        // -- WsspSlaveStack ------------------------
        Progadapt_AL_WsspSlaveStack_GetKeyOrKeyInfo_ErrorGetKeyVersionMax   = 0x081E0011, 
        Progadapt_AL_WsspSlaveStack_GetKeyOrKeyInfo_KeyNotFound             = 0x081E0012, 
        Progadapt_AL_WsspSlaveStack_GetKeyOrKeyInfo_ErrorSamLcHostAuth      = 0x081E0013, 

        // ------------------------ Datalink Layer - - - - - - - - - -
        // -- Fpga ------------------------
        Progadapt_DL_Fpga_SpiLoopBackError                  = 0x08202001,
        Progadapt_DL_Fpga_EnableSpiAndJtagInterface_SpiInitError = 0x08202011,

        // -- SerialPort ------------------------
        Progadapt_DL_SerialPort_RxFrameCrcError          = 0x08205001,
        Progadapt_DL_SerialPort_RxFrameTypeUnbekannt     = 0x08205002,
        Progadapt_DL_SerialPort_RxFrameBufferOverflow    = 0x08205003,
        Progadapt_DL_SerialPort_RxNoDataFrameReceived    = 0x08205004,
        Progadapt_DL_SerialPort_TxFrameBufferOverflow    = 0x08205005,

        // -- System ------------------------
        Progadapt_DL_System_OscInitError                   = 0x08206001,
        Progadapt_DL_System_ClockConfigError               = 0x08206002,
        Progadapt_DL_System_PeriphClkConfigError           = 0x08206003,
        Progadapt_DL_System_ControlVoltageScalingError     = 0x08206004,
        Progadapt_DL_System_SwitchFpgaFreq_ConfigureFpgaFreqError = 0x08206011,
        Progadapt_DL_System_EnableFpgaFreq_ConfigureFpgaFreqError = 0x08206021,
        Progadapt_DL_System_ConfigureFpgaFreq_EnableHseError = 0x08206031,
        Progadapt_DL_System_ConfigureFpgaFreq_EnableHseAndPllError = 0x08206032,
        Progadapt_DL_System_ConfigureFpgaFreq_DisableHseAndPllError = 0x08206033,
        Progadapt_DL_System_Init_HalInitError              = 0x08206041,
        Progadapt_DL_System_Init_ClockError                = 0x08206042,
        Progadapt_DL_System_Init_WatchdogError             = 0x08206043,
        Progadapt_DL_System_Init_Timer2Error               = 0x08206044,
        Progadapt_DL_System_Init_VrefbufError              = 0x08206045,
        Progadapt_DL_System_Init_AdcError                  = 0x08206046,
        Progadapt_DL_System_Init_I2cError                  = 0x08206047,
        Progadapt_DL_System_Init_RngError                  = 0x08206048,
        Progadapt_DL_System_Init_CrcError                  = 0x08206049,
        Progadapt_DL_System_InitVrefbuf_EnableVrefbufError = 0x08206051,
        Progadapt_DL_System_InitWatchdog_InitError         = 0x08206061,
        Progadapt_DL_System_ActivateRdpLevel_RccExPeriphClkConfigError = 0x08206071,
        Progadapt_DL_System_ActivateRdpLevel_RtcInitError              = 0x08206072,
        Progadapt_DL_System_ActivateRdpLevel_ObProgramError            = 0x08206073,
        Progadapt_DL_System_MeasureTemperature_StartAdcUsageError      = 0x08206081,
        Progadapt_DL_System_MeasureTemperature_MeasureTemperatureError = 0x08206082,
        Progadapt_DL_System_MeasureTemperature_StopAdcUsageError       = 0x08206083,

       // -- MemoryIntern ------------------------
        Progadapt_DL_MemoryIntern_WriteRegionBuffer_ErrorFlashErase = 0x08207011,
        Progadapt_DL_MemoryIntern_WriteRegionBuffer_ErrorFlashWrite = 0x08207012,
        Progadapt_DL_MemoryIntern_RequestAccess_ErrorRequestAccess  = 0x08207021,

       // -- Hash ------------------------
        Progadapt_DL_Hash_ErrorSha256Reset   = 0x08208001,
        Progadapt_DL_Hash_ErrorSha256Update  = 0x08208002,
        Progadapt_DL_Hash_ErrorSha256Get     = 0x08208003,
        Progadapt_DL_Hash_ErrorSha256NoContext = 0x08208004,

       // -- Signature ------------------------
        Progadapt_DL_Signature_ErrorECDSAVerifyFailed       = 0x08209001,

       // -- CryptoMcuObsolet ------------------------
        Progadapt_DL_CryptoMcuObsolet_CmacObsolet_InvalidNumberOfBytesObsolet                  = 0x0820A011,
        Progadapt_DL_CryptoMcuObsolet_TCmacObsolet_ErrorCalcCmacObsolet                        = 0x0820A021,
        Progadapt_DL_CryptoMcuObsolet_Aes128CalcDecryptKeyObsolet_ErrorAes128CalcDecryptKeyObsolet  = 0x0820A031,
        Progadapt_DL_CryptoMcuObsolet_Aes128EcbEncryptObsolet_ErrorAes128EcbEncryptObsolet      = 0x0820A041,
        Progadapt_DL_CryptoMcuObsolet_Aes128EcbDecryptObsolet_ErrorAes128EcbDecryptObsolet      = 0x0820A051,
        Progadapt_DL_CryptoMcuObsolet_Aes128CbcEncryptObsolet_ErrorAes128CbcEncryptObsolet      = 0x0820A061,
        Progadapt_DL_CryptoMcuObsolet_Aes128CbcDecryptObsolet_ErrorAes128CbcDecryptObsolet      = 0x0820A071,
        Progadapt_DL_CryptoMcuObsolet_CmacObsolet_ErrorCmacSubKeyObsolet                       = 0x0820A081,
        Progadapt_DL_CryptoMcuObsolet_CmacObsolet_ErrorAes128CbcEncryptObsolet                 = 0x0820A082,
        Progadapt_DL_CryptoMcuObsolet_CmacObsolet_ErrorAes128EcbEncryptObsolet                 = 0x0820A083,
        Progadapt_DL_CryptoMcuObsolet_CmacSubKeyObsolet_ErrorAes128EcbEncryptObsolet           = 0x0820A091,

       // -- MemoryUpdate ------------------------
        Progadapt_DL_MemoryUpdate_Erase_ErrorBankErase                   = 0x0820B011,
        Progadapt_DL_MemoryUpdate_Write_AddressExceedsRange              = 0x0820B021,
        Progadapt_DL_MemoryUpdate_Write_AddressBelowRange                = 0x0820B022,
        Progadapt_DL_MemoryUpdate_Write_ErrorFlashWrite                  = 0x0820B023,
        Progadapt_DL_MemoryUpdate_Write_ErrorFirstFirmwareBytesTooSmall  = 0x0820B024,
        Progadapt_DL_MemoryUpdate_PrepareBankSwitch_ErrorOptionByteEnableDualBankBoot = 0x0820B031,
        Progadapt_DL_MemoryUpdate_PrepareBankSwitch_ErrorFlashWrite                   = 0x0820B032,
        Progadapt_DL_MemoryUpdate_PrepareBankSwitch_OtherBankNotBootable              = 0x0820B033,
        Progadapt_DL_MemoryUpdate_PrepareBankSwitch_ErrorFirstFirmwareBytesNotWritten = 0x0820B034,
        Progadapt_DL_MemoryUpdate_PrepareBankSwitch_ErrorFlashWriteFirstFirmwareBytes = 0x0820B035,
        Progadapt_DL_MemoryUpdate_PrepareBankSwitch_ErrorFlashWriteInvalidateCurrentFirmware = 0x0820B036,

       // -- WsspL1SlaveUsb ------------------------
        Progadapt_DL_WsspL1SlaveUsb_TransmitBytes_UsbTransmitError      = 0x0820C011,

       // -- Adc1General ------------------------
        Progadapt_DL_Adc1General_StartAdcUsage_EnableAdcError = 0x0820D011,
        Progadapt_DL_Adc1General_StopAdcUsage_UsageCounterUnderflowError = 0x0820D021,
        Progadapt_DL_Adc1General_StopAdcUsage_DisableAdcError = 0x0820D022,
        Progadapt_DL_Adc1General_EnableAdc_StartVrefbufUsageError = 0x0820D031,
        Progadapt_DL_Adc1General_EnableAdc_StartAdcInitError      = 0x0820D032,
        Progadapt_DL_Adc1General_EnableAdc_StopAdcError           = 0x0820D033,
        Progadapt_DL_Adc1General_EnableAdc_AdcCalibrationError    = 0x0820D034,
        Progadapt_DL_Adc1General_EnableAdc_StartTimeoutUsageError = 0x0820D035,
        Progadapt_DL_Adc1General_DisableAdc_StopVrefbufUsageError = 0x0820D041,
        Progadapt_DL_Adc1General_DisableAdc_StopTimeoutUsageError = 0x0820D042,
        Progadapt_DL_Adc1General_MeasureRfAntennaVoltage_StartMeasurementError         = 0x0820D051,
        Progadapt_DL_Adc1General_MeasureRfAntennaVoltage_MeasureError                  = 0x0820D052,
        Progadapt_DL_Adc1General_MeasureRfDriverLimitedVoltage_StartMeasurementError   = 0x0820D061,
        Progadapt_DL_Adc1General_MeasureRfDriverLimitedVoltage_MeasureError            = 0x0820D062,
        Progadapt_DL_Adc1General_MeasureRfDriverCurrent_StartMeasurementError          = 0x0820D071,
        Progadapt_DL_Adc1General_MeasureRfDriverCurrent_MeasureError                   = 0x0820D072,
        Progadapt_DL_Adc1General_MeasureMax77651AmuxVoltage_StartMeasurementError      = 0x0820D081,
        Progadapt_DL_Adc1General_MeasureMax77651AmuxVoltage_MeasureError               = 0x0820D082,
        Progadapt_DL_Adc1General_MeasureTemperature_StartMeasurementError              = 0x0820D091,
        Progadapt_DL_Adc1General_MeasureTemperature_DummyMeasureError                  = 0x0820D092,
        Progadapt_DL_Adc1General_MeasureTemperature_MeasureConsecutiveError            = 0x0820D093,
        Progadapt_DL_Adc1General_MeasureVrefbuf_StartMeasurementError                  = 0x0820D0A1,
        Progadapt_DL_Adc1General_MeasureVrefbuf_MeasureError                           = 0x0820D0A2,
        Progadapt_DL_Adc1General_Measure_Start1Error                                    = 0x0820D0B1,
        Progadapt_DL_Adc1General_Measure_Poll1Error                                     = 0x0820D0B2,
        Progadapt_DL_Adc1General_Measure_Start2Error                                    = 0x0820D0B3,
        Progadapt_DL_Adc1General_Measure_Poll2Error                                     = 0x0820D0B4,
        Progadapt_DL_Adc1General_MeasureConsecutive_StartError                          = 0x0820D0C1,
        Progadapt_DL_Adc1General_MeasureConsecutive_PollError                           = 0x0820D0C2,
        Progadapt_DL_Adc1General_StartMeasurement_ChannelNotSupported                   = 0x0820D0D1,
        Progadapt_DL_Adc1General_StartMeasurement_ErrorConfigChannel = 0x0820D0D2,
        Progadapt_DL_Adc1General_StopMeasurement_StopError           = 0x0820D0E1,
        Progadapt_DL_Adc1General_StartAdcAndMeasureDemodVoltage_AdcBusy                         = 0x0820D0F1,
        Progadapt_DL_Adc1General_StartAdcAndMeasureDemodVoltage_StartVrefbufUsageError          = 0x0820D0F2,
        Progadapt_DL_Adc1General_StartAdcAndMeasureDemodVoltage_EnableTriggerForAdcError        = 0x0820D0F3,
        Progadapt_DL_Adc1General_StartAdcAndMeasureDemodVoltage_Adc1InitError                   = 0x0820D0F4,
        Progadapt_DL_Adc1General_StartAdcAndMeasureDemodVoltage_Adc1ConfigChannelError          = 0x0820D0F5,
        Progadapt_DL_Adc1General_StartAdcAndMeasureDemodVoltage_Adc2InitError                   = 0x0820D0F6,
        Progadapt_DL_Adc1General_StartAdcAndMeasureDemodVoltage_Adc2ConfigChannelError          = 0x0820D0F7,
        Progadapt_DL_Adc1General_StartAdcAndMeasureDemodVoltage_InitDmaError                    = 0x0820D0F8,
        Progadapt_DL_Adc1General_StartAdcAndMeasureDemodVoltage_PauseOscilloscopeError          = 0x0820D0F9,
        Progadapt_DL_Adc1General_StartAdcAndMeasureDemodVoltage_MultiModeConfigChannelError     = 0x0820D0FA,
        Progadapt_DL_Adc1General_StartAdcAndMeasureDemodVoltage_ResumeOscilloscopeError         = 0x0820D0FB,
        Progadapt_DL_Adc1General_StartAdcAndMeasureDemodVoltage_StartAdc1CalibrationError        = 0x0820D0FC,
        Progadapt_DL_Adc1General_StartAdcAndMeasureDemodVoltage_StartAdc2CalibrationError        = 0x0820D0FD,
        Progadapt_DL_Adc1General_StartAdcAndMeasureDemodVoltage_RegisterCallbackError            = 0x0820D0FE,
        Progadapt_DL_Adc1General_StartAdcAndMeasureDemodVoltage_StartMultiModeDmaError           = 0x0820D0FF,
        Progadapt_DL_Adc1General_StartAdcAndMeasureDemodVoltage2_StopVrefbufUsageError           = 0x0820D101,
        Progadapt_DL_Adc1General_WaitForDemodVoltageAndStopAdc_MultiModeStopDmaError             = 0x0820D111,
        Progadapt_DL_Adc1General_WaitForDemodVoltageAndStopAdc_UnregisterCallbackError           = 0x0820D112,
        Progadapt_DL_Adc1General_WaitForDemodVoltageAndStopAdc_DeInitAdc1Error                   = 0x0820D113,
        Progadapt_DL_Adc1General_WaitForDemodVoltageAndStopAdc_DeInitAdc2Error                   = 0x0820D114,
        Progadapt_DL_Adc1General_WaitForDemodVoltageAndStopAdc_DisableTriggerForAdcError         = 0x0820D115,
        Progadapt_DL_Adc1General_WaitForDemodVoltageAndStopAdc_StopVrefbufUsageError             = 0x0820D116,

       // -- Adc3Oscilloscope ------------------------
        Progadapt_DL_Adc3Oscilloscope_StartOscilloscope_StartVrefbufUsageError                   = 0x0820E011,
        Progadapt_DL_Adc3Oscilloscope_StartOscilloscope_InitError                                = 0x0820E012,
        Progadapt_DL_Adc3Oscilloscope_StartOscilloscope_ConfigChannel1Error                      = 0x0820E013,
        Progadapt_DL_Adc3Oscilloscope_StartOscilloscope_ConfigChannel2Error                      = 0x0820E014,
        Progadapt_DL_Adc3Oscilloscope_StartOscilloscope_ConfigChannel3Error                      = 0x0820E015,
        Progadapt_DL_Adc3Oscilloscope_StartOscilloscope_ConfigChannel4Error                      = 0x0820E016,
        Progadapt_DL_Adc3Oscilloscope_StartOscilloscope_DmaInitError                             = 0x0820E017,
        Progadapt_DL_Adc3Oscilloscope_StartOscilloscope_StartError                               = 0x0820E018,
        Progadapt_DL_Adc3Oscilloscope_Start_StopDmaError                                         = 0x0820E021,
        Progadapt_DL_Adc3Oscilloscope_Start_CalibrationError                                     = 0x0820E022,
        Progadapt_DL_Adc3Oscilloscope_Start_StartDmaError                                        = 0x0820E023,
        Progadapt_DL_Adc3Oscilloscope_Start_RegisterConversationHalfCallbackError                = 0x0820E024,
        Progadapt_DL_Adc3Oscilloscope_Start_RegisterConversationCompleteCallbackError            = 0x0820E025,
        Progadapt_DL_Adc3Oscilloscope_Start_RegisterErrorCallbackError                           = 0x0820E026,
        Progadapt_DL_Adc3Oscilloscope_StopOscilloscope_StopDmaError                              = 0x0820E031,
        Progadapt_DL_Adc3Oscilloscope_StopOscilloscope_InitError                                 = 0x0820E032,
        Progadapt_DL_Adc3Oscilloscope_StopOscilloscope_DmaDeInitError                            = 0x0820E033,
        Progadapt_DL_Adc3Oscilloscope_StopOscilloscope_VrefbufUsageError                         = 0x0820E034,
        Progadapt_DL_Adc3Oscilloscope_StopOscilloscope_UnRegisterConversationHalfCallbackError   = 0x0820E035,
        Progadapt_DL_Adc3Oscilloscope_StopOscilloscope_UnRegisterConversationCompleteCallbackError   = 0x0820E036,
        Progadapt_DL_Adc3Oscilloscope_StopOscilloscope_UnRegisterErrorCallbackError              = 0x0820E037,
        Progadapt_DL_Adc3Oscilloscope_PauseOscilloscope_StopDmaError                             = 0x0820E041,
        Progadapt_DL_Adc3Oscilloscope_ResumeOscilloscope_StartDmaError                           = 0x0820E051,

       // -- Dac ------------------------
        Progadapt_DL_Dac_EnableDac_StartVrefbufUsageError     = 0x0820F011,
        Progadapt_DL_Dac_DisableDac_StopVrefbufUsageError     = 0x0820F021,
        Progadapt_DL_Dac_EnableChannel_EnableDacError         = 0x0820F031,
        Progadapt_DL_Dac_EnableChannel_ConfigChannel1Error    = 0x0820F032,
        Progadapt_DL_Dac_EnableChannel_Start1Error            = 0x0820F033,
        Progadapt_DL_Dac_EnableChannel_ConfigChannel2Error    = 0x0820F034,
        Progadapt_DL_Dac_EnableChannel_Start2Error            = 0x0820F035,
        Progadapt_DL_Dac_DisableChannel_Stop1Error            = 0x0820F041,
        Progadapt_DL_Dac_DisableChannel_Stop2Error            = 0x0820F042,
        Progadapt_DL_Dac_DisableChannel_DisableDacError       = 0x0820F043,

       // -- Max77651 ------------------------
        Progadapt_DL_Max77651_MeasureAmuxVoltage_StartAdcUsageError      = 0x08210011,
        Progadapt_DL_Max77651_MeasureAmuxVoltage_MeasureError            = 0x08210012,

       // -- Vrefbuf ------------------------
        Progadapt_DL_Vrefbuf_StartVrefbufUsage_EnableVrefbufError      = 0x08211011,
        Progadapt_DL_Vrefbuf_StopVrefbufUsage_UsageCounterUnderflowError      = 0x08211022,
        Progadapt_DL_Vrefbuf_EnableVrefbuf_EnableError      = 0x08211033,
        Progadapt_DL_Vrefbuf_EnableVrefbuf_AdcClockConfigError      = 0x08211034,

       // -- I2c1Max77651AndMax17260 ------------------------
        Progadapt_DL_I2c1Max77651AndMax17260_StartI2cUsage_EnableI2cError                                    = 0x08212011,
        Progadapt_DL_I2c1Max77651AndMax17260_StopI2cUsage_AlreadyStopped = 0x08212021,
        Progadapt_DL_I2c1Max77651AndMax17260_StopI2cUsage_DisableI2cError                   = 0x08212022,
        Progadapt_DL_I2c1Max77651AndMax17260_EnableI2c_InitError = 0x08212031,
        Progadapt_DL_I2c1Max77651AndMax17260_EnableI2c_ConfigAnalogFilterError   = 0x08212032,
        Progadapt_DL_I2c1Max77651AndMax17260_EnableI2c_ConfigDigitalFilterError  = 0x08212033,
        Progadapt_DL_I2c1Max77651AndMax17260_EnableI2c_ClockConfigError  = 0x08212034,
        Progadapt_DL_I2c1Max77651AndMax17260_ReadRegisterUint8_TransmitError    = 0x08212041,
        Progadapt_DL_I2c1Max77651AndMax17260_ReadRegisterUint8_ReceiveError     = 0x08212042,
        Progadapt_DL_I2c1Max77651AndMax17260_WriteRegisterUint8_TransmitError   = 0x08212051,

       // -- Usb ------------------------
        Progadapt_DL_Usb_StartUsb_StartUsbError                          = 0x08213011,
        Progadapt_DL_Usb_StartUsb_StartOscilloscopeError                 = 0x08213012,
        Progadapt_DL_Usb_StopUsb_StopOscilloscopeError                   = 0x08213021,
        Progadapt_DL_Usb_StopUsb_StopUsbError                            = 0x08213022,


       // ------------------------ Hardware-Abstraction Layer - - - -
        Progadapt_HL_Adc3Oscilloscope_StartAdcInitErrorObsolet           = 0x08301001,
        Progadapt_HL_Adc3Oscilloscope_StartAdcConfigChannelErrorObsolet  = 0x08301002,
        Progadapt_HL_Adc3Oscilloscope_StartAdcAnalogWatchdogConfigErrorObsolet  = 0x08301003,
        Progadapt_HL_Adc3Oscilloscope_StartAdcErrorObsolet               = 0x08301004,
        Progadapt_HL_Adc3Oscilloscope_StopAdcErrorObsolet                = 0x08301005,
        Progadapt_HL_Adc3Oscilloscope_Init_InitError                     = 0x08301011,
        Progadapt_HL_Adc3Oscilloscope_Init_ConfigChannel1Error           = 0x08301012,
        Progadapt_HL_Adc3Oscilloscope_Init_ConfigChannel2Error           = 0x08301013,
        Progadapt_HL_Adc3Oscilloscope_Init_ConfigChannel3Error           = 0x08301014,
        Progadapt_HL_Adc3Oscilloscope_Init_ConfigChannel4Error           = 0x08301015,
        Progadapt_HL_Adc3Oscilloscope_Init_DmaInitError                  = 0x08301016,
        Progadapt_HL_Adc3Oscilloscope_Init_StartError                    = 0x08301017,
        Progadapt_HL_Adc3Oscilloscope_Start_StopDmaError                 = 0x08301021,
        Progadapt_HL_Adc3Oscilloscope_Start_CalibrationError             = 0x08301022,
        Progadapt_HL_Adc3Oscilloscope_Start_StartDmaError                = 0x08301023,

       // -- FpgaSlimVme ------------------------
        Progadapt_HL_FpgaSlimVme_WrongVersionError                 = 0x08302001,
        Progadapt_HL_FpgaSlimVme_AlgoFileError                     = 0x08302002,
        Progadapt_HL_FpgaSlimVme_DataFileError                     = 0x08302003,
        Progadapt_HL_FpgaSlimVme_ReadJtagError                     = 0x08302004,

       // -- I2C ------------------------
        Progadapt_HL_I2C_TxError                  = 0x08303001,
        Progadapt_HL_I2C_RxError                  = 0x08303002,

       // -- I2cMax77651 ------------------------
        Progadapt_HL_I2cMax77651_InitError                   = 0x08304001,
        Progadapt_HL_I2cMax77651_ConfigAnalogFilterError     = 0x08304002,
        Progadapt_HL_I2cMax77651_ConfigDigitalFilterError    = 0x08304003,

       // -- Uart ------------------------
        Progadapt_HL_Uart_UartInitError                 = 0x08305001,
        Progadapt_HL_Uart_UartBaudrateNichtVerfuegbar   = 0x08305002,

       // -- Adc1General ------------------------
        Progadapt_HL_Adc1General_StartAdcInitError      = 0x08306001,
        Progadapt_HL_Adc1General_StartAdcMultiModeConfigError    = 0x08306002,
        Progadapt_HL_Adc1General_AdcCalibrationError    = 0x08306003,
        Progadapt_HL_Adc1General_ErrorStart             = 0x08306004,
        Progadapt_HL_Adc1General_ErrorPoll              = 0x08306005,
        Progadapt_HL_Adc1General_NotInitialized         = 0x08306006,
        Progadapt_HL_Adc1General_ChannelNotSupported    = 0x08306007,
        Progadapt_HL_Adc1General_ErrorConfigChannel     = 0x08306008,
        Progadapt_HL_Adc1General_StopAdcError           = 0x08306009,
        Progadapt_HL_Adc1General_MeasureRfAntennaVoltage_ActivateChannelAndMeasureError        = 0x08306011,
        Progadapt_HL_Adc1General_MeasureRfDriverLimitedVoltage_ActivateChannelAndMeasureError  = 0x08306021,
        Progadapt_HL_Adc1General_MeasureRfDriverCurrent_ActivateChannelAndMeasureError         = 0x08306031,
        Progadapt_HL_Adc1General_MeasureMax77651AmuxVoltage_ActivateChannelAndMeasureError     = 0x08306041,
        Progadapt_HL_Adc1General_MeasureTemperature_ActivateChannelAndMeasureError     = 0x08306051,
        Progadapt_HL_Adc1General_MeasureTemperature_MeasureConsecutiveError = 0x08306052,
        Progadapt_HL_Adc1General_MeasureVrefbuf_ActivateChannelAndMeasureError     = 0x08306061,
        Progadapt_HL_Adc1General_Measure_Start1Error                        = 0x08306071,
        Progadapt_HL_Adc1General_Measure_Poll1Error                         = 0x08306072,
        Progadapt_HL_Adc1General_Measure_Start2Error                        = 0x08306073,
        Progadapt_HL_Adc1General_Measure_Poll2Error                         = 0x08306074,
        Progadapt_HL_Adc1General_MeasureConsecutive_StartError              = 0x08306081,
        Progadapt_HL_Adc1General_MeasureConsecutive_PollError               = 0x08306082,
        Progadapt_HL_Adc1General_ActivateChannelAndMeasure_NotInitialized             = 0x08306091,
        Progadapt_HL_Adc1General_ActivateChannelAndMeasure_MeasureError                = 0x08306092,

       // -- CRC ------------------------
        Progadapt_HL_CRC_ErrorHalInit      = 0x08307001,
        Progadapt_HL_CRC_ErrorHalDeInit    = 0x08307002,
        Progadapt_HL_CRC_NotActivated      = 0x08307003,
        Progadapt_HL_CRC_WrongMode         = 0x08307004,
        Progadapt_HL_CRC_ModeInvalid       = 0x08307005,

       // -- Flash ------------------------
        Progadapt_HL_Flash_EraseInactiveBank_ErrorFlashErase                 = 0x08308011,
        Progadapt_HL_Flash_ErasePage_ErrorInvalidPageStartAddress            = 0x08308021,
        Progadapt_HL_Flash_ErasePage_ErrorFlashErase                         = 0x08308022,
        Progadapt_HL_Flash_Write_ErrorInvalidAlignedAddress                  = 0x08308031,
        Progadapt_HL_Flash_Write_ErrorInvalidDataLength                      = 0x08308032,
        Progadapt_HL_Flash_Write_ErrorFlashProgram                           = 0x08308033,

       // -- AES ------------------------
        Progadapt_HL_AES_AesProcessing_InvalidNumberOfBytes      = 0x08309011,
        Progadapt_HL_AES_AesProcessing_ErrorInit                 = 0x08309012,
        Progadapt_HL_AES_AesProcessing_NotInitialized            = 0x08309013,
        Progadapt_HL_AES_AesProcessing_ErrorEncrypt              = 0x08309014,
        Progadapt_HL_AES_AesProcessing_ErrorDecrypt              = 0x08309015,
        Progadapt_HL_AES_AesProcessing_ErrorAes                  = 0x08309016,
        Progadapt_HL_AES_Aes128EcbEncrypt_ErrorAesProcessing        = 0x08309021,
        Progadapt_HL_AES_Aes128EcbDecrypt_ErrorAesProcessing        = 0x08309031,
        Progadapt_HL_AES_Aes128CbcEncrypt_ErrorAesProcessing        = 0x08309041,
        Progadapt_HL_AES_Aes128CbcDecrypt_ErrorAesProcessing        = 0x08309051,
        Progadapt_HL_AES_Aes128CalculateDecryptKey_ErrorAesProcessing = 0x08309061,
        Progadapt_HL_AES_Aes128GetInitializationVector_NotInitialized = 0x08309071,

       // -- Usb ------------------------
        Progadapt_HL_Usb_Transmit_UsbBusy                                   = 0x0830A011,
        Progadapt_HL_Usb_Transmit_TransmitTimeout                           = 0x0830A012,
        Progadapt_HL_Usb_Transmit_UsbCdcTransmitPacketError                 = 0x0830A013,
        Progadapt_HL_Usb_TransmitDebug_UsbBusy                              = 0x0830A021,
        Progadapt_HL_Usb_TransmitDebug_TransmitTimeout                      = 0x0830A022,
        Progadapt_HL_Usb_TransmitDebug_UsbCdcTransmitPacketError            = 0x0830A023,
        Progadapt_HL_Usb_TransmitDebug_UsbPortClosed                        = 0x0830A024,
        Progadapt_HL_Usb_Init_UsbdInitError                                 = 0x0830A031,
        Progadapt_HL_Usb_Init_UsbdRegisterClassError                        = 0x0830A032,
        Progadapt_HL_Usb_Init_UsbdRegisterInterfaceError                    = 0x0830A033,
        Progadapt_HL_Usb_StartUsb_UsbdStartError                            = 0x0830A041,
        Progadapt_HL_Usb_StartUsb_UsbdInitError                             = 0x0830A042,
        Progadapt_HL_Usb_StartUsb_UsbdRegisterClassError                    = 0x0830A043,
        Progadapt_HL_Usb_StartUsb_UsbdRegisterInterfaceError                = 0x0830A044,
        Progadapt_HL_Usb_StopUsb_UsbdStopError                              = 0x0830A051,
        Progadapt_HL_Usb_StopUsb_UsbdDeInitError                            = 0x0830A052,
        Progadapt_HL_Usb_CheckUsbStatus_Busy                                = 0x0830A061,
        Progadapt_HL_Usb_CheckUsbStatus_MemoryError                         = 0x0830A062,
        Progadapt_HL_Usb_CheckUsbStatus_Fail                                = 0x0830A063,
        Progadapt_HL_Usb_CheckUsbStatus_UnknownError                        = 0x0830A064,

       // -- Rng ------------------------
        Progadapt_HL_Rng_Init_ErrorInit              = 0x0830D011,
        Progadapt_HL_Rng_GetRandomData_ErrorGenerateRandomNumber     = 0x0830D021,
        Progadapt_HL_Rng_GetRandomData_ClockConfigError              = 0x0830D022,

       // -- Stm32Hal ------------------------
        Progadapt_HL_Stm32Hal_HalError           = 0x0830F001,
        Progadapt_HL_Stm32Hal_HalBusy            = 0x0830F002,
        Progadapt_HL_Stm32Hal_HalTimeout         = 0x0830F003,
        Progadapt_HL_Stm32Hal_HalUnknownError    = 0x0830F004,

       // -- Timer2TimeoutAndDelay ------------------------
        Progadapt_HL_Timer2TimeoutAndDelay_Enable_InitError         = 0x08310011,
        Progadapt_HL_Timer2TimeoutAndDelay_Enable_ConfigClockSourceError   = 0x08310012,
        Progadapt_HL_Timer2TimeoutAndDelay_Enable_MasterConfigError        = 0x08310013,
        Progadapt_HL_Timer2TimeoutAndDelay_StartTimeoutUsage_EnableTimerError   = 0x08310021,
        Progadapt_HL_Timer2TimeoutAndDelay_StopTimeoutUsage_UsageCounterUnderflowError   = 0x08310031,
        Progadapt_HL_Timer2TimeoutAndDelay_DelayUs_StartTimeoutUsageError       = 0x08310041,
        Progadapt_HL_Timer2TimeoutAndDelay_DelayUs_StopTimeoutUsageError        = 0x08310042,

       // -- Spi2Fpga ------------------------
        Progadapt_HL_Spi2Fpga_EnableSpi_LLSpiInitError        = 0x08311011,

       //============================================================

       // ------------------------ Datalink Layer WSSP - - - - - - 
        Progadapt_Wssp_L1_NoDataReceived = 0x08401001,

       // ------------------------ L2Common Layer    - - - - - - - 
        Progadapt_Wssp_L2Common_ReceiveFrame_ReceiveTimeoutError                    = 0x08402011,
        Progadapt_Wssp_L2Common_ReceiveFrame_ReceiveCrcTransmissionError            = 0x08402012,
        Progadapt_Wssp_L2Common_ReceiveFrame_ReceiveIbtTransmissionError            = 0x08402013,
        Progadapt_Wssp_L2Common_ReceiveFrame_ReceiveBufferOverflow                  = 0x08402014,
        Progadapt_Wssp_L2Common_ReceiveFrame_NoFrameReceived                        = 0x08402015,
        Progadapt_Wssp_L2Common_ReceiveFrame_StartReceiverError                     = 0x08402016,
        Progadapt_Wssp_L2Common_ReceiveFrame_L1ReceiveByteError                     = 0x08402017,
        Progadapt_Wssp_L2Common_ReceiveFrame_CalcCrc16Error1                        = 0x08402018,
        Progadapt_Wssp_L2Common_ReceiveFrame_CalcCrc16Error2                        = 0x08402019,

        Progadapt_Wssp_L2Common_TransmitFrame_CalcCrc16Error1                       = 0x08402021,
        Progadapt_Wssp_L2Common_TransmitFrame_CalcCrc16Error2                       = 0x08402022,
        Progadapt_Wssp_L2Common_TransmitFrame_L1TransmitBytesError1                 = 0x08402023,
        Progadapt_Wssp_L2Common_TransmitFrame_L1TransmitBytesError2                 = 0x08402024,
        Progadapt_Wssp_L2Common_TransmitFrame_L1TransmitBytesError3                 = 0x08402025,
        Progadapt_Wssp_L2Common_TransmitFrame_L1StartTransmitterError               = 0x08402026,
        Progadapt_Wssp_L2Common_TransmitFrame_L1StopTransmitterError                = 0x08402027,


       // ------------------------ L2Master Layer    - - - - - - - -
        Progadapt_Wssp_L2Master_ExchangeFrame_SlaveNotAvailableError                = 0x08403011,
        Progadapt_Wssp_L2Master_ExchangeFrame_GetSessionError                       = 0x08403012,
        Progadapt_Wssp_L2Master_ExchangeFrame_TransmitCmdDataFrameError             = 0x08403013,
        Progadapt_Wssp_L2Master_ExchangeFrame_ReceiveRespDataFrameError             = 0x08403014,

        Progadapt_Wssp_L2Master_TransmitCmdDataFrame_L2CommonTransmitFrameError     = 0x08403021,
        Progadapt_Wssp_L2Master_RetransmitCmdDataFrame_L2CommonTransmitFrameError   = 0x08403031,
        Progadapt_Wssp_L2Master_TransmitCmdMsFtExtFrame_L2CommonTransmitFrameError  = 0x08403041,

        Progadapt_Wssp_L2Master_ReceiveRespDataFrame_SlaveNotAvailableError         = 0x08403051,
        Progadapt_Wssp_L2Master_ReceiveRespDataFrame_NoRespDataFrameReceived        = 0x08403052,
        Progadapt_Wssp_L2Master_ReceiveRespDataFrame_WrongFrameDirection            = 0x08403053,
        Progadapt_Wssp_L2Master_ReceiveRespDataFrame_WrongAddressType               = 0x08403054,
        Progadapt_Wssp_L2Master_ReceiveRespDataFrame_WrongSlaveAddress              = 0x08403055,
        Progadapt_Wssp_L2Master_ReceiveRespDataFrame_WrongFpdataInMsFtExtFrame      = 0x08403056,
        Progadapt_Wssp_L2Master_ReceiveRespDataFrame_WrongFrameType                 = 0x08403057,
        Progadapt_Wssp_L2Master_ReceiveRespDataFrame_RetransmitCmdDataFrameError    = 0x08403058,
        Progadapt_Wssp_L2Master_ReceiveRespDataFrame_MaxRetransmissionsReached      = 0x08403059,
        Progadapt_Wssp_L2Master_ReceiveRespDataFrame_TransmitCmdMsFtExtFrameError   = 0x0840305A,
        Progadapt_Wssp_L2Master_ReceiveRespDataFrame_L2CommonReceiveFrameError      = 0x0840305B,

        Progadapt_Wssp_L2Master_GetSession_SessionParameterError                    = 0x08403061,
        Progadapt_Wssp_L2Master_GetSession_SessionNotFoundError                     = 0x08403062,

       // ------------------------ L2Slave Layer     - - - - - - - -
        Progadapt_Wssp_L2Slave_ReceiveCmdDataFrame_NoCmdDataFrameReceived          = 0x08404011,
        Progadapt_Wssp_L2Slave_ReceiveCmdDataFrame_MasterNotAvailableError         = 0x08404012,
        Progadapt_Wssp_L2Slave_ReceiveCmdDataFrame_L2CommonReceiveFrameError       = 0x08404013,
        Progadapt_Wssp_L2Slave_ReceiveCmdDataFrame_WrongFrameDirection             = 0x08404014,
        Progadapt_Wssp_L2Slave_ReceiveCmdDataFrame_WrongAddressType                = 0x08404015,
        Progadapt_Wssp_L2Slave_ReceiveCmdDataFrame_WrongSlaveAddressLog            = 0x08404016,
        Progadapt_Wssp_L2Slave_ReceiveCmdDataFrame_WrongFNbr                       = 0x08404017,
        Progadapt_Wssp_L2Slave_ReceiveCmdDataFrame_MsFtExtFrameReceived            = 0x08404018,
        Progadapt_Wssp_L2Slave_ReceiveCmdDataFrame_WrongFpdataInMsFtExtFrame       = 0x08404019,
        Progadapt_Wssp_L2Slave_ReceiveCmdDataFrame_WrongFrameType                  = 0x0840401A,
        Progadapt_Wssp_L2Slave_ReceiveCmdDataFrame_RetransmitRespDataFrameError     = 0x0840401B,
        Progadapt_Wssp_L2Slave_ReceiveCmdDataFrame_TransmitRespNakFrameError        = 0x0840401C,
        Progadapt_Wssp_L2Slave_ReceiveCmdDataFrame_WrongSlaveAddressLanbenex           = 0x0840401D,
        Progadapt_Wssp_L2Slave_ReceiveCmdDataFrame_WrongSlaveTopologyPtmp           = 0x0840401E,
        Progadapt_Wssp_L2Slave_ReceiveCmdDataFrame_WrongSlaveTopologyPtp            = 0x0840401F,

        Progadapt_Wssp_L2Slave_TransmitRespDataFrame_L2CommonTransmitFrameError     = 0x08404021,
        Progadapt_Wssp_L2Slave_RetransmitRespDataFrame_L2CommonTransmitFrameError   = 0x08404031,
        Progadapt_Wssp_L2Slave_TransmitRespMsFtExtFrame_L2CommonTransmitFrameError  = 0x08404041,
        Progadapt_Wssp_L2Slave_TransmitRespNakFrame_L2CommonTransmitFrameError      = 0x08404051,

       // ------------------------ L3Common Layer    - - - - - - - -
        Progadapt_Wssp_L3Common_ApplyPadding_LengthError                            =  0x08405011,

        Progadapt_Wssp_L3Common_RemovePadding_LengthError                           =  0x08405021,
        Progadapt_Wssp_L3Common_RemovePadding_PaddingError                          =  0x08405022,

        Progadapt_Wssp_L3Common_CalcDataBlockInitialVector_EncryptError             =  0x08405031,

        Progadapt_Wssp_L3Common_CalcDataBlockCmac_CalculateMac1                     =  0x08405041,
        Progadapt_Wssp_L3Common_CalcDataBlockCmac_CalculateMac2                     =  0x08405042,
        Progadapt_Wssp_L3Common_CalcDataBlockCmac_CalculateMac3                     =  0x08405043,

        Progadapt_Wssp_L3Common_DecryptDataBlockSmbdata_CalcDataBlockInitialVectorError = 0x08405051,
        Progadapt_Wssp_L3Common_DecryptDataBlockSmbdata_LoadIvError = 0x08405052,
        Progadapt_Wssp_L3Common_DecryptDataBlockSmbdata_DecryptError = 0x08405053,
        Progadapt_Wssp_L3Common_DecryptDataBlockSmbdata_RemovePaddingError = 0x08405054,

        Progadapt_Wssp_L3Common_EncryptDataBlockSmbdata_CalcDataBlockInitialVectorError             = 0x08405061,
        Progadapt_Wssp_L3Common_EncryptDataBlockSmbdata_LoadIvError                                 =  0x08405062,
        Progadapt_Wssp_L3Common_EncryptDataBlockSmbdata_ApplyPaddingError                           =  0x08405063,
        Progadapt_Wssp_L3Common_EncryptDataBlockSmbdata_DecryptError                                =  0x08405064,

        Progadapt_Wssp_L3Common_LoadSessionKeys_DeriveEncKeyError                   = 0x08405071,
        Progadapt_Wssp_L3Common_LoadSessionKeys_DeriveMacKeyError                   = 0x08405072,

        Progadapt_Wssp_L3Common_PrepareDataBlock_LengthError                        =  0x08405081,
        Progadapt_Wssp_L3Common_PrepareDataBlock_EncryptDataBlockSmbdataError       =  0x08405082,
        Progadapt_Wssp_L3Common_PrepareDataBlock_CalcDataBlockCmacError             =  0x08405083,

        Progadapt_Wssp_L3Common_CheckDataBlock_LengthError                          =  0x08405091,
        Progadapt_Wssp_L3Common_CheckDataBlock_CalcDataBlockCmacError               =  0x08405092,
        Progadapt_Wssp_L3Common_CheckDataBlock_AuthError                            =  0x08405093,
        Progadapt_Wssp_L3Common_CheckDataBlock_DecryptDataBlockSmbdata              =  0x08405094,

       // ------------------------ L3Master Layer    - - - - - - - -
        Progadapt_Wssp_L3Master_ExchangeDataBlock_SlaveNotAvailableError   = 0x08406011,
        Progadapt_Wssp_L3Master_ExchangeDataBlock_GetSessionError   = 0x08406012,
        Progadapt_Wssp_L3Master_ExchangeDataBlock_ExchangeAuthentication1Error   = 0x08406013,
        Progadapt_Wssp_L3Master_ExchangeDataBlock_L2ExchangeFrameError   = 0x08406014,
        Progadapt_Wssp_L3Master_ExchangeDataBlock_DecryptDataBlockSmbdataError   = 0x08406015,
        Progadapt_Wssp_L3Master_ExchangeDataBlock_ExchangeAuthentication2Error   = 0x08406016,
        Progadapt_Wssp_L3Master_ExchangeDataBlock_PrepareDataBlockError   = 0x08406017,
        Progadapt_Wssp_L3Master_ExchangeDataBlock_ValidateBlockTypeError   = 0x08406018,

        Progadapt_Wssp_L3Master_ExchangeAuthentication_SlaveNotAvailableError   = 0x08406021,
        Progadapt_Wssp_L3Master_ExchangeAuthentication_GetSessionError   = 0x08406022,
        Progadapt_Wssp_L3Master_ExchangeAuthentication_ExchangeAuthStep1Error   = 0x08406023,
        Progadapt_Wssp_L3Master_ExchangeAuthentication_GetRandomError   = 0x08406024,
        Progadapt_Wssp_L3Master_ExchangeAuthentication_AuthError   = 0x08406025,
        Progadapt_Wssp_L3Master_ExchangeAuthentication_ExchangeAuthStep2Error   = 0x08406026,
        Progadapt_Wssp_L3Master_ExchangeAuthentication_LoadSessionKeysError   = 0x08406027,

        Progadapt_Wssp_L3Master_ExchangeResetAuth_SlaveNotAvailableError   = 0x08406031,
        Progadapt_Wssp_L3Master_ExchangeResetAuth_GetSessionError   = 0x08406032,
        Progadapt_Wssp_L3Master_ExchangeResetAuth_WrongFpdataLengthReceived   = 0x08406033,
        Progadapt_Wssp_L3Master_ExchangeResetAuth_BackupedExchangeFrameError   = 0x08406034,
        Progadapt_Wssp_L3Master_ExchangeResetAuth_ValidateBlockTypeError   = 0x08406035,

        Progadapt_Wssp_L3Master_ExchangeAuthStep1_SlaveNotAvailableError   = 0x08406041,
        Progadapt_Wssp_L3Master_ExchangeAuthStep1_ValidateBlockTypeError   = 0x08406042,
        Progadapt_Wssp_L3Master_ExchangeAuthStep1_WrongFpdataLengthReceived   = 0x08406043,
        Progadapt_Wssp_L3Master_ExchangeAuthStep1_BackupedExchangeFrameError   = 0x08406044,
        Progadapt_Wssp_L3Master_ExchangeAuthStep1_LoadIvError   = 0x08406045,
        Progadapt_Wssp_L3Master_ExchangeAuthStep1_DecryptError   = 0x08406046,

        Progadapt_Wssp_L3Master_ExchangeAuthStep2_SlaveNotAvailableError   = 0x08406051,
        Progadapt_Wssp_L3Master_ExchangeAuthStep2_LoadIv1Error   = 0x08406052,
        Progadapt_Wssp_L3Master_ExchangeAuthStep2_LoadIv2Error   = 0x08406053,
        Progadapt_Wssp_L3Master_ExchangeAuthStep2_EncryptError   = 0x08406054,
        Progadapt_Wssp_L3Master_ExchangeAuthStep2_DecryptError   = 0x08406055,
        Progadapt_Wssp_L3Master_ExchangeAuthStep2_BackupedExchangeFrameError   = 0x08406056,
        Progadapt_Wssp_L3Master_ExchangeAuthStep2_ValidateBlockTypeError   = 0x08406057,
        Progadapt_Wssp_L3Master_ExchangeAuthStep2_WrongFpdataLengthReceived   = 0x08406058,
        Progadapt_Wssp_L3Master_ExchangeAuthStep2_AuthRndAMissmatchError   = 0x08406059,

        Progadapt_Wssp_L3Master_BackupedExchangeFrame_SlaveNotAvailableError   = 0x08406061,
        Progadapt_Wssp_L3Master_BackupedExchangeFrame_BufferOverflow   = 0x08406062,
        Progadapt_Wssp_L3Master_BackupedExchangeFrame_L2ExchangeFrameError   = 0x08406063,

        Progadapt_Wssp_L3Master_ValidateBlockType_WrongFpdataLengthReceived   = 0x08406071,
        Progadapt_Wssp_L3Master_ValidateBlockType_SlaveSignalsKeyError   = 0x08406072,
        Progadapt_Wssp_L3Master_ValidateBlockType_SlaveSignalsAuthError   = 0x08406073,
        Progadapt_Wssp_L3Master_ValidateBlockType_SlaveSignalsLengthError   = 0x08406074,
        Progadapt_Wssp_L3Master_ValidateBlockType_WrongSmErrorReceived   = 0x08406075,
        Progadapt_Wssp_L3Master_ValidateBlockType_WrongBlockTypeReceived   = 0x08406076,

        Progadapt_Wssp_L3Master_GetSession_SessionParameterError                    = 0x08406081,
        Progadapt_Wssp_L3Master_GetSession_SessionNotFoundError                     = 0x08406082,

       // ------------------------ L3Slave Layer     - - - - - - - -
        Progadapt_Wssp_L3Slave_ReceiveCmdDataBlock_NoCmdDataBlockReceived   = 0x08407011,
        Progadapt_Wssp_L3Slave_ReceiveCmdDataBlock_MasterNotAvailableError  = 0x08407012,
        Progadapt_Wssp_L3Slave_ReceiveCmdDataBlock_L2ReceiveCmdDataFrameError  = 0x08407013,
        Progadapt_Wssp_L3Slave_ReceiveCmdDataBlock_ProcessCmdDataFrameError   = 0x08407014,

        Progadapt_Wssp_L3Slave_ProcessCmdDataFrame_NoCmdDataBlockReceived   = 0x08407021,
        Progadapt_Wssp_L3Slave_ProcessCmdDataFrame_ProcessAuthResetBlockError   = 0x08407022,
        Progadapt_Wssp_L3Slave_ProcessCmdDataFrame_ProcessAuthAesC1BlockError   = 0x08407023,
        Progadapt_Wssp_L3Slave_ProcessCmdDataFrame_ProcessAuthAesC2BlockError   = 0x08407024,
        Progadapt_Wssp_L3Slave_ProcessCmdDataFrame_TransmitRespErrorBlockError_LengthError   = 0x08407025,
        Progadapt_Wssp_L3Slave_ProcessCmdDataFrame_TransmitRespErrorBlockError_AuthError   = 0x08407026,
        Progadapt_Wssp_L3Slave_ProcessCmdDataFrame_ProcessDataBlockError   = 0x08407027,

        Progadapt_Wssp_L3Slave_ProcessDataBlock_TransmitRespErrorBlockError_AuthError1   = 0x08407031,
        Progadapt_Wssp_L3Slave_ProcessDataBlock_TransmitRespErrorBlockError_AuthError2   = 0x08407032,
        Progadapt_Wssp_L3Slave_ProcessDataBlock_TransmitRespErrorBlockError_AuthError3   = 0x08407033,
        Progadapt_Wssp_L3Slave_ProcessDataBlock_TransmitRespErrorBlockError_LengthError   = 0x08407034,

        Progadapt_Wssp_L3Slave_ProcessAuthResetBlock_TransmitRespAuthResetBlockError   = 0x08407041,

        Progadapt_Wssp_L3Slave_ProcessAuthAesC1Block_TransmitRespErrorBlock_LengthError   = 0x08407051,
        Progadapt_Wssp_L3Slave_ProcessAuthAesC1Block_TransmitRespErrorBlock_KeyError   = 0x08407052,
        Progadapt_Wssp_L3Slave_ProcessAuthAesC1Block_TransmitRespErrorBlock_AuthError   = 0x08407053,
        Progadapt_Wssp_L3Slave_ProcessAuthAesC1Block_TransmitRespAuthAesR1BlockError   = 0x08407054,

        Progadapt_Wssp_L3Slave_ProcessAuthAesC2Block_TransmitRespErrorBlock_AuthError1   = 0x08407061,
        Progadapt_Wssp_L3Slave_ProcessAuthAesC2Block_TransmitRespErrorBlock_AuthError2   = 0x08407062,
        Progadapt_Wssp_L3Slave_ProcessAuthAesC2Block_TransmitRespErrorBlock_AuthError3   = 0x08407063,
        Progadapt_Wssp_L3Slave_ProcessAuthAesC2Block_TransmitRespErrorBlock_AuthError4   = 0x08407064,
        Progadapt_Wssp_L3Slave_ProcessAuthAesC2Block_TransmitRespErrorBlock_LengthError   = 0x08407065,
        Progadapt_Wssp_L3Slave_ProcessAuthAesC2Block_TransmitRespAuthAesR2BlockError   = 0x08407066,

        Progadapt_Wssp_L3Slave_TransmitRespDataBlock_TransmitRespErrorBlock_LengthError   = 0x08407071,
        Progadapt_Wssp_L3Slave_TransmitRespDataBlock_TransmitRespErrorBlock_AuthError   = 0x08407072,
        Progadapt_Wssp_L3Slave_TransmitRespDataBlock_L2TransmitRespDataFrame   = 0x08407073,

        Progadapt_Wssp_L3Slave_TransmitRespErrorBlock_L2TransmitRespDataFrame   = 0x08407081,

        Progadapt_Wssp_L3Slave_TransmitRespAuthResetBlock_TransmitRespErrorBlock_LengthError   = 0x08407091,
        Progadapt_Wssp_L3Slave_TransmitRespAuthResetBlock_L2TransmitRespDataFrame   = 0x08407092,

        Progadapt_Wssp_L3Slave_TransmitRespAuthAesR1Block_TransmitRespErrorBlock_LengthError   = 0x084070A1,
        Progadapt_Wssp_L3Slave_TransmitRespAuthAesR1Block_L2TransmitRespDataFrame = 0x084070A2,

        Progadapt_Wssp_L3Slave_TransmitRespAuthAesR2Block_TransmitRespErrorBlock_LengthError   = 0x084070B1,
        Progadapt_Wssp_L3Slave_TransmitRespAuthAesR2Block_L2TransmitRespDataFrame   = 0x084070B2,
     

       // ------------------------ L4Master Layer    - - - - - - - -
        Progadapt_Wssp_L4Master_Exchange_SlaveNotAvailableError   = 0x08408011,
        Progadapt_Wssp_L4Master_Exchange_CmdSmbdataBufferOverflowError   = 0x08408012,
        Progadapt_Wssp_L4Master_Exchange_L2ExchangeDataBlockError   = 0x08408013,
        Progadapt_Wssp_L4Master_Exchange_NoResponseCodeReceived     = 0x08408014,

       // ------------------------ L4Slave Layer     - - - - - - - -
        Progadapt_Wssp_L4Slave_ReceiveCommand_NoCommandReceived   = 0x08409011,
        Progadapt_Wssp_L4Slave_ReceiveCommand_MasterNotAvailableError   = 0x08409012,
        Progadapt_Wssp_L4Slave_ReceiveCommand_L3ReceiveCmdDataBlockError   = 0x08409013,
        Progadapt_Wssp_L4Slave_ReceiveCommand_TransmitError_CmdLengthError   = 0x08409014,
        Progadapt_Wssp_L4Slave_ReceiveCommand_TransmitError_AccessLevelNotRecognisedError   = 0x08409015,

        Progadapt_Wssp_L4Slave_TransmitResponse_L3TransmitRespDataBlockError   = 0x08409021,

       // ------------------------ Cryptography      - - - - - - - -
        Progadapt_Wssp_CryptoSymEmpty_Encrypt_NotImplementedError  = 0x0840A011,
        Progadapt_Wssp_CryptoSymEmpty_Decrypt_NotImplementedError  = 0x0840A021,
        Progadapt_Wssp_CryptoSymEmpty_CalculateMac_NotImplementedError  = 0x0840A031,
        Progadapt_Wssp_CryptoSymEmpty_LoadIv_NotImplementedError  = 0x0840A041,
        Progadapt_Wssp_CryptoSymEmpty_Invalidate_NotImplementedError  = 0x0840A051,
        Progadapt_Wssp_CryptoSymEmpty_LoadKey_NotImplementedError  = 0x0840A061,
        Progadapt_Wssp_CryptoSymEmpty_DeriveFrom_NotImplementedError  = 0x0840A071,

        Progadapt_Wssp_CryptoSymNxpRdLib_Encrypt_NotInitialized   = 0x0840B011,
        Progadapt_Wssp_CryptoSymNxpRdLib_Encrypt_KeyNotInitialized = 0x0840B012,
        Progadapt_Wssp_CryptoSymNxpRdLib_Encrypt_BlockSizeMissmatch = 0x0840B013,
        Progadapt_Wssp_CryptoSymNxpRdLib_Encrypt_LengthMissmatch = 0x0840B014,
        Progadapt_Wssp_CryptoSymNxpRdLib_Encrypt_EncryptCbcError = 0x0840B015,
        Progadapt_Wssp_CryptoSymNxpRdLib_Encrypt_EncryptEcbError = 0x0840B016,
        Progadapt_Wssp_CryptoSymNxpRdLib_Encrypt_UnsupportedCipherMode = 0x0840B017,

        Progadapt_Wssp_CryptoSymNxpRdLib_Decrypt_NotInitialized   = 0x0840B021,
        Progadapt_Wssp_CryptoSymNxpRdLib_Decrypt_KeyNotInitialized = 0x0840B022,
        Progadapt_Wssp_CryptoSymNxpRdLib_Decrypt_BlockSizeMissmatch = 0x0840B023,
        Progadapt_Wssp_CryptoSymNxpRdLib_Decrypt_LengthMissmatch = 0x0840B024,
        Progadapt_Wssp_CryptoSymNxpRdLib_Decrypt_DecryptCbcError = 0x0840B025,
        Progadapt_Wssp_CryptoSymNxpRdLib_Decrypt_DecryptEcbError = 0x0840B026,
        Progadapt_Wssp_CryptoSymNxpRdLib_Decrypt_UnsupportedCipherMode = 0x0840B027,

        Progadapt_Wssp_CryptoSymNxpRdLib_CalculateMac_NotInitialized   = 0x0840B031,
        Progadapt_Wssp_CryptoSymNxpRdLib_CalculateMac_KeyNotInitialized = 0x0840B032,
        Progadapt_Wssp_CryptoSymNxpRdLib_CalculateMac_CalcMacError = 0x0840B033,
        Progadapt_Wssp_CryptoSymNxpRdLib_CalculateMac_UnsupportedMacMode = 0x0840B034,

        Progadapt_Wssp_CryptoSymNxpRdLib_LoadIv_NotInitialized = 0x0840B041,
        Progadapt_Wssp_CryptoSymNxpRdLib_LoadIv_KeyNotInitialized = 0x0840B042,
        Progadapt_Wssp_CryptoSymNxpRdLib_LoadIv_BlockSizeMissmatch = 0x0840B043,
        Progadapt_Wssp_CryptoSymNxpRdLib_LoadIv_LoadIvError = 0x0840B044,

        Progadapt_Wssp_CryptoSymNxpRdLib_Invalidate_NotInitialized = 0x0840B051,
        Progadapt_Wssp_CryptoSymNxpRdLib_Invalidate_LoadKeyError = 0x0840B052,

        Progadapt_Wssp_CryptoSymNxpRdLib_LoadKey_NotInitialized = 0x0840B061,
        Progadapt_Wssp_CryptoSymNxpRdLib_LoadKey_BlockSizeMissmatch = 0x0840B062,
        Progadapt_Wssp_CryptoSymNxpRdLib_LoadKey_LoadKeyError = 0x0840B063,

        Progadapt_Wssp_CryptoSymNxpRdLib_DeriveFrom_KeyNotInitialized = 0x0840B071,
        Progadapt_Wssp_CryptoSymNxpRdLib_DeriveFrom_CalculateMacError = 0x0840B072,

       // ------------------------ Semaphore         - - - - - - - -
        Progadapt_Wssp_OsSemaphore_WaitingTimeExpired = 0x0840C001,

        Progadapt_Wssp_OsSemaphoreFreeRtos_Signal_OsError = 0x0840D011,
        Progadapt_Wssp_OsSemaphoreFreeRtos_WaitForever_OsError = 0x0840D021,
       // ------------------------ Generic           - - - - - - - -
        Progadapt_Wssp_Generic_Error = 0x0840E001,

       // ------------------------ L4SlaveSync Layer - - - - - - - -
        Progadapt_Wssp_L4SlaveSync_ExchangeMsFtExtFrame_CmdFrameReceived    = 0x0840F011,
        Progadapt_Wssp_L4SlaveSync_ExchangeMsFtExtFrame_ReceiveCmdDataFrameError    = 0x0840F012,
        Progadapt_Wssp_L4SlaveSync_ExchangeMsFtExtFrame_TransmitRespMsFtExtFrameError    = 0x0840F013,

    // ------------------------ HCE - - - - - - - - - - -
        // -- HceControllerInterface ------------------------
        Progadapt_Hce_HceControllerInterface_FetchCommandApdu_NoCommandApduReceived    = 0x08601011,
        Progadapt_Hce_HceControllerInterface_FetchCommandApdu_NoAppSelected            = 0x08601012,
        Progadapt_Hce_HceControllerInterface_FetchCommandApdu_ErrorExecuteCmd          = 0x08601013,
        Progadapt_Hce_HceControllerInterface_TransmitResponseApdu_ErrorExecuteCmd      = 0x08601021,
        Progadapt_Hce_HceControllerInterface_StopConnection_ErrorExecuteCmd            = 0x08601031,
        Progadapt_Hce_HceControllerInterface_SetAutoStopConnectionTimeout_ErrorExecuteCmd    = 0x08601041,
        Progadapt_Hce_HceControllerInterface_StartConnection_ErrorExecuteCmd           = 0x08601051,

        // -- HceAppRunner ------------------------
        Progadapt_Hce_HceAppRunner_RegisterAppsAndStartConnection_InvalidAppInterface   = 0x08602011,
        Progadapt_Hce_HceAppRunner_RegisterAppsAndStartConnection_ThreadIsAlreadyRunningError   = 0x08602012,
        Progadapt_Hce_HceAppRunner_RegisterAppsAndStartConnection_HceControllerStartConnectionError   = 0x08602013,
        Progadapt_Hce_HceAppRunner_RegisterAppsAndStartConnection_SignalSemaphoreError   = 0x08602014,
        Progadapt_Hce_HceAppRunner_Poll_FetchCommandApduError     = 0x08602021,
        Progadapt_Hce_HceAppRunner_Poll_TransmitResponseApduError = 0x08602022,
        Progadapt_Hce_HceAppRunner_Poll_BufferOverflow            = 0x08602023,
        Progadapt_Hce_HceAppRunner_DeregisterAppsAndStopConnection_WaitSemaphoreError = 0x08602031,
        Progadapt_Hce_HceAppRunner_DeregisterAppsAndStopConnection_StopConnectionError = 0x08602032,

        // -- FileQueue ------------------------
        Progadapt_Hce_FileQueue_EnqueueItem_AllItemsOccupied            = 0x08603011,
        Progadapt_Hce_FileQueue_EnqueueItem_BufferOverflow              = 0x08603012,
        Progadapt_Hce_FileQueue_EnqueueItem_SemaphoreWaitError          = 0x08603013,
        Progadapt_Hce_FileQueue_DequeueItem_NoItemAvailable             = 0x08603021,
        Progadapt_Hce_FileQueue_DequeueItem_BufferOverflow              = 0x08603022,
        Progadapt_Hce_FileQueue_DequeueItem_SemaphoreWaitError          = 0x08603023,
        Progadapt_Hce_FileQueue_EnqueueItemMarkAsReadyToProcess_ErrorSemaphoreSignal = 0x08603031,
        Progadapt_Hce_FileQueue_DequeueItemMarkAsProcessed_ErrorSemaphoreSignal = 0x08603041,

        // -- FileStdData ------------------------
        Progadapt_Hce_FileStdData_WriteData_BufferOverflow              = 0x08604011,
        Progadapt_Hce_FileStdData_ReadData_BufferOverflow               = 0x08604021,

        // -- HceOsSemaphore ------------------------
        Progadapt_Hce_OsSemaphore_WaitingTimeExpired = 0x08605001,

        Progadapt_Hce_OsSemaphoreFreeRtos_Signal_OsError = 0x08606011,
        Progadapt_Hce_OsSemaphoreFreeRtos_WaitForever_OsError = 0x08606021,

       // -- HceRespApdu ------------------------
        Progadapt_Hce_NativeRespApdu_IncreaseSizeData_BufferTooSmall      = 0x08607011,
        Progadapt_Hce_NativeRespApdu_AppendData_BufferOverflow            = 0x08607021,

        // -- FileBackupData ------------------------
        Progadapt_Hce_FileBackupData_WriteData_BufferOverflow           = 0x08608011,
        Progadapt_Hce_FileBackupData_ReadData_BufferOverflow            = 0x08608021,
        Progadapt_Hce_FileBackupData_CommitTransaction_NoChanges        = 0x08608031,
        Progadapt_Hce_FileBackupData_AbortTransaction_NoChanges         = 0x08608041,

        // -- FileLinearRecord ------------------------
        Progadapt_Hce_FileLinearRecord_WriteRecord_Full        = 0x08609011,
        Progadapt_Hce_FileLinearRecord_WriteRecord_BufferOverflow        = 0x08609012,
        Progadapt_Hce_FileLinearRecord_ReadRecords_NoRecords        = 0x08609021,
        Progadapt_Hce_FileLinearRecord_ReadRecords_OutOfBounds        = 0x08609022,
        Progadapt_Hce_FileLinearRecord_CommitTransaction_NoChanges       = 0x08609031,
        Progadapt_Hce_FileLinearRecord_AbortTransaction_NoChanges        = 0x08609041,

        // -- DoorProg ------------------------
        Progadapt_Hce_DoorProg_ExecuteCommand_ErrorStatusReceived                       = 0x0860A011,
        Progadapt_Hce_DoorProg_ExecuteCommand_DequeueItemError                          = 0x0860A012,
        Progadapt_Hce_DoorProg_ExecuteCommand_EnqueueItemError                          = 0x0860A013,
        Progadapt_Hce_DoorProg_ExecuteCommand_Timeout                                   = 0x0860A014,
        Progadapt_Hce_DoorProg_ExecuteCommand_InvalidRespLength                         = 0x0860A015,
        Progadapt_Hce_DoorProg_ExecuteCommand_PollError                                 = 0x0860A016,
        Progadapt_Hce_DoorProg_ExecuteRaw_ExecutionError                                = 0x0860A021,
        Progadapt_Hce_DoorProg_ExecuteRaw_BuildCommandError                             = 0x0860A022,
        Progadapt_Hce_DoorProg_ExecuteGeneralReadInfo_ExecutionError                    = 0x0860A031,
        Progadapt_Hce_DoorProg_ExecuteGeneralReadInfo_BuildCommandError                 = 0x0860A032,
        Progadapt_Hce_DoorProg_ExecuteGeneralReadInfo_ParseResponseError                = 0x0860A033,
        Progadapt_Hce_DoorProg_ExecuteGeneralReadProgrammingInfos_ExecutionError        = 0x0860A041,
        Progadapt_Hce_DoorProg_ExecuteGeneralReadProgrammingInfos_BuildCommandError     = 0x0860A042,
        Progadapt_Hce_DoorProg_ExecuteGeneralReadProgrammingInfos_ParseResponseError    = 0x0860A043,
        Progadapt_Hce_DoorProg_ExecuteGeneralReadAppCapabilities_ExecutionError         = 0x0860A051,
        Progadapt_Hce_DoorProg_ExecuteGeneralReadAppCapabilities_BuildCommandError      = 0x0860A052,
        Progadapt_Hce_DoorProg_ExecuteGeneralReadAppCapabilities_ParseResponseError     = 0x0860A053,
        Progadapt_Hce_DoorProg_ExecuteGeneralGetBatteryInfo_ExecutionError = 0x0860A061,
        Progadapt_Hce_DoorProg_ExecuteGeneralGetBatteryInfo_BuildCommandError = 0x0860A062,
        Progadapt_Hce_DoorProg_ExecuteGeneralGetBatteryInfo_ParseResponseError = 0x0860A063,
        Progadapt_Hce_DoorProg_ExecuteTimeGetTime_ExecutionError                        = 0x0860A071,
        Progadapt_Hce_DoorProg_ExecuteTimeGetTime_BuildCommandError                     = 0x0860A072,
        Progadapt_Hce_DoorProg_ExecuteTimeGetTime_ParseResponseError                    = 0x0860A073,
        Progadapt_Hce_DoorProg_ExecuteMemoryInternWriteAppData_ExecutionError           = 0x0860A081,
        Progadapt_Hce_DoorProg_ExecuteMemoryInternWriteAppData_BuildCommandError        = 0x0860A082,
        Progadapt_Hce_DoorProg_ExecuteMemoryInternWriteDeviceData_ExecutionError        = 0x0860A091,
        Progadapt_Hce_DoorProg_ExecuteMemoryInternWriteDeviceData_BuildCommandError     = 0x0860A092,
        Progadapt_Hce_DoorProg_ExecuteMemoryInternReadAppData_ExecutionError            = 0x0860A0A1,
        Progadapt_Hce_DoorProg_ExecuteMemoryInternReadAppData_BuildCommandError         = 0x0860A0A2,
        Progadapt_Hce_DoorProg_ExecuteMemoryInternReadAppData_ParseResponseError        = 0x0860A0A3,
        Progadapt_Hce_DoorProg_ExecuteMemoryInternReadDeviceData_ExecutionError         = 0x0860A0B1,
        Progadapt_Hce_DoorProg_ExecuteMemoryInternReadDeviceData_BuildCommandError      = 0x0860A0B2,
        Progadapt_Hce_DoorProg_ExecuteMemoryInternReadDeviceData_ParseResponseError     = 0x0860A0B3,
        Progadapt_Hce_DoorProg_ExecuteTimeActivateSetTime_ExecutionError                = 0x0860A0C1,
        Progadapt_Hce_DoorProg_ExecuteTimeActivateSetTime_BuildCommandError             = 0x0860A0C2,
        Progadapt_Hce_DoorProg_ExecuteTimeActivateSetTime_ParseResponseError            = 0x0860A0C3,
        Progadapt_Hce_DoorProg_ExecuteTimeSetTimeUtc_ExecutionError                     = 0x0860A0D1,
        Progadapt_Hce_DoorProg_ExecuteTimeSetTimeUtc_BuildCommandError                  = 0x0860A0D2,
        Progadapt_Hce_DoorProg_ExecuteTimeSetTimeUtc_ParseResponseError                 = 0x0860A0D3,
        Progadapt_Hce_DoorProg_ExecuteGeneralProcessTransaction_ExecutionError          = 0x0860A0E1,
        Progadapt_Hce_DoorProg_ExecuteGeneralProcessTransaction_BuildCommandError       = 0x0860A0E2,
        Progadapt_Hce_DoorProg_ExecuteGeneralProcessTransaction_ParseResponseError      = 0x0860A0E3,
        Progadapt_Hce_DoorProg_ExecuteMemoryExternEventListReadEvents_ExecutionError    = 0x0860A0F1,
        Progadapt_Hce_DoorProg_ExecuteMemoryExternEventListReadEvents_BuildCommandError = 0x0860A0F2,
        Progadapt_Hce_DoorProg_ExecuteMemoryExternEventListReadEvents_ParseResponseError = 0x0860A0F3,
        Progadapt_Hce_DoorProg_ExecuteMemoryExternEventListReadOldestNotPickedUpEventsTransaction_ExecutionError    = 0x0860A101,
        Progadapt_Hce_DoorProg_ExecuteMemoryExternEventListReadOldestNotPickedUpEventsTransaction_BuildCommandError = 0x0860A102,
        Progadapt_Hce_DoorProg_ExecuteMemoryExternEventListReadOldestNotPickedUpEventsTransaction_ParseResponseError = 0x0860A103,
        Progadapt_Hce_DoorProg_ExecuteMemoryExternEventListMarkRecentPickedUpEventsAsPickedUp_ExecutionError    = 0x0860A111,
        Progadapt_Hce_DoorProg_ExecuteMemoryExternEventListMarkRecentPickedUpEventsAsPickedUp_BuildCommandError = 0x0860A112,
        Progadapt_Hce_DoorProg_ExecuteMemoryExternEventListMarkRecentPickedUpEventsAsPickedUp_ParseResponseError = 0x0860A113,
        Progadapt_Hce_DoorProg_ExecuteMemoryExternEventListResetNotPickedUpEventsCounter_ExecutionError    = 0x0860A121,
        Progadapt_Hce_DoorProg_ExecuteMemoryExternEventListResetNotPickedUpEventsCounter_BuildCommandError = 0x0860A122,
        Progadapt_Hce_DoorProg_ExecuteMemoryExternEventListResetNotPickedUpEventsCounter_ParseResponseError = 0x0860A123,
        Progadapt_Hce_DoorProg_ExecuteMemoryExternStandardListGetInfo_ExecutionError    = 0x0860A131,
        Progadapt_Hce_DoorProg_ExecuteMemoryExternStandardListGetInfo_BuildCommandError = 0x0860A132,
        Progadapt_Hce_DoorProg_ExecuteMemoryExternStandardListGetInfo_ParseResponseError = 0x0860A133,
        Progadapt_Hce_DoorProg_ExecuteMemoryExternStandardListInitialize_ExecutionError    = 0x0860A141,
        Progadapt_Hce_DoorProg_ExecuteMemoryExternStandardListInitialize_BuildCommandError = 0x0860A142,
        Progadapt_Hce_DoorProg_ExecuteMemoryExternStandardListWriteEntries_ExecutionError    = 0x0860A151,
        Progadapt_Hce_DoorProg_ExecuteMemoryExternStandardListWriteEntries_BuildCommandError = 0x0860A152,
        Progadapt_Hce_DoorProg_ExecuteMemoryExternStandardListReadEntries_ExecutionError    = 0x0860A161,
        Progadapt_Hce_DoorProg_ExecuteMemoryExternStandardListReadEntries_BuildCommandError = 0x0860A162,
        Progadapt_Hce_DoorProg_ExecuteMemoryExternStandardListReadEntries_ParseResponseError = 0x0860A163,
        Progadapt_Hce_DoorProg_ExecuteMemoryExternVariableSystemDataInitialize_ExecutionError    = 0x0860A171,
        Progadapt_Hce_DoorProg_ExecuteMemoryExternVariableSystemDataWrite_ExecutionError    = 0x0860A181,
        Progadapt_Hce_DoorProg_ExecuteMemoryExternVariableSystemDataWrite_BuildCommandError = 0x0860A182,
        Progadapt_Hce_DoorProg_ExecuteMemoryExternVariableSystemDataRead_ExecutionError    = 0x0860A191,
        Progadapt_Hce_DoorProg_ExecuteMemoryExternVariableSystemDataRead_BuildCommandError = 0x0860A192,
        Progadapt_Hce_DoorProg_ExecuteMemoryExternVariableSystemDataRead_ParseResponseError = 0x0860A193,
        Progadapt_Hce_DoorProg_ExecuteProgramViaTranspRequestAccessLevel_ExecutionError = 0x0860A1A1,
        Progadapt_Hce_DoorProg_ExecuteProgramViaTranspRequestAccessLevel_BuildCommandError    = 0x0860A1A2,
        Progadapt_Hce_DoorProg_ExecuteProgramViaTranspRequestAccessLevel_ParseResponseError = 0x0860A1A3,
        Progadapt_Hce_DoorProg_ExecuteTimeSetTemporaryTimeUtc_ExecutionError = 0x0860A1B1,
        Progadapt_Hce_DoorProg_ExecuteTimeSetTemporaryTimeUtc_BuildCommandError                  = 0x0860A1B2,
        Progadapt_Hce_DoorProg_ExecuteTimeSetTemporaryTimeUtc_ParseResponseError = 0x0860A1B3,
        Progadapt_Hce_DoorProg_ExecutePoweradapterCheckAccessApp_ExecutionError = 0x0860A1C1,
        Progadapt_Hce_DoorProg_ExecutePoweradapterCheckAccessApp_BuildCommandError    = 0x0860A1C2,
        Progadapt_Hce_DoorProg_ExecutePoweradapterCheckAccessApp_ParseResponseError = 0x0860A1C3,
        Progadapt_Hce_DoorProg_ExecutePoweradapterGetActuatorStatus_ExecutionError = 0x0860A1D1,
        Progadapt_Hce_DoorProg_ExecutePoweradapterGetActuatorStatus_BuildCommandError = 0x0860A1D2,
        Progadapt_Hce_DoorProg_ExecutePoweradapterGetActuatorStatus_ParseResponseError = 0x0860A1D3,
        Progadapt_Hce_DoorProg_Authenticate_ErrorRequestAccessLevel                     = 0x0860A1E1,
        Progadapt_Hce_DoorProg_Authenticate_InvalidAccessLevel                          = 0x0860A1E2,
        Progadapt_Hce_DoorProg_Authenticate_TimeoutAuthentication                       = 0x0860A1E3,
        Progadapt_Hce_DoorProg_Authenticate_ErrorRequestAccessLevelNone                 = 0x0860A1E4,
        Progadapt_Hce_DoorProg_Authenticate_NoBaseKey                                   = 0x0860A1E5,
        Progadapt_Hce_DoorProg_Authenticate_PollError                                   = 0x0860A1E6,
        Progadapt_Hce_DoorProg_Authenticate_Timeout                                     = 0x0860A1E7,
        Progadapt_Hce_DoorProg_Authenticate_WrongAuthKeyError                           = 0x0860A1E8,
        Progadapt_Hce_DoorProg_ExecuteGeneralMarkBatteryChange_ExecutionError                 = 0x0860A1F1,
        Progadapt_Hce_DoorProg_ExecuteGeneralMarkBatteryChange_BuildCommandError              = 0x0860A1F2,
        Progadapt_Hce_DoorProg_ExecuteGeneralGetTkBatteryParameter_ExecutionError       = 0x0860A201,
        Progadapt_Hce_DoorProg_ExecuteGeneralGetTkBatteryParameter_BuildCommandError    = 0x0860A202,
        Progadapt_Hce_DoorProg_ExecuteGeneralGetTkBatteryParameter_ParseResponseError   = 0x0860A203,
        Progadapt_Hce_DoorProg_ExecuteGeneralUpdateBatteryConfig_ExecutionError         = 0x0860A211,
        Progadapt_Hce_DoorProg_ExecuteGeneralUpdateBatteryConfig_BuildCommandError      = 0x0860A212,
        Progadapt_Hce_DoorProg_ExecuteFirmwareUpdateWriteUpdateBytes_ExecutionError               = 0x0860A221,
        Progadapt_Hce_DoorProg_ExecuteFirmwareUpdateWriteUpdateBytes_BuildCommandError            = 0x0860A222,
        Progadapt_Hce_DoorProg_ExecuteFirmwareUpdateVerifyAndExecuteUpdate_ExecutionError         = 0x0860A231,
        Progadapt_Hce_DoorProg_ExecuteFirmwareUpdateVerifyAndExecuteUpdate_BuildCommandError      = 0x0860A232,
        Progadapt_Hce_DoorProg_ExecuteFirmwareUpdateAbortUpdate_ExecutionError                    = 0x0860A241,
        Progadapt_Hce_DoorProg_ExecuteFirmwareUpdateAbortUpdate_BuildCommandError                 = 0x0860A242,
        Progadapt_Hce_DoorProg_ExecuteFirmwareUpdateReadStatus_BuildCommandError        = 0x0860A251,
        Progadapt_Hce_DoorProg_ExecuteFirmwareUpdateReadStatus_ExecutionError           = 0x0860A252,
        Progadapt_Hce_DoorProg_ExecuteFirmwareUpdateReadStatus_ParseResponseError       = 0x0860A253,
        Progadapt_Hce_DoorProg_ExecuteFirmwareUpdateReadSignature_ExecutionError        = 0x0860A261,
        Progadapt_Hce_DoorProg_ExecuteFirmwareUpdateReadSignature_BuildCommandError     = 0x0860A262,
        Progadapt_Hce_DoorProg_ExecuteFirmwareUpdateReadSignature_ParseResponseError    = 0x0860A263,
        Progadapt_Hce_DoorProg_ResetAuthentication_ErrorRequestAccessLevelNone               = 0x0860A271,
        Progadapt_Hce_DoorProg_TerminateDoorProgramming_PollError                        = 0x0860A281,
        Progadapt_Hce_DoorProg_TerminateDoorProgramming_Timeout                          = 0x0860A282,

        // -- SecureMessaging ------------------------
        Progadapt_Hce_SecureMessaging_ApplyPadding_BufferOverflow                    = 0x0860B011,
        Progadapt_Hce_SecureMessaging_RemoveSecureMessaging_NotEnoughDataTMac        = 0x0860B021,
        Progadapt_Hce_SecureMessaging_RemoveSecureMessaging_ErrorCalcTCmac           = 0x0860B022,
        Progadapt_Hce_SecureMessaging_RemoveSecureMessaging_TCmacNotCorrect          = 0x0860B023,
        Progadapt_Hce_SecureMessaging_RemoveSecureMessaging_NotEnoughDataDecrypt     = 0x0860B024,
        Progadapt_Hce_SecureMessaging_RemoveSecureMessaging_InvalidEncDataSize       = 0x0860B025,
        Progadapt_Hce_SecureMessaging_RemoveSecureMessaging_ErrorEncryptIv           = 0x0860B026,
        Progadapt_Hce_SecureMessaging_RemoveSecureMessaging_ErrorDecrypt             = 0x0860B027,
        Progadapt_Hce_SecureMessaging_RemoveSecureMessaging_ErrorRemovePadding       = 0x0860B028,
        Progadapt_Hce_SecureMessaging_RemoveSecureMessaging_InvalidAuthState1        = 0x0860B029,
        Progadapt_Hce_SecureMessaging_RemoveSecureMessaging_InvalidAuthState2        = 0x0860B02a,
        Progadapt_Hce_SecureMessaging_RemoveSecureMessaging_InvalidCmdCtr            = 0x0860B02b,
        Progadapt_Hce_SecureMessaging_ApplySecureMessaging_InvalidSize               = 0x0860B031,
        Progadapt_Hce_SecureMessaging_ApplySecureMessaging_ErrorEncryptIv            = 0x0860B032,
        Progadapt_Hce_SecureMessaging_ApplySecureMessaging_ErrorEncryptRespData      = 0x0860B033,
        Progadapt_Hce_SecureMessaging_ApplySecureMessaging_ErrorCalcTCmac            = 0x0860B034,
        Progadapt_Hce_SecureMessaging_ApplySecureMessaging_BufferOverflow            = 0x0860B035,
        Progadapt_Hce_SecureMessaging_ApplySecureMessaging_InvalidAuthState          = 0x0860B036,
        Progadapt_Hce_SecureMessaging_CalcTCmac_ErrorCalculateMacDefault             = 0x0860B041,
        Progadapt_Hce_SecureMessaging_CalcTCmac_ErrorCalculateMacFirst               = 0x0860B042,
        Progadapt_Hce_SecureMessaging_CalcTCmac_ErrorCalculateMacLast                = 0x0860B043,
        Progadapt_Hce_SecureMessaging_AuthenticateEv2FirstPart1_NoBaseKey                = 0x0860B051,
        Progadapt_Hce_SecureMessaging_AuthenticateEv2FirstPart1_ErrorEncrypt             = 0x0860B052,
        Progadapt_Hce_SecureMessaging_AuthenticateEv2FirstPart1_ErrorGetRandomPiccChallenge = 0x0860B053,
        Progadapt_Hce_SecureMessaging_AuthenticateEv2FirstPart1_ErrorGetRandomTransactionId = 0x0860B054,
        Progadapt_Hce_SecureMessaging_AuthenticateEv2FirstPart2_NoBaseKey                = 0x0860B061,
        Progadapt_Hce_SecureMessaging_AuthenticateEv2FirstPart2_InvalidState                      = 0x0860B062,
        Progadapt_Hce_SecureMessaging_AuthenticateEv2FirstPart2_ErrorDecrypt                      = 0x0860B063,
        Progadapt_Hce_SecureMessaging_AuthenticateEv2FirstPart2_RndBInvalid                       = 0x0860B064,
        Progadapt_Hce_SecureMessaging_AuthenticateEv2FirstPart2_ErrorEncrypt                      = 0x0860B065,
        Progadapt_Hce_SecureMessaging_AuthenticateEv2FirstPart2_ErrorDeriveSessionKeys = 0x0860B066,
        Progadapt_Hce_SecureMessaging_DeriveSessionKeys_NoBaseKey                        = 0x0860B071,
        Progadapt_Hce_SecureMessaging_DeriveSessionKeys_ErrorDeriveSessionKeyFromMac      = 0x0860B072,
        Progadapt_Hce_SecureMessaging_DeriveSessionKeys_ErrorDeriveSessionKeyFromEnc      = 0x0860B073,
        Progadapt_Hce_SecureMessaging_RemovePadding_PaddingError                          = 0x0860B081,

    // ------------------------ Security - - - - - - - - - - -
        // -- CryptoSym ------------------------
        Progadapt_Security_CryptoSym_CheckEncDecParams_InvalidBlockSize    = 0x08701011,
        Progadapt_Security_CryptoSym_CheckEncDecParams_BufferOverflow      = 0x08701012,
        Progadapt_Security_CryptoSym_CheckEncDecParams_NoIv                = 0x08701013,
        Progadapt_Security_CryptoSym_LoadKeyFromKeyStore_NotImplemented    = 0x08701021,
        Progadapt_Security_CryptoSym_LoadKeyDirect_NotImplemented          = 0x08701031,
        Progadapt_Security_CryptoSym_GetKey_NotImplemented                 = 0x08701041,
        Progadapt_Security_CryptoSym_GetSamKeyInfo_NotImplemented          = 0x08701051,
        Progadapt_Security_CryptoSym_SetSamKeyInfo_NotImplemented          = 0x08701061,

        // -- CryptoSymSam ------------------------
        Progadapt_Security_CryptoSymSam_EncryptDecrypt_InvalidKey                 = 0x08702011,
        Progadapt_Security_CryptoSymSam_EncryptDecrypt_ErrorCheckEncDecParams     = 0x08702012,
        Progadapt_Security_CryptoSymSam_EncryptDecrypt_ErrorActivateOfflineKey    = 0x08702013,
        Progadapt_Security_CryptoSymSam_EncryptDecrypt_ErrorLoadInitVectorFirst   = 0x08702014,
        Progadapt_Security_CryptoSymSam_EncryptDecrypt_ErrorLoadInitVectorLoop    = 0x08702015,
        Progadapt_Security_CryptoSymSam_EncryptDecrypt_ErrorEncipherOfflineData   = 0x08702016,
        Progadapt_Security_CryptoSymSam_EncryptDecrypt_ErrorDecipherOfflineData   = 0x08702017,
        Progadapt_Security_CryptoSymSam_EncryptDecrypt_ErrorLoadInitVectorEcb     = 0x08702018,
        Progadapt_Security_CryptoSymSam_EncryptDecrypt_ErrorLoadInitVectorCbc     = 0x08702019,
        Progadapt_Security_CryptoSymSam_CalculateMac_InvalidKey                   = 0x08702021,
        Progadapt_Security_CryptoSymSam_CalculateMac_InvalidMacMode               = 0x08702022,
        Progadapt_Security_CryptoSymSam_CalculateMac_InvalidMacExchangeMode       = 0x08702023,
        Progadapt_Security_CryptoSymSam_CalculateMac_ErrorActivateOfflineKey      = 0x08702024,
        Progadapt_Security_CryptoSymSam_CalculateMac_ErrorGenerateMac             = 0x08702025,
        Progadapt_Security_CryptoSymSam_CalculateMac_TxChainingError              = 0x08702026,
        Progadapt_Security_CryptoSymSam_DeriveSessionKeyFrom_NoSamKey = 0x08702031,
        Progadapt_Security_CryptoSymSam_DeriveSessionKeyFrom_InvalidBaseKey = 0x08702032,
        Progadapt_Security_CryptoSymSam_DeriveSessionKeyFrom_ErrorDeriveKey = 0x08702033,
        Progadapt_Security_CryptoSymSam_DeriveSessionKeyFrom_InvalidDestKey = 0x08702034,
        Progadapt_Security_CryptoSymSam_LoadKeyFromKeyStore_WrongKeyStoreProvided = 0x08702041,

        // -- CryptoSymSw ------------------------
        Progadapt_Security_CryptoSymSw_LoadKeyFromKeyStore_NotInitialized                 = 0x08703011,
        Progadapt_Security_CryptoSymSw_LoadKeyFromKeyStore_ErrorGetKeyFromKeyStore        = 0x08703012,
        Progadapt_Security_CryptoSymSw_LoadKeyFromKeyStore_ErrorLoadKey                   = 0x08703013,
        Progadapt_Security_CryptoSymSw_LoadKeyDirect_NotInitialized                       = 0x08703021,
        Progadapt_Security_CryptoSymSw_LoadKeyDirect_ErrorDiversifyDirectKey              = 0x08703022,
        Progadapt_Security_CryptoSymSw_LoadKeyDirect_ErrorNxpLoadKeyDirect                = 0x08703023,
        Progadapt_Security_CryptoSymSw_EncryptDecrypt_NotInitialized                      = 0x08703031,
        Progadapt_Security_CryptoSymSw_EncryptDecrypt_InvalidKey                          = 0x08703032,
        Progadapt_Security_CryptoSymSw_EncryptDecrypt_ErrorCheckEncDecParams              = 0x08703033,
        Progadapt_Security_CryptoSymSw_EncryptDecrypt_ErrorLoadIv                         = 0x08703034,
        Progadapt_Security_CryptoSymSw_EncryptDecrypt_ErrorEncrypt                        = 0x08703035,
        Progadapt_Security_CryptoSymSw_EncryptDecrypt_ErrorDecrypt                        = 0x08703036,
        Progadapt_Security_CryptoSymSw_CalculateMac_NotInitialized                        = 0x08703041,
        Progadapt_Security_CryptoSymSw_CalculateMac_InvalidMacMode                        = 0x08703042,
        Progadapt_Security_CryptoSymSw_CalculateMac_InvalidMacExchangeMode                = 0x08703043,
        Progadapt_Security_CryptoSymSw_CalculateMac_InvalidKey                            = 0x08703044,
        Progadapt_Security_CryptoSymSw_CalculateMac_ErrorCalculateMac                     = 0x08703045,
        Progadapt_Security_CryptoSymSw_Invalidate_NotInitialized                          = 0x08703051,
        Progadapt_Security_CryptoSymSw_Invalidate_ErrorInvalidateKey                      = 0x08703052,
        Progadapt_Security_CryptoSymSw_DeriveSessionKeyFrom_NotInitialized                = 0x08703061,
        Progadapt_Security_CryptoSymSw_DeriveSessionKeyFrom_NoSwKey = 0x08703062,
        Progadapt_Security_CryptoSymSw_DeriveSessionKeyFrom_InvalidBaseKey = 0x08703063,
        Progadapt_Security_CryptoSymSw_DeriveSessionKeyFrom_ErrorCalculateMac = 0x08703064,
        Progadapt_Security_CryptoSymSw_DeriveSessionKeyFrom_ErrorLoadKeyDirect = 0x08703065,
        Progadapt_Security_CryptoSymSw_DeriveSessionKeyFrom_ErrorSetKey = 0x08703066,

        // -- CryptoRngSw ------------------------
        Progadapt_Security_CryptoRngSw_GetRandom_ErrorPhCryptoRngRnd = 0x08704011,
        Progadapt_Security_CryptoRngSw_GetRandom_NotInitialized = 0x08704012,
        Progadapt_Security_CryptoRngSw_Seed_ErrorPhCryptoRngSeed = 0x08704021,
        Progadapt_Security_CryptoRngSw_Seed_NotInitialized = 0x08704022,
        Progadapt_Security_CryptoRngSw_Seed_InvalidSeedLength = 0x08704023,



    // ------------------------ Operating System - - - - - - - - - -
        // -- Semaphore ------------------------
        Progadapt_Os_Semaphore_WaitForMs_WaitingTimeExpired = 0x08801011,
        Progadapt_Os_Semaphore_Signal_OsError = 0x08801021,
        Progadapt_Os_Semaphore_WaitForever_OsError = 0x08801031,

        // -- CmsisOs ------------------------
        Progadapt_Os_CmsisOsV2_OsError                = 0x08802001,   ///< There is a general OS error
        Progadapt_Os_CmsisOsV2_OsErrorTimeout         = 0x08802002,   ///< API function returned with a timeout
        Progadapt_Os_CmsisOsV2_OsErrorResource        = 0x08802003,   ///< The API call produced a blocking consition (in an interrupt conext call, for example) but the timeout was not 0
        Progadapt_Os_CmsisOsV2_OsErrorParameter       = 0x08802004,   ///< Parameter error detected
        Progadapt_Os_CmsisOsV2_OsErrorNoMemory        = 0x08802005,   ///< There was a memory error during the function attempting to obtain memory
        Progadapt_Os_CmsisOsV2_OsErrorISR             = 0x08802006,   ///< This function is not supported in interrupt context
        Progadapt_Os_CmsisOsV2_OsErrorSafetyClass     = 0x08802007,   ///< A request not allowed for current safety class occured.  Only valid for Cortex-R, for all other targets this erro code evaluates to the same value as OsErrorICO
        Progadapt_Os_CmsisOsV2_OsStatusReserved       = 0x08802008,   ///< Prevents enum down-size compiler optimization
        Progadapt_Os_CmsisOsV2_UnknownError          = 0x08802009,   ///< Unknown error


//============================================================


    /* Component + Subcassification */ 

        Progadapt_NxpRdLib_Status_Comp_Invalid          = 0x08901011,
        Progadapt_NxpRdLib_Status_Comp_MfDfEv2          = 0x08901012,
        Progadapt_NxpRdLib_Status_Comp_Bal              = 0x08901013,
        Progadapt_NxpRdLib_Status_Comp_Hal              = 0x08901014,
        Progadapt_NxpRdLib_Status_Comp_PalIso14443P3A   = 0x08901015,
        Progadapt_NxpRdLib_Status_Comp_PalIso14443P3B   = 0x08901016,
        Progadapt_NxpRdLib_Status_Comp_PalIso14443P4A   = 0x08901017,
        Progadapt_NxpRdLib_Status_Comp_PalIso14443P4    = 0x08901018,
        Progadapt_NxpRdLib_Status_Comp_CidManager       = 0x08901019,
        Progadapt_NxpRdLib_Status_Comp_CryptoSym        = 0x0890101a,
        Progadapt_NxpRdLib_Status_Comp_Keystore         = 0x0890101b,
        Progadapt_NxpRdLib_Status_Comp_Tools            = 0x0890101c,
        Progadapt_NxpRdLib_Status_Comp_CrytoRng         = 0x0890101d,

        Progadapt_NxpRdLib_Status_MfDfEv2_NOCHANGES            = 0x08901021, // 0x0000
        Progadapt_NxpRdLib_Status_MfDfEv2_OUTOFEEPROMERROR     = 0x08901022, // 0x000C
        Progadapt_NxpRdLib_Status_MfDfEv2_NOSUCHKEY            = 0x08901023, // 0x0040
        Progadapt_NxpRdLib_Status_MfDfEv2_PERMISSIONDENIED     = 0x08901024, // 0x009D
        Progadapt_NxpRdLib_Status_MfDfEv2_APPLICATIONNOTFOUND  = 0x08901025, // 0x00A0
        Progadapt_NxpRdLib_Status_MfDfEv2_BOUNDARYERROR        = 0x08901026, // 0x00BE
        Progadapt_NxpRdLib_Status_MfDfEv2_COMMANDABORTED       = 0x08901027, // 0x00CA
        Progadapt_NxpRdLib_Status_MfDfEv2_COUNT                = 0x08901028, // 0x00F1
        Progadapt_NxpRdLib_Status_MfDfEv2_DUPLICATE            = 0x08901029, // 0x00DE
        Progadapt_NxpRdLib_Status_MfDfEv2_FILENOTFOUND         = 0x0890102A, // 0x00F0
        Progadapt_NxpRdLib_Status_MfDfEv2_PICCCRYPTO           = 0x0890102B, // 0x00F2
        Progadapt_NxpRdLib_Status_MfDfEv2_PARAMETERERROR       = 0x0890102C, // 0x00F3
        Progadapt_NxpRdLib_Status_MfDfEv2_DFGENERROR           = 0x0890102D, // 0x00F8
        Progadapt_NxpRdLib_Status_MfDfEv2_DF7816GENERROR       = 0x0890102E, // 0x00F9
        Progadapt_NxpRdLib_Status_MfDfEv2_CMDINVALID           = 0x0890102F, // 0x00FF

        Progadapt_NxpRdLib_Status_MfDfEv21_NOTSUPPORTED        = 0x08901031, // 0x0001
        Progadapt_NxpRdLib_Status_MfDfEv21_INTEGRITYERROR      = 0x08901032, // 0x0007
        Progadapt_NxpRdLib_Status_MfDfEv21_MEMORYERROR         = 0x08901033, // 0x00EE
        Progadapt_NxpRdLib_Status_MfDfEv21_OPERATIONOKLIM        = 0x08901034, // 0x00DF
        Progadapt_NxpRdLib_Status_MfDfEv21_CMDOVERFLOW         = 0x08901035, // 0x00EE
        Progadapt_NxpRdLib_Status_MfDfEv21_GENFAILURE          = 0x08901036, // 0x00F1
        Progadapt_NxpRdLib_Status_MfDfEv21_BNR                 = 0x08901037, // 0x00EB
        Progadapt_NxpRdLib_Status_MfDfEv21_FORMAT              = 0x08901038, // 0x00FC

        Progadapt_NxpRdLib_Status_GenericSuccessCode_Chaining  = 0x08901041, // 0xAF
        Progadapt_NxpRdLib_Status_GenericSuccessCode_IncompleteByte          = 0x08901042, // 0xFFE4

        Progadapt_NxpRdLib_Status_GenericCommunicationError_IOTIMEOUT       = 0x08901051, // 0x9001, IO timeout
        Progadapt_NxpRdLib_Status_GenericCommunicationError_INTEGRITYERROR   = 0x08901052, // 0x9002, CRC or MAC error
        Progadapt_NxpRdLib_Status_GenericCommunicationError_COLLISIONERROR   = 0x08901053, // 0x9003, >1 tag error (? KSM bit)
        Progadapt_NxpRdLib_Status_GenericCommunicationError_BUFFEROVERFLOW   = 0x08901054, // 0x9004, FIFO >64 Bytes, answer overrun
        Progadapt_NxpRdLib_Status_GenericCommunicationError_FRAMINGERROR     = 0x08901055, // 0x9005, broken framing
        Progadapt_NxpRdLib_Status_GenericCommunicationError_PROTOCOLERROR    = 0x08901056, // 0x9006
        Progadapt_NxpRdLib_Status_GenericCommunicationError_AUTHERROR        = 0x08901057, // 0x9007
        Progadapt_NxpRdLib_Status_GenericCommunicationError_READWRITEERROR   = 0x08901058, // 0x9008
        Progadapt_NxpRdLib_Status_GenericCommunicationError_TEMPERATUREERROR = 0x08901059, // 0x9009, ext. RF Overtemp.
        Progadapt_NxpRdLib_Status_GenericCommunicationError_RFERROR          = 0x0890105A, // 0x907F, wrong power level
        Progadapt_NxpRdLib_Status_GenericCommunicationError_INTERFACEERROR   = 0x0890105B, // 0x900A, #IRQ stuck, wrong clock
        Progadapt_NxpRdLib_Status_GenericCommunicationError_LENGTHERROR      = 0x0890105C, // 0x900B
        Progadapt_NxpRdLib_Status_GenericCommunicationError_AUTHNOTSUPPORTED = 0x0890105D, // 0x900c
        Progadapt_NxpRdLib_Status_GenericCommunicationError_NOISEERROR       = 0x0890105E, // 0x900d
        Progadapt_NxpRdLib_Status_GenericCommunicationError_ABORTED            = 0x0890105F, // 0x907d
        Progadapt_NxpRdLib_Status_GenericCommunicationError2_EXTRFERROR      = 0x08901061, // 0x907FFFFF, wrong power level
        Progadapt_NxpRdLib_Status_GenericCommunicationError2_INTERNALERROR   = 0x08901062, // 0x907EF3FFE...
        Progadapt_NxpRdLib_Status_GenericCommunicationError2_AUTHDELAY       = 0x08901063, // 0x907E0401...
         
        Progadapt_NxpRdLib_Status_GenericParamCmdError_INVALIDDATAPARAMS          = 0x08901071, // 0x9000, Parameterlength wrong
        Progadapt_NxpRdLib_Status_GenericParamCmdError_INVALIDPARAMETER           = 0x08901072, // 0x9011
        Progadapt_NxpRdLib_Status_GenericParamCmdError_PARAMETEROVERFLOW          = 0x08901073, // 0x9020
        Progadapt_NxpRdLib_Status_GenericParamCmdError_UNSUPPORTEDPARAMETER       = 0x08901074, // 0x9021
        Progadapt_NxpRdLib_Status_GenericParamCmdError_UNSUPPORTEDCOMMAND         = 0x08901075, // 0x9022
        Progadapt_NxpRdLib_Status_GenericParamCmdError_USECONDITION               = 0x08901076, // 0x9083
        Progadapt_NxpRdLib_Status_GenericParamCmdError_KEY                        = 0x08901077, // 0x9910
        Progadapt_NxpRdLib_Status_GenericParamCmdError_LICENSEEHAL                = 0x08901078, // 0x9918
        Progadapt_NxpRdLib_Status_GenericParamCmdError_CANCELED                   = 0x08901079, // 0x9d9d
        Progadapt_NxpRdLib_Status_GenericParamCmdError_PARAMETERSIZE              = 0x0890107A, // 0x9c9c
        Progadapt_NxpRdLib_Status_GenericParamCmdError_GenericUndefined           = 0x0890107F, // 0x9fff

        //Status_Hal1 SAMAV3
        Progadapt_NxpRdLib_Status_Hal1_SAMAV3ERRHWEEPROM           = 0x08901081, // 0x6281, general hw eeprom error
        Progadapt_NxpRdLib_Status_Hal1_SAMAV3ERRHWRC5XX            = 0x08901082, // 0x6283, general rc5xx hw error
        Progadapt_NxpRdLib_Status_Hal1_SAMAV3ERRKEYCREATEFAILED    = 0x08901083, // 0x6381, cannot create more keys in sam
        Progadapt_NxpRdLib_Status_Hal1_SAMAV3ERRKEYREFNOINVALID    = 0x08901084, // 0x6A88, wrong key reference number
        Progadapt_NxpRdLib_Status_Hal1_SAMAV3ERRKEYKUCNOINVALID    = 0x08901085, // 0x6A9A, wrong kuc number              
        Progadapt_NxpRdLib_Status_Hal1_SAMAV3ERRHWEEHIGHVOLTAGE    = 0x08901086, // 0x6A9B, high hw voltage
        Progadapt_NxpRdLib_Status_Hal1_SAMAV3ERRISO7816WRONGLENGTHLC = 0x08901087, // 0x6700, wrong Lc
        Progadapt_NxpRdLib_Status_Hal1_SAMAV3ERRINCOMPLETECHAINING = 0x08901088, // 0x6901, chaining not complete
        Progadapt_NxpRdLib_Status_Hal1_SAMAV3ERRINTEGRITYERROR     = 0x08901089, // 0x6982, integrity error in sam
        Progadapt_NxpRdLib_Status_Hal1_SAMAV3ERRKEYINTEGRITYERROR  = 0x0890108A, // 0x6983, integrity error of key
        Progadapt_NxpRdLib_Status_Hal1_SAMAV3ERRCONDUSENOTSATISFIED = 0x0890108B, //0x6985, conduse not satisfied
        Progadapt_NxpRdLib_Status_Hal1_SAMAV3ERRISO7816COMMANDNOTALLOWED = 0x0890108C, // 0x6986, command not allowed
        Progadapt_NxpRdLib_Status_Hal1_SAMAV3ERRISO7816WRONGPARAMSFORINS = 0x0890108D, // 0x6A80, wrong params for instruction
        Progadapt_NxpRdLib_Status_Hal1_SAMAV3ERRKEYVERSIONINVALID    = 0x0890108E, //  0x6A85, invalid key version
        Progadapt_NxpRdLib_Status_Hal1_SAMAV3ERRHOSTPROTECTION       = 0x0890108F, // 0x6A86, mix plaintext/encrypted. AES-CMAC validation failed
        Progadapt_NxpRdLib_Status_Hal2_SAMAV3ERRISO7816WRONGP1P2     = 0x08901091, // 0x6A86, wrong p1 or p2
        Progadapt_NxpRdLib_Status_Hal2_SAMAV3ERRISO7816WRONGLE       = 0x08901092, // 0x6C00, wrong Le
        Progadapt_NxpRdLib_Status_Hal2_SAMAV3ERRISO7816UNKNOWNINS    = 0x08901093, // 0x6D00, instruction not known
        Progadapt_NxpRdLib_Status_Hal2_SAMAV3ERRISO7816UNKNOWNCLASS  = 0x08901094, // 0x6E00, class not supported
        Progadapt_NxpRdLib_Status_Hal2_SAMAV3ERRCRYPTO               = 0x08901095, // 0x9400, crypto error
        Progadapt_NxpRdLib_Status_Hal2_SAMAV3ERRMIFAREPLUSCRYPTO     = 0x08901096, // 0x9401, key mismatch
        Progadapt_NxpRdLib_Status_Hal2_SAMAV3ERRMIFAREPLUSGEN        = 0x08901097, // 0x9408, mifare plus general error
        Progadapt_NxpRdLib_Status_Hal2_SAMAV3ERRISOUIDINCOMPLETE     = 0x08901098, // 0x940b, incomplete uid
        Progadapt_NxpRdLib_Status_Hal2_SAMAV3ERRDESFIREGEN           = 0x08901099, // 0x9480, mifare desfire general error
        Progadapt_NxpRdLib_Status_Hal2_SAMAV3ERRISOWRONGBNR          = 0x0890109A, // 0x9481, wrong block number
        Progadapt_NxpRdLib_Status_Hal2_SAMAV3ERRISOINVALIDFORMAT     = 0x0890109B, // 0x9482, invalid format
        Progadapt_NxpRdLib_Status_Hal2_SAMAV3ERRISOINVALIDPARAMETER  = 0x0890109C, // 0x9483, invalid parameter
        Progadapt_NxpRdLib_Status_Hal2_SAMAV3ERRMIFAREGEN            = 0x0890109D, // 0x9680, general error mifare activation
        Progadapt_NxpRdLib_Status_Hal2_SAMAV3ERRMIFARENAK0           = 0x0890109E, // 0x9688, nak(0) invalid opcode received or parameters
        Progadapt_NxpRdLib_Status_Hal2_SAMAV3ERRMIFARENAK1           = 0x0890109F, //0x9689, nak(1) error occured or transaction failed

        Progadapt_NxpRdLib_Status_Hal3_SAMAV3ERRMIFARENAK4           = 0x089010A1, // 0x968c, nak(4) temporary aut failure
        Progadapt_NxpRdLib_Status_Hal3_SAMAV3ERRMIFARENAK5           = 0x089010A2, // 0x968d, nak(5) permanent aut failure
        Progadapt_NxpRdLib_Status_Hal3_SAMAV3ERROKCHAININGACTIVE            = 0x089010A3, // 0xAF00, sam got chaining pending
        Progadapt_NxpRdLib_Status_Hal3_SAMAV3ERRINCOMPLETEREFERENCEDATA     = 0x089010A4, // 0x6285, reference data not incomplete
        Progadapt_NxpRdLib_Status_Hal3_SAMAV3ERRSECURITYSTATUSNOTSATISFIED  = 0x089010A5, // 0x6982, security status not satisfied
        Progadapt_NxpRdLib_Status_Hal3_SAMAV3ERRSECUREMESSAGINGNOTSUPPORTED = 0x089010A6, // 0x6884, secure messaging not supported
        Progadapt_NxpRdLib_Status_Hal3_SAMAV3ERRCOMMANDCHAININGNOTSUPPORTED = 0x089010A7, // 0x6884, command chaining not supported
        Progadapt_NxpRdLib_Status_Hal3_SAMAV3ERRINCORRECTLENGTH             = 0x089010A8, // 0x6984, incorrect length
        Progadapt_NxpRdLib_Status_Hal3_SAMAV3ERRINCORRECTSECUREMESSAGINGDATA= 0x089010A9, // 0x6988, secure messaging data object incorrect
        Progadapt_NxpRdLib_Status_Hal3_SAMAV3ERRFUNCTIONNOTSUPPORTED        = 0x089010AA, // 0x6Abf, function not supported
        Progadapt_NxpRdLib_Status_Hal3_SAMAV3ERRRECORDNOTFOUND              = 0x089010AB, // 0x6Ad2, record not found
        Progadapt_NxpRdLib_Status_Hal3_SAMAV3ERRREFERENCEDDATANOTFOUND      = 0x089010AC, // 0x6A88, reference data not found
        Progadapt_NxpRdLib_Status_Hal3_SAMAV3ERRNOPRECISEDIAGNOSIS           = 0x089010AD, // 0x6F00, no precise diagnosis
        Progadapt_NxpRdLib_Status_Hal3_SAMAV3ERRPROGRAMMABLELOGIC            = 0x089010AE, // 0x6F81, programmable log error
        Progadapt_NxpRdLib_Status_Hal3_SAMAV3ERROKCHAININGACTIVEEXT         = 0x089010AF, // 0xAF11, sam got chaining pending

    // Hal4

        Progadapt_NxpRdLib_Status_Hal4_HALISO3ERRISO3              = 0x089010B1, // 0xAF41, iso general
        Progadapt_NxpRdLib_Status_Hal4_HALISO3ERRIIRFILTEROVERFLOW = 0x089010B2, // 0xAF42, iir filter overflow
        Progadapt_NxpRdLib_Status_Hal4_HALISO3ERRINCOMPATIBLESERVERVERSION = 0x089010B3, // 0xAF43, server version incompatible
        Progadapt_NxpRdLib_Status_Hal4_HALISO3ERRINCOMPATIBLEFPGAVERSION   = 0x089010B4, // 0xAF44, fpga version incompatible
        Progadapt_NxpRdLib_Status_Hal4_RDFPGAV6ERRDLL              = 0x089010B5, // 0xAFA5, dll load error
        Progadapt_NxpRdLib_Status_Hal4_MP300ERRMP300               = 0x089010B6, // 0xAFB0, mp300 general error
        Progadapt_NxpRdLib_Status_Hal4_MP300ERRADJUSTRXCHANNEL2    = 0x089010B7, // 0xAFB1, adjust rx2 not successful
        Progadapt_NxpRdLib_Status_Hal4_MP300ERRFDTMETHODE2NOTSUPPORTED = 0x089010B8, // 0xAFB2, not supported, fdt s2 

        Progadapt_NxpRdLib_Status_Bal_SamPortNotOpened           = 0x089010C1,
    };                              
}
