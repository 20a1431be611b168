/*
 * Defines three Google.Protobuf message classes that describe a connection. ConnectionViaBxp wraps
 * one BxpConnection, ProgadaptConnection holds at most one of four transport messages in a oneof,
 * and ConnectionViaProgadapt wraps one ProgadaptConnection, so a ProgadaptConnection sits inside
 * ConnectionViaProgadapt and can itself hold a ConnectionViaBxp. In every class, WriteTo and
 * MergeFrom(CodedInputStream) hand off to InternalWriteTo and InternalMergeFrom. Those methods
 * write or read each submessage as a tagged, length-delimited field, and they keep any
 * unrecognised field in _unknownFields so it is written back out. Clone makes a deep copy,
 * MergeFrom(other) merges field by field, and Equals and GetHashCode compare the submessage that
 * is set together with the unknown fields.
 */
#pragma warning disable 1591, 0612, 3021, 8981, CS0612, CS0618
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace blueControlAPI.WhComm.Connection {


  /// <summary>
  /// BXP via teltetix.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class ConnectionViaBxp : pb::IMessage<ConnectionViaBxp>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One parser is shared by the whole class; its factory creates an empty message, which the
    /// parser then fills from the input.
    /// </summary>
    private static readonly pb::MessageParser<ConnectionViaBxp> _parser = new pb::MessageParser<ConnectionViaBxp>(() => new ConnectionViaBxp());
    /// <summary>
    /// Holds fields whose tags this class does not handle. It stays null until the first such field
    /// is read, is written after the known field, and is included in Equals, GetHashCode and
    /// CalculateSize.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<ConnectionViaBxp> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's descriptor by its position in the message list of
      // TeltetixConnectionReflection.Descriptor.
      get { return global::blueControlAPI.WhComm.Connection.TeltetixConnectionReflection.Descriptor.MessageTypes[13]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ConnectionViaBxp() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ConnectionViaBxp(ConnectionViaBxp other) : this() {
      // The submessage is cloned, so later changes to the copy's Connection do not reach the
      // source; a null field stays null.
      connection_ = other.connection_ != null ? other.connection_.Clone() : null;
      // Unknown fields are copied as well, so a clone writes the same bytes as its source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ConnectionViaBxp Clone() {
      return new ConnectionViaBxp(this);
    }

    /// <summary>Field number for the "connection" field.</summary>
    public const int ConnectionFieldNumber = 1;
    /// <summary>
    /// Null means the field is absent: nothing is written for it and it adds nothing to the size.
    /// </summary>
    private global::blueControlAPI.WhComm.Connection.BxpConnection connection_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Connection.BxpConnection Connection {
      get { return connection_; }
      // Stores the reference as given, with no copy, so the caller and this message share the same
      // BxpConnection; null is accepted and clears the field.
      set {
        connection_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as ConnectionViaBxp);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(ConnectionViaBxp other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and one null as unequal; otherwise it calls
      // BxpConnection.Equals, so the comparison is by value.
      if (!object.Equals(Connection, other.Connection)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Absent parts add nothing to the hash, so a message with no connection and no unknown
      // fields always hashes to 1.
      if (connection_ != null) hash ^= Connection.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Produces the JSON-style diagnostic text that the DebuggerDisplay attribute shows.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage sends the write on to InternalWriteTo below.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (connection_ != null) {
        // Tag 10 is field number 1 shifted left by three (8) OR wire type 2, which is
        // length-delimited. WriteMessage then writes the length prefix followed by the submessage
        // bytes.
        output.WriteRawTag(10);
        output.WriteMessage(Connection);
      }
      if (_unknownFields != null) {
        // Unknown fields are written last, after the known field, so they survive a
        // parse-and-write round trip.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (connection_ != null) {
        // Adds one byte for tag 10, plus ComputeMessageSize, which counts the length prefix. For
        // example, a 5-byte submessage takes 1 byte of length plus 5 bytes, and with the tag that
        // is 7 bytes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Connection);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(ConnectionViaBxp other) {
      // Merging from null does nothing.
      if (other == null) {
        return;
      }
      // An absent field in other leaves ours unchanged, while a present one is merged into our
      // existing submessage rather than replacing it.
      if (other.connection_ != null) {
        if (connection_ == null) {
          // Creating an empty target first means the merge gives an independent copy of other's
          // values instead of sharing other's instance.
          Connection = new global::blueControlAPI.WhComm.Connection.BxpConnection();
        }
        Connection.MergeFrom(other.Connection);
      }
      // Other's unknown fields are added to ours.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Existing values are kept, and whatever is read is merged on top through InternalMergeFrom.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        // Wire type 4 marks the end of a group; returning here lets an enclosing group parse
        // continue.
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch(tag) {
          default:
            // Any other tag is stored as an unknown field instead of being dropped. This includes
            // field 1 with a wire type other than 2, such as tag 8.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once, the later occurrences merge into the same
            // submessage rather than replacing it.
            if (connection_ == null) {
              Connection = new global::blueControlAPI.WhComm.Connection.BxpConnection();
            }
            input.ReadMessage(Connection);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// The type of connection used by ProgAdapt.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class ProgadaptConnection : pb::IMessage<ProgadaptConnection>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser that creates empty ProgadaptConnection instances to fill.
    /// </summary>
    private static readonly pb::MessageParser<ProgadaptConnection> _parser = new pb::MessageParser<ProgadaptConnection>(() => new ProgadaptConnection());
    /// <summary>
    /// Unknown fields, kept and written back just as in ConnectionViaBxp.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<ProgadaptConnection> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Descriptor lookup by position in the same reflection descriptor list.
      get { return global::blueControlAPI.WhComm.Connection.TeltetixConnectionReflection.Descriptor.MessageTypes[14]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ProgadaptConnection() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ProgadaptConnection(ProgadaptConnection other) : this() {
      // Only the active member is cloned. When the source case is None nothing is copied, and the
      // copy's case stays None.
      switch (other.ConnectionCase) {
        case ConnectionOneofCase.ViaBxp:
          ViaBxp = other.ViaBxp.Clone();
          break;
        case ConnectionOneofCase.ViaSerial:
          ViaSerial = other.ViaSerial.Clone();
          break;
        case ConnectionOneofCase.ViaUsb:
          ViaUsb = other.ViaUsb.Clone();
          break;
        case ConnectionOneofCase.ViaGrpcStream:
          ViaGrpcStream = other.ViaGrpcStream.Clone();
          break;
      }

      // Unknown fields are copied regardless of which case is active.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ProgadaptConnection Clone() {
      return new ProgadaptConnection(this);
    }

    /// <summary>Field number for the "via_bxp" field.</summary>
    public const int ViaBxpFieldNumber = 1;
    /// <summary>Field number for the "via_serial" field.</summary>
    public const int ViaSerialFieldNumber = 2;
    /// <summary>Field number for the "via_usb" field.</summary>
    public const int ViaUsbFieldNumber = 3;
    /// <summary>Field number for the "via_grpc_stream" field.</summary>
    public const int ViaGrpcStreamFieldNumber = 4;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ConnectionViaBxp ViaBxp {
      // Returns null unless ViaBxp is the active case, so reading an inactive member never casts
      // connection_ to the wrong type.
      get { return connectionCase_ == ConnectionOneofCase.ViaBxp ? (ConnectionViaBxp) connection_ : null; }
      set {
        connection_ = value;
        // Setting a value replaces whatever member was active. Setting null clears the oneof to
        // None even if another member was active: after ViaSerial = s and then ViaBxp = null, the
        // case is None and s is gone.
        connectionCase_ = value == null ? ConnectionOneofCase.None : ConnectionOneofCase.ViaBxp;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ConnectionViaSerial ViaSerial {
      // Returns null unless ViaSerial is the active case.
      get { return connectionCase_ == ConnectionOneofCase.ViaSerial ? (ConnectionViaSerial) connection_ : null; }
      set {
        connection_ = value;
        // Same replace-or-clear rule as ViaBxp, with case ViaSerial.
        connectionCase_ = value == null ? ConnectionOneofCase.None : ConnectionOneofCase.ViaSerial;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ConnectionViaUsb ViaUsb {
      // Returns null unless ViaUsb is the active case.
      get { return connectionCase_ == ConnectionOneofCase.ViaUsb ? (ConnectionViaUsb) connection_ : null; }
      set {
        connection_ = value;
        // Same replace-or-clear rule, with case ViaUsb.
        connectionCase_ = value == null ? ConnectionOneofCase.None : ConnectionOneofCase.ViaUsb;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ConnectionViaGrpcStream ViaGrpcStream {
      // Returns null unless ViaGrpcStream is the active case.
      get { return connectionCase_ == ConnectionOneofCase.ViaGrpcStream ? (ConnectionViaGrpcStream) connection_ : null; }
      set {
        connection_ = value;
        // Same replace-or-clear rule, with case ViaGrpcStream.
        connectionCase_ = value == null ? ConnectionOneofCase.None : ConnectionOneofCase.ViaGrpcStream;
      }
    }

    /// <summary>
    /// One storage slot shared by all four members; which type it holds is known only from
    /// connectionCase_, so the two fields must always be changed together.
    /// </summary>
    private object connection_;
    /// <summary>Enum of possible cases for the "connection" oneof.</summary>
    public enum ConnectionOneofCase {
      /// <summary>
      /// None means no member is set; the other values match the field numbers 1 to 4 of their
      /// members.
      /// </summary>
      None = 0,
      ViaBxp = 1,
      ViaSerial = 2,
      ViaUsb = 3,
      ViaGrpcStream = 4,
    }
    /// <summary>
    /// Starts as None, so a new message has no connection.
    /// </summary>
    private ConnectionOneofCase connectionCase_ = ConnectionOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ConnectionOneofCase ConnectionCase {
      get { return connectionCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearConnection() {
      // Resets the case and drops the stored member together, which keeps the pair consistent.
      connectionCase_ = ConnectionOneofCase.None;
      connection_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as ProgadaptConnection);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(ProgadaptConnection other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Because inactive getters return null, these four checks pass only when both messages hold
      // equal values in the same slot, or both hold nothing.
      if (!object.Equals(ViaBxp, other.ViaBxp)) return false;
      if (!object.Equals(ViaSerial, other.ViaSerial)) return false;
      if (!object.Equals(ViaUsb, other.ViaUsb)) return false;
      if (!object.Equals(ViaGrpcStream, other.ViaGrpcStream)) return false;
      // The case values are compared directly as well.
      if (ConnectionCase != other.ConnectionCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Only the active member adds to the hash, because the other members' getters would return
      // null.
      if (connectionCase_ == ConnectionOneofCase.ViaBxp) hash ^= ViaBxp.GetHashCode();
      if (connectionCase_ == ConnectionOneofCase.ViaSerial) hash ^= ViaSerial.GetHashCode();
      if (connectionCase_ == ConnectionOneofCase.ViaUsb) hash ^= ViaUsb.GetHashCode();
      if (connectionCase_ == ConnectionOneofCase.ViaGrpcStream) hash ^= ViaGrpcStream.GetHashCode();
      // The case number is mixed in, so equal payloads under different cases usually hash
      // differently.
      hash ^= (int) connectionCase_;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // At most one of these branches runs, because the case holds a single value. The tags 10,
      // 18, 26 and 34 are fields 1 to 4 with wire type 2, computed as n shifted left by three, OR
      // 2.
      if (connectionCase_ == ConnectionOneofCase.ViaBxp) {
        output.WriteRawTag(10);
        output.WriteMessage(ViaBxp);
      }
      if (connectionCase_ == ConnectionOneofCase.ViaSerial) {
        output.WriteRawTag(18);
        output.WriteMessage(ViaSerial);
      }
      if (connectionCase_ == ConnectionOneofCase.ViaUsb) {
        output.WriteRawTag(26);
        output.WriteMessage(ViaUsb);
      }
      if (connectionCase_ == ConnectionOneofCase.ViaGrpcStream) {
        output.WriteRawTag(34);
        output.WriteMessage(ViaGrpcStream);
      }
      // Unknown fields follow whichever member was written.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      // Each member adds a one-byte tag plus its length-prefixed size; the tag fits in one byte
      // because the field numbers are below 16.
      if (connectionCase_ == ConnectionOneofCase.ViaBxp) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ViaBxp);
      }
      if (connectionCase_ == ConnectionOneofCase.ViaSerial) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ViaSerial);
      }
      if (connectionCase_ == ConnectionOneofCase.ViaUsb) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ViaUsb);
      }
      if (connectionCase_ == ConnectionOneofCase.ViaGrpcStream) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ViaGrpcStream);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(ProgadaptConnection other) {
      if (other == null) {
        return;
      }
      // If other's case differs from ours, our getter returns null and a new empty member is
      // assigned. That switches our case and discards our previous member. If the cases match,
      // other's values merge into our existing member.
      switch (other.ConnectionCase) {
        case ConnectionOneofCase.ViaBxp:
          if (ViaBxp == null) {
            ViaBxp = new global::blueControlAPI.WhComm.Connection.ConnectionViaBxp();
          }
          ViaBxp.MergeFrom(other.ViaBxp);
          break;
        case ConnectionOneofCase.ViaSerial:
          if (ViaSerial == null) {
            ViaSerial = new global::blueControlAPI.WhComm.Connection.ConnectionViaSerial();
          }
          ViaSerial.MergeFrom(other.ViaSerial);
          break;
        case ConnectionOneofCase.ViaUsb:
          if (ViaUsb == null) {
            ViaUsb = new global::blueControlAPI.WhComm.Connection.ConnectionViaUsb();
          }
          ViaUsb.MergeFrom(other.ViaUsb);
          break;
        case ConnectionOneofCase.ViaGrpcStream:
          if (ViaGrpcStream == null) {
            ViaGrpcStream = new global::blueControlAPI.WhComm.Connection.ConnectionViaGrpcStream();
          }
          ViaGrpcStream.MergeFrom(other.ViaGrpcStream);
          break;
      }

      // Unknown fields are merged whatever the case is.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reading merges into the current state through InternalMergeFrom.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        // Wire type 4 ends a group, so parsing stops here.
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch(tag) {
          default:
            // Unrecognised tags, or known field numbers with an unexpected wire type, are kept as
            // unknown fields.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A fresh builder is used so that a member of another type that is already active is
            // replaced rather than merged into.
            global::blueControlAPI.WhComm.Connection.ConnectionViaBxp subBuilder = new global::blueControlAPI.WhComm.Connection.ConnectionViaBxp();
            if (connectionCase_ == ConnectionOneofCase.ViaBxp) {
              // If ViaBxp is already active, its current content is copied in first, so a repeated
              // field 1 merges with it instead of overwriting it.
              subBuilder.MergeFrom(ViaBxp);
            }
            input.ReadMessage(subBuilder);
            // Assigning through the setter also switches the case to ViaBxp.
            ViaBxp = subBuilder;
            break;
          }
          case 18: {
            // Same pattern for tag 18, field 2, ViaSerial: start fresh, and copy in the old
            // content only if ViaSerial was active.
            global::blueControlAPI.WhComm.Connection.ConnectionViaSerial subBuilder = new global::blueControlAPI.WhComm.Connection.ConnectionViaSerial();
            if (connectionCase_ == ConnectionOneofCase.ViaSerial) {
              subBuilder.MergeFrom(ViaSerial);
            }
            input.ReadMessage(subBuilder);
            ViaSerial = subBuilder;
            break;
          }
          case 26: {
            // Same pattern for tag 26, field 3, ViaUsb.
            global::blueControlAPI.WhComm.Connection.ConnectionViaUsb subBuilder = new global::blueControlAPI.WhComm.Connection.ConnectionViaUsb();
            if (connectionCase_ == ConnectionOneofCase.ViaUsb) {
              subBuilder.MergeFrom(ViaUsb);
            }
            input.ReadMessage(subBuilder);
            ViaUsb = subBuilder;
            break;
          }
          case 34: {
            // Same pattern for tag 34, field 4, ViaGrpcStream; the last member read decides the
            // final case.
            global::blueControlAPI.WhComm.Connection.ConnectionViaGrpcStream subBuilder = new global::blueControlAPI.WhComm.Connection.ConnectionViaGrpcStream();
            if (connectionCase_ == ConnectionOneofCase.ViaGrpcStream) {
              subBuilder.MergeFrom(ViaGrpcStream);
            }
            input.ReadMessage(subBuilder);
            ViaGrpcStream = subBuilder;
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// ProgAdapt via teltetix.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class ConnectionViaProgadapt : pb::IMessage<ConnectionViaProgadapt>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser creating empty ConnectionViaProgadapt instances.
    /// </summary>
    private static readonly pb::MessageParser<ConnectionViaProgadapt> _parser = new pb::MessageParser<ConnectionViaProgadapt>(() => new ConnectionViaProgadapt());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<ConnectionViaProgadapt> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Descriptor lookup by position in the same reflection descriptor list.
      get { return global::blueControlAPI.WhComm.Connection.TeltetixConnectionReflection.Descriptor.MessageTypes[15]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ConnectionViaProgadapt() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ConnectionViaProgadapt(ConnectionViaProgadapt other) : this() {
      // Deep-copies the nested ProgadaptConnection, which in turn clones only its active member.
      connection_ = other.connection_ != null ? other.connection_.Clone() : null;
      // Unknown fields are copied too.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ConnectionViaProgadapt Clone() {
      return new ConnectionViaProgadapt(this);
    }

    /// <summary>Field number for the "connection" field.</summary>
    public const int ConnectionFieldNumber = 1;
    /// <summary>
    /// Null means absent; nothing is written or counted for it.
    /// </summary>
    private global::blueControlAPI.WhComm.Connection.ProgadaptConnection connection_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::blueControlAPI.WhComm.Connection.ProgadaptConnection Connection {
      get { return connection_; }
      set {
        // The reference is stored without a copy, so it is shared with the caller.
        connection_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as ConnectionViaProgadapt);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(ConnectionViaProgadapt other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Null-aware comparison; otherwise it uses ProgadaptConnection.Equals, which also compares
      // the oneof case.
      if (!object.Equals(Connection, other.Connection)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // A message with neither part set hashes to 1.
      if (connection_ != null) hash ^= Connection.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (connection_ != null) {
        // Tag 10 is field 1, length-delimited; the nested message carries its own oneof tags
        // inside the length prefix.
        output.WriteRawTag(10);
        output.WriteMessage(Connection);
      }
      if (_unknownFields != null) {
        // Unknown fields are written after the known field.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (connection_ != null) {
        // One byte of tag plus the nested message's length-prefixed size.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Connection);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(ConnectionViaProgadapt other) {
      if (other == null) {
        return;
      }
      // Merges into the existing nested message, so the oneof rules of
      // ProgadaptConnection.MergeFrom decide whether our transport member is kept or replaced.
      if (other.connection_ != null) {
        if (connection_ == null) {
          Connection = new global::blueControlAPI.WhComm.Connection.ProgadaptConnection();
        }
        Connection.MergeFrom(other.Connection);
      }
      // Other's unknown fields are added to ours.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads through InternalMergeFrom, keeping values already set.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        // An end-group tag stops parsing.
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch(tag) {
          default:
            // Unrecognised tags are kept so they are written back out.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A repeated field 1 is read into the same ProgadaptConnection, so its parser's merge
            // rules apply across the occurrences.
            if (connection_ == null) {
              Connection = new global::blueControlAPI.WhComm.Connection.ProgadaptConnection();
            }
            input.ReadMessage(Connection);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
