/*
 * Represents one synchronization request as a Protocol Buffers message. It holds an optional
 * BxpConnection, a system number string, and at most one command chosen from 29 alternatives. All
 * command alternatives share the single object slot command_, and the commandCase_ tag records
 * which alternative, if any, that slot currently holds. Every command setter writes both the slot
 * and the tag, and every command getter checks the tag before casting the slot. Copying goes
 * through the copy constructor, which Clone calls and which clones the connection, the active
 * command and the retained unknown fields. The static Descriptor and Parser connect the type to
 * the protobuf reflection and parsing machinery.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Designer generated code
namespace blueControlAPI.WhComm.Bxp {

  /// <summary>
  /// Synchronization Request: BXP to system (BxpSynchronization and SystemSynchronization)
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class SyncBxpRequest : pb::IMessage<SyncBxpRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Holds fields whose numbers match none of the fields declared here. The copy constructor
    /// copies this set, so a clone carries those fields along with the known ones.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// Exposes the shared parser for SyncBxpRequest messages. It returns the static _parser field,
    /// so every caller gets the same parser object rather than a new one per call.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<SyncBxpRequest> Parser { get { return _parser; } }

    /// <summary>
    /// Finds this message's metadata by position in the file-level reflection descriptor. Index 2
    /// is the third entry in that descriptor's MessageTypes list, so the index must match where
    /// this message sits in that list.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::blueControlAPI.WhComm.Bxp.TeltetixBxpReflection.Descriptor.MessageTypes[2]; }
    }

    /// <summary>
    /// Explicit IMessage implementation that forwards to the static Descriptor, so code holding
    /// only an IMessage reference sees the same metadata as code that names SyncBxpRequest
    /// directly.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Leaves every field at its initializer. BxpConnection is null, SystemNumber is the empty
    /// string, command_ is null and CommandCase is None, so a new request carries no command.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SyncBxpRequest() {
    }

    /// <summary>
    /// Copies every part of other into the new instance. Nested messages get Clone called on them
    /// instead of having their references shared. The argument must not be null, because the first
    /// statement dereferences it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SyncBxpRequest(SyncBxpRequest other) : this() {
      // The connection is an optional message, so an absent (null) connection stays null in the
      // copy, and only a present connection has Clone called on it.
      bxpConnection_ = other.bxpConnection_ != null ? other.bxpConnection_.Clone() : null;
      // Strings are immutable in .NET, so sharing the same string reference is enough and needs no
      // separate copy.
      systemNumber_ = other.systemNumber_;
      // Only the alternative named by other's tag is copied. If that tag is None, no case matches,
      // so command_ stays null and CommandCase stays None. Each case assigns through the property
      // rather than the raw field, so commandCase_ is set in the same step as the slot.
      switch (other.CommandCase) {
        case CommandOneofCase.UpdateTimeConfigCommand:
          // Example: a source whose CommandCase is UpdateTimeConfigCommand (3) reaches this case.
          // Its command is cloned and stored, and the new instance's CommandCase becomes 3 as
          // well.
          UpdateTimeConfigCommand = other.UpdateTimeConfigCommand.Clone();
          break;
        case CommandOneofCase.IdentifyCommand:
          IdentifyCommand = other.IdentifyCommand.Clone();
          break;
        case CommandOneofCase.ReadComponentCommand:
          ReadComponentCommand = other.ReadComponentCommand.Clone();
          break;
        case CommandOneofCase.DecryptComponentAndTransactionCommand:
          DecryptComponentAndTransactionCommand = other.DecryptComponentAndTransactionCommand.Clone();
          break;
        case CommandOneofCase.MarkComponentAndTransactionCommandAsPickedUp:
          MarkComponentAndTransactionCommandAsPickedUp = other.MarkComponentAndTransactionCommandAsPickedUp.Clone();
          break;
        case CommandOneofCase.ReadNotPickedUpDoorEvents:
          ReadNotPickedUpDoorEvents = other.ReadNotPickedUpDoorEvents.Clone();
          break;
        case CommandOneofCase.DecryptDoorEvents:
          DecryptDoorEvents = other.DecryptDoorEvents.Clone();
          break;
        case CommandOneofCase.MarkDoorEventsAsPickedUp:
          MarkDoorEventsAsPickedUp = other.MarkDoorEventsAsPickedUp.Clone();
          break;
        case CommandOneofCase.ReadNotPickedUpFrontendEvents:
          ReadNotPickedUpFrontendEvents = other.ReadNotPickedUpFrontendEvents.Clone();
          break;
        case CommandOneofCase.MarkFrontendEventsAsPickedUp:
          MarkFrontendEventsAsPickedUp = other.MarkFrontendEventsAsPickedUp.Clone();
          break;
        case CommandOneofCase.ReadComponentUpdateTransactionsCommand:
          ReadComponentUpdateTransactionsCommand = other.ReadComponentUpdateTransactionsCommand.Clone();
          break;
        case CommandOneofCase.DecryptComponentUpdateTransactionsCommand:
          DecryptComponentUpdateTransactionsCommand = other.DecryptComponentUpdateTransactionsCommand.Clone();
          break;
        case CommandOneofCase.MarkComponentUpdateTransactionsAsPickedUpCommand:
          MarkComponentUpdateTransactionsAsPickedUpCommand = other.MarkComponentUpdateTransactionsAsPickedUpCommand.Clone();
          break;
        // This alternative's type is declared directly in the Bxp namespace rather than under
        // SyncBxpRequest.Types, but copying works the same way: the active command's own Clone is
        // called.
        case CommandOneofCase.UpdateComponentBatteryParametersCommand:
          UpdateComponentBatteryParametersCommand = other.UpdateComponentBatteryParametersCommand.Clone();
          break;
        case CommandOneofCase.WriteTransactionsCommand:
          WriteTransactionsCommand = other.WriteTransactionsCommand.Clone();
          break;
        case CommandOneofCase.ReadComponentUpdateFileNamesCommand:
          ReadComponentUpdateFileNamesCommand = other.ReadComponentUpdateFileNamesCommand.Clone();
          break;
        case CommandOneofCase.UploadComponentUpdateFileCommand:
          UploadComponentUpdateFileCommand = other.UploadComponentUpdateFileCommand.Clone();
          break;
        case CommandOneofCase.DeleteComponentUpdateFileCommand:
          DeleteComponentUpdateFileCommand = other.DeleteComponentUpdateFileCommand.Clone();
          break;
        case CommandOneofCase.WriteComponentUpdateTransactionsCommand:
          WriteComponentUpdateTransactionsCommand = other.WriteComponentUpdateTransactionsCommand.Clone();
          break;
        case CommandOneofCase.ValidateBxpConfigurationCommand:
          ValidateBxpConfigurationCommand = other.ValidateBxpConfigurationCommand.Clone();
          break;
        case CommandOneofCase.CorrectBxpConfigurationCommand:
          CorrectBxpConfigurationCommand = other.CorrectBxpConfigurationCommand.Clone();
          break;
        case CommandOneofCase.UpdateSystemConfig:
          UpdateSystemConfig = other.UpdateSystemConfig.Clone();
          break;
        case CommandOneofCase.UpdateNetworkConfig:
          UpdateNetworkConfig = other.UpdateNetworkConfig.Clone();
          break;
        case CommandOneofCase.ReadNetworkConfig:
          ReadNetworkConfig = other.ReadNetworkConfig.Clone();
          break;
        case CommandOneofCase.CheckChangeSystemStatus:
          CheckChangeSystemStatus = other.CheckChangeSystemStatus.Clone();
          break;
        case CommandOneofCase.ChangeSystem:
          ChangeSystem = other.ChangeSystem.Clone();
          break;
        case CommandOneofCase.InitializeAfterChangeSystem:
          InitializeAfterChangeSystem = other.InitializeAfterChangeSystem.Clone();
          break;
        case CommandOneofCase.UpdateBxpLinux:
          UpdateBxpLinux = other.UpdateBxpLinux.Clone();
          break;
        // This is the last of the 29 alternatives. An alternative added to CommandOneofCase needs
        // its own case here. Without one, a copy drops that command and leaves CommandCase at
        // None.
        case CommandOneofCase.UpdateBxpFrontend:
          UpdateBxpFrontend = other.UpdateBxpFrontend.Clone();
          break;
      }

      // Unknown fields are copied last, through the static UnknownFieldSet.Clone helper, so the
      // copy keeps the fields this message could not match to a declared field.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Returns a new instance built by the copy constructor. It has the same connection, system
    /// number, active command and unknown fields, and each nested message in it comes from that
    /// message's own Clone.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SyncBxpRequest Clone() {
      return new SyncBxpRequest(this);
    }

    /// <summary>Field number for the "bxp_connection" field.</summary>
    public const int BxpConnectionFieldNumber = 1;
    /// <summary>
    /// Backing field for BxpConnection. Null means the connection was never set or has been cleared
    /// by assigning null.
    /// </summary>
    private global::blueControlAPI.WhComm.Connection.BxpConnection bxpConnection_;
    /// <summary>
    /// Bxp connection data as defined in BxpConnectionData.proto
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Connection.BxpConnection BxpConnection {
      get { return bxpConnection_; }
      // Unlike SystemNumber, this setter accepts null without a check. Assigning null simply marks
      // the connection as absent again.
      set {
        bxpConnection_ = value;
      }
    }

    /// <summary>Field number for the "system_number" field.</summary>
    public const int SystemNumberFieldNumber = 2;
    /// <summary>
    /// Starts as the empty string, which is the protobuf default for a string field. Because the
    /// setter refuses null, the getter never returns null.
    /// </summary>
    private string systemNumber_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string SystemNumber {
      get { return systemNumber_; }
      set {
        // CheckNotNull throws on null, so systemNumber_ can never become null. To clear the value,
        // assign the empty string instead.
        systemNumber_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "update_time_config_command" field.</summary>
    public const int UpdateTimeConfigCommandFieldNumber = 3;
    /// <summary>
    /// Oneof field containing exactly one command
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.UpdateTimeConfigCommand UpdateTimeConfigCommand {
      // Returns the shared slot only while the tag says this alternative is active. With any other
      // tag, including None, it returns null. The cast cannot fail, because only this setter pairs
      // an UpdateTimeConfigCommand object with this tag.
      get { return commandCase_ == CommandOneofCase.UpdateTimeConfigCommand ? (global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.UpdateTimeConfigCommand) command_ : null; }
      set {
        // Writing the shared slot replaces whatever alternative it held before. Example: after
        // IdentifyCommand = a and then UpdateTimeConfigCommand = b, CommandCase is
        // UpdateTimeConfigCommand and IdentifyCommand returns null.
        command_ = value;
        // Assigning null sets the tag to None, which clears the whole oneof. This happens even
        // when a different alternative was active before the call, so setting an inactive
        // alternative to null still discards the active command.
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.UpdateTimeConfigCommand;
      }
    }

    /// <summary>Field number for the "identify_command" field.</summary>
    public const int IdentifyCommandFieldNumber = 4;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.IdentifyCommand IdentifyCommand {
      // Tag IdentifyCommand (4) guards this cast. The slot is returned only while that tag is set,
      // and null is returned otherwise.
      get { return commandCase_ == CommandOneofCase.IdentifyCommand ? (global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.IdentifyCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.IdentifyCommand;
      }
    }

    /// <summary>Field number for the "read_component_command" field.</summary>
    public const int ReadComponentCommandFieldNumber = 5;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.ReadCmdAndCompTransCommand ReadComponentCommand {
      // The property and its tag are named ReadComponentCommand (5), while the stored type is
      // ReadCmdAndCompTransCommand. The tag, not the type name, decides what this getter returns.
      get { return commandCase_ == CommandOneofCase.ReadComponentCommand ? (global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.ReadCmdAndCompTransCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.ReadComponentCommand;
      }
    }

    /// <summary>Field number for the "decrypt_component_and_transaction_command" field.</summary>
    public const int DecryptComponentAndTransactionCommandFieldNumber = 6;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.DecryptCmdAndCompTransCommand DecryptComponentAndTransactionCommand {
      // Tag DecryptComponentAndTransactionCommand (6) guards a cast to
      // DecryptCmdAndCompTransCommand. As with every alternative, assigning null here clears
      // whichever command is active, not only this one.
      get { return commandCase_ == CommandOneofCase.DecryptComponentAndTransactionCommand ? (global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.DecryptCmdAndCompTransCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.DecryptComponentAndTransactionCommand;
      }
    }

    /// <summary>Field number for the "mark_component_and_transaction_command_picked_up" field.</summary>
    public const int MarkComponentAndTransactionCommandAsPickedUpFieldNumber = 7;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.MarkCmdAndCompTransAsPickedUpCommand MarkComponentAndTransactionCommandAsPickedUp {
      // Field number 7 and tag value 7 agree, as they do for every alternative. So CommandCase
      // cast to int gives the field number of the active command.
      get { return commandCase_ == CommandOneofCase.MarkComponentAndTransactionCommandAsPickedUp ? (global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.MarkCmdAndCompTransAsPickedUpCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.MarkComponentAndTransactionCommandAsPickedUp;
      }
    }

    /// <summary>Field number for the "read_not_picked_up_door_events_command" field.</summary>
    public const int ReadNotPickedUpDoorEventsFieldNumber = 8;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.ReadNotPickedUpDoorEventsCommand ReadNotPickedUpDoorEvents {
      // Tag ReadNotPickedUpDoorEvents (8). The property name has no Command suffix, but it stores
      // and returns a ReadNotPickedUpDoorEventsCommand.
      get { return commandCase_ == CommandOneofCase.ReadNotPickedUpDoorEvents ? (global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.ReadNotPickedUpDoorEventsCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.ReadNotPickedUpDoorEvents;
      }
    }

    /// <summary>Field number for the "decrypt_door_events_command" field.</summary>
    public const int DecryptDoorEventsFieldNumber = 9;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.DecryptDoorEventsCommand DecryptDoorEvents {
      // Getter for tag 9. The cast to DecryptDoorEventsCommand runs only after the tag check, so a
      // slot holding another alternative is never read as this one.
      get { return commandCase_ == CommandOneofCase.DecryptDoorEvents ? (global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.DecryptDoorEventsCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.DecryptDoorEvents;
      }
    }

    /// <summary>Field number for the "mark_door_events_as_picked_up_command" field.</summary>
    public const int MarkDoorEventsAsPickedUpFieldNumber = 10;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.MarkDoorEventsAsPickedUpCommand MarkDoorEventsAsPickedUp {
      // Tag 10. Reading this property while another command is active yields null rather than an
      // exception, so switching on CommandCase finds the active command in one step instead of
      // testing each property.
      get { return commandCase_ == CommandOneofCase.MarkDoorEventsAsPickedUp ? (global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.MarkDoorEventsAsPickedUpCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.MarkDoorEventsAsPickedUp;
      }
    }

    /// <summary>Field number for the "read_not_picked_up_frontend_events_command" field.</summary>
    public const int ReadNotPickedUpFrontendEventsFieldNumber = 11;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.ReadNotPickedUpFrontendEventsCommand ReadNotPickedUpFrontendEvents {
      // Tag 11. The property stores a ReadNotPickedUpFrontendEventsCommand in the shared slot and
      // returns it only while its tag is active.
      get { return commandCase_ == CommandOneofCase.ReadNotPickedUpFrontendEvents ? (global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.ReadNotPickedUpFrontendEventsCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.ReadNotPickedUpFrontendEvents;
      }
    }

    /// <summary>Field number for the "mark_frontend_events_as_picked_up_command" field.</summary>
    public const int MarkFrontendEventsAsPickedUpFieldNumber = 12;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.MarkFrontendEventsAsPickedUpCommand MarkFrontendEventsAsPickedUp {
      // Tag 12. Assigning a value here replaces any earlier command, for example a pending
      // ReadNotPickedUpFrontendEvents command with tag 11.
      get { return commandCase_ == CommandOneofCase.MarkFrontendEventsAsPickedUp ? (global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.MarkFrontendEventsAsPickedUpCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.MarkFrontendEventsAsPickedUp;
      }
    }

    /// <summary>Field number for the "read_component_update_transactions_command" field.</summary>
    public const int ReadComponentUpdateTransactionsCommandFieldNumber = 13;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.ReadComponentUpdateTransactionsCommand ReadComponentUpdateTransactionsCommand {
      // Tag 13. The getter returns the shared slot cast to ReadComponentUpdateTransactionsCommand
      // only while CommandCase has that value, and null otherwise.
      get { return commandCase_ == CommandOneofCase.ReadComponentUpdateTransactionsCommand ? (global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.ReadComponentUpdateTransactionsCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.ReadComponentUpdateTransactionsCommand;
      }
    }

    /// <summary>Field number for the "decrypt_component_update_transactions_command" field.</summary>
    public const int DecryptComponentUpdateTransactionsCommandFieldNumber = 14;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.DecryptComponentUpdateTransactionsCommand DecryptComponentUpdateTransactionsCommand {
      // Tag 14, with the same pairing rule: the slot holds a
      // DecryptComponentUpdateTransactionsCommand exactly when CommandCase is 14.
      get { return commandCase_ == CommandOneofCase.DecryptComponentUpdateTransactionsCommand ? (global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.DecryptComponentUpdateTransactionsCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.DecryptComponentUpdateTransactionsCommand;
      }
    }

    /// <summary>Field number for the "mark_component_update_transactions_as_picked_up_command" field.</summary>
    public const int MarkComponentUpdateTransactionsAsPickedUpCommandFieldNumber = 15;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.MarkComponentUpdateTransactionsAsPickedUpCommand MarkComponentUpdateTransactionsAsPickedUpCommand {
      // Tag 15. The setter writes the slot before the tag, and both change together before the
      // setter returns.
      get { return commandCase_ == CommandOneofCase.MarkComponentUpdateTransactionsAsPickedUpCommand ? (global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.MarkComponentUpdateTransactionsAsPickedUpCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.MarkComponentUpdateTransactionsAsPickedUpCommand;
      }
    }

    /// <summary>Field number for the "update_component_battery_parameters_command" field.</summary>
    public const int UpdateComponentBatteryParametersCommandFieldNumber = 16;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public blueControlAPI.WhComm.Bxp.UpdateComponentBatteryParametersCommand UpdateComponentBatteryParametersCommand {
      // Tag 16 is the first alternative whose type lives directly in the Bxp namespace instead of
      // under SyncBxpRequest.Types. The oneof logic is unchanged.
      get { return commandCase_ == CommandOneofCase.UpdateComponentBatteryParametersCommand ? (blueControlAPI.WhComm.Bxp.UpdateComponentBatteryParametersCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.UpdateComponentBatteryParametersCommand;
      }
    }

    /// <summary>Field number for the "write_transactions_command" field.</summary>
    public const int WriteTransactionsCommandFieldNumber = 17;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public blueControlAPI.WhComm.Bxp.WriteTransactionsCommand WriteTransactionsCommand {
      // Tag 17. It stores a WriteTransactionsCommand from the Bxp namespace, and null is returned
      // whenever another tag is set.
      get { return commandCase_ == CommandOneofCase.WriteTransactionsCommand ? (blueControlAPI.WhComm.Bxp.WriteTransactionsCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.WriteTransactionsCommand;
      }
    }

    /// <summary>Field number for the "read_component_update_file_names_command" field.</summary>
    public const int ReadComponentUpdateFileNamesCommandFieldNumber = 18;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public blueControlAPI.WhComm.Bxp.ReadComponentUpdateFileNamesCommand ReadComponentUpdateFileNamesCommand {
      // Tag 18. A null assignment here resets CommandCase to None, whichever alternative was
      // active before.
      get { return commandCase_ == CommandOneofCase.ReadComponentUpdateFileNamesCommand ? (blueControlAPI.WhComm.Bxp.ReadComponentUpdateFileNamesCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.ReadComponentUpdateFileNamesCommand;
      }
    }

    /// <summary>Field number for the "upload_file_command" field.</summary>
    public const int UploadComponentUpdateFileCommandFieldNumber = 19;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public blueControlAPI.WhComm.Bxp.UploadComponentUpdateFileCommand UploadComponentUpdateFileCommand {
      // Tag 19. The getter casts the shared slot to UploadComponentUpdateFileCommand only while
      // CommandCase equals 19.
      get { return commandCase_ == CommandOneofCase.UploadComponentUpdateFileCommand ? (blueControlAPI.WhComm.Bxp.UploadComponentUpdateFileCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.UploadComponentUpdateFileCommand;
      }
    }

    /// <summary>Field number for the "delete_file_command" field.</summary>
    public const int DeleteComponentUpdateFileCommandFieldNumber = 20;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public blueControlAPI.WhComm.Bxp.DeleteComponentUpdateFileCommand DeleteComponentUpdateFileCommand {
      // Tag 20. It stores a DeleteComponentUpdateFileCommand, which replaces any other pending
      // command in the shared slot.
      get { return commandCase_ == CommandOneofCase.DeleteComponentUpdateFileCommand ? (blueControlAPI.WhComm.Bxp.DeleteComponentUpdateFileCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.DeleteComponentUpdateFileCommand;
      }
    }

    /// <summary>Field number for the "write_component_update_transactions_command" field.</summary>
    public const int WriteComponentUpdateTransactionsCommandFieldNumber = 21;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public blueControlAPI.WhComm.Bxp.WriteComponentUpdateTransactionsCommand WriteComponentUpdateTransactionsCommand {
      // Tag 21. It follows the same tag-then-cast pattern for
      // WriteComponentUpdateTransactionsCommand.
      get { return commandCase_ == CommandOneofCase.WriteComponentUpdateTransactionsCommand ? (blueControlAPI.WhComm.Bxp.WriteComponentUpdateTransactionsCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.WriteComponentUpdateTransactionsCommand;
      }
    }

    /// <summary>Field number for the "validate_bxp_configuration" field.</summary>
    public const int ValidateBxpConfigurationCommandFieldNumber = 22;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.ValidateBxpConfigurationCommand ValidateBxpConfigurationCommand {
      // Tags 22 and 23 return to types nested under SyncBxpRequest.Types. Only the declared type
      // differs; the behaviour is the same.
      get { return commandCase_ == CommandOneofCase.ValidateBxpConfigurationCommand ? (global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.ValidateBxpConfigurationCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.ValidateBxpConfigurationCommand;
      }
    }

    /// <summary>Field number for the "correct_bxp_configuration" field.</summary>
    public const int CorrectBxpConfigurationCommandFieldNumber = 23;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.CorrectBxpConfigurationCommand CorrectBxpConfigurationCommand {
      // Tag 23. It returns the CorrectBxpConfigurationCommand while that tag is set, and null
      // otherwise.
      get { return commandCase_ == CommandOneofCase.CorrectBxpConfigurationCommand ? (global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.CorrectBxpConfigurationCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.CorrectBxpConfigurationCommand;
      }
    }

    /// <summary>Field number for the "update_system_config" field.</summary>
    public const int UpdateSystemConfigFieldNumber = 24;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public blueControlAPI.WhComm.Bxp.UpdateSystemConfigCommand UpdateSystemConfig {
      // Tag 24. The property is named UpdateSystemConfig, but the value it stores and returns is
      // an UpdateSystemConfigCommand.
      get { return commandCase_ == CommandOneofCase.UpdateSystemConfig ? (blueControlAPI.WhComm.Bxp.UpdateSystemConfigCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.UpdateSystemConfig;
      }
    }

    /// <summary>Field number for the "update_network_config" field.</summary>
    public const int UpdateNetworkConfigFieldNumber = 25;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public blueControlAPI.WhComm.Bxp.UpdateNetworkConfigCommand UpdateNetworkConfig {
      // Tag 25. It stores an UpdateNetworkConfigCommand, and a null assignment clears the whole
      // oneof.
      get { return commandCase_ == CommandOneofCase.UpdateNetworkConfig ? (blueControlAPI.WhComm.Bxp.UpdateNetworkConfigCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.UpdateNetworkConfig;
      }
    }

    /// <summary>Field number for the "read_network_config" field.</summary>
    public const int ReadNetworkConfigFieldNumber = 26;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public blueControlAPI.WhComm.Bxp.ReadNetworkConfigCommand ReadNetworkConfig {
      // Tag 26. It returns a ReadNetworkConfigCommand only while that tag is active.
      get { return commandCase_ == CommandOneofCase.ReadNetworkConfig ? (blueControlAPI.WhComm.Bxp.ReadNetworkConfigCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.ReadNetworkConfig;
      }
    }

    /// <summary>Field number for the "check_change_system_status" field.</summary>
    public const int CheckChangeSystemStatusFieldNumber = 27;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public blueControlAPI.WhComm.Bxp.CheckChangeSystemStatusCommand CheckChangeSystemStatus {
      // Tag 27. The property stores a CheckChangeSystemStatusCommand in the shared slot.
      get { return commandCase_ == CommandOneofCase.CheckChangeSystemStatus ? (blueControlAPI.WhComm.Bxp.CheckChangeSystemStatusCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.CheckChangeSystemStatus;
      }
    }

    /// <summary>Field number for the "change_system" field.</summary>
    public const int ChangeSystemFieldNumber = 28;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public blueControlAPI.WhComm.Bxp.ChangeSystemCommand ChangeSystem {
      // Tag 28. The property stores a ChangeSystemCommand. Setting it drops any other pending
      // command, including a CheckChangeSystemStatus command with tag 27.
      get { return commandCase_ == CommandOneofCase.ChangeSystem ? (blueControlAPI.WhComm.Bxp.ChangeSystemCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.ChangeSystem;
      }
    }

    /// <summary>Field number for the "initialize_after_change_system" field.</summary>
    public const int InitializeAfterChangeSystemFieldNumber = 29;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public blueControlAPI.WhComm.Bxp.InitializeAfterChangeSystemCommand InitializeAfterChangeSystem {
      // Tag 29. It returns the InitializeAfterChangeSystemCommand while its tag is set, and null
      // otherwise.
      get { return commandCase_ == CommandOneofCase.InitializeAfterChangeSystem ? (blueControlAPI.WhComm.Bxp.InitializeAfterChangeSystemCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.InitializeAfterChangeSystem;
      }
    }

    /// <summary>Field number for the "update_bxp_linux" field.</summary>
    public const int UpdateBxpLinuxFieldNumber = 30;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public blueControlAPI.WhComm.Bxp.UpdateBxpLinuxCommand UpdateBxpLinux {
      // Tag 30. It stores an UpdateBxpLinuxCommand under the same pairing rule as the other
      // alternatives.
      get { return commandCase_ == CommandOneofCase.UpdateBxpLinux ? (blueControlAPI.WhComm.Bxp.UpdateBxpLinuxCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.UpdateBxpLinux;
      }
    }

    /// <summary>Field number for the "update_bxp_frontend" field.</summary>
    public const int UpdateBxpFrontendFieldNumber = 31;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public blueControlAPI.WhComm.Bxp.UpdateBxpFrontendCommand UpdateBxpFrontend {
      // Tag 31 is the highest value in CommandOneofCase. A new alternative needs a new enum
      // member, a property like this one, and a case in the copy constructor.
      get { return commandCase_ == CommandOneofCase.UpdateBxpFrontend ? (blueControlAPI.WhComm.Bxp.UpdateBxpFrontendCommand) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.UpdateBxpFrontend;
      }
    }

    /// <summary>
    /// Single slot shared by all 29 alternatives. It is typed object so any command type fits, and
    /// commandCase_ tells which type it holds. A null slot is always paired with None, because
    /// every path that stores null also sets None.
    /// </summary>
    private object command_;
    /// <summary>Enum of possible cases for the "command" oneof.</summary>
    public enum CommandOneofCase {
      /// <summary>
      /// None (0) means no command. It is also the starting value, and ClearCommand or a null
      /// assignment to any command property restores it.
      /// </summary>
      None = 0,
      /// <summary>
      /// Each member's value equals the field number of its property. Numbering starts at 3 because
      /// numbers 1 and 2 belong to bxp_connection and system_number, which sit outside the oneof.
      /// </summary>
      UpdateTimeConfigCommand = 3,
      IdentifyCommand = 4,
      ReadComponentCommand = 5,
      DecryptComponentAndTransactionCommand = 6,
      MarkComponentAndTransactionCommandAsPickedUp = 7,
      ReadNotPickedUpDoorEvents = 8,
      DecryptDoorEvents = 9,
      MarkDoorEventsAsPickedUp = 10,
      ReadNotPickedUpFrontendEvents = 11,
      MarkFrontendEventsAsPickedUp = 12,
      ReadComponentUpdateTransactionsCommand = 13,
      DecryptComponentUpdateTransactionsCommand = 14,
      MarkComponentUpdateTransactionsAsPickedUpCommand = 15,
      UpdateComponentBatteryParametersCommand = 16,
      WriteTransactionsCommand = 17,
      ReadComponentUpdateFileNamesCommand = 18,
      UploadComponentUpdateFileCommand = 19,
      DeleteComponentUpdateFileCommand = 20,
      WriteComponentUpdateTransactionsCommand = 21,
      ValidateBxpConfigurationCommand = 22,
      CorrectBxpConfigurationCommand = 23,
      UpdateSystemConfig = 24,
      UpdateNetworkConfig = 25,
      ReadNetworkConfig = 26,
      CheckChangeSystemStatus = 27,
      ChangeSystem = 28,
      InitializeAfterChangeSystem = 29,
      UpdateBxpLinux = 30,
      UpdateBxpFrontend = 31,
    }
    /// <summary>
    /// Tag for command_. It starts at None, so a freshly constructed request holds no command.
    /// </summary>
    private CommandOneofCase commandCase_ = CommandOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CommandOneofCase CommandCase {
      get { return commandCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearCommand() {
      commandCase_ = CommandOneofCase.None;
      command_ = null;
    }

    /// <summary>
    /// Object-level Equals. The as-cast turns null, or any argument that is not a SyncBxpRequest,
    /// into null before passing it to the typed Equals overload, so the comparison logic lives in
    /// that one overload.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as SyncBxpRequest);
    }
  }
}

#endregion Designer generated code
