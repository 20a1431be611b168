/*
 * Generated Protocol Buffers code for two message types nested in TapEvents, AccessMonitoring and
 * AccessSystem, which carry a door or system number, two uint identifiers and many boolean event
 * flags. For AccessMonitoring it provides hashing, diagnostic text, binary writing, size
 * calculation, merging from another instance and parsing from a stream. WriteTo hands off to
 * InternalWriteTo, and MergeFrom(CodedInputStream) hands off to InternalMergeFrom, through the
 * library's raw message calls. CalculateSize has to give exactly the byte count that
 * InternalWriteTo writes. Fields holding 0 or false are left out of the wire, the hash and merges,
 * and unrecognised wire data is kept in _unknownFields so it survives a round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace blueControlAPI.WhComm.Events {

  #region Messages
  public sealed partial class TapEvents : pb::IMessage<TapEvents>
      , pb::IBufferMessage {
    #region Nested types
    /// <summary>Container for nested types declared in the TapEvents message type.</summary>
    public static partial class Types {
      public sealed partial class AccessMonitoring : pb::IMessage<AccessMonitoring>, ICommTapEvent, IAccessMonitoring
          , pb::IBufferMessage {
        /// <summary>
        /// Builds the hash by XOR-ing in the hash codes of the fields that differ from their
        /// default, plus the unknown fields when present. Equal messages therefore always hash
        /// alike, and a message with every field at its default hashes to the starting value.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
          // With every field at 0 or false and no unknown fields, the result stays 1.
          int hash = 1;
          // Zero uint fields are skipped, so a field that is explicitly zero hashes the same as
          // one that is absent. This matches how they are written and merged.
          if (DoorNumber != 0) hash ^= DoorNumber.GetHashCode();
          if (SizeUid != 0) hash ^= SizeUid.GetHashCode();
          if (AccessMediumUid != 0) hash ^= AccessMediumUid.GetHashCode();
          // In .NET, Boolean.GetHashCode returns 1 for true, so each set flag XORs the same 1 into
          // the hash. From a start of 1, three set flags give 1^1^1^1 = 0 and four give 1. The
          // hash therefore reflects only how many flags are set, odd or even, and Equals has to
          // tell such messages apart.
          if (DoorOpenedUbwContact != false) hash ^= DoorOpenedUbwContact.GetHashCode();
          if (DoorPowerOff != false) hash ^= DoorPowerOff.GetHashCode();
          if (DoorUnlockedBoltContact != false) hash ^= DoorUnlockedBoltContact.GetHashCode();
          if (DoorAlarmRelayOff != false) hash ^= DoorAlarmRelayOff.GetHashCode();
          if (DoorClosedUbwContact != false) hash ^= DoorClosedUbwContact.GetHashCode();
          if (DoorAlarmTriggered != false) hash ^= DoorAlarmTriggered.GetHashCode();
          if (DoorAlarmAcknowledged != false) hash ^= DoorAlarmAcknowledged.GetHashCode();
          if (DoorPowerOn != false) hash ^= DoorPowerOn.GetHashCode();
          if (DoorLockedBoltContact != false) hash ^= DoorLockedBoltContact.GetHashCode();
          if (DoorTooLongOpenAlarmSet != false) hash ^= DoorTooLongOpenAlarmSet.GetHashCode();
          if (Notification != false) hash ^= Notification.GetHashCode();
          if (DoorRelayConstantlyOn != false) hash ^= DoorRelayConstantlyOn.GetHashCode();
          if (DoorRelayConstantlyOff != false) hash ^= DoorRelayConstantlyOff.GetHashCode();
          if (EmaBlockLockOn != false) hash ^= EmaBlockLockOn.GetHashCode();
          if (EmaBlockLockOff != false) hash ^= EmaBlockLockOff.GetHashCode();
          if (DoorHandlePressedSignal != false) hash ^= DoorHandlePressedSignal.GetHashCode();
          if (DoorHandleReleasedSignal != false) hash ^= DoorHandleReleasedSignal.GetHashCode();
          if (ControlUnitErrorSet != false) hash ^= ControlUnitErrorSet.GetHashCode();
          if (ControlUnitErrorDeleted != false) hash ^= ControlUnitErrorDeleted.GetHashCode();
          if (DoorFunction1RelayOn != false) hash ^= DoorFunction1RelayOn.GetHashCode();
          if (DoorFunction1RelayOff != false) hash ^= DoorFunction1RelayOff.GetHashCode();
          if (DoorFunction2RelayOn != false) hash ^= DoorFunction2RelayOn.GetHashCode();
          if (DoorFunction2RelayOff != false) hash ^= DoorFunction2RelayOff.GetHashCode();
          if (DoorFunction3RelayOn != false) hash ^= DoorFunction3RelayOn.GetHashCode();
          if (DoorFunction3RelayOff != false) hash ^= DoorFunction3RelayOff.GetHashCode();
          if (DoorFunction4RelayOn != false) hash ^= DoorFunction4RelayOn.GetHashCode();
          if (DoorFunction4RelayOff != false) hash ^= DoorFunction4RelayOff.GetHashCode();
          if (EmaAlarmOn != false) hash ^= EmaAlarmOn.GetHashCode();
          if (EmaAlarmOff != false) hash ^= EmaAlarmOff.GetHashCode();
          if (PinTerminalErrorSet != false) hash ^= PinTerminalErrorSet.GetHashCode();
          if (PinTerminalErrorDeleted != false) hash ^= PinTerminalErrorDeleted.GetHashCode();
          // Unknown fields are part of the hash, so two messages that agree on all known fields
          // but carry different unrecognised data usually hash differently.
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        /// <summary>
        /// Returns the JSON rendering from JsonFormatter.ToDiagnosticString, meant for logs and for
        /// the debugger display.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        /// <summary>
        /// Does not write fields itself. WriteRawMessage calls back into InternalWriteTo below, so
        /// that method is the single place where the byte layout is defined.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          output.WriteRawMessage(this);
        }

        /// <summary>
        /// Writes the set fields in ascending field-number order, each as a tag followed by a
        /// varint value. The tag is the field number shifted left by three, OR-ed with wire type 0
        /// (varint). Fields at 0 or false are skipped, so an all-default message with no unknown
        /// fields writes nothing.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          if (DoorNumber != 0) {
            // Tag 8 is field 1 << 3 with wire type 0. The uint value follows as a varint of one to
            // five bytes.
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
          if (DoorOpenedUbwContact != false) {
            // Tag 32 is field 4 << 3. The bool follows as a single byte, 1 for true; false is
            // never written here because of the check above.
            output.WriteRawTag(32);
            output.WriteBool(DoorOpenedUbwContact);
          }
          if (DoorPowerOff != false) {
            output.WriteRawTag(40);
            output.WriteBool(DoorPowerOff);
          }
          if (DoorUnlockedBoltContact != false) {
            output.WriteRawTag(48);
            output.WriteBool(DoorUnlockedBoltContact);
          }
          if (DoorAlarmRelayOff != false) {
            output.WriteRawTag(56);
            output.WriteBool(DoorAlarmRelayOff);
          }
          if (DoorClosedUbwContact != false) {
            output.WriteRawTag(64);
            output.WriteBool(DoorClosedUbwContact);
          }
          if (DoorAlarmTriggered != false) {
            output.WriteRawTag(72);
            output.WriteBool(DoorAlarmTriggered);
          }
          if (DoorAlarmAcknowledged != false) {
            output.WriteRawTag(80);
            output.WriteBool(DoorAlarmAcknowledged);
          }
          if (DoorPowerOn != false) {
            output.WriteRawTag(88);
            output.WriteBool(DoorPowerOn);
          }
          if (DoorLockedBoltContact != false) {
            output.WriteRawTag(96);
            output.WriteBool(DoorLockedBoltContact);
          }
          if (DoorTooLongOpenAlarmSet != false) {
            output.WriteRawTag(104);
            output.WriteBool(DoorTooLongOpenAlarmSet);
          }
          if (Notification != false) {
            output.WriteRawTag(112);
            output.WriteBool(Notification);
          }
          if (DoorRelayConstantlyOn != false) {
            output.WriteRawTag(120);
            output.WriteBool(DoorRelayConstantlyOn);
          }
          if (DoorRelayConstantlyOff != false) {
            // Field 16 gives tag 16 << 3 = 128, which needs more than the seven bits one varint
            // byte can hold. It is written as the two bytes 128, 1, and every field from 16 up to
            // 31 likewise takes a two-byte tag.
            output.WriteRawTag(128, 1);
            output.WriteBool(DoorRelayConstantlyOff);
          }
          if (EmaBlockLockOn != false) {
            output.WriteRawTag(136, 1);
            output.WriteBool(EmaBlockLockOn);
          }
          if (EmaBlockLockOff != false) {
            output.WriteRawTag(144, 1);
            output.WriteBool(EmaBlockLockOff);
          }
          if (DoorHandlePressedSignal != false) {
            output.WriteRawTag(152, 1);
            output.WriteBool(DoorHandlePressedSignal);
          }
          if (DoorHandleReleasedSignal != false) {
            output.WriteRawTag(160, 1);
            output.WriteBool(DoorHandleReleasedSignal);
          }
          if (ControlUnitErrorSet != false) {
            output.WriteRawTag(168, 1);
            output.WriteBool(ControlUnitErrorSet);
          }
          if (ControlUnitErrorDeleted != false) {
            output.WriteRawTag(176, 1);
            output.WriteBool(ControlUnitErrorDeleted);
          }
          if (DoorFunction1RelayOn != false) {
            output.WriteRawTag(184, 1);
            output.WriteBool(DoorFunction1RelayOn);
          }
          if (DoorFunction1RelayOff != false) {
            output.WriteRawTag(192, 1);
            output.WriteBool(DoorFunction1RelayOff);
          }
          if (DoorFunction2RelayOn != false) {
            output.WriteRawTag(200, 1);
            output.WriteBool(DoorFunction2RelayOn);
          }
          if (DoorFunction2RelayOff != false) {
            output.WriteRawTag(208, 1);
            output.WriteBool(DoorFunction2RelayOff);
          }
          if (DoorFunction3RelayOn != false) {
            output.WriteRawTag(216, 1);
            output.WriteBool(DoorFunction3RelayOn);
          }
          if (DoorFunction3RelayOff != false) {
            output.WriteRawTag(224, 1);
            output.WriteBool(DoorFunction3RelayOff);
          }
          if (DoorFunction4RelayOn != false) {
            output.WriteRawTag(232, 1);
            output.WriteBool(DoorFunction4RelayOn);
          }
          if (DoorFunction4RelayOff != false) {
            output.WriteRawTag(240, 1);
            output.WriteBool(DoorFunction4RelayOff);
          }
          if (EmaAlarmOn != false) {
            output.WriteRawTag(248, 1);
            output.WriteBool(EmaAlarmOn);
          }
          if (EmaAlarmOff != false) {
            // Field 32 gives tag 256, written as the varint bytes 128, 2.
            output.WriteRawTag(128, 2);
            output.WriteBool(EmaAlarmOff);
          }
          if (PinTerminalErrorSet != false) {
            output.WriteRawTag(136, 2);
            output.WriteBool(PinTerminalErrorSet);
          }
          if (PinTerminalErrorDeleted != false) {
            output.WriteRawTag(144, 2);
            output.WriteBool(PinTerminalErrorDeleted);
          }
          // Unknown fields go after all known fields, so data the reader did not recognise is
          // passed on unchanged.
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

        /// <summary>
        /// Must return exactly the number of bytes InternalWriteTo writes, because callers size
        /// buffers and length prefixes from it. Any change to the field checks or tags there needs
        /// the same change here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
          int size = 0;
          if (DoorNumber != 0) {
            // One tag byte plus the varint length of the value. For example, DoorNumber 5 takes 1
            // + 1 = 2 bytes, and DoorNumber 300 takes 1 + 2 = 3 bytes.
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(DoorNumber);
          }
          if (SizeUid != 0) {
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(SizeUid);
          }
          if (AccessMediumUid != 0) {
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(AccessMediumUid);
          }
          if (DoorOpenedUbwContact != false) {
            // One tag byte for fields 1 to 15, plus one byte for the bool value.
            size += 1 + 1;
          }
          if (DoorPowerOff != false) {
            size += 1 + 1;
          }
          if (DoorUnlockedBoltContact != false) {
            size += 1 + 1;
          }
          if (DoorAlarmRelayOff != false) {
            size += 1 + 1;
          }
          if (DoorClosedUbwContact != false) {
            size += 1 + 1;
          }
          if (DoorAlarmTriggered != false) {
            size += 1 + 1;
          }
          if (DoorAlarmAcknowledged != false) {
            size += 1 + 1;
          }
          if (DoorPowerOn != false) {
            size += 1 + 1;
          }
          if (DoorLockedBoltContact != false) {
            size += 1 + 1;
          }
          if (DoorTooLongOpenAlarmSet != false) {
            size += 1 + 1;
          }
          if (Notification != false) {
            size += 1 + 1;
          }
          if (DoorRelayConstantlyOn != false) {
            size += 1 + 1;
          }
          if (DoorRelayConstantlyOff != false) {
            // From field 16 the tag takes two bytes (128, 1 for this one), so each set flag costs
            // 2 + 1 = 3 bytes.
            size += 2 + 1;
          }
          if (EmaBlockLockOn != false) {
            size += 2 + 1;
          }
          if (EmaBlockLockOff != false) {
            size += 2 + 1;
          }
          if (DoorHandlePressedSignal != false) {
            size += 2 + 1;
          }
          if (DoorHandleReleasedSignal != false) {
            size += 2 + 1;
          }
          if (ControlUnitErrorSet != false) {
            size += 2 + 1;
          }
          if (ControlUnitErrorDeleted != false) {
            size += 2 + 1;
          }
          if (DoorFunction1RelayOn != false) {
            size += 2 + 1;
          }
          if (DoorFunction1RelayOff != false) {
            size += 2 + 1;
          }
          if (DoorFunction2RelayOn != false) {
            size += 2 + 1;
          }
          if (DoorFunction2RelayOff != false) {
            size += 2 + 1;
          }
          if (DoorFunction3RelayOn != false) {
            size += 2 + 1;
          }
          if (DoorFunction3RelayOff != false) {
            size += 2 + 1;
          }
          if (DoorFunction4RelayOn != false) {
            size += 2 + 1;
          }
          if (DoorFunction4RelayOff != false) {
            size += 2 + 1;
          }
          if (EmaAlarmOn != false) {
            size += 2 + 1;
          }
          if (EmaAlarmOff != false) {
            size += 2 + 1;
          }
          if (PinTerminalErrorSet != false) {
            size += 2 + 1;
          }
          if (PinTerminalErrorDeleted != false) {
            size += 2 + 1;
          }
          if (_unknownFields != null) {
            // Adds the encoded size of the unknown fields that InternalWriteTo appends at the end.
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        /// <summary>
        /// Copies into this instance only the fields of other that differ from their default. As a
        /// result, merging never resets a field to 0 or false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(AccessMonitoring other) {
          // A null source is accepted and leaves this instance unchanged.
          if (other == null) {
            return;
          }
          // For example, if this DoorNumber is 3 and other.DoorNumber is 0, it stays 3. If
          // other.DoorNumber is 7, it becomes 7.
          if (other.DoorNumber != 0) {
            DoorNumber = other.DoorNumber;
          }
          if (other.SizeUid != 0) {
            SizeUid = other.SizeUid;
          }
          if (other.AccessMediumUid != 0) {
            AccessMediumUid = other.AccessMediumUid;
          }
          // Only true is ever copied, so a flag that is already true here stays true even when
          // other has it false.
          if (other.DoorOpenedUbwContact != false) {
            DoorOpenedUbwContact = other.DoorOpenedUbwContact;
          }
          if (other.DoorPowerOff != false) {
            DoorPowerOff = other.DoorPowerOff;
          }
          if (other.DoorUnlockedBoltContact != false) {
            DoorUnlockedBoltContact = other.DoorUnlockedBoltContact;
          }
          if (other.DoorAlarmRelayOff != false) {
            DoorAlarmRelayOff = other.DoorAlarmRelayOff;
          }
          if (other.DoorClosedUbwContact != false) {
            DoorClosedUbwContact = other.DoorClosedUbwContact;
          }
          if (other.DoorAlarmTriggered != false) {
            DoorAlarmTriggered = other.DoorAlarmTriggered;
          }
          if (other.DoorAlarmAcknowledged != false) {
            DoorAlarmAcknowledged = other.DoorAlarmAcknowledged;
          }
          if (other.DoorPowerOn != false) {
            DoorPowerOn = other.DoorPowerOn;
          }
          if (other.DoorLockedBoltContact != false) {
            DoorLockedBoltContact = other.DoorLockedBoltContact;
          }
          if (other.DoorTooLongOpenAlarmSet != false) {
            DoorTooLongOpenAlarmSet = other.DoorTooLongOpenAlarmSet;
          }
          if (other.Notification != false) {
            Notification = other.Notification;
          }
          if (other.DoorRelayConstantlyOn != false) {
            DoorRelayConstantlyOn = other.DoorRelayConstantlyOn;
          }
          if (other.DoorRelayConstantlyOff != false) {
            DoorRelayConstantlyOff = other.DoorRelayConstantlyOff;
          }
          if (other.EmaBlockLockOn != false) {
            EmaBlockLockOn = other.EmaBlockLockOn;
          }
          if (other.EmaBlockLockOff != false) {
            EmaBlockLockOff = other.EmaBlockLockOff;
          }
          if (other.DoorHandlePressedSignal != false) {
            DoorHandlePressedSignal = other.DoorHandlePressedSignal;
          }
          if (other.DoorHandleReleasedSignal != false) {
            DoorHandleReleasedSignal = other.DoorHandleReleasedSignal;
          }
          if (other.ControlUnitErrorSet != false) {
            ControlUnitErrorSet = other.ControlUnitErrorSet;
          }
          if (other.ControlUnitErrorDeleted != false) {
            ControlUnitErrorDeleted = other.ControlUnitErrorDeleted;
          }
          if (other.DoorFunction1RelayOn != false) {
            DoorFunction1RelayOn = other.DoorFunction1RelayOn;
          }
          if (other.DoorFunction1RelayOff != false) {
            DoorFunction1RelayOff = other.DoorFunction1RelayOff;
          }
          if (other.DoorFunction2RelayOn != false) {
            DoorFunction2RelayOn = other.DoorFunction2RelayOn;
          }
          if (other.DoorFunction2RelayOff != false) {
            DoorFunction2RelayOff = other.DoorFunction2RelayOff;
          }
          if (other.DoorFunction3RelayOn != false) {
            DoorFunction3RelayOn = other.DoorFunction3RelayOn;
          }
          if (other.DoorFunction3RelayOff != false) {
            DoorFunction3RelayOff = other.DoorFunction3RelayOff;
          }
          if (other.DoorFunction4RelayOn != false) {
            DoorFunction4RelayOn = other.DoorFunction4RelayOn;
          }
          if (other.DoorFunction4RelayOff != false) {
            DoorFunction4RelayOff = other.DoorFunction4RelayOff;
          }
          if (other.EmaAlarmOn != false) {
            EmaAlarmOn = other.EmaAlarmOn;
          }
          if (other.EmaAlarmOff != false) {
            EmaAlarmOff = other.EmaAlarmOff;
          }
          if (other.PinTerminalErrorSet != false) {
            PinTerminalErrorSet = other.PinTerminalErrorSet;
          }
          if (other.PinTerminalErrorDeleted != false) {
            PinTerminalErrorDeleted = other.PinTerminalErrorDeleted;
          }
          // Combines the unrecognised data of both instances into this one's unknown field set.
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Parses from a coded stream by way of ReadRawMessage, which calls InternalMergeFrom.
        /// Values read from the stream overwrite the current ones, and fields absent from the
        /// stream keep their present values.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          input.ReadRawMessage(this);
        }

        /// <summary>
        /// Reads tag after tag and routes each one to its field by the exact tag value, which
        /// combines the field number and the wire type.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          // ReadTag returns 0 at the end of the input, which ends the loop normally.
          while ((tag = input.ReadTag()) != 0) {
            if ((tag & 7) == 4) {
              // Abort on any end group tag.
              return;
            }
            switch(tag) {
              // Any tag not listed below goes to _unknownFields. This includes a new field number
              // and also a known field that arrives with an unexpected wire type, because its tag
              // value then differs from the case label.
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 8: {
                // If a field appears more than once in the input, the last value read wins.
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
                // A varint bool is read as true when its value is nonzero.
                DoorOpenedUbwContact = input.ReadBool();
                break;
              }
              case 40: {
                DoorPowerOff = input.ReadBool();
                break;
              }
              case 48: {
                DoorUnlockedBoltContact = input.ReadBool();
                break;
              }
              case 56: {
                DoorAlarmRelayOff = input.ReadBool();
                break;
              }
              case 64: {
                DoorClosedUbwContact = input.ReadBool();
                break;
              }
              case 72: {
                DoorAlarmTriggered = input.ReadBool();
                break;
              }
              case 80: {
                DoorAlarmAcknowledged = input.ReadBool();
                break;
              }
              case 88: {
                DoorPowerOn = input.ReadBool();
                break;
              }
              case 96: {
                DoorLockedBoltContact = input.ReadBool();
                break;
              }
              case 104: {
                DoorTooLongOpenAlarmSet = input.ReadBool();
                break;
              }
              case 112: {
                Notification = input.ReadBool();
                break;
              }
              case 120: {
                DoorRelayConstantlyOn = input.ReadBool();
                break;
              }
              // ReadTag decodes the two wire bytes 128, 1 into the single value 128, which is
              // field 16 with wire type 0.
              case 128: {
                DoorRelayConstantlyOff = input.ReadBool();
                break;
              }
              case 136: {
                EmaBlockLockOn = input.ReadBool();
                break;
              }
              case 144: {
                EmaBlockLockOff = input.ReadBool();
                break;
              }
              case 152: {
                DoorHandlePressedSignal = input.ReadBool();
                break;
              }
              case 160: {
                DoorHandleReleasedSignal = input.ReadBool();
                break;
              }
              case 168: {
                ControlUnitErrorSet = input.ReadBool();
                break;
              }
              case 176: {
                ControlUnitErrorDeleted = input.ReadBool();
                break;
              }
              case 184: {
                DoorFunction1RelayOn = input.ReadBool();
                break;
              }
              case 192: {
                DoorFunction1RelayOff = input.ReadBool();
                break;
              }
              case 200: {
                DoorFunction2RelayOn = input.ReadBool();
                break;
              }
              case 208: {
                DoorFunction2RelayOff = input.ReadBool();
                break;
              }
              case 216: {
                DoorFunction3RelayOn = input.ReadBool();
                break;
              }
              case 224: {
                DoorFunction3RelayOff = input.ReadBool();
                break;
              }
              case 232: {
                DoorFunction4RelayOn = input.ReadBool();
                break;
              }
              case 240: {
                DoorFunction4RelayOff = input.ReadBool();
                break;
              }
              case 248: {
                EmaAlarmOn = input.ReadBool();
                break;
              }
              // Tag 256 comes from the bytes 128, 2 and is field 32.
              case 256: {
                EmaAlarmOff = input.ReadBool();
                break;
              }
              case 264: {
                PinTerminalErrorSet = input.ReadBool();
                break;
              }
              case 272: {
                PinTerminalErrorDeleted = input.ReadBool();
                break;
              }
            }
          }
        }

        /// <summary>
        /// A single shared parser whose factory creates a fresh, empty AccessMonitoring for each
        /// parse. The parser then fills it through MergeFrom.
        /// </summary>
        private static readonly pb::MessageParser<AccessMonitoring> _parser = new pb::MessageParser<AccessMonitoring>(() => new AccessMonitoring());
      }

      [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
      public sealed partial class AccessSystem : pb::IMessage<AccessSystem>, ICommTapEvent, IAccessSystem
          , pb::IBufferMessage {
        /// <summary>
        /// Holds wire fields this type does not recognise. It stays null until one is read or
        /// merged in.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        /// <summary>Field number for the "door_number" field.</summary>
        public const int DoorNumberFieldNumber = 1;
        /// <summary>
        /// Backing store for field 1. It reads 0 until it is set, and 0 is also what an absent
        /// field looks like.
        /// </summary>
        private uint doorNumber_;

        /// <summary>Field number for the "size_uid" field.</summary>
        public const int SizeUidFieldNumber = 2;
        private uint sizeUid_;

        /// <summary>Field number for the "access_medium_uid" field.</summary>
        public const int AccessMediumUidFieldNumber = 3;
        private uint accessMediumUid_;

        /// <summary>Field number for the "reset_warm_start" field.</summary>
        public const int ResetWarmStartFieldNumber = 4;
        /// <summary>
        /// Field 4 is the first boolean of this message. Like the other flags it defaults to false,
        /// and false is never sent on the wire.
        /// </summary>
        private bool resetWarmStart_;

        /// <summary>Field number for the "reset_cold_start" field.</summary>
        public const int ResetColdStartFieldNumber = 5;
        private bool resetColdStart_;

        /// <summary>Field number for the "reset_triggered_control_center" field.</summary>
        public const int ResetTriggeredControlCenterFieldNumber = 6;
        private bool resetTriggeredControlCenter_;

        /// <summary>Field number for the "reset_triggered_configuration_change" field.</summary>
        public const int ResetTriggeredConfigurationChangeFieldNumber = 7;
        private bool resetTriggeredConfigurationChange_;

        /// <summary>Field number for the "reset_triggered_internal" field.</summary>
        public const int ResetTriggeredInternalFieldNumber = 8;
        private bool resetTriggeredInternal_;

        /// <summary>Field number for the "default_system_data_table_loaded" field.</summary>
        public const int DefaultSystemDataTableLoadedFieldNumber = 9;
        private bool defaultSystemDataTableLoaded_;

        /// <summary>Field number for the "ups_available" field.</summary>
        public const int UpsAvailableFieldNumber = 10;
        private bool upsAvailable_;

        /// <summary>Field number for the "internal_sabotage_contact_activated" field.</summary>
        public const int InternalSabotageContactActivatedFieldNumber = 11;
        private bool internalSabotageContactActivated_;

        /// <summary>Field number for the "internal_sabotage_contact_deactivated" field.</summary>
        public const int InternalSabotageContactDeactivatedFieldNumber = 12;
        private bool internalSabotageContactDeactivated_;

        /// <summary>Field number for the "external_sabotage_contact_activated" field.</summary>
        public const int ExternalSabotageContactActivatedFieldNumber = 13;
        private bool externalSabotageContactActivated_;

        /// <summary>Field number for the "external_sabotage_contact_deactivated" field.</summary>
        public const int ExternalSabotageContactDeactivatedFieldNumber = 14;
        private bool externalSabotageContactDeactivated_;

        /// <summary>Field number for the "system_data_table_error" field.</summary>
        public const int SystemDataTableErrorFieldNumber = 15;
        private bool systemDataTableError_;

        /// <summary>Field number for the "master_data_table_error" field.</summary>
        public const int MasterDataTableErrorFieldNumber = 16;
        /// <summary>
        /// Field 16 is the first field of this message whose tag, 128, needs two bytes on the wire.
        /// </summary>
        private bool masterDataTableError_;

        /// <summary>Field number for the "event_table_error" field.</summary>
        public const int EventTableErrorFieldNumber = 17;
        private bool eventTableError_;

        /// <summary>Field number for the "master_data_table_full" field.</summary>
        public const int MasterDataTableFullFieldNumber = 18;
        private bool masterDataTableFull_;

        /// <summary>Field number for the "emergency_power_operation" field.</summary>
        public const int EmergencyPowerOperationFieldNumber = 19;
        private bool emergencyPowerOperation_;

        /// <summary>Field number for the "mains_operation_after_emergency_power" field.</summary>
        public const int MainsOperationAfterEmergencyPowerFieldNumber = 20;
        private bool mainsOperationAfterEmergencyPower_;

        /// <summary>Field number for the "reader_communication_ok" field.</summary>
        public const int ReaderCommunicationOkFieldNumber = 21;
        private bool readerCommunicationOk_;

        /// <summary>Field number for the "reader_communication_error" field.</summary>
        public const int ReaderCommunicationErrorFieldNumber = 22;
        private bool readerCommunicationError_;

        /// <summary>Field number for the "lcd_pin_active" field.</summary>
        public const int LcdPinActiveFieldNumber = 23;
        private bool lcdPinActive_;

        /// <summary>Field number for the "lcd_pin_inactive" field.</summary>
        public const int LcdPinInactiveFieldNumber = 24;
        private bool lcdPinInactive_;

        /// <summary>Field number for the "lcd_pin_ok" field.</summary>
        public const int LcdPinOkFieldNumber = 25;
        private bool lcdPinOk_;

        /// <summary>Field number for the "lcd_pin_wrong" field.</summary>
        public const int LcdPinWrongFieldNumber = 26;
        private bool lcdPinWrong_;

        /// <summary>Field number for the "ups_not_present" field.</summary>
        public const int UpsNotPresentFieldNumber = 27;
        private bool upsNotPresent_;

        /// <summary>Field number for the "system_main_power_not_present" field.</summary>
        public const int SystemMainPowerNotPresentFieldNumber = 28;
        /// <summary>
        /// Field 28 is the highest field number declared for this message.
        /// </summary>
        private bool systemMainPowerNotPresent_;

        /// <summary>
        /// Returns the shared static parser instance that builds AccessSystem messages.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<AccessSystem> Parser { get { return _parser; } }

        /// <summary>
        /// Gives the reflection descriptor of this message type, as one of the nested types of the
        /// TapEvents descriptor.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          // Selects the nested type at position 11 of TapEvents. The position has to match where
          // this message is declared among TapEvents' nested messages, or reflection and JSON
          // formatting would use the wrong schema.
          get { return global::blueControlAPI.WhComm.Events.TapEvents.Descriptor.NestedTypes[11]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          // The IMessage.Descriptor member forwards to the static descriptor, so both lookups
          // return the same object.
          get { return Descriptor; }
        }

        /// <summary>
        /// This message has no such value, so the ICommTapEvent member always returns null instead
        /// of a number.
        /// </summary>
        System.Nullable<uint> ICommTapEvent.IdentmediumLanbeNex {
          get {
            return null;
          }
        }

        /// <summary>
        /// Always null here for the same reason, and it is reachable only through an ICommTapEvent
        /// reference.
        /// </summary>
        System.Nullable<uint> ICommTapEvent.TuerkomponenteComponentId {
          get {
            return null;
          }
        }

        /// <summary>
        /// A constant with no backing field and no wire field. It returns false whatever data was
        /// parsed, as do the other IoModule properties below.
        /// </summary>
        public bool IoModule1CommunicationError {
          get {
            return false;
          }
        }

        /// <summary>
        /// Also constant false and not set by parsing, so it cannot report a working module.
        /// </summary>
        public bool IoModule1CommunicationOk {
          get {
            return false;
          }
        }

        public bool IoModule2CommunicationError {
          get {
            return false;
          }
        }

        /// <summary>
        /// Constant false, just like the module 1 properties above.
        /// </summary>
        public bool IoModule2CommunicationOk {
          get {
            return false;
          }
        }

        public bool IoModule3CommunicationError {
          get {
            return false;
          }
        }

        /// <summary>
        /// Constant false. None of the six IoModule properties can become true on an AccessSystem.
        /// </summary>
        public bool IoModule3CommunicationOk {
          get {
            return false;
          }
        }

        /// <summary>
        /// Creates an empty message: numbers at 0, flags false and no unknown fields. The static
        /// parser's factory relies on this starting state before it fills the message from input.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public AccessSystem() {
        }
      }
    }
    #endregion
  }
  #endregion
}
#endregion Designer generated code
