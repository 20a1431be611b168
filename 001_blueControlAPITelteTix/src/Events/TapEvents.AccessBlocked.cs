/*
 * Defines the AccessBlocked event message, nested under TapEvents.Types, and the parsing methods
 * of the AccessAuthorized message. AccessBlocked carries three unsigned numbers and eighteen
 * boolean block-reason flags in protobuf wire form. Reading works through a callback: MergeFrom
 * passes the stream to the library, which calls back into InternalMergeFrom to fill properties tag
 * by tag. Writing works the same way: WriteTo passes the stream to the library, which calls
 * InternalWriteTo, and CalculateSize must return exactly the number of bytes InternalWriteTo
 * produces. The explicit interface members and the Actor properties let AccessBlocked be used
 * through the shared event interfaces, and they return fixed or derived values.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace blueControlAPI.WhComm.Events {

  public sealed partial class TapEvents : pb::IMessage<TapEvents>
      , pb::IBufferMessage
  {
    public static partial class Types {
      public sealed partial class AccessAuthorized : pb::IMessage<AccessAuthorized>
      , pb::IBufferMessage
      , global::blueControlAPI.WhComm.Events.ICommTapEvent, global::blueControlAPI.WhComm.Events.IAccessAuthorized  {
        /// <summary>
        /// MergeFrom adds to this instance rather than replacing it. The library reads the stream
        /// and calls InternalMergeFrom below. Fields present in the input overwrite the current
        /// values, and fields that are absent keep whatever they held before, so merging into a
        /// reused instance can mix data from two messages.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          // Each tag packs the field number and the wire type as (field << 3) | type. A zero tag
          // means the input is exhausted and ends the loop. For example, field 4 with varint type
          // 0 gives 4 * 8 + 0 = 32, which is the case that sets Authorized.
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
            // The wire type sits in the low three bits, so masking with 7 isolates it. Type 4
            // marks the end of a group, and parsing of this message stops there without reading
            // any further fields.
            if ((tag & 7) == 4) {
              // Abort on any end group tag.
              return;
            }
            // Case labels are whole tag values, not field numbers. Each label matches its field
            // only when the field is sent with varint wire type 0. The same field number with any
            // other wire type falls through to default.
            switch(tag) {
              default:
                // Unrecognised tags are kept in _unknownFields instead of being dropped, so they
                // survive a later write. MergeFieldFrom consumes the field's value, so the loop
                // goes on at the next tag.
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 8: {
                // This is an unsigned varint read, so its length depends on the value. A value up
                // to 127 takes one byte on the wire; 300 takes two bytes, and the largest uint
                // takes five.
                DoorNumber = input.ReadUInt32();
                break;
              }
              case 16: {
                SizeUid = input.ReadUInt32();
                break;
              }
              case 24: {
                AccessMediumUid = input.ReadUInt32();
                break;
              }
              case 32: {
                // ReadBool treats any nonzero varint as true. A flag therefore carries only one
                // bit of meaning, whatever number the sender wrote.
                Authorized = input.ReadBool();
                break;
              }
              case 40: {
                EmaAuthorizedArmed = input.ReadBool();
                break;
              }
              case 48: {
                EmaAuthorizedDisarmed = input.ReadBool();
                break;
              }
              case 56: {
                AcknowledgementOnAccess = input.ReadBool();
                break;
              }
              case 64: {
                AuthorizedFunc8 = input.ReadBool();
                break;
              }
              case 72: {
                AuthorizedFunc9 = input.ReadBool();
                break;
              }
              case 80: {
                AuthorizedVipPermanentRelease = input.ReadBool();
                break;
              }
              case 88: {
                AuthorizedPinInputFireDepartment = input.ReadBool();
                break;
              }
              case 96: {
                AuthorizedSilentAlarmTriggeredByPincode = input.ReadBool();
                break;
              }
              case 104: {
                AuthorizedVipPermanentRelease2 = input.ReadBool();
                break;
              }
              case 112: {
                AuthorizedVip2 = input.ReadBool();
                break;
              }
              case 120: {
                AuthorizedWithDoorOpening = input.ReadBool();
                break;
              }
              // Field 16 is the first field whose tag, 16 * 8 = 128, no longer fits in seven bits.
              // ReadTag returns the decoded value, so the case label is 128 even though the wire
              // holds the two bytes 128 and 1.
              case 128: {
                AuthorizedSecondAuthorization = input.ReadBool();
                break;
              }
              case 136: {
                AuthorizedAlarmSystem = input.ReadBool();
                break;
              }
              case 144: {
                AuthorizedAlarmSystemSwitchingRequested = input.ReadBool();
                break;
              }
              case 152: {
                AuthorizedPermanentReleaseOff = input.ReadBool();
                break;
              }
              case 160: {
                AuthorizedPermanentReleaseOn = input.ReadBool();
                break;
              }
              case 168: {
                AuthorizedPresenceAuthorisation = input.ReadBool();
                break;
              }
              case 176: {
                AuthorizedPresenceAuthorisationRequested = input.ReadBool();
                break;
              }
              case 184: {
                AuthorizedPermanentRelease = input.ReadBool();
                break;
              }
              case 192: {
                AuthorizedPermanentReleaseRequested = input.ReadBool();
                break;
              }
              // Field 25 is the highest field handled here; its tag is 25 * 8 = 200. Any larger
              // field number goes to the default branch and is kept as an unknown field.
              case 200: {
                AuthorizedSoftAntiPassBack = input.ReadBool();
                break;
              }
            }
          }
        }

        /// <summary>
        /// This is a single shared parser whose factory lambda creates an empty AccessAuthorized
        /// before merging bytes into it. Because it is static readonly, every parse through it
        /// starts from a fresh instance rather than a reused one.
        /// </summary>
        private static readonly pb::MessageParser<AccessAuthorized> _parser = new pb::MessageParser<AccessAuthorized>(() => new AccessAuthorized());
      }

      /// <summary>
      /// Wiegand-Controller-Ereignis vom Typ Zutritt gesperrt (0x02)
      ///
      ///
      /// Wiegand-Controller-Ereignis vom Typ Zutritt gesperrt.
      /// </summary>
      [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
      public sealed partial class AccessBlocked : pb::IMessage<AccessBlocked>
      , pb::IBufferMessage
      , global::blueControlAPI.WhComm.Events.ICommTapEvent, global::blueControlAPI.WhComm.Events.IAccessBlocked  {
        /// <summary>
        /// Exposes AccessMediumUid through ICommTapEvent as a nullable value. The backing field is
        /// a plain uint, so the result is never null. It is 0 when the field was absent on the
        /// wire, the same as an explicit 0.
        /// </summary>
        uint? global::blueControlAPI.WhComm.Events.ICommTapEvent.IdentmediumLanbeNex {
          get { return accessMediumUid_; }
        }

        /// <summary>
        /// Always null for this event. Code that reads ICommTapEvent must therefore handle the case
        /// where no component id exists.
        /// </summary>
        uint? global::blueControlAPI.WhComm.Events.ICommTapEvent.TuerkomponenteComponentId {
          get { return null; }
        }

        /// <summary>
        /// The six Actor properties have no backing field and no wire tag. Each always returns
        /// false, is never serialised, and is left out of Equals, GetHashCode and the copy
        /// constructor. This one stays false even when LockedInvalidTimeProfile is true, because
        /// its getter never reads that field.
        /// </summary>
        public bool LockedInvalidTimeProfileActor1 {
          get { return false; }
        }

        public bool LockedInvalidTimeProfileActor2 {
          get { return false; }
        }

        /// <summary>
        /// Constant false, whatever LockedInvalidValidFrom holds on this instance.
        /// </summary>
        public bool LockedValidFromActor1 {
          get { return false; }
        }

        public bool LockedValidFromActor2 {
          get { return false; }
        }

        /// <summary>
        /// Constant false, whatever LockedInvalidValidTo holds on this instance.
        /// </summary>
        public bool LockedValidToActor1 {
          get { return false; }
        }

        public bool LockedValidToActor2 {
          get { return false; }
        }

        /// <summary>
        /// Static entry point for parsing bytes into new AccessBlocked instances. It returns the
        /// same parser object on every call.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<AccessBlocked> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          // Looks up this message's schema by its position among the nested types of TapEvents.
          // Index 9 must match the order in which the types are declared in the file descriptor.
          // If it does not, reflection and JSON formatting would use another message's field
          // names.
          get { return global::blueControlAPI.WhComm.Events.TapEvents.Descriptor.NestedTypes[9]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        /// <summary>
        /// Leaves every number at 0 and every flag at false. The instance therefore serialises to
        /// no known-field bytes until something is set.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public AccessBlocked() {
        }

        /// <summary>
        /// Copy constructor used by Clone. All 21 stored fields are value types and are copied
        /// directly. Only the unknown-field set is cloned separately, so the copy does not share a
        /// mutable set with its source.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public AccessBlocked(AccessBlocked other) : this() {
          doorNumber_ = other.doorNumber_;
          sizeUid_ = other.sizeUid_;
          accessMediumUid_ = other.accessMediumUid_;
          lockedMissingAuthorization_ = other.lockedMissingAuthorization_;
          lockedHardAntiPassBack_ = other.lockedHardAntiPassBack_;
          lockedPermanentClosure_ = other.lockedPermanentClosure_;
          lockedInvalidPinCode3Times_ = other.lockedInvalidPinCode3Times_;
          lockedWrongSystemNumber_ = other.lockedWrongSystemNumber_;
          lockedWrongVersionOnIdMedium_ = other.lockedWrongVersionOnIdMedium_;
          lockedTimedAntiPassBack_ = other.lockedTimedAntiPassBack_;
          lockedNoMasterRecordExists_ = other.lockedNoMasterRecordExists_;
          lockedInvalidTimeProfile_ = other.lockedInvalidTimeProfile_;
          lockedInvalidPinCode1Time_ = other.lockedInvalidPinCode1Time_;
          lockedInvalidValidFrom_ = other.lockedInvalidValidFrom_;
          lockedInvalidValidTo_ = other.lockedInvalidValidTo_;
          lockedAlarmSystemActivated_ = other.lockedAlarmSystemActivated_;
          lockedValidFromTransponder_ = other.lockedValidFromTransponder_;
          lockedValidToTransponder_ = other.lockedValidToTransponder_;
          lockedFlagTransponder_ = other.lockedFlagTransponder_;
          lockedInvalidTime_ = other.lockedInvalidTime_;
          lockedUndefValue_ = other.lockedUndefValue_;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public AccessBlocked Clone() {
          return new AccessBlocked(this);
        }

        /// <summary>Field number for the "DoorNumber" field.</summary>
        public const int DoorNumberFieldNumber = 1;
        /// <summary>
        /// Field 1 is a varint. Its tag, 1 * 8 + 0 = 8, is what InternalWriteTo writes. A value of
        /// 0 is the default and is left off the wire entirely.
        /// </summary>
        private uint doorNumber_;
        /// <summary>
        /// Türnummer
        ///
        ///
        /// Tür-Nummer.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint DoorNumber {
          get { return doorNumber_; }
          // Setters accept any value without validation. There is no presence tracking, so a field
          // set explicitly to 0 cannot be told apart from one that was never set.
          set {
            doorNumber_ = value;
          }
        }

        /// <summary>Field number for the "SizeUid" field.</summary>
        public const int SizeUidFieldNumber = 2;
        private uint sizeUid_;
        /// <summary>
        /// SIZE-Nummer
        ///
        ///
        /// SIZE-Nummer.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint SizeUid {
          get { return sizeUid_; }
          set {
            sizeUid_ = value;
          }
        }

        /// <summary>Field number for the "AccessMediumUid" field.</summary>
        public const int AccessMediumUidFieldNumber = 3;
        /// <summary>
        /// The same value is also returned, as a nullable uint, through
        /// ICommTapEvent.IdentmediumLanbeNex.
        /// </summary>
        private uint accessMediumUid_;
        /// <summary>
        /// Ausweismedium
        ///
        ///
        /// Ausweis-Nummer.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint AccessMediumUid {
          get { return accessMediumUid_; }
          set {
            accessMediumUid_ = value;
          }
        }

        /// <summary>Field number for the "LockedMissingAuthorization" field.</summary>
        public const int LockedMissingAuthorizationFieldNumber = 4;
        /// <summary>
        /// Flag fields 4 to 15 use one-byte tags, from 32 up to 120. False is the default and is
        /// never written.
        /// </summary>
        private bool lockedMissingAuthorization_;
        /// <summary>
        /// Zutritt fehlt Freigabe
        ///
        ///
        /// Zugang gesperrt wegen fehlender Freigabe.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedMissingAuthorization {
          get { return lockedMissingAuthorization_; }
          set {
            lockedMissingAuthorization_ = value;
          }
        }

        /// <summary>Field number for the "LockedHardAntiPassBack" field.</summary>
        public const int LockedHardAntiPassBackFieldNumber = 5;
        /// <summary>
        /// The hard and timed anti-pass-back reasons are separate flags, fields 5 and 10. Nothing
        /// in this class stops several reason flags from being true at the same time.
        /// </summary>
        private bool lockedHardAntiPassBack_;
        /// <summary>
        /// Zutritt gesperrt durch HARD APB
        ///
        ///
        /// Zugang gesperrt wegen HARD APB.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedHardAntiPassBack {
          get { return lockedHardAntiPassBack_; }
          set {
            lockedHardAntiPassBack_ = value;
          }
        }

        /// <summary>Field number for the "LockedPermanentClosure" field.</summary>
        public const int LockedPermanentClosureFieldNumber = 6;
        private bool lockedPermanentClosure_;
        /// <summary>
        /// Zutritt gesperrt wegen Tür dauerhaft geschlossen
        ///
        ///
        /// Zugang gesperrt wegen Tür-dauerhaft geschlossen.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedPermanentClosure {
          get { return lockedPermanentClosure_; }
          set {
            lockedPermanentClosure_ = value;
          }
        }

        /// <summary>Field number for the "LockedInvalidPinCode3Times" field.</summary>
        public const int LockedInvalidPinCode3TimesFieldNumber = 7;
        private bool lockedInvalidPinCode3Times_;
        /// <summary>
        /// Zutritt gesperrt wegen falschem Pincode 3x Ungültig
        ///
        ///
        /// Zugang gesperrt wegen falschem PIN-Code drei Mal hintereinander.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedInvalidPinCode3Times {
          get { return lockedInvalidPinCode3Times_; }
          set {
            lockedInvalidPinCode3Times_ = value;
          }
        }

        /// <summary>Field number for the "LockedWrongSystemNumber" field.</summary>
        public const int LockedWrongSystemNumberFieldNumber = 8;
        private bool lockedWrongSystemNumber_;
        /// <summary>
        /// Zutritt gesperrt wegen falscher Systemnummer
        ///
        ///
        /// Zugang gesperrt wegen falscher Systemnummer.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedWrongSystemNumber {
          get { return lockedWrongSystemNumber_; }
          set {
            lockedWrongSystemNumber_ = value;
          }
        }

        /// <summary>Field number for the "LockedWrongVersionOnIdMedium" field.</summary>
        public const int LockedWrongVersionOnIdMediumFieldNumber = 9;
        private bool lockedWrongVersionOnIdMedium_;
        /// <summary>
        /// Zutritt gesperrt wegen falscher Version auf dem ID-Medium
        ///
        ///
        /// Zugang gesperrt wegen falscher Version auf dem Ausweis-Medium.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedWrongVersionOnIdMedium {
          get { return lockedWrongVersionOnIdMedium_; }
          set {
            lockedWrongVersionOnIdMedium_ = value;
          }
        }

        /// <summary>Field number for the "LockedTimedAntiPassBack" field.</summary>
        public const int LockedTimedAntiPassBackFieldNumber = 10;
        private bool lockedTimedAntiPassBack_;
        /// <summary>
        /// Zutritt gesperrt wegen zeitlichen APB
        ///
        ///
        /// Zugang gesperrt wegen timed APB.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedTimedAntiPassBack {
          get { return lockedTimedAntiPassBack_; }
          set {
            lockedTimedAntiPassBack_ = value;
          }
        }

        /// <summary>Field number for the "LockedNoMasterRecordExists" field.</summary>
        public const int LockedNoMasterRecordExistsFieldNumber = 11;
        private bool lockedNoMasterRecordExists_;
        /// <summary>
        /// Zutritt gesperrt wegen kein Güligkeitsintervall aktiv
        ///
        ///
        /// Zugang gesperrt wegen fehlender Gültigkeitsintervalle.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedNoMasterRecordExists {
          get { return lockedNoMasterRecordExists_; }
          set {
            lockedNoMasterRecordExists_ = value;
          }
        }

        /// <summary>Field number for the "LockedInvalidTimeProfile" field.</summary>
        public const int LockedInvalidTimeProfileFieldNumber = 12;
        private bool lockedInvalidTimeProfile_;
        /// <summary>
        /// Zutritt gesperrt wegen ungültigem Zeitprofil
        ///
        ///
        /// Zugang gesperrt wegen ungültig Zeitprofil.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedInvalidTimeProfile {
          get { return lockedInvalidTimeProfile_; }
          set {
            lockedInvalidTimeProfile_ = value;
          }
        }

        /// <summary>Field number for the "LockedInvalidPinCode1Time" field.</summary>
        public const int LockedInvalidPinCode1TimeFieldNumber = 13;
        private bool lockedInvalidPinCode1Time_;
        /// <summary>
        /// Zutritt gesperrt wegen Ungültiger PIN-Code
        ///
        ///
        /// Zugang gesperrt wegen ungültigem PIN-Code.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedInvalidPinCode1Time {
          get { return lockedInvalidPinCode1Time_; }
          set {
            lockedInvalidPinCode1Time_ = value;
          }
        }

        /// <summary>Field number for the "LockedInvalidValidFrom" field.</summary>
        public const int LockedInvalidValidFromFieldNumber = 14;
        private bool lockedInvalidValidFrom_;
        /// <summary>
        /// Zutritt gesperrt wegen Zeit nach Freigabe ab
        ///
        ///
        /// Zugang gesperrt wegen ungültigem Freigabebeginn.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedInvalidValidFrom {
          get { return lockedInvalidValidFrom_; }
          set {
            lockedInvalidValidFrom_ = value;
          }
        }

        /// <summary>Field number for the "LockedInvalidValidTo" field.</summary>
        public const int LockedInvalidValidToFieldNumber = 15;
        private bool lockedInvalidValidTo_;
        /// <summary>
        /// Zutritt gesperrt wegen Zeit nach Freigabe bis
        ///
        ///
        /// Zugang gesperrt wegen ungültigem Freigabeende.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedInvalidValidTo {
          get { return lockedInvalidValidTo_; }
          set {
            lockedInvalidValidTo_ = value;
          }
        }

        /// <summary>Field number for the "LockedAlarmSystemActivated" field.</summary>
        public const int LockedAlarmSystemActivatedFieldNumber = 16;
        /// <summary>
        /// Field 16 is the first flag whose tag needs two bytes. For that reason its size in
        /// CalculateSize is 2 + 1 rather than 1 + 1, and its raw tag is written as 128, 1.
        /// </summary>
        private bool lockedAlarmSystemActivated_;
        /// <summary>
        /// Zutritt gesperrt wegen EMA Scharfschaltung aktiv
        ///
        ///
        /// Zugang gesperrt, weil das EMA bereits scharf geschaltet ist.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedAlarmSystemActivated {
          get { return lockedAlarmSystemActivated_; }
          set {
            lockedAlarmSystemActivated_ = value;
          }
        }

        /// <summary>Field number for the "LockedValidFromTransponder" field.</summary>
        public const int LockedValidFromTransponderFieldNumber = 17;
        private bool lockedValidFromTransponder_;
        /// <summary>
        /// Zutritt gesperrt wegen Freigabe ab Transponder
        ///
        ///
        /// Zugang gesperrt wegen gültig-ab-Datum im Ausweis.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedValidFromTransponder {
          get { return lockedValidFromTransponder_; }
          set {
            lockedValidFromTransponder_ = value;
          }
        }

        /// <summary>Field number for the "LockedValidToTransponder" field.</summary>
        public const int LockedValidToTransponderFieldNumber = 18;
        private bool lockedValidToTransponder_;
        /// <summary>
        /// Zutritt gesperrt wegen Freigabe bis Transponder
        ///
        ///
        /// Zugang gesperrt wegen gültig-bis-Datum im Ausweis.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedValidToTransponder {
          get { return lockedValidToTransponder_; }
          set {
            lockedValidToTransponder_ = value;
          }
        }

        /// <summary>Field number for the "LockedFlagTransponder" field.</summary>
        public const int LockedFlagTransponderFieldNumber = 19;
        private bool lockedFlagTransponder_;
        /// <summary>
        /// Zutritt gesperrt wegen Ausweis gesperrt durch Transponderkennzeichen
        ///
        ///
        /// Zugang gesperrt wegen Flag-Wert.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedFlagTransponder {
          get { return lockedFlagTransponder_; }
          set {
            lockedFlagTransponder_ = value;
          }
        }

        /// <summary>Field number for the "LockedInvalidTime" field.</summary>
        public const int LockedInvalidTimeFieldNumber = 20;
        private bool lockedInvalidTime_;
        /// <summary>
        /// Zutritt gesperrt wegen Ungültiger Zeit
        ///
        ///
        /// Zugang gesperrt wegen Ungültiger Zeit.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedInvalidTime {
          get { return lockedInvalidTime_; }
          set {
            lockedInvalidTime_ = value;
          }
        }

        /// <summary>Field number for the "LockedUndefValue" field.</summary>
        public const int LockedUndefValueFieldNumber = 21;
        private bool lockedUndefValue_;
        /// <summary>
        /// (nicht genutzt)
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedUndefValue {
          get { return lockedUndefValue_; }
          set {
            lockedUndefValue_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object? other) {
          return Equals(other as AccessBlocked);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(AccessBlocked? other) {
          // A null argument is never equal, even to an all-default instance.
          if (other == null) {
            return false;
          }
          // When both references point to the same instance, this shortcut skips all the field
          // comparisons.
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // Compares the 21 stored fields in field-number order. The constant Actor properties and
          // the two ICommTapEvent members are not compared; the only one that varies, the medium
          // id, is covered by AccessMediumUid.
          if (DoorNumber != other.DoorNumber) return false;
          if (SizeUid != other.SizeUid) return false;
          if (AccessMediumUid != other.AccessMediumUid) return false;
          if (LockedMissingAuthorization != other.LockedMissingAuthorization) return false;
          if (LockedHardAntiPassBack != other.LockedHardAntiPassBack) return false;
          if (LockedPermanentClosure != other.LockedPermanentClosure) return false;
          if (LockedInvalidPinCode3Times != other.LockedInvalidPinCode3Times) return false;
          if (LockedWrongSystemNumber != other.LockedWrongSystemNumber) return false;
          if (LockedWrongVersionOnIdMedium != other.LockedWrongVersionOnIdMedium) return false;
          if (LockedTimedAntiPassBack != other.LockedTimedAntiPassBack) return false;
          if (LockedNoMasterRecordExists != other.LockedNoMasterRecordExists) return false;
          if (LockedInvalidTimeProfile != other.LockedInvalidTimeProfile) return false;
          if (LockedInvalidPinCode1Time != other.LockedInvalidPinCode1Time) return false;
          if (LockedInvalidValidFrom != other.LockedInvalidValidFrom) return false;
          if (LockedInvalidValidTo != other.LockedInvalidValidTo) return false;
          if (LockedAlarmSystemActivated != other.LockedAlarmSystemActivated) return false;
          if (LockedValidFromTransponder != other.LockedValidFromTransponder) return false;
          if (LockedValidToTransponder != other.LockedValidToTransponder) return false;
          if (LockedFlagTransponder != other.LockedFlagTransponder) return false;
          if (LockedInvalidTime != other.LockedInvalidTime) return false;
          if (LockedUndefValue != other.LockedUndefValue) return false;
          // Unknown fields count as well: two messages with equal known fields but different
          // unrecognised data are unequal. The static Equals(object, object) call treats two null
          // sets as equal.
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
          // Starts from 1 and XORs in only fields that are not default. An all-default message
          // therefore hashes to 1, and any two messages that Equals finds equal get the same hash.
          int hash = 1;
          if (DoorNumber != 0) hash ^= DoorNumber.GetHashCode();
          if (SizeUid != 0) hash ^= SizeUid.GetHashCode();
          if (AccessMediumUid != 0) hash ^= AccessMediumUid.GetHashCode();
          // bool.GetHashCode gives 1 for true, so the flags combine as an XOR of 1s. One true flag
          // alone turns the starting 1 into 0, and two true flags give 1 again. Equals still tells
          // such messages apart.
          if (LockedMissingAuthorization != false) hash ^= LockedMissingAuthorization.GetHashCode();
          if (LockedHardAntiPassBack != false) hash ^= LockedHardAntiPassBack.GetHashCode();
          if (LockedPermanentClosure != false) hash ^= LockedPermanentClosure.GetHashCode();
          if (LockedInvalidPinCode3Times != false) hash ^= LockedInvalidPinCode3Times.GetHashCode();
          if (LockedWrongSystemNumber != false) hash ^= LockedWrongSystemNumber.GetHashCode();
          if (LockedWrongVersionOnIdMedium != false) hash ^= LockedWrongVersionOnIdMedium.GetHashCode();
          if (LockedTimedAntiPassBack != false) hash ^= LockedTimedAntiPassBack.GetHashCode();
          if (LockedNoMasterRecordExists != false) hash ^= LockedNoMasterRecordExists.GetHashCode();
          if (LockedInvalidTimeProfile != false) hash ^= LockedInvalidTimeProfile.GetHashCode();
          if (LockedInvalidPinCode1Time != false) hash ^= LockedInvalidPinCode1Time.GetHashCode();
          if (LockedInvalidValidFrom != false) hash ^= LockedInvalidValidFrom.GetHashCode();
          if (LockedInvalidValidTo != false) hash ^= LockedInvalidValidTo.GetHashCode();
          if (LockedAlarmSystemActivated != false) hash ^= LockedAlarmSystemActivated.GetHashCode();
          if (LockedValidFromTransponder != false) hash ^= LockedValidFromTransponder.GetHashCode();
          if (LockedValidToTransponder != false) hash ^= LockedValidToTransponder.GetHashCode();
          if (LockedFlagTransponder != false) hash ^= LockedFlagTransponder.GetHashCode();
          if (LockedInvalidTime != false) hash ^= LockedInvalidTime.GetHashCode();
          if (LockedUndefValue != false) hash ^= LockedUndefValue.GetHashCode();
          // A null unknown-field set leaves the hash unchanged.
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
          // Returns a JSON rendering of the message for diagnostics, with field names taken from
          // the descriptor at NestedTypes[9]. The DebuggerDisplay attribute on the class shows
          // this text in the debugger.
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          // WriteRawMessage wraps the stream in a write context and calls back into
          // InternalWriteTo below.
          output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          // Fields are written in ascending field-number order, and only when they are not
          // default. A message with all defaults and no unknown fields writes zero bytes.
          if (DoorNumber != 0) {
            // Raw tag 8 is field 1 with varint type, already encoded. It must agree both with
            // DoorNumberFieldNumber and with the size counted in CalculateSize.
            output.WriteRawTag(8);
            output.WriteUInt32(DoorNumber);
          }
          if (SizeUid != 0) {
            output.WriteRawTag(16);
            output.WriteUInt32(SizeUid);
          }
          if (AccessMediumUid != 0) {
            output.WriteRawTag(24);
            output.WriteUInt32(AccessMediumUid);
          }
          if (LockedMissingAuthorization != false) {
            output.WriteRawTag(32);
            output.WriteBool(LockedMissingAuthorization);
          }
          if (LockedHardAntiPassBack != false) {
            output.WriteRawTag(40);
            output.WriteBool(LockedHardAntiPassBack);
          }
          if (LockedPermanentClosure != false) {
            output.WriteRawTag(48);
            output.WriteBool(LockedPermanentClosure);
          }
          if (LockedInvalidPinCode3Times != false) {
            output.WriteRawTag(56);
            output.WriteBool(LockedInvalidPinCode3Times);
          }
          if (LockedWrongSystemNumber != false) {
            output.WriteRawTag(64);
            output.WriteBool(LockedWrongSystemNumber);
          }
          if (LockedWrongVersionOnIdMedium != false) {
            output.WriteRawTag(72);
            output.WriteBool(LockedWrongVersionOnIdMedium);
          }
          if (LockedTimedAntiPassBack != false) {
            output.WriteRawTag(80);
            output.WriteBool(LockedTimedAntiPassBack);
          }
          if (LockedNoMasterRecordExists != false) {
            output.WriteRawTag(88);
            output.WriteBool(LockedNoMasterRecordExists);
          }
          if (LockedInvalidTimeProfile != false) {
            output.WriteRawTag(96);
            output.WriteBool(LockedInvalidTimeProfile);
          }
          if (LockedInvalidPinCode1Time != false) {
            output.WriteRawTag(104);
            output.WriteBool(LockedInvalidPinCode1Time);
          }
          if (LockedInvalidValidFrom != false) {
            output.WriteRawTag(112);
            output.WriteBool(LockedInvalidValidFrom);
          }
          if (LockedInvalidValidTo != false) {
            output.WriteRawTag(120);
            output.WriteBool(LockedInvalidValidTo);
          }
          if (LockedAlarmSystemActivated != false) {
            // Tag 128 for field 16 takes two varint bytes, 128 then 1. The first byte holds the
            // low seven bits, which are 0, plus the continuation bit; the second byte holds the
            // remaining 1.
            output.WriteRawTag(128, 1);
            output.WriteBool(LockedAlarmSystemActivated);
          }
          if (LockedValidFromTransponder != false) {
            output.WriteRawTag(136, 1);
            output.WriteBool(LockedValidFromTransponder);
          }
          if (LockedValidToTransponder != false) {
            output.WriteRawTag(144, 1);
            output.WriteBool(LockedValidToTransponder);
          }
          if (LockedFlagTransponder != false) {
            output.WriteRawTag(152, 1);
            output.WriteBool(LockedFlagTransponder);
          }
          if (LockedInvalidTime != false) {
            output.WriteRawTag(160, 1);
            output.WriteBool(LockedInvalidTime);
          }
          if (LockedUndefValue != false) {
            output.WriteRawTag(168, 1);
            output.WriteBool(LockedUndefValue);
          }
          // Unknown fields kept during merging are appended after the known fields. This passes on
          // data that this class does not model.
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
          // The result must equal the number of bytes InternalWriteTo produces. It checks each
          // field against its default in the same way, so any change to one method must be
          // mirrored in the other.
          int size = 0;
          if (DoorNumber != 0) {
            // Counts one tag byte plus the varint length of the value. DoorNumber 5 gives 1 + 1 =
            // 2 bytes, DoorNumber 300 gives 1 + 2 = 3, and the largest uint gives 1 + 5 = 6.
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(DoorNumber);
          }
          if (SizeUid != 0) {
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(SizeUid);
          }
          if (AccessMediumUid != 0) {
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(AccessMediumUid);
          }
          if (LockedMissingAuthorization != false) {
            // A true bool always encodes as a single varint byte. Each set flag below field 16
            // therefore costs exactly 2 bytes.
            size += 1 + 1;
          }
          if (LockedHardAntiPassBack != false) {
            size += 1 + 1;
          }
          if (LockedPermanentClosure != false) {
            size += 1 + 1;
          }
          if (LockedInvalidPinCode3Times != false) {
            size += 1 + 1;
          }
          if (LockedWrongSystemNumber != false) {
            size += 1 + 1;
          }
          if (LockedWrongVersionOnIdMedium != false) {
            size += 1 + 1;
          }
          if (LockedTimedAntiPassBack != false) {
            size += 1 + 1;
          }
          if (LockedNoMasterRecordExists != false) {
            size += 1 + 1;
          }
          if (LockedInvalidTimeProfile != false) {
            size += 1 + 1;
          }
          if (LockedInvalidPinCode1Time != false) {
            size += 1 + 1;
          }
          if (LockedInvalidValidFrom != false) {
            size += 1 + 1;
          }
          if (LockedInvalidValidTo != false) {
            size += 1 + 1;
          }
          if (LockedAlarmSystemActivated != false) {
            // Fields 16 to 21 need a two-byte tag, so each set flag costs 3 bytes. With every flag
            // set, the flags alone total 12 * 2 + 6 * 3 = 42 bytes.
            size += 2 + 1;
          }
          if (LockedValidFromTransponder != false) {
            size += 2 + 1;
          }
          if (LockedValidToTransponder != false) {
            size += 2 + 1;
          }
          if (LockedFlagTransponder != false) {
            size += 2 + 1;
          }
          if (LockedInvalidTime != false) {
            size += 2 + 1;
          }
          if (LockedUndefValue != false) {
            size += 2 + 1;
          }
          if (_unknownFields != null) {
            // Adds the exact byte length of the kept unknown fields, which matches what
            // InternalWriteTo appends at the end.
            size += _unknownFields.CalculateSize();
          }
          return size;
        }
      }
    }
  }
}

#endregion Designer generated code
