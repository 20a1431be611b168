/*
 * Holds one synchronous request as a protobuf message made of an optional connection, a request id
 * and at most one of 32 command sub-messages. All commands share one oneof slot (command_ plus
 * commandCase_), so setting any command replaces the previous one, and reading a command that is
 * not active yields null. The copy constructor, MergeFrom, Equals, GetHashCode, CalculateSize and
 * the buffer write and parse paths all branch on commandCase_. They must agree with each other and
 * with the field numbers and wire tags used here. Writing runs WriteTo → InternalWriteTo and
 * reading runs MergeFrom(CodedInputStream) → InternalMergeFrom, with unrecognized tags kept in
 * _unknownFields and written back out. The class also serves as an ICommSyncRequest and adds a
 * Lanbenex shortcut into the connection's ViaComserver container.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace blueControlAPI.WhComm.Zkz {
  /// <summary>
  /// The debugger shows an instance by its ToString text, which is the JSON diagnostic form built
  /// by ToString below; nq drops the surrounding quotes so the text reads as plain JSON.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class SyncRequest : ICommSyncRequest, pb::IMessage<SyncRequest>, pb::IBufferMessage {
    /// <summary>
    /// One parser instance is shared by the whole type, and its factory hands out a fresh empty
    /// SyncRequest for every parse. InternalMergeFrom then fills that instance, so each parse
    /// starts from an empty message and not from a previously parsed one.
    /// </summary>
    private static readonly pb::MessageParser<SyncRequest> _parser = new pb::MessageParser<SyncRequest>(() => new SyncRequest());
    /// <summary>
    /// Keeps every field whose tag matched none of the known cases in InternalMergeFrom, and stays
    /// null until such a field arrives. The copy constructor, both MergeFrom methods, Equals,
    /// GetHashCode, CalculateSize and InternalWriteTo all carry it along, so a parse-then-write
    /// round trip emits those bytes again after the known fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// Static entry point for parsing, for example Parser.ParseFrom(bytes) to get a new message
    /// from encoded data; it returns the shared _parser above.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<SyncRequest> Parser { get { return _parser; } }

    /// <summary>
    /// Looks up this message's schema by position as entry 4 of the MessageTypes list in the file
    /// descriptor held by TeltetixZkzReflection. The lookup depends only on that index, so the
    /// descriptor returned is whatever message sits at position 4 in that list.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::blueControlAPI.WhComm.Zkz.TeltetixZkzReflection.Descriptor.MessageTypes[4]; }
    }

    /// <summary>
    /// Satisfies IMessage.Descriptor by forwarding to the static property, so code that holds the
    /// message only as an IMessage gets the same schema object.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Starts empty, with Connection null, RequestId 0, CommandCase None and no unknown fields. A
    /// fresh instance therefore serializes to zero bytes, since every field is skipped while at its
    /// default.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SyncRequest() {
    }

    /// <summary>
    /// Deep copy behind Clone. Chaining to this() first leaves every field at its default, so
    /// afterwards only what other actually holds is copied in.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SyncRequest(SyncRequest other) : this() {
      // The connection sub-message is cloned and not shared, so edits to the copy's Connection do
      // not show up in other. An absent connection stays null.
      connection_ = other.connection_ != null ? other.connection_.Clone() : null;
      requestId_ = other.requestId_;
      // Only the active command is copied. Assigning through the property setter also sets
      // commandCase_, so the copy ends up in the same case as other. When other.CommandCase is
      // None no branch runs and the copy's oneof stays empty.
      switch (other.CommandCase) {
        case CommandOneofCase.TestComServer:
          TestComServer = other.TestComServer.Clone();
          break;
        case CommandOneofCase.Identify:
          Identify = other.Identify.Clone();
          break;
        case CommandOneofCase.ReadEvents:
          ReadEvents = other.ReadEvents.Clone();
          break;
        case CommandOneofCase.MarkEventsAsPickedUp:
          MarkEventsAsPickedUp = other.MarkEventsAsPickedUp.Clone();
          break;
        case CommandOneofCase.SetTimeUtc:
          SetTimeUtc = other.SetTimeUtc.Clone();
          break;
        case CommandOneofCase.WriteAppFunctionConfig:
          WriteAppFunctionConfig = other.WriteAppFunctionConfig.Clone();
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
        case CommandOneofCase.WriteEventConfig:
          WriteEventConfig = other.WriteEventConfig.Clone();
          break;
        case CommandOneofCase.WriteDoorParameter:
          WriteDoorParameter = other.WriteDoorParameter.Clone();
          break;
        case CommandOneofCase.WriteMasterData:
          WriteMasterData = other.WriteMasterData.Clone();
          break;
        case CommandOneofCase.ReadDoorParameter:
          ReadDoorParameter = other.ReadDoorParameter.Clone();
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
        case CommandOneofCase.ActivateServiceMode:
          ActivateServiceMode = other.ActivateServiceMode.Clone();
          break;
        case CommandOneofCase.EnsureComponentIsOnSystem:
          EnsureComponentIsOnSystem = other.EnsureComponentIsOnSystem.Clone();
          break;
        case CommandOneofCase.OpenDoor:
          OpenDoor = other.OpenDoor.Clone();
          break;
        case CommandOneofCase.ReadBackupData:
          ReadBackupData = other.ReadBackupData.Clone();
          break;
        case CommandOneofCase.WriteBackupData:
          WriteBackupData = other.WriteBackupData.Clone();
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
        case CommandOneofCase.GetExpertModeParameters:
          GetExpertModeParameters = other.GetExpertModeParameters.Clone();
          break;
        case CommandOneofCase.GetExpertModeOnlineleserParameters:
          GetExpertModeOnlineleserParameters = other.GetExpertModeOnlineleserParameters.Clone();
          break;
        case CommandOneofCase.GetExpertModeTt35Parameters:
          GetExpertModeTt35Parameters = other.GetExpertModeTt35Parameters.Clone();
          break;
        case CommandOneofCase.UpdateExpertModeParameters:
          UpdateExpertModeParameters = other.UpdateExpertModeParameters.Clone();
          break;
        case CommandOneofCase.UpdateExpertModeOnlineleserParameters:
          UpdateExpertModeOnlineleserParameters = other.UpdateExpertModeOnlineleserParameters.Clone();
          break;
        case CommandOneofCase.UpdateExpertModeTt35Parameters:
          UpdateExpertModeTt35Parameters = other.UpdateExpertModeTt35Parameters.Clone();
          break;
      }

      // Unknown fields are cloned as well, so the copy writes back the same unrecognized bytes as
      // the original and compares equal to it.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SyncRequest Clone() {
      // Returns a deep copy via the copy constructor. The result is equal to this by Equals, but
      // changing the copy's known fields or sub-messages does not affect this instance.
      return new SyncRequest(this);
    }

    /// <summary>Field number for the "connection" field.</summary>
    public const int ConnectionFieldNumber = 1;

    /// <summary>Field number for the "request_id" field.</summary>
    public const int RequestIdFieldNumber = 2;

    /// <summary>Field number for the "test_com_server" field.</summary>
    public const int TestComServerFieldNumber = 3;

    /// <summary>Field number for the "identify" field.</summary>
    public const int IdentifyFieldNumber = 4;

    /// <summary>Field number for the "read_events" field.</summary>
    public const int ReadEventsFieldNumber = 5;

    /// <summary>Field number for the "mark_events_as_picked_up" field.</summary>
    public const int MarkEventsAsPickedUpFieldNumber = 6;

    /// <summary>Field number for the "set_time_utc" field.</summary>
    public const int SetTimeUtcFieldNumber = 7;

    /// <summary>Field number for the "write_app_function_config" field.</summary>
    public const int WriteAppFunctionConfigFieldNumber = 34;

    /// <summary>Field number for the "write_time_profiles" field.</summary>
    public const int WriteTimeProfilesFieldNumber = 8;

    /// <summary>Field number for the "write_day_changing" field.</summary>
    public const int WriteDayChangingFieldNumber = 9;

    /// <summary>Field number for the "write_dst_interval" field.</summary>
    public const int WriteDstIntervalFieldNumber = 10;

    /// <summary>Field number for the "write_dfg_calendar" field.</summary>
    public const int WriteDfgCalendarFieldNumber = 11;

    /// <summary>Field number for the "write_event_config" field.</summary>
    public const int WriteEventConfigFieldNumber = 12;

    /// <summary>Field number for the "write_door_parameter" field.</summary>
    public const int WriteDoorParameterFieldNumber = 13;

    /// <summary>Field number for the "write_master_data" field.</summary>
    public const int WriteMasterDataFieldNumber = 14;

    /// <summary>Field number for the "read_door_parameter" field.</summary>
    public const int ReadDoorParameterFieldNumber = 15;

    /// <summary>Field number for the "init_all_std_list" field.</summary>
    public const int InitAllStdListFieldNumber = 16;

    /// <summary>Field number for the "update_firmware_command" field.</summary>
    public const int UpdateFirmwareCommandFieldNumber = 17;

    /// <summary>Field number for the "update_attached_component_firmware_command" field.</summary>
    public const int UpdateAttachedComponentFirmwareCommandFieldNumber = 18;

    /// <summary>Field number for the "activate_service_mode" field.</summary>
    public const int ActivateServiceModeFieldNumber = 19;

    /// <summary>Field number for the "ensure_component_is_on_system" field.</summary>
    public const int EnsureComponentIsOnSystemFieldNumber = 20;

    /// <summary>Field number for the "open_door" field.</summary>
    public const int OpenDoorFieldNumber = 21;

    /// <summary>Field number for the "read_backup_data" field.</summary>
    public const int ReadBackupDataFieldNumber = 22;

    /// <summary>Field number for the "write_backup_data" field.</summary>
    public const int WriteBackupDataFieldNumber = 23;

    /// <summary>Field number for the "read_pin_terminal_info" field.</summary>
    public const int ReadPinTerminalInfoFieldNumber = 24;

    /// <summary>Field number for the "attach_pin_terminal" field.</summary>
    public const int AttachPinTerminalFieldNumber = 25;

    /// <summary>Field number for the "update_pin_terminal" field.</summary>
    public const int UpdatePinTerminalFieldNumber = 26;

    /// <summary>Field number for the "remove_pin_terminal" field.</summary>
    public const int RemovePinTerminalFieldNumber = 27;

    /// <summary>Field number for the "get_expert_mode_parameters" field.</summary>
    public const int GetExpertModeParametersFieldNumber = 28;

    /// <summary>Field number for the "get_expert_mode_onlineleser_parameters" field.</summary>
    public const int GetExpertModeOnlineleserParametersFieldNumber = 29;

    /// <summary>Field number for the "get_expert_mode_tt35_parameters" field.</summary>
    public const int GetExpertModeTt35ParametersFieldNumber = 30;

    /// <summary>Field number for the "update_expert_mode_parameters" field.</summary>
    public const int UpdateExpertModeParametersFieldNumber = 31;

    /// <summary>Field number for the "update_expert_mode_onlineleser_parameters" field.</summary>
    public const int UpdateExpertModeOnlineleserParametersFieldNumber = 32;

    /// <summary>Field number for the "update_expert_mode_tt35_parameters" field.</summary>
    public const int UpdateExpertModeTt35ParametersFieldNumber = 33;

    /// <value>
    /// Convenience accessor that sets/gets the LANBENEX value inside the connection's Via Comserver connection container.
    /// </value>
    public uint? Lanbenex {
      // This returns null when Connection or ViaComserver is absent, or when the LANBENEX presence
      // flag is unset. A set value of 0 is still reported as 0, not null.
      get { return Connection?.ViaComserver?.HasLanbenex == true ? Connection.ViaComserver.Lanbenex : null; }
      set {
        // Assigning null is a no-op and does not clear an existing LANBENEX.
        if (!value.HasValue) return;
        // When Connection or its ViaComserver is null the value is discarded without error and no
        // container is created, so Connection.ViaComserver must exist before the assignment for it
        // to take effect. The pattern match binds the container to a local, so the chain is read
        // only once.
        if (Connection?.ViaComserver is { } viaComserver) viaComserver.Lanbenex = value.Value;
      }
    }

    /// <inheritdoc />
    ICommReadEventsCommand ICommSyncRequest.ReadEvents => ReadEvents;
    /// <inheritdoc />
    ICommMarkEventsAsPickedUpCommand? ICommSyncRequest.MarkEventsAsPickedUp => MarkEventsAsPickedUp;

    /// <inheritdoc />
    System.Enum ICommSyncRequest.CommandCase => CommandCase;

    /// <summary>
    /// Fixed at false for every SyncRequest, whatever command it carries; nothing in this class
    /// changes it.
    /// </summary>
    public bool NeedsSession => false;


    /// <summary>Container for the oneof fields.</summary>
    private object? command_;

    /// <summary>Enum of possible cases for the "command" oneof.</summary>
    public enum CommandOneofCase {
      /// <summary>
      /// None (0) marks an empty oneof. CommandCase reports it on a fresh instance, after
      /// ClearCommand, and after a null assignment to any command property.
      /// </summary>
      None = 0,
      /// <summary>
      /// Each case's value equals the field number of the command it selects; for example
      /// TestComServer = 3 matches TestComServerFieldNumber. GetHashCode mixes this number in
      /// directly.
      /// </summary>
      TestComServer = 3,
      Identify = 4,
      ReadEvents = 5,
      MarkEventsAsPickedUp = 6,
      SetTimeUtc = 7,
      /// <summary>
      /// Declared in this position but numbered 34, so declaration order here is not field-number
      /// order. InternalWriteTo goes by number and emits field 34 after field 33, while
      /// CalculateSize keeps this declaration order, which is harmless for a sum.
      /// </summary>
      WriteAppFunctionConfig = 34,
      WriteTimeProfiles = 8,
      WriteDayChanging = 9,
      WriteDstInterval = 10,
      WriteDfgCalendar = 11,
      WriteEventConfig = 12,
      WriteDoorParameter = 13,
      WriteMasterData = 14,
      ReadDoorParameter = 15,
      InitAllStdList = 16,
      UpdateFirmwareCommand = 17,
      UpdateAttachedComponentFirmwareCommand = 18,
      ActivateServiceMode = 19,
      EnsureComponentIsOnSystem = 20,
      OpenDoor = 21,
      ReadBackupData = 22,
      WriteBackupData = 23,
      ReadPinTerminalInfo = 24,
      AttachPinTerminal = 25,
      UpdatePinTerminal = 26,
      RemovePinTerminal = 27,
      GetExpertModeParameters = 28,
      GetExpertModeOnlineleserParameters = 29,
      GetExpertModeTt35Parameters = 30,
      UpdateExpertModeParameters = 31,
      UpdateExpertModeOnlineleserParameters = 32,
      UpdateExpertModeTt35Parameters = 33,
    }
    /// <summary>
    /// Pairs with command_ and says which command property may read the stored object. The setters
    /// keep the two in step: command_ is non-null exactly when this is not None, and its runtime
    /// type is the one this case names, so the casts in the getters hold.
    /// </summary>
    private CommandOneofCase commandCase_ = CommandOneofCase.None;

    /// <summary>
    /// Null means the connection field is absent. InternalWriteTo, CalculateSize and GetHashCode
    /// then skip it, while MergeFrom and parsing create one on demand before merging into it.
    /// </summary>
    private global::blueControlAPI.WhComm.Connection.ZkzConnection connection_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Connection.ZkzConnection Connection {
      get { return connection_; }
      set {
        connection_ = value;
      }
    }

    /// <summary>
    /// Scalar with no separate presence flag: 0 counts as unset. A request id of 0 is therefore
    /// never written, adds nothing to the hash, and cannot overwrite another id during MergeFrom.
    /// </summary>
    private ulong requestId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ulong RequestId {
      get { return requestId_; }
      set {
        requestId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Zkz.TestComServerCommand TestComServer {
      // Returns the shared command_ only while the case is TestComServer. For any other case,
      // including None, it yields null instead of attempting a cast, which is what lets Equals and
      // MergeFrom probe every command property in turn. TestComServer is field 3, tag 26 = (3 <<
      // 3) | 2.
      get { return commandCase_ == CommandOneofCase.TestComServer ? (global::blueControlAPI.WhComm.Zkz.TestComServerCommand) command_ : null; }
      set {
        // Assigning any command overwrites the single shared slot. Setting TestComServer while
        // OpenDoor is active drops the OpenDoor command, and OpenDoor then reads null.
        command_ = value;
        // A null assignment clears the whole oneof and not just this member. With OpenDoor active,
        // TestComServer = null still sets the case to None and command_ to null.
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.TestComServer;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Zkz.IdentifyCommand Identify {
      // Identify is field 4, written and parsed under tag 34 = (4 << 3) | 2; like every command
      // getter it is null unless its own case is active.
      get { return commandCase_ == CommandOneofCase.Identify ? (global::blueControlAPI.WhComm.Zkz.IdentifyCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.Identify;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Zkz.ReadEventsCommand ReadEvents {
      // ReadEvents is field 5 (tag 42). The ICommSyncRequest.ReadEvents view returns this same
      // value, so that view is null whenever another command or no command is set.
      get { return commandCase_ == CommandOneofCase.ReadEvents ? (global::blueControlAPI.WhComm.Zkz.ReadEventsCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.ReadEvents;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Zkz.MarkEventsAsPickedUpCommand MarkEventsAsPickedUp {
      // MarkEventsAsPickedUp is field 6 (tag 50). The interface exposes it as a nullable
      // ICommMarkEventsAsPickedUpCommand, which receives null unless this case is active.
      get { return commandCase_ == CommandOneofCase.MarkEventsAsPickedUp ? (global::blueControlAPI.WhComm.Zkz.MarkEventsAsPickedUpCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.MarkEventsAsPickedUp;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Zkz.SetTimeUtcCommand SetTimeUtc {
      // SetTimeUtc is field 7, tag 58 = (7 << 3) | 2, a single tag byte on the wire.
      get { return commandCase_ == CommandOneofCase.SetTimeUtc ? (global::blueControlAPI.WhComm.Zkz.SetTimeUtcCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.SetTimeUtc;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Zkz.WriteAppFunctionConfigCommand WriteAppFunctionConfig {
      // WriteAppFunctionConfig is field 34, the highest number in the oneof. Its tag 274 takes two
      // bytes (146, 2) and it is written last, although its property sits here among the
      // low-numbered commands.
      get { return commandCase_ == CommandOneofCase.WriteAppFunctionConfig ? (global::blueControlAPI.WhComm.Zkz.WriteAppFunctionConfigCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.WriteAppFunctionConfig;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Zkz.WriteTimeProfilesCommand WriteTimeProfiles {
      // WriteTimeProfiles is field 8, tag 66 = (8 << 3) | 2; on the wire it follows SetTimeUtc
      // directly.
      get { return commandCase_ == CommandOneofCase.WriteTimeProfiles ? (global::blueControlAPI.WhComm.Zkz.WriteTimeProfilesCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.WriteTimeProfiles;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Zkz.WriteDayChangingCommand WriteDayChanging {
      // WriteDayChanging is field 9, tag 74 = (9 << 3) | 2.
      get { return commandCase_ == CommandOneofCase.WriteDayChanging ? (global::blueControlAPI.WhComm.Zkz.WriteDayChangingCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.WriteDayChanging;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Zkz.WriteDstIntervalCommand WriteDstInterval {
      // WriteDstInterval is field 10, tag 82 = (10 << 3) | 2.
      get { return commandCase_ == CommandOneofCase.WriteDstInterval ? (global::blueControlAPI.WhComm.Zkz.WriteDstIntervalCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.WriteDstInterval;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Zkz.WriteDfgCalendarCommand WriteDfgCalendar {
      // WriteDfgCalendar is field 11, tag 90 = (11 << 3) | 2.
      get { return commandCase_ == CommandOneofCase.WriteDfgCalendar ? (global::blueControlAPI.WhComm.Zkz.WriteDfgCalendarCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.WriteDfgCalendar;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Zkz.WriteEventConfigCommand WriteEventConfig {
      // WriteEventConfig is field 12, tag 98 = (12 << 3) | 2.
      get { return commandCase_ == CommandOneofCase.WriteEventConfig ? (global::blueControlAPI.WhComm.Zkz.WriteEventConfigCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.WriteEventConfig;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Zkz.WriteDoorParameterCommand WriteDoorParameter {
      // WriteDoorParameter is field 13, tag 106 = (13 << 3) | 2.
      get { return commandCase_ == CommandOneofCase.WriteDoorParameter ? (global::blueControlAPI.WhComm.Zkz.WriteDoorParameterCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.WriteDoorParameter;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Zkz.WriteMasterDataCommand WriteMasterData {
      // WriteMasterData is field 14, tag 114 = (14 << 3) | 2.
      get { return commandCase_ == CommandOneofCase.WriteMasterData ? (global::blueControlAPI.WhComm.Zkz.WriteMasterDataCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.WriteMasterData;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Zkz.ReadDoorParameterCommand ReadDoorParameter {
      // ReadDoorParameter is field 15, tag 122, the highest command tag that still fits in one
      // byte, hence the 1 in its CalculateSize entry.
      get { return commandCase_ == CommandOneofCase.ReadDoorParameter ? (global::blueControlAPI.WhComm.Zkz.ReadDoorParameterCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.ReadDoorParameter;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Zkz.InitAllStdListCommand InitAllStdList {
      // InitAllStdList is field 16. Its tag 130 exceeds 127, so from this command on each tag
      // costs two bytes on the wire.
      get { return commandCase_ == CommandOneofCase.InitAllStdList ? (global::blueControlAPI.WhComm.Zkz.InitAllStdListCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.InitAllStdList;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Zkz.UpdateFirmwareCommand UpdateFirmwareCommand {
      // UpdateFirmwareCommand is field 17, tag 138 = (17 << 3) | 2, written as the bytes 138, 1.
      get { return commandCase_ == CommandOneofCase.UpdateFirmwareCommand ? (global::blueControlAPI.WhComm.Zkz.UpdateFirmwareCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.UpdateFirmwareCommand;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Zkz.UpdateAttachedComponentFirmwareCommand UpdateAttachedComponentFirmwareCommand {
      // UpdateAttachedComponentFirmwareCommand is field 18, tag 146 = (18 << 3) | 2, written as
      // 146, 1.
      get { return commandCase_ == CommandOneofCase.UpdateAttachedComponentFirmwareCommand ? (global::blueControlAPI.WhComm.Zkz.UpdateAttachedComponentFirmwareCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.UpdateAttachedComponentFirmwareCommand;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Zkz.ActivateServiceModeCommand ActivateServiceMode {
      // ActivateServiceMode is field 19, tag 154 = (19 << 3) | 2, written as 154, 1.
      get { return commandCase_ == CommandOneofCase.ActivateServiceMode ? (global::blueControlAPI.WhComm.Zkz.ActivateServiceModeCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.ActivateServiceMode;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Zkz.EnsureComponentIsOnSystemCommand EnsureComponentIsOnSystem {
      // EnsureComponentIsOnSystem is field 20, tag 162 = (20 << 3) | 2, written as 162, 1.
      get { return commandCase_ == CommandOneofCase.EnsureComponentIsOnSystem ? (global::blueControlAPI.WhComm.Zkz.EnsureComponentIsOnSystemCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.EnsureComponentIsOnSystem;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Zkz.OpenDoorCommand OpenDoor {
      // OpenDoor is field 21, tag 170 = (21 << 3) | 2; when active, GetHashCode mixes the case
      // number 21 into the hash.
      get { return commandCase_ == CommandOneofCase.OpenDoor ? (global::blueControlAPI.WhComm.Zkz.OpenDoorCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.OpenDoor;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Zkz.ReadBackupDataCommand ReadBackupData {
      // ReadBackupData is field 22, tag 178 = (22 << 3) | 2.
      get { return commandCase_ == CommandOneofCase.ReadBackupData ? (global::blueControlAPI.WhComm.Zkz.ReadBackupDataCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.ReadBackupData;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Zkz.WriteBackupDataCommand WriteBackupData {
      // WriteBackupData is field 23, tag 186 = (23 << 3) | 2.
      get { return commandCase_ == CommandOneofCase.WriteBackupData ? (global::blueControlAPI.WhComm.Zkz.WriteBackupDataCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.WriteBackupData;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Zkz.ReadPinTerminalInfoCommand ReadPinTerminalInfo {
      // ReadPinTerminalInfo is field 24, tag 194 = (24 << 3) | 2.
      get { return commandCase_ == CommandOneofCase.ReadPinTerminalInfo ? (global::blueControlAPI.WhComm.Zkz.ReadPinTerminalInfoCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.ReadPinTerminalInfo;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Zkz.AttachPinTerminalCommand AttachPinTerminal {
      // AttachPinTerminal is field 25, tag 202 = (25 << 3) | 2.
      get { return commandCase_ == CommandOneofCase.AttachPinTerminal ? (global::blueControlAPI.WhComm.Zkz.AttachPinTerminalCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.AttachPinTerminal;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Zkz.UpdatePinTerminalCommand UpdatePinTerminal {
      // UpdatePinTerminal is field 26, tag 210 = (26 << 3) | 2.
      get { return commandCase_ == CommandOneofCase.UpdatePinTerminal ? (global::blueControlAPI.WhComm.Zkz.UpdatePinTerminalCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.UpdatePinTerminal;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Zkz.RemovePinTerminalCommand RemovePinTerminal {
      // RemovePinTerminal is field 27, tag 218 = (27 << 3) | 2.
      get { return commandCase_ == CommandOneofCase.RemovePinTerminal ? (global::blueControlAPI.WhComm.Zkz.RemovePinTerminalCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.RemovePinTerminal;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Zkz.GetExpertModeParametersCommand GetExpertModeParameters {
      // GetExpertModeParameters is field 28, tag 226 = (28 << 3) | 2.
      get { return commandCase_ == CommandOneofCase.GetExpertModeParameters ? (global::blueControlAPI.WhComm.Zkz.GetExpertModeParametersCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.GetExpertModeParameters;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Zkz.GetExpertModeOnlineleserParametersCommand GetExpertModeOnlineleserParameters {
      // GetExpertModeOnlineleserParameters is field 29, tag 234 = (29 << 3) | 2.
      get { return commandCase_ == CommandOneofCase.GetExpertModeOnlineleserParameters ? (global::blueControlAPI.WhComm.Zkz.GetExpertModeOnlineleserParametersCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.GetExpertModeOnlineleserParameters;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Zkz.GetExpertModeTt35ParametersCommand GetExpertModeTt35Parameters {
      // GetExpertModeTt35Parameters is field 30, tag 242 = (30 << 3) | 2.
      get { return commandCase_ == CommandOneofCase.GetExpertModeTt35Parameters ? (global::blueControlAPI.WhComm.Zkz.GetExpertModeTt35ParametersCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.GetExpertModeTt35Parameters;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Zkz.UpdateExpertModeParametersCommand UpdateExpertModeParameters {
      // UpdateExpertModeParameters is field 31, tag 250, the last tag here whose first encoded
      // byte equals the tag value itself (bytes 250, 1).
      get { return commandCase_ == CommandOneofCase.UpdateExpertModeParameters ? (global::blueControlAPI.WhComm.Zkz.UpdateExpertModeParametersCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.UpdateExpertModeParameters;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Zkz.UpdateExpertModeOnlineleserParametersCommand UpdateExpertModeOnlineleserParameters {
      // UpdateExpertModeOnlineleserParameters is field 32, tag 258 = (32 << 3) | 2. It is written
      // as 130, 2, so the first byte no longer equals the tag value.
      get { return commandCase_ == CommandOneofCase.UpdateExpertModeOnlineleserParameters ? (global::blueControlAPI.WhComm.Zkz.UpdateExpertModeOnlineleserParametersCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.UpdateExpertModeOnlineleserParameters;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Zkz.UpdateExpertModeTt35ParametersCommand UpdateExpertModeTt35Parameters {
      // UpdateExpertModeTt35Parameters is field 33, tag 266 = (33 << 3) | 2, written as 138, 2.
      get { return commandCase_ == CommandOneofCase.UpdateExpertModeTt35Parameters ? (global::blueControlAPI.WhComm.Zkz.UpdateExpertModeTt35ParametersCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.UpdateExpertModeTt35Parameters;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CommandOneofCase CommandCase {
      // Tells which single command property currently returns non-null. Switching on this value is
      // cheaper than testing each property for null.
      get { return commandCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearCommand() {
      // Resets only the oneof, so Connection, RequestId and unknown fields stay as they are;
      // afterwards every command property reads null.
      commandCase_ = CommandOneofCase.None;
      command_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // A null argument or one that is not a SyncRequest becomes null through the as-cast and so
      // compares unequal.
      return Equals(other as SyncRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(SyncRequest other) {
      // Null is never equal, and the same reference short-circuits to true before any field is
      // compared.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and otherwise defers to the sub-message's own
      // Equals, so connections are compared by content and not by reference.
      if (!object.Equals(Connection, other.Connection)) return false;
      if (RequestId != other.RequestId) return false;
      // Inactive command properties read null on both sides, so these checks in effect compare
      // only the active commands. With Identify in this and OpenDoor in other, the Identify check
      // already fails, because one side has a value and the other null.
      if (!object.Equals(TestComServer, other.TestComServer)) return false;
      if (!object.Equals(Identify, other.Identify)) return false;
      if (!object.Equals(ReadEvents, other.ReadEvents)) return false;
      if (!object.Equals(MarkEventsAsPickedUp, other.MarkEventsAsPickedUp)) return false;
      if (!object.Equals(SetTimeUtc, other.SetTimeUtc)) return false;
      if (!object.Equals(WriteAppFunctionConfig, other.WriteAppFunctionConfig)) return false;
      if (!object.Equals(WriteTimeProfiles, other.WriteTimeProfiles)) return false;
      if (!object.Equals(WriteDayChanging, other.WriteDayChanging)) return false;
      if (!object.Equals(WriteDstInterval, other.WriteDstInterval)) return false;
      if (!object.Equals(WriteDfgCalendar, other.WriteDfgCalendar)) return false;
      if (!object.Equals(WriteEventConfig, other.WriteEventConfig)) return false;
      if (!object.Equals(WriteDoorParameter, other.WriteDoorParameter)) return false;
      if (!object.Equals(WriteMasterData, other.WriteMasterData)) return false;
      if (!object.Equals(ReadDoorParameter, other.ReadDoorParameter)) return false;
      if (!object.Equals(InitAllStdList, other.InitAllStdList)) return false;
      if (!object.Equals(UpdateFirmwareCommand, other.UpdateFirmwareCommand)) return false;
      if (!object.Equals(UpdateAttachedComponentFirmwareCommand, other.UpdateAttachedComponentFirmwareCommand)) return false;
      if (!object.Equals(ActivateServiceMode, other.ActivateServiceMode)) return false;
      if (!object.Equals(EnsureComponentIsOnSystem, other.EnsureComponentIsOnSystem)) return false;
      if (!object.Equals(OpenDoor, other.OpenDoor)) return false;
      if (!object.Equals(ReadBackupData, other.ReadBackupData)) return false;
      if (!object.Equals(WriteBackupData, other.WriteBackupData)) return false;
      if (!object.Equals(ReadPinTerminalInfo, other.ReadPinTerminalInfo)) return false;
      if (!object.Equals(AttachPinTerminal, other.AttachPinTerminal)) return false;
      if (!object.Equals(UpdatePinTerminal, other.UpdatePinTerminal)) return false;
      if (!object.Equals(RemovePinTerminal, other.RemovePinTerminal)) return false;
      if (!object.Equals(GetExpertModeParameters, other.GetExpertModeParameters)) return false;
      if (!object.Equals(GetExpertModeOnlineleserParameters, other.GetExpertModeOnlineleserParameters)) return false;
      if (!object.Equals(GetExpertModeTt35Parameters, other.GetExpertModeTt35Parameters)) return false;
      if (!object.Equals(UpdateExpertModeParameters, other.UpdateExpertModeParameters)) return false;
      if (!object.Equals(UpdateExpertModeOnlineleserParameters, other.UpdateExpertModeOnlineleserParameters)) return false;
      if (!object.Equals(UpdateExpertModeTt35Parameters, other.UpdateExpertModeTt35Parameters)) return false;
      // The case values are compared too, so a message holding a command is never equal to one
      // with an empty oneof.
      if (CommandCase != other.CommandCase) return false;
      // Unknown fields take part, so two messages whose known fields match can still differ by
      // fields this type cannot interpret.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each present piece. A field at its default adds nothing, which
      // mirrors what InternalWriteTo skips, and as long as sub-messages hash consistently with
      // their Equals, equal messages get equal hashes.
      int hash = 1;
      if (connection_ != null) hash ^= Connection.GetHashCode();
      // RequestId 0 is skipped here as it is on the wire, so a message with id 0 hashes like one
      // that never had an id set.
      if (RequestId != 0UL) hash ^= RequestId.GetHashCode();
      // At most one of these lines applies, because commandCase_ holds a single value. The getter
      // it calls is then non-null, since the setters only set a case together with a non-null
      // command.
      if (commandCase_ == CommandOneofCase.TestComServer) hash ^= TestComServer.GetHashCode();
      if (commandCase_ == CommandOneofCase.Identify) hash ^= Identify.GetHashCode();
      if (commandCase_ == CommandOneofCase.ReadEvents) hash ^= ReadEvents.GetHashCode();
      if (commandCase_ == CommandOneofCase.MarkEventsAsPickedUp) hash ^= MarkEventsAsPickedUp.GetHashCode();
      if (commandCase_ == CommandOneofCase.SetTimeUtc) hash ^= SetTimeUtc.GetHashCode();
      if (commandCase_ == CommandOneofCase.WriteAppFunctionConfig) hash ^= WriteAppFunctionConfig.GetHashCode();
      if (commandCase_ == CommandOneofCase.WriteTimeProfiles) hash ^= WriteTimeProfiles.GetHashCode();
      if (commandCase_ == CommandOneofCase.WriteDayChanging) hash ^= WriteDayChanging.GetHashCode();
      if (commandCase_ == CommandOneofCase.WriteDstInterval) hash ^= WriteDstInterval.GetHashCode();
      if (commandCase_ == CommandOneofCase.WriteDfgCalendar) hash ^= WriteDfgCalendar.GetHashCode();
      if (commandCase_ == CommandOneofCase.WriteEventConfig) hash ^= WriteEventConfig.GetHashCode();
      if (commandCase_ == CommandOneofCase.WriteDoorParameter) hash ^= WriteDoorParameter.GetHashCode();
      if (commandCase_ == CommandOneofCase.WriteMasterData) hash ^= WriteMasterData.GetHashCode();
      if (commandCase_ == CommandOneofCase.ReadDoorParameter) hash ^= ReadDoorParameter.GetHashCode();
      if (commandCase_ == CommandOneofCase.InitAllStdList) hash ^= InitAllStdList.GetHashCode();
      if (commandCase_ == CommandOneofCase.UpdateFirmwareCommand) hash ^= UpdateFirmwareCommand.GetHashCode();
      if (commandCase_ == CommandOneofCase.UpdateAttachedComponentFirmwareCommand) hash ^= UpdateAttachedComponentFirmwareCommand.GetHashCode();
      if (commandCase_ == CommandOneofCase.ActivateServiceMode) hash ^= ActivateServiceMode.GetHashCode();
      if (commandCase_ == CommandOneofCase.EnsureComponentIsOnSystem) hash ^= EnsureComponentIsOnSystem.GetHashCode();
      if (commandCase_ == CommandOneofCase.OpenDoor) hash ^= OpenDoor.GetHashCode();
      if (commandCase_ == CommandOneofCase.ReadBackupData) hash ^= ReadBackupData.GetHashCode();
      if (commandCase_ == CommandOneofCase.WriteBackupData) hash ^= WriteBackupData.GetHashCode();
      if (commandCase_ == CommandOneofCase.ReadPinTerminalInfo) hash ^= ReadPinTerminalInfo.GetHashCode();
      if (commandCase_ == CommandOneofCase.AttachPinTerminal) hash ^= AttachPinTerminal.GetHashCode();
      if (commandCase_ == CommandOneofCase.UpdatePinTerminal) hash ^= UpdatePinTerminal.GetHashCode();
      if (commandCase_ == CommandOneofCase.RemovePinTerminal) hash ^= RemovePinTerminal.GetHashCode();
      if (commandCase_ == CommandOneofCase.GetExpertModeParameters) hash ^= GetExpertModeParameters.GetHashCode();
      if (commandCase_ == CommandOneofCase.GetExpertModeOnlineleserParameters) hash ^= GetExpertModeOnlineleserParameters.GetHashCode();
      if (commandCase_ == CommandOneofCase.GetExpertModeTt35Parameters) hash ^= GetExpertModeTt35Parameters.GetHashCode();
      if (commandCase_ == CommandOneofCase.UpdateExpertModeParameters) hash ^= UpdateExpertModeParameters.GetHashCode();
      if (commandCase_ == CommandOneofCase.UpdateExpertModeOnlineleserParameters) hash ^= UpdateExpertModeOnlineleserParameters.GetHashCode();
      if (commandCase_ == CommandOneofCase.UpdateExpertModeTt35Parameters) hash ^= UpdateExpertModeTt35Parameters.GetHashCode();
      // The case number itself is mixed in, for example 21 for OpenDoor, and None adds 0.
      hash ^= (int) commandCase_;
      // Unknown fields count only once some exist; a message without any leaves the hash unchanged
      // at this step.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Produces JSON-style diagnostic text of the message, which the debugger display on this
      // class also uses; it is meant for logs and inspection.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands off to the stream, which calls back into IBufferMessage.InternalWriteTo below; the
      // encoding logic itself lives there.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each field is written as its raw tag followed by its value. A tag is (field number << 3) |
      // wire type, so 10 = (1 << 3) | 2, wire type 2 meaning a length-prefixed nested message. The
      // field is skipped when Connection is null.
      if (connection_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Connection);
      }
      // Tag 16 = (2 << 3) | 0, a varint. A RequestId of 300, for example, becomes the bytes 16,
      // 172, 2: 300 & 0x7F = 44 plus the continuation bit gives 172, then 300 >> 7 = 2.
      if (RequestId != 0UL) {
        output.WriteRawTag(16);
        output.WriteUInt64(RequestId);
      }
      // Commands follow in field-number order. Only the branch matching commandCase_ runs, so at
      // most one command reaches the output.
      if (commandCase_ == CommandOneofCase.TestComServer) {
        output.WriteRawTag(26);
        output.WriteMessage(TestComServer);
      }
      if (commandCase_ == CommandOneofCase.Identify) {
        output.WriteRawTag(34);
        output.WriteMessage(Identify);
      }
      if (commandCase_ == CommandOneofCase.ReadEvents) {
        output.WriteRawTag(42);
        output.WriteMessage(ReadEvents);
      }
      if (commandCase_ == CommandOneofCase.MarkEventsAsPickedUp) {
        output.WriteRawTag(50);
        output.WriteMessage(MarkEventsAsPickedUp);
      }
      if (commandCase_ == CommandOneofCase.SetTimeUtc) {
        output.WriteRawTag(58);
        output.WriteMessage(SetTimeUtc);
      }
      // Field 8 comes right after field 7 here, even though the enum declares
      // WriteAppFunctionConfig between them.
      if (commandCase_ == CommandOneofCase.WriteTimeProfiles) {
        output.WriteRawTag(66);
        output.WriteMessage(WriteTimeProfiles);
      }
      if (commandCase_ == CommandOneofCase.WriteDayChanging) {
        output.WriteRawTag(74);
        output.WriteMessage(WriteDayChanging);
      }
      if (commandCase_ == CommandOneofCase.WriteDstInterval) {
        output.WriteRawTag(82);
        output.WriteMessage(WriteDstInterval);
      }
      if (commandCase_ == CommandOneofCase.WriteDfgCalendar) {
        output.WriteRawTag(90);
        output.WriteMessage(WriteDfgCalendar);
      }
      if (commandCase_ == CommandOneofCase.WriteEventConfig) {
        output.WriteRawTag(98);
        output.WriteMessage(WriteEventConfig);
      }
      if (commandCase_ == CommandOneofCase.WriteDoorParameter) {
        output.WriteRawTag(106);
        output.WriteMessage(WriteDoorParameter);
      }
      if (commandCase_ == CommandOneofCase.WriteMasterData) {
        output.WriteRawTag(114);
        output.WriteMessage(WriteMasterData);
      }
      if (commandCase_ == CommandOneofCase.ReadDoorParameter) {
        // Field 15 is the last command whose tag, 122, fits into one byte; every branch below
        // writes two tag bytes.
        output.WriteRawTag(122);
        output.WriteMessage(ReadDoorParameter);
      }
      if (commandCase_ == CommandOneofCase.InitAllStdList) {
        // Field 16 gives tag 130, which needs two varint bytes: 130 & 0x7F = 2 plus the
        // continuation bit gives 130, then 130 >> 7 = 1, hence (130, 1).
        output.WriteRawTag(130, 1);
        output.WriteMessage(InitAllStdList);
      }
      if (commandCase_ == CommandOneofCase.UpdateFirmwareCommand) {
        output.WriteRawTag(138, 1);
        output.WriteMessage(UpdateFirmwareCommand);
      }
      if (commandCase_ == CommandOneofCase.UpdateAttachedComponentFirmwareCommand) {
        output.WriteRawTag(146, 1);
        output.WriteMessage(UpdateAttachedComponentFirmwareCommand);
      }
      if (commandCase_ == CommandOneofCase.ActivateServiceMode) {
        output.WriteRawTag(154, 1);
        output.WriteMessage(ActivateServiceMode);
      }
      if (commandCase_ == CommandOneofCase.EnsureComponentIsOnSystem) {
        output.WriteRawTag(162, 1);
        output.WriteMessage(EnsureComponentIsOnSystem);
      }
      if (commandCase_ == CommandOneofCase.OpenDoor) {
        output.WriteRawTag(170, 1);
        output.WriteMessage(OpenDoor);
      }
      if (commandCase_ == CommandOneofCase.ReadBackupData) {
        output.WriteRawTag(178, 1);
        output.WriteMessage(ReadBackupData);
      }
      if (commandCase_ == CommandOneofCase.WriteBackupData) {
        output.WriteRawTag(186, 1);
        output.WriteMessage(WriteBackupData);
      }
      if (commandCase_ == CommandOneofCase.ReadPinTerminalInfo) {
        output.WriteRawTag(194, 1);
        output.WriteMessage(ReadPinTerminalInfo);
      }
      if (commandCase_ == CommandOneofCase.AttachPinTerminal) {
        output.WriteRawTag(202, 1);
        output.WriteMessage(AttachPinTerminal);
      }
      if (commandCase_ == CommandOneofCase.UpdatePinTerminal) {
        output.WriteRawTag(210, 1);
        output.WriteMessage(UpdatePinTerminal);
      }
      if (commandCase_ == CommandOneofCase.RemovePinTerminal) {
        output.WriteRawTag(218, 1);
        output.WriteMessage(RemovePinTerminal);
      }
      if (commandCase_ == CommandOneofCase.GetExpertModeParameters) {
        output.WriteRawTag(226, 1);
        output.WriteMessage(GetExpertModeParameters);
      }
      if (commandCase_ == CommandOneofCase.GetExpertModeOnlineleserParameters) {
        output.WriteRawTag(234, 1);
        output.WriteMessage(GetExpertModeOnlineleserParameters);
      }
      if (commandCase_ == CommandOneofCase.GetExpertModeTt35Parameters) {
        output.WriteRawTag(242, 1);
        output.WriteMessage(GetExpertModeTt35Parameters);
      }
      if (commandCase_ == CommandOneofCase.UpdateExpertModeParameters) {
        output.WriteRawTag(250, 1);
        output.WriteMessage(UpdateExpertModeParameters);
      }
      if (commandCase_ == CommandOneofCase.UpdateExpertModeOnlineleserParameters) {
        // Field 32 gives tag 258: 258 & 0x7F = 2 plus the continuation bit gives 130, then 258 >>
        // 7 = 2, hence (130, 2).
        output.WriteRawTag(130, 2);
        output.WriteMessage(UpdateExpertModeOnlineleserParameters);
      }
      if (commandCase_ == CommandOneofCase.UpdateExpertModeTt35Parameters) {
        output.WriteRawTag(138, 2);
        output.WriteMessage(UpdateExpertModeTt35Parameters);
      }
      // Field 34 gives tag 274 and the bytes (146, 2). It is written last because output follows
      // field numbers, wherever the member is declared.
      if (commandCase_ == CommandOneofCase.WriteAppFunctionConfig) {
        output.WriteRawTag(146, 2);
        output.WriteMessage(WriteAppFunctionConfig);
      }
      // Unknown fields are appended after all known ones, so an unrecognized field read in the
      // middle of the input comes out at the end when written back.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Must count exactly the bytes InternalWriteTo emits. The library uses this value for the
      // length prefix when the message is nested and to size output, so a mismatch would yield a
      // wrong prefix or a size error.
      int size = 0;
      if (connection_ != null) {
        // One byte for tag 10, plus ComputeMessageSize, which already includes the nested
        // message's length prefix. A connection body of 5 bytes costs 1 + 1 + 5 = 7.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Connection);
      }
      if (RequestId != 0UL) {
        // One tag byte plus the varint length; a RequestId of 300 costs 1 + 2 = 3 bytes, matching
        // the bytes 16, 172, 2 written above.
        size += 1 + pb::CodedOutputStream.ComputeUInt64Size(RequestId);
      }
      if (commandCase_ == CommandOneofCase.TestComServer) {
        // The same case tests as in the write path, so at most one command adds to the size.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(TestComServer);
      }
      if (commandCase_ == CommandOneofCase.Identify) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Identify);
      }
      if (commandCase_ == CommandOneofCase.ReadEvents) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ReadEvents);
      }
      if (commandCase_ == CommandOneofCase.MarkEventsAsPickedUp) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(MarkEventsAsPickedUp);
      }
      if (commandCase_ == CommandOneofCase.SetTimeUtc) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(SetTimeUtc);
      }
      if (commandCase_ == CommandOneofCase.WriteAppFunctionConfig) {
        // Field 34's tag 274 takes two bytes, hence the 2. The entry sits in enum order here while
        // InternalWriteTo writes it last, which is fine because a sum does not depend on order.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(WriteAppFunctionConfig);
      }
      if (commandCase_ == CommandOneofCase.WriteTimeProfiles) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(WriteTimeProfiles);
      }
      if (commandCase_ == CommandOneofCase.WriteDayChanging) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(WriteDayChanging);
      }
      if (commandCase_ == CommandOneofCase.WriteDstInterval) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(WriteDstInterval);
      }
      if (commandCase_ == CommandOneofCase.WriteDfgCalendar) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(WriteDfgCalendar);
      }
      if (commandCase_ == CommandOneofCase.WriteEventConfig) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(WriteEventConfig);
      }
      if (commandCase_ == CommandOneofCase.WriteDoorParameter) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(WriteDoorParameter);
      }
      if (commandCase_ == CommandOneofCase.WriteMasterData) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(WriteMasterData);
      }
      if (commandCase_ == CommandOneofCase.ReadDoorParameter) {
        // Field 15 is the last command counted with a single tag byte (122).
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ReadDoorParameter);
      }
      if (commandCase_ == CommandOneofCase.InitAllStdList) {
        // From field 16 on, each tag costs 2 bytes, matching the two-byte WriteRawTag calls in
        // InternalWriteTo.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(InitAllStdList);
      }
      if (commandCase_ == CommandOneofCase.UpdateFirmwareCommand) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(UpdateFirmwareCommand);
      }
      if (commandCase_ == CommandOneofCase.UpdateAttachedComponentFirmwareCommand) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(UpdateAttachedComponentFirmwareCommand);
      }
      if (commandCase_ == CommandOneofCase.ActivateServiceMode) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ActivateServiceMode);
      }
      if (commandCase_ == CommandOneofCase.EnsureComponentIsOnSystem) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(EnsureComponentIsOnSystem);
      }
      if (commandCase_ == CommandOneofCase.OpenDoor) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(OpenDoor);
      }
      if (commandCase_ == CommandOneofCase.ReadBackupData) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ReadBackupData);
      }
      if (commandCase_ == CommandOneofCase.WriteBackupData) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(WriteBackupData);
      }
      if (commandCase_ == CommandOneofCase.ReadPinTerminalInfo) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ReadPinTerminalInfo);
      }
      if (commandCase_ == CommandOneofCase.AttachPinTerminal) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(AttachPinTerminal);
      }
      if (commandCase_ == CommandOneofCase.UpdatePinTerminal) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(UpdatePinTerminal);
      }
      if (commandCase_ == CommandOneofCase.RemovePinTerminal) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(RemovePinTerminal);
      }
      if (commandCase_ == CommandOneofCase.GetExpertModeParameters) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(GetExpertModeParameters);
      }
      if (commandCase_ == CommandOneofCase.GetExpertModeOnlineleserParameters) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(GetExpertModeOnlineleserParameters);
      }
      if (commandCase_ == CommandOneofCase.GetExpertModeTt35Parameters) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(GetExpertModeTt35Parameters);
      }
      if (commandCase_ == CommandOneofCase.UpdateExpertModeParameters) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(UpdateExpertModeParameters);
      }
      if (commandCase_ == CommandOneofCase.UpdateExpertModeOnlineleserParameters) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(UpdateExpertModeOnlineleserParameters);
      }
      if (commandCase_ == CommandOneofCase.UpdateExpertModeTt35Parameters) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(UpdateExpertModeTt35Parameters);
      }
      if (_unknownFields != null) {
        // The unknown fields contribute their full encoded size, tags included, just as
        // InternalWriteTo emits them.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <param name="other">The message to merge with this message.</param>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(SyncRequest other) {
      // Merging from null leaves this message untouched.
      if (other == null) {
        return;
      }
      // The connection is merged into this message's own instance through ZkzConnection.MergeFrom
      // and not assigned, creating that instance first when absent. This message therefore keeps
      // its own ZkzConnection object and does not take over other's.
      if (other.connection_ != null) {
        if (connection_ == null) {
          Connection = new global::blueControlAPI.WhComm.Connection.ZkzConnection();
        }
        Connection.MergeFrom(other.Connection);
      }
      // A zero id in other cannot reset this id, because 0 counts as unset. With this id 7,
      // merging other id 0 keeps 7 and merging other id 9 gives 9.
      if (other.RequestId != 0UL) {
        RequestId = other.RequestId;
      }
      // Driven by other's case. If this already holds the same case, its getter returns the
      // existing command and other's is merged into it. If this holds a different case or none,
      // the getter reads null, and a new empty command is assigned, which switches the case and
      // drops the old command, before other's is merged in. With OpenDoor here and Identify in
      // other, the result holds only Identify.
      switch (other.CommandCase) {
        case CommandOneofCase.TestComServer:
          if (TestComServer == null) {
            TestComServer = new global::blueControlAPI.WhComm.Zkz.TestComServerCommand();
          }
          TestComServer.MergeFrom(other.TestComServer);
          break;
        case CommandOneofCase.Identify:
          if (Identify == null) {
            Identify = new global::blueControlAPI.WhComm.Zkz.IdentifyCommand();
          }
          Identify.MergeFrom(other.Identify);
          break;
        case CommandOneofCase.ReadEvents:
          if (ReadEvents == null) {
            ReadEvents = new global::blueControlAPI.WhComm.Zkz.ReadEventsCommand();
          }
          ReadEvents.MergeFrom(other.ReadEvents);
          break;
        case CommandOneofCase.MarkEventsAsPickedUp:
          if (MarkEventsAsPickedUp == null) {
            MarkEventsAsPickedUp = new global::blueControlAPI.WhComm.Zkz.MarkEventsAsPickedUpCommand();
          }
          MarkEventsAsPickedUp.MergeFrom(other.MarkEventsAsPickedUp);
          break;
        case CommandOneofCase.SetTimeUtc:
          if (SetTimeUtc == null) {
            SetTimeUtc = new global::blueControlAPI.WhComm.Zkz.SetTimeUtcCommand();
          }
          SetTimeUtc.MergeFrom(other.SetTimeUtc);
          break;
        case CommandOneofCase.WriteAppFunctionConfig:
          if (WriteAppFunctionConfig == null) {
            WriteAppFunctionConfig = new global::blueControlAPI.WhComm.Zkz.WriteAppFunctionConfigCommand();
          }
          WriteAppFunctionConfig.MergeFrom(other.WriteAppFunctionConfig);
          break;
        case CommandOneofCase.WriteTimeProfiles:
          if (WriteTimeProfiles == null) {
            WriteTimeProfiles = new global::blueControlAPI.WhComm.Zkz.WriteTimeProfilesCommand();
          }
          WriteTimeProfiles.MergeFrom(other.WriteTimeProfiles);
          break;
        case CommandOneofCase.WriteDayChanging:
          if (WriteDayChanging == null) {
            WriteDayChanging = new global::blueControlAPI.WhComm.Zkz.WriteDayChangingCommand();
          }
          WriteDayChanging.MergeFrom(other.WriteDayChanging);
          break;
        case CommandOneofCase.WriteDstInterval:
          if (WriteDstInterval == null) {
            WriteDstInterval = new global::blueControlAPI.WhComm.Zkz.WriteDstIntervalCommand();
          }
          WriteDstInterval.MergeFrom(other.WriteDstInterval);
          break;
        case CommandOneofCase.WriteDfgCalendar:
          if (WriteDfgCalendar == null) {
            WriteDfgCalendar = new global::blueControlAPI.WhComm.Zkz.WriteDfgCalendarCommand();
          }
          WriteDfgCalendar.MergeFrom(other.WriteDfgCalendar);
          break;
        case CommandOneofCase.WriteEventConfig:
          if (WriteEventConfig == null) {
            WriteEventConfig = new global::blueControlAPI.WhComm.Zkz.WriteEventConfigCommand();
          }
          WriteEventConfig.MergeFrom(other.WriteEventConfig);
          break;
        case CommandOneofCase.WriteDoorParameter:
          if (WriteDoorParameter == null) {
            WriteDoorParameter = new global::blueControlAPI.WhComm.Zkz.WriteDoorParameterCommand();
          }
          WriteDoorParameter.MergeFrom(other.WriteDoorParameter);
          break;
        case CommandOneofCase.WriteMasterData:
          if (WriteMasterData == null) {
            WriteMasterData = new global::blueControlAPI.WhComm.Zkz.WriteMasterDataCommand();
          }
          WriteMasterData.MergeFrom(other.WriteMasterData);
          break;
        case CommandOneofCase.ReadDoorParameter:
          if (ReadDoorParameter == null) {
            ReadDoorParameter = new global::blueControlAPI.WhComm.Zkz.ReadDoorParameterCommand();
          }
          ReadDoorParameter.MergeFrom(other.ReadDoorParameter);
          break;
        case CommandOneofCase.InitAllStdList:
          if (InitAllStdList == null) {
            InitAllStdList = new global::blueControlAPI.WhComm.Zkz.InitAllStdListCommand();
          }
          InitAllStdList.MergeFrom(other.InitAllStdList);
          break;
        case CommandOneofCase.UpdateFirmwareCommand:
          if (UpdateFirmwareCommand == null) {
            UpdateFirmwareCommand = new global::blueControlAPI.WhComm.Zkz.UpdateFirmwareCommand();
          }
          UpdateFirmwareCommand.MergeFrom(other.UpdateFirmwareCommand);
          break;
        case CommandOneofCase.UpdateAttachedComponentFirmwareCommand:
          if (UpdateAttachedComponentFirmwareCommand == null) {
            UpdateAttachedComponentFirmwareCommand = new global::blueControlAPI.WhComm.Zkz.UpdateAttachedComponentFirmwareCommand();
          }
          UpdateAttachedComponentFirmwareCommand.MergeFrom(other.UpdateAttachedComponentFirmwareCommand);
          break;
        case CommandOneofCase.ActivateServiceMode:
          if (ActivateServiceMode == null) {
            ActivateServiceMode = new global::blueControlAPI.WhComm.Zkz.ActivateServiceModeCommand();
          }
          ActivateServiceMode.MergeFrom(other.ActivateServiceMode);
          break;
        case CommandOneofCase.EnsureComponentIsOnSystem:
          if (EnsureComponentIsOnSystem == null) {
            EnsureComponentIsOnSystem = new global::blueControlAPI.WhComm.Zkz.EnsureComponentIsOnSystemCommand();
          }
          EnsureComponentIsOnSystem.MergeFrom(other.EnsureComponentIsOnSystem);
          break;
        case CommandOneofCase.OpenDoor:
          if (OpenDoor == null) {
            OpenDoor = new global::blueControlAPI.WhComm.Zkz.OpenDoorCommand();
          }
          OpenDoor.MergeFrom(other.OpenDoor);
          break;
        case CommandOneofCase.ReadBackupData:
          if (ReadBackupData == null) {
            ReadBackupData = new global::blueControlAPI.WhComm.Zkz.ReadBackupDataCommand();
          }
          ReadBackupData.MergeFrom(other.ReadBackupData);
          break;
        case CommandOneofCase.WriteBackupData:
          if (WriteBackupData == null) {
            WriteBackupData = new global::blueControlAPI.WhComm.Zkz.WriteBackupDataCommand();
          }
          WriteBackupData.MergeFrom(other.WriteBackupData);
          break;
        case CommandOneofCase.ReadPinTerminalInfo:
          if (ReadPinTerminalInfo == null) {
            ReadPinTerminalInfo = new global::blueControlAPI.WhComm.Zkz.ReadPinTerminalInfoCommand();
          }
          ReadPinTerminalInfo.MergeFrom(other.ReadPinTerminalInfo);
          break;
        case CommandOneofCase.AttachPinTerminal:
          if (AttachPinTerminal == null) {
            AttachPinTerminal = new global::blueControlAPI.WhComm.Zkz.AttachPinTerminalCommand();
          }
          AttachPinTerminal.MergeFrom(other.AttachPinTerminal);
          break;
        case CommandOneofCase.UpdatePinTerminal:
          if (UpdatePinTerminal == null) {
            UpdatePinTerminal = new global::blueControlAPI.WhComm.Zkz.UpdatePinTerminalCommand();
          }
          UpdatePinTerminal.MergeFrom(other.UpdatePinTerminal);
          break;
        case CommandOneofCase.RemovePinTerminal:
          if (RemovePinTerminal == null) {
            RemovePinTerminal = new global::blueControlAPI.WhComm.Zkz.RemovePinTerminalCommand();
          }
          RemovePinTerminal.MergeFrom(other.RemovePinTerminal);
          break;
        case CommandOneofCase.GetExpertModeParameters:
          if (GetExpertModeParameters == null) {
            GetExpertModeParameters = new global::blueControlAPI.WhComm.Zkz.GetExpertModeParametersCommand();
          }
          GetExpertModeParameters.MergeFrom(other.GetExpertModeParameters);
          break;
        case CommandOneofCase.GetExpertModeOnlineleserParameters:
          if (GetExpertModeOnlineleserParameters == null) {
            GetExpertModeOnlineleserParameters = new global::blueControlAPI.WhComm.Zkz.GetExpertModeOnlineleserParametersCommand();
          }
          GetExpertModeOnlineleserParameters.MergeFrom(other.GetExpertModeOnlineleserParameters);
          break;
        case CommandOneofCase.GetExpertModeTt35Parameters:
          if (GetExpertModeTt35Parameters == null) {
            GetExpertModeTt35Parameters = new global::blueControlAPI.WhComm.Zkz.GetExpertModeTt35ParametersCommand();
          }
          GetExpertModeTt35Parameters.MergeFrom(other.GetExpertModeTt35Parameters);
          break;
        case CommandOneofCase.UpdateExpertModeParameters:
          if (UpdateExpertModeParameters == null) {
            UpdateExpertModeParameters = new global::blueControlAPI.WhComm.Zkz.UpdateExpertModeParametersCommand();
          }
          UpdateExpertModeParameters.MergeFrom(other.UpdateExpertModeParameters);
          break;
        case CommandOneofCase.UpdateExpertModeOnlineleserParameters:
          if (UpdateExpertModeOnlineleserParameters == null) {
            UpdateExpertModeOnlineleserParameters = new global::blueControlAPI.WhComm.Zkz.UpdateExpertModeOnlineleserParametersCommand();
          }
          UpdateExpertModeOnlineleserParameters.MergeFrom(other.UpdateExpertModeOnlineleserParameters);
          break;
        case CommandOneofCase.UpdateExpertModeTt35Parameters:
          if (UpdateExpertModeTt35Parameters == null) {
            UpdateExpertModeTt35Parameters = new global::blueControlAPI.WhComm.Zkz.UpdateExpertModeTt35ParametersCommand();
          }
          UpdateExpertModeTt35Parameters.MergeFrom(other.UpdateExpertModeTt35Parameters);
          break;
      }

      // Unknown fields from both messages are combined, so neither side's unrecognized data is
      // lost.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads encoded data into this message and merges it with what the message already holds,
      // since nothing is cleared first; call it on a fresh instance to get a plain parse.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current nested message, which ends the
      // loop. Each tag carries the field number and wire type together.
      while ((tag = input.ReadTag()) != 0) {
        // (tag & 7) takes the wire type from the low three bits; wire type 4 marks the end of a
        // group.
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        // Matches on the full tag, wire type included. A known field number that arrives with
        // another wire type falls to default and is kept as unknown: field 2 sent length-prefixed
        // arrives as tag 18 = (2 << 3) | 2, lands in _unknownFields and leaves RequestId
        // untouched.
        switch (tag) {
          default:
            // Reads the field's value according to its wire type and stores it, so it is counted
            // in CalculateSize and written back by InternalWriteTo.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // If field 1 appears more than once, each later occurrence is read into the same
          // connection object and merged into it, so one occurrence does not replace another.
          case 10: {
            if (connection_ == null) {
              Connection = new global::blueControlAPI.WhComm.Connection.ZkzConnection();
            }
            input.ReadMessage(Connection);
            break;
          }
          case 16: {
            // For repeated occurrences the last value read wins.
            RequestId = input.ReadUInt64();
            break;
          }
          case 26: {
            // A fresh command is built for every occurrence. If this same case is already active,
            // its current contents are merged in first, so repeated occurrences of field 3
            // combine. If another case was active, the new command starts empty and the assignment
            // below replaces that case, so the last command on the wire decides the final case.
            global::blueControlAPI.WhComm.Zkz.TestComServerCommand subBuilder = new global::blueControlAPI.WhComm.Zkz.TestComServerCommand();
            if (commandCase_ == CommandOneofCase.TestComServer) {
              subBuilder.MergeFrom(TestComServer);
            }
            input.ReadMessage(subBuilder);
            // Assigning through the setter also updates commandCase_, keeping command_ and the
            // case in step.
            TestComServer = subBuilder;
            break;
          }
          case 34: {
            global::blueControlAPI.WhComm.Zkz.IdentifyCommand subBuilder = new global::blueControlAPI.WhComm.Zkz.IdentifyCommand();
            if (commandCase_ == CommandOneofCase.Identify) {
              subBuilder.MergeFrom(Identify);
            }
            input.ReadMessage(subBuilder);
            Identify = subBuilder;
            break;
          }
          case 42: {
            global::blueControlAPI.WhComm.Zkz.ReadEventsCommand subBuilder = new global::blueControlAPI.WhComm.Zkz.ReadEventsCommand();
            if (commandCase_ == CommandOneofCase.ReadEvents) {
              subBuilder.MergeFrom(ReadEvents);
            }
            input.ReadMessage(subBuilder);
            ReadEvents = subBuilder;
            break;
          }
          case 50: {
            global::blueControlAPI.WhComm.Zkz.MarkEventsAsPickedUpCommand subBuilder = new global::blueControlAPI.WhComm.Zkz.MarkEventsAsPickedUpCommand();
            if (commandCase_ == CommandOneofCase.MarkEventsAsPickedUp) {
              subBuilder.MergeFrom(MarkEventsAsPickedUp);
            }
            input.ReadMessage(subBuilder);
            MarkEventsAsPickedUp = subBuilder;
            break;
          }
          case 58: {
            global::blueControlAPI.WhComm.Zkz.SetTimeUtcCommand subBuilder = new global::blueControlAPI.WhComm.Zkz.SetTimeUtcCommand();
            if (commandCase_ == CommandOneofCase.SetTimeUtc) {
              subBuilder.MergeFrom(SetTimeUtc);
            }
            input.ReadMessage(subBuilder);
            SetTimeUtc = subBuilder;
            break;
          }
          case 66: {
            global::blueControlAPI.WhComm.Zkz.WriteTimeProfilesCommand subBuilder = new global::blueControlAPI.WhComm.Zkz.WriteTimeProfilesCommand();
            if (commandCase_ == CommandOneofCase.WriteTimeProfiles) {
              subBuilder.MergeFrom(WriteTimeProfiles);
            }
            input.ReadMessage(subBuilder);
            WriteTimeProfiles = subBuilder;
            break;
          }
          case 74: {
            global::blueControlAPI.WhComm.Zkz.WriteDayChangingCommand subBuilder = new global::blueControlAPI.WhComm.Zkz.WriteDayChangingCommand();
            if (commandCase_ == CommandOneofCase.WriteDayChanging) {
              subBuilder.MergeFrom(WriteDayChanging);
            }
            input.ReadMessage(subBuilder);
            WriteDayChanging = subBuilder;
            break;
          }
          case 82: {
            global::blueControlAPI.WhComm.Zkz.WriteDstIntervalCommand subBuilder = new global::blueControlAPI.WhComm.Zkz.WriteDstIntervalCommand();
            if (commandCase_ == CommandOneofCase.WriteDstInterval) {
              subBuilder.MergeFrom(WriteDstInterval);
            }
            input.ReadMessage(subBuilder);
            WriteDstInterval = subBuilder;
            break;
          }
          case 90: {
            global::blueControlAPI.WhComm.Zkz.WriteDfgCalendarCommand subBuilder = new global::blueControlAPI.WhComm.Zkz.WriteDfgCalendarCommand();
            if (commandCase_ == CommandOneofCase.WriteDfgCalendar) {
              subBuilder.MergeFrom(WriteDfgCalendar);
            }
            input.ReadMessage(subBuilder);
            WriteDfgCalendar = subBuilder;
            break;
          }
          case 98: {
            global::blueControlAPI.WhComm.Zkz.WriteEventConfigCommand subBuilder = new global::blueControlAPI.WhComm.Zkz.WriteEventConfigCommand();
            if (commandCase_ == CommandOneofCase.WriteEventConfig) {
              subBuilder.MergeFrom(WriteEventConfig);
            }
            input.ReadMessage(subBuilder);
            WriteEventConfig = subBuilder;
            break;
          }
          case 106: {
            global::blueControlAPI.WhComm.Zkz.WriteDoorParameterCommand subBuilder = new global::blueControlAPI.WhComm.Zkz.WriteDoorParameterCommand();
            if (commandCase_ == CommandOneofCase.WriteDoorParameter) {
              subBuilder.MergeFrom(WriteDoorParameter);
            }
            input.ReadMessage(subBuilder);
            WriteDoorParameter = subBuilder;
            break;
          }
          case 114: {
            global::blueControlAPI.WhComm.Zkz.WriteMasterDataCommand subBuilder = new global::blueControlAPI.WhComm.Zkz.WriteMasterDataCommand();
            if (commandCase_ == CommandOneofCase.WriteMasterData) {
              subBuilder.MergeFrom(WriteMasterData);
            }
            input.ReadMessage(subBuilder);
            WriteMasterData = subBuilder;
            break;
          }
          case 122: {
            global::blueControlAPI.WhComm.Zkz.ReadDoorParameterCommand subBuilder = new global::blueControlAPI.WhComm.Zkz.ReadDoorParameterCommand();
            if (commandCase_ == CommandOneofCase.ReadDoorParameter) {
              subBuilder.MergeFrom(ReadDoorParameter);
            }
            input.ReadMessage(subBuilder);
            ReadDoorParameter = subBuilder;
            break;
          }
          // Case labels are decoded tag values and not raw bytes: the bytes 130, 1 written for
          // field 16 decode to 130 = (16 << 3) | 2. For tags 128 to 255 the first byte happens to
          // equal the decoded value.
          case 130: {
            global::blueControlAPI.WhComm.Zkz.InitAllStdListCommand subBuilder = new global::blueControlAPI.WhComm.Zkz.InitAllStdListCommand();
            if (commandCase_ == CommandOneofCase.InitAllStdList) {
              subBuilder.MergeFrom(InitAllStdList);
            }
            input.ReadMessage(subBuilder);
            InitAllStdList = subBuilder;
            break;
          }
          // 138 = (17 << 3) | 2, the decoded form of the bytes 138, 1.
          case 138: {
            global::blueControlAPI.WhComm.Zkz.UpdateFirmwareCommand subBuilder = new global::blueControlAPI.WhComm.Zkz.UpdateFirmwareCommand();
            if (commandCase_ == CommandOneofCase.UpdateFirmwareCommand) {
              subBuilder.MergeFrom(UpdateFirmwareCommand);
            }
            input.ReadMessage(subBuilder);
            UpdateFirmwareCommand = subBuilder;
            break;
          }
          case 146: {
            global::blueControlAPI.WhComm.Zkz.UpdateAttachedComponentFirmwareCommand subBuilder = new global::blueControlAPI.WhComm.Zkz.UpdateAttachedComponentFirmwareCommand();
            if (commandCase_ == CommandOneofCase.UpdateAttachedComponentFirmwareCommand) {
              subBuilder.MergeFrom(UpdateAttachedComponentFirmwareCommand);
            }
            input.ReadMessage(subBuilder);
            UpdateAttachedComponentFirmwareCommand = subBuilder;
            break;
          }
          // 154 = (19 << 3) | 2; as with the neighbouring cases, existing ActivateServiceMode
          // contents are merged in only if that case is already active.
          case 154: {
            global::blueControlAPI.WhComm.Zkz.ActivateServiceModeCommand subBuilder = new global::blueControlAPI.WhComm.Zkz.ActivateServiceModeCommand();
            if (commandCase_ == CommandOneofCase.ActivateServiceMode) {
              subBuilder.MergeFrom(ActivateServiceMode);
            }
            input.ReadMessage(subBuilder);
            ActivateServiceMode = subBuilder;
            break;
          }
          case 162: {
            global::blueControlAPI.WhComm.Zkz.EnsureComponentIsOnSystemCommand subBuilder = new global::blueControlAPI.WhComm.Zkz.EnsureComponentIsOnSystemCommand();
            if (commandCase_ == CommandOneofCase.EnsureComponentIsOnSystem) {
              subBuilder.MergeFrom(EnsureComponentIsOnSystem);
            }
            input.ReadMessage(subBuilder);
            EnsureComponentIsOnSystem = subBuilder;
            break;
          }
          // 170 = (21 << 3) | 2. An OpenDoor occurrence after some other command replaces that
          // command entirely.
          case 170: {
            global::blueControlAPI.WhComm.Zkz.OpenDoorCommand subBuilder = new global::blueControlAPI.WhComm.Zkz.OpenDoorCommand();
            if (commandCase_ == CommandOneofCase.OpenDoor) {
              subBuilder.MergeFrom(OpenDoor);
            }
            input.ReadMessage(subBuilder);
            OpenDoor = subBuilder;
            break;
          }
          case 178: {
            global::blueControlAPI.WhComm.Zkz.ReadBackupDataCommand subBuilder = new global::blueControlAPI.WhComm.Zkz.ReadBackupDataCommand();
            if (commandCase_ == CommandOneofCase.ReadBackupData) {
              subBuilder.MergeFrom(ReadBackupData);
            }
            input.ReadMessage(subBuilder);
            ReadBackupData = subBuilder;
            break;
          }
          case 186: {
            global::blueControlAPI.WhComm.Zkz.WriteBackupDataCommand subBuilder = new global::blueControlAPI.WhComm.Zkz.WriteBackupDataCommand();
            if (commandCase_ == CommandOneofCase.WriteBackupData) {
              subBuilder.MergeFrom(WriteBackupData);
            }
            input.ReadMessage(subBuilder);
            WriteBackupData = subBuilder;
            break;
          }
          case 194: {
            global::blueControlAPI.WhComm.Zkz.ReadPinTerminalInfoCommand subBuilder = new global::blueControlAPI.WhComm.Zkz.ReadPinTerminalInfoCommand();
            if (commandCase_ == CommandOneofCase.ReadPinTerminalInfo) {
              subBuilder.MergeFrom(ReadPinTerminalInfo);
            }
            input.ReadMessage(subBuilder);
            ReadPinTerminalInfo = subBuilder;
            break;
          }
          case 202: {
            global::blueControlAPI.WhComm.Zkz.AttachPinTerminalCommand subBuilder = new global::blueControlAPI.WhComm.Zkz.AttachPinTerminalCommand();
            if (commandCase_ == CommandOneofCase.AttachPinTerminal) {
              subBuilder.MergeFrom(AttachPinTerminal);
            }
            input.ReadMessage(subBuilder);
            AttachPinTerminal = subBuilder;
            break;
          }
          case 210: {
            global::blueControlAPI.WhComm.Zkz.UpdatePinTerminalCommand subBuilder = new global::blueControlAPI.WhComm.Zkz.UpdatePinTerminalCommand();
            if (commandCase_ == CommandOneofCase.UpdatePinTerminal) {
              subBuilder.MergeFrom(UpdatePinTerminal);
            }
            input.ReadMessage(subBuilder);
            UpdatePinTerminal = subBuilder;
            break;
          }
          case 218: {
            global::blueControlAPI.WhComm.Zkz.RemovePinTerminalCommand subBuilder = new global::blueControlAPI.WhComm.Zkz.RemovePinTerminalCommand();
            if (commandCase_ == CommandOneofCase.RemovePinTerminal) {
              subBuilder.MergeFrom(RemovePinTerminal);
            }
            input.ReadMessage(subBuilder);
            RemovePinTerminal = subBuilder;
            break;
          }
          case 226: {
            global::blueControlAPI.WhComm.Zkz.GetExpertModeParametersCommand subBuilder = new global::blueControlAPI.WhComm.Zkz.GetExpertModeParametersCommand();
            if (commandCase_ == CommandOneofCase.GetExpertModeParameters) {
              subBuilder.MergeFrom(GetExpertModeParameters);
            }
            input.ReadMessage(subBuilder);
            GetExpertModeParameters = subBuilder;
            break;
          }
          case 234: {
            global::blueControlAPI.WhComm.Zkz.GetExpertModeOnlineleserParametersCommand subBuilder = new global::blueControlAPI.WhComm.Zkz.GetExpertModeOnlineleserParametersCommand();
            if (commandCase_ == CommandOneofCase.GetExpertModeOnlineleserParameters) {
              subBuilder.MergeFrom(GetExpertModeOnlineleserParameters);
            }
            input.ReadMessage(subBuilder);
            GetExpertModeOnlineleserParameters = subBuilder;
            break;
          }
          case 242: {
            global::blueControlAPI.WhComm.Zkz.GetExpertModeTt35ParametersCommand subBuilder = new global::blueControlAPI.WhComm.Zkz.GetExpertModeTt35ParametersCommand();
            if (commandCase_ == CommandOneofCase.GetExpertModeTt35Parameters) {
              subBuilder.MergeFrom(GetExpertModeTt35Parameters);
            }
            input.ReadMessage(subBuilder);
            GetExpertModeTt35Parameters = subBuilder;
            break;
          }
          // 250 = (31 << 3) | 2, the last label here whose decoded value equals the first byte
          // written for it.
          case 250: {
            global::blueControlAPI.WhComm.Zkz.UpdateExpertModeParametersCommand subBuilder = new global::blueControlAPI.WhComm.Zkz.UpdateExpertModeParametersCommand();
            if (commandCase_ == CommandOneofCase.UpdateExpertModeParameters) {
              subBuilder.MergeFrom(UpdateExpertModeParameters);
            }
            input.ReadMessage(subBuilder);
            UpdateExpertModeParameters = subBuilder;
            break;
          }
          // 258 = (32 << 3) | 2, decoded from the bytes 130, 2. From here on the label differs
          // from the first raw byte, unlike fields 16 to 31.
          case 258: {
            global::blueControlAPI.WhComm.Zkz.UpdateExpertModeOnlineleserParametersCommand subBuilder = new global::blueControlAPI.WhComm.Zkz.UpdateExpertModeOnlineleserParametersCommand();
            if (commandCase_ == CommandOneofCase.UpdateExpertModeOnlineleserParameters) {
              subBuilder.MergeFrom(UpdateExpertModeOnlineleserParameters);
            }
            input.ReadMessage(subBuilder);
            UpdateExpertModeOnlineleserParameters = subBuilder;
            break;
          }
          // 266 = (33 << 3) | 2, decoded from the bytes 138, 2.
          case 266: {
            global::blueControlAPI.WhComm.Zkz.UpdateExpertModeTt35ParametersCommand subBuilder = new global::blueControlAPI.WhComm.Zkz.UpdateExpertModeTt35ParametersCommand();
            if (commandCase_ == CommandOneofCase.UpdateExpertModeTt35Parameters) {
              subBuilder.MergeFrom(UpdateExpertModeTt35Parameters);
            }
            input.ReadMessage(subBuilder);
            UpdateExpertModeTt35Parameters = subBuilder;
            break;
          }
          // 274 = (34 << 3) | 2, decoded from the bytes 146, 2. WriteAppFunctionConfig is the last
          // case here, in line with the write order by field number.
          case 274: {
            global::blueControlAPI.WhComm.Zkz.WriteAppFunctionConfigCommand subBuilder = new global::blueControlAPI.WhComm.Zkz.WriteAppFunctionConfigCommand();
            if (commandCase_ == CommandOneofCase.WriteAppFunctionConfig) {
              subBuilder.MergeFrom(WriteAppFunctionConfig);
            }
            input.ReadMessage(subBuilder);
            WriteAppFunctionConfig = subBuilder;
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
