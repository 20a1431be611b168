#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace blueControlAPI.WhComm.EtbMotoreinheit {

  /// <summary>Holder for reflection information generated from the motor unit proto file.</summary>
  public static class TeltetixEtbMotoreinheitReflection {

    #region Descriptor
    /// <summary>File descriptor for the motor unit proto file.</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Builds the file descriptor once, on first use of this type. The embedded bytes are a
    /// serialized descriptor and must match the message classes listed below.
    /// </summary>
    static TeltetixEtbMotoreinheitReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cjp3aGNvbW1fYmx1ZWNvbnRyb2wvcHJvdG9fZ2VuL3doY29tbV9ldGJfbW90",
            "b3JlaW5oZWl0LnByb3RvEhd3aGNvbW1fZXRiX21vdG9yZWluaGVpdBowd2hj",
            "b21tX2JsdWVjb250cm9sL3Byb3RvX2dlbi93aGNvbW1fY29tbW9uLnByb3Rv",
            "GjR3aGNvbW1fYmx1ZWNvbnRyb2wvcHJvdG9fZ2VuL3doY29tbV9jb25uZWN0",
            "aW9uLnByb3RvGjB3aGNvbW1fYmx1ZWNvbnRyb2wvcHJvdG9fZ2VuL3doY29t",
            "bV9lcnJvcnMucHJvdG8iQQoPSWRlbnRpZnlSZXF1ZXN0Ei4KCmNvbm5lY3Rp",
            "b24YASABKAsyGi5FdGJNb3RvcmVpbmhlaXRDb25uZWN0aW9uIoMBChdJZGVu",
            "dGlmeVJlc3BvbnNlT3JFcnJvchI9CghyZXNwb25zZRgBIAEoCzIpLndoY29t",
            "bV9ldGJfbW90b3JlaW5oZWl0LklkZW50aWZ5UmVzcG9uc2VIABIfCgVlcnJv",
            "chgCIAEoCzIOLkVycm9yUmVzcG9uc2VIAEIICgZyZXN1bHQiUwoQSWRlbnRp",
            "ZnlSZXNwb25zZRINCgV3aHVpZBgBIAEoDRIVCg1hbmxhZ2VubnVtbWVyGAIg",
            "ASgJEhkKB3ZlcnNpb24YAyABKAsyCC5WZXJzaW9uIoIBChVVcGRhdGVGaXJt",
            "d2FyZVJlcXVlc3QSLgoKY29ubmVjdGlvbhgBIAEoCzIaLkV0Yk1vdG9yZWlu",
            "aGVpdENvbm5lY3Rpb24SDQoFd2h1aWQYAiABKA0SEwoLdXBkYXRlX2ZpbGUY",
            "AyABKAwSFQoNc3lzdGVtX251bWJlchgEIAEoCTLhAQoPRXRiTW90b3JlaW5o",
            "ZWl0EmgKCElkZW50aWZ5Eigud2hjb21tX2V0Yl9tb3RvcmVpbmhlaXQuSWRl",
            "bnRpZnlSZXF1ZXN0GjAud2hjb21tX2V0Yl9tb3RvcmVpbmhlaXQuSWRlbnRp",
            "ZnlSZXNwb25zZU9yRXJyb3IiABJkCg5VcGRhdGVGaXJtd2FyZRIuLndoY29t",
            "bV9ldGJfbW90b3JlaW5oZWl0LlVwZGF0ZUZpcm13YXJlUmVxdWVzdBoeLlVw",
            "ZGF0ZUZpcm13YXJlUmVzcG9uc2VPckVycm9yIgAwAUIoqgIlYmx1ZUNvbnRy",
            "b2xBUEkuV2hDb21tLkV0Yk1vdG9yZWluaGVpdGIGcHJvdG8z"));
      // The dependency descriptors must be initialized first, because this file's messages refer
      // to their types. The type-info entries must follow the declaration order, because message
      // descriptors are looked up by index.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::blueControlAPI.WhComm.Common.TeltetixCommonReflection.Descriptor, global::blueControlAPI.WhComm.Connection.TeltetixConnectionReflection.Descriptor, global::blueControlAPI.WhComm.Common.TeltetixErrorsReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.EtbMotoreinheit.IdentifyRequest), global::blueControlAPI.WhComm.EtbMotoreinheit.IdentifyRequest.Parser, new[]{ "Connection" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.EtbMotoreinheit.IdentifyResponseOrError), global::blueControlAPI.WhComm.EtbMotoreinheit.IdentifyResponseOrError.Parser, new[]{ "Response", "Error" }, new[]{ "Result" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.EtbMotoreinheit.IdentifyResponse), global::blueControlAPI.WhComm.EtbMotoreinheit.IdentifyResponse.Parser, new[]{ "Lanbenex", "Anlagennummer", "Version" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.EtbMotoreinheit.UpdateFirmwareRequest), global::blueControlAPI.WhComm.EtbMotoreinheit.UpdateFirmwareRequest.Parser, new[]{ "Connection", "Lanbenex", "UpdateFile", "SystemNumber" }, null, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  /// <summary>
  /// Request for the Identify call on the motor lock unit. It only carries the connection to the
  /// target unit.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class IdentifyRequest : pb::IMessage<IdentifyRequest>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<IdentifyRequest> _parser = new pb::MessageParser<IdentifyRequest>(() => new IdentifyRequest());
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "connection" field.</summary>
    public const int ConnectionFieldNumber = 1;

    /// <summary>
    /// Null until set. An unset connection is not serialized at all, so a receiver sees no
    /// connection rather than an empty one.
    /// </summary>
    private global::blueControlAPI.WhComm.Connection.EtbMotoreinheitConnection connection_;

    /// <summary>
    /// Getter to access the parsing logic for this message, and get
    /// any errors that may have arisen in doing so.
    /// </summary>
    public static pb::MessageParser<IdentifyRequest> Parser { get { return _parser; } }

    /// <summary>
    /// Getter to get the message descriptor.
    /// </summary>
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 matches the first entry in the type-info array of the reflection class above.
      get { return global::blueControlAPI.WhComm.EtbMotoreinheit.TeltetixEtbMotoreinheitReflection.Descriptor.MessageTypes[0]; }
    }

    /// <summary>
    /// Getter to get the message descriptor.
    /// </summary>
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Default parameterless constructor.
    /// </summary>
    public IdentifyRequest() {
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    public IdentifyRequest(IdentifyRequest other) : this() {
      // Deep-copies the connection so the clone and the source can be changed independently.
      connection_ = other.connection_ != null ? other.connection_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Creates a deep clone of this object.
    /// </summary>
    public IdentifyRequest Clone() {
      return new IdentifyRequest(this);
    }

    public global::blueControlAPI.WhComm.Connection.EtbMotoreinheitConnection Connection {
      get { return connection_; }
      set {
        // The reference is kept as given, with no copy. Null clears the field.
        connection_ = value;
      }
    }

    /// <summary>
    /// Attempts to determine if this message is equal to a specified object.
    /// Returns false if <paramref name="other"/> parameter is <c>null</c>
    /// or is not a <see cref="global::Google.Protobuf.IMessage"/>.
    /// </summary>
    public override bool Equals(object other) {
      return Equals(other as IdentifyRequest);
    }

    /// <summary>
    /// Attempts to determine if this message is equal to a specified object.
    /// </summary>
    public bool Equals(IdentifyRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Two requests with no connection are equal. An unset connection differs from an empty
      // connection object.
      if (!object.Equals(Connection, other.Connection)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <returns>
    /// Returns a hash code value for this object.
    /// </returns>
    public override int GetHashCode() {
      int hash = 1;
      if (connection_ != null) hash ^= Connection.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Returns a diagnostic string representing this object.
    /// Should not be relied upon to provide any particular format, and may
    /// change between versions of the library.
    /// </summary>
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes this message to the specified coded output stream.
    /// </summary>
    /// <param name="output">The coded output stream.</param>
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (connection_ != null) {
        // Tag 10 is field 1, length-delimited: (1 << 3) | 2.
        output.WriteRawTag(10);
        output.WriteMessage(Connection);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Calculates the size of this message for Protocol Buffers.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (connection_ != null) {
        // Counts 1 byte for the tag plus the length prefix and body of the connection message.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Connection);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Merges the given message into this one.
    /// </summary>
    /// <param name="other">The message to merge into this one.</param>
    public void MergeFrom(IdentifyRequest other) {
      if (other == null) {
        return;
      }
      if (other.connection_ != null) {
        // An existing connection is merged into, not replaced. Fields the source leaves unset keep
        // their current values.
        if (connection_ == null) {
          Connection = new global::blueControlAPI.WhComm.Connection.EtbMotoreinheitConnection();
        }
        Connection.MergeFrom(other.Connection);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Merges the given message into this one.
    /// </summary>
    /// <param name="input">The message to merge into this one.</param>
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        // Wire type 4 is an end-group tag. Parsing returns here so an enclosing group parser can
        // consume it.
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch(tag) {
          default:
            // Unrecognised fields are preserved and written back out by InternalWriteTo.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
            case 10: {
              // A repeated field 1 on the wire merges into the same connection instance.
              if (connection_ == null) {
                Connection = new global::blueControlAPI.WhComm.Connection.EtbMotoreinheitConnection();
              }
              input.ReadMessage(Connection);
              break;
            }
        }
      }
    }

  }
  #endregion
}

#endregion Designer generated code
