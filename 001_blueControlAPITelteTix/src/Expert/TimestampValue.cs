#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace blueControlAPI.WhComm.Expert {

  #region Messages
  /// <summary>
  /// Holds a point-in-time setting together with its allowed range, default and precision. The four
  /// Timestamp fields are message-typed, so each can be null and null means "not set".
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class TimestampValue : pb::IMessage<TimestampValue>
      , pb::IBufferMessage
      {
    private static readonly pb::MessageParser<TimestampValue> _parser = new pb::MessageParser<TimestampValue>(() => new TimestampValue());
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "value" field.</summary>
    public const int ValueFieldNumber = 1;

    /// <summary>
    /// Null until assigned or read from the wire. Serialization, size and hash skip this field
    /// while it is null.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp value_;

    /// <summary>Field number for the "min_value" field.</summary>
    public const int MinValueFieldNumber = 2;

    private global::Google.Protobuf.WellKnownTypes.Timestamp minValue_;

    /// <summary>Field number for the "max_value" field.</summary>
    public const int MaxValueFieldNumber = 3;

    private global::Google.Protobuf.WellKnownTypes.Timestamp maxValue_;

    /// <summary>Field number for the "default_value" field.</summary>
    public const int DefaultValueFieldNumber = 4;

    private global::Google.Protobuf.WellKnownTypes.Timestamp defaultValue_;

    /// <summary>Field number for the "precision" field.</summary>
    public const int PrecisionFieldNumber = 5;

    /// <summary>
    /// Days is enum value 0, the proto3 default. A message whose precision is Days writes no bytes
    /// for field 5, so a reader cannot tell "Days" from "not sent".
    /// </summary>
    private global::blueControlAPI.WhComm.Expert.TimestampValue.Types.Precision precision_ = global::blueControlAPI.WhComm.Expert.TimestampValue.Types.Precision.Days;

    /// <summary>
    /// Getter to access the parsing logic for this message, and get
    /// any errors that may have arisen in doing so.
    /// </summary>
    public static pb::MessageParser<TimestampValue> Parser { get { return _parser; } }

    /// <summary>
    /// Getter to get the message descriptor.
    /// </summary>
    public static pbr::MessageDescriptor Descriptor {
      // Index 11 is this message's position in the Expert file descriptor. If the message order in
      // that file changes, this index must change with it or the wrong descriptor is returned.
      get { return global::blueControlAPI.WhComm.Expert.TeltetixExpertReflection.Descriptor.MessageTypes[11]; }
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
    public TimestampValue() {
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    public TimestampValue(TimestampValue other) : this() {
      // Each Timestamp is cloned so the copy shares no mutable sub-message with the source. A null
      // field stays null.
      value_ = other.value_ != null ? other.value_.Clone() : null;
      minValue_ = other.minValue_ != null ? other.minValue_.Clone() : null;
      maxValue_ = other.maxValue_ != null ? other.maxValue_.Clone() : null;
      defaultValue_ = other.defaultValue_ != null ? other.defaultValue_.Clone() : null;
      precision_ = other.precision_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Creates a deep clone of this object.
    /// </summary>
    public TimestampValue Clone() {
      return new TimestampValue(this);
    }

    public global::Google.Protobuf.WellKnownTypes.Timestamp Value {
      get { return value_; }
      set {
        // Stores the reference as given, with no copy. Later changes to the caller's Timestamp
        // show up here. Null clears the field.
        value_ = value;
      }
    }

    public global::Google.Protobuf.WellKnownTypes.Timestamp MinValue {
      get { return minValue_; }
      set {
        minValue_ = value;
      }
    }

    public global::Google.Protobuf.WellKnownTypes.Timestamp MaxValue {
      get { return maxValue_; }
      set {
        maxValue_ = value;
      }
    }

    public global::Google.Protobuf.WellKnownTypes.Timestamp DefaultValue {
      get { return defaultValue_; }
      set {
        defaultValue_ = value;
      }
    }

    public global::blueControlAPI.WhComm.Expert.TimestampValue.Types.Precision Precision {
      get { return precision_; }
      set {
        precision_ = value;
      }
    }

    /// <summary>
    /// Attempts to determine if this message is equal to a specified object.
    /// Returns false if <paramref name="other"/> parameter is <c>null</c>
    /// or is not a <see cref="global::Google.Protobuf.IMessage"/>.
    /// </summary>
    public override bool Equals(object other) {
      return Equals(other as TimestampValue);
    }

    /// <summary>
    /// Attempts to determine if this message is equal to a specified object.
    /// </summary>
    public bool Equals(TimestampValue other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and a null as unequal to any set Timestamp. So an
      // unset bound differs from a bound set to the epoch.
      if (!object.Equals(Value, other.Value)) return false;
      if (!object.Equals(MinValue, other.MinValue)) return false;
      if (!object.Equals(MaxValue, other.MaxValue)) return false;
      if (!object.Equals(DefaultValue, other.DefaultValue)) return false;
      if (Precision != other.Precision) return false;
      // Unknown fields count toward equality. Two messages with the same known fields but
      // different unrecognised data are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <returns>
    /// Returns a hash code value for this object.
    /// </returns>
    public override int GetHashCode() {
      int hash = 1;
      if (value_ != null) hash ^= Value.GetHashCode();
      if (minValue_ != null) hash ^= MinValue.GetHashCode();
      if (maxValue_ != null) hash ^= MaxValue.GetHashCode();
      if (defaultValue_ != null) hash ^= DefaultValue.GetHashCode();
      // Precision adds to the hash only when it is not Days. This mirrors the write path, so
      // messages that serialize the same also hash the same.
      if (Precision != global::blueControlAPI.WhComm.Expert.TimestampValue.Types.Precision.Days) hash ^= Precision.GetHashCode();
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
      if (value_ != null) {
        // Tag 10 is (field 1 << 3) | wire type 2, length-delimited. In the same way, 18, 26 and 34
        // are fields 2 to 4, and 40 is field 5 as a varint (5 << 3 | 0).
        output.WriteRawTag(10);
        output.WriteMessage(Value);
      }
      if (minValue_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(MinValue);
      }
      if (maxValue_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(MaxValue);
      }
      if (defaultValue_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(DefaultValue);
      }
      // Precision is skipped at its default. This keeps the output the same size that
      // CalculateSize reports.
      if (Precision != global::blueControlAPI.WhComm.Expert.TimestampValue.Types.Precision.Days) {
        output.WriteRawTag(40);
        output.WriteEnum((int) Precision);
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
      if (value_ != null) {
        // The 1 counts the single-byte tag. All field numbers here are at most 15, so every tag
        // fits in one byte.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Value);
      }
      if (minValue_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(MinValue);
      }
      if (maxValue_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(MaxValue);
      }
      if (defaultValue_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DefaultValue);
      }
      if (Precision != global::blueControlAPI.WhComm.Expert.TimestampValue.Types.Precision.Days) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Precision);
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
    public void MergeFrom(TimestampValue other) {
      if (other == null) {
        return;
      }
      if (other.value_ != null) {
        // A set sub-message is merged into any existing value field by field, not replaced. A null
        // target is created first so the merge has something to write into.
        if (value_ == null) {
          Value = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        Value.MergeFrom(other.Value);
      }
      if (other.minValue_ != null) {
        if (minValue_ == null) {
          MinValue = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        MinValue.MergeFrom(other.MinValue);
      }
      if (other.maxValue_ != null) {
        if (maxValue_ == null) {
          MaxValue = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        MaxValue.MergeFrom(other.MaxValue);
      }
      if (other.defaultValue_ != null) {
        if (defaultValue_ == null) {
          DefaultValue = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        DefaultValue.MergeFrom(other.DefaultValue);
      }
      // Merging cannot reset Precision back to Days. A source holding Days leaves this message's
      // precision unchanged.
      if (other.Precision != global::blueControlAPI.WhComm.Expert.TimestampValue.Types.Precision.Days) {
        Precision = other.Precision;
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
        // Wire type 4 is an end-group tag. It ends this message when it was read as a group, so
        // parsing stops without consuming further input.
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch(tag) {
          default:
            // Tags this code does not know are kept in _unknownFields, so they are written back
            // out unchanged on re-serialization.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
            case 10: {
              // Repeated occurrences of the same message field merge into one instance rather than
              // replacing it, as protobuf parsing requires.
              if (value_ == null) {
                Value = new global::Google.Protobuf.WellKnownTypes.Timestamp();
              }
              input.ReadMessage(Value);
              break;
            }
            case 18: {
              if (minValue_ == null) {
                MinValue = new global::Google.Protobuf.WellKnownTypes.Timestamp();
              }
              input.ReadMessage(MinValue);
              break;
            }
            case 26: {
              if (maxValue_ == null) {
                MaxValue = new global::Google.Protobuf.WellKnownTypes.Timestamp();
              }
              input.ReadMessage(MaxValue);
              break;
            }
            case 34: {
              if (defaultValue_ == null) {
                DefaultValue = new global::Google.Protobuf.WellKnownTypes.Timestamp();
              }
              input.ReadMessage(DefaultValue);
              break;
            }
            case 40: {
              // The value is cast without a range check. An out-of-range number from a newer
              // sender is kept as an undeclared Precision value.
              Precision = (global::blueControlAPI.WhComm.Expert.TimestampValue.Types.Precision) input.ReadEnum();
              break;
            }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the TimestampValue message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static class Types {
      /// <summary>
      /// The wire values 0 to 3 are fixed by the proto definition. Renumbering them would misread
      /// stored or peer data.
      /// </summary>
      public enum Precision {
        [pbr::OriginalName("DAYS")] Days = 0,
        [pbr::OriginalName("HOURS")] Hours = 1,
        [pbr::OriginalName("MINUTES")] Minutes = 2,
        [pbr::OriginalName("SECONDS")] Seconds = 3,
      }

    }
    #endregion
  }
  #endregion
}

#endregion Designer generated code
