/*
 * Holds the merge and parse logic for the AccessAuthorized event message, which carries a door
 * number, two unsigned identifiers and a set of boolean authorization flags.
 * MergeFrom(AccessAuthorized) folds another instance into this one field by field.
 * MergeFrom(CodedInputStream) hands the stream to the protobuf runtime, which calls back into
 * InternalMergeFrom to decode tags until the input ends. Both paths write through the public
 * properties, and they keep data for undefined fields in _unknownFields instead of dropping it.
 * The static _parser supplies fresh instances for parsing, and the DefaultValue constants give
 * false fallbacks for the fourteen flags that are checked through Has properties.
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
      ///  *           Access messages Border Server <=> Client\n
      ///  *\n
      ///  *                       ACCESS_AUTHORIZED\n
      ///  *\n
      ///  ************************************************************\n
      /// </summary>
      public sealed partial class AccessAuthorized : ICommZkzEvent, IAccessAuthorized, pb::IMessage<AccessAuthorized>
          , global::System.IEquatable<AccessAuthorized>, pb::IDeepCloneable<AccessAuthorized>, pb::IBufferMessage {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(AccessAuthorized other) {
          // A null source is a no-op, so callers may merge an absent message without checking for
          // it first.
          if (other == null) {
            return;
          }
          // Plain scalar fields are copied only when they differ from zero, so a merge can set a
          // field but never reset it: if this DoorNumber is 5 and other.DoorNumber is 0, the
          // result keeps 5.
          if (other.DoorNumber != 0) {
            DoorNumber = other.DoorNumber;
          }
          // SizeUid and AccessMediumUid follow the same rule, so a 0 in other reads as nothing
          // sent and is ignored.
          if (other.SizeUid != 0) {
            SizeUid = other.SizeUid;
          }
          if (other.AccessMediumUid != 0) {
            AccessMediumUid = other.AccessMediumUid;
          }
          // The plain flags keep the same rule: a false in other never overwrites a true here,
          // because false is the default and is skipped.
          if (other.Authorized != false) {
            Authorized = other.Authorized;
          }
          if (other.EmaAuthorizedArmed != false) {
            EmaAuthorizedArmed = other.EmaAuthorizedArmed;
          }
          if (other.EmaAuthorizedDisarmed != false) {
            EmaAuthorizedDisarmed = other.EmaAuthorizedDisarmed;
          }
          if (other.AcknowledgementOnAccess != false) {
            AcknowledgementOnAccess = other.AcknowledgementOnAccess;
          }
          if (other.AuthorizedFunc8 != false) {
            AuthorizedFunc8 = other.AuthorizedFunc8;
          }
          if (other.AuthorizedFunc9 != false) {
            AuthorizedFunc9 = other.AuthorizedFunc9;
          }
          // Flags with a Has property are copied whenever other marks them present, even when the
          // value is false, so an explicit false in other does replace a true here; this is where
          // they differ from the plain flags.
          if (other.HasAuthorizedVipPermanentRelease) {
            AuthorizedVipPermanentRelease = other.AuthorizedVipPermanentRelease;
          }
          // AuthorizedPinInputFireDepartment sits among the Has-checked flags yet uses the plain
          // non-default test, so a false from other is skipped here.
          if (other.AuthorizedPinInputFireDepartment != false) {
            AuthorizedPinInputFireDepartment = other.AuthorizedPinInputFireDepartment;
          }
          if (other.HasAuthorizedSilentAlarmTriggeredByPincode) {
            AuthorizedSilentAlarmTriggeredByPincode = other.AuthorizedSilentAlarmTriggeredByPincode;
          }
          if (other.HasAuthorizedVipPermanentRelease2) {
            AuthorizedVipPermanentRelease2 = other.AuthorizedVipPermanentRelease2;
          }
          if (other.HasAuthorizedVip2) {
            AuthorizedVip2 = other.AuthorizedVip2;
          }
          if (other.HasAuthorizedWithDoorOpening) {
            AuthorizedWithDoorOpening = other.AuthorizedWithDoorOpening;
          }
          if (other.HasAuthorizedSecondAuthorization) {
            AuthorizedSecondAuthorization = other.AuthorizedSecondAuthorization;
          }
          if (other.HasAuthorizedAlarmSystem) {
            AuthorizedAlarmSystem = other.AuthorizedAlarmSystem;
          }
          if (other.HasAuthorizedAlarmSystemSwitchingRequested) {
            AuthorizedAlarmSystemSwitchingRequested = other.AuthorizedAlarmSystemSwitchingRequested;
          }
          if (other.HasAuthorizedPermanentReleaseOff) {
            AuthorizedPermanentReleaseOff = other.AuthorizedPermanentReleaseOff;
          }
          if (other.HasAuthorizedPermanentReleaseOn) {
            AuthorizedPermanentReleaseOn = other.AuthorizedPermanentReleaseOn;
          }
          if (other.HasAuthorizedPresenceAuthorisation) {
            AuthorizedPresenceAuthorisation = other.AuthorizedPresenceAuthorisation;
          }
          if (other.HasAuthorizedPresenceAuthorisationRequested) {
            AuthorizedPresenceAuthorisationRequested = other.AuthorizedPresenceAuthorisationRequested;
          }
          if (other.HasAuthorizedPermanentRelease) {
            AuthorizedPermanentRelease = other.AuthorizedPermanentRelease;
          }
          if (other.HasAuthorizedPermanentReleaseRequested) {
            AuthorizedPermanentReleaseRequested = other.AuthorizedPermanentReleaseRequested;
          }
          // The last three flags go back to the plain rule and are copied only when true.
          if (other.AuthorizedSoftAntiPassBack != false) {
            AuthorizedSoftAntiPassBack = other.AuthorizedSoftAntiPassBack;
          }
          if (other.AuthorizedDfgManuallyActivated != false) {
            AuthorizedDfgManuallyActivated = other.AuthorizedDfgManuallyActivated;
          }
          if (other.AuthorizedDfgManuallyDeactivated != false) {
            AuthorizedDfgManuallyDeactivated = other.AuthorizedDfgManuallyDeactivated;
          }
          // Unknown fields from other are combined with this instance's own, so data for fields
          // this message does not define survives the merge.
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          // ReadRawMessage routes the stream into InternalMergeFrom below; existing values stay
          // unless the stream carries their fields, so parsing into a filled instance merges
          // rather than replaces.
          input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          // ReadTag yields 0 at the end of input, which ends the loop; each tag is the field
          // number shifted left three bits, ORed with the wire type.
          while ((tag = input.ReadTag()) != 0) {
            // Wire type 4 marks the end of a group, and stopping here lets an enclosing group
            // reader resume at the right spot.
            if ((tag & 7) == 4) {
              // Abort on any end group tag.
              return;
            }
            switch (tag) {
              default: {
                // Any tag not matched below lands here and is kept in _unknownFields; this
                // includes a known field number with an unexpected wire type, such as field 1 sent
                // length-delimited (tag 10).
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              }
              // Tag 8 is field 1 with wire type 0 (varint): 1 << 3 | 0 = 8, and each following
              // case steps by 8 for the next field number.
              case 8: {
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
              // From tag 32 on, every field is a varint-encoded bool; if the same tag appears
              // again, the later value overwrites the earlier one.
              case 32: {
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
              // Tag 128 is field 16 (16 << 3 = 128); it takes two varint bytes on the wire, but
              // ReadTag returns the decoded number, so the case label stays plain.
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
              case 200: {
                AuthorizedSoftAntiPassBack = input.ReadBool();
                break;
              }
              case 208: {
                AuthorizedDfgManuallyActivated = input.ReadBool();
                break;
              }
              // Tag 216 is field 27, the highest field this reader knows; any higher number falls
              // to the default branch.
              case 216: {
                AuthorizedDfgManuallyDeactivated = input.ReadBool();
                break;
              }
            }
          }
        }

        /// <summary>
        /// The factory given to the parser creates an empty instance, which parsing then fills
        /// through the merge path above.
        /// </summary>
        private static readonly pb::MessageParser<global::blueControlAPI.WhComm.Events.ZkzEvents.Types.AccessAuthorized> _parser = new pb::MessageParser<global::blueControlAPI.WhComm.Events.ZkzEvents.Types.AccessAuthorized>(() => new global::blueControlAPI.WhComm.Events.ZkzEvents.Types.AccessAuthorized());
        /// <summary>
        /// Each of these fallback values is false, one for every flag that MergeFrom checks through
        /// a Has property.
        /// </summary>
        private static readonly bool AuthorizedVipPermanentReleaseDefaultValue = false;
        private static readonly bool AuthorizedSilentAlarmTriggeredByPincodeDefaultValue = false;
        private static readonly bool AuthorizedVipPermanentRelease2DefaultValue = false;
        private static readonly bool AuthorizedVip2DefaultValue = false;
        private static readonly bool AuthorizedWithDoorOpeningDefaultValue = false;
        private static readonly bool AuthorizedSecondAuthorizationDefaultValue = false;
        private static readonly bool AuthorizedAlarmSystemDefaultValue = false;
        private static readonly bool AuthorizedAlarmSystemSwitchingRequestedDefaultValue = false;
        private static readonly bool AuthorizedPermanentReleaseOffDefaultValue = false;
        private static readonly bool AuthorizedPermanentReleaseOnDefaultValue = false;
        private static readonly bool AuthorizedPresenceAuthorisationDefaultValue = false;
        private static readonly bool AuthorizedPresenceAuthorisationRequestedDefaultValue = false;
        private static readonly bool AuthorizedPermanentReleaseDefaultValue = false;
        private static readonly bool AuthorizedPermanentReleaseRequestedDefaultValue = false;
      }

    }
  }
}

#endregion Designer generated code
