/*
 * Defines two protobuf message classes: GetNextAvailableWhuidsResponseOrError carries either a
 * GetNextAvailableWhuidsResponse or a Common ErrorResponse in the oneof "result", and
 * GetNextAvailableWhuidsResponse carries ten uint32 values. Parsing goes through Parser or
 * MergeFrom(CodedInputStream), which hand off to InternalMergeFrom. Writing goes through WriteTo,
 * which hands off to InternalWriteTo, and CalculateSize must count exactly the bytes
 * InternalWriteTo emits. Both classes keep tags they do not recognize in _unknownFields and write
 * them back after the known fields. The wrapper's two accessors share the slots result_ and
 * resultCase_, so setting one member drops the other.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace blueControlAPI.WhComm.Simulator {
/// <summary>
/// Holds at most one of Response or Error at a time. A fresh instance is in case None, where both
/// getters return null and serialization emits only unknown fields.
/// </summary>
[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
public sealed class GetNextAvailableWhuidsResponseOrError : pb::IMessage<GetNextAvailableWhuidsResponseOrError>
    , pb::IBufferMessage
{
  /// <summary>
  /// The shared parser's factory creates an empty instance, which the library then fills through
  /// InternalMergeFrom; every parse therefore starts from case None.
  /// </summary>
  private static readonly pb::MessageParser<GetNextAvailableWhuidsResponseOrError> _parser = new pb::MessageParser<GetNextAvailableWhuidsResponseOrError>(() => new GetNextAvailableWhuidsResponseOrError());
  /// <summary>
  /// Stays null until a tag outside fields 1 and 2 is read. After that it is carried through Clone,
  /// MergeFrom, Equals, GetHashCode and InternalWriteTo, so unrecognized data survives a round
  /// trip.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  /// <summary>Enum of possible cases for the "result" oneof.</summary>
  public enum ResultOneofCase {
    /// <summary>
    /// Each value equals the field number of the member it names. GetHashCode folds this integer
    /// into the hash, so the numbers must stay fixed.
    /// </summary>
    None = 0,
    Response = 1,
    Error = 2,
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pb::MessageParser<GetNextAvailableWhuidsResponseOrError> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index 10 is this message's position in the file descriptor's message list. It must match the
    // schema order, or reflection and ToString would describe the wrong message.
    get { return global::blueControlAPI.WhComm.Simulator.TeltetixSimulatorReflection.Descriptor.MessageTypes[10]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public GetNextAvailableWhuidsResponseOrError() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public GetNextAvailableWhuidsResponseOrError(GetNextAvailableWhuidsResponseOrError other) : this() {
    // Only the active member is copied, and it is cloned rather than shared, so later edits to the
    // copy's nested message leave other untouched. In case None nothing is assigned and the copy
    // stays in None.
    switch (other.ResultCase) {
      case ResultOneofCase.Response:
        Response = other.Response.Clone();
        break;
      case ResultOneofCase.Error:
        Error = other.Error.Clone();
        break;
    }

    // Unknown fields are copied as well, so the clone serializes to the same bytes as the source.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public GetNextAvailableWhuidsResponseOrError Clone() {
    // Returns a deep copy through the copy constructor above.
    return new GetNextAvailableWhuidsResponseOrError(this);
  }

  /// <summary>Field number for the "response" field.</summary>
  public const int ResponseFieldNumber = 1;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public global::blueControlAPI.WhComm.Simulator.GetNextAvailableWhuidsResponse Response {
    // The check is made on resultCase_, not on the runtime type of result_. While Error is active
    // this getter returns null even though result_ is non-null.
    get { return resultCase_ == ResultOneofCase.Response ? (global::blueControlAPI.WhComm.Simulator.GetNextAvailableWhuidsResponse) result_ : null; }
    set {
      // Assigning null resets the whole oneof, whichever member was active. For example, with
      // Error set, Response = null leaves ResultCase None and Error returning null as well.
      result_ = value;
      resultCase_ = value == null ? ResultOneofCase.None : ResultOneofCase.Response;
    }
  }

  /// <summary>Field number for the "error" field.</summary>
  public const int ErrorFieldNumber = 2;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public global::blueControlAPI.WhComm.Common.ErrorResponse Error {
    get { return resultCase_ == ResultOneofCase.Error ? (global::blueControlAPI.WhComm.Common.ErrorResponse) result_ : null; }
    set {
      result_ = value;
      resultCase_ = value == null ? ResultOneofCase.None : ResultOneofCase.Error;
    }
  }

  /// <summary>
  /// Holds whichever member is active. It is typed object because it can hold either class, and it
  /// is meaningful only together with resultCase_.
  /// </summary>
  private object result_;
  private ResultOneofCase resultCase_ = ResultOneofCase.None;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public ResultOneofCase ResultCase {
    get { return resultCase_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void ClearResult() {
    // Resets both slots together, so no stale object stays reachable through result_.
    resultCase_ = ResultOneofCase.None;
    result_ = null;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as GetNextAvailableWhuidsResponseOrError);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Equals(GetNextAvailableWhuidsResponseOrError other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // The inactive member reads as null on both sides, so these two checks compare only the active
    // nested messages, by value. The case check then separates instances whose cases differ, and
    // unknown fields must also match.
    if (!object.Equals(Response, other.Response)) return false;
    if (!object.Equals(Error, other.Error)) return false;
    if (ResultCase != other.ResultCase) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the active member's hash and then the case number. Two empty
    // instances therefore hash alike, and instances that are equal under Equals produce the same
    // hash.
    int hash = 1;
    if (resultCase_ == ResultOneofCase.Response) hash ^= Response.GetHashCode();
    if (resultCase_ == ResultOneofCase.Error) hash ^= Error.GetHashCode();
    hash ^= (int) resultCase_;
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override string ToString() {
    // Renders the message as JSON text; the DebuggerDisplay attribute on the class shows this
    // string in the debugger.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage calls back into InternalWriteTo through IBufferMessage, so the wire layout
    // is defined there.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Tag 10 is field 1 shifted left by three with wire type 2 (length-delimited). Tag 18 is field
    // 2 with the same wire type. Only the active member is written, so at most one of the two
    // appears in the output.
    if (resultCase_ == ResultOneofCase.Response) {
      output.WriteRawTag(10);
      output.WriteMessage(Response);
    }
    if (resultCase_ == ResultOneofCase.Error) {
      output.WriteRawTag(18);
      output.WriteMessage(Error);
    }
    if (_unknownFields != null) {
      // Unknown fields go last, after the known fields, in the order they were read.
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (resultCase_ == ResultOneofCase.Response) {
      // Each tag, 10 or 18, fits in one varint byte, hence the 1. ComputeMessageSize adds the
      // nested body plus its length prefix. This must stay in step with InternalWriteTo, or the
      // output buffer is sized wrongly.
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

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(GetNextAvailableWhuidsResponseOrError other) {
    // Merging from null leaves this instance unchanged.
    if (other == null) {
      return;
    }
    // When other's case is None, this instance's oneof is left as it is. Otherwise the matching
    // member is created if absent and merged field by field. If this instance has Error and other
    // has Response, the Response getter returns null, a new Response replaces Error, and it
    // receives other's values.
    switch (other.ResultCase) {
      case ResultOneofCase.Response:
        if (Response == null) {
          Response = new global::blueControlAPI.WhComm.Simulator.GetNextAvailableWhuidsResponse();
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

    // Unknown fields from other are added to this instance's set rather than replacing it.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Reads into this existing instance, so members already set are merged with, not discarded by,
    // the incoming data.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 when the input, or the current nested message's length limit, is
    // exhausted, and that ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    // The low three bits of a tag are the wire type, and type 4 marks the end of a group.
    // Returning here hands that tag back to the enclosing group's reader.
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
      default:
        // Any tag not matched below, including field 1 or 2 with an unexpected wire type, is kept
        // as an unknown field instead of being dropped.
        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
        break;
      case 10: {
        // The builder is seeded with the current Response when that member is active. A second
        // occurrence of field 1 on the wire therefore merges into the first instead of replacing
        // it, which is the protobuf rule for embedded messages.
        global::blueControlAPI.WhComm.Simulator.GetNextAvailableWhuidsResponse subBuilder = new global::blueControlAPI.WhComm.Simulator.GetNextAvailableWhuidsResponse();
        if (resultCase_ == ResultOneofCase.Response) {
          subBuilder.MergeFrom(Response);
        }
        input.ReadMessage(subBuilder);
        // Assigning through the setter switches the case to Response, so any Error read earlier in
        // the same stream is discarded.
        Response = subBuilder;
        break;
      }
      case 18: {
        // Same merge-then-assign pattern as field 1. A later Error replaces an earlier Response,
        // so the last member seen on the wire decides the case.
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
/// Carries ten uint32 values with field numbers 1 through 10. Zero is treated as "not set"
/// everywhere: it is not written, not counted in the size, not merged and not hashed.
/// </summary>
[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
public sealed class GetNextAvailableWhuidsResponse : pb::IMessage<GetNextAvailableWhuidsResponse>
    , pb::IBufferMessage
{
  /// <summary>
  /// Each parse starts from an instance whose ten fields are all 0.
  /// </summary>
  private static readonly pb::MessageParser<GetNextAvailableWhuidsResponse> _parser = new pb::MessageParser<GetNextAvailableWhuidsResponse>(() => new GetNextAvailableWhuidsResponse());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pb::MessageParser<GetNextAvailableWhuidsResponse> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index 11 is this message's position in the file descriptor's message list, directly after
    // the wrapper at 10.
    get { return global::blueControlAPI.WhComm.Simulator.TeltetixSimulatorReflection.Descriptor.MessageTypes[11]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public GetNextAvailableWhuidsResponse() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public GetNextAvailableWhuidsResponse(GetNextAvailableWhuidsResponse other) : this() {
    // All ten fields are plain values, so assigning them one by one yields a full, independent
    // copy.
    nextActCard_ = other.nextActCard_;
    nextProgCard_ = other.nextProgCard_;
    nextIdentmedium_ = other.nextIdentmedium_;
    nextBxp_ = other.nextBxp_;
    nextProgadapt_ = other.nextProgadapt_;
    nextDoor_ = other.nextDoor_;
    nextTap_ = other.nextTap_;
    nextZkz_ = other.nextZkz_;
    nextSteuereinheit_ = other.nextSteuereinheit_;
    nextPinTerminal_ = other.nextPinTerminal_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public GetNextAvailableWhuidsResponse Clone() {
    // Returns an independent copy through the copy constructor above.
    return new GetNextAvailableWhuidsResponse(this);
  }

  /// <summary>Field number for the "next_act_card" field.</summary>
  public const int NextActCardFieldNumber = 1;
  /// <summary>
  /// Each of the ten backing fields starts at 0 and accepts any uint without validation. A value of
  /// 0 cannot be told apart from a field that was never sent.
  /// </summary>
  private uint nextActCard_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public uint NextActCard {
    get { return nextActCard_; }
    set {
      nextActCard_ = value;
    }
  }

  /// <summary>Field number for the "next_prog_card" field.</summary>
  public const int NextProgCardFieldNumber = 2;
  /// <summary>
  /// Field 2, written with tag 16 (2 shifted left by three, wire type 0).
  /// </summary>
  private uint nextProgCard_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public uint NextProgCard {
    get { return nextProgCard_; }
    set {
      nextProgCard_ = value;
    }
  }

  /// <summary>Field number for the "next_identmedium" field.</summary>
  public const int NextIdentmediumFieldNumber = 3;
  private uint nextIdentmedium_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public uint NextIdentmedium {
    get { return nextIdentmedium_; }
    set {
      nextIdentmedium_ = value;
    }
  }

  /// <summary>Field number for the "next_bxp" field.</summary>
  public const int NextBxpFieldNumber = 4;
  private uint nextBxp_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public uint NextBxp {
    get { return nextBxp_; }
    set {
      nextBxp_ = value;
    }
  }

  /// <summary>Field number for the "next_progadapt" field.</summary>
  public const int NextProgadaptFieldNumber = 5;
  private uint nextProgadapt_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public uint NextProgadapt {
    get { return nextProgadapt_; }
    set {
      nextProgadapt_ = value;
    }
  }

  /// <summary>Field number for the "next_door" field.</summary>
  public const int NextDoorFieldNumber = 6;
  /// <summary>
  /// Field 6 is written with tag 48 (6 × 8 + 0).
  /// </summary>
  private uint nextDoor_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public uint NextDoor {
    get { return nextDoor_; }
    set {
      nextDoor_ = value;
    }
  }

  /// <summary>Field number for the "next_tap" field.</summary>
  public const int NextTapFieldNumber = 7;
  private uint nextTap_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public uint NextTap {
    get { return nextTap_; }
    set {
      nextTap_ = value;
    }
  }

  /// <summary>Field number for the "next_zkz" field.</summary>
  public const int NextZkzFieldNumber = 8;
  private uint nextZkz_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public uint NextZkz {
    get { return nextZkz_; }
    set {
      nextZkz_ = value;
    }
  }

  /// <summary>Field number for the "next_steuereinheit" field.</summary>
  public const int NextSteuereinheitFieldNumber = 9;
  private uint nextSteuereinheit_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public uint NextSteuereinheit {
    get { return nextSteuereinheit_; }
    set {
      nextSteuereinheit_ = value;
    }
  }

  /// <summary>Field number for the "next_pin_terminal" field.</summary>
  public const int NextPinTerminalFieldNumber = 10;
  /// <summary>
  /// Field 10 uses tag 80, which still fits in one varint byte because it is below 128. A field
  /// numbered 16 or higher would need a two-byte tag (16 × 8 = 128), and the fixed 1 in
  /// CalculateSize would no longer hold.
  /// </summary>
  private uint nextPinTerminal_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public uint NextPinTerminal {
    get { return nextPinTerminal_; }
    set {
      nextPinTerminal_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as GetNextAvailableWhuidsResponse);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Equals(GetNextAvailableWhuidsResponse other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Compares all ten values directly and then the unknown fields. Any single difference makes
    // the instances unequal.
    if (NextActCard != other.NextActCard) return false;
    if (NextProgCard != other.NextProgCard) return false;
    if (NextIdentmedium != other.NextIdentmedium) return false;
    if (NextBxp != other.NextBxp) return false;
    if (NextProgadapt != other.NextProgadapt) return false;
    if (NextDoor != other.NextDoor) return false;
    if (NextTap != other.NextTap) return false;
    if (NextZkz != other.NextZkz) return false;
    if (NextSteuereinheit != other.NextSteuereinheit) return false;
    if (NextPinTerminal != other.NextPinTerminal) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override int GetHashCode() {
    // Zero fields are skipped, matching the rule that 0 means "not set". Instances that are equal
    // under Equals still produce the same hash.
    int hash = 1;
    if (NextActCard != 0) hash ^= NextActCard.GetHashCode();
    if (NextProgCard != 0) hash ^= NextProgCard.GetHashCode();
    if (NextIdentmedium != 0) hash ^= NextIdentmedium.GetHashCode();
    if (NextBxp != 0) hash ^= NextBxp.GetHashCode();
    if (NextProgadapt != 0) hash ^= NextProgadapt.GetHashCode();
    if (NextDoor != 0) hash ^= NextDoor.GetHashCode();
    if (NextTap != 0) hash ^= NextTap.GetHashCode();
    if (NextZkz != 0) hash ^= NextZkz.GetHashCode();
    if (NextSteuereinheit != 0) hash ^= NextSteuereinheit.GetHashCode();
    if (NextPinTerminal != 0) hash ^= NextPinTerminal.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Tags 8 through 80 are the field number times eight with wire type 0 (varint). Fields are
    // written in ascending field-number order, and zero values are left out, so an instance with
    // all fields 0 and no unknown fields writes zero bytes.
    if (NextActCard != 0) {
      output.WriteRawTag(8);
      output.WriteUInt32(NextActCard);
    }
    if (NextProgCard != 0) {
      output.WriteRawTag(16);
      output.WriteUInt32(NextProgCard);
    }
    if (NextIdentmedium != 0) {
      output.WriteRawTag(24);
      output.WriteUInt32(NextIdentmedium);
    }
    if (NextBxp != 0) {
      output.WriteRawTag(32);
      output.WriteUInt32(NextBxp);
    }
    if (NextProgadapt != 0) {
      output.WriteRawTag(40);
      output.WriteUInt32(NextProgadapt);
    }
    if (NextDoor != 0) {
      output.WriteRawTag(48);
      output.WriteUInt32(NextDoor);
    }
    if (NextTap != 0) {
      output.WriteRawTag(56);
      output.WriteUInt32(NextTap);
    }
    if (NextZkz != 0) {
      output.WriteRawTag(64);
      output.WriteUInt32(NextZkz);
    }
    if (NextSteuereinheit != 0) {
      output.WriteRawTag(72);
      output.WriteUInt32(NextSteuereinheit);
    }
    if (NextPinTerminal != 0) {
      output.WriteRawTag(80);
      output.WriteUInt32(NextPinTerminal);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    // Each present field costs one tag byte plus the varint length of its value. For example,
    // NextDoor = 300 needs a 2-byte varint, so it adds 1 + 2 = 3, and a value of 127 adds 1 + 1 =
    // 2. The zero checks must mirror InternalWriteTo.
    if (NextActCard != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(NextActCard);
    }
    if (NextProgCard != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(NextProgCard);
    }
    if (NextIdentmedium != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(NextIdentmedium);
    }
    if (NextBxp != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(NextBxp);
    }
    if (NextProgadapt != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(NextProgadapt);
    }
    if (NextDoor != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(NextDoor);
    }
    if (NextTap != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(NextTap);
    }
    if (NextZkz != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(NextZkz);
    }
    if (NextSteuereinheit != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(NextSteuereinheit);
    }
    if (NextPinTerminal != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(NextPinTerminal);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(GetNextAvailableWhuidsResponse other) {
    // Merging from null leaves this instance unchanged.
    if (other == null) {
      return;
    }
    // Only nonzero values in other overwrite this instance, so a merge can never reset a field to
    // 0. For example, with NextTap at 5 here, other.NextTap = 0 keeps 5, and other.NextTap = 7
    // sets 7.
    if (other.NextActCard != 0) {
      NextActCard = other.NextActCard;
    }
    if (other.NextProgCard != 0) {
      NextProgCard = other.NextProgCard;
    }
    if (other.NextIdentmedium != 0) {
      NextIdentmedium = other.NextIdentmedium;
    }
    if (other.NextBxp != 0) {
      NextBxp = other.NextBxp;
    }
    if (other.NextProgadapt != 0) {
      NextProgadapt = other.NextProgadapt;
    }
    if (other.NextDoor != 0) {
      NextDoor = other.NextDoor;
    }
    if (other.NextTap != 0) {
      NextTap = other.NextTap;
    }
    if (other.NextZkz != 0) {
      NextZkz = other.NextZkz;
    }
    if (other.NextSteuereinheit != 0) {
      NextSteuereinheit = other.NextSteuereinheit;
    }
    if (other.NextPinTerminal != 0) {
      NextPinTerminal = other.NextPinTerminal;
    }
    // Unknown fields from other are added to this instance's set.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Reads into this existing instance, so fields missing from the input keep their current
    // values.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // The loop runs until ReadTag returns 0 at the end of the input or of the enclosing length
    // limit.
    while ((tag = input.ReadTag()) != 0) {
    // Wire type 4 (end group) in the low three bits stops parsing and leaves that tag for the
    // enclosing reader.
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
      default:
        // Unmatched tags are kept, including a known field number sent with a non-varint wire
        // type; for example, tag 10 here is field 1 as length-delimited.
        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
        break;
      case 8: {
        // Each case reads one varint. If a field appears more than once, the last value read wins.
        NextActCard = input.ReadUInt32();
        break;
      }
      case 16: {
        NextProgCard = input.ReadUInt32();
        break;
      }
      case 24: {
        NextIdentmedium = input.ReadUInt32();
        break;
      }
      case 32: {
        NextBxp = input.ReadUInt32();
        break;
      }
      case 40: {
        NextProgadapt = input.ReadUInt32();
        break;
      }
      case 48: {
        NextDoor = input.ReadUInt32();
        break;
      }
      case 56: {
        NextTap = input.ReadUInt32();
        break;
      }
      case 64: {
        NextZkz = input.ReadUInt32();
        break;
      }
      case 72: {
        NextSteuereinheit = input.ReadUInt32();
        break;
      }
      case 80: {
        // A value read as 0 is stored like any other, but InternalWriteTo will then leave that
        // field out.
        NextPinTerminal = input.ReadUInt32();
        break;
      }
    }
    }
  }

}

}

#endregion
