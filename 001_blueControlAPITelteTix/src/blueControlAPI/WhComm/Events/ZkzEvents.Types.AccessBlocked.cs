/*
 * Defines the AccessBlocked event message, which carries a door number, two unsigned identifiers
 * and twenty-three boolean lockout flags, along with its parser access, descriptor lookup, copy
 * constructor and accessors. Field numbers 1 to 20 are plain values whose setters store directly.
 * The six flags with field numbers 21 to 26 track presence in the bit mask _hasBits0, one bit each
 * from 1 to 32, so they can tell an explicit false from a flag never set. The copy constructor,
 * which Clone uses, copies the raw fields together with the mask so presence survives copying.
 * Explicit ICommZkzEvent members expose the door number and the access-medium value as nullable,
 * so the message can be handled through that interface like AccessAuthorized.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace blueControlAPI.WhComm.Events {

  public sealed partial class ZkzEvents {
    /// <summary>Container for nested types declared in the ZkzEvents message type.</summary>
    public static partial class Types {
      /// <summary>
      ///  ***********************************************************\n
      ///  *\n
      ///  *                        ACCESS_BLOCKED\n
      ///  *\n
      ///  * ************************************************************\n
      /// </summary>
      [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
      public sealed partial class AccessBlocked : ICommZkzEvent, IAccessBlocked, pb::IMessage<AccessBlocked>
          , global::System.IEquatable<AccessBlocked>, pb::IDeepCloneable<AccessBlocked>, pb::IBufferMessage {
        /// <summary>
        /// Holds fields read from the wire that this message does not define; the copy constructor
        /// clones it so the copy gets its own set.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;
        /// <summary>
        /// Presence mask for the six optional flags: 1 LockedAlarmSystemActivated, 2
        /// LockedValidFromTransponder, 4 LockedValidToTransponder, 8 LockedFlagTransponder, 16
        /// LockedInvalidTime, 32 LockedUndefValue; for example, 5 means only the first and third
        /// are present.
        /// </summary>
        private int _hasBits0;

        /// <summary>Field number for the "DoorNumber" field.</summary>
        public const int DoorNumberFieldNumber = 1;
        /// <summary>
        /// Field numbers 1 to 3 are unsigned 32-bit values with no presence bit, so a stored 0
        /// reads the same as one never assigned.
        /// </summary>
        private uint doorNumber_;
        /// <summary>Field number for the "SizeUid" field.</summary>
        public const int SizeUidFieldNumber = 2;
        private uint sizeUid_;
        /// <summary>Field number for the "AccessMediumUid" field.</summary>
        public const int AccessMediumUidFieldNumber = 3;
        private uint accessMediumUid_;
        /// <summary>Field number for the "LockedMissingAuthorization" field.</summary>
        public const int LockedMissingAuthorizationFieldNumber = 4;
        /// <summary>
        /// Field numbers 4 to 20 are plain bools; false is their default, and an assigned false
        /// cannot be told apart from an unassigned flag.
        /// </summary>
        private bool lockedMissingAuthorization_;
        /// <summary>Field number for the "LockedHardAntiPassBack" field.</summary>
        public const int LockedHardAntiPassBackFieldNumber = 5;
        private bool lockedHardAntiPassBack_;
        /// <summary>Field number for the "LockedPermanentClosure" field.</summary>
        public const int LockedPermanentClosureFieldNumber = 6;
        private bool lockedPermanentClosure_;
        /// <summary>Field number for the "LockedInvalidPinCode3Times" field.</summary>
        public const int LockedInvalidPinCode3TimesFieldNumber = 7;
        private bool lockedInvalidPinCode3Times_;
        /// <summary>Field number for the "LockedWrongSystemNumber" field.</summary>
        public const int LockedWrongSystemNumberFieldNumber = 8;
        private bool lockedWrongSystemNumber_;
        /// <summary>Field number for the "LockedWrongVersionOnIdMedium" field.</summary>
        public const int LockedWrongVersionOnIdMediumFieldNumber = 9;
        private bool lockedWrongVersionOnIdMedium_;
        /// <summary>Field number for the "LockedTimedAntiPassBack" field.</summary>
        public const int LockedTimedAntiPassBackFieldNumber = 10;
        private bool lockedTimedAntiPassBack_;
        /// <summary>Field number for the "LockedNoMasterRecordExists" field.</summary>
        public const int LockedNoMasterRecordExistsFieldNumber = 11;
        private bool lockedNoMasterRecordExists_;
        /// <summary>Field number for the "LockedInvalidTimeProfileActor1" field.</summary>
        public const int LockedInvalidTimeProfileActor1FieldNumber = 12;
        private bool lockedInvalidTimeProfileActor1_;
        /// <summary>Field number for the "LockedInvalidPinCode1Time" field.</summary>
        public const int LockedInvalidPinCode1TimeFieldNumber = 13;
        private bool lockedInvalidPinCode1Time_;
        /// <summary>Field number for the "LockedInvalidValidFrom" field.</summary>
        public const int LockedInvalidValidFromFieldNumber = 14;
        private bool lockedInvalidValidFrom_;
        /// <summary>Field number for the "LockedInvalidValidTo" field.</summary>
        public const int LockedInvalidValidToFieldNumber = 15;
        private bool lockedInvalidValidTo_;
        /// <summary>Field number for the "LockedValidFromActor1" field.</summary>
        public const int LockedValidFromActor1FieldNumber = 16;
        private bool lockedValidFromActor1_;
        /// <summary>Field number for the "LockedValidFromActor2" field.</summary>
        public const int LockedValidFromActor2FieldNumber = 17;
        private bool lockedValidFromActor2_;
        /// <summary>Field number for the "LockedValidToActor1" field.</summary>
        public const int LockedValidToActor1FieldNumber = 18;
        private bool lockedValidToActor1_;
        /// <summary>Field number for the "LockedValidToActor2" field.</summary>
        public const int LockedValidToActor2FieldNumber = 19;
        private bool lockedValidToActor2_;
        /// <summary>Field number for the "LockedInvalidTimeProfileActor2" field.</summary>
        public const int LockedInvalidTimeProfileActor2FieldNumber = 20;
        private bool lockedInvalidTimeProfileActor2_;
        /// <summary>Field number for the "LockedAlarmSystemActivated" field.</summary>
        public const int LockedAlarmSystemActivatedFieldNumber = 21;
        /// <summary>
        /// From field number 21 on, each backing field is paired with a bit in _hasBits0, and its
        /// getter reads the stored value only while that bit is set.
        /// </summary>
        private bool lockedAlarmSystemActivated_;
        /// <summary>Field number for the "LockedValidFromTransponder" field.</summary>
        public const int LockedValidFromTransponderFieldNumber = 22;
        private bool lockedValidFromTransponder_;
        /// <summary>Field number for the "LockedValidToTransponder" field.</summary>
        public const int LockedValidToTransponderFieldNumber = 23;
        private bool lockedValidToTransponder_;
        /// <summary>Field number for the "LockedFlagTransponder" field.</summary>
        public const int LockedFlagTransponderFieldNumber = 24;
        private bool lockedFlagTransponder_;
        /// <summary>Field number for the "LockedInvalidTime" field.</summary>
        public const int LockedInvalidTimeFieldNumber = 25;
        private bool lockedInvalidTime_;
        /// <summary>Field number for the "LockedUndefValue" field.</summary>
        public const int LockedUndefValueFieldNumber = 26;
        /// <summary>
        /// Field number 26 is the last field and uses the highest mask bit in use, 32.
        /// </summary>
        private bool lockedUndefValue_;

        /// <summary>
        /// Returns the shared static parser for this message type.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<AccessBlocked> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          // Index 2 selects this message among ZkzEvents' nested types and must match its position
          // in that descriptor; a wrong index would give reflection the layout of a different
          // message.
          get { return global::blueControlAPI.WhComm.Events.ZkzEvents.Descriptor.NestedTypes[2]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          // The interface member forwards to the static descriptor, so instance and type lookups
          // return the same object.
          get { return Descriptor; }
        }

        /// <summary>
        /// All fields start at their type defaults and _hasBits0 starts at 0, so every optional
        /// flag begins unset.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public AccessBlocked() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public AccessBlocked(AccessBlocked other) : this() {
          // The mask is copied along with the raw fields rather than rebuilt through the setters,
          // so a cleared flag stays unset in the copy even though its old stored value comes
          // across, and a flag explicitly set to false stays marked present.
          _hasBits0 = other._hasBits0;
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
          lockedInvalidTimeProfileActor1_ = other.lockedInvalidTimeProfileActor1_;
          lockedInvalidPinCode1Time_ = other.lockedInvalidPinCode1Time_;
          lockedInvalidValidFrom_ = other.lockedInvalidValidFrom_;
          lockedInvalidValidTo_ = other.lockedInvalidValidTo_;
          lockedValidFromActor1_ = other.lockedValidFromActor1_;
          lockedValidFromActor2_ = other.lockedValidFromActor2_;
          lockedValidToActor1_ = other.lockedValidToActor1_;
          lockedValidToActor2_ = other.lockedValidToActor2_;
          lockedInvalidTimeProfileActor2_ = other.lockedInvalidTimeProfileActor2_;
          lockedAlarmSystemActivated_ = other.lockedAlarmSystemActivated_;
          lockedValidFromTransponder_ = other.lockedValidFromTransponder_;
          lockedValidToTransponder_ = other.lockedValidToTransponder_;
          lockedFlagTransponder_ = other.lockedFlagTransponder_;
          lockedInvalidTime_ = other.lockedInvalidTime_;
          lockedUndefValue_ = other.lockedUndefValue_;
          // UnknownFieldSet.Clone gives the copy its own unknown-field set, so later merges into
          // either instance leave the other unchanged.
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public AccessBlocked Clone() {
          // Builds a full copy through the copy constructor; apart from the cloned unknown-field
          // set, every field is a value type, so the two instances share nothing.
          return new AccessBlocked(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint DoorNumber {
          get { return doorNumber_; }
          // Setters of the plain fields store the value with no checks and no presence
          // bookkeeping; any uint, including 0, is accepted.
          set {
            doorNumber_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint SizeUid {
          get { return sizeUid_; }
          set {
            sizeUid_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint AccessMediumUid {
          get { return accessMediumUid_; }
          set {
            accessMediumUid_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedMissingAuthorization {
          get { return lockedMissingAuthorization_; }
          // Once assigned, false cannot be told apart from a flag that was never assigned.
          set {
            lockedMissingAuthorization_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedHardAntiPassBack {
          get { return lockedHardAntiPassBack_; }
          set {
            lockedHardAntiPassBack_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedPermanentClosure {
          get { return lockedPermanentClosure_; }
          set {
            lockedPermanentClosure_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedInvalidPinCode3Times {
          get { return lockedInvalidPinCode3Times_; }
          set {
            lockedInvalidPinCode3Times_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedWrongSystemNumber {
          get { return lockedWrongSystemNumber_; }
          set {
            lockedWrongSystemNumber_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedWrongVersionOnIdMedium {
          get { return lockedWrongVersionOnIdMedium_; }
          set {
            lockedWrongVersionOnIdMedium_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedTimedAntiPassBack {
          get { return lockedTimedAntiPassBack_; }
          set {
            lockedTimedAntiPassBack_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedNoMasterRecordExists {
          get { return lockedNoMasterRecordExists_; }
          set {
            lockedNoMasterRecordExists_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedInvalidTimeProfileActor1 {
          get { return lockedInvalidTimeProfileActor1_; }
          set {
            lockedInvalidTimeProfileActor1_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedInvalidPinCode1Time {
          get { return lockedInvalidPinCode1Time_; }
          set {
            lockedInvalidPinCode1Time_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedInvalidValidFrom {
          get { return lockedInvalidValidFrom_; }
          set {
            lockedInvalidValidFrom_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedInvalidValidTo {
          get { return lockedInvalidValidTo_; }
          set {
            lockedInvalidValidTo_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedValidFromActor1 {
          get { return lockedValidFromActor1_; }
          set {
            lockedValidFromActor1_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedValidFromActor2 {
          get { return lockedValidFromActor2_; }
          set {
            lockedValidFromActor2_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedValidToActor1 {
          get { return lockedValidToActor1_; }
          set {
            lockedValidToActor1_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedValidToActor2 {
          get { return lockedValidToActor2_; }
          set {
            lockedValidToActor2_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedInvalidTimeProfileActor2 {
          get { return lockedInvalidTimeProfileActor2_; }
          set {
            lockedInvalidTimeProfileActor2_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedAlarmSystemActivated {
          // Returns the stored value only while bit 1 is set and otherwise returns
          // LockedAlarmSystemActivatedDefaultValue; for example, after setting true and then
          // calling ClearLockedAlarmSystemActivated, the field still holds true but the getter
          // returns the default.
          get { if ((_hasBits0 & 1) != 0) { return lockedAlarmSystemActivated_; } else { return LockedAlarmSystemActivatedDefaultValue; } }
          set {
            // Any assignment sets the bit, even false, so HasLockedAlarmSystemActivated becomes
            // true after LockedAlarmSystemActivated = false.
            _hasBits0 |= 1;
            lockedAlarmSystemActivated_ = value;
          }
        }
        /// <summary>Gets whether the "LockedAlarmSystemActivated" field is set</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool HasLockedAlarmSystemActivated {
          // Tests only the presence bit, never the stored value.
          get { return (_hasBits0 & 1) != 0; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void ClearLockedAlarmSystemActivated() {
          // ~1 clears bit 1 and leaves the other five presence bits as they were; the backing
          // field keeps its last value.
          _hasBits0 &= ~1;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedValidFromTransponder {
          // Same pattern with bit 2: with _hasBits0 = 1 the test 1 & 2 gives 0, so the getter
          // returns the default.
          get { if ((_hasBits0 & 2) != 0) { return lockedValidFromTransponder_; } else { return LockedValidFromTransponderDefaultValue; } }
          set {
            _hasBits0 |= 2;
            lockedValidFromTransponder_ = value;
          }
        }
        /// <summary>Gets whether the "LockedValidFromTransponder" field is set</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool HasLockedValidFromTransponder {
          get { return (_hasBits0 & 2) != 0; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void ClearLockedValidFromTransponder() {
          _hasBits0 &= ~2;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedValidToTransponder {
          // With _hasBits0 = 6, the test 6 & 4 gives 4, which is nonzero, so the stored value is
          // returned.
          get { if ((_hasBits0 & 4) != 0) { return lockedValidToTransponder_; } else { return LockedValidToTransponderDefaultValue; } }
          set {
            _hasBits0 |= 4;
            lockedValidToTransponder_ = value;
          }
        }
        /// <summary>Gets whether the "LockedValidToTransponder" field is set</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool HasLockedValidToTransponder {
          get { return (_hasBits0 & 4) != 0; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void ClearLockedValidToTransponder() {
          // Clearing bit 4 from a mask of 6 leaves 2, so LockedValidFromTransponder stays present.
          _hasBits0 &= ~4;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedFlagTransponder {
          // Bit 8 governs LockedFlagTransponder alone; the setters of the other optional flags
          // never touch it.
          get { if ((_hasBits0 & 8) != 0) { return lockedFlagTransponder_; } else { return LockedFlagTransponderDefaultValue; } }
          set {
            _hasBits0 |= 8;
            lockedFlagTransponder_ = value;
          }
        }
        /// <summary>Gets whether the "LockedFlagTransponder" field is set</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool HasLockedFlagTransponder {
          get { return (_hasBits0 & 8) != 0; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void ClearLockedFlagTransponder() {
          _hasBits0 &= ~8;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedInvalidTime {
          // With all six flags present the mask is 63, and 63 & 16 = 16 selects the stored value.
          get { if ((_hasBits0 & 16) != 0) { return lockedInvalidTime_; } else { return LockedInvalidTimeDefaultValue; } }
          set {
            _hasBits0 |= 16;
            lockedInvalidTime_ = value;
          }
        }
        /// <summary>Gets whether the "LockedInvalidTime" field is set</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool HasLockedInvalidTime {
          get { return (_hasBits0 & 16) != 0; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void ClearLockedInvalidTime() {
          // 63 & ~16 = 47, which drops only LockedInvalidTime from the present set.
          _hasBits0 &= ~16;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LockedUndefValue {
          // Bit 32 is the highest presence bit in use; the higher bits of the int mask stay 0.
          get { if ((_hasBits0 & 32) != 0) { return lockedUndefValue_; } else { return LockedUndefValueDefaultValue; } }
          set {
            _hasBits0 |= 32;
            lockedUndefValue_ = value;
          }
        }
        /// <summary>Gets whether the "LockedUndefValue" field is set</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool HasLockedUndefValue {
          get { return (_hasBits0 & 32) != 0; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void ClearLockedUndefValue() {
          // After clearing, the getter falls back to LockedUndefValueDefaultValue until the next
          // assignment sets bit 32 again.
          _hasBits0 &= ~32;
        }

        /// <summary>
        /// Explicit interface member that exposes accessMediumUid_ as a nullable; the conversion
        /// always yields a value, so callers going through ICommZkzEvent see 0, not null, when the
        /// field was never set.
        /// </summary>
        uint? ICommZkzEvent.IdentmediumLanbeNex {
          get { return accessMediumUid_; }
        }

        /// <summary>
        /// The explicit implementation lets the interface's uint? DoorNumber coexist with the
        /// public uint property of the same name; it reads the backing field directly and is never
        /// null.
        /// </summary>
        uint? ICommZkzEvent.DoorNumber {
          get { return doorNumber_; }
        }

        /// <summary>
        /// Backed by no field or presence bit: it returns false whatever
        /// LockedInvalidTimeProfileActor1 and LockedInvalidTimeProfileActor2 hold, and copying does
        /// not involve it.
        /// </summary>
        public bool LockedInvalidTimeProfile {
          get { return false; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
          // The as cast yields null for a null argument or any argument that is not an
          // AccessBlocked, and the typed Equals overload then decides the result for that null.
          return Equals(other as AccessBlocked);
        }
      }

    }
  }
}

#endregion Designer generated code
