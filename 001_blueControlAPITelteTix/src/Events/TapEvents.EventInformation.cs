/*
 * Defines protocol-buffer messages for TAP event information: an event record holding a medium id,
 * a status and at most one of five payload messages, plus payload types carrying two transaction
 * ids or a PIN hash. Incoming bytes go through MergeFrom(CodedInputStream), which hands the buffer
 * to InternalMergeFrom; that method dispatches on each wire tag and fills the matching property.
 * Outgoing data uses CalculateSize and InternalWriteTo, which must skip the same default values so
 * the computed length matches the bytes written. Each message keeps tags it does not recognise in
 * _unknownFields, so they are written back out and also take part in equality and hashing.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace blueControlAPI.WhComm.Events {

#region Messages
/// <summary>
/// Provides TAP events information.
/// </summary>
public sealed partial class TapEvents : pb::IMessage<TapEvents>
    , pb::IBufferMessage {

  #region Nested types
  /// <summary>Container for nested types declared in the TapEvents message type.</summary>
  public static partial class Types {
    /// <summary>
    /// Event information.
    /// </summary>
    public sealed partial class EventInformation : ICommTapEvent, pb::IMessage<EventInformation>
        , pb::IBufferMessage {

      /// <summary>
      /// Shared, stateless parser whose factory gives each parse a fresh, empty EventInformation to
      /// fill.
      /// </summary>
      private static readonly pb::MessageParser<EventInformation> _parser = new pb::MessageParser<EventInformation>(() => new EventInformation());

      /// <summary>
      /// Merges another event into this one field by field. Scalars are overwritten only when the
      /// source holds a non-zero value, so a merge can never reset IdMedium or Status to zero. For
      /// example, merging IdMedium 0 over 7 keeps 7, while merging 9 over 7 gives 9.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void MergeFrom(EventInformation other) {
        // A null source is a no-op rather than an error, so callers can merge optional events
        // without checking them first.
        if (other == null) {
          return;
        }
        if (other.IdMedium != 0) {
          IdMedium = other.IdMedium;
        }
        if (other.Status != 0) {
          Status = other.Status;
        }
        // Only the payload case set in the source is merged. If the source has no payload
        // selected, no case matches and this instance's payload is left unchanged.
        switch (other.DataCase) {
          case DataOneofCase.InfoVnTransactionBookupData:
            // When this instance has no payload of the same kind, an empty one is created first so
            // the source's fields merge into it. Existing non-zero fields in this instance survive
            // where the source holds zeros.
            if (InfoVnTransactionBookupData == null) {
              InfoVnTransactionBookupData = new global::blueControlAPI.WhComm.Events.TapEvents.Types.EventInformation.Types.InfoVnTransactionBookupData();
            }
            InfoVnTransactionBookupData.MergeFrom(other.InfoVnTransactionBookupData);
            break;
          case DataOneofCase.InfoVnTransactionDeleteData:
            if (InfoVnTransactionDeleteData == null) {
              InfoVnTransactionDeleteData = new global::blueControlAPI.WhComm.Events.TapEvents.Types.EventInformation.Types.InfoVnTransactionDeleteData();
            }
            InfoVnTransactionDeleteData.MergeFrom(other.InfoVnTransactionDeleteData);
            break;
          case DataOneofCase.InfoNewPinCodeData:
            if (InfoNewPinCodeData == null) {
              InfoNewPinCodeData = new global::blueControlAPI.WhComm.Events.TapEvents.Types.EventInformation.Types.InfoNewPinCodeData();
            }
            InfoNewPinCodeData.MergeFrom(other.InfoNewPinCodeData);
            break;
          case DataOneofCase.InfoBeaBatteryStatusData:
            if (InfoBeaBatteryStatusData == null) {
              InfoBeaBatteryStatusData = new global::blueControlAPI.WhComm.Events.TapEvents.Types.EventInformation.Types.InfoBeaBatteryStatusData();
            }
            InfoBeaBatteryStatusData.MergeFrom(other.InfoBeaBatteryStatusData);
            break;
          case DataOneofCase.InfoBeaSetUtcTimeData:
            if (InfoBeaSetUtcTimeData == null) {
              InfoBeaSetUtcTimeData = new global::blueControlAPI.WhComm.Events.TapEvents.Types.EventInformation.Types.InfoBeaSetUtcTimeData();
            }
            InfoBeaSetUtcTimeData.MergeFrom(other.InfoBeaSetUtcTimeData);
            break;
        }

        // Unknown fields from both messages are combined rather than replaced, so tags that
        // neither side recognises are kept through the merge.
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
      }

      /// <summary>
      /// Reads serialized bytes into this instance by handing the stream to the buffer-based
      /// parser, which calls back into InternalMergeFrom below. Fields already set are merged with,
      /// not cleared by, the incoming data.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void MergeFrom(pb::CodedInputStream input) {
        input.ReadRawMessage(this);
      }

      /// <summary>
      /// Parses tag/value pairs until the input is exhausted. A tag is (field number &lt;&lt; 3) |
      /// wire type, so each case label below encodes both the field and how its value is laid out.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
        uint tag;
        // ReadTag returns 0 at the end of the current input or length limit, which ends the loop
        // normally.
        while ((tag = input.ReadTag()) != 0) {
        // Wire type 4 marks the end of a group. For example, tag 12 is (1 << 3) | 4. Returning
        // here stops parsing at that point, leaving the fields read so far in place.
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        // Tags not listed fall to default and are stored in _unknownFields instead of being
        // dropped, which keeps them for re-serialization.
        switch (tag) {
            default:
              _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
              break;
            // Tag 8 is field 1 with wire type 0 (varint). A later occurrence of the same tag
            // overwrites the earlier value.
            case 8: {
              IdMedium = input.ReadUInt32();
              break;
            }
            // Tag 16 is field 2 as a varint. The cast to the enum does not check the range, so a
            // number with no named member is kept as its raw numeric value.
            case 16: {
              Status = (global::blueControlAPI.WhComm.Events.TapEvents.Types.EventInformation.Types.Status) input.ReadEnum();
              break;
            }
            // Tag 34 is field 4 with wire type 2 (length-delimited), i.e. (4 << 3) | 2. The
            // payload is parsed into a new builder, then assigned, so a failure inside ReadMessage
            // leaves the property untouched.
            case 34: {
              global::blueControlAPI.WhComm.Events.TapEvents.Types.EventInformation.Types.InfoVnTransactionBookupData subBuilder = new global::blueControlAPI.WhComm.Events.TapEvents.Types.EventInformation.Types.InfoVnTransactionBookupData();
              // The builder is seeded from the current payload only when that payload is already
              // the active case. Repeated occurrences of the same field therefore merge, while a
              // different earlier case is not carried over.
              if (dataCase_ == DataOneofCase.InfoVnTransactionBookupData) {
                subBuilder.MergeFrom(InfoVnTransactionBookupData);
              }
              // ReadMessage reads the length prefix and parses exactly that many bytes into the
              // builder, so a nested message cannot read past its own boundary.
              input.ReadMessage(subBuilder);
              InfoVnTransactionBookupData = subBuilder;
              break;
            }
            // Tag 42 is field 5 (length-delimited) and follows the same seed, read and assign
            // pattern as field 4.
            case 42: {
              global::blueControlAPI.WhComm.Events.TapEvents.Types.EventInformation.Types.InfoVnTransactionDeleteData subBuilder = new global::blueControlAPI.WhComm.Events.TapEvents.Types.EventInformation.Types.InfoVnTransactionDeleteData();
              if (dataCase_ == DataOneofCase.InfoVnTransactionDeleteData) {
                subBuilder.MergeFrom(InfoVnTransactionDeleteData);
              }
              input.ReadMessage(subBuilder);
              InfoVnTransactionDeleteData = subBuilder;
              break;
            }
            // Tag 50 is field 6 (length-delimited). Whichever payload tag appears last in the
            // stream determines the payload that ends up selected.
            case 50: {
              global::blueControlAPI.WhComm.Events.TapEvents.Types.EventInformation.Types.InfoNewPinCodeData subBuilder = new global::blueControlAPI.WhComm.Events.TapEvents.Types.EventInformation.Types.InfoNewPinCodeData();
              if (dataCase_ == DataOneofCase.InfoNewPinCodeData) {
                subBuilder.MergeFrom(InfoNewPinCodeData);
              }
              input.ReadMessage(subBuilder);
              InfoNewPinCodeData = subBuilder;
              break;
            }
            // Tag 58 is field 7 (length-delimited), with the same seed-then-read handling.
            case 58: {
              global::blueControlAPI.WhComm.Events.TapEvents.Types.EventInformation.Types.InfoBeaBatteryStatusData subBuilder = new global::blueControlAPI.WhComm.Events.TapEvents.Types.EventInformation.Types.InfoBeaBatteryStatusData();
              if (dataCase_ == DataOneofCase.InfoBeaBatteryStatusData) {
                subBuilder.MergeFrom(InfoBeaBatteryStatusData);
              }
              input.ReadMessage(subBuilder);
              InfoBeaBatteryStatusData = subBuilder;
              break;
            }
            // Tag 66 is field 8 (length-delimited), the last known payload tag. Fields 3 and above
            // 8 fall to the unknown-field store.
            case 66: {
              global::blueControlAPI.WhComm.Events.TapEvents.Types.EventInformation.Types.InfoBeaSetUtcTimeData subBuilder = new global::blueControlAPI.WhComm.Events.TapEvents.Types.EventInformation.Types.InfoBeaSetUtcTimeData();
              if (dataCase_ == DataOneofCase.InfoBeaSetUtcTimeData) {
                subBuilder.MergeFrom(InfoBeaSetUtcTimeData);
              }
              input.ReadMessage(subBuilder);
              InfoBeaSetUtcTimeData = subBuilder;
              break;
            }
          }
        }
      }

      #region Nested types
      /// <summary>Container for nested types declared in the EventInformation message type.</summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public static partial class Types {
        /// <summary>
        /// Information about an authentication that took place on the VN extension part of a transaction.
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
        public sealed partial class InfoVnTransactionBookupData : pb::IMessage<InfoVnTransactionBookupData>
            , pb::IBufferMessage {

        /// <summary>
        /// Parser factory producing empty instances for each parse.
        /// </summary>
        private static readonly pb::MessageParser<InfoVnTransactionBookupData> _parser = new pb::MessageParser<InfoVnTransactionBookupData>(() => new InfoVnTransactionBookupData());
        /// <summary>
        /// Holds tags read from the wire that this type does not declare. It stays null until the
        /// first such tag arrives, which is why every use below checks for null.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<InfoVnTransactionBookupData> Parser { get { return _parser; } }

        /// <summary>
        /// Resolves by position among EventInformation's nested types. Index 0 must match where
        /// this message is declared in the schema; reordering nested messages there would bind the
        /// wrong descriptor.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          get { return global::blueControlAPI.WhComm.Events.TapEvents.Types.EventInformation.Descriptor.NestedTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public InfoVnTransactionBookupData() {
        }

        /// <summary>
        /// Copy constructor used by Clone. The two integers are copied by value and the
        /// unknown-field set is cloned, so later changes to either instance do not affect the
        /// other.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public InfoVnTransactionBookupData(InfoVnTransactionBookupData other) : this() {
          transactionId1_ = other.transactionId1_;
          transactionId2_ = other.transactionId2_;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        /// <summary>
        /// Returns an independent copy built by the copy constructor above.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public InfoVnTransactionBookupData Clone() {
          return new InfoVnTransactionBookupData(this);
        }

        /// <summary>Field number for the "transaction_id_1" field.</summary>
        public const int TransactionId1FieldNumber = 1;
        /// <summary>
        /// Backing value for field 1. Zero is the default and is treated as "not set" by
        /// serialization and merging.
        /// </summary>
        private uint transactionId1_;
        /// <summary>
        /// The VN extension has at least 6 bytes data, which is saved as int + short. After the first
        /// 4 bytes, an interface has been defined that the customer is able to call. It asks: "Did this
        /// member really authentificate?" 60-A5-61-4E -&gt; 22 (Method well defined)
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint TransactionId1 {
          get { return transactionId1_; }
          set {
            transactionId1_ = value;
          }
        }

        /// <summary>Field number for the "transaction_id_2" field.</summary>
        public const int TransactionId2FieldNumber = 2;
        private uint transactionId2_;
        /// <summary>
        /// In BLE you first have to call GetTap(). If you have activated the VN transaction in your
        /// reader, you will have a second identifier, which is the VN transaction data. The customer
        /// provides further information on this interface. 65-70-61-63 -&gt; 24 (Method well defined)
        /// KC-XX-XX-XX -&gt; 09 Payment request will be display on the device (OLED for example) KC-11-06-DB
        /// -&gt; Customer can display who authorized and so on Actually, these data are done in that way. There
        /// are no general status codes we can provide.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint TransactionId2 {
          get { return transactionId2_; }
          set {
            transactionId2_ = value;
          }
        }

        /// <summary>
        /// Routes through the typed overload. The "as" cast yields null for other types, which that
        /// overload reports as unequal.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
          return Equals(other as InfoVnTransactionBookupData);
        }

        /// <summary>
        /// Value equality: reference checks first, then each field, then the unknown fields, so two
        /// instances differing only in unrecognised data are not equal.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(InfoVnTransactionBookupData other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (TransactionId1 != other.TransactionId1) return false;
          if (TransactionId2 != other.TransactionId2) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Starts at 1 and XORs in each non-zero field's hash. For example, TransactionId1 = 5 and
        /// TransactionId2 = 0 gives 1 ^ 5 = 4. Zero fields are skipped, matching their
        /// default-as-unset treatment.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
          int hash = 1;
          if (TransactionId1 != 0) hash ^= TransactionId1.GetHashCode();
          if (TransactionId2 != 0) hash ^= TransactionId2.GetHashCode();
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        /// <summary>
        /// Produces diagnostic JSON text of the fields, which the DebuggerDisplay attribute above
        /// also shows.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        /// <summary>
        /// Public entry for serialization; the stream calls back into InternalWriteTo.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          output.WriteRawMessage(this);
        }

        /// <summary>
        /// Writes only non-zero fields, each as tag then varint. For example, TransactionId1 = 300
        /// with TransactionId2 = 0 gives the bytes 08 AC 02, and an all-zero message with no
        /// unknown fields writes nothing.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          if (TransactionId1 != 0) {
            output.WriteRawTag(8);
            output.WriteUInt32(TransactionId1);
          }
          if (TransactionId2 != 0) {
            output.WriteRawTag(16);
            output.WriteUInt32(TransactionId2);
          }
          // Unknown fields are written after the known ones, so a message parsed and re-written
          // keeps data this type does not understand.
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

        /// <summary>
        /// Sums one tag byte plus the varint length for each non-zero field. For example,
        /// TransactionId1 = 300 takes 1 + 2 = 3 bytes; values up to 127 take 1 + 1. The result must
        /// agree with what InternalWriteTo emits.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
          int size = 0;
          if (TransactionId1 != 0) {
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(TransactionId1);
          }
          if (TransactionId2 != 0) {
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(TransactionId2);
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        /// <summary>
        /// Same non-zero overwrite rule as the outer event merge. A null source is ignored and
        /// unknown fields are combined.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(InfoVnTransactionBookupData other) {
          if (other == null) {
            return;
          }
          if (other.TransactionId1 != 0) {
            TransactionId1 = other.TransactionId1;
          }
          if (other.TransactionId2 != 0) {
            TransactionId2 = other.TransactionId2;
          }
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          input.ReadRawMessage(this);
        }

        /// <summary>
        /// Tag 8 is field 1 and tag 16 is field 2, both varints. Other tags go to the unknown-field
        /// store, and an end-group tag stops parsing early.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
          if ((tag & 7) == 4) {
            // Abort on any end group tag.
            return;
          }
          switch (tag) {
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 8: {
                TransactionId1 = input.ReadUInt32();
                break;
              }
              case 16: {
                TransactionId2 = input.ReadUInt32();
                break;
              }
            }
          }
        }
        }

        /// <summary>
        /// Information about a deletion on the VN extension part of a transaction.
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
        public sealed partial class InfoVnTransactionDeleteData : pb::IMessage<InfoVnTransactionDeleteData>
            , pb::IBufferMessage {

        /// <summary>
        /// Parser factory producing empty instances of the deletion payload.
        /// </summary>
        private static readonly pb::MessageParser<InfoVnTransactionDeleteData> _parser = new pb::MessageParser<InfoVnTransactionDeleteData>(() => new InfoVnTransactionDeleteData());
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<InfoVnTransactionDeleteData> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          // Bound to position 1 among EventInformation's nested types, right after the booking
          // payload. The schema order must keep this index valid.
          get { return global::blueControlAPI.WhComm.Events.TapEvents.Types.EventInformation.Descriptor.NestedTypes[1]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public InfoVnTransactionDeleteData() {
        }

        /// <summary>
        /// Copies both integers by value and clones the unknown-field set, giving Clone an
        /// independent instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public InfoVnTransactionDeleteData(InfoVnTransactionDeleteData other) : this() {
          transactionId1_ = other.transactionId1_;
          transactionId2_ = other.transactionId2_;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public InfoVnTransactionDeleteData Clone() {
          return new InfoVnTransactionDeleteData(this);
        }

        /// <summary>Field number for the "transaction_id_1" field.</summary>
        public const int TransactionId1FieldNumber = 1;
        /// <summary>
        /// Field 1 value. Zero means unset for writing, sizing, hashing and merging.
        /// </summary>
        private uint transactionId1_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint TransactionId1 {
          get { return transactionId1_; }
          set {
            transactionId1_ = value;
          }
        }

        /// <summary>Field number for the "transaction_id_2" field.</summary>
        public const int TransactionId2FieldNumber = 2;
        /// <summary>
        /// Field 2 value, with the same zero-as-unset rule as field 1.
        /// </summary>
        private uint transactionId2_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint TransactionId2 {
          get { return transactionId2_; }
          set {
            transactionId2_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
          return Equals(other as InfoVnTransactionDeleteData);
        }

        /// <summary>
        /// Equal when both ids and the unknown fields match. Null is never equal and the same
        /// reference always is.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(InfoVnTransactionDeleteData other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (TransactionId1 != other.TransactionId1) return false;
          if (TransactionId2 != other.TransactionId2) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// XOR of the non-zero fields over a seed of 1. With both ids zero and no unknown fields
        /// the hash is 1.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
          int hash = 1;
          if (TransactionId1 != 0) hash ^= TransactionId1.GetHashCode();
          if (TransactionId2 != 0) hash ^= TransactionId2.GetHashCode();
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          output.WriteRawMessage(this);
        }

        /// <summary>
        /// Emits tag 8 and tag 16 only for non-zero ids, then any unknown fields, in the same order
        /// that CalculateSize counts them.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          if (TransactionId1 != 0) {
            output.WriteRawTag(8);
            output.WriteUInt32(TransactionId1);
          }
          if (TransactionId2 != 0) {
            output.WriteRawTag(16);
            output.WriteUInt32(TransactionId2);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

        /// <summary>
        /// For example, TransactionId1 = 1 and TransactionId2 = 1 give (1 + 1) + (1 + 1) = 4 bytes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
          int size = 0;
          if (TransactionId1 != 0) {
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(TransactionId1);
          }
          if (TransactionId2 != 0) {
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(TransactionId2);
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        /// <summary>
        /// A null source is ignored. Non-zero ids overwrite this instance's values, and zero ids
        /// leave them as they are.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(InfoVnTransactionDeleteData other) {
          if (other == null) {
            return;
          }
          if (other.TransactionId1 != 0) {
            TransactionId1 = other.TransactionId1;
          }
          if (other.TransactionId2 != 0) {
            TransactionId2 = other.TransactionId2;
          }
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          input.ReadRawMessage(this);
        }

        /// <summary>
        /// Reads varint fields 1 and 2 by tag, keeps unrecognised tags, and returns on an end-group
        /// tag or at the end of input.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
          if ((tag & 7) == 4) {
            // Abort on any end group tag.
            return;
          }
          switch (tag) {
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 8: {
                TransactionId1 = input.ReadUInt32();
                break;
              }
              case 16: {
                TransactionId2 = input.ReadUInt32();
                break;
              }
            }
          }
        }
        }

        /// <summary>
        /// Information about a new PIN set.
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
        public sealed partial class InfoNewPinCodeData : pb::IMessage<InfoNewPinCodeData>
            , pb::IBufferMessage {

        /// <summary>
        /// Store for unrecognised wire fields, null until one is read.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        /// <summary>
        /// Shared parser used to read this payload from bytes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<InfoNewPinCodeData> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          // Bound to position 2 among EventInformation's nested types; it depends on the schema's
          // declaration order.
          get { return global::blueControlAPI.WhComm.Events.TapEvents.Types.EventInformation.Descriptor.NestedTypes[2]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public InfoNewPinCodeData() {
        }

        /// <summary>
        /// The nested hash message is deep-copied through its own Clone, so the copy does not share
        /// it with the source. A null field stays null.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public InfoNewPinCodeData(InfoNewPinCodeData other) : this() {
          pinCodeHashData_ = other.pinCodeHashData_ != null ? other.pinCodeHashData_.Clone() : null;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public InfoNewPinCodeData Clone() {
          return new InfoNewPinCodeData(this);
        }

        /// <summary>Field number for the "pin_code_hash_data" field.</summary>
        public const int PinCodeHashDataFieldNumber = 1;
        /// <summary>
        /// Nested message field. Null means absent: it is not written, not hashed, and compares
        /// equal only to another null.
        /// </summary>
        private global::blueControlAPI.WhComm.Common.PinCodeHashData pinCodeHashData_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::blueControlAPI.WhComm.Common.PinCodeHashData PinCodeHashData {
          get { return pinCodeHashData_; }
          set {
            pinCodeHashData_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
          return Equals(other as InfoNewPinCodeData);
        }

        /// <summary>
        /// Compares the nested hash by value. object.Equals handles either side being null, so no
        /// separate null check is needed.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(InfoNewPinCodeData other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (!object.Equals(PinCodeHashData, other.PinCodeHashData)) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// XORs in the nested message's hash only when it is present, so an absent field and an
        /// empty present one hash differently.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
          int hash = 1;
          if (pinCodeHashData_ != null) hash ^= PinCodeHashData.GetHashCode();
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          output.WriteRawMessage(this);
        }

        /// <summary>
        /// Tag 10 is field 1 with wire type 2, i.e. (1 &lt;&lt; 3) | 2. WriteMessage writes the
        /// nested message's length prefix before its bytes, and nothing is emitted when the field
        /// is null.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          if (pinCodeHashData_ != null) {
            output.WriteRawTag(10);
            output.WriteMessage(PinCodeHashData);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }
        }
      }
      #endregion
    }

  }
  #endregion
}

#endregion Messages

}

#endregion Designer generated code
