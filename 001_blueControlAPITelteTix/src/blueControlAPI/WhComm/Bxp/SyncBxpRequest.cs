/*
 * Implements equality, hashing, diagnostic text, binary writing and size calculation for a
 * protobuf request that carries a connection message, a system-number string and at most one
 * command chosen from 29 alternatives (fields 3 to 31). `commandCase_` records which command is
 * set, and every method checks it before touching a command. `CalculateSize` must predict exactly
 * the bytes that `InternalWriteTo` emits, so the two methods go through the fields in the same
 * order with the same skip rules. Fields still at their default (a null connection or an empty
 * string) are neither written, counted nor hashed. Unknown fields kept from parsing are compared,
 * hashed and written back last.
 */
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace blueControlAPI.WhComm.Bxp {

  public sealed partial class SyncBxpRequest : pb::IMessage<SyncBxpRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Field-by-field value equality: both messages must agree on the connection, the system
    /// number, every command property, the active command case and any preserved unknown fields.
    /// Each command property is compared, not only the active one, and the check stops at the first
    /// difference.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(SyncBxpRequest other) {
      // A null argument is never equal, so callers may pass null without a separate guard.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // Same-instance shortcut, which skips the thirty-odd comparisons below when a message is
      // compared with itself.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // `object.Equals` handles null on either side and otherwise calls the nested message's own
      // `Equals`, so nested connection and command messages are compared by value rather than by
      // reference.
      if (!object.Equals(BxpConnection, other.BxpConnection)) return false;
      // C# string `!=` compares characters, not references, so two separately built strings
      // holding the same number count as equal here.
      if (SystemNumber != other.SystemNumber) return false;
      if (!object.Equals(UpdateTimeConfigCommand, other.UpdateTimeConfigCommand)) return false;
      if (!object.Equals(IdentifyCommand, other.IdentifyCommand)) return false;
      if (!object.Equals(ReadComponentCommand, other.ReadComponentCommand)) return false;
      if (!object.Equals(DecryptComponentAndTransactionCommand, other.DecryptComponentAndTransactionCommand)) return false;
      if (!object.Equals(MarkComponentAndTransactionCommandAsPickedUp, other.MarkComponentAndTransactionCommandAsPickedUp)) return false;
      if (!object.Equals(ReadNotPickedUpDoorEvents, other.ReadNotPickedUpDoorEvents)) return false;
      if (!object.Equals(DecryptDoorEvents, other.DecryptDoorEvents)) return false;
      if (!object.Equals(MarkDoorEventsAsPickedUp, other.MarkDoorEventsAsPickedUp)) return false;
      if (!object.Equals(ReadNotPickedUpFrontendEvents, other.ReadNotPickedUpFrontendEvents)) return false;
      if (!object.Equals(MarkFrontendEventsAsPickedUp, other.MarkFrontendEventsAsPickedUp)) return false;
      if (!object.Equals(ReadComponentUpdateTransactionsCommand, other.ReadComponentUpdateTransactionsCommand)) return false;
      if (!object.Equals(DecryptComponentUpdateTransactionsCommand, other.DecryptComponentUpdateTransactionsCommand)) return false;
      if (!object.Equals(MarkComponentUpdateTransactionsAsPickedUpCommand, other.MarkComponentUpdateTransactionsAsPickedUpCommand)) return false;
      if (!object.Equals(UpdateComponentBatteryParametersCommand, other.UpdateComponentBatteryParametersCommand)) return false;
      if (!object.Equals(WriteTransactionsCommand, other.WriteTransactionsCommand)) return false;
      if (!object.Equals(ReadComponentUpdateFileNamesCommand, other.ReadComponentUpdateFileNamesCommand)) return false;
      if (!object.Equals(UploadComponentUpdateFileCommand, other.UploadComponentUpdateFileCommand)) return false;
      if (!object.Equals(DeleteComponentUpdateFileCommand, other.DeleteComponentUpdateFileCommand)) return false;
      if (!object.Equals(WriteComponentUpdateTransactionsCommand, other.WriteComponentUpdateTransactionsCommand)) return false;
      if (!object.Equals(ValidateBxpConfigurationCommand, other.ValidateBxpConfigurationCommand)) return false;
      if (!object.Equals(CorrectBxpConfigurationCommand, other.CorrectBxpConfigurationCommand)) return false;
      if (!object.Equals(UpdateSystemConfig, other.UpdateSystemConfig)) return false;
      if (!object.Equals(UpdateNetworkConfig, other.UpdateNetworkConfig)) return false;
      if (!object.Equals(ReadNetworkConfig, other.ReadNetworkConfig)) return false;
      if (!object.Equals(CheckChangeSystemStatus, other.CheckChangeSystemStatus)) return false;
      if (!object.Equals(ChangeSystem, other.ChangeSystem)) return false;
      if (!object.Equals(InitializeAfterChangeSystem, other.InitializeAfterChangeSystem)) return false;
      if (!object.Equals(UpdateBxpLinux, other.UpdateBxpLinux)) return false;
      if (!object.Equals(UpdateBxpFrontend, other.UpdateBxpFrontend)) return false;
      // The case is checked separately from the command values, so two messages whose command
      // properties compare equal but whose recorded cases differ still count as unequal.
      if (CommandCase != other.CommandCase) return false;
      // Unknown fields count toward equality, so two messages parsed from data that differ only in
      // fields this type does not know still compare unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Combines the hashes of the set fields by XOR, starting from 1, so that equal messages give
    /// equal hashes, as `Equals` requires for dictionary and set use. Only the active command is
    /// hashed, because at most one command can be set at a time.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // An unset connection adds nothing, so a message with no connection hashes as if the field
      // were absent.
      if (bxpConnection_ != null) hash ^= BxpConnection.GetHashCode();
      // An empty system number is skipped. This matches `InternalWriteTo` and `CalculateSize`,
      // which also treat an empty string as not present.
      if (SystemNumber.Length != 0) hash ^= SystemNumber.GetHashCode();
      // Only the property matching the recorded case is read, so none of these 29 branches hashes
      // an inactive command.
      if (commandCase_ == CommandOneofCase.UpdateTimeConfigCommand) hash ^= UpdateTimeConfigCommand.GetHashCode();
      if (commandCase_ == CommandOneofCase.IdentifyCommand) hash ^= IdentifyCommand.GetHashCode();
      if (commandCase_ == CommandOneofCase.ReadComponentCommand) hash ^= ReadComponentCommand.GetHashCode();
      if (commandCase_ == CommandOneofCase.DecryptComponentAndTransactionCommand) hash ^= DecryptComponentAndTransactionCommand.GetHashCode();
      if (commandCase_ == CommandOneofCase.MarkComponentAndTransactionCommandAsPickedUp) hash ^= MarkComponentAndTransactionCommandAsPickedUp.GetHashCode();
      if (commandCase_ == CommandOneofCase.ReadNotPickedUpDoorEvents) hash ^= ReadNotPickedUpDoorEvents.GetHashCode();
      if (commandCase_ == CommandOneofCase.DecryptDoorEvents) hash ^= DecryptDoorEvents.GetHashCode();
      if (commandCase_ == CommandOneofCase.MarkDoorEventsAsPickedUp) hash ^= MarkDoorEventsAsPickedUp.GetHashCode();
      if (commandCase_ == CommandOneofCase.ReadNotPickedUpFrontendEvents) hash ^= ReadNotPickedUpFrontendEvents.GetHashCode();
      if (commandCase_ == CommandOneofCase.MarkFrontendEventsAsPickedUp) hash ^= MarkFrontendEventsAsPickedUp.GetHashCode();
      if (commandCase_ == CommandOneofCase.ReadComponentUpdateTransactionsCommand) hash ^= ReadComponentUpdateTransactionsCommand.GetHashCode();
      if (commandCase_ == CommandOneofCase.DecryptComponentUpdateTransactionsCommand) hash ^= DecryptComponentUpdateTransactionsCommand.GetHashCode();
      if (commandCase_ == CommandOneofCase.MarkComponentUpdateTransactionsAsPickedUpCommand) hash ^= MarkComponentUpdateTransactionsAsPickedUpCommand.GetHashCode();
      if (commandCase_ == CommandOneofCase.UpdateComponentBatteryParametersCommand) hash ^= UpdateComponentBatteryParametersCommand.GetHashCode();
      if (commandCase_ == CommandOneofCase.WriteTransactionsCommand) hash ^= WriteTransactionsCommand.GetHashCode();
      if (commandCase_ == CommandOneofCase.ReadComponentUpdateFileNamesCommand) hash ^= ReadComponentUpdateFileNamesCommand.GetHashCode();
      if (commandCase_ == CommandOneofCase.UploadComponentUpdateFileCommand) hash ^= UploadComponentUpdateFileCommand.GetHashCode();
      if (commandCase_ == CommandOneofCase.DeleteComponentUpdateFileCommand) hash ^= DeleteComponentUpdateFileCommand.GetHashCode();
      if (commandCase_ == CommandOneofCase.WriteComponentUpdateTransactionsCommand) hash ^= WriteComponentUpdateTransactionsCommand.GetHashCode();
      if (commandCase_ == CommandOneofCase.ValidateBxpConfigurationCommand) hash ^= ValidateBxpConfigurationCommand.GetHashCode();
      if (commandCase_ == CommandOneofCase.CorrectBxpConfigurationCommand) hash ^= CorrectBxpConfigurationCommand.GetHashCode();
      if (commandCase_ == CommandOneofCase.UpdateSystemConfig) hash ^= UpdateSystemConfig.GetHashCode();
      if (commandCase_ == CommandOneofCase.UpdateNetworkConfig) hash ^= UpdateNetworkConfig.GetHashCode();
      if (commandCase_ == CommandOneofCase.ReadNetworkConfig) hash ^= ReadNetworkConfig.GetHashCode();
      if (commandCase_ == CommandOneofCase.CheckChangeSystemStatus) hash ^= CheckChangeSystemStatus.GetHashCode();
      if (commandCase_ == CommandOneofCase.ChangeSystem) hash ^= ChangeSystem.GetHashCode();
      if (commandCase_ == CommandOneofCase.InitializeAfterChangeSystem) hash ^= InitializeAfterChangeSystem.GetHashCode();
      if (commandCase_ == CommandOneofCase.UpdateBxpLinux) hash ^= UpdateBxpLinux.GetHashCode();
      if (commandCase_ == CommandOneofCase.UpdateBxpFrontend) hash ^= UpdateBxpFrontend.GetHashCode();
      // Mixing in the case number lets equal command payloads held under different cases yield
      // different hashes. For example, the same inner value under case 3 versus case 4 is XORed
      // with 3 or 4 respectively.
      hash ^= (int) commandCase_;
      // Preserved unknown fields join the hash only when any were kept, which matches their part
      // in `Equals`.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Gives a JSON rendering of the message through the protobuf `JsonFormatter` diagnostic
    /// helper, suited to logs and debugging rather than to exchanging data.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Public entry point for serialising to a `CodedOutputStream`. `WriteRawMessage` passes the
    /// work to the `IBufferMessage.InternalWriteTo` method below through a `WriteContext`.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }
    /// <summary>
    /// Writes the fields in ascending field-number order, each as a tag followed by a
    /// length-delimited body. Fields at their default are left out, at most one command is written,
    /// and preserved unknown fields go last. Any change here needs the same change in
    /// `CalculateSize`.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // The connection is written only when it has been set. A null reference would otherwise have
      // no bytes to serialise.
      if (bxpConnection_ != null) {
        // Tag 10 is field 1 with wire type 2 (length-delimited): (1 << 3) | 2 = 10.
        output.WriteRawTag(10);
        output.WriteMessage(BxpConnection);
      }
      // Proto3 default handling: an empty string is not written at all, so a reader sees it as
      // unset, which gives the same value.
      if (SystemNumber.Length != 0) {
        // Tag 18 is field 2 with wire type 2: (2 << 3) | 2 = 18.
        output.WriteRawTag(18);
        output.WriteString(SystemNumber);
      }
      // Each command branch writes only when `commandCase_` names that command, so at most one of
      // these 29 blocks emits bytes. Tags run from 26 (field 3) up to 122 (field 15) in steps of
      // 8.
      if (commandCase_ == CommandOneofCase.UpdateTimeConfigCommand) {
        output.WriteRawTag(26);
        output.WriteMessage(UpdateTimeConfigCommand);
      }
      if (commandCase_ == CommandOneofCase.IdentifyCommand) {
        output.WriteRawTag(34);
        output.WriteMessage(IdentifyCommand);
      }
      if (commandCase_ == CommandOneofCase.ReadComponentCommand) {
        output.WriteRawTag(42);
        output.WriteMessage(ReadComponentCommand);
      }
      if (commandCase_ == CommandOneofCase.DecryptComponentAndTransactionCommand) {
        output.WriteRawTag(50);
        output.WriteMessage(DecryptComponentAndTransactionCommand);
      }
      if (commandCase_ == CommandOneofCase.MarkComponentAndTransactionCommandAsPickedUp) {
        output.WriteRawTag(58);
        output.WriteMessage(MarkComponentAndTransactionCommandAsPickedUp);
      }
      if (commandCase_ == CommandOneofCase.ReadNotPickedUpDoorEvents) {
        output.WriteRawTag(66);
        output.WriteMessage(ReadNotPickedUpDoorEvents);
      }
      if (commandCase_ == CommandOneofCase.DecryptDoorEvents) {
        output.WriteRawTag(74);
        output.WriteMessage(DecryptDoorEvents);
      }
      if (commandCase_ == CommandOneofCase.MarkDoorEventsAsPickedUp) {
        output.WriteRawTag(82);
        output.WriteMessage(MarkDoorEventsAsPickedUp);
      }
      if (commandCase_ == CommandOneofCase.ReadNotPickedUpFrontendEvents) {
        output.WriteRawTag(90);
        output.WriteMessage(ReadNotPickedUpFrontendEvents);
      }
      if (commandCase_ == CommandOneofCase.MarkFrontendEventsAsPickedUp) {
        output.WriteRawTag(98);
        output.WriteMessage(MarkFrontendEventsAsPickedUp);
      }
      if (commandCase_ == CommandOneofCase.ReadComponentUpdateTransactionsCommand) {
        output.WriteRawTag(106);
        output.WriteMessage(ReadComponentUpdateTransactionsCommand);
      }
      if (commandCase_ == CommandOneofCase.DecryptComponentUpdateTransactionsCommand) {
        output.WriteRawTag(114);
        output.WriteMessage(DecryptComponentUpdateTransactionsCommand);
      }
      if (commandCase_ == CommandOneofCase.MarkComponentUpdateTransactionsAsPickedUpCommand) {
        output.WriteRawTag(122);
        output.WriteMessage(MarkComponentUpdateTransactionsAsPickedUpCommand);
      }
      // From field 16 upward, the tag no longer fits in one varint byte. For example, (16 << 3) |
      // 2 = 130 is encoded as 130 (low seven bits 2 plus the continuation bit) followed by 1.
      if (commandCase_ == CommandOneofCase.UpdateComponentBatteryParametersCommand) {
        output.WriteRawTag(130, 1);
        output.WriteMessage(UpdateComponentBatteryParametersCommand);
      }
      if (commandCase_ == CommandOneofCase.WriteTransactionsCommand) {
        output.WriteRawTag(138, 1);
        output.WriteMessage(WriteTransactionsCommand);
      }
      if (commandCase_ == CommandOneofCase.ReadComponentUpdateFileNamesCommand) {
        output.WriteRawTag(146, 1);
        output.WriteMessage(ReadComponentUpdateFileNamesCommand);
      }
      if (commandCase_ == CommandOneofCase.UploadComponentUpdateFileCommand) {
        output.WriteRawTag(154, 1);
        output.WriteMessage(UploadComponentUpdateFileCommand);
      }
      if (commandCase_ == CommandOneofCase.DeleteComponentUpdateFileCommand) {
        output.WriteRawTag(162, 1);
        output.WriteMessage(DeleteComponentUpdateFileCommand);
      }
      if (commandCase_ == CommandOneofCase.WriteComponentUpdateTransactionsCommand) {
        output.WriteRawTag(170, 1);
        output.WriteMessage(WriteComponentUpdateTransactionsCommand);
      }
      if (commandCase_ == CommandOneofCase.ValidateBxpConfigurationCommand) {
        output.WriteRawTag(178, 1);
        output.WriteMessage(ValidateBxpConfigurationCommand);
      }
      if (commandCase_ == CommandOneofCase.CorrectBxpConfigurationCommand) {
        output.WriteRawTag(186, 1);
        output.WriteMessage(CorrectBxpConfigurationCommand);
      }
      if (commandCase_ == CommandOneofCase.UpdateSystemConfig) {
        output.WriteRawTag(194, 1);
        output.WriteMessage(UpdateSystemConfig);
      }
      if (commandCase_ == CommandOneofCase.UpdateNetworkConfig) {
        output.WriteRawTag(202, 1);
        output.WriteMessage(UpdateNetworkConfig);
      }
      if (commandCase_ == CommandOneofCase.ReadNetworkConfig) {
        output.WriteRawTag(210, 1);
        output.WriteMessage(ReadNetworkConfig);
      }
      if (commandCase_ == CommandOneofCase.CheckChangeSystemStatus) {
        output.WriteRawTag(218, 1);
        output.WriteMessage(CheckChangeSystemStatus);
      }
      if (commandCase_ == CommandOneofCase.ChangeSystem) {
        output.WriteRawTag(226, 1);
        output.WriteMessage(ChangeSystem);
      }
      if (commandCase_ == CommandOneofCase.InitializeAfterChangeSystem) {
        output.WriteRawTag(234, 1);
        output.WriteMessage(InitializeAfterChangeSystem);
      }
      if (commandCase_ == CommandOneofCase.UpdateBxpLinux) {
        output.WriteRawTag(242, 1);
        output.WriteMessage(UpdateBxpLinux);
      }
      // The last command is field 31: (31 << 3) | 2 = 250, encoded as the varint bytes 250 and 1.
      if (commandCase_ == CommandOneofCase.UpdateBxpFrontend) {
        output.WriteRawTag(250, 1);
        output.WriteMessage(UpdateBxpFrontend);
      }
      // Writing unknown fields back after the known ones keeps data the type does not recognise,
      // so a parse followed by a write does not lose it.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Returns the exact byte count that `InternalWriteTo` will produce, using the same presence
    /// checks. Each present field costs its tag bytes plus the size reported by the protobuf
    /// helpers, which includes the length prefix.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // An empty message, with no connection, an empty number, no command and no unknown fields,
      // has a size of 0.
      int size = 0;
      if (bxpConnection_ != null) {
        // The 1 is the single tag byte (10). `ComputeMessageSize` adds the varint length prefix to
        // the nested message's own size.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(BxpConnection);
      }
      if (SystemNumber.Length != 0) {
        // Worked example: a system number of "ABC" costs 1 tag byte plus `ComputeStringSize` (1
        // length byte plus 3 UTF-8 bytes), for a total of 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SystemNumber);
      }
      // Commands in fields 3 to 15 have one-byte tags, matching the single raw tag byte written
      // for each in `InternalWriteTo`.
      if (commandCase_ == CommandOneofCase.UpdateTimeConfigCommand) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(UpdateTimeConfigCommand);
      }
      if (commandCase_ == CommandOneofCase.IdentifyCommand) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(IdentifyCommand);
      }
      if (commandCase_ == CommandOneofCase.ReadComponentCommand) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ReadComponentCommand);
      }
      if (commandCase_ == CommandOneofCase.DecryptComponentAndTransactionCommand) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DecryptComponentAndTransactionCommand);
      }
      if (commandCase_ == CommandOneofCase.MarkComponentAndTransactionCommandAsPickedUp) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(MarkComponentAndTransactionCommandAsPickedUp);
      }
      if (commandCase_ == CommandOneofCase.ReadNotPickedUpDoorEvents) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ReadNotPickedUpDoorEvents);
      }
      if (commandCase_ == CommandOneofCase.DecryptDoorEvents) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DecryptDoorEvents);
      }
      if (commandCase_ == CommandOneofCase.MarkDoorEventsAsPickedUp) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(MarkDoorEventsAsPickedUp);
      }
      if (commandCase_ == CommandOneofCase.ReadNotPickedUpFrontendEvents) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ReadNotPickedUpFrontendEvents);
      }
      if (commandCase_ == CommandOneofCase.MarkFrontendEventsAsPickedUp) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(MarkFrontendEventsAsPickedUp);
      }
      if (commandCase_ == CommandOneofCase.ReadComponentUpdateTransactionsCommand) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ReadComponentUpdateTransactionsCommand);
      }
      if (commandCase_ == CommandOneofCase.DecryptComponentUpdateTransactionsCommand) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DecryptComponentUpdateTransactionsCommand);
      }
      if (commandCase_ == CommandOneofCase.MarkComponentUpdateTransactionsAsPickedUpCommand) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(MarkComponentUpdateTransactionsAsPickedUpCommand);
      }
      if (commandCase_ == CommandOneofCase.UpdateComponentBatteryParametersCommand) {
        // From field 16 on, the tag costs 2 bytes, matching the two-byte raw tags such as 130, 1
        // in `InternalWriteTo`. Using 1 here would make the size one byte short of the written
        // output.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(UpdateComponentBatteryParametersCommand);
      }
      if (commandCase_ == CommandOneofCase.WriteTransactionsCommand) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(WriteTransactionsCommand);
      }
      if (commandCase_ == CommandOneofCase.ReadComponentUpdateFileNamesCommand) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ReadComponentUpdateFileNamesCommand);
      }
      if (commandCase_ == CommandOneofCase.UploadComponentUpdateFileCommand) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(UploadComponentUpdateFileCommand);
      }
      if (commandCase_ == CommandOneofCase.DeleteComponentUpdateFileCommand) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(DeleteComponentUpdateFileCommand);
      }
      if (commandCase_ == CommandOneofCase.WriteComponentUpdateTransactionsCommand) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(WriteComponentUpdateTransactionsCommand);
      }
      if (commandCase_ == CommandOneofCase.ValidateBxpConfigurationCommand) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ValidateBxpConfigurationCommand);
      }
      if (commandCase_ == CommandOneofCase.CorrectBxpConfigurationCommand) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(CorrectBxpConfigurationCommand);
      }
      if (commandCase_ == CommandOneofCase.UpdateSystemConfig) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(UpdateSystemConfig);
      }
      if (commandCase_ == CommandOneofCase.UpdateNetworkConfig) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(UpdateNetworkConfig);
      }
      if (commandCase_ == CommandOneofCase.ReadNetworkConfig) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ReadNetworkConfig);
      }
      if (commandCase_ == CommandOneofCase.CheckChangeSystemStatus) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(CheckChangeSystemStatus);
      }
      if (commandCase_ == CommandOneofCase.ChangeSystem) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ChangeSystem);
      }
      if (commandCase_ == CommandOneofCase.InitializeAfterChangeSystem) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(InitializeAfterChangeSystem);
      }
      if (commandCase_ == CommandOneofCase.UpdateBxpLinux) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(UpdateBxpLinux);
      }
      if (commandCase_ == CommandOneofCase.UpdateBxpFrontend) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(UpdateBxpFrontend);
      }
      // Preserved unknown fields add their own encoded size, since `InternalWriteTo` writes them
      // after the known fields.
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      // Since at most one command branch adds to the total, the size is the connection plus the
      // number plus one command plus any unknown fields.
      return size;
    }

  }

}

#endregion Designer generated code
