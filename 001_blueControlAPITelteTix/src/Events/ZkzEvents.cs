/*
 * Serializes two nested message types of ZkzEvents to and from the protobuf binary wire format
 * using the Google.Protobuf buffer API. Each type writes only fields that hold a non-default
 * value. CalculateSize predicts the exact byte count of that output. Parsing switches on the
 * decoded tag value, and any tag it does not recognize goes into an unknown-field set that is
 * written back out later. AccessSystem holds three unsigned numbers and a long run of boolean
 * flags. EventInformation holds three unsigned numbers, an enum status and a one-of slot for an
 * InfoNewPinCodeData submessage, and it exposes two of its values through ICommZkzEvent.
 */
using pb = global::Google.Protobuf;

namespace blueControlAPI.WhComm.Events
{
    #region Messages
    public sealed partial class ZkzEvents : pb::IMessage<ZkzEvents>
        , pb::IBufferMessage
    {
        #region Nested types
        /// <summary>Container for nested types declared in the ZkzEvents message type.</summary>
        public static partial class Types
        {
            public sealed partial class AccessSystem : global::blueControlAPI.WhComm.Events.ICommZkzEvent, global::blueControlAPI.WhComm.Events.IAccessSystem
                , pb::IMessage<AccessSystem>
                , pb::IBufferMessage
            {
                /// <summary>
                /// Writes each field as a tag followed by its value and skips fields that are zero
                /// or false, so a message with every field at its default and no unknown fields
                /// produces no bytes at all. The conditions here must stay identical to those in
                /// CalculateSize. The library sizes length prefixes and buffers from that method,
                /// so a field written here but not counted there would corrupt the surrounding
                /// output.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
                void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
                {
                    if (DoorNumber != 0)
                    {
                        // A tag packs the field number and the wire type: (1 << 3) | 0 = 8, which
                        // is field 1 with wire type 0, a varint.
                        output.WriteRawTag(8);
                        // A uint32 is written as a varint of one to five bytes. For example, 300
                        // becomes the two bytes 0xAC 0x02, low seven bits first.
                        output.WriteUInt32(DoorNumber);
                    }
                    if (SizeUid != 0)
                    {
                        output.WriteRawTag((byte)MasterDataTableErrorFieldNumber);
                        output.WriteUInt32(SizeUid);
                    }
                    if (AccessMediumUid != 0)
                    {
                        output.WriteRawTag((byte)LcdPinInactiveFieldNumber);
                        output.WriteUInt32(AccessMediumUid);
                    }
                    if (ResetWarmStart)
                    {
                        output.WriteRawTag((byte)IoModule2CommunicationOkFieldNumber);
                        output.WriteBool(ResetWarmStart);
                    }
                    if (ResetColdStart)
                    {
                        // Tag 40 is (5 << 3) | 0, field 5 as a varint. A true boolean goes on the
                        // wire as the single varint byte 1.
                        output.WriteRawTag(40);
                        output.WriteBool(ResetColdStart);
                    }
                    if (ResetTriggeredControlCenter)
                    {
                        output.WriteRawTag(48);
                        output.WriteBool(ResetTriggeredControlCenter);
                    }
                    if (ResetTriggeredConfigurationChange)
                    {
                        output.WriteRawTag(56);
                        output.WriteBool(ResetTriggeredConfigurationChange);
                    }
                    if (ResetTriggeredInternal)
                    {
                        output.WriteRawTag(64);
                        output.WriteBool(ResetTriggeredInternal);
                    }
                    if (DefaultSystemDataTableLoaded)
                    {
                        output.WriteRawTag(72);
                        output.WriteBool(DefaultSystemDataTableLoaded);
                    }
                    if (UpsAvailable)
                    {
                        output.WriteRawTag(80);
                        output.WriteBool(UpsAvailable);
                    }
                    if (InternalSabotageContactActivated)
                    {
                        output.WriteRawTag(88);
                        output.WriteBool(InternalSabotageContactActivated);
                    }
                    if (InternalSabotageContactDeactivated)
                    {
                        output.WriteRawTag(96);
                        output.WriteBool(InternalSabotageContactDeactivated);
                    }
                    if (ExternalSabotageContactActivated)
                    {
                        output.WriteRawTag(104);
                        output.WriteBool(ExternalSabotageContactActivated);
                    }
                    if (ExternalSabotageContactDeactivated)
                    {
                        output.WriteRawTag(112);
                        output.WriteBool(ExternalSabotageContactDeactivated);
                    }
                    if (SystemDataTableError)
                    {
                        output.WriteRawTag(120);
                        output.WriteBool(SystemDataTableError);
                    }
                    if (MasterDataTableError)
                    {
                        // From field 16 upward the tag no longer fits in one varint byte. (16 <<
                        // 3) = 128 has low seven bits 0, so the first byte is 0 with the
                        // continuation bit set (128), and the second byte is 128 >> 7 = 1. That is
                        // why these tags are passed as two bytes.
                        output.WriteRawTag(128, 1);
                        output.WriteBool(MasterDataTableError);
                    }
                    if (EventTableError)
                    {
                        output.WriteRawTag(136, 1);
                        output.WriteBool(EventTableError);
                    }
                    if (MasterDataTableFull)
                    {
                        output.WriteRawTag(144, 1);
                        output.WriteBool(MasterDataTableFull);
                    }
                    if (EmergencyPowerOperation)
                    {
                        output.WriteRawTag(152, 1);
                        output.WriteBool(EmergencyPowerOperation);
                    }
                    if (MainsOperationAfterEmergencyPower)
                    {
                        output.WriteRawTag(160, 1);
                        output.WriteBool(MainsOperationAfterEmergencyPower);
                    }
                    if (ReaderCommunicationOk)
                    {
                        output.WriteRawTag(168, 1);
                        output.WriteBool(ReaderCommunicationOk);
                    }
                    if (ReaderCommunicationError)
                    {
                        output.WriteRawTag(176, 1);
                        output.WriteBool(ReaderCommunicationError);
                    }
                    if (LcdPinActive)
                    {
                        output.WriteRawTag(184, 1);
                        output.WriteBool(LcdPinActive);
                    }
                    if (LcdPinInactive)
                    {
                        output.WriteRawTag(192, 1);
                        output.WriteBool(LcdPinInactive);
                    }
                    if (LcdPinOk)
                    {
                        output.WriteRawTag(200, 1);
                        output.WriteBool(LcdPinOk);
                    }
                    if (LcdPinWrong)
                    {
                        output.WriteRawTag(208, 1);
                        output.WriteBool(LcdPinWrong);
                    }
                    if (UpsNotPresent)
                    {
                        output.WriteRawTag(216, 1);
                        output.WriteBool(UpsNotPresent);
                    }
                    if (SystemMainPowerNotPresent)
                    {
                        output.WriteRawTag(224, 1);
                        output.WriteBool(SystemMainPowerNotPresent);
                    }
                    if (IoModule1CommunicationError)
                    {
                        output.WriteRawTag(232, 1);
                        output.WriteBool(IoModule1CommunicationError);
                    }
                    if (IoModule1CommunicationOk)
                    {
                        output.WriteRawTag(240, 1);
                        output.WriteBool(IoModule1CommunicationOk);
                    }
                    if (IoModule2CommunicationError)
                    {
                        output.WriteRawTag(248, 1);
                        output.WriteBool(IoModule2CommunicationError);
                    }
                    if (IoModule2CommunicationOk)
                    {
                        // Field 32 gives (32 << 3) = 256. Its low seven bits are 0, so the first
                        // byte is 128 with the continuation bit, and 256 >> 7 = 2 gives the second
                        // byte.
                        output.WriteRawTag(128, 2);
                        output.WriteBool(IoModule2CommunicationOk);
                    }
                    if (IoModule3CommunicationError)
                    {
                        output.WriteRawTag(136, 2);
                        output.WriteBool(IoModule3CommunicationError);
                    }
                    if (IoModule3CommunicationOk)
                    {
                        output.WriteRawTag(144, 2);
                        output.WriteBool(IoModule3CommunicationOk);
                    }
                    // Tags that were not recognized during parsing are appended after the known
                    // fields, so they survive a parse-and-write round trip.
                    if (_unknownFields != null)
                    {
                        _unknownFields.WriteTo(ref output);
                    }
                }

                /// <summary>
                /// Adds the tag bytes plus value bytes for each field that InternalWriteTo would
                /// write, under the same non-default checks. For example, DoorNumber = 5 and
                /// UpsAvailable = true with nothing else set gives (1 + 1) + (1 + 1) = 4 bytes.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
                public int CalculateSize()
                {
                    int size = 0;
                    if (DoorNumber != 0)
                    {
                        // One tag byte plus the varint length of the value. The value 127 takes 1
                        // byte, 128 takes 2, and the full uint range needs at most 5.
                        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(DoorNumber);
                    }
                    if (SizeUid != 0)
                    {
                        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(SizeUid);
                    }
                    if (AccessMediumUid != 0)
                    {
                        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(AccessMediumUid);
                    }
                    if (ResetWarmStart != false)
                    {
                        // One byte for a tag below field 16 and one byte for the boolean varint,
                        // whose value is 0 or 1.
                        size += 1 + 1;
                    }
                    if (ResetColdStart != false)
                    {
                        size += 1 + 1;
                    }
                    if (ResetTriggeredControlCenter != false)
                    {
                        size += 1 + 1;
                    }
                    if (ResetTriggeredConfigurationChange != false)
                    {
                        size += 1 + 1;
                    }
                    if (ResetTriggeredInternal != false)
                    {
                        size += 1 + 1;
                    }
                    if (DefaultSystemDataTableLoaded != false)
                    {
                        size += 1 + 1;
                    }
                    if (UpsAvailable != false)
                    {
                        size += 1 + 1;
                    }
                    if (InternalSabotageContactActivated != false)
                    {
                        size += 1 + 1;
                    }
                    if (InternalSabotageContactDeactivated != false)
                    {
                        size += 1 + 1;
                    }
                    if (ExternalSabotageContactActivated != false)
                    {
                        size += 1 + 1;
                    }
                    if (ExternalSabotageContactDeactivated != false)
                    {
                        size += 1 + 1;
                    }
                    if (SystemDataTableError != false)
                    {
                        size += 1 + 1;
                    }
                    if (MasterDataTableError != false)
                    {
                        // Fields numbered 16 and above have a two-byte tag, so each set flag costs
                        // 2 + 1 bytes.
                        size += 2 + 1;
                    }
                    if (EventTableError != false)
                    {
                        size += 2 + 1;
                    }
                    if (MasterDataTableFull != false)
                    {
                        size += 2 + 1;
                    }
                    if (EmergencyPowerOperation != false)
                    {
                        size += 2 + 1;
                    }
                    if (MainsOperationAfterEmergencyPower != false)
                    {
                        size += 2 + 1;
                    }
                    if (ReaderCommunicationOk != false)
                    {
                        size += 2 + 1;
                    }
                    if (ReaderCommunicationError != false)
                    {
                        size += 2 + 1;
                    }
                    if (LcdPinActive != false)
                    {
                        size += 2 + 1;
                    }
                    if (LcdPinInactive != false)
                    {
                        size += 2 + 1;
                    }
                    if (LcdPinOk != false)
                    {
                        size += 2 + 1;
                    }
                    if (LcdPinWrong != false)
                    {
                        size += 2 + 1;
                    }
                    if (UpsNotPresent != false)
                    {
                        size += 2 + 1;
                    }
                    if (SystemMainPowerNotPresent != false)
                    {
                        size += 2 + 1;
                    }
                    if (IoModule1CommunicationError != false)
                    {
                        size += 2 + 1;
                    }
                    if (IoModule1CommunicationOk != false)
                    {
                        size += 2 + 1;
                    }
                    if (IoModule2CommunicationError != false)
                    {
                        size += 2 + 1;
                    }
                    if (IoModule2CommunicationOk != false)
                    {
                        size += 2 + 1;
                    }
                    if (IoModule3CommunicationError != false)
                    {
                        size += 2 + 1;
                    }
                    if (IoModule3CommunicationOk != false)
                    {
                        size += 2 + 1;
                    }
                    // Unknown fields are counted at their own encoded size, because
                    // InternalWriteTo writes them back out verbatim.
                    if (_unknownFields != null)
                    {
                        size += _unknownFields.CalculateSize();
                    }
                    return size;
                }

                /// <summary>
                /// Copies only the values in other that are non-default, so a zero or false there
                /// never clears a value already set here. For example, if this.LcdPinOk is true and
                /// other.LcdPinOk is false, it stays true. If this.DoorNumber is 3 and
                /// other.DoorNumber is 7, it becomes 7.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
                public void MergeFrom(AccessSystem other)
                {
                    // A null source makes the merge a no-op instead of raising an exception.
                    if (other == null)
                    {
                        return;
                    }
                    if (other.DoorNumber != 0)
                    {
                        DoorNumber = other.DoorNumber;
                    }
                    if (other.SizeUid != 0)
                    {
                        SizeUid = other.SizeUid;
                    }
                    if (other.AccessMediumUid != 0)
                    {
                        AccessMediumUid = other.AccessMediumUid;
                    }
                    if (other.ResetWarmStart != false)
                    {
                        ResetWarmStart = other.ResetWarmStart;
                    }
                    if (other.ResetColdStart != false)
                    {
                        ResetColdStart = other.ResetColdStart;
                    }
                    if (other.ResetTriggeredControlCenter != false)
                    {
                        ResetTriggeredControlCenter = other.ResetTriggeredControlCenter;
                    }
                    if (other.ResetTriggeredConfigurationChange != false)
                    {
                        ResetTriggeredConfigurationChange = other.ResetTriggeredConfigurationChange;
                    }
                    if (other.ResetTriggeredInternal != false)
                    {
                        ResetTriggeredInternal = other.ResetTriggeredInternal;
                    }
                    if (other.DefaultSystemDataTableLoaded != false)
                    {
                        DefaultSystemDataTableLoaded = other.DefaultSystemDataTableLoaded;
                    }
                    if (other.UpsAvailable != false)
                    {
                        UpsAvailable = other.UpsAvailable;
                    }
                    if (other.InternalSabotageContactActivated != false)
                    {
                        InternalSabotageContactActivated = other.InternalSabotageContactActivated;
                    }
                    if (other.InternalSabotageContactDeactivated != false)
                    {
                        InternalSabotageContactDeactivated = other.InternalSabotageContactDeactivated;
                    }
                    if (other.ExternalSabotageContactActivated != false)
                    {
                        ExternalSabotageContactActivated = other.ExternalSabotageContactActivated;
                    }
                    if (other.ExternalSabotageContactDeactivated != false)
                    {
                        ExternalSabotageContactDeactivated = other.ExternalSabotageContactDeactivated;
                    }
                    if (other.SystemDataTableError != false)
                    {
                        SystemDataTableError = other.SystemDataTableError;
                    }
                    if (other.MasterDataTableError != false)
                    {
                        MasterDataTableError = other.MasterDataTableError;
                    }
                    if (other.EventTableError != false)
                    {
                        EventTableError = other.EventTableError;
                    }
                    if (other.MasterDataTableFull != false)
                    {
                        MasterDataTableFull = other.MasterDataTableFull;
                    }
                    if (other.EmergencyPowerOperation != false)
                    {
                        EmergencyPowerOperation = other.EmergencyPowerOperation;
                    }
                    if (other.MainsOperationAfterEmergencyPower != false)
                    {
                        MainsOperationAfterEmergencyPower = other.MainsOperationAfterEmergencyPower;
                    }
                    if (other.ReaderCommunicationOk != false)
                    {
                        ReaderCommunicationOk = other.ReaderCommunicationOk;
                    }
                    if (other.ReaderCommunicationError != false)
                    {
                        ReaderCommunicationError = other.ReaderCommunicationError;
                    }
                    if (other.LcdPinActive != false)
                    {
                        LcdPinActive = other.LcdPinActive;
                    }
                    if (other.LcdPinInactive != false)
                    {
                        LcdPinInactive = other.LcdPinInactive;
                    }
                    if (other.LcdPinOk != false)
                    {
                        LcdPinOk = other.LcdPinOk;
                    }
                    if (other.LcdPinWrong != false)
                    {
                        LcdPinWrong = other.LcdPinWrong;
                    }
                    if (other.UpsNotPresent != false)
                    {
                        UpsNotPresent = other.UpsNotPresent;
                    }
                    if (other.SystemMainPowerNotPresent != false)
                    {
                        SystemMainPowerNotPresent = other.SystemMainPowerNotPresent;
                    }
                    if (other.IoModule1CommunicationError != false)
                    {
                        IoModule1CommunicationError = other.IoModule1CommunicationError;
                    }
                    if (other.IoModule1CommunicationOk != false)
                    {
                        IoModule1CommunicationOk = other.IoModule1CommunicationOk;
                    }
                    if (other.IoModule2CommunicationError != false)
                    {
                        IoModule2CommunicationError = other.IoModule2CommunicationError;
                    }
                    if (other.IoModule2CommunicationOk != false)
                    {
                        IoModule2CommunicationOk = other.IoModule2CommunicationOk;
                    }
                    if (other.IoModule3CommunicationError != false)
                    {
                        IoModule3CommunicationError = other.IoModule3CommunicationError;
                    }
                    if (other.IoModule3CommunicationOk != false)
                    {
                        IoModule3CommunicationOk = other.IoModule3CommunicationOk;
                    }
                    // The combined unknown-field set is assigned back, so unknown data from other
                    // is kept alongside this instance's own.
                    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
                }

                /// <summary>
                /// ReadRawMessage routes the stream into InternalMergeFrom below. Fields present in
                /// the stream overwrite the current values, and fields absent from it keep whatever
                /// this instance already held.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
                public void MergeFrom(pb::CodedInputStream input)
                {
                    input.ReadRawMessage(this);
                }

                /// <summary>
                /// Reads tags until ReadTag returns 0 at the end of the input, and assigns each
                /// recognized field as it is met. If the same tag appears twice, the later value
                /// overwrites the earlier one.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
                void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
                {
                    uint tag;
                    while ((tag = input.ReadTag()) != 0)
                    {
                        // The low three bits of a tag are the wire type, and 4 marks the end of an
                        // enclosing group. Parsing of this message stops there.
                        if ((tag & 7) == 4)
                        {
                            // Abort on any end group tag.
                            return;
                        }
                        switch (tag)
                        {
                            // An unrecognized tag and its value are consumed into the
                            // unknown-field set. This keeps the reader positioned at the next tag
                            // and preserves the data for writing later.
                            default:
                                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                                break;
                            // Case labels are full decoded tag values, field number << 3 with wire
                            // type 0. Here 8 is field 1.
                            case 8:
                                {
                                    DoorNumber = input.ReadUInt32();
                                    break;
                                }
                            case 16:
                                {
                                    SizeUid = input.ReadUInt32();
                                    break;
                                }
                            case 24:
                                {
                                    AccessMediumUid = input.ReadUInt32();
                                    break;
                                }
                            case 32:
                                {
                                    ResetWarmStart = input.ReadBool();
                                    break;
                                }
                            case 40:
                                {
                                    ResetColdStart = input.ReadBool();
                                    break;
                                }
                            case 48:
                                {
                                    ResetTriggeredControlCenter = input.ReadBool();
                                    break;
                                }
                            case 56:
                                {
                                    ResetTriggeredConfigurationChange = input.ReadBool();
                                    break;
                                }
                            case 64:
                                {
                                    ResetTriggeredInternal = input.ReadBool();
                                    break;
                                }
                            case 72:
                                {
                                    DefaultSystemDataTableLoaded = input.ReadBool();
                                    break;
                                }
                            case 80:
                                {
                                    UpsAvailable = input.ReadBool();
                                    break;
                                }
                            case 88:
                                {
                                    InternalSabotageContactActivated = input.ReadBool();
                                    break;
                                }
                            case 96:
                                {
                                    InternalSabotageContactDeactivated = input.ReadBool();
                                    break;
                                }
                            case 104:
                                {
                                    ExternalSabotageContactActivated = input.ReadBool();
                                    break;
                                }
                            case 112:
                                {
                                    ExternalSabotageContactDeactivated = input.ReadBool();
                                    break;
                                }
                            case 120:
                                {
                                    SystemDataTableError = input.ReadBool();
                                    break;
                                }
                            // ReadTag returns the decoded number 128 (field 16), not the two raw
                            // bytes 128, 1 that appear on the wire.
                            case 128:
                                {
                                    MasterDataTableError = input.ReadBool();
                                    break;
                                }
                            case 136:
                                {
                                    EventTableError = input.ReadBool();
                                    break;
                                }
                            case 144:
                                {
                                    MasterDataTableFull = input.ReadBool();
                                    break;
                                }
                            case 152:
                                {
                                    EmergencyPowerOperation = input.ReadBool();
                                    break;
                                }
                            case 160:
                                {
                                    MainsOperationAfterEmergencyPower = input.ReadBool();
                                    break;
                                }
                            case 168:
                                {
                                    ReaderCommunicationOk = input.ReadBool();
                                    break;
                                }
                            case 176:
                                {
                                    ReaderCommunicationError = input.ReadBool();
                                    break;
                                }
                            case 184:
                                {
                                    LcdPinActive = input.ReadBool();
                                    break;
                                }
                            case 192:
                                {
                                    LcdPinInactive = input.ReadBool();
                                    break;
                                }
                            case 200:
                                {
                                    LcdPinOk = input.ReadBool();
                                    break;
                                }
                            case 208:
                                {
                                    LcdPinWrong = input.ReadBool();
                                    break;
                                }
                            case 216:
                                {
                                    UpsNotPresent = input.ReadBool();
                                    break;
                                }
                            case 224:
                                {
                                    SystemMainPowerNotPresent = input.ReadBool();
                                    break;
                                }
                            case 232:
                                {
                                    IoModule1CommunicationError = input.ReadBool();
                                    break;
                                }
                            case 240:
                                {
                                    IoModule1CommunicationOk = input.ReadBool();
                                    break;
                                }
                            case 248:
                                {
                                    IoModule2CommunicationError = input.ReadBool();
                                    break;
                                }
                            // 256 is (32 << 3) | 0, field 32 as a varint.
                            case 256:
                                {
                                    IoModule2CommunicationOk = input.ReadBool();
                                    break;
                                }
                            case 264:
                                {
                                    IoModule3CommunicationError = input.ReadBool();
                                    break;
                                }
                            case 272:
                                {
                                    IoModule3CommunicationOk = input.ReadBool();
                                    break;
                                }
                        }
                    }
                }


                /// <summary>
                /// The factory builds a fresh AccessSystem for each parse, so every parsed message
                /// starts with all fields at their defaults before the input is merged in.
                /// </summary>
                private static readonly pb::MessageParser<AccessSystem> _parser = new pb::MessageParser<AccessSystem>(() => new AccessSystem());
            }

            [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
            public sealed partial class EventInformation : global::blueControlAPI.WhComm.Events.ICommZkzEvent
                , pb::IMessage<EventInformation>
                , pb::IBufferMessage
            {
                /// <summary>
                /// Holds tag and value pairs read from input that matched no known field. They are
                /// carried through the copy constructor, Equals, GetHashCode, CalculateSize and
                /// InternalWriteTo.
                /// </summary>
                private pb::UnknownFieldSet _unknownFields;

                /// <summary>
                /// Exposes AccessMediumUid under the interface member IdentmediumLanbeNex. A uint
                /// converts implicitly to uint?, so this never yields null and gives 0 when the
                /// field is unset.
                /// </summary>
                uint? ICommZkzEvent.IdentmediumLanbeNex => AccessMediumUid;

                /// <summary>
                /// Like the member above, this converts the uint to uint?, so the interface sees 0
                /// rather than null for an unset door number.
                /// </summary>
                uint? ICommZkzEvent.DoorNumber => DoorNumber;

               /// <summary>
               /// One shared parser instance, backed by the static _parser factory, serves every
               /// parse of this type.
               /// </summary>
               [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
                public static pb::MessageParser<EventInformation> Parser { get { return _parser; } }
               [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
                public static pb::Reflection.MessageDescriptor Descriptor
                {
                    // Index 0 picks the first nested message type in the ZkzEvents descriptor.
                    // Reflection and JSON formatting for this class depend on that position
                    // matching the schema order.
                    get { return global::blueControlAPI.WhComm.Events.ZkzEvents.Descriptor.NestedTypes[0]; }
                }

                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
                pb::Reflection.MessageDescriptor pb::IMessage.Descriptor
                {
                    get { return Descriptor; }
                }

                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
                public EventInformation()
                {
                }

                /// <summary>
                /// The scalar fields and the enum are copied by value. The one-of is copied only
                /// when it currently holds InfoNewPinCodeData. In that case the submessage's Clone
                /// is called instead of sharing the reference, so later changes to the copy's
                /// submessage do not reach the source.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
                public EventInformation(EventInformation other) : this()
                {
                    doorNumber_ = other.doorNumber_;
                    sizeUid_ = other.sizeUid_;
                    accessMediumUid_ = other.accessMediumUid_;
                    status_ = other.status_;
                    // Only the set case needs handling. With DataOneofCase.None, data_ stays null
                    // and dataCase_ stays None from their field initializers.
                    switch (other.DataCase)
                    {
                        case DataOneofCase.InfoNewPinCodeData:
                            InfoNewPinCodeData = other.InfoNewPinCodeData.Clone();
                            break;
                    }

                    // The unknown fields are cloned, so the two instances do not share one mutable
                    // set.
                    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
                }

                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
                public EventInformation Clone()
                {
                    // Clone relies on the copy constructor, so any field added to the message must
                    // also be copied there.
                    return new EventInformation(this);
                }

                /// <summary>Field number for the "door_number" field.</summary>
                public const int DoorNumberFieldNumber = 1;
                /// <summary>
                /// A value of 0 is the default and is never written, so on the wire 0 and an absent
                /// field cannot be told apart.
                /// </summary>
                private uint doorNumber_;

                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
                public uint DoorNumber
                {
                    get { return doorNumber_; }
                    set
                    {
                        doorNumber_ = value;
                    }
                }

                /// <summary>Field number for the "size_uid" field.</summary>
                public const int SizeUidFieldNumber = 2;
                private uint sizeUid_;

                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
                public uint SizeUid
                {
                    get { return sizeUid_; }
                    set
                    {
                        sizeUid_ = value;
                    }
                }

                /// <summary>Field number for the "access_medium_uid" field.</summary>
                public const int AccessMediumUidFieldNumber = 3;
                private uint accessMediumUid_;

                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
                public uint AccessMediumUid
                {
                    get { return accessMediumUid_; }
                    set
                    {
                        accessMediumUid_ = value;
                    }
                }

                /// <summary>Field number for the "status" field.</summary>
                public const int StatusFieldNumber = 4;
                /// <summary>
                /// The enum starts at 0, its default. InternalWriteTo and CalculateSize skip it
                /// while it is 0.
                /// </summary>
                private global::blueControlAPI.WhComm.Events.ZkzEvents.Types.EventInformation.Types.Status status_ = 0;

                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
                public global::blueControlAPI.WhComm.Events.ZkzEvents.Types.EventInformation.Types.Status Status
                {
                    get { return status_; }
                    set
                    {
                        status_ = value;
                    }
                }

                /// <summary>Field number for the "info_new_pin_code_data" field.</summary>
                public const int InfoNewPinCodeDataFieldNumber = 5;

                /// <summary>
                /// The getter returns null unless dataCase_ says this member is set. Assigning null
                /// clears the one-of to None, and assigning an instance sets the case to
                /// InfoNewPinCodeData.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
                public global::blueControlAPI.WhComm.Events.ZkzEvents.Types.EventInformation.Types.InfoNewPinCodeData InfoNewPinCodeData
                {
                    // The cast only runs when dataCase_ is InfoNewPinCodeData. The setter stores
                    // data_ together with that case, so in that branch data_ holds an
                    // InfoNewPinCodeData or null.
                    get { return dataCase_ == DataOneofCase.InfoNewPinCodeData ? (global::blueControlAPI.WhComm.Events.ZkzEvents.Types.EventInformation.Types.InfoNewPinCodeData)data_ : null; }
                    set
                    {
                        data_ = value;
                        dataCase_ = value == null ? DataOneofCase.None : DataOneofCase.InfoNewPinCodeData;
                    }
                }

                /// <summary>
                /// Storage for whichever one-of member is active, typed as object. dataCase_
                /// records which member that is.
                /// </summary>
                private object data_;

                /// <summary>Enum of possible cases for the "data" oneof.</summary>
                public enum DataOneofCase
                {
                    None = 0,
                    /// <summary>
                    /// The value 5 equals the field number of info_new_pin_code_data, so the
                    /// numeric case also identifies the wire field.
                    /// </summary>
                    InfoNewPinCodeData = 5,
                }
                private DataOneofCase dataCase_ = DataOneofCase.None;

                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
                public DataOneofCase DataCase
                {
                    get { return dataCase_; }
                }

                /// <summary>
                /// Resets the case and the storage together. After this the getter returns null and
                /// nothing from the one-of is written or counted.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
                public void ClearData()
                {
                    dataCase_ = DataOneofCase.None;
                    data_ = null;
                }

                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
                public override bool Equals(object other)
                {
                    // The as-cast turns any object that is not an EventInformation into null, and
                    // the typed overload then returns false.
                    return Equals(other as EventInformation);
                }

                /// <summary>
                /// Returns false on null and true on the same reference. Otherwise it compares
                /// every field in turn. object.Equals tolerates a null submessage on either side
                /// and otherwise calls the submessage's own Equals. Unknown fields take part in the
                /// comparison too.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
                public bool Equals(EventInformation other)
                {
                    if (ReferenceEquals(other, null))
                    {
                        return false;
                    }
                    if (ReferenceEquals(other, this))
                    {
                        return true;
                    }
                    if (DoorNumber != other.DoorNumber) return false;
                    if (SizeUid != other.SizeUid) return false;
                    if (AccessMediumUid != other.AccessMediumUid) return false;
                    if (Status != other.Status) return false;
                    if (!object.Equals(InfoNewPinCodeData, other.InfoNewPinCodeData)) return false;
                    if (DataCase != other.DataCase) return false;
                    return Equals(_unknownFields, other._unknownFields);
                }

                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
                public override int GetHashCode()
                {
                    // Starts from 1 and XORs in the hash of each non-default field, so messages
                    // that are equal by Equals hash the same. For example, DoorNumber = 2 alone
                    // gives 1 ^ 2 = 3, and XOR with (int)None = 0 leaves 3.
                    int hash = 1;
                    if (DoorNumber != 0) hash ^= DoorNumber.GetHashCode();
                    if (SizeUid != 0) hash ^= SizeUid.GetHashCode();
                    if (AccessMediumUid != 0) hash ^= AccessMediumUid.GetHashCode();
                    if (Status != 0) hash ^= Status.GetHashCode();
                    if (dataCase_ == DataOneofCase.InfoNewPinCodeData) hash ^= InfoNewPinCodeData.GetHashCode();
                    // The one-of case is always mixed in. When the submessage is set this XORs 5,
                    // the numeric value of the InfoNewPinCodeData case.
                    hash ^= (int)dataCase_;
                    if (_unknownFields != null)
                    {
                        hash ^= _unknownFields.GetHashCode();
                    }
                    return hash;
                }

                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
                public override string ToString()
                {
                    // Renders the message as diagnostic JSON. The DebuggerDisplay attribute on the
                    // class shows this string in the debugger.
                    return pb::JsonFormatter.ToDiagnosticString(this);
                }

                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
                public void WriteTo(pb::CodedOutputStream output)
                {
                    // WriteRawMessage hands the output over to InternalWriteTo below.
                    output.WriteRawMessage(this);
                }

                /// <summary>
                /// Writes the fields in ascending number order, 1 through 5, then any unknown
                /// fields. Each field is written only when it is non-default or when the one-of
                /// holds it.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
                void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
                {
                    if (DoorNumber != 0)
                    {
                        output.WriteRawTag(8);
                        output.WriteUInt32(DoorNumber);
                    }
                    if (SizeUid != 0)
                    {
                        output.WriteRawTag(16);
                        output.WriteUInt32(SizeUid);
                    }
                    if (AccessMediumUid != 0)
                    {
                        output.WriteRawTag(24);
                        output.WriteUInt32(AccessMediumUid);
                    }
                    if (Status != 0)
                    {
                        // Tag 32 is (4 << 3) | 0, field 4 as a varint.
                        output.WriteRawTag(32);
                        // The enum is written as its integer value.
                        output.WriteEnum((int)Status);
                    }
                    if (dataCase_ == DataOneofCase.InfoNewPinCodeData)
                    {
                        // Tag 42 is (5 << 3) | 2, field 5 with wire type 2, length-delimited.
                        // WriteMessage writes the submessage's byte length and then its bytes.
                        output.WriteRawTag(42);
                        output.WriteMessage(InfoNewPinCodeData);
                    }
                    if (_unknownFields != null)
                    {
                        _unknownFields.WriteTo(ref output);
                    }
                }

                /// <summary>
                /// Mirrors the conditions in InternalWriteTo so the total matches the written bytes
                /// exactly. Every known field here uses a one-byte tag because the field numbers
                /// are all below 16.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
                public int CalculateSize()
                {
                    int size = 0;
                    if (DoorNumber != 0)
                    {
                        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(DoorNumber);
                    }
                    if (SizeUid != 0)
                    {
                        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(SizeUid);
                    }
                    if (AccessMediumUid != 0)
                    {
                        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(AccessMediumUid);
                    }
                    if (Status != 0)
                    {
                        // One tag byte plus the varint size of the enum's integer value. A status
                        // of 1 takes 1 + 1 = 2 bytes.
                        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int)Status);
                    }
                    if (dataCase_ == DataOneofCase.InfoNewPinCodeData)
                    {
                        // One byte for tag 42, plus the length-prefixed size of the submessage.
                        // ComputeMessageSize counts both the length varint and the submessage's
                        // own bytes.
                        size += 1 + pb::CodedOutputStream.ComputeMessageSize(InfoNewPinCodeData);
                    }
                    if (_unknownFields != null)
                    {
                        // Unknown fields add their own encoded size, because InternalWriteTo
                        // writes them back after the known fields.
                        size += _unknownFields.CalculateSize();
                    }
                    return size;
                }
            }
        }
        #endregion
    }
}
#endregion Designer generated code
