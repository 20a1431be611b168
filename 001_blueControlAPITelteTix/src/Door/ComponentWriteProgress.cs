/*
 * Defines two protobuf messages for reporting the progress of a write to a door component. The
 * outer message holds either a progress response or a shared error in one slot, and `resultCase_`
 * records which one it is. The inner message carries step counters, the current command and an
 * optional battery table id whose presence is tracked in `_hasBits0`. Both messages are filled by
 * `Parser` or `MergeFrom`, which read wire tags in a loop, and emitted by `WriteTo`, which calls
 * `InternalWriteTo`. `CalculateSize` must count exactly the same bytes that `InternalWriteTo`
 * emits.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace blueControlAPI.WhComm.Door {

  /// <summary>
  /// Oneof wrapper: at any moment it holds a Response, an Error, or nothing. Assigning one member
  /// drops the other.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class ComponentWriteProgressResponseOrError : pb::IMessage<ComponentWriteProgressResponseOrError>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The factory builds a fresh empty instance for each parse, so parsed messages never share
    /// state through the parser.
    /// </summary>
    private static readonly pb::MessageParser<ComponentWriteProgressResponseOrError> _parser = new pb::MessageParser<ComponentWriteProgressResponseOrError>(() => new ComponentWriteProgressResponseOrError());
    /// <summary>
    /// Holds fields whose tags this class does not recognise. It is null until one is read, and it
    /// is re-emitted on write and compared in Equals.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    public static pb::MessageParser<ComponentWriteProgressResponseOrError> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Index 0 ties this class to the first message type listed in the file descriptor.
      get { return global::blueControlAPI.WhComm.Door.TeltetixDoorReflection.Descriptor.MessageTypes[0]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public ComponentWriteProgressResponseOrError() {
    }

    /// <summary>
    /// Deep copy: only the active oneof member is cloned, so the copy and the source share no
    /// sub-message. Unknown fields are cloned too.
    /// </summary>
    public ComponentWriteProgressResponseOrError(ComponentWriteProgressResponseOrError other) : this() {
      switch (other.ResultCase) {
        case ResultOneofCase.Response:
          Response = other.Response.Clone();
          break;
        case ResultOneofCase.Error:
          Error = other.Error.Clone();
          break;
      }

      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public ComponentWriteProgressResponseOrError Clone() {
      return new ComponentWriteProgressResponseOrError(this);
    }

    /// <summary>Field number for the "Response" field.</summary>
    public const int ResponseFieldNumber = 1;
    /// <summary>
    /// The getter yields null unless Response is the active case. Assigning null sets the case to
    /// None, which also clears an Error that was active before.
    /// </summary>
    public ComponentWriteProgressResponse Response {
      get { return resultCase_ == ResultOneofCase.Response ? (ComponentWriteProgressResponse) result_ : null; }
      set {
        result_ = value;
        resultCase_ = value == null ? ResultOneofCase.None : ResultOneofCase.Response;
      }
    }

    /// <summary>Field number for the "Error" field.</summary>
    public const int ErrorFieldNumber = 2;
    /// <summary>
    /// Mirrors Response: the getter yields null unless Error is active, and a non-null assignment
    /// replaces any Response.
    /// </summary>
    public global::blueControlAPI.WhComm.Common.ErrorResponse Error {
      get { return resultCase_ == ResultOneofCase.Error ? (global::blueControlAPI.WhComm.Common.ErrorResponse) result_ : null; }
      set {
        result_ = value;
        resultCase_ = value == null ? ResultOneofCase.None : ResultOneofCase.Error;
      }
    }

    /// <summary>
    /// Single storage slot for whichever member is active; resultCase_ says which type to cast it
    /// to.
    /// </summary>
    private object result_;
    /// <summary>Enum of possible cases for the "Result" oneof.</summary>
    public enum ResultOneofCase {
      None = 0,
      Response = 1,
      Error = 2,
    }
    private ResultOneofCase resultCase_ = ResultOneofCase.None;
    public ResultOneofCase ResultCase {
      get { return resultCase_; }
    }

    /// <summary>
    /// Resets both the case and the slot, so the old sub-message is no longer reachable through
    /// this object.
    /// </summary>
    public void ClearResult() {
      resultCase_ = ResultOneofCase.None;
      result_ = null;
    }

    public override bool Equals(object other) {
      return Equals(other as ComponentWriteProgressResponseOrError);
    }

    /// <summary>
    /// Inactive members read as null, so comparing both accessors and then the case covers every
    /// combination. An empty message differs from one holding an empty Response because their cases
    /// differ.
    /// </summary>
    public bool Equals(ComponentWriteProgressResponseOrError other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(Response, other.Response)) return false;
      if (!object.Equals(Error, other.Error)) return false;
      if (ResultCase != other.ResultCase) return false;
      return object.Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Starts at 1, XORs in the active member's hash and then the case number. An empty message
    /// hashes to 1 ^ 0 = 1.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (resultCase_ == ResultOneofCase.Response) hash ^= Response.GetHashCode();
      if (resultCase_ == ResultOneofCase.Error) hash ^= Error.GetHashCode();
      hash ^= (int) resultCase_;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }
    /// <summary>
    /// Tags are (field number &lt;&lt; 3) | wire type. Length-delimited messages use wire type 2,
    /// so field 1 gives 10 and field 2 gives 18. Unknown fields are appended after the known ones.
    /// </summary>
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (resultCase_ == ResultOneofCase.Response) {
        output.WriteRawTag(10);
        output.WriteMessage(Response);
      }
      if (resultCase_ == ResultOneofCase.Error) {
        output.WriteRawTag(18);
        output.WriteMessage(Error);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Each tag below 128 fits in one varint byte, hence the 1. ComputeMessageSize includes the
    /// length prefix that WriteMessage emits.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (resultCase_ == ResultOneofCase.Response) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Response);
      }
      if (resultCase_ == ResultOneofCase.Error) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Error);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// If this message already has the same member active, the other's fields merge into it. If the
    /// other member was active, the getter returns null, so a new object replaces it. When the
    /// other message has case None, only unknown fields are merged.
    /// </summary>
    public void MergeFrom(ComponentWriteProgressResponseOrError other) {
      if (other == null) {
        return;
      }
      switch (other.ResultCase) {
        case ResultOneofCase.Response:
          if (Response == null) {
            Response = new ComponentWriteProgressResponse();
          }
          Response.MergeFrom(other.Response);
          break;
        case ResultOneofCase.Error:
          if (Error == null) {
            Error = new global::blueControlAPI.WhComm.Common.ErrorResponse();
          }
          Error.MergeFrom(other.Error);
          break;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }
    /// <summary>
    /// ReadTag returns 0 at end of input. Wire type 4 marks an end-group tag, so returning there
    /// hands control back to an enclosing group reader.
    /// </summary>
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If Response is already active, its contents are copied in first, so a repeated
            // occurrence of field 1 combines with the earlier one instead of replacing it. The
            // assignment afterwards sets the case.
            ComponentWriteProgressResponse subBuilder = new ComponentWriteProgressResponse();
            if (resultCase_ == ResultOneofCase.Response) {
              subBuilder.MergeFrom(Response);
            }
            input.ReadMessage(subBuilder);
            Response = subBuilder;
            break;
          }
          case 18: {
            // Same merge-then-assign sequence for the Error member. Reading field 2 switches the
            // case away from Response.
            global::blueControlAPI.WhComm.Common.ErrorResponse subBuilder = new global::blueControlAPI.WhComm.Common.ErrorResponse();
            if (resultCase_ == ResultOneofCase.Error) {
              subBuilder.MergeFrom(Error);
            }
            input.ReadMessage(subBuilder);
            Error = subBuilder;
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Fortschritt des Schreibvorgangs
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class ComponentWriteProgressResponse : pb::IMessage<ComponentWriteProgressResponse>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Same per-parse factory pattern as the wrapper's parser.
    /// </summary>
    private static readonly pb::MessageParser<ComponentWriteProgressResponse> _parser = new pb::MessageParser<ComponentWriteProgressResponse>(() => new ComponentWriteProgressResponse());
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// Bit 0 records whether NewBatteryTableId was explicitly set. This separates "set to 0" from
    /// "absent", which the plain int cannot do.
    /// </summary>
    private int _hasBits0;

    public static pb::MessageParser<ComponentWriteProgressResponse> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Index 1 selects the second message type in the same file descriptor.
      get { return global::blueControlAPI.WhComm.Door.TeltetixDoorReflection.Descriptor.MessageTypes[1]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public ComponentWriteProgressResponse() {
    }

    /// <summary>
    /// The has-bits are copied along with the values, so presence of NewBatteryTableId survives
    /// Clone.
    /// </summary>
    public ComponentWriteProgressResponse(ComponentWriteProgressResponse other) : this() {
      _hasBits0 = other._hasBits0;
      step_ = other.step_;
      totalStep_ = other.totalStep_;
      command_ = other.command_;
      newBatteryTableId_ = other.newBatteryTableId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public ComponentWriteProgressResponse Clone() {
      return new ComponentWriteProgressResponse(this);
    }

    /// <summary>Field number for the "Step" field.</summary>
    public const int StepFieldNumber = 1;
    /// <summary>
    /// Zero is the default: a Step of 0 is never written and never overrides a value during merge.
    /// </summary>
    private int step_;
    public int Step {
      get { return step_; }
      set {
        step_ = value;
      }
    }

    /// <summary>Field number for the "Total_Step" field.</summary>
    public const int TotalStepFieldNumber = 2;
    /// <summary>
    /// TotalStep follows the same zero-is-absent rule as Step.
    /// </summary>
    private int totalStep_;
    public int TotalStep {
      get { return totalStep_; }
      set {
        totalStep_ = value;
      }
    }

    /// <summary>Field number for the "Command" field.</summary>
    public const int CommandFieldNumber = 3;
    /// <summary>
    /// Starts at Finished (0), which is also the value treated as absent on the wire.
    /// </summary>
    private global::blueControlAPI.WhComm.Door.ComponentWriteProgressResponse.Types.ComponentCommand command_ = global::blueControlAPI.WhComm.Door.ComponentWriteProgressResponse.Types.ComponentCommand.Finished;
    public global::blueControlAPI.WhComm.Door.ComponentWriteProgressResponse.Types.ComponentCommand Command {
      get { return command_; }
      set {
        command_ = value;
      }
    }

    /// <summary>Field number for the NewBatteryTableId field.</summary>
    public const int NewBatteryTableIdFieldNumber = 4;
    /// <summary>
    /// Value reported while the presence bit is clear.
    /// </summary>
    private readonly static int NewBatteryTableIdDefaultValue = 0;

    private int newBatteryTableId_;
    public int NewBatteryTableId {
      // While bit 0 is clear the getter returns the default, even if newBatteryTableId_ still
      // holds an earlier value.
      get { if ((_hasBits0 & 1) != 0) { return newBatteryTableId_; } else { return NewBatteryTableIdDefaultValue; } }
      set {
        // Setting any value, including 0, marks the field present, so it will be serialized.
        _hasBits0 |= 1;
        newBatteryTableId_ = value;
      }
    }
    /// <summary>Gets whether the NewBatteryTableId field is set</summary>
    public bool HasNewBatteryTableId {
      get { return (_hasBits0 & 1) != 0; }
    }
    /// <summary>Clears the value of the NewBatteryTableId field</summary>
    public void ClearNewBatteryTableId() {
      // Clears only the presence bit. The stored number stays in the field but is hidden by the
      // getter.
      _hasBits0 &= ~1;
    }

    public override bool Equals(object other) {
      return Equals(other as ComponentWriteProgressResponse);
    }

    /// <summary>
    /// NewBatteryTableId is compared through its getter and presence is not compared. So a message
    /// with the field set to 0 equals one where it is unset.
    /// </summary>
    public bool Equals(ComponentWriteProgressResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Step != other.Step) return false;
      if (TotalStep != other.TotalStep) return false;
      if (Command != other.Command) return false;
      if (NewBatteryTableId != other.NewBatteryTableId) return false;
      return object.Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Default-valued fields are skipped. NewBatteryTableId counts only when present; with value 0
    /// it XORs in 0 and leaves the hash unchanged.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (Step != 0) hash ^= Step.GetHashCode();
      if (TotalStep != 0) hash ^= TotalStep.GetHashCode();
      if (Command != global::blueControlAPI.WhComm.Door.ComponentWriteProgressResponse.Types.ComponentCommand.Finished) hash ^= Command.GetHashCode();
      if (HasNewBatteryTableId) hash ^= NewBatteryTableId.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }
    /// <summary>
    /// Scalar tags use wire type 0 (varint): field 1 → 8, 2 → 16, 3 → 24, 4 → 32. Step, TotalStep
    /// and Command are written only when non-default. NewBatteryTableId is written whenever its bit
    /// is set, even with value 0.
    /// </summary>
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Step != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Step);
      }
      if (TotalStep != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(TotalStep);
      }
      if (Command != global::blueControlAPI.WhComm.Door.ComponentWriteProgressResponse.Types.ComponentCommand.Finished) {
        output.WriteRawTag(24);
        output.WriteEnum((int) Command);
      }
      if (HasNewBatteryTableId) {
        output.WriteRawTag(32);
        output.WriteInt32(NewBatteryTableId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Step = 5 costs 1 tag byte + 1 value byte = 2. A negative int32 is sign-extended to a 10-byte
    /// varint, so Step = -1 costs 11.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (Step != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Step);
      }
      if (TotalStep != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TotalStep);
      }
      if (Command != global::blueControlAPI.WhComm.Door.ComponentWriteProgressResponse.Types.ComponentCommand.Finished) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Command);
      }
      if (HasNewBatteryTableId) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(NewBatteryTableId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Only non-default values overwrite, so merging cannot reset Step, TotalStep or Command back
    /// to 0/Finished. NewBatteryTableId is taken whenever the other message has it present.
    /// </summary>
    public void MergeFrom(ComponentWriteProgressResponse other) {
      if (other == null) {
        return;
      }
      if (other.Step != 0) {
        Step = other.Step;
      }
      if (other.TotalStep != 0) {
        TotalStep = other.TotalStep;
      }
      if (other.Command != global::blueControlAPI.WhComm.Door.ComponentWriteProgressResponse.Types.ComponentCommand.Finished) {
        Command = other.Command;
      }
      if (other.HasNewBatteryTableId) {
        NewBatteryTableId = other.NewBatteryTableId;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }
    /// <summary>
    /// Same tag loop as the wrapper. Unrecognised tags, including known field numbers sent with
    /// another wire type, go to _unknownFields.
    /// </summary>
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // When a field appears more than once, the last value read wins.
            Step = input.ReadInt32();
            break;
          }
          case 16: {
            TotalStep = input.ReadInt32();
            break;
          }
          case 24: {
            // The raw number is cast without validation, so a value outside the named members is
            // kept as-is in Command.
            Command = (global::blueControlAPI.WhComm.Door.ComponentWriteProgressResponse.Types.ComponentCommand) input.ReadEnum();
            break;
          }
          case 32: {
            // Reading the field through the setter marks it present, even when the wire value is
            // 0.
            NewBatteryTableId = input.ReadInt32();
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the ComponentWriteProgressResponse message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static class Types {
      /// <summary>
      /// Finished is 0, the proto default, so a progress message whose Command is Finished carries
      /// no Command field on the wire.
      /// </summary>
      public enum ComponentCommand {
        [pbr::OriginalName("FINISHED")] Finished = 0,
        [pbr::OriginalName("WRITETIME")] Writetime = 1,
        [pbr::OriginalName("WRITEAPPCONFIG")] Writeappconfig = 2,
        [pbr::OriginalName("CLEARSTDLIST")] Clearstdlist = 3,
        [pbr::OriginalName("WRITEDSTINTERVALS")] Writedstintervals = 4,
        [pbr::OriginalName("WRITEDAYCHANGINGLIST")] Writedaychanginglist = 5,
        [pbr::OriginalName("WRITETIMEPROFILES")] Writetimeprofiles = 6,
        [pbr::OriginalName("WRITELESERTIKONFIG")] Writelesertikonfig = 7,
        [pbr::OriginalName("WRITEACTUATOR1")] Writeactuator1 = 8,
        [pbr::OriginalName("WRITEACTUATOR2")] Writeactuator2 = 9,
        [pbr::OriginalName("WRITETRANSACTIONS")] Writetransactions = 10,
        [pbr::OriginalName("WRITEDFGCALENDAR")] Writedfgcalendar = 11,
        [pbr::OriginalName("WRITE_BATTERY_PARAMS")] WriteBatteryParams = 12,
        /// <summary>
        /// Members from 13 onward name successive stages of a service component change sequence,
        /// ending at ServiceComponentChangeSystemDone (27).
        /// </summary>
        [pbr::OriginalName("SERVICE_COMPONENT_CHANGE_SYSTEM_INIT")] ServiceComponentChangeSystemInit = 13,
        [pbr::OriginalName("SERVICE_COMPONENT_CHANGE_SYSTEM_STARTING")] ServiceComponentChangeSystemStarting = 14,
        [pbr::OriginalName("SERVICE_COMPONENT_CHANGE_SYSTEM_SAM_PRE_PERSO")] ServiceComponentChangeSystemSamPrePerso = 15,
        [pbr::OriginalName("SERVICE_COMPONENT_CHANGE_SYSTEM_INIT_KEY_STORE")] ServiceComponentChangeSystemInitKeyStore = 16,
        [pbr::OriginalName("SERVICE_COMPONENT_CHANGE_SYSTEM_INIT_MEM_INT")] ServiceComponentChangeSystemInitMemInt = 17,
        [pbr::OriginalName("SERVICE_COMPONENT_CHANGE_SYSTEM_INIT_VAR_SYS_DATA")] ServiceComponentChangeSystemInitVarSysData = 18,
        [pbr::OriginalName("SERVICE_COMPONENT_CHANGE_SYSTEM_INIT_EVENT_LISTS")] ServiceComponentChangeSystemInitEventLists = 19,
        [pbr::OriginalName("SERVICE_COMPONENT_CHANGE_SYSTEM_INIT_STD_LISTS")] ServiceComponentChangeSystemInitStdLists = 20,
        [pbr::OriginalName("SERVICE_COMPONENT_CHANGE_SYSTEM_WRITE_MINIDISPLAY_IMAGES")] ServiceComponentChangeSystemWriteMinidisplayImages = 21,
        [pbr::OriginalName("SERVICE_COMPONENT_CHANGE_SYSTEM_CONFIGURE")] ServiceComponentChangeSystemConfigure = 22,
        [pbr::OriginalName("SERVICE_COMPONENT_CHANGE_SYSTEM_WRITE_PROGRAMMING_INFOS")] ServiceComponentChangeSystemWriteProgrammingInfos = 23,
        [pbr::OriginalName("SERVICE_COMPONENT_CHANGE_SYSTEM_FINALIZE")] ServiceComponentChangeSystemFinalize = 24,
        [pbr::OriginalName("SERVICE_COMPONENT_CHANGE_SYSTEM_SET_TIME")] ServiceComponentChangeSystemSetTime = 25,
        [pbr::OriginalName("SERVICE_COMPONENT_CHANGE_SYSTEM_MARK_BATTERY_CHANGE")] ServiceComponentChangeSystemMarkBatteryChange = 26,
        [pbr::OriginalName("SERVICE_COMPONENT_CHANGE_SYSTEM_DONE")] ServiceComponentChangeSystemDone = 27,
        [pbr::OriginalName("CORRECT_ACTOR_CONFIG")] CorrectActorConfig = 28,
      }

    }
    #endregion

  }

}

#endregion Designer generated code
