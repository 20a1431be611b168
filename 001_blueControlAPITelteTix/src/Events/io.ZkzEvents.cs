/*
 * Defines AccessMonitoring, a Protocol Buffers message nested in ZkzEvents.Types that carries one
 * access-control event as three unsigned integers and twenty boolean flags, numbered as fields 1
 * through 23 on the wire. Callers set plain properties, and both serialization and parsing then
 * run through the buffer-based InternalWriteTo and InternalMergeFrom pair. CalculateSize must
 * agree byte for byte with InternalWriteTo, and the tag numbers used in InternalWriteTo,
 * CalculateSize and the InternalMergeFrom switch must stay in step. Fields holding 0 or false are
 * never written, so after a round trip a default value cannot be told apart from an absent field.
 * Fields the code does not recognize are kept and written back out.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace blueControlAPI.WhComm.Events {

  #region Messages
  public sealed partial class ZkzEvents : pb::IMessage<ZkzEvents>
      , pb::IBufferMessage {

    #region Nested types
    /// <summary>Container for nested types declared in the ZkzEvents message type.</summary>
    public static partial class Types {
      public sealed partial class AccessMonitoring : pb::IMessage<AccessMonitoring>
          , pb::IBufferMessage
          , ICommZkzEvent
          , IAccessMonitoring {
        /// <summary>
        /// Shared parser whose factory builds a fresh AccessMonitoring for every parse, so messages
        /// parsed through it never share state; the new instance is then filled through MergeFrom.
        /// </summary>
        private static readonly pb::MessageParser<AccessMonitoring> _parser = new pb::MessageParser<AccessMonitoring>(() => new AccessMonitoring());

        #region Fields
        /// <summary>
        /// Field 1, tag 8 (field number 1 shifted left by three bits, wire type 0 for varint); any
        /// uint is accepted, and 0 leaves the field off the wire entirely.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint DoorNumber {
          get { return doorNumber_; }
          set {
            doorNumber_ = value;
          }
        }

        /// <summary>
        /// Field 2, tag 16; like the other uint fields, it costs one to five varint bytes depending
        /// on magnitude, with values below 128 taking one byte.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint SizeUid {
          get { return sizeUid_; }
          set {
            sizeUid_ = value;
          }
        }

        /// <summary>
        /// Field 3, tag 24, the last of the three integer fields; the boolean fields that follow
        /// start at field 4.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint AccessMediumUid {
          get { return accessMediumUid_; }
          set {
            accessMediumUid_ = value;
          }
        }

        /// <summary>
        /// Field 4, tag 32, the first boolean field; each boolean is written as the single varint
        /// byte 1 when true and omitted when false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool DoorOpenedUbwContact {
          get { return doorOpenedUbwContact_; }
          set {
            doorOpenedUbwContact_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool DoorPowerOff {
          get { return doorPowerOff_; }
          set {
            doorPowerOff_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool DoorUnlockedBoltContact {
          get { return doorUnlockedBoltContact_; }
          set {
            doorUnlockedBoltContact_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool DoorAlarmRelayOff {
          get { return doorAlarmRelayOff_; }
          set {
            doorAlarmRelayOff_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool DoorClosedUbwContact {
          get { return doorClosedUbwContact_; }
          set {
            doorClosedUbwContact_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool DoorAlarmTriggered {
          get { return doorAlarmTriggered_; }
          set {
            doorAlarmTriggered_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool DoorAlarmAcknowledged {
          get { return doorAlarmAcknowledged_; }
          set {
            doorAlarmAcknowledged_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool DoorPowerOn {
          get { return doorPowerOn_; }
          set {
            doorPowerOn_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool DoorLockedBoltContact {
          get { return doorLockedBoltContact_; }
          set {
            doorLockedBoltContact_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool DoorTooLongOpenAlarmSet {
          get { return doorTooLongOpenAlarmSet_; }
          set {
            doorTooLongOpenAlarmSet_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Notification {
          get { return notification_; }
          set {
            notification_ = value;
          }
        }

        /// <summary>
        /// Field 15, tag 120, the highest field number whose tag fits in one byte, since 15 shifted
        /// left by 3 is 120, below the 128 varint limit.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool DoorRelayConstantlyOn {
          get { return doorRelayConstantlyOn_; }
          set {
            doorRelayConstantlyOn_ = value;
          }
        }

        /// <summary>
        /// Field 16 needs a two-byte tag: 16 shifted left by 3 is 128, which as a varint becomes
        /// the bytes 128, 1. Every field from here down to field 23 follows the same pattern.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool DoorRelayConstantlyOff {
          get { return doorRelayConstantlyOff_; }
          set {
            doorRelayConstantlyOff_ = value;
          }
        }

        /// <summary>
        /// No code ties this flag to EmaBlockLockOff or the other On/Off pairs, so both members of
        /// a pair may be true in the same message.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool EmaBlockLockOn {
          get { return emaBlockLockOn_; }
          set {
            emaBlockLockOn_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool EmaBlockLockOff {
          get { return emaBlockLockOff_; }
          set {
            emaBlockLockOff_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool DoorHandlePressedSignal {
          get { return doorHandlePressedSignal_; }
          set {
            doorHandlePressedSignal_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool DoorHandleReleasedSignal {
          get { return doorHandleReleasedSignal_; }
          set {
            doorHandleReleasedSignal_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Door2PowerOn {
          get { return door2PowerOn_; }
          set {
            door2PowerOn_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Door2PowerOff {
          get { return door2PowerOff_; }
          set {
            door2PowerOff_ = value;
          }
        }

        /// <summary>
        /// Field 23, tag 184, the highest known field; 184 encodes as the varint bytes 184, 1 (low
        /// seven bits 56 with the continuation bit set, then 1).
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool DoorAlarmRelayOn {
          get { return doorAlarmRelayOn_; }
          set {
            doorAlarmRelayOn_ = value;
          }
        }

        #endregion

        /// <summary>
        /// The as cast turns any argument that is not an AccessMonitoring, null included, into
        /// null, and the typed overload then returns false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
          return Equals(other as AccessMonitoring);
        }

        /// <summary>
        /// Compares the fields in declaration order and returns at the first mismatch, then
        /// compares unknown fields too. Two messages with identical known values but different
        /// unrecognized data are therefore unequal.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(AccessMonitoring other) {
          // A null argument is never equal, even to a message with every field at its default.
          if (ReferenceEquals(other, null)) {
            return false;
          }
          // Identity shortcut that skips the field-by-field walk when both references point to the
          // same instance.
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (DoorNumber != other.DoorNumber) return false;
          if (SizeUid != other.SizeUid) return false;
          if (AccessMediumUid != other.AccessMediumUid) return false;
          if (DoorOpenedUbwContact != other.DoorOpenedUbwContact) return false;
          if (DoorPowerOff != other.DoorPowerOff) return false;
          if (DoorUnlockedBoltContact != other.DoorUnlockedBoltContact) return false;
          if (DoorAlarmRelayOff != other.DoorAlarmRelayOff) return false;
          if (DoorClosedUbwContact != other.DoorClosedUbwContact) return false;
          if (DoorAlarmTriggered != other.DoorAlarmTriggered) return false;
          if (DoorAlarmAcknowledged != other.DoorAlarmAcknowledged) return false;
          if (DoorPowerOn != other.DoorPowerOn) return false;
          if (DoorLockedBoltContact != other.DoorLockedBoltContact) return false;
          if (DoorTooLongOpenAlarmSet != other.DoorTooLongOpenAlarmSet) return false;
          if (Notification != other.Notification) return false;
          if (DoorRelayConstantlyOn != other.DoorRelayConstantlyOn) return false;
          if (DoorRelayConstantlyOff != other.DoorRelayConstantlyOff) return false;
          if (EmaBlockLockOn != other.EmaBlockLockOn) return false;
          if (EmaBlockLockOff != other.EmaBlockLockOff) return false;
          if (DoorHandlePressedSignal != other.DoorHandlePressedSignal) return false;
          if (DoorHandleReleasedSignal != other.DoorHandleReleasedSignal) return false;
          if (Door2PowerOn != other.Door2PowerOn) return false;
          if (Door2PowerOff != other.Door2PowerOff) return false;
          if (DoorAlarmRelayOn != other.DoorAlarmRelayOn) return false;
          // The static object.Equals treats two null sets as equal, so messages that never
          // received unknown data compare equal at this step.
          return Equals(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Starts from 1 and XORs in the hash of each field that is not at its default. Fields at
        /// default contribute nothing, which keeps the result in line with Equals. Example: with
        /// only DoorNumber = 5 set, uint 5 hashes to 5, and 1 XOR 5 gives 4.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
          int hash = 1;
          if (DoorNumber != 0) hash ^= DoorNumber.GetHashCode();
          if (SizeUid != 0) hash ^= SizeUid.GetHashCode();
          if (AccessMediumUid != 0) hash ^= AccessMediumUid.GetHashCode();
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
          if (Door2PowerOn != false) hash ^= Door2PowerOn.GetHashCode();
          if (Door2PowerOff != false) hash ^= Door2PowerOff.GetHashCode();
          if (DoorAlarmRelayOn != false) hash ^= DoorAlarmRelayOn.GetHashCode();
          // Unknown fields are folded in because Equals also compares them; equal messages must
          // hash alike.
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        /// <summary>
        /// Produces the message as JSON text through the protobuf JsonFormatter diagnostic helper,
        /// for logging and debugging.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        /// <summary>
        /// Hands this message to the stream, which calls back into InternalWriteTo below to emit
        /// the bytes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          output.WriteRawMessage(this);
        }
        /// <summary>
        /// Emits fields in ascending field-number order, each as its pre-encoded tag bytes followed
        /// by the value. The tags here must match the cases in InternalMergeFrom and the per-field
        /// costs in CalculateSize.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          // Example: DoorNumber = 300 writes tag 8, then 300 as a varint: 300 AND 127 is 44, plus
          // the continuation bit gives 172, and 300 shifted right by 7 gives 2, so the bytes are
          // 8, 172, 2.
          if (DoorNumber != 0) {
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
            // The two bytes passed here are the already-encoded varint tag for field 16, so the
            // stream copies them as they are.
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
          if (Door2PowerOn != false) {
            output.WriteRawTag(168, 1);
            output.WriteBool(Door2PowerOn);
          }
          if (Door2PowerOff != false) {
            output.WriteRawTag(176, 1);
            output.WriteBool(Door2PowerOff);
          }
          if (DoorAlarmRelayOn != false) {
            output.WriteRawTag(184, 1);
            output.WriteBool(DoorAlarmRelayOn);
          }
          // Unknown fields are appended after all known fields. Their bytes therefore may not sit
          // in the position they had in the input, though their content is preserved.
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

        /// <summary>
        /// Returns the exact byte count InternalWriteTo will produce. Each non-zero uint costs one
        /// tag byte plus its varint length. A true boolean costs one tag byte plus one value byte
        /// for fields 4 to 15, and two tag bytes plus one value byte for fields 16 to 23.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
          int size = 0;
          // Example: DoorNumber = 300 gives 1 + 2 = 3, matching the bytes 8, 172, 2 written by
          // InternalWriteTo.
          if (DoorNumber != 0) {
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(DoorNumber);
          }
          if (SizeUid != 0) {
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(SizeUid);
          }
          if (AccessMediumUid != 0) {
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(AccessMediumUid);
          }
          // A true boolean always encodes as the one-byte varint 1, so the value size is fixed and
          // needs no helper call.
          if (DoorOpenedUbwContact != false) {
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
            // The leading 2 accounts for the two-byte tag 128, 1 that fields 16 and up require.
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
          if (Door2PowerOn != false) {
            size += 2 + 1;
          }
          if (Door2PowerOff != false) {
            size += 2 + 1;
          }
          if (DoorAlarmRelayOn != false) {
            size += 2 + 1;
          }
          // Worked total: DoorNumber = 300, DoorAlarmTriggered = true and DoorAlarmRelayOn = true
          // with no unknown fields gives 3 + 2 + 3 = 8 bytes.
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        /// <summary>
        /// Copies only values that are not at their default, so a field here is overwritten only by
        /// a non-zero or true value in other. Example: if this.DoorNumber is 4 and other.DoorNumber
        /// is 0, it stays 4; if other holds 7, it becomes 7. A true flag here can never be cleared
        /// to false by merging.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(AccessMonitoring other) {
          // A null source leaves this instance unchanged instead of throwing.
          if (other == null) {
            return;
          }
          if (other.DoorNumber != 0) {
            DoorNumber = other.DoorNumber;
          }
          if (other.SizeUid != 0) {
            SizeUid = other.SizeUid;
          }
          if (other.AccessMediumUid != 0) {
            AccessMediumUid = other.AccessMediumUid;
          }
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
          if (other.Door2PowerOn != false) {
            Door2PowerOn = other.Door2PowerOn;
          }
          if (other.Door2PowerOff != false) {
            Door2PowerOff = other.Door2PowerOff;
          }
          if (other.DoorAlarmRelayOn != false) {
            DoorAlarmRelayOn = other.DoorAlarmRelayOn;
          }
          // Combines this instance's unknown fields with those of other and stores the result, so
          // unrecognized data from both sources survives the merge.
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// The stream calls back into InternalMergeFrom. Values read from it overwrite current
        /// ones, so parsing into an already populated instance acts as a merge, not a reset.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          input.ReadRawMessage(this);
        }
        /// <summary>
        /// Reads tags until ReadTag returns 0, which marks the end of the input, and dispatches
        /// each tag to the matching field.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
            // The wire type sits in the low three bits of the tag, and 4 is the end-group marker.
            if ((tag & 7) == 4) {
              // Abort on any end group tag.
              return;
            }
            // The switch matches the whole tag, wire type included. A known field number that
            // arrives with another wire type, such as field 1 as length-delimited (tag 10), falls
            // to default and is kept as unknown data rather than read into the property.
            switch (tag) {
              default:
                // Unrecognized fields are stored here, then rewritten by InternalWriteTo and
                // counted by CalculateSize, Equals and GetHashCode.
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 8: {
                // If a field occurs more than once in the input, each read overwrites the last, so
                // the final occurrence wins.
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
                // ReadBool treats any non-zero varint as true, so a sender writing 2 or 255 still
                // sets the flag.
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
              // ReadTag decodes the varint, so the two bytes 128, 1 written for field 16 arrive
              // here as the single value 128.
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
                Door2PowerOn = input.ReadBool();
                break;
              }
              case 176: {
                Door2PowerOff = input.ReadBool();
                break;
              }
              // Tag 184 is field 23, the highest known field; any larger tag goes to the default
              // branch.
              case 184: {
                DoorAlarmRelayOn = input.ReadBool();
                break;
              }
            }
          }
        }
      }
    }
    #endregion

  }

  #endregion

}

#endregion Designer generated code
