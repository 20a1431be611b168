/*
 * Copies, compares and parses SyncBxpRequest messages. MergeFrom(SyncBxpRequest) folds another
 * in-memory request into this one. The stream overload hands a CodedInputStream to ReadRawMessage,
 * which drives IBufferMessage.InternalMergeFrom to decode wire fields into the same instance. Both
 * paths write through the same connection, SystemNumber and command properties, and both use the
 * commandCase_ marker to decide which command to combine with. Both keep fields they do not
 * recognise in _unknownFields rather than dropping them. The nested
 * CountTransactionsAndEventsCommand declares no fields, so its copying, equality and hashing rest
 * on its unknown fields alone.
 */
#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace blueControlAPI.WhComm.Bxp {
    public sealed partial class SyncBxpRequest : pb::IMessage<SyncBxpRequest>
    #pragma warning disable CS0618
        , pb::IBufferMessage
    #pragma warning restore CS0618
    {
      /// <summary>Holder for nested types.</summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public static partial class Types {
        [global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
        public sealed partial class CountTransactionsAndEventsCommand : pb::IMessage<CountTransactionsAndEventsCommand>
        #pragma warning disable CS0618
            , pb::IBufferMessage
        #pragma warning restore CS0618
        {
          /// <summary>
          /// Holds wire fields this type does not declare; it is null by default, and because the
          /// type has no declared fields it is the only state that copying, equality and hashing
          /// look at.
          /// </summary>
          private pb::UnknownFieldSet _unknownFields;

          /// <summary>
          /// Static entry point for parsing bytes into this command type; it hands back a shared
          /// static parser rather than creating one per call.
          /// </summary>
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
          public static pb::MessageParser<CountTransactionsAndEventsCommand> Parser { get { return _parser; } }

          /// <summary>
          /// Schema description of this message, looked up through the outer SyncBxpRequest
          /// descriptor rather than stored separately.
          /// </summary>
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
          public static pbr::MessageDescriptor Descriptor {
            // Index 0 selects the first entry of the outer message's nested types, so this class
            // is described by whichever nested message comes first there.
            get { return global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Descriptor.NestedTypes[0]; }
          }

          /// <summary>
          /// Explicit interface implementation so code holding only an IMessage reaches the same
          /// static descriptor.
          /// </summary>
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
          pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
          }

          /// <summary>
          /// With no declared fields there is nothing to initialise; _unknownFields starts as null.
          /// </summary>
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
          public CountTransactionsAndEventsCommand() {
          }

          /// <summary>
          /// Copy constructor used by Clone; it takes a clone of the other instance's unknown
          /// fields instead of sharing the same set object.
          /// </summary>
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
          public CountTransactionsAndEventsCommand(CountTransactionsAndEventsCommand other) : this() {
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
          public CountTransactionsAndEventsCommand Clone() {
            // Returns a separate instance through the copy constructor; with no declared fields
            // the clone differs from the source only in object identity and its own unknown-field
            // set.
            return new CountTransactionsAndEventsCommand(this);
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
          public override bool Equals(object other) {
            // The as cast yields null for an object of any other type, and the typed overload then
            // returns false for it.
            return Equals(other as CountTransactionsAndEventsCommand);
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
          public bool Equals(CountTransactionsAndEventsCommand other) {
            // A null argument never equals an instance.
            if (ReferenceEquals(other, null)) {
              return false;
            }
            // The same reference short-circuits to true without comparing unknown fields.
            if (ReferenceEquals(other, this)) {
              return true;
            }
            // Two commands are equal exactly when their unknown-field sets are equal; static
            // object.Equals treats two null sets as equal, so two freshly constructed instances
            // compare equal.
            return Equals(_unknownFields, other._unknownFields);
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
          public override int GetHashCode() {
            // A seed of 1 gives every instance without unknown fields the same hash, which matches
            // Equals treating such instances as equal.
            int hash = 1;
            // The null check is needed because _unknownFields stays null until something is merged
            // or cloned in; XOR then folds the set's hash into the seed, for example a set hash of
            // 6 gives 1 ^ 6 = 7.
            if (_unknownFields != null) {
              hash ^= _unknownFields.GetHashCode();
            }
            return hash;
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
          public override string ToString() {
            // Produces JSON text for logs and for the debugger view that the DebuggerDisplay
            // attribute on this class routes through ToString, not for data exchange.
            return pb::JsonFormatter.ToDiagnosticString(this);
          }
        }

      }

      /// <summary>
      /// Applies merge rules: a null argument is ignored, the connection message merges
      /// recursively, SystemNumber is replaced only by a non-empty value, and the command follows
      /// other's active case.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void MergeFrom(SyncBxpRequest other) {
        // Null input leaves this instance unchanged rather than throwing.
        if (other == null) {
          return;
        }
        // Only a connection that is set in other is merged; a missing local connection is created
        // empty first, so the nested merge combines field by field instead of swapping in other's
        // object.
        if (other.bxpConnection_ != null) {
          if (bxpConnection_ == null) {
            BxpConnection = new global::blueControlAPI.WhComm.Connection.BxpConnection();
          }
          BxpConnection.MergeFrom(other.BxpConnection);
        }
        // A SystemNumber of length 0 in other counts as unset and never clears the value already
        // held here.
        if (other.SystemNumber.Length != 0) {
          SystemNumber = other.SystemNumber;
        }
        // Only other's active command is merged; when other holds no command no case matches, so
        // this instance keeps its current command as it is.
        switch (other.CommandCase) {
          // Every case follows one pattern: when this instance has no value for that command
          // (null), an empty one is created and assigned, then other's command is merged into it,
          // so two commands of the same kind combine field by field.
          case CommandOneofCase.UpdateTimeConfigCommand:
            if (UpdateTimeConfigCommand == null) {
              UpdateTimeConfigCommand = new global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.UpdateTimeConfigCommand();
            }
            UpdateTimeConfigCommand.MergeFrom(other.UpdateTimeConfigCommand);
            break;
          case CommandOneofCase.IdentifyCommand:
            if (IdentifyCommand == null) {
              IdentifyCommand = new global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.IdentifyCommand();
            }
            IdentifyCommand.MergeFrom(other.IdentifyCommand);
            break;
          // Case ReadComponentCommand pairs with the ReadCmdAndCompTransCommand type, so case
          // names and type names do not match one to one here and in the next two cases.
          case CommandOneofCase.ReadComponentCommand:
            if (ReadComponentCommand == null) {
              ReadComponentCommand = new global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.ReadCmdAndCompTransCommand();
            }
            ReadComponentCommand.MergeFrom(other.ReadComponentCommand);
            break;
          case CommandOneofCase.DecryptComponentAndTransactionCommand:
            if (DecryptComponentAndTransactionCommand == null) {
              DecryptComponentAndTransactionCommand = new global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.DecryptCmdAndCompTransCommand();
            }
            DecryptComponentAndTransactionCommand.MergeFrom(other.DecryptComponentAndTransactionCommand);
            break;
          case CommandOneofCase.MarkComponentAndTransactionCommandAsPickedUp:
            if (MarkComponentAndTransactionCommandAsPickedUp == null) {
              MarkComponentAndTransactionCommandAsPickedUp = new global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.MarkCmdAndCompTransAsPickedUpCommand();
            }
            MarkComponentAndTransactionCommandAsPickedUp.MergeFrom(other.MarkComponentAndTransactionCommandAsPickedUp);
            break;
          case CommandOneofCase.ReadNotPickedUpDoorEvents:
            if (ReadNotPickedUpDoorEvents == null) {
              ReadNotPickedUpDoorEvents = new global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.ReadNotPickedUpDoorEventsCommand();
            }
            ReadNotPickedUpDoorEvents.MergeFrom(other.ReadNotPickedUpDoorEvents);
            break;
          case CommandOneofCase.DecryptDoorEvents:
            if (DecryptDoorEvents == null) {
              DecryptDoorEvents = new global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.DecryptDoorEventsCommand();
            }
            DecryptDoorEvents.MergeFrom(other.DecryptDoorEvents);
            break;
          case CommandOneofCase.MarkDoorEventsAsPickedUp:
            if (MarkDoorEventsAsPickedUp == null) {
              MarkDoorEventsAsPickedUp = new global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.MarkDoorEventsAsPickedUpCommand();
            }
            MarkDoorEventsAsPickedUp.MergeFrom(other.MarkDoorEventsAsPickedUp);
            break;
          case CommandOneofCase.ReadNotPickedUpFrontendEvents:
            if (ReadNotPickedUpFrontendEvents == null) {
              ReadNotPickedUpFrontendEvents = new global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.ReadNotPickedUpFrontendEventsCommand();
            }
            ReadNotPickedUpFrontendEvents.MergeFrom(other.ReadNotPickedUpFrontendEvents);
            break;
          case CommandOneofCase.MarkFrontendEventsAsPickedUp:
            if (MarkFrontendEventsAsPickedUp == null) {
              MarkFrontendEventsAsPickedUp = new global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.MarkFrontendEventsAsPickedUpCommand();
            }
            MarkFrontendEventsAsPickedUp.MergeFrom(other.MarkFrontendEventsAsPickedUp);
            break;
          case CommandOneofCase.ReadComponentUpdateTransactionsCommand:
            if (ReadComponentUpdateTransactionsCommand == null) {
              ReadComponentUpdateTransactionsCommand = new global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.ReadComponentUpdateTransactionsCommand();
            }
            ReadComponentUpdateTransactionsCommand.MergeFrom(other.ReadComponentUpdateTransactionsCommand);
            break;
          case CommandOneofCase.DecryptComponentUpdateTransactionsCommand:
            if (DecryptComponentUpdateTransactionsCommand == null) {
              DecryptComponentUpdateTransactionsCommand = new global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.DecryptComponentUpdateTransactionsCommand();
            }
            DecryptComponentUpdateTransactionsCommand.MergeFrom(other.DecryptComponentUpdateTransactionsCommand);
            break;
          case CommandOneofCase.MarkComponentUpdateTransactionsAsPickedUpCommand:
            if (MarkComponentUpdateTransactionsAsPickedUpCommand == null) {
              MarkComponentUpdateTransactionsAsPickedUpCommand = new global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.MarkComponentUpdateTransactionsAsPickedUpCommand();
            }
            MarkComponentUpdateTransactionsAsPickedUpCommand.MergeFrom(other.MarkComponentUpdateTransactionsAsPickedUpCommand);
            break;
          // From this case on, several command types are declared directly in the Bxp namespace
          // rather than under SyncBxpRequest.Types; the merge pattern is the same.
          case CommandOneofCase.UpdateComponentBatteryParametersCommand:
            if (UpdateComponentBatteryParametersCommand == null) {
              UpdateComponentBatteryParametersCommand = new global::blueControlAPI.WhComm.Bxp.UpdateComponentBatteryParametersCommand();
            }
            UpdateComponentBatteryParametersCommand.MergeFrom(other.UpdateComponentBatteryParametersCommand);
            break;
          case CommandOneofCase.WriteTransactionsCommand:
            if (WriteTransactionsCommand == null) {
              WriteTransactionsCommand = new global::blueControlAPI.WhComm.Bxp.WriteTransactionsCommand();
            }
            WriteTransactionsCommand.MergeFrom(other.WriteTransactionsCommand);
            break;
          case CommandOneofCase.ReadComponentUpdateFileNamesCommand:
            if (ReadComponentUpdateFileNamesCommand == null) {
              ReadComponentUpdateFileNamesCommand = new global::blueControlAPI.WhComm.Bxp.ReadComponentUpdateFileNamesCommand();
            }
            ReadComponentUpdateFileNamesCommand.MergeFrom(other.ReadComponentUpdateFileNamesCommand);
            break;
          case CommandOneofCase.UploadComponentUpdateFileCommand:
            if (UploadComponentUpdateFileCommand == null) {
              UploadComponentUpdateFileCommand = new global::blueControlAPI.WhComm.Bxp.UploadComponentUpdateFileCommand();
            }
            UploadComponentUpdateFileCommand.MergeFrom(other.UploadComponentUpdateFileCommand);
            break;
          case CommandOneofCase.DeleteComponentUpdateFileCommand:
            if (DeleteComponentUpdateFileCommand == null) {
              DeleteComponentUpdateFileCommand = new global::blueControlAPI.WhComm.Bxp.DeleteComponentUpdateFileCommand();
            }
            DeleteComponentUpdateFileCommand.MergeFrom(other.DeleteComponentUpdateFileCommand);
            break;
          // The braces around this case only scope its statements; its behaviour matches the other
          // cases.
          case CommandOneofCase.WriteComponentUpdateTransactionsCommand: {
            if (WriteComponentUpdateTransactionsCommand == null) {
              WriteComponentUpdateTransactionsCommand = new global::blueControlAPI.WhComm.Bxp.WriteComponentUpdateTransactionsCommand();
            }
            WriteComponentUpdateTransactionsCommand.MergeFrom(other.WriteComponentUpdateTransactionsCommand);
            break;
          }
          case CommandOneofCase.ValidateBxpConfigurationCommand:
            if (ValidateBxpConfigurationCommand == null) {
              ValidateBxpConfigurationCommand = new global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.ValidateBxpConfigurationCommand();
            }
            ValidateBxpConfigurationCommand.MergeFrom(other.ValidateBxpConfigurationCommand);
            break;
          case CommandOneofCase.CorrectBxpConfigurationCommand:
            if (CorrectBxpConfigurationCommand == null) {
              CorrectBxpConfigurationCommand = new global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.CorrectBxpConfigurationCommand();
            }
            CorrectBxpConfigurationCommand.MergeFrom(other.CorrectBxpConfigurationCommand);
            break;
          case CommandOneofCase.UpdateSystemConfig:
            if (UpdateSystemConfig == null) {
              UpdateSystemConfig = new global::blueControlAPI.WhComm.Bxp.UpdateSystemConfigCommand();
            }
            UpdateSystemConfig.MergeFrom(other.UpdateSystemConfig);
            break;
          case CommandOneofCase.UpdateNetworkConfig:
            if (UpdateNetworkConfig == null) {
              UpdateNetworkConfig = new global::blueControlAPI.WhComm.Bxp.UpdateNetworkConfigCommand();
            }
            UpdateNetworkConfig.MergeFrom(other.UpdateNetworkConfig);
            break;
          case CommandOneofCase.ReadNetworkConfig:
            if (ReadNetworkConfig == null) {
              ReadNetworkConfig = new global::blueControlAPI.WhComm.Bxp.ReadNetworkConfigCommand();
            }
            ReadNetworkConfig.MergeFrom(other.ReadNetworkConfig);
            break;
          case CommandOneofCase.CheckChangeSystemStatus:
            if (CheckChangeSystemStatus == null) {
              CheckChangeSystemStatus = new global::blueControlAPI.WhComm.Bxp.CheckChangeSystemStatusCommand();
            }
            CheckChangeSystemStatus.MergeFrom(other.CheckChangeSystemStatus);
            break;
          case CommandOneofCase.ChangeSystem:
            if (ChangeSystem == null) {
              ChangeSystem = new global::blueControlAPI.WhComm.Bxp.ChangeSystemCommand();
            }
            ChangeSystem.MergeFrom(other.ChangeSystem);
            break;
          case CommandOneofCase.InitializeAfterChangeSystem:
            if (InitializeAfterChangeSystem == null) {
              InitializeAfterChangeSystem = new global::blueControlAPI.WhComm.Bxp.InitializeAfterChangeSystemCommand();
            }
            InitializeAfterChangeSystem.MergeFrom(other.InitializeAfterChangeSystem);
            break;
          case CommandOneofCase.UpdateBxpLinux:
            if (UpdateBxpLinux == null) {
              UpdateBxpLinux = new global::blueControlAPI.WhComm.Bxp.UpdateBxpLinuxCommand();
            }
            UpdateBxpLinux.MergeFrom(other.UpdateBxpLinux);
            break;
          case CommandOneofCase.UpdateBxpFrontend:
            if (UpdateBxpFrontend == null) {
              UpdateBxpFrontend = new global::blueControlAPI.WhComm.Bxp.UpdateBxpFrontendCommand();
            }
            UpdateBxpFrontend.MergeFrom(other.UpdateBxpFrontend);
            break;
        }

        // Unknown fields are merged last on every call that gets past the null check, so fields
        // not declared in this message survive the merge.
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
      }

      /// <summary>
      /// Parses wire data from the stream into this instance, combining with what it already holds
      /// rather than clearing it first.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void MergeFrom(pb::CodedInputStream input) {
      #pragma warning disable CS0618
        // ReadRawMessage wraps the stream in a parse context and calls back into InternalMergeFrom
        // below; the obsolete-usage warning is silenced only around this call.
        input.ReadRawMessage(this);
      #pragma warning restore CS0618
      }

      /// <summary>
      /// Decodes one message body by reading tags and dispatching on the full tag value, which
      /// packs the field number and wire type as (field &lt;&lt; 3) | wireType, so each case
      /// matches one field with one wire type.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      #pragma warning disable CS0162
      #pragma warning disable CS0219
        uint tag;
        // ReadTag returns 0 at the end of the input or of the current length-limited message,
        // which ends the loop.
        while ((tag = input.ReadTag()) != 0) {
        // The low three bits of a tag hold the wire type, and 4 means end-group; for example tag
        // 12 is field 1 with type 4, so parsing of this message stops there and control returns to
        // the caller.
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch(tag) {
          // Any tag not listed below, including a known field number sent with an unexpected wire
          // type, is stored in _unknownFields instead of being discarded.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // Tag 10 is field 1 with wire type 2 ((1 << 3) | 2); the connection is created if
          // missing and then read into in place, so repeated occurrences of field 1 merge rather
          // than replace.
          case 10: {
            if (bxpConnection_ == null) {
              BxpConnection = new global::blueControlAPI.WhComm.Connection.BxpConnection();
            }
            input.ReadMessage(BxpConnection);
            break;
          }
          // Tag 18 is field 2; unlike MergeFrom(other), a string read from the wire always
          // overwrites, even when its length is 0, and the last occurrence wins.
          case 18: {
            SystemNumber = input.ReadString();
            break;
          }
          // Each oneof case builds a fresh command and first copies the existing command into it
          // only when commandCase_ already shows the same case. It then reads the wire bytes on
          // top and assigns the result. A command split across two occurrences of one field
          // therefore combines, while a different earlier command is not merged in.
          case 26: {
            global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.UpdateTimeConfigCommand subBuilder = new global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.UpdateTimeConfigCommand();
            if (commandCase_ == CommandOneofCase.UpdateTimeConfigCommand) {
              subBuilder.MergeFrom(UpdateTimeConfigCommand);
            }
            input.ReadMessage(subBuilder);
            UpdateTimeConfigCommand = subBuilder;
            break;
          }
          case 34: {
            global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.IdentifyCommand subBuilder = new global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.IdentifyCommand();
            if (commandCase_ == CommandOneofCase.IdentifyCommand) {
              subBuilder.MergeFrom(IdentifyCommand);
            }
            input.ReadMessage(subBuilder);
            IdentifyCommand = subBuilder;
            break;
          }
          // Tags climb by 8 per field number because the field number sits above the three
          // wire-type bits: 42 is field 5, 50 is field 6, and so on, each with wire type 2.
          case 42: {
            global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.ReadCmdAndCompTransCommand subBuilder = new global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.ReadCmdAndCompTransCommand();
            if (commandCase_ == CommandOneofCase.ReadComponentCommand) {
              subBuilder.MergeFrom(ReadComponentCommand);
            }
            input.ReadMessage(subBuilder);
            ReadComponentCommand = subBuilder;
            break;
          }
          case 50: {
            global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.DecryptCmdAndCompTransCommand subBuilder = new global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.DecryptCmdAndCompTransCommand();
            if (commandCase_ == CommandOneofCase.DecryptComponentAndTransactionCommand) {
              subBuilder.MergeFrom(DecryptComponentAndTransactionCommand);
            }
            input.ReadMessage(subBuilder);
            DecryptComponentAndTransactionCommand = subBuilder;
            break;
          }
          case 58: {
            global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.MarkCmdAndCompTransAsPickedUpCommand subBuilder = new global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.MarkCmdAndCompTransAsPickedUpCommand();
            if (commandCase_ == CommandOneofCase.MarkComponentAndTransactionCommandAsPickedUp) {
              subBuilder.MergeFrom(MarkComponentAndTransactionCommandAsPickedUp);
            }
            input.ReadMessage(subBuilder);
            MarkComponentAndTransactionCommandAsPickedUp = subBuilder;
            break;
          }
          case 66: {
            global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.ReadNotPickedUpDoorEventsCommand subBuilder = new global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.ReadNotPickedUpDoorEventsCommand();
            if (commandCase_ == CommandOneofCase.ReadNotPickedUpDoorEvents) {
              subBuilder.MergeFrom(ReadNotPickedUpDoorEvents);
            }
            input.ReadMessage(subBuilder);
            ReadNotPickedUpDoorEvents = subBuilder;
            break;
          }
          case 74: {
            global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.DecryptDoorEventsCommand subBuilder = new global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.DecryptDoorEventsCommand();
            if (commandCase_ == CommandOneofCase.DecryptDoorEvents) {
              subBuilder.MergeFrom(DecryptDoorEvents);
            }
            input.ReadMessage(subBuilder);
            DecryptDoorEvents = subBuilder;
            break;
          }
          case 82: {
            global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.MarkDoorEventsAsPickedUpCommand subBuilder = new global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.MarkDoorEventsAsPickedUpCommand();
            if (commandCase_ == CommandOneofCase.MarkDoorEventsAsPickedUp) {
              subBuilder.MergeFrom(MarkDoorEventsAsPickedUp);
            }
            input.ReadMessage(subBuilder);
            MarkDoorEventsAsPickedUp = subBuilder;
            break;
          }
          case 90: {
            global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.ReadNotPickedUpFrontendEventsCommand subBuilder = new global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.ReadNotPickedUpFrontendEventsCommand();
            if (commandCase_ == CommandOneofCase.ReadNotPickedUpFrontendEvents) {
              subBuilder.MergeFrom(ReadNotPickedUpFrontendEvents);
            }
            input.ReadMessage(subBuilder);
            ReadNotPickedUpFrontendEvents = subBuilder;
            break;
          }
          case 98: {
            global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.MarkFrontendEventsAsPickedUpCommand subBuilder = new global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.MarkFrontendEventsAsPickedUpCommand();
            if (commandCase_ == CommandOneofCase.MarkFrontendEventsAsPickedUp) {
              subBuilder.MergeFrom(MarkFrontendEventsAsPickedUp);
            }
            input.ReadMessage(subBuilder);
            MarkFrontendEventsAsPickedUp = subBuilder;
            break;
          }
          case 106: {
            global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.ReadComponentUpdateTransactionsCommand subBuilder = new global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.ReadComponentUpdateTransactionsCommand();
            if (commandCase_ == CommandOneofCase.ReadComponentUpdateTransactionsCommand) {
              subBuilder.MergeFrom(ReadComponentUpdateTransactionsCommand);
            }
            input.ReadMessage(subBuilder);
            ReadComponentUpdateTransactionsCommand = subBuilder;
            break;
          }
          case 114: {
            global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.DecryptComponentUpdateTransactionsCommand subBuilder = new global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.DecryptComponentUpdateTransactionsCommand();
            if (commandCase_ == CommandOneofCase.DecryptComponentUpdateTransactionsCommand) {
              subBuilder.MergeFrom(DecryptComponentUpdateTransactionsCommand);
            }
            input.ReadMessage(subBuilder);
            DecryptComponentUpdateTransactionsCommand = subBuilder;
            break;
          }
          case 122: {
            global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.MarkComponentUpdateTransactionsAsPickedUpCommand subBuilder = new global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.MarkComponentUpdateTransactionsAsPickedUpCommand();
            if (commandCase_ == CommandOneofCase.MarkComponentUpdateTransactionsAsPickedUpCommand) {
              subBuilder.MergeFrom(MarkComponentUpdateTransactionsAsPickedUpCommand);
            }
            input.ReadMessage(subBuilder);
            MarkComponentUpdateTransactionsAsPickedUpCommand = subBuilder;
            break;
          }
          // 130 is (16 << 3) | 2, the first tag above 127, so it takes two varint bytes on the
          // wire; the switch compares the decoded value, so the byte count makes no difference
          // here.
          case 130: {
            global::blueControlAPI.WhComm.Bxp.UpdateComponentBatteryParametersCommand subBuilder = new global::blueControlAPI.WhComm.Bxp.UpdateComponentBatteryParametersCommand();
            if (commandCase_ == CommandOneofCase.UpdateComponentBatteryParametersCommand) {
              subBuilder.MergeFrom(UpdateComponentBatteryParametersCommand);
            }
            input.ReadMessage(subBuilder);
            UpdateComponentBatteryParametersCommand = subBuilder;
            break;
          }
          case 138: {
            global::blueControlAPI.WhComm.Bxp.WriteTransactionsCommand subBuilder = new global::blueControlAPI.WhComm.Bxp.WriteTransactionsCommand();
            if (commandCase_ == CommandOneofCase.WriteTransactionsCommand) {
              subBuilder.MergeFrom(WriteTransactionsCommand);
            }
            input.ReadMessage(subBuilder);
            WriteTransactionsCommand = subBuilder;
            break;
          }
          case 146: {
            global::blueControlAPI.WhComm.Bxp.ReadComponentUpdateFileNamesCommand subBuilder = new global::blueControlAPI.WhComm.Bxp.ReadComponentUpdateFileNamesCommand();
            if (commandCase_ == CommandOneofCase.ReadComponentUpdateFileNamesCommand) {
              subBuilder.MergeFrom(ReadComponentUpdateFileNamesCommand);
            }
            input.ReadMessage(subBuilder);
            ReadComponentUpdateFileNamesCommand = subBuilder;
            break;
          }
          case 154: {
            global::blueControlAPI.WhComm.Bxp.UploadComponentUpdateFileCommand subBuilder = new global::blueControlAPI.WhComm.Bxp.UploadComponentUpdateFileCommand();
            if (commandCase_ == CommandOneofCase.UploadComponentUpdateFileCommand) {
              subBuilder.MergeFrom(UploadComponentUpdateFileCommand);
            }
            input.ReadMessage(subBuilder);
            UploadComponentUpdateFileCommand = subBuilder;
            break;
          }
          case 162: {
            global::blueControlAPI.WhComm.Bxp.DeleteComponentUpdateFileCommand subBuilder = new global::blueControlAPI.WhComm.Bxp.DeleteComponentUpdateFileCommand();
            if (commandCase_ == CommandOneofCase.DeleteComponentUpdateFileCommand) {
              subBuilder.MergeFrom(DeleteComponentUpdateFileCommand);
            }
            input.ReadMessage(subBuilder);
            DeleteComponentUpdateFileCommand = subBuilder;
            break;
          }
          case 170: {
            global::blueControlAPI.WhComm.Bxp.WriteComponentUpdateTransactionsCommand subBuilder = new global::blueControlAPI.WhComm.Bxp.WriteComponentUpdateTransactionsCommand();
            if (commandCase_ == CommandOneofCase.WriteComponentUpdateTransactionsCommand) {
              subBuilder.MergeFrom(WriteComponentUpdateTransactionsCommand);
            }
            input.ReadMessage(subBuilder);
            WriteComponentUpdateTransactionsCommand = subBuilder;
            break;
          }
          case 178: {
            global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.ValidateBxpConfigurationCommand subBuilder = new global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.ValidateBxpConfigurationCommand();
            if (commandCase_ == CommandOneofCase.ValidateBxpConfigurationCommand) {
              subBuilder.MergeFrom(ValidateBxpConfigurationCommand);
            }
            input.ReadMessage(subBuilder);
            ValidateBxpConfigurationCommand = subBuilder;
            break;
          }
          case 186: {
            global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.CorrectBxpConfigurationCommand subBuilder = new global::blueControlAPI.WhComm.Bxp.SyncBxpRequest.Types.CorrectBxpConfigurationCommand();
            if (commandCase_ == CommandOneofCase.CorrectBxpConfigurationCommand) {
              subBuilder.MergeFrom(CorrectBxpConfigurationCommand);
            }
            input.ReadMessage(subBuilder);
            CorrectBxpConfigurationCommand = subBuilder;
            break;
          }
          case 194: {
            global::blueControlAPI.WhComm.Bxp.UpdateSystemConfigCommand subBuilder = new global::blueControlAPI.WhComm.Bxp.UpdateSystemConfigCommand();
            if (commandCase_ == CommandOneofCase.UpdateSystemConfig) {
              subBuilder.MergeFrom(UpdateSystemConfig);
            }
            input.ReadMessage(subBuilder);
            UpdateSystemConfig = subBuilder;
            break;
          }
          case 202: {
            global::blueControlAPI.WhComm.Bxp.UpdateNetworkConfigCommand subBuilder = new global::blueControlAPI.WhComm.Bxp.UpdateNetworkConfigCommand();
            if (commandCase_ == CommandOneofCase.UpdateNetworkConfig) {
              subBuilder.MergeFrom(UpdateNetworkConfig);
            }
            input.ReadMessage(subBuilder);
            UpdateNetworkConfig = subBuilder;
            break;
          }
          case 210: {
            global::blueControlAPI.WhComm.Bxp.ReadNetworkConfigCommand subBuilder = new global::blueControlAPI.WhComm.Bxp.ReadNetworkConfigCommand();
            if (commandCase_ == CommandOneofCase.ReadNetworkConfig) {
              subBuilder.MergeFrom(ReadNetworkConfig);
            }
            input.ReadMessage(subBuilder);
            ReadNetworkConfig = subBuilder;
            break;
          }
          case 218: {
            global::blueControlAPI.WhComm.Bxp.CheckChangeSystemStatusCommand subBuilder = new global::blueControlAPI.WhComm.Bxp.CheckChangeSystemStatusCommand();
            if (commandCase_ == CommandOneofCase.CheckChangeSystemStatus) {
              subBuilder.MergeFrom(CheckChangeSystemStatus);
            }
            input.ReadMessage(subBuilder);
            CheckChangeSystemStatus = subBuilder;
            break;
          }
          case 226: {
            global::blueControlAPI.WhComm.Bxp.ChangeSystemCommand subBuilder = new global::blueControlAPI.WhComm.Bxp.ChangeSystemCommand();
            if (commandCase_ == CommandOneofCase.ChangeSystem) {
              subBuilder.MergeFrom(ChangeSystem);
            }
            input.ReadMessage(subBuilder);
            ChangeSystem = subBuilder;
            break;
          }
          case 234: {
            global::blueControlAPI.WhComm.Bxp.InitializeAfterChangeSystemCommand subBuilder = new global::blueControlAPI.WhComm.Bxp.InitializeAfterChangeSystemCommand();
            if (commandCase_ == CommandOneofCase.InitializeAfterChangeSystem) {
              subBuilder.MergeFrom(InitializeAfterChangeSystem);
            }
            input.ReadMessage(subBuilder);
            InitializeAfterChangeSystem = subBuilder;
            break;
          }
          case 242: {
            global::blueControlAPI.WhComm.Bxp.UpdateBxpLinuxCommand subBuilder = new global::blueControlAPI.WhComm.Bxp.UpdateBxpLinuxCommand();
            if (commandCase_ == CommandOneofCase.UpdateBxpLinux) {
              subBuilder.MergeFrom(UpdateBxpLinux);
            }
            input.ReadMessage(subBuilder);
            UpdateBxpLinux = subBuilder;
            break;
          }
          // Tag 250 is field 31, the highest field number handled in this switch; any larger tag
          // falls to the default case.
          case 250: {
            global::blueControlAPI.WhComm.Bxp.UpdateBxpFrontendCommand subBuilder = new global::blueControlAPI.WhComm.Bxp.UpdateBxpFrontendCommand();
            if (commandCase_ == CommandOneofCase.UpdateBxpFrontend) {
              subBuilder.MergeFrom(UpdateBxpFrontend);
            }
            input.ReadMessage(subBuilder);
            UpdateBxpFrontend = subBuilder;
            break;
          }
        }
      }
      #pragma warning restore CS0162
      #pragma warning restore CS0219
      }

      /// <summary>
      /// One static parser serves every parse of SyncBxpRequest; its factory lambda gives each
      /// parse a new empty request, so parsed messages do not share state through the parser.
      /// </summary>
      private static readonly pb::MessageParser<SyncBxpRequest> _parser = new pb::MessageParser<SyncBxpRequest>(() => new SyncBxpRequest());

    }
}

#endregion

#pragma warning restore 0414, 1591, 8981
