using blueControlAPI.WhComm.Connection;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace blueControlAPI.WhComm.Tap
{
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class SyncRequest : ICommSyncRequest, IMessage<SyncRequest>, IEquatable<SyncRequest>, IDeepCloneable<SyncRequest>, IBufferMessage
    {
        public const int ConnectionFieldNumber = 1;
        public const int RequestIdFieldNumber = 2;
        public const int AnlagennummerFieldNumber = 3;
        public const int TestComServerFieldNumber = 4;
        public const int ReadComponentInfoFieldNumber = 5;
        public const int ReadEventsFieldNumber = 6;
        public const int ValidateVirtualNetworkResponsesFieldNumber = 27;
        public const int MarkEventsAsPickedUpFieldNumber = 7;
        public const int SetTimeUtcFieldNumber = 8;
        public const int WriteTimeProfilesFieldNumber = 9;
        public const int WriteDayChangingFieldNumber = 10;
        public const int WriteDstIntervalFieldNumber = 11;
        public const int WriteDfgCalendarFieldNumber = 12;
        public const int WriteAppFctConfigFieldNumber = 13;
        public const int WriteTapCalendarFieldNumber = 14;
        public const int WriteMasterDataFieldNumber = 15;
        public const int WriteAppConfigFieldNumber = 16;
        public const int InitAllStdListFieldNumber = 17;
        public const int UpdateFirmwareCommandFieldNumber = 18;
        public const int UpdateAttachedComponentFirmwareCommandFieldNumber = 19;
        public const int WriteDeviceDataFieldNumber = 20;
        public const int ResetFieldNumber = 21;
        public const int WriteViralCVnTransactionsFieldNumber = 22;
        public const int ReadPinTerminalInfoFieldNumber = 23;
        public const int AttachPinTerminalFieldNumber = 24;
        public const int UpdatePinTerminalFieldNumber = 25;
        public const int RemovePinTerminalFieldNumber = 26;
        public const int WriteTapLockerNamesFieldNumber = 28;
        public const int SessionStartFieldNumber = 29;
        public const int SessionEndFieldNumber = 30;
        public const int SessionReadIdentmediumLanbenexFieldNumber = 31;
        public const int SessionReadIdentmediumDataFieldNumber = 32;
        public const int SessionWriteIdentmediumMasterdataFieldNumber = 33;
        public const int GetExpertModeParametersFieldNumber = 34;
        public const int GetExpertModeTt35ParametersFieldNumber = 35;
        public const int UpdateExpertModeParametersFieldNumber = 36;
        public const int UpdateExpertModeTt35ParametersFieldNumber = 37;
        public const int OpenDoorFieldNumber = 38;

        private static readonly MessageParser<SyncRequest> _parser = new MessageParser<SyncRequest>(() => new SyncRequest());

        private UnknownFieldSet _unknownFields;
        private TapConnection connection_;
        private ulong requestId_;
        private string anlagennummer_ = "";
        private object command_;
        private CommandOneofCase commandCase_ = CommandOneofCase.None;

        public uint? Lanbenex
        {
            get
            {
                // check whether we got the neccessary configs
                if ((Connection?.ViaComserver?.HasLanbenex ?? false) == false) { return null; }

                return Connection.ViaComserver.Lanbenex;
            }
            set
            {
                if (value == null) { return; }

                Connection?.ViaComserver?.Lanbenex = value.Value;
            }
        }

        ICommReadEventsCommand ICommSyncRequest.ReadEvents => ReadEvents;

        ICommMarkEventsAsPickedUpCommand ICommSyncRequest.MarkEventsAsPickedUp => MarkEventsAsPickedUp;

        Enum ICommSyncRequest.CommandCase => CommandCase;

        /// <summary>
        /// Indicates if a identmedium session is required for the current command
        /// </summary>
        public bool NeedsSession
        {
            get
            {
                switch (CommandCase)
                {
                    case CommandOneofCase.SessionReadIdentmediumLanbenex:
                    case CommandOneofCase.SessionReadIdentmediumData:
                    case CommandOneofCase.SessionWriteIdentmediumMasterdata:
                        return true;
                    default: 
                        return false;
                }
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<SyncRequest> Parser => _parser;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageDescriptor Descriptor => TeltetixTapReflection.Descriptor.MessageTypes[1];

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        MessageDescriptor IMessage.Descriptor => Descriptor;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public SyncRequest()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public SyncRequest(SyncRequest other) : this()
        {
            connection_ = other.connection_ != null ? other.connection_.Clone() : null;
            requestId_ = other.requestId_;
            anlagennummer_ = other.anlagennummer_;
            switch (other.CommandCase)
            {
                case CommandOneofCase.TestComServer:
                    TestComServer = other.TestComServer.Clone();
                    break;
                case CommandOneofCase.ReadComponentInfo:
                    ReadComponentInfo = other.ReadComponentInfo.Clone();
                    break;
                case CommandOneofCase.ReadEvents:
                    ReadEvents = other.ReadEvents.Clone();
                    break;
                case CommandOneofCase.ValidateVirtualNetworkResponses:
                    ValidateVirtualNetworkResponses = other.ValidateVirtualNetworkResponses.Clone();
                    break;
                case CommandOneofCase.MarkEventsAsPickedUp:
                    MarkEventsAsPickedUp = other.MarkEventsAsPickedUp.Clone();
                    break;
                case CommandOneofCase.SetTimeUtc:
                    SetTimeUtc = other.SetTimeUtc.Clone();
                    break;
                case CommandOneofCase.WriteTimeProfiles:
                    WriteTimeProfiles = other.WriteTimeProfiles.Clone();
                    break;
                case CommandOneofCase.WriteDayChanging:
                    WriteDayChanging = other.WriteDayChanging.Clone();
                    break;
                case CommandOneofCase.WriteDstInterval:
                    WriteDstInterval = other.WriteDstInterval.Clone();
                    break;
                case CommandOneofCase.WriteDfgCalendar:
                    WriteDfgCalendar = other.WriteDfgCalendar.Clone();
                    break;
                case CommandOneofCase.WriteAppFctConfig:
                    WriteAppFctConfig = other.WriteAppFctConfig.Clone();
                    break;
                case CommandOneofCase.WriteTapCalendar:
                    WriteTapCalendar = other.WriteTapCalendar.Clone();
                    break;
                case CommandOneofCase.WriteMasterData:
                    WriteMasterData = other.WriteMasterData.Clone();
                    break;
                case CommandOneofCase.WriteAppConfig:
                    WriteAppConfig = other.WriteAppConfig.Clone();
                    break;
                case CommandOneofCase.InitAllStdList:
                    InitAllStdList = other.InitAllStdList.Clone();
                    break;
                case CommandOneofCase.UpdateFirmwareCommand:
                    UpdateFirmwareCommand = other.UpdateFirmwareCommand.Clone();
                    break;
                case CommandOneofCase.UpdateAttachedComponentFirmwareCommand:
                    UpdateAttachedComponentFirmwareCommand = other.UpdateAttachedComponentFirmwareCommand.Clone();
                    break;
                case CommandOneofCase.WriteDeviceData:
                    WriteDeviceData = other.WriteDeviceData.Clone();
                    break;
                case CommandOneofCase.Reset:
                    Reset = other.Reset.Clone();
                    break;
                case CommandOneofCase.WriteViralCVnTransactions:
                    WriteViralCVnTransactions = other.WriteViralCVnTransactions.Clone();
                    break;
                case CommandOneofCase.ReadPinTerminalInfo:
                    ReadPinTerminalInfo = other.ReadPinTerminalInfo.Clone();
                    break;
                case CommandOneofCase.AttachPinTerminal:
                    AttachPinTerminal = other.AttachPinTerminal.Clone();
                    break;
                case CommandOneofCase.UpdatePinTerminal:
                    UpdatePinTerminal = other.UpdatePinTerminal.Clone();
                    break;
                case CommandOneofCase.RemovePinTerminal:
                    RemovePinTerminal = other.RemovePinTerminal.Clone();
                    break;
                case CommandOneofCase.WriteTapLockerNames:
                    WriteTapLockerNames = other.WriteTapLockerNames.Clone();
                    break;
                case CommandOneofCase.SessionStart:
                    SessionStart = other.SessionStart.Clone();
                    break;
                case CommandOneofCase.SessionEnd:
                    SessionEnd = other.SessionEnd.Clone();
                    break;
                case CommandOneofCase.SessionReadIdentmediumLanbenex:
                    SessionReadIdentmediumLanbenex = other.SessionReadIdentmediumLanbenex.Clone();
                    break;
                case CommandOneofCase.SessionReadIdentmediumData:
                    SessionReadIdentmediumData = other.SessionReadIdentmediumData.Clone();
                    break;
                case CommandOneofCase.SessionWriteIdentmediumMasterdata:
                    SessionWriteIdentmediumMasterdata = other.SessionWriteIdentmediumMasterdata.Clone();
                    break;
                case CommandOneofCase.GetExpertModeParameters:
                    GetExpertModeParameters = other.GetExpertModeParameters.Clone();
                    break;
                case CommandOneofCase.GetExpertModeTt35Parameters:
                    GetExpertModeTt35Parameters = other.GetExpertModeTt35Parameters.Clone();
                    break;
                case CommandOneofCase.UpdateExpertModeParameters:
                    UpdateExpertModeParameters = other.UpdateExpertModeParameters.Clone();
                    break;
                case CommandOneofCase.UpdateExpertModeTt35Parameters:
                    UpdateExpertModeTt35Parameters = other.UpdateExpertModeTt35Parameters.Clone();
                    break;
                case CommandOneofCase.OpenDoor:
                    OpenDoor = other.OpenDoor.Clone();
                    break;
            }
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public SyncRequest Clone()
        {
            return new SyncRequest(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public TapConnection Connection
        {
            get { return connection_; }
            set { connection_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public ulong RequestId
        {
            get { return requestId_; }
            set { requestId_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string Anlagennummer
        {
            get { return anlagennummer_; }
            set { anlagennummer_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public TestComServerCommand TestComServer
        {
            get { return commandCase_ == CommandOneofCase.TestComServer ? (TestComServerCommand)command_ : null; }
            set
            {
                command_ = value;
                commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.TestComServer;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public ReadComponentInfoCommand ReadComponentInfo
        {
            get { return commandCase_ == CommandOneofCase.ReadComponentInfo ? (ReadComponentInfoCommand)command_ : null; }
            set
            {
                command_ = value;
                commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.ReadComponentInfo;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public ReadEventsCommand ReadEvents
        {
            get { return commandCase_ == CommandOneofCase.ReadEvents ? (ReadEventsCommand)command_ : null; }
            set
            {
                command_ = value;
                commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.ReadEvents;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public ValidateRVnTransactionsCommand ValidateVirtualNetworkResponses
        {
            get { return commandCase_ == CommandOneofCase.ValidateVirtualNetworkResponses ? (ValidateRVnTransactionsCommand)command_ : null; }
            set
            {
                command_ = value;
                commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.ValidateVirtualNetworkResponses;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public MarkEventsAsPickedUpCommand MarkEventsAsPickedUp
        {
            get { return commandCase_ == CommandOneofCase.MarkEventsAsPickedUp ? (MarkEventsAsPickedUpCommand)command_ : null; }
            set
            {
                command_ = value;
                commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.MarkEventsAsPickedUp;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public SetTimeUtcCommand SetTimeUtc
        {
            get { return commandCase_ == CommandOneofCase.SetTimeUtc ? (SetTimeUtcCommand)command_ : null; }
            set
            {
                command_ = value;
                commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.SetTimeUtc;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public WriteTimeProfilesCommand WriteTimeProfiles
        {
            get { return commandCase_ == CommandOneofCase.WriteTimeProfiles ? (WriteTimeProfilesCommand)command_ : null; }
            set
            {
                command_ = value;
                commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.WriteTimeProfiles;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public WriteDayChangingCommand WriteDayChanging
        {
            get { return commandCase_ == CommandOneofCase.WriteDayChanging ? (WriteDayChangingCommand)command_ : null; }
            set
            {
                command_ = value;
                commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.WriteDayChanging;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public WriteDstIntervalCommand WriteDstInterval
        {
            get { return commandCase_ == CommandOneofCase.WriteDstInterval ? (WriteDstIntervalCommand)command_ : null; }
            set
            {
                command_ = value;
                commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.WriteDstInterval;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public WriteDfgCalendarCommand WriteDfgCalendar
        {
            get { return commandCase_ == CommandOneofCase.WriteDfgCalendar ? (WriteDfgCalendarCommand)command_ : null; }
            set
            {
                command_ = value;
                commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.WriteDfgCalendar;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public WriteAppFunctionConfigCommand WriteAppFctConfig
        {
            get { return commandCase_ == CommandOneofCase.WriteAppFctConfig ? (WriteAppFunctionConfigCommand)command_ : null; }
            set
            {
                command_ = value;
                commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.WriteAppFctConfig;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public WriteTapCalendarCommand WriteTapCalendar
        {
            get { return commandCase_ == CommandOneofCase.WriteTapCalendar ? (WriteTapCalendarCommand)command_ : null; }
            set
            {
                command_ = value;
                commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.WriteTapCalendar;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public WriteMasterDataCommand WriteMasterData
        {
            get { return commandCase_ == CommandOneofCase.WriteMasterData ? (WriteMasterDataCommand)command_ : null; }
            set
            {
                command_ = value;
                commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.WriteMasterData;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public WriteAppConfigCommand WriteAppConfig
        {
            get { return commandCase_ == CommandOneofCase.WriteAppConfig ? (WriteAppConfigCommand)command_ : null; }
            set
            {
                command_ = value;
                commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.WriteAppConfig;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public InitAllStdListCommand InitAllStdList
        {
            get { return commandCase_ == CommandOneofCase.InitAllStdList ? (InitAllStdListCommand)command_ : null; }
            set
            {
                command_ = value;
                commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.InitAllStdList;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public UpdateFirmwareCommand UpdateFirmwareCommand
        {
            get { return commandCase_ == CommandOneofCase.UpdateFirmwareCommand ? (UpdateFirmwareCommand)command_ : null; }
            set
            {
                command_ = value;
                commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.UpdateFirmwareCommand;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public UpdateAttachedComponentFirmwareCommand UpdateAttachedComponentFirmwareCommand
        {
            get { return commandCase_ == CommandOneofCase.UpdateAttachedComponentFirmwareCommand ? (UpdateAttachedComponentFirmwareCommand)command_ : null; }
            set
            {
                command_ = value;
                commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.UpdateAttachedComponentFirmwareCommand;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public WriteDeviceDataCommand WriteDeviceData
        {
            get { return commandCase_ == CommandOneofCase.WriteDeviceData ? (WriteDeviceDataCommand)command_ : null; }
            set
            {
                command_ = value;
                commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.WriteDeviceData;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public ResetCommand Reset
        {
            get { return commandCase_ == CommandOneofCase.Reset ? (ResetCommand)command_ : null; }
            set
            {
                command_ = value;
                commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.Reset;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public WriteViralCVnTransactionsCommand WriteViralCVnTransactions
        {
            get { return commandCase_ == CommandOneofCase.WriteViralCVnTransactions ? (WriteViralCVnTransactionsCommand)command_ : null; }
            set
            {
                command_ = value;
                commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.WriteViralCVnTransactions;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public ReadPinTerminalInfoCommand ReadPinTerminalInfo
        {
            get { return commandCase_ == CommandOneofCase.ReadPinTerminalInfo ? (ReadPinTerminalInfoCommand)command_ : null; }
            set
            {
                command_ = value;
                commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.ReadPinTerminalInfo;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public AttachPinTerminalCommand AttachPinTerminal
        {
            get { return commandCase_ == CommandOneofCase.AttachPinTerminal ? (AttachPinTerminalCommand)command_ : null; }
            set
            {
                command_ = value;
                commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.AttachPinTerminal;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public UpdatePinTerminalCommand UpdatePinTerminal
        {
            get { return commandCase_ == CommandOneofCase.UpdatePinTerminal ? (UpdatePinTerminalCommand)command_ : null; }
            set
            {
                command_ = value;
                commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.UpdatePinTerminal;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RemovePinTerminalCommand RemovePinTerminal
        {
            get { return commandCase_ == CommandOneofCase.RemovePinTerminal ? (RemovePinTerminalCommand)command_ : null; }
            set
            {
                command_ = value;
                commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.RemovePinTerminal;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public WriteTapLockerNamesCommand WriteTapLockerNames
        {
            get { return commandCase_ == CommandOneofCase.WriteTapLockerNames ? (WriteTapLockerNamesCommand)command_ : null; }
            set
            {
                command_ = value;
                commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.WriteTapLockerNames;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public SessionStartCommand SessionStart
        {
            get { return commandCase_ == CommandOneofCase.SessionStart ? (SessionStartCommand)command_ : null; }
            set
            {
                command_ = value;
                commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.SessionStart;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public SessionEndCommand SessionEnd
        {
            get { return commandCase_ == CommandOneofCase.SessionEnd ? (SessionEndCommand)command_ : null; }
            set
            {
                command_ = value;
                commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.SessionEnd;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public SessionReadIdentmediumLanbenexCommand SessionReadIdentmediumLanbenex
        {
            get { return commandCase_ == CommandOneofCase.SessionReadIdentmediumLanbenex ? (SessionReadIdentmediumLanbenexCommand)command_ : null; }
            set
            {
                command_ = value;
                commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.SessionReadIdentmediumLanbenex;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public SessionReadIdentmediumDataCommand SessionReadIdentmediumData
        {
            get { return commandCase_ == CommandOneofCase.SessionReadIdentmediumData ? (SessionReadIdentmediumDataCommand)command_ : null; }
            set
            {
                command_ = value;
                commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.SessionReadIdentmediumData;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public SessionWriteIdentmediumMasterdataCommand SessionWriteIdentmediumMasterdata
        {
            get { return commandCase_ == CommandOneofCase.SessionWriteIdentmediumMasterdata ? (SessionWriteIdentmediumMasterdataCommand)command_ : null; }
            set
            {
                command_ = value;
                commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.SessionWriteIdentmediumMasterdata;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public GetExpertModeParametersCommand GetExpertModeParameters
        {
            get { return commandCase_ == CommandOneofCase.GetExpertModeParameters ? (GetExpertModeParametersCommand)command_ : null; }
            set
            {
                command_ = value;
                commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.GetExpertModeParameters;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public GetExpertModeTt35ParametersCommand GetExpertModeTt35Parameters
        {
            get { return commandCase_ == CommandOneofCase.GetExpertModeTt35Parameters ? (GetExpertModeTt35ParametersCommand)command_ : null; }
            set
            {
                command_ = value;
                commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.GetExpertModeTt35Parameters;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public UpdateExpertModeParametersCommand UpdateExpertModeParameters
        {
            get { return commandCase_ == CommandOneofCase.UpdateExpertModeParameters ? (UpdateExpertModeParametersCommand)command_ : null; }
            set
            {
                command_ = value;
                commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.UpdateExpertModeParameters;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public UpdateExpertModeTt35ParametersCommand UpdateExpertModeTt35Parameters
        {
            get { return commandCase_ == CommandOneofCase.UpdateExpertModeTt35Parameters ? (UpdateExpertModeTt35ParametersCommand)command_ : null; }
            set
            {
                command_ = value;
                commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.UpdateExpertModeTt35Parameters;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public OpenDoorCommand OpenDoor
        {
            get { return commandCase_ == CommandOneofCase.OpenDoor ? (OpenDoorCommand)command_ : null; }
            set
            {
                command_ = value;
                commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.OpenDoor;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public CommandOneofCase CommandCase => commandCase_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void ClearCommand()
        {
            commandCase_ = CommandOneofCase.None;
            command_ = null;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as SyncRequest);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(SyncRequest other)
        {
            if (ReferenceEquals(other, null)) { return false; }
            if (ReferenceEquals(other, this)) { return true; }
            if (!object.Equals(Connection, other.Connection)) { return false; }
            if (RequestId != other.RequestId) { return false; }
            if (Anlagennummer != other.Anlagennummer) { return false; }
            if (!object.Equals(TestComServer, other.TestComServer)) { return false; }
            if (!object.Equals(ReadComponentInfo, other.ReadComponentInfo)) { return false; }
            if (!object.Equals(ReadEvents, other.ReadEvents)) { return false; }
            if (!object.Equals(ValidateVirtualNetworkResponses, other.ValidateVirtualNetworkResponses)) { return false; }
            if (!object.Equals(MarkEventsAsPickedUp, other.MarkEventsAsPickedUp)) { return false; }
            if (!object.Equals(SetTimeUtc, other.SetTimeUtc)) { return false; }
            if (!object.Equals(WriteTimeProfiles, other.WriteTimeProfiles)) { return false; }
            if (!object.Equals(WriteDayChanging, other.WriteDayChanging)) { return false; }
            if (!object.Equals(WriteDstInterval, other.WriteDstInterval)) { return false; }
            if (!object.Equals(WriteDfgCalendar, other.WriteDfgCalendar)) { return false; }
            if (!object.Equals(WriteAppFctConfig, other.WriteAppFctConfig)) { return false; }
            if (!object.Equals(WriteTapCalendar, other.WriteTapCalendar)) { return false; }
            if (!object.Equals(WriteMasterData, other.WriteMasterData)) { return false; }
            if (!object.Equals(WriteAppConfig, other.WriteAppConfig)) { return false; }
            if (!object.Equals(InitAllStdList, other.InitAllStdList)) { return false; }
            if (!object.Equals(UpdateFirmwareCommand, other.UpdateFirmwareCommand)) { return false; }
            if (!object.Equals(UpdateAttachedComponentFirmwareCommand, other.UpdateAttachedComponentFirmwareCommand)) { return false; }
            if (!object.Equals(WriteDeviceData, other.WriteDeviceData)) { return false; }
            if (!object.Equals(Reset, other.Reset)) { return false; }
            if (!object.Equals(WriteViralCVnTransactions, other.WriteViralCVnTransactions)) { return false; }
            if (!object.Equals(ReadPinTerminalInfo, other.ReadPinTerminalInfo)) { return false; }
            if (!object.Equals(AttachPinTerminal, other.AttachPinTerminal)) { return false; }
            if (!object.Equals(UpdatePinTerminal, other.UpdatePinTerminal)) { return false; }
            if (!object.Equals(RemovePinTerminal, other.RemovePinTerminal)) { return false; }
            if (!object.Equals(WriteTapLockerNames, other.WriteTapLockerNames)) { return false; }
            if (!object.Equals(SessionStart, other.SessionStart)) { return false; }
            if (!object.Equals(SessionEnd, other.SessionEnd)) { return false; }
            if (!object.Equals(SessionReadIdentmediumLanbenex, other.SessionReadIdentmediumLanbenex)) { return false; }
            if (!object.Equals(SessionReadIdentmediumData, other.SessionReadIdentmediumData)) { return false; }
            if (!object.Equals(SessionWriteIdentmediumMasterdata, other.SessionWriteIdentmediumMasterdata)) { return false; }
            if (!object.Equals(GetExpertModeParameters, other.GetExpertModeParameters)) { return false; }
            if (!object.Equals(GetExpertModeTt35Parameters, other.GetExpertModeTt35Parameters)) { return false; }
            if (!object.Equals(UpdateExpertModeParameters, other.UpdateExpertModeParameters)) { return false; }
            if (!object.Equals(UpdateExpertModeTt35Parameters, other.UpdateExpertModeTt35Parameters)) { return false; }
            if (!object.Equals(OpenDoor, other.OpenDoor)) { return false; }
            if (CommandCase != other.CommandCase) { return false; }
            return object.Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (connection_ != null) { hash ^= Connection.GetHashCode(); }
            if (RequestId != 0UL) { hash ^= RequestId.GetHashCode(); }
            if (Anlagennummer.Length != 0) { hash ^= Anlagennummer.GetHashCode(); }
            if (commandCase_ == CommandOneofCase.TestComServer) { hash ^= TestComServer.GetHashCode(); }
            if (commandCase_ == CommandOneofCase.ReadComponentInfo) { hash ^= ReadComponentInfo.GetHashCode(); }
            if (commandCase_ == CommandOneofCase.ReadEvents) { hash ^= ReadEvents.GetHashCode(); }
            if (commandCase_ == CommandOneofCase.ValidateVirtualNetworkResponses) { hash ^= ValidateVirtualNetworkResponses.GetHashCode(); }
            if (commandCase_ == CommandOneofCase.MarkEventsAsPickedUp) { hash ^= MarkEventsAsPickedUp.GetHashCode(); }
            if (commandCase_ == CommandOneofCase.SetTimeUtc) { hash ^= SetTimeUtc.GetHashCode(); }
            if (commandCase_ == CommandOneofCase.WriteTimeProfiles) { hash ^= WriteTimeProfiles.GetHashCode(); }
            if (commandCase_ == CommandOneofCase.WriteDayChanging) { hash ^= WriteDayChanging.GetHashCode(); }
            if (commandCase_ == CommandOneofCase.WriteDstInterval) { hash ^= WriteDstInterval.GetHashCode(); }
            if (commandCase_ == CommandOneofCase.WriteDfgCalendar) { hash ^= WriteDfgCalendar.GetHashCode(); }
            if (commandCase_ == CommandOneofCase.WriteAppFctConfig) { hash ^= WriteAppFctConfig.GetHashCode(); }
            if (commandCase_ == CommandOneofCase.WriteTapCalendar) { hash ^= WriteTapCalendar.GetHashCode(); }
            if (commandCase_ == CommandOneofCase.WriteMasterData) { hash ^= WriteMasterData.GetHashCode(); }
            if (commandCase_ == CommandOneofCase.WriteAppConfig) { hash ^= WriteAppConfig.GetHashCode(); }
            if (commandCase_ == CommandOneofCase.InitAllStdList) { hash ^= InitAllStdList.GetHashCode(); }
            if (commandCase_ == CommandOneofCase.UpdateFirmwareCommand) { hash ^= UpdateFirmwareCommand.GetHashCode(); }
            if (commandCase_ == CommandOneofCase.UpdateAttachedComponentFirmwareCommand) { hash ^= UpdateAttachedComponentFirmwareCommand.GetHashCode(); }
            if (commandCase_ == CommandOneofCase.WriteDeviceData) { hash ^= WriteDeviceData.GetHashCode(); }
            if (commandCase_ == CommandOneofCase.Reset) { hash ^= Reset.GetHashCode(); }
            if (commandCase_ == CommandOneofCase.WriteViralCVnTransactions) { hash ^= WriteViralCVnTransactions.GetHashCode(); }
            if (commandCase_ == CommandOneofCase.ReadPinTerminalInfo) { hash ^= ReadPinTerminalInfo.GetHashCode(); }
            if (commandCase_ == CommandOneofCase.AttachPinTerminal) { hash ^= AttachPinTerminal.GetHashCode(); }
            if (commandCase_ == CommandOneofCase.UpdatePinTerminal) { hash ^= UpdatePinTerminal.GetHashCode(); }
            if (commandCase_ == CommandOneofCase.RemovePinTerminal) { hash ^= RemovePinTerminal.GetHashCode(); }
            if (commandCase_ == CommandOneofCase.WriteTapLockerNames) { hash ^= WriteTapLockerNames.GetHashCode(); }
            if (commandCase_ == CommandOneofCase.SessionStart) { hash ^= SessionStart.GetHashCode(); }
            if (commandCase_ == CommandOneofCase.SessionEnd) { hash ^= SessionEnd.GetHashCode(); }
            if (commandCase_ == CommandOneofCase.SessionReadIdentmediumLanbenex) { hash ^= SessionReadIdentmediumLanbenex.GetHashCode(); }
            if (commandCase_ == CommandOneofCase.SessionReadIdentmediumData) { hash ^= SessionReadIdentmediumData.GetHashCode(); }
            if (commandCase_ == CommandOneofCase.SessionWriteIdentmediumMasterdata) { hash ^= SessionWriteIdentmediumMasterdata.GetHashCode(); }
            if (commandCase_ == CommandOneofCase.GetExpertModeParameters) { hash ^= GetExpertModeParameters.GetHashCode(); }
            if (commandCase_ == CommandOneofCase.GetExpertModeTt35Parameters) { hash ^= GetExpertModeTt35Parameters.GetHashCode(); }
            if (commandCase_ == CommandOneofCase.UpdateExpertModeParameters) { hash ^= UpdateExpertModeParameters.GetHashCode(); }
            if (commandCase_ == CommandOneofCase.UpdateExpertModeTt35Parameters) { hash ^= UpdateExpertModeTt35Parameters.GetHashCode(); }
            if (commandCase_ == CommandOneofCase.OpenDoor) { hash ^= OpenDoor.GetHashCode(); }
            hash ^= (int)commandCase_;
            if (_unknownFields != null) { hash ^= _unknownFields.GetHashCode(); }
            return hash;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void WriteTo(CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            if (connection_ != null)
            {
                output.WriteRawTag(10);
                output.WriteMessage(Connection);
            }
            if (RequestId != 0UL)
            {
                output.WriteRawTag(16);
                output.WriteUInt64(RequestId);
            }
            if (Anlagennummer.Length != 0)
            {
                output.WriteRawTag(26);
                output.WriteString(Anlagennummer);
            }
            if (commandCase_ == CommandOneofCase.TestComServer)
            {
                output.WriteRawTag(34);
                output.WriteMessage(TestComServer);
            }
            if (commandCase_ == CommandOneofCase.ReadComponentInfo)
            {
                output.WriteRawTag(42);
                output.WriteMessage(ReadComponentInfo);
            }
            if (commandCase_ == CommandOneofCase.ReadEvents)
            {
                output.WriteRawTag(50);
                output.WriteMessage(ReadEvents);
            }
            if (commandCase_ == CommandOneofCase.MarkEventsAsPickedUp)
            {
                output.WriteRawTag(58);
                output.WriteMessage(MarkEventsAsPickedUp);
            }
            if (commandCase_ == CommandOneofCase.SetTimeUtc)
            {
                output.WriteRawTag(66);
                output.WriteMessage(SetTimeUtc);
            }
            if (commandCase_ == CommandOneofCase.WriteTimeProfiles)
            {
                output.WriteRawTag(74);
                output.WriteMessage(WriteTimeProfiles);
            }
            if (commandCase_ == CommandOneofCase.WriteDayChanging)
            {
                output.WriteRawTag(82);
                output.WriteMessage(WriteDayChanging);
            }
            if (commandCase_ == CommandOneofCase.WriteDstInterval)
            {
                output.WriteRawTag(90);
                output.WriteMessage(WriteDstInterval);
            }
            if (commandCase_ == CommandOneofCase.WriteDfgCalendar)
            {
                output.WriteRawTag(98);
                output.WriteMessage(WriteDfgCalendar);
            }
            if (commandCase_ == CommandOneofCase.WriteAppFctConfig)
            {
                output.WriteRawTag(106);
                output.WriteMessage(WriteAppFctConfig);
            }
            if (commandCase_ == CommandOneofCase.WriteTapCalendar)
            {
                output.WriteRawTag(114);
                output.WriteMessage(WriteTapCalendar);
            }
            if (commandCase_ == CommandOneofCase.WriteMasterData)
            {
                output.WriteRawTag(122);
                output.WriteMessage(WriteMasterData);
            }
            if (commandCase_ == CommandOneofCase.WriteAppConfig)
            {
                output.WriteRawTag(130, 1);
                output.WriteMessage(WriteAppConfig);
            }
            if (commandCase_ == CommandOneofCase.InitAllStdList)
            {
                output.WriteRawTag(138, 1);
                output.WriteMessage(InitAllStdList);
            }
            if (commandCase_ == CommandOneofCase.UpdateFirmwareCommand)
            {
                output.WriteRawTag(146, 1);
                output.WriteMessage(UpdateFirmwareCommand);
            }
            if (commandCase_ == CommandOneofCase.UpdateAttachedComponentFirmwareCommand)
            {
                output.WriteRawTag(154, 1);
                output.WriteMessage(UpdateAttachedComponentFirmwareCommand);
            }
            if (commandCase_ == CommandOneofCase.WriteDeviceData)
            {
                output.WriteRawTag(162, 1);
                output.WriteMessage(WriteDeviceData);
            }
            if (commandCase_ == CommandOneofCase.Reset)
            {
                output.WriteRawTag(170, 1);
                output.WriteMessage(Reset);
            }
            if (commandCase_ == CommandOneofCase.WriteViralCVnTransactions)
            {
                output.WriteRawTag(178, 1);
                output.WriteMessage(WriteViralCVnTransactions);
            }
            if (commandCase_ == CommandOneofCase.ReadPinTerminalInfo)
            {
                output.WriteRawTag(186, 1);
                output.WriteMessage(ReadPinTerminalInfo);
            }
            if (commandCase_ == CommandOneofCase.AttachPinTerminal)
            {
                output.WriteRawTag(194, 1);
                output.WriteMessage(AttachPinTerminal);
            }
            if (commandCase_ == CommandOneofCase.UpdatePinTerminal)
            {
                output.WriteRawTag(202, 1);
                output.WriteMessage(UpdatePinTerminal);
            }
            if (commandCase_ == CommandOneofCase.RemovePinTerminal)
            {
                output.WriteRawTag(210, 1);
                output.WriteMessage(RemovePinTerminal);
            }
            if (commandCase_ == CommandOneofCase.ValidateVirtualNetworkResponses)
            {
                output.WriteRawTag(218, 1);
                output.WriteMessage(ValidateVirtualNetworkResponses);
            }
            if (commandCase_ == CommandOneofCase.WriteTapLockerNames)
            {
                output.WriteRawTag(226, 1);
                output.WriteMessage(WriteTapLockerNames);
            }
            if (commandCase_ == CommandOneofCase.SessionStart)
            {
                output.WriteRawTag(234, 1);
                output.WriteMessage(SessionStart);
            }
            if (commandCase_ == CommandOneofCase.SessionEnd)
            {
                output.WriteRawTag(242, 1);
                output.WriteMessage(SessionEnd);
            }
            if (commandCase_ == CommandOneofCase.SessionReadIdentmediumLanbenex)
            {
                output.WriteRawTag(250, 1);
                output.WriteMessage(SessionReadIdentmediumLanbenex);
            }
            if (commandCase_ == CommandOneofCase.SessionReadIdentmediumData)
            {
                output.WriteRawTag(130, 2);
                output.WriteMessage(SessionReadIdentmediumData);
            }
            if (commandCase_ == CommandOneofCase.SessionWriteIdentmediumMasterdata)
            {
                output.WriteRawTag(138, 2);
                output.WriteMessage(SessionWriteIdentmediumMasterdata);
            }
            if (commandCase_ == CommandOneofCase.GetExpertModeParameters)
            {
                output.WriteRawTag(146, 2);
                output.WriteMessage(GetExpertModeParameters);
            }
            if (commandCase_ == CommandOneofCase.GetExpertModeTt35Parameters)
            {
                output.WriteRawTag(154, 2);
                output.WriteMessage(GetExpertModeTt35Parameters);
            }
            if (commandCase_ == CommandOneofCase.UpdateExpertModeParameters)
            {
                output.WriteRawTag(162, 2);
                output.WriteMessage(UpdateExpertModeParameters);
            }
            if (commandCase_ == CommandOneofCase.UpdateExpertModeTt35Parameters)
            {
                output.WriteRawTag(170, 2);
                output.WriteMessage(UpdateExpertModeTt35Parameters);
            }
            if (commandCase_ == CommandOneofCase.OpenDoor)
            {
                output.WriteRawTag(178, 2);
                output.WriteMessage(OpenDoor);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            if (connection_ != null) { size += 1 + CodedOutputStream.ComputeMessageSize(Connection); }
            if (RequestId != 0UL) { size += 1 + CodedOutputStream.ComputeUInt64Size(RequestId); }
            if (Anlagennummer.Length != 0) { size += 1 + CodedOutputStream.ComputeStringSize(Anlagennummer); }
            if (commandCase_ == CommandOneofCase.TestComServer) { size += 1 + CodedOutputStream.ComputeMessageSize(TestComServer); }
            if (commandCase_ == CommandOneofCase.ReadComponentInfo) { size += 1 + CodedOutputStream.ComputeMessageSize(ReadComponentInfo); }
            if (commandCase_ == CommandOneofCase.ReadEvents) { size += 1 + CodedOutputStream.ComputeMessageSize(ReadEvents); }
            if (commandCase_ == CommandOneofCase.ValidateVirtualNetworkResponses) { size += 2 + CodedOutputStream.ComputeMessageSize(ValidateVirtualNetworkResponses); }
            if (commandCase_ == CommandOneofCase.MarkEventsAsPickedUp) { size += 1 + CodedOutputStream.ComputeMessageSize(MarkEventsAsPickedUp); }
            if (commandCase_ == CommandOneofCase.SetTimeUtc) { size += 1 + CodedOutputStream.ComputeMessageSize(SetTimeUtc); }
            if (commandCase_ == CommandOneofCase.WriteTimeProfiles) { size += 1 + CodedOutputStream.ComputeMessageSize(WriteTimeProfiles); }
            if (commandCase_ == CommandOneofCase.WriteDayChanging) { size += 1 + CodedOutputStream.ComputeMessageSize(WriteDayChanging); }
            if (commandCase_ == CommandOneofCase.WriteDstInterval) { size += 1 + CodedOutputStream.ComputeMessageSize(WriteDstInterval); }
            if (commandCase_ == CommandOneofCase.WriteDfgCalendar) { size += 1 + CodedOutputStream.ComputeMessageSize(WriteDfgCalendar); }
            if (commandCase_ == CommandOneofCase.WriteAppFctConfig) { size += 1 + CodedOutputStream.ComputeMessageSize(WriteAppFctConfig); }
            if (commandCase_ == CommandOneofCase.WriteTapCalendar) { size += 1 + CodedOutputStream.ComputeMessageSize(WriteTapCalendar); }
            if (commandCase_ == CommandOneofCase.WriteMasterData) { size += 1 + CodedOutputStream.ComputeMessageSize(WriteMasterData); }
            if (commandCase_ == CommandOneofCase.WriteAppConfig) { size += 2 + CodedOutputStream.ComputeMessageSize(WriteAppConfig); }
            if (commandCase_ == CommandOneofCase.InitAllStdList) { size += 2 + CodedOutputStream.ComputeMessageSize(InitAllStdList); }
            if (commandCase_ == CommandOneofCase.UpdateFirmwareCommand) { size += 2 + CodedOutputStream.ComputeMessageSize(UpdateFirmwareCommand); }
            if (commandCase_ == CommandOneofCase.UpdateAttachedComponentFirmwareCommand) { size += 2 + CodedOutputStream.ComputeMessageSize(UpdateAttachedComponentFirmwareCommand); }
            if (commandCase_ == CommandOneofCase.WriteDeviceData) { size += 2 + CodedOutputStream.ComputeMessageSize(WriteDeviceData); }
            if (commandCase_ == CommandOneofCase.Reset) { size += 2 + CodedOutputStream.ComputeMessageSize(Reset); }
            if (commandCase_ == CommandOneofCase.WriteViralCVnTransactions) { size += 2 + CodedOutputStream.ComputeMessageSize(WriteViralCVnTransactions); }
            if (commandCase_ == CommandOneofCase.ReadPinTerminalInfo) { size += 2 + CodedOutputStream.ComputeMessageSize(ReadPinTerminalInfo); }
            if (commandCase_ == CommandOneofCase.AttachPinTerminal) { size += 2 + CodedOutputStream.ComputeMessageSize(AttachPinTerminal); }
            if (commandCase_ == CommandOneofCase.UpdatePinTerminal) { size += 2 + CodedOutputStream.ComputeMessageSize(UpdatePinTerminal); }
            if (commandCase_ == CommandOneofCase.RemovePinTerminal) { size += 2 + CodedOutputStream.ComputeMessageSize(RemovePinTerminal); }
            if (commandCase_ == CommandOneofCase.WriteTapLockerNames) { size += 2 + CodedOutputStream.ComputeMessageSize(WriteTapLockerNames); }
            if (commandCase_ == CommandOneofCase.SessionStart) { size += 2 + CodedOutputStream.ComputeMessageSize(SessionStart); }
            if (commandCase_ == CommandOneofCase.SessionEnd) { size += 2 + CodedOutputStream.ComputeMessageSize(SessionEnd); }
            if (commandCase_ == CommandOneofCase.SessionReadIdentmediumLanbenex) { size += 2 + CodedOutputStream.ComputeMessageSize(SessionReadIdentmediumLanbenex); }
            if (commandCase_ == CommandOneofCase.SessionReadIdentmediumData) { size += 2 + CodedOutputStream.ComputeMessageSize(SessionReadIdentmediumData); }
            if (commandCase_ == CommandOneofCase.SessionWriteIdentmediumMasterdata) { size += 2 + CodedOutputStream.ComputeMessageSize(SessionWriteIdentmediumMasterdata); }
            if (commandCase_ == CommandOneofCase.GetExpertModeParameters) { size += 2 + CodedOutputStream.ComputeMessageSize(GetExpertModeParameters); }
            if (commandCase_ == CommandOneofCase.GetExpertModeTt35Parameters) { size += 2 + CodedOutputStream.ComputeMessageSize(GetExpertModeTt35Parameters); }
            if (commandCase_ == CommandOneofCase.UpdateExpertModeParameters) { size += 2 + CodedOutputStream.ComputeMessageSize(UpdateExpertModeParameters); }
            if (commandCase_ == CommandOneofCase.UpdateExpertModeTt35Parameters) { size += 2 + CodedOutputStream.ComputeMessageSize(UpdateExpertModeTt35Parameters); }
            if (commandCase_ == CommandOneofCase.OpenDoor) { size += 2 + CodedOutputStream.ComputeMessageSize(OpenDoor); }
            if (_unknownFields != null) { size += _unknownFields.CalculateSize(); }
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(SyncRequest other)
        {
            if (other == null) { return; }
            if (other.connection_ != null)
            {
                if (connection_ == null) { Connection = new TapConnection(); }
                Connection.MergeFrom(other.Connection);
            }
            if (other.RequestId != 0UL) { RequestId = other.RequestId; }
            if (other.Anlagennummer.Length != 0) { Anlagennummer = other.Anlagennummer; }
            switch (other.CommandCase)
            {
                case CommandOneofCase.TestComServer:
                    if (TestComServer == null) { TestComServer = new TestComServerCommand(); }
                    TestComServer.MergeFrom(other.TestComServer);
                    break;
                case CommandOneofCase.ReadComponentInfo:
                    if (ReadComponentInfo == null) { ReadComponentInfo = new ReadComponentInfoCommand(); }
                    ReadComponentInfo.MergeFrom(other.ReadComponentInfo);
                    break;
                case CommandOneofCase.ReadEvents:
                    if (ReadEvents == null) { ReadEvents = new ReadEventsCommand(); }
                    ReadEvents.MergeFrom(other.ReadEvents);
                    break;
                case CommandOneofCase.ValidateVirtualNetworkResponses:
                    if (ValidateVirtualNetworkResponses == null) { ValidateVirtualNetworkResponses = new ValidateRVnTransactionsCommand(); }
                    ValidateVirtualNetworkResponses.MergeFrom(other.ValidateVirtualNetworkResponses);
                    break;
                case CommandOneofCase.MarkEventsAsPickedUp:
                    if (MarkEventsAsPickedUp == null) { MarkEventsAsPickedUp = new MarkEventsAsPickedUpCommand(); }
                    MarkEventsAsPickedUp.MergeFrom(other.MarkEventsAsPickedUp);
                    break;
                case CommandOneofCase.SetTimeUtc:
                    if (SetTimeUtc == null) { SetTimeUtc = new SetTimeUtcCommand(); }
                    SetTimeUtc.MergeFrom(other.SetTimeUtc);
                    break;
                case CommandOneofCase.WriteTimeProfiles:
                    if (WriteTimeProfiles == null) { WriteTimeProfiles = new WriteTimeProfilesCommand(); }
                    WriteTimeProfiles.MergeFrom(other.WriteTimeProfiles);
                    break;
                case CommandOneofCase.WriteDayChanging:
                    if (WriteDayChanging == null) { WriteDayChanging = new WriteDayChangingCommand(); }
                    WriteDayChanging.MergeFrom(other.WriteDayChanging);
                    break;
                case CommandOneofCase.WriteDstInterval:
                    if (WriteDstInterval == null) { WriteDstInterval = new WriteDstIntervalCommand(); }
                    WriteDstInterval.MergeFrom(other.WriteDstInterval);
                    break;
                case CommandOneofCase.WriteDfgCalendar:
                    if (WriteDfgCalendar == null) { WriteDfgCalendar = new WriteDfgCalendarCommand(); }
                    WriteDfgCalendar.MergeFrom(other.WriteDfgCalendar);
                    break;
                case CommandOneofCase.WriteAppFctConfig:
                    if (WriteAppFctConfig == null) { WriteAppFctConfig = new WriteAppFunctionConfigCommand(); }
                    WriteAppFctConfig.MergeFrom(other.WriteAppFctConfig);
                    break;
                case CommandOneofCase.WriteTapCalendar:
                    if (WriteTapCalendar == null) { WriteTapCalendar = new WriteTapCalendarCommand(); }
                    WriteTapCalendar.MergeFrom(other.WriteTapCalendar);
                    break;
                case CommandOneofCase.WriteMasterData:
                    if (WriteMasterData == null) { WriteMasterData = new WriteMasterDataCommand(); }
                    WriteMasterData.MergeFrom(other.WriteMasterData);
                    break;
                case CommandOneofCase.WriteAppConfig:
                    if (WriteAppConfig == null) { WriteAppConfig = new WriteAppConfigCommand(); }
                    WriteAppConfig.MergeFrom(other.WriteAppConfig);
                    break;
                case CommandOneofCase.InitAllStdList:
                    if (InitAllStdList == null) { InitAllStdList = new InitAllStdListCommand(); }
                    InitAllStdList.MergeFrom(other.InitAllStdList);
                    break;
                case CommandOneofCase.UpdateFirmwareCommand:
                    if (UpdateFirmwareCommand == null) { UpdateFirmwareCommand = new UpdateFirmwareCommand(); }
                    UpdateFirmwareCommand.MergeFrom(other.UpdateFirmwareCommand);
                    break;
                case CommandOneofCase.UpdateAttachedComponentFirmwareCommand:
                    if (UpdateAttachedComponentFirmwareCommand == null) { UpdateAttachedComponentFirmwareCommand = new UpdateAttachedComponentFirmwareCommand(); }
                    UpdateAttachedComponentFirmwareCommand.MergeFrom(other.UpdateAttachedComponentFirmwareCommand);
                    break;
                case CommandOneofCase.WriteDeviceData:
                    if (WriteDeviceData == null) { WriteDeviceData = new WriteDeviceDataCommand(); }
                    WriteDeviceData.MergeFrom(other.WriteDeviceData);
                    break;
                case CommandOneofCase.Reset:
                    if (Reset == null) { Reset = new ResetCommand(); }
                    Reset.MergeFrom(other.Reset);
                    break;
                case CommandOneofCase.WriteViralCVnTransactions:
                    if (WriteViralCVnTransactions == null) { WriteViralCVnTransactions = new WriteViralCVnTransactionsCommand(); }
                    WriteViralCVnTransactions.MergeFrom(other.WriteViralCVnTransactions);
                    break;
                case CommandOneofCase.ReadPinTerminalInfo:
                    if (ReadPinTerminalInfo == null) { ReadPinTerminalInfo = new ReadPinTerminalInfoCommand(); }
                    ReadPinTerminalInfo.MergeFrom(other.ReadPinTerminalInfo);
                    break;
                case CommandOneofCase.AttachPinTerminal:
                    if (AttachPinTerminal == null) { AttachPinTerminal = new AttachPinTerminalCommand(); }
                    AttachPinTerminal.MergeFrom(other.AttachPinTerminal);
                    break;
                case CommandOneofCase.UpdatePinTerminal:
                    if (UpdatePinTerminal == null) { UpdatePinTerminal = new UpdatePinTerminalCommand(); }
                    UpdatePinTerminal.MergeFrom(other.UpdatePinTerminal);
                    break;
                case CommandOneofCase.RemovePinTerminal:
                    if (RemovePinTerminal == null) { RemovePinTerminal = new RemovePinTerminalCommand(); }
                    RemovePinTerminal.MergeFrom(other.RemovePinTerminal);
                    break;
                case CommandOneofCase.WriteTapLockerNames:
                    if (WriteTapLockerNames == null) { WriteTapLockerNames = new WriteTapLockerNamesCommand(); }
                    WriteTapLockerNames.MergeFrom(other.WriteTapLockerNames);
                    break;
                case CommandOneofCase.SessionStart:
                    if (SessionStart == null) { SessionStart = new SessionStartCommand(); }
                    SessionStart.MergeFrom(other.SessionStart);
                    break;
                case CommandOneofCase.SessionEnd:
                    if (SessionEnd == null) { SessionEnd = new SessionEndCommand(); }
                    SessionEnd.MergeFrom(other.SessionEnd);
                    break;
                case CommandOneofCase.SessionReadIdentmediumLanbenex:
                    if (SessionReadIdentmediumLanbenex == null) { SessionReadIdentmediumLanbenex = new SessionReadIdentmediumLanbenexCommand(); }
                    SessionReadIdentmediumLanbenex.MergeFrom(other.SessionReadIdentmediumLanbenex);
                    break;
                case CommandOneofCase.SessionReadIdentmediumData:
                    if (SessionReadIdentmediumData == null) { SessionReadIdentmediumData = new SessionReadIdentmediumDataCommand(); }
                    SessionReadIdentmediumData.MergeFrom(other.SessionReadIdentmediumData);
                    break;
                case CommandOneofCase.SessionWriteIdentmediumMasterdata:
                    if (SessionWriteIdentmediumMasterdata == null) { SessionWriteIdentmediumMasterdata = new SessionWriteIdentmediumMasterdataCommand(); }
                    SessionWriteIdentmediumMasterdata.MergeFrom(other.SessionWriteIdentmediumMasterdata);
                    break;
                case CommandOneofCase.GetExpertModeParameters:
                    if (GetExpertModeParameters == null) { GetExpertModeParameters = new GetExpertModeParametersCommand(); }
                    GetExpertModeParameters.MergeFrom(other.GetExpertModeParameters);
                    break;
                case CommandOneofCase.GetExpertModeTt35Parameters:
                    if (GetExpertModeTt35Parameters == null) { GetExpertModeTt35Parameters = new GetExpertModeTt35ParametersCommand(); }
                    GetExpertModeTt35Parameters.MergeFrom(other.GetExpertModeTt35Parameters);
                    break;
                case CommandOneofCase.UpdateExpertModeParameters:
                    if (UpdateExpertModeParameters == null) { UpdateExpertModeParameters = new UpdateExpertModeParametersCommand(); }
                    UpdateExpertModeParameters.MergeFrom(other.UpdateExpertModeParameters);
                    break;
                case CommandOneofCase.UpdateExpertModeTt35Parameters:
                    if (UpdateExpertModeTt35Parameters == null) { UpdateExpertModeTt35Parameters = new UpdateExpertModeTt35ParametersCommand(); }
                    UpdateExpertModeTt35Parameters.MergeFrom(other.UpdateExpertModeTt35Parameters);
                    break;
                case CommandOneofCase.OpenDoor:
                    if (OpenDoor == null) { OpenDoor = new OpenDoorCommand(); }
                    OpenDoor.MergeFrom(other.OpenDoor);
                    break;
            }
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                if ((tag & 7) == 4)
                {
                    return;
                }
                switch (tag)
                {
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10:
                        {
                            if (connection_ == null) { Connection = new TapConnection(); }
                            input.ReadMessage(Connection);
                            break;
                        }
                    case 16:
                        {
                            RequestId = input.ReadUInt64();
                            break;
                        }
                    case 26:
                        {
                            Anlagennummer = input.ReadString();
                            break;
                        }
                    case 34:
                        {
                            TestComServerCommand subBuilder = new TestComServerCommand();
                            if (commandCase_ == CommandOneofCase.TestComServer) { subBuilder.MergeFrom(TestComServer); }
                            input.ReadMessage(subBuilder);
                            TestComServer = subBuilder;
                            break;
                        }
                    case 42:
                        {
                            ReadComponentInfoCommand subBuilder = new ReadComponentInfoCommand();
                            if (commandCase_ == CommandOneofCase.ReadComponentInfo) { subBuilder.MergeFrom(ReadComponentInfo); }
                            input.ReadMessage(subBuilder);
                            ReadComponentInfo = subBuilder;
                            break;
                        }
                    case 50:
                        {
                            ReadEventsCommand subBuilder = new ReadEventsCommand();
                            if (commandCase_ == CommandOneofCase.ReadEvents) { subBuilder.MergeFrom(ReadEvents); }
                            input.ReadMessage(subBuilder);
                            ReadEvents = subBuilder;
                            break;
                        }
                    case 58:
                        {
                            MarkEventsAsPickedUpCommand subBuilder = new MarkEventsAsPickedUpCommand();
                            if (commandCase_ == CommandOneofCase.MarkEventsAsPickedUp) { subBuilder.MergeFrom(MarkEventsAsPickedUp); }
                            input.ReadMessage(subBuilder);
                            MarkEventsAsPickedUp = subBuilder;
                            break;
                        }
                    case 66:
                        {
                            SetTimeUtcCommand subBuilder = new SetTimeUtcCommand();
                            if (commandCase_ == CommandOneofCase.SetTimeUtc) { subBuilder.MergeFrom(SetTimeUtc); }
                            input.ReadMessage(subBuilder);
                            SetTimeUtc = subBuilder;
                            break;
                        }
                    case 74:
                        {
                            WriteTimeProfilesCommand subBuilder = new WriteTimeProfilesCommand();
                            if (commandCase_ == CommandOneofCase.WriteTimeProfiles) { subBuilder.MergeFrom(WriteTimeProfiles); }
                            input.ReadMessage(subBuilder);
                            WriteTimeProfiles = subBuilder;
                            break;
                        }
                    case 82:
                        {
                            WriteDayChangingCommand subBuilder = new WriteDayChangingCommand();
                            if (commandCase_ == CommandOneofCase.WriteDayChanging) { subBuilder.MergeFrom(WriteDayChanging); }
                            input.ReadMessage(subBuilder);
                            WriteDayChanging = subBuilder;
                            break;
                        }
                    case 90:
                        {
                            WriteDstIntervalCommand subBuilder = new WriteDstIntervalCommand();
                            if (commandCase_ == CommandOneofCase.WriteDstInterval) { subBuilder.MergeFrom(WriteDstInterval); }
                            input.ReadMessage(subBuilder);
                            WriteDstInterval = subBuilder;
                            break;
                        }
                    case 98:
                        {
                            WriteDfgCalendarCommand subBuilder = new WriteDfgCalendarCommand();
                            if (commandCase_ == CommandOneofCase.WriteDfgCalendar) { subBuilder.MergeFrom(WriteDfgCalendar); }
                            input.ReadMessage(subBuilder);
                            WriteDfgCalendar = subBuilder;
                            break;
                        }
                    case 106:
                        {
                            WriteAppFunctionConfigCommand subBuilder = new WriteAppFunctionConfigCommand();
                            if (commandCase_ == CommandOneofCase.WriteAppFctConfig) { subBuilder.MergeFrom(WriteAppFctConfig); }
                            input.ReadMessage(subBuilder);
                            WriteAppFctConfig = subBuilder;
                            break;
                        }
                    case 114:
                        {
                            WriteTapCalendarCommand subBuilder = new WriteTapCalendarCommand();
                            if (commandCase_ == CommandOneofCase.WriteTapCalendar) { subBuilder.MergeFrom(WriteTapCalendar); }
                            input.ReadMessage(subBuilder);
                            WriteTapCalendar = subBuilder;
                            break;
                        }
                    case 122:
                        {
                            WriteMasterDataCommand subBuilder = new WriteMasterDataCommand();
                            if (commandCase_ == CommandOneofCase.WriteMasterData) { subBuilder.MergeFrom(WriteMasterData); }
                            input.ReadMessage(subBuilder);
                            WriteMasterData = subBuilder;
                            break;
                        }
                    case 130:
                        {
                            WriteAppConfigCommand subBuilder = new WriteAppConfigCommand();
                            if (commandCase_ == CommandOneofCase.WriteAppConfig) { subBuilder.MergeFrom(WriteAppConfig); }
                            input.ReadMessage(subBuilder);
                            WriteAppConfig = subBuilder;
                            break;
                        }
                    case 138:
                        {
                            InitAllStdListCommand subBuilder = new InitAllStdListCommand();
                            if (commandCase_ == CommandOneofCase.InitAllStdList) { subBuilder.MergeFrom(InitAllStdList); }
                            input.ReadMessage(subBuilder);
                            InitAllStdList = subBuilder;
                            break;
                        }
                    case 146:
                        {
                            UpdateFirmwareCommand subBuilder = new UpdateFirmwareCommand();
                            if (commandCase_ == CommandOneofCase.UpdateFirmwareCommand) { subBuilder.MergeFrom(UpdateFirmwareCommand); }
                            input.ReadMessage(subBuilder);
                            UpdateFirmwareCommand = subBuilder;
                            break;
                        }
                    case 154:
                        {
                            UpdateAttachedComponentFirmwareCommand subBuilder = new UpdateAttachedComponentFirmwareCommand();
                            if (commandCase_ == CommandOneofCase.UpdateAttachedComponentFirmwareCommand) { subBuilder.MergeFrom(UpdateAttachedComponentFirmwareCommand); }
                            input.ReadMessage(subBuilder);
                            UpdateAttachedComponentFirmwareCommand = subBuilder;
                            break;
                        }
                    case 162:
                        {
                            WriteDeviceDataCommand subBuilder = new WriteDeviceDataCommand();
                            if (commandCase_ == CommandOneofCase.WriteDeviceData) { subBuilder.MergeFrom(WriteDeviceData); }
                            input.ReadMessage(subBuilder);
                            WriteDeviceData = subBuilder;
                            break;
                        }
                    case 170:
                        {
                            ResetCommand subBuilder = new ResetCommand();
                            if (commandCase_ == CommandOneofCase.Reset) { subBuilder.MergeFrom(Reset); }
                            input.ReadMessage(subBuilder);
                            Reset = subBuilder;
                            break;
                        }
                    case 178:
                        {
                            WriteViralCVnTransactionsCommand subBuilder = new WriteViralCVnTransactionsCommand();
                            if (commandCase_ == CommandOneofCase.WriteViralCVnTransactions) { subBuilder.MergeFrom(WriteViralCVnTransactions); }
                            input.ReadMessage(subBuilder);
                            WriteViralCVnTransactions = subBuilder;
                            break;
                        }
                    case 186:
                        {
                            ReadPinTerminalInfoCommand subBuilder = new ReadPinTerminalInfoCommand();
                            if (commandCase_ == CommandOneofCase.ReadPinTerminalInfo) { subBuilder.MergeFrom(ReadPinTerminalInfo); }
                            input.ReadMessage(subBuilder);
                            ReadPinTerminalInfo = subBuilder;
                            break;
                        }
                    case 194:
                        {
                            AttachPinTerminalCommand subBuilder = new AttachPinTerminalCommand();
                            if (commandCase_ == CommandOneofCase.AttachPinTerminal) { subBuilder.MergeFrom(AttachPinTerminal); }
                            input.ReadMessage(subBuilder);
                            AttachPinTerminal = subBuilder;
                            break;
                        }
                    case 202:
                        {
                            UpdatePinTerminalCommand subBuilder = new UpdatePinTerminalCommand();
                            if (commandCase_ == CommandOneofCase.UpdatePinTerminal) { subBuilder.MergeFrom(UpdatePinTerminal); }
                            input.ReadMessage(subBuilder);
                            UpdatePinTerminal = subBuilder;
                            break;
                        }
                    case 210:
                        {
                            RemovePinTerminalCommand subBuilder = new RemovePinTerminalCommand();
                            if (commandCase_ == CommandOneofCase.RemovePinTerminal) { subBuilder.MergeFrom(RemovePinTerminal); }
                            input.ReadMessage(subBuilder);
                            RemovePinTerminal = subBuilder;
                            break;
                        }
                    case 218:
                        {
                            ValidateRVnTransactionsCommand subBuilder = new ValidateRVnTransactionsCommand();
                            if (commandCase_ == CommandOneofCase.ValidateVirtualNetworkResponses) { subBuilder.MergeFrom(ValidateVirtualNetworkResponses); }
                            input.ReadMessage(subBuilder);
                            ValidateVirtualNetworkResponses = subBuilder;
                            break;
                        }
                    case 226:
                        {
                            WriteTapLockerNamesCommand subBuilder = new WriteTapLockerNamesCommand();
                            if (commandCase_ == CommandOneofCase.WriteTapLockerNames) { subBuilder.MergeFrom(WriteTapLockerNames); }
                            input.ReadMessage(subBuilder);
                            WriteTapLockerNames = subBuilder;
                            break;
                        }
                    case 234:
                        {
                            SessionStartCommand subBuilder = new SessionStartCommand();
                            if (commandCase_ == CommandOneofCase.SessionStart) { subBuilder.MergeFrom(SessionStart); }
                            input.ReadMessage(subBuilder);
                            SessionStart = subBuilder;
                            break;
                        }
                    case 242:
                        {
                            SessionEndCommand subBuilder = new SessionEndCommand();
                            if (commandCase_ == CommandOneofCase.SessionEnd) { subBuilder.MergeFrom(SessionEnd); }
                            input.ReadMessage(subBuilder);
                            SessionEnd = subBuilder;
                            break;
                        }
                    case 250:
                        {
                            SessionReadIdentmediumLanbenexCommand subBuilder = new SessionReadIdentmediumLanbenexCommand();
                            if (commandCase_ == CommandOneofCase.SessionReadIdentmediumLanbenex) { subBuilder.MergeFrom(SessionReadIdentmediumLanbenex); }
                            input.ReadMessage(subBuilder);
                            SessionReadIdentmediumLanbenex = subBuilder;
                            break;
                        }
                    case 258:
                        {
                            SessionReadIdentmediumDataCommand subBuilder = new SessionReadIdentmediumDataCommand();
                            if (commandCase_ == CommandOneofCase.SessionReadIdentmediumData) { subBuilder.MergeFrom(SessionReadIdentmediumData); }
                            input.ReadMessage(subBuilder);
                            SessionReadIdentmediumData = subBuilder;
                            break;
                        }
                    case 266:
                        {
                            SessionWriteIdentmediumMasterdataCommand subBuilder = new SessionWriteIdentmediumMasterdataCommand();
                            if (commandCase_ == CommandOneofCase.SessionWriteIdentmediumMasterdata) { subBuilder.MergeFrom(SessionWriteIdentmediumMasterdata); }
                            input.ReadMessage(subBuilder);
                            SessionWriteIdentmediumMasterdata = subBuilder;
                            break;
                        }
                    case 274:
                        {
                            GetExpertModeParametersCommand subBuilder = new GetExpertModeParametersCommand();
                            if (commandCase_ == CommandOneofCase.GetExpertModeParameters) { subBuilder.MergeFrom(GetExpertModeParameters); }
                            input.ReadMessage(subBuilder);
                            GetExpertModeParameters = subBuilder;
                            break;
                        }
                    case 282:
                        {
                            GetExpertModeTt35ParametersCommand subBuilder = new GetExpertModeTt35ParametersCommand();
                            if (commandCase_ == CommandOneofCase.GetExpertModeTt35Parameters) { subBuilder.MergeFrom(GetExpertModeTt35Parameters); }
                            input.ReadMessage(subBuilder);
                            GetExpertModeTt35Parameters = subBuilder;
                            break;
                        }
                    case 290:
                        {
                            UpdateExpertModeParametersCommand subBuilder = new UpdateExpertModeParametersCommand();
                            if (commandCase_ == CommandOneofCase.UpdateExpertModeParameters) { subBuilder.MergeFrom(UpdateExpertModeParameters); }
                            input.ReadMessage(subBuilder);
                            UpdateExpertModeParameters = subBuilder;
                            break;
                        }
                    case 298:
                        {
                            UpdateExpertModeTt35ParametersCommand subBuilder = new UpdateExpertModeTt35ParametersCommand();
                            if (commandCase_ == CommandOneofCase.UpdateExpertModeTt35Parameters) { subBuilder.MergeFrom(UpdateExpertModeTt35Parameters); }
                            input.ReadMessage(subBuilder);
                            UpdateExpertModeTt35Parameters = subBuilder;
                            break;
                        }
                    case 306:
                        {
                            OpenDoorCommand subBuilder = new OpenDoorCommand();
                            if (commandCase_ == CommandOneofCase.OpenDoor) { subBuilder.MergeFrom(OpenDoor); }
                            input.ReadMessage(subBuilder);
                            OpenDoor = subBuilder;
                            break;
                        }
                }
            }
        }

        public enum CommandOneofCase
        {
            None = 0,
            TestComServer = 4,
            ReadComponentInfo = 5,
            ReadEvents = 6,
            ValidateVirtualNetworkResponses = 27,
            MarkEventsAsPickedUp = 7,
            SetTimeUtc = 8,
            WriteTimeProfiles = 9,
            WriteDayChanging = 10,
            WriteDstInterval = 11,
            WriteDfgCalendar = 12,
            WriteAppFctConfig = 13,
            WriteTapCalendar = 14,
            WriteMasterData = 15,
            WriteAppConfig = 16,
            InitAllStdList = 17,
            UpdateFirmwareCommand = 18,
            UpdateAttachedComponentFirmwareCommand = 19,
            WriteDeviceData = 20,
            Reset = 21,
            WriteViralCVnTransactions = 22,
            ReadPinTerminalInfo = 23,
            AttachPinTerminal = 24,
            UpdatePinTerminal = 25,
            RemovePinTerminal = 26,
            WriteTapLockerNames = 28,
            SessionStart = 29,
            SessionEnd = 30,
            SessionReadIdentmediumLanbenex = 31,
            SessionReadIdentmediumData = 32,
            SessionWriteIdentmediumMasterdata = 33,
            GetExpertModeParameters = 34,
            GetExpertModeTt35Parameters = 35,
            UpdateExpertModeParameters = 36,
            UpdateExpertModeTt35Parameters = 37,
            OpenDoor = 38,
        }
    }
}
