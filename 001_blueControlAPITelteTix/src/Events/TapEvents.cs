/*
 * Defines three protocol-buffer event messages nested in TapEvents.Types: EventSystem, EventError
 * and SuccessBookupInterval. Each one implements ICommTapEvent, so callers can read
 * IdentmediumLanbeNex and TuerkomponenteComponentId without knowing the concrete type. Writing
 * goes from WriteTo through WriteRawMessage into InternalWriteTo, which writes only fields that
 * differ from their defaults, each behind a fixed tag. CalculateSize checks the same conditions so
 * that the size it reports matches the bytes written. Parsing goes from Parser or
 * MergeFrom(CodedInputStream) into InternalMergeFrom, which dispatches on each tag and keeps
 * unrecognised fields in _unknownFields so they are written out again. Each static Descriptor
 * picks its entry by index from TapEvents.Descriptor.NestedTypes.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
namespace blueControlAPI.WhComm.Events {

  #region Messages
  public sealed partial class TapEvents : pb::IMessage<TapEvents>
      , pb::IBufferMessage
  {
    #region Nested types
    /// <summary>Container for nested types declared in the TapEvents message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static partial class Types {
      /// <summary>
      /// Carries a single enum, Status, in field 1. The DebuggerDisplay attribute makes the
      /// debugger show the JSON text that ToString builds.
      /// </summary>
      [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
      public sealed class EventSystem : pb::IMessage<EventSystem>
          , pb::IBufferMessage
          , ICommTapEvent
      {
        /// <summary>
        /// A single parser instance per type is shared by all callers. Its factory returns an empty
        /// EventSystem, which parsing then fills through InternalMergeFrom.
        /// </summary>
        private static readonly pb::MessageParser<EventSystem> _parser = new pb::MessageParser<EventSystem>(() => new EventSystem());
        /// <summary>
        /// Holds fields read from input whose tags this class does not handle. It stays null until
        /// the first such field arrives, and while null it adds nothing to the size, the hash or
        /// the written bytes.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        /// <summary>
        /// EventSystem has no medium id or component id, so both interface members return null. A
        /// caller reading through ICommTapEvent gets null here, not 0.
        /// </summary>
        System.Nullable<uint> ICommTapEvent.IdentmediumLanbeNex => null;
        System.Nullable<uint> ICommTapEvent.TuerkomponenteComponentId => null;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<EventSystem> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          // Index 0 ties this class to the first nested message of the TapEvents descriptor, just
          // as EventError uses 1 and SuccessBookupInterval uses 2. If the nested messages are
          // reordered without changing these indexes, each class gets the wrong descriptor for
          // reflection and JSON output.
          get { return global::blueControlAPI.WhComm.Events.TapEvents.Descriptor.NestedTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          // The instance-level descriptor forwards to the static one, so lookups through IMessage
          // and through the type name always agree.
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public EventSystem() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public EventSystem(EventSystem other) : this() {
          // Status is an enum, so assigning it copies the value. The unknown fields go through
          // UnknownFieldSet.Clone instead of being assigned by reference.
          status_ = other.status_;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public EventSystem Clone() {
          // Builds the copy through the copy constructor above, so a field added there is cloned
          // too.
          return new EventSystem(this);
        }

        /// <summary>Field number for the "status" field.</summary>
        public const int StatusFieldNumber = 1;
        /// <summary>
        /// Undef (0) is the default. It is never written to the wire, so a message sent with Undef
        /// and a message with no field 1 parse to the same result.
        /// </summary>
        private global::blueControlAPI.WhComm.Events.TapEvents.Types.EventSystem.Types.Status status_ = global::blueControlAPI.WhComm.Events.TapEvents.Types.EventSystem.Types.Status.Undef;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::blueControlAPI.WhComm.Events.TapEvents.Types.EventSystem.Types.Status Status {
          get { return status_; }
          set {
            // The setter does no range check. Any integer cast to Status, including numbers not
            // listed in the enum, is stored and later written as it is.
            status_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
          // The as cast yields null for any object that is not an EventSystem, and the typed
          // overload returns false for null.
          return Equals(other as EventSystem);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(EventSystem other) {
          // The null check comes first, then the same-instance shortcut; only after that are the
          // fields compared.
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // Two messages with the same Status but different unknown fields are still unequal,
          // because of the return below.
          if (Status != other.Status) return false;
          // The static object.Equals treats two null sets as equal, so two messages that never saw
          // unknown fields compare equal on this step.
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
          // Starts at 1 and XORs in only the parts that are not default, so a message with Undef
          // and no unknown fields hashes to 1.
          int hash = 1;
          if (Status != global::blueControlAPI.WhComm.Events.TapEvents.Types.EventSystem.Types.Status.Undef) hash ^= Status.GetHashCode();
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
          // Renders the message as JSON for diagnostics. Enum values appear under their
          // OriginalName spellings.
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          // WriteRawMessage calls back into InternalWriteTo below through the IBufferMessage
          // interface.
          output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          // Default values are skipped, so an empty EventSystem writes zero bytes apart from any
          // unknown fields.
          if (Status != global::blueControlAPI.WhComm.Events.TapEvents.Types.EventSystem.Types.Status.Undef) {
            // A tag is the field number shifted left three bits, ORed with the wire type: (1 << 3)
            // | 0 = 8 for field 1 as a varint. The same rule gives 16, 24 and 32 for fields 2 to 4
            // in EventError.
            output.WriteRawTag(8);
            output.WriteEnum((int) Status);
          }
          // Unknown fields are written after the known ones, so data this class does not
          // understand survives a parse-then-write round trip.
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
          int size = 0;
          if (Status != global::blueControlAPI.WhComm.Events.TapEvents.Types.EventSystem.Types.Status.Undef) {
            // Counts one byte for tag 8 plus the varint length of the value. SyncUpdate (10) needs
            // one byte, giving 2 in total, while 243 is at least 128 and needs two varint bytes,
            // giving 3. These conditions must match InternalWriteTo, or the precomputed size and
            // the written bytes disagree.
            size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Status);
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(EventSystem other) {
          // Merging from null leaves this message unchanged.
          if (other == null) {
            return;
          }
          // Only a value other than the default overwrites the current one. Merging from a message
          // whose Status is Undef therefore keeps the current Status; to clear it, assign Undef
          // directly.
          if (other.Status != global::blueControlAPI.WhComm.Events.TapEvents.Types.EventSystem.Types.Status.Undef) {
            Status = other.Status;
          }
          // Combines the other message's unknown fields with this one's, instead of replacing
          // them.
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          // ReadRawMessage drives InternalMergeFrom. Fields already set are overwritten only by
          // fields that are present in the input.
          input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          // ReadTag returns 0 at the end of the input, which ends the loop. Fields not seen in the
          // input keep their current values.
          while ((tag = input.ReadTag()) != 0) {
            // The low three bits of a tag hold the wire type, and 4 is the end-group marker.
            // Returning here hands control back to whichever reader opened the group.
            if ((tag & 7) == 4) {
              // Abort on any end group tag.
              return;
            }
            switch(tag) {
              default:
                // Any tag not matched below is stored rather than rejected. That includes field 1
                // sent with a wire type other than varint, because its tag is then not 8.
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              // If field 1 appears more than once in the input, each occurrence overwrites the
              // last, so the final one wins.
              case 8: {
                // ReadEnum returns the raw number and the cast keeps it as it is. For example, 99
                // becomes a Status that matches no named member, instead of causing an error.
                Status = (global::blueControlAPI.WhComm.Events.TapEvents.Types.EventSystem.Types.Status) input.ReadEnum();
                break;
              }
            }
          }
        }

        #region Nested types
        /// <summary>Container for nested types declared in the EventSystem message type.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static class Types {
          /// <summary>
          /// The numbering is sparse: 0 to 10, then 243. Parsing accepts any number, so a switch
          /// over this enum needs a default branch.
          /// </summary>
          public enum Status {
            [pbr::OriginalName("Undef")] Undef = 0,
            [pbr::OriginalName("SystemStarted")] SystemStarted = 1,
            /// <summary>
            /// OriginalName keeps the schema spelling, ModulDisplay_KommStoerungBehoben, for JSON
            /// and reflection, while the C# member drops the underscore.
            /// </summary>
            [pbr::OriginalName("ModulDisplay_KommStoerungBehoben")] ModulDisplayKommStoerungBehoben = 2,
            [pbr::OriginalName("ModulDisplay_KommStoerungAufgetreten")] ModulDisplayKommStoerungAufgetreten = 3,
            [pbr::OriginalName("SyncExpired")] SyncExpired = 4,
            [pbr::OriginalName("SecurityOfflineKeyChangeEcdheMainKsEventPayload")] SecurityOfflineKeyChangeEcdheMainKsEventPayload = 5,
            [pbr::OriginalName("SecurityOfflineKeyChangeEcdheMcuKsEventPayload")] SecurityOfflineKeyChangeEcdheMcuKsEventPayload = 6,
            [pbr::OriginalName("SecurityOfflineKeyChangeEcdheDivTkAMcuSamKeyEventPayload")] SecurityOfflineKeyChangeEcdheDivTkAmcuSamKeyEventPayload = 7,
            [pbr::OriginalName("SecurityOfflineKeyChangeEcdheTrATapXAKeyEventPayload")] SecurityOfflineKeyChangeEcdheTrAtapXakeyEventPayload = 8,
            [pbr::OriginalName("ErrorProcessBea")] ErrorProcessBea = 9,
            [pbr::OriginalName("SyncUpdate")] SyncUpdate = 10,
            /// <summary>
            /// This is the only member of 128 or more, so it is the only one encoded with a
            /// two-byte varint.
            /// </summary>
            [pbr::OriginalName("SoftResetWsspSlaveConnectionMissing")] SoftResetWsspSlaveConnectionMissing = 243,
          }

        }
        #endregion
      }

      /// <summary>
      /// Carries four fields: IdMedium (1, int32), Status (2), SubStatus (3) and StatusCode (4,
      /// int32). It passes IdMedium to ICommTapEvent.
      /// </summary>
      [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
      public sealed class EventError : pb::IMessage<EventError>
          , pb::IBufferMessage
          , ICommTapEvent
      {
        private static readonly pb::MessageParser<EventError> _parser = new pb::MessageParser<EventError>(() => new EventError());
        private pb::UnknownFieldSet _unknownFields;

        /// <summary>Field number for the "IdMedium" field.</summary>
        public const int IdMediumFieldNumber = 1;
        /// <summary>
        /// Because 0 is never written, a medium id of 0 cannot be told apart from an absent field
        /// after parsing.
        /// </summary>
        private int idMedium_;

        /// <summary>
        /// Unlike EventSystem, this returns a value even when the field is absent (0 gives 0, not
        /// null). In the default unchecked context a negative id wraps, so -1 becomes 4294967295.
        /// </summary>
        System.Nullable<uint> ICommTapEvent.IdentmediumLanbeNex => (uint)IdMedium;
        System.Nullable<uint> ICommTapEvent.TuerkomponenteComponentId => null;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<EventError> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          // Index 1, the second nested message of TapEvents.
          get { return global::blueControlAPI.WhComm.Events.TapEvents.Descriptor.NestedTypes[1]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public EventError() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public EventError(EventError other) : this() {
          // All four fields are value types, so plain assignment copies them. Only the
          // unknown-field set is cloned separately.
          idMedium_ = other.idMedium_;
          status_ = other.status_;
          subStatus_ = other.subStatus_;
          statusCode_ = other.statusCode_;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public EventError Clone() {
          return new EventError(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int IdMedium {
          get { return idMedium_; }
          set {
            idMedium_ = value;
          }
        }

        /// <summary>Field number for the "status" field.</summary>
        public const int StatusFieldNumber = 2;
        /// <summary>
        /// Defaults to Undef (0), which is never written, as in EventSystem.
        /// </summary>
        private global::blueControlAPI.WhComm.Events.TapEvents.Types.EventError.Types.Status status_ = global::blueControlAPI.WhComm.Events.TapEvents.Types.EventError.Types.Status.Undef;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::blueControlAPI.WhComm.Events.TapEvents.Types.EventError.Types.Status Status {
          get { return status_; }
          set {
            status_ = value;
          }
        }

        /// <summary>Field number for the "sub_status" field.</summary>
        public const int SubStatusFieldNumber = 3;
        /// <summary>
        /// SubStatus is set and written independently of Status. Nothing here checks that a given
        /// SubStatus goes with a given Status.
        /// </summary>
        private global::blueControlAPI.WhComm.Events.TapEvents.Types.EventError.Types.SubStatus subStatus_ = global::blueControlAPI.WhComm.Events.TapEvents.Types.EventError.Types.SubStatus.UndefSubStatus;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::blueControlAPI.WhComm.Events.TapEvents.Types.EventError.Types.SubStatus SubStatus {
          get { return subStatus_; }
          set {
            subStatus_ = value;
          }
        }

        /// <summary>Field number for the "status_code" field.</summary>
        public const int StatusCodeFieldNumber = 4;
        /// <summary>
        /// A plain int32 with no enum behind it. Zero counts as unset.
        /// </summary>
        private int statusCode_;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int StatusCode {
          get { return statusCode_; }
          set {
            statusCode_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
          return Equals(other as EventError);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(EventError other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // Fields are compared in field-number order, and the first difference returns false.
          if (IdMedium != other.IdMedium) return false;
          if (Status != other.Status) return false;
          if (SubStatus != other.SubStatus) return false;
          if (StatusCode != other.StatusCode) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
          int hash = 1;
          // int.GetHashCode returns the value itself, so XOR can cancel parts out. IdMedium 5 with
          // StatusCode 5 gives 1 ^ 5 ^ 5 = 1, the same as an empty message, yet Equals still tells
          // them apart.
          if (IdMedium != 0) hash ^= IdMedium.GetHashCode();
          if (Status != global::blueControlAPI.WhComm.Events.TapEvents.Types.EventError.Types.Status.Undef) hash ^= Status.GetHashCode();
          if (SubStatus != global::blueControlAPI.WhComm.Events.TapEvents.Types.EventError.Types.SubStatus.UndefSubStatus) hash ^= SubStatus.GetHashCode();
          if (StatusCode != 0) hash ^= StatusCode.GetHashCode();
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          // IdMedium is written with tag 8 and WriteInt32, which encodes the value as a plain
          // varint.
          if (IdMedium != 0) {
            output.WriteRawTag(8);
            output.WriteInt32(IdMedium);
          }
          if (Status != global::blueControlAPI.WhComm.Events.TapEvents.Types.EventError.Types.Status.Undef) {
            // Tag 16 is (2 << 3) | 0: field 2 as a varint.
            output.WriteRawTag(16);
            output.WriteEnum((int) Status);
          }
          if (SubStatus != global::blueControlAPI.WhComm.Events.TapEvents.Types.EventError.Types.SubStatus.UndefSubStatus) {
            output.WriteRawTag(24);
            output.WriteEnum((int) SubStatus);
          }
          // Tag 32 is (4 << 3) | 0: field 4 as a varint.
          if (StatusCode != 0) {
            output.WriteRawTag(32);
            output.WriteInt32(StatusCode);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
          int size = 0;
          // For example, IdMedium 300 needs a two-byte varint, so with the tag byte it adds 3. A
          // negative int32 is encoded as ten varint bytes, so -1 adds 11.
          if (IdMedium != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(IdMedium);
          }
          if (Status != global::blueControlAPI.WhComm.Events.TapEvents.Types.EventError.Types.Status.Undef) {
            size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Status);
          }
          if (SubStatus != global::blueControlAPI.WhComm.Events.TapEvents.Types.EventError.Types.SubStatus.UndefSubStatus) {
            size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) SubStatus);
          }
          if (StatusCode != 0) {
            // StatusCode is sized like IdMedium, so a negative code also adds 11 bytes.
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(StatusCode);
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(EventError other) {
          if (other == null) {
            return;
          }
          // Each field is merged on its own. Merging two partial messages can therefore give a
          // Status taken from one and a SubStatus taken from the other.
          if (other.IdMedium != 0) {
            IdMedium = other.IdMedium;
          }
          if (other.Status != global::blueControlAPI.WhComm.Events.TapEvents.Types.EventError.Types.Status.Undef) {
            Status = other.Status;
          }
          if (other.SubStatus != global::blueControlAPI.WhComm.Events.TapEvents.Types.EventError.Types.SubStatus.UndefSubStatus) {
            SubStatus = other.SubStatus;
          }
          if (other.StatusCode != 0) {
            StatusCode = other.StatusCode;
          }
          // As in EventSystem, the unknown fields of both messages are combined.
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          // Repeated tags overwrite earlier values, and fields absent from the input are left as
          // they were.
          while ((tag = input.ReadTag()) != 0) {
            if ((tag & 7) == 4) {
              // Abort on any end group tag.
              return;
            }
            switch(tag) {
              default:
                // Unmatched tags, including a known field number sent with an unexpected wire
                // type, are kept for writing back out.
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              // Field 1 as a varint. ReadInt32 reverses WriteInt32, so a ten-byte negative value
              // comes back as the same negative int.
              case 8: {
                IdMedium = input.ReadInt32();
                break;
              }
              // Field 2. The raw enum number is cast without checking, as for EventSystem.Status.
              case 16: {
                Status = (global::blueControlAPI.WhComm.Events.TapEvents.Types.EventError.Types.Status) input.ReadEnum();
                break;
              }
              // Field 3, read the same way as Status. An unlisted SubStatus number is kept as it
              // is.
              case 24: {
                SubStatus = (global::blueControlAPI.WhComm.Events.TapEvents.Types.EventError.Types.SubStatus) input.ReadEnum();
                break;
              }
              // Field 4, read with ReadInt32 like IdMedium.
              case 32: {
                StatusCode = input.ReadInt32();
                break;
              }
            }
          }
        }

        #region Nested types
        /// <summary>Container for nested types declared in the EventError message type.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static class Types {
          /// <summary>
          /// The members are numbered in separate runs with gaps: 1–3, 17–22, 33–35, 49–54, 65–67,
          /// 81–87 and 96. A number inside a gap is still accepted on parse and stored unchanged.
          /// </summary>
          public enum Status {
            [pbr::OriginalName("Undef")] Undef = 0,
            [pbr::OriginalName("ErrorUhrzeitUngueltig")] ErrorUhrzeitUngueltig = 1,
            [pbr::OriginalName("ErrorUhrzeitTagBereich")] ErrorUhrzeitTagBereich = 2,
            [pbr::OriginalName("ErrorUhrzeitMonatBereich")] ErrorUhrzeitMonatBereich = 3,
            [pbr::OriginalName("ErrorKalenderUngueltig")] ErrorKalenderUngueltig = 17,
            [pbr::OriginalName("ErrorKalenderJahrUngueltig")] ErrorKalenderJahrUngueltig = 18,
            [pbr::OriginalName("ErrorKalenderTagFehlerLesen")] ErrorKalenderTagFehlerLesen = 19,
            [pbr::OriginalName("ErrorKalenderZeitprofileTagUngueltig")] ErrorKalenderZeitprofileTagUngueltig = 20,
            [pbr::OriginalName("ErrorKalenderZeitprofileBereich")] ErrorKalenderZeitprofileBereich = 21,
            [pbr::OriginalName("ErrorKalenderZeitprofileIntervall")] ErrorKalenderZeitprofileIntervall = 22,
            [pbr::OriginalName("ErrorIntervallNichtDefiniert")] ErrorIntervallNichtDefiniert = 33,
            [pbr::OriginalName("ErrorIntervallAufbuchungAusserhalb")] ErrorIntervallAufbuchungAusserhalb = 34,
            [pbr::OriginalName("ErrorIntervallWochentage")] ErrorIntervallWochentage = 35,
            [pbr::OriginalName("ErrorDataWrite")] ErrorDataWrite = 49,
            [pbr::OriginalName("ErrorDataRead")] ErrorDataRead = 50,
            [pbr::OriginalName("ErrorDataPointer")] ErrorDataPointer = 51,
            [pbr::OriginalName("ErrorDataCalcCrc8")] ErrorDataCalcCrc8 = 52,
            [pbr::OriginalName("ErrorDataCheckCrc8")] ErrorDataCheckCrc8 = 53,
            [pbr::OriginalName("ErrorDataCommit")] ErrorDataCommit = 54,
            [pbr::OriginalName("ErrorReadVnEvents")] ErrorReadVnEvents = 65,
            [pbr::OriginalName("ErrorReadRVnTransLocal")] ErrorReadRvnTransLocal = 66,
            [pbr::OriginalName("ErrorReadRVnTransGlobal")] ErrorReadRvnTransGlobal = 67,
            [pbr::OriginalName("ErrorNoMasterDataFound")] ErrorNoMasterDataFound = 81,
            [pbr::OriginalName("ErrorMasterData")] ErrorMasterData = 82,
            [pbr::OriginalName("ErrorDisplayNoteText")] ErrorDisplayNoteText = 83,
            [pbr::OriginalName("ErrorDisplayLocker")] ErrorDisplayLocker = 84,
            [pbr::OriginalName("ErrorNoAuthorizationBookUp")] ErrorNoAuthorizationBookUp = 85,
            [pbr::OriginalName("ErrorNoAuthorizationBookUpAccess")] ErrorNoAuthorizationBookUpAccess = 86,
            [pbr::OriginalName("ErrorSynExpired")] ErrorSynExpired = 87,
            [pbr::OriginalName("ErrorPinCode")] ErrorPinCode = 96,
          }

          /// <summary>
          /// Like Status, this enum is sparse, and any parsed number is kept. OriginalName keeps
          /// underscored schema spellings such as DataF2_Schluesselgueltigkeit for JSON output.
          /// </summary>
          public enum SubStatus {
            [pbr::OriginalName("UndefSubStatus")] UndefSubStatus = 0,
            [pbr::OriginalName("Intervall")] Intervall = 1,
            [pbr::OriginalName("Calendar")] Calendar = 2,
            [pbr::OriginalName("Timeprofile")] Timeprofile = 3,
            /// <summary>
            /// The C# name and the schema name coincide here. Where the schema name has an
            /// underscore, as in the members that follow, only OriginalName keeps it.
            /// </summary>
            [pbr::OriginalName("DataF1")] DataF1 = 17,
            [pbr::OriginalName("DataF2")] DataF2 = 33,
            [pbr::OriginalName("DataF2_Schluesselgueltigkeit")] DataF2Schluesselgueltigkeit = 34,
            [pbr::OriginalName("DataF2_Berechtigungsverwaltung")] DataF2Berechtigungsverwaltung = 35,
            [pbr::OriginalName("DataF2_Transaktionsverwaltung")] DataF2Transaktionsverwaltung = 36,
            [pbr::OriginalName("DataF2_Zeitprofile")] DataF2Zeitprofile = 37,
            [pbr::OriginalName("DataF2_Sonstiges")] DataF2Sonstiges = 38,
            [pbr::OriginalName("DataF2_Reserve")] DataF2Reserve = 39,
            [pbr::OriginalName("DataF2_Reserve2")] DataF2Reserve2 = 40,
            [pbr::OriginalName("DataF3")] DataF3 = 49,
            [pbr::OriginalName("DataF31_Hinweistext")] DataF31Hinweistext = 50,
            [pbr::OriginalName("DataF31_Zeitprofile")] DataF31Zeitprofile = 51,
            [pbr::OriginalName("DataF31_EinzelschliessungenHeader")] DataF31EinzelschliessungenHeader = 52,
            [pbr::OriginalName("DataF31_Einzelschliessungen")] DataF31Einzelschliessungen = 53,
            [pbr::OriginalName("DataF31_GruppenschliessungenHeader")] DataF31GruppenschliessungenHeader = 54,
            [pbr::OriginalName("DataF31_Gruppenschliessungen")] DataF31Gruppenschliessungen = 55,
            [pbr::OriginalName("DataF31_LokaleTransaktionenA")] DataF31LokaleTransaktionenA = 56,
            [pbr::OriginalName("DataF31_LokaleTransaktionenB")] DataF31LokaleTransaktionenB = 57,
            [pbr::OriginalName("DataF3_Matrix")] DataF3Matrix = 58,
            [pbr::OriginalName("DataF4")] DataF4 = 65,
            [pbr::OriginalName("DataF4_AufbuchungsId")] DataF4AufbuchungsId = 66,
            /// <summary>
            /// PinCode_Wrong appears as PinCodeWrong in C#, but JSON output uses the underscored
            /// form from OriginalName.
            /// </summary>
            [pbr::OriginalName("PinCode_Wrong")] PinCodeWrong = 81,
            [pbr::OriginalName("PinCode_Retry")] PinCodeRetry = 82,
            [pbr::OriginalName("PinCode_Timeout")] PinCodeTimeout = 83,
            [pbr::OriginalName("PinCode_Input")] PinCodeInput = 84,
            [pbr::OriginalName("PinCode_Connection")] PinCodeConnection = 85,
          }

        }
        #endregion
      }

      [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
      public sealed partial class SuccessBookupInterval : pb::IMessage<SuccessBookupInterval>
          , pb::IBufferMessage
          , ICommTapEvent
      {
      /// <summary>Field number for the "IdMedium" field.</summary>
      public const int IdMediumFieldNumber = 1;
        /// <summary>
        /// SuccessBookupInterval holds an int32 medium id plus two Timestamp messages, ValidFrom
        /// and ValidTo, in fields 1 to 3.
        /// </summary>
        private int idMedium_;

        /// <summary>Field number for the "ValidFrom" field.</summary>
        public const int ValidFromFieldNumber = 2;
        /// <summary>
        /// Timestamp is a message type, so this field is a reference that stays null until it is
        /// set. The int fields, by contrast, default to 0.
        /// </summary>
        private global::Google.Protobuf.WellKnownTypes.Timestamp validFrom_;

        /// <summary>Field number for the "ValidTo" field.</summary>
        public const int ValidToFieldNumber = 3;
        /// <summary>
        /// ValidTo is held the same way as ValidFrom, with no check that it comes after ValidFrom.
        /// </summary>
        private global::Google.Protobuf.WellKnownTypes.Timestamp validTo_;

        private pb::UnknownFieldSet _unknownFields;

        /// <summary>
        /// This matches EventError: IdMedium is cast to uint, so an absent id reports 0 and a
        /// negative id wraps in the default unchecked context.
        /// </summary>
        System.Nullable<uint> ICommTapEvent.IdentmediumLanbeNex => (uint)IdMedium;
        System.Nullable<uint> ICommTapEvent.TuerkomponenteComponentId => null;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<SuccessBookupInterval> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          // Index 2, the third nested message of TapEvents.
          get { return global::blueControlAPI.WhComm.Events.TapEvents.Descriptor.NestedTypes[2]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        /// <summary>
        /// A new instance has IdMedium 0, both timestamps null and no unknown-field set.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public SuccessBookupInterval() {
        }
      }

    }
    #endregion

  }

  #endregion

}

#endregion Designer generated code
