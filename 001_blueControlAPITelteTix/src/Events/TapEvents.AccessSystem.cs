/*
 * Decodes an AccessSystem event from protobuf wire data into a door number, two unsigned
 * identifiers and a run of boolean status flags, keeping any unrecognised fields in
 * _unknownFields. A static parser creates the new instances that this decoding fills. The enum
 * after it records which of the TapEvents payload variants is present, with AccessSystem as value
 * 12.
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
    /// <summary>Container for nested types declared in the TapEvents message type.</summary>
    public static partial class Types {
      public sealed partial class AccessSystem : pb::IMessage<AccessSystem>
          , pb::IBufferMessage, ICommTapEvent, IAccessSystem
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          // ReadTag returns 0 once the input is exhausted, so the loop runs until every field in
          // the buffer has been read.
          while ((tag = input.ReadTag()) != 0) {
            // The low three bits of a tag are the wire type, and 4 marks the end of a group, so
            // returning here hands control back to whatever parser opened that group.
            if ((tag & 7) == 4) {
              // Abort on any end group tag.
              return;
            }
            // Each tag is the field number shifted left by three, combined with the wire type;
            // every case here uses wire type 0 (varint), so 8 is field 1 and 224 is field 28.
            switch (tag) {
              default:
                // Any unmatched tag goes here, including a known field number that arrives with a
                // different wire type, so that data is kept rather than dropped.
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 8: {
                // A field that appears more than once is simply assigned again, so the last value
                // in the buffer wins.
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
                ResetWarmStart = input.ReadBool();
                break;
              }
              case 40: {
                ResetColdStart = input.ReadBool();
                break;
              }
              case 48: {
                ResetTriggeredControlCenter = input.ReadBool();
                break;
              }
              case 56: {
                ResetTriggeredConfigurationChange = input.ReadBool();
                break;
              }
              case 64: {
                ResetTriggeredInternal = input.ReadBool();
                break;
              }
              case 72: {
                DefaultSystemDataTableLoaded = input.ReadBool();
                break;
              }
              case 80: {
                UpsAvailable = input.ReadBool();
                break;
              }
              case 88: {
                InternalSabotageContactActivated = input.ReadBool();
                break;
              }
              case 96: {
                InternalSabotageContactDeactivated = input.ReadBool();
                break;
              }
              case 104: {
                ExternalSabotageContactActivated = input.ReadBool();
                break;
              }
              case 112: {
                ExternalSabotageContactDeactivated = input.ReadBool();
                break;
              }
              case 120: {
                SystemDataTableError = input.ReadBool();
                break;
              }
              // Tag 128 is field 16. From this field on, the tag takes two varint bytes on the
              // wire, but ReadTag returns the decoded number, so the case keeps the same form.
              case 128: {
                MasterDataTableError = input.ReadBool();
                break;
              }
              case 136: {
                EventTableError = input.ReadBool();
                break;
              }
              case 144: {
                MasterDataTableFull = input.ReadBool();
                break;
              }
              case 152: {
                EmergencyPowerOperation = input.ReadBool();
                break;
              }
              case 160: {
                MainsOperationAfterEmergencyPower = input.ReadBool();
                break;
              }
              case 168: {
                ReaderCommunicationOk = input.ReadBool();
                break;
              }
              case 176: {
                ReaderCommunicationError = input.ReadBool();
                break;
              }
              case 184: {
                LcdPinActive = input.ReadBool();
                break;
              }
              case 192: {
                LcdPinInactive = input.ReadBool();
                break;
              }
              case 200: {
                LcdPinOk = input.ReadBool();
                break;
              }
              case 208: {
                LcdPinWrong = input.ReadBool();
                break;
              }
              case 216: {
                UpsNotPresent = input.ReadBool();
                break;
              }
              case 224: {
                SystemMainPowerNotPresent = input.ReadBool();
                break;
              }
            }
          }
        }

        /// <summary>
        /// The factory lambda gives each parse its own fresh AccessSystem, so instances are never
        /// shared between parses.
        /// </summary>
        private static readonly pb::MessageParser<global::blueControlAPI.WhComm.Events.TapEvents.Types.AccessSystem> _parser = new pb::MessageParser<global::blueControlAPI.WhComm.Events.TapEvents.Types.AccessSystem>(() => new global::blueControlAPI.WhComm.Events.TapEvents.Types.AccessSystem());
      }

    }

    /// <summary>
    /// None (0) means no payload variant is set, and each other value matches the field number of
    /// one payload variant.
    /// </summary>
    public enum PayloadOneofCase {
      None = 0,
      EventSystem = 1,
      EventError = 2,
      SuccessBookupInterval = 3,
      SuccessBookupData = 4,
      VnEvents = 5,
      RVnTransactLocal = 6,
      RVnTransactGlobalViral = 7,
      EventInformation = 8,
      AccessAuthorized = 9,
      AccessBlocked = 10,
      AccessMonitoring = 11,
      AccessSystem = 12,
    }
  }
}

#endregion Designer generated code
