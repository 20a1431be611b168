/*
 * Gives SyncBxpResponse value equality, hashing, diagnostic text, binary writing and size
 * calculation. SyncBxpResponse is a protobuf message whose content is one oneof named result, with
 * thirty alternatives (Error among them). Hashing, writing and sizing all branch on resultCase_,
 * so only the active alternative is touched, while Equals compares every accessor and then
 * ResultCase. CalculateSize and InternalWriteTo must stay in step, because the byte count reported
 * for each case has to match the tag and length-prefixed payload actually written. Unknown fields
 * held in _unknownFields take part in all four operations, so data under field numbers this type
 * does not declare is kept on a round trip.
 */
#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using pb = global::Google.Protobuf;

namespace blueControlAPI.WhComm.Bxp {
  public sealed partial class SyncBxpResponse : IOneOfResult, pb::IMessage<SyncBxpResponse>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Value equality for two instances of this message. It compares all thirty oneof accessors
    /// with object.Equals, then the active case, then the preserved unknown fields, and stops at
    /// the first difference.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(SyncBxpResponse other) {
      // A null argument is never equal. Returning here keeps the accessor reads below from being
      // made on a null reference.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // Same instance is trivially equal, which skips the thirty accessor comparisons and the
      // unknown-field comparison.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals is static, so null on both sides counts as equal, and null on one side only
      // counts as unequal. Each line therefore works whether or not that accessor has a value on
      // either instance.
      if (!object.Equals(Error, other.Error)) return false;
      if (!object.Equals(UpdateTimeConfigResult, other.UpdateTimeConfigResult)) return false;
      if (!object.Equals(IdentifyResponse, other.IdentifyResponse)) return false;
      if (!object.Equals(ReadComponentTransResult, other.ReadComponentTransResult)) return false;
      if (!object.Equals(DecryptComponentTransResult, other.DecryptComponentTransResult)) return false;
      if (!object.Equals(MarkCmdAndCpmTransAsPickedUpResult, other.MarkCmdAndCpmTransAsPickedUpResult)) return false;
      if (!object.Equals(ReadNotPickedUpDoorEventsResult, other.ReadNotPickedUpDoorEventsResult)) return false;
      if (!object.Equals(DecryptDoorEventsResult, other.DecryptDoorEventsResult)) return false;
      if (!object.Equals(MarkDoorEventsAsPickedUpResult, other.MarkDoorEventsAsPickedUpResult)) return false;
      if (!object.Equals(ReadNotPickedUpFrontendEventsResult, other.ReadNotPickedUpFrontendEventsResult)) return false;
      if (!object.Equals(MarkFrontendEventsAsPickedUpResult, other.MarkFrontendEventsAsPickedUpResult)) return false;
      if (!object.Equals(ReadComponentUpdateTransactionsResponse, other.ReadComponentUpdateTransactionsResponse)) return false;
      if (!object.Equals(DecryptComponentUpdateTransactionsResponse, other.DecryptComponentUpdateTransactionsResponse)) return false;
      if (!object.Equals(MarkComponentUpdateTransactionsAsPickedUpResponse, other.MarkComponentUpdateTransactionsAsPickedUpResponse)) return false;
      if (!object.Equals(UpdateComponentBatteryParametersResponse, other.UpdateComponentBatteryParametersResponse)) return false;
      if (!object.Equals(WriteTransactionsResponse, other.WriteTransactionsResponse)) return false;
      if (!object.Equals(ReadComponentUpdateFileNamesResponse, other.ReadComponentUpdateFileNamesResponse)) return false;
      if (!object.Equals(UploadComponentUpdateFileResponse, other.UploadComponentUpdateFileResponse)) return false;
      if (!object.Equals(DeleteComponentUpdateFileResponse, other.DeleteComponentUpdateFileResponse)) return false;
      if (!object.Equals(WriteComponentUpdateTransactionsResponse, other.WriteComponentUpdateTransactionsResponse)) return false;
      if (!object.Equals(ValidateBxpConfigurationResponse, other.ValidateBxpConfigurationResponse)) return false;
      if (!object.Equals(CorrectBxpConfigurationResponse, other.CorrectBxpConfigurationResponse)) return false;
      if (!object.Equals(UpdateSystemConfigResponse, other.UpdateSystemConfigResponse)) return false;
      if (!object.Equals(UpdateNetworkConfigResponse, other.UpdateNetworkConfigResponse)) return false;
      if (!object.Equals(ReadNetworkConfigResponse, other.ReadNetworkConfigResponse)) return false;
      if (!object.Equals(CheckChangeSystemStatusResponse, other.CheckChangeSystemStatusResponse)) return false;
      if (!object.Equals(ChangeSystemResponse, other.ChangeSystemResponse)) return false;
      if (!object.Equals(InitializeAfterChangeSystemResponse, other.InitializeAfterChangeSystemResponse)) return false;
      if (!object.Equals(UpdateBxpLinuxResponse, other.UpdateBxpLinuxResponse)) return false;
      if (!object.Equals(UpdateBxpFrontendResponse, other.UpdateBxpFrontendResponse)) return false;
      // Two instances can pass every accessor comparison above and still differ in which
      // alternative is active. This check rejects that pair.
      if (ResultCase != other.ResultCase) return false;
      // object.Equals returns true when both unknown-field sets are null, so two messages that
      // never saw unrecognized fields compare equal here.
      return object.Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Builds a hash consistent with Equals. It XORs in only the payload of the active case, then
    /// the case number itself, then any unknown fields. Two instances that Equals accepts have the
    /// same case, an equal payload and equal unknown fields, so they hash alike.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // The seed of 1 is what is returned, XORed only with the case number, when no branch below
      // matches and there are no unknown fields.
      int hash = 1;
      // Only the branch matching resultCase_ can run, so at most one payload hash is mixed in.
      // Inactive alternatives never affect the result.
      if (resultCase_ == ResultOneofCase.Error) {
        hash ^= Error.GetHashCode();
      }
      if (resultCase_ == ResultOneofCase.UpdateTimeConfigResult) {
        hash ^= UpdateTimeConfigResult.GetHashCode();
      }
      if (resultCase_ == ResultOneofCase.IdentifyResponse) {
        hash ^= IdentifyResponse.GetHashCode();
      }
      if (resultCase_ == ResultOneofCase.ReadComponentTransResult) {
        hash ^= ReadComponentTransResult.GetHashCode();
      }
      if (resultCase_ == ResultOneofCase.DecryptComponentTransResult) {
        hash ^= DecryptComponentTransResult.GetHashCode();
      }
      if (resultCase_ == ResultOneofCase.MarkCmdAndCpmTransAsPickedUpResult) {
        hash ^= MarkCmdAndCpmTransAsPickedUpResult.GetHashCode();
      }
      if (resultCase_ == ResultOneofCase.ReadNotPickedUpDoorEventsResult) {
        hash ^= ReadNotPickedUpDoorEventsResult.GetHashCode();
      }
      if (resultCase_ == ResultOneofCase.DecryptDoorEventsResult) {
        hash ^= DecryptDoorEventsResult.GetHashCode();
      }
      if (resultCase_ == ResultOneofCase.MarkDoorEventsAsPickedUpResult) {
        hash ^= MarkDoorEventsAsPickedUpResult.GetHashCode();
      }
      if (resultCase_ == ResultOneofCase.ReadNotPickedUpFrontendEventsResult) {
        hash ^= ReadNotPickedUpFrontendEventsResult.GetHashCode();
      }
      if (resultCase_ == ResultOneofCase.MarkFrontendEventsAsPickedUpResult) {
        hash ^= MarkFrontendEventsAsPickedUpResult.GetHashCode();
      }
      if (resultCase_ == ResultOneofCase.ReadComponentUpdateTransactionsResponse) {
        hash ^= ReadComponentUpdateTransactionsResponse.GetHashCode();
      }
      if (resultCase_ == ResultOneofCase.DecryptComponentUpdateTransactionsResponse) {
        hash ^= DecryptComponentUpdateTransactionsResponse.GetHashCode();
      }
      if (resultCase_ == ResultOneofCase.MarkComponentUpdateTransactionsAsPickedUpResponse) {
        hash ^= MarkComponentUpdateTransactionsAsPickedUpResponse.GetHashCode();
      }
      if (resultCase_ == ResultOneofCase.UpdateComponentBatteryParametersResponse) {
        hash ^= UpdateComponentBatteryParametersResponse.GetHashCode();
      }
      if (resultCase_ == ResultOneofCase.WriteTransactionsResponse) {
        hash ^= WriteTransactionsResponse.GetHashCode();
      }
      if (resultCase_ == ResultOneofCase.ReadComponentUpdateFileNamesResponse) {
        hash ^= ReadComponentUpdateFileNamesResponse.GetHashCode();
      }
      if (resultCase_ == ResultOneofCase.UploadComponentUpdateFileResponse) {
        hash ^= UploadComponentUpdateFileResponse.GetHashCode();
      }
      if (resultCase_ == ResultOneofCase.DeleteComponentUpdateFileResponse) {
        hash ^= DeleteComponentUpdateFileResponse.GetHashCode();
      }
      if (resultCase_ == ResultOneofCase.WriteComponentUpdateTransactionsResponse) {
        hash ^= WriteComponentUpdateTransactionsResponse.GetHashCode();
      }
      if (resultCase_ == ResultOneofCase.ValidateBxpConfigurationResponse) {
        hash ^= ValidateBxpConfigurationResponse.GetHashCode();
      }
      if (resultCase_ == ResultOneofCase.CorrectBxpConfigurationResponse) {
        hash ^= CorrectBxpConfigurationResponse.GetHashCode();
      }
      if (resultCase_ == ResultOneofCase.UpdateSystemConfigResponse) {
        hash ^= UpdateSystemConfigResponse.GetHashCode();
      }
      if (resultCase_ == ResultOneofCase.UpdateNetworkConfigResponse) {
        hash ^= UpdateNetworkConfigResponse.GetHashCode();
      }
      if (resultCase_ == ResultOneofCase.ReadNetworkConfigResponse) {
        hash ^= ReadNetworkConfigResponse.GetHashCode();
      }
      if (resultCase_ == ResultOneofCase.CheckChangeSystemStatusResponse) {
        hash ^= CheckChangeSystemStatusResponse.GetHashCode();
      }
      if (resultCase_ == ResultOneofCase.ChangeSystemResponse) {
        hash ^= ChangeSystemResponse.GetHashCode();
      }
      if (resultCase_ == ResultOneofCase.InitializeAfterChangeSystemResponse) {
        hash ^= InitializeAfterChangeSystemResponse.GetHashCode();
      }
      if (resultCase_ == ResultOneofCase.UpdateBxpLinuxResponse) {
        hash ^= UpdateBxpLinuxResponse.GetHashCode();
      }
      if (resultCase_ == ResultOneofCase.UpdateBxpFrontendResponse) {
        hash ^= UpdateBxpFrontendResponse.GetHashCode();
      }
      // Mixing in the case number separates equal payload hashes that sit under different
      // alternatives. For example, identical hashes h under two different cases give h ^ 1 ^ caseA
      // versus h ^ 1 ^ caseB.
      hash ^= (int) resultCase_;
      // Unknown fields are hashed only when present, matching Equals, which treats two null sets
      // as equal.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Returns the JSON text from the library's diagnostic formatter. It is meant for logs and
    /// debugging, not as a serialization format to parse back.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Public entry for binary output. It hands the whole message to the stream, which writes the
    /// fields through the IBufferMessage.InternalWriteTo method below.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes the fields without an outer length prefix. A caller that embeds this message
      // elsewhere relies on WriteMessage or CalculateSize for the prefix.
      output.WriteRawMessage(this);
    }
    /// <summary>
    /// Emits the active oneof alternative as one length-delimited field, then any unknown fields.
    /// At most one branch below runs, because each branch tests resultCase_ for a different value.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag is the field number shifted left three bits, ORed with wire type 2
      // (length-delimited). For example, field 1 gives (1 << 3) | 2 = 10.
      if (resultCase_ == ResultOneofCase.Error) {
        output.WriteRawTag(10);
        output.WriteMessage(Error);
      }
      // Tag 26 is (3 << 3) | 2, so this alternative sits at field 3. Field 2 is never written by
      // this method.
      if (resultCase_ == ResultOneofCase.UpdateTimeConfigResult) {
        output.WriteRawTag(26);
        output.WriteMessage(UpdateTimeConfigResult);
      }
      if (resultCase_ == ResultOneofCase.IdentifyResponse) {
        output.WriteRawTag(34);
        output.WriteMessage(IdentifyResponse);
      }
      if (resultCase_ == ResultOneofCase.ReadComponentTransResult) {
        // Tags up to 122 each fit in one varint byte. The field numbers here run upward by one per
        // branch: 42 is field 5, 50 is field 6, and so on.
        output.WriteRawTag(42);
        output.WriteMessage(ReadComponentTransResult);
      }
      if (resultCase_ == ResultOneofCase.DecryptComponentTransResult) {
        output.WriteRawTag(50);
        output.WriteMessage(DecryptComponentTransResult);
      }
      if (resultCase_ == ResultOneofCase.MarkCmdAndCpmTransAsPickedUpResult) {
        output.WriteRawTag(58);
        output.WriteMessage(MarkCmdAndCpmTransAsPickedUpResult);
      }
      if (resultCase_ == ResultOneofCase.ReadNotPickedUpDoorEventsResult) {
        output.WriteRawTag(66);
        output.WriteMessage(ReadNotPickedUpDoorEventsResult);
      }
      if (resultCase_ == ResultOneofCase.DecryptDoorEventsResult) {
        output.WriteRawTag(74);
        output.WriteMessage(DecryptDoorEventsResult);
      }
      if (resultCase_ == ResultOneofCase.MarkDoorEventsAsPickedUpResult) {
        output.WriteRawTag(82);
        output.WriteMessage(MarkDoorEventsAsPickedUpResult);
      }
      if (resultCase_ == ResultOneofCase.ReadNotPickedUpFrontendEventsResult) {
        output.WriteRawTag(90);
        output.WriteMessage(ReadNotPickedUpFrontendEventsResult);
      }
      if (resultCase_ == ResultOneofCase.MarkFrontendEventsAsPickedUpResult) {
        output.WriteRawTag(98);
        output.WriteMessage(MarkFrontendEventsAsPickedUpResult);
      }
      if (resultCase_ == ResultOneofCase.ReadComponentUpdateTransactionsResponse) {
        output.WriteRawTag(106);
        output.WriteMessage(ReadComponentUpdateTransactionsResponse);
      }
      if (resultCase_ == ResultOneofCase.DecryptComponentUpdateTransactionsResponse) {
        output.WriteRawTag(114);
        output.WriteMessage(DecryptComponentUpdateTransactionsResponse);
      }
      if (resultCase_ == ResultOneofCase.MarkComponentUpdateTransactionsAsPickedUpResponse) {
        // Tag 122 is (15 << 3) | 2, field 15. This is the last field number whose tag stays below
        // 128 and so fits in a single byte.
        output.WriteRawTag(122);
        output.WriteMessage(MarkComponentUpdateTransactionsAsPickedUpResponse);
      }
      if (resultCase_ == ResultOneofCase.UpdateComponentBatteryParametersResponse) {
        // Field 16 gives tag (16 << 3) | 2 = 130, which needs two varint bytes. The low seven bits
        // are 2, so with the continuation bit set the first byte is 130, and the remaining 130 >>
        // 7 = 1 is the second byte.
        output.WriteRawTag(130, 1);
        output.WriteMessage(UpdateComponentBatteryParametersResponse);
      }
      if (resultCase_ == ResultOneofCase.WriteTransactionsResponse) {
        output.WriteRawTag(138, 1);
        output.WriteMessage(WriteTransactionsResponse);
      }
      if (resultCase_ == ResultOneofCase.ReadComponentUpdateFileNamesResponse) {
        output.WriteRawTag(146, 1);
        output.WriteMessage(ReadComponentUpdateFileNamesResponse);
      }
      if (resultCase_ == ResultOneofCase.UploadComponentUpdateFileResponse) {
        output.WriteRawTag(154, 1);
        output.WriteMessage(UploadComponentUpdateFileResponse);
      }
      if (resultCase_ == ResultOneofCase.DeleteComponentUpdateFileResponse) {
        output.WriteRawTag(162, 1);
        output.WriteMessage(DeleteComponentUpdateFileResponse);
      }
      if (resultCase_ == ResultOneofCase.WriteComponentUpdateTransactionsResponse) {
        output.WriteRawTag(170, 1);
        output.WriteMessage(WriteComponentUpdateTransactionsResponse);
      }
      if (resultCase_ == ResultOneofCase.ValidateBxpConfigurationResponse) {
        // The pair 178, 1 decodes as (178 - 128) + 1 * 128 = 178, and 178 >> 3 gives field 22.
        // Each later pair in this method steps the first byte by 8, one field number at a time.
        output.WriteRawTag(178, 1);
        output.WriteMessage(ValidateBxpConfigurationResponse);
      }
      if (resultCase_ == ResultOneofCase.CorrectBxpConfigurationResponse) {
        output.WriteRawTag(186, 1);
        output.WriteMessage(CorrectBxpConfigurationResponse);
      }
      if (resultCase_ == ResultOneofCase.UpdateSystemConfigResponse) {
        output.WriteRawTag(194, 1);
        output.WriteMessage(UpdateSystemConfigResponse);
      }
      if (resultCase_ == ResultOneofCase.UpdateNetworkConfigResponse) {
        output.WriteRawTag(202, 1);
        output.WriteMessage(UpdateNetworkConfigResponse);
      }
      if (resultCase_ == ResultOneofCase.ReadNetworkConfigResponse) {
        output.WriteRawTag(210, 1);
        output.WriteMessage(ReadNetworkConfigResponse);
      }
      if (resultCase_ == ResultOneofCase.CheckChangeSystemStatusResponse) {
        output.WriteRawTag(218, 1);
        output.WriteMessage(CheckChangeSystemStatusResponse);
      }
      if (resultCase_ == ResultOneofCase.ChangeSystemResponse) {
        output.WriteRawTag(226, 1);
        output.WriteMessage(ChangeSystemResponse);
      }
      if (resultCase_ == ResultOneofCase.InitializeAfterChangeSystemResponse) {
        output.WriteRawTag(234, 1);
        output.WriteMessage(InitializeAfterChangeSystemResponse);
      }
      if (resultCase_ == ResultOneofCase.UpdateBxpLinuxResponse) {
        output.WriteRawTag(242, 1);
        output.WriteMessage(UpdateBxpLinuxResponse);
      }
      if (resultCase_ == ResultOneofCase.UpdateBxpFrontendResponse) {
        // The pair 250, 1 decodes to tag 250, which is field 31. That is the highest field number
        // this method writes.
        output.WriteRawTag(250, 1);
        output.WriteMessage(UpdateBxpFrontendResponse);
      }
      // Unknown fields are written after the known alternative, so bytes read under unrecognized
      // numbers are emitted again when the message is re-serialized.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Returns the exact byte count that InternalWriteTo produces. Each active case adds its tag
    /// length plus the nested message size, including that message's length prefix as computed by
    /// ComputeMessageSize.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Starts at zero, so a message with no active case and no unknown fields reports size 0 and
      // writes no bytes.
      int size = 0;
      // The leading 1 is the one-byte tag that InternalWriteTo writes for fields 1 through 15. If
      // a field number here changes, this constant and the raw tag above must change together.
      if (resultCase_ == ResultOneofCase.Error) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Error);
      }
      if (resultCase_ == ResultOneofCase.UpdateTimeConfigResult) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(UpdateTimeConfigResult);
      }
      if (resultCase_ == ResultOneofCase.IdentifyResponse) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(IdentifyResponse);
      }
      if (resultCase_ == ResultOneofCase.ReadComponentTransResult) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ReadComponentTransResult);
      }
      if (resultCase_ == ResultOneofCase.DecryptComponentTransResult) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DecryptComponentTransResult);
      }
      if (resultCase_ == ResultOneofCase.MarkCmdAndCpmTransAsPickedUpResult) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(MarkCmdAndCpmTransAsPickedUpResult);
      }
      if (resultCase_ == ResultOneofCase.ReadNotPickedUpDoorEventsResult) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ReadNotPickedUpDoorEventsResult);
      }
      if (resultCase_ == ResultOneofCase.DecryptDoorEventsResult) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DecryptDoorEventsResult);
      }
      if (resultCase_ == ResultOneofCase.MarkDoorEventsAsPickedUpResult) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(MarkDoorEventsAsPickedUpResult);
      }
      if (resultCase_ == ResultOneofCase.ReadNotPickedUpFrontendEventsResult) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ReadNotPickedUpFrontendEventsResult);
      }
      if (resultCase_ == ResultOneofCase.MarkFrontendEventsAsPickedUpResult) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(MarkFrontendEventsAsPickedUpResult);
      }
      if (resultCase_ == ResultOneofCase.ReadComponentUpdateTransactionsResponse) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ReadComponentUpdateTransactionsResponse);
      }
      if (resultCase_ == ResultOneofCase.DecryptComponentUpdateTransactionsResponse) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DecryptComponentUpdateTransactionsResponse);
      }
      if (resultCase_ == ResultOneofCase.MarkComponentUpdateTransactionsAsPickedUpResponse) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(MarkComponentUpdateTransactionsAsPickedUpResponse);
      }
      if (resultCase_ == ResultOneofCase.UpdateComponentBatteryParametersResponse) {
        // From field 16 on, the tag takes two bytes (for example 130, 1), so the constant becomes
        // 2. A payload of 5 bytes here adds 2 + 1 + 5 = 8, counting one byte for its length
        // prefix.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(UpdateComponentBatteryParametersResponse);
      }
      if (resultCase_ == ResultOneofCase.WriteTransactionsResponse) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(WriteTransactionsResponse);
      }
      if (resultCase_ == ResultOneofCase.ReadComponentUpdateFileNamesResponse) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ReadComponentUpdateFileNamesResponse);
      }
      if (resultCase_ == ResultOneofCase.UploadComponentUpdateFileResponse) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(UploadComponentUpdateFileResponse);
      }
      if (resultCase_ == ResultOneofCase.DeleteComponentUpdateFileResponse) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(DeleteComponentUpdateFileResponse);
      }
      if (resultCase_ == ResultOneofCase.WriteComponentUpdateTransactionsResponse) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(WriteComponentUpdateTransactionsResponse);
      }
      if (resultCase_ == ResultOneofCase.ValidateBxpConfigurationResponse) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ValidateBxpConfigurationResponse);
      }
      if (resultCase_ == ResultOneofCase.CorrectBxpConfigurationResponse) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(CorrectBxpConfigurationResponse);
      }
      if (resultCase_ == ResultOneofCase.UpdateSystemConfigResponse) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(UpdateSystemConfigResponse);
      }
      if (resultCase_ == ResultOneofCase.UpdateNetworkConfigResponse) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(UpdateNetworkConfigResponse);
      }
      if (resultCase_ == ResultOneofCase.ReadNetworkConfigResponse) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ReadNetworkConfigResponse);
      }
      if (resultCase_ == ResultOneofCase.CheckChangeSystemStatusResponse) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(CheckChangeSystemStatusResponse);
      }
      if (resultCase_ == ResultOneofCase.ChangeSystemResponse) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ChangeSystemResponse);
      }
      if (resultCase_ == ResultOneofCase.InitializeAfterChangeSystemResponse) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(InitializeAfterChangeSystemResponse);
      }
      if (resultCase_ == ResultOneofCase.UpdateBxpLinuxResponse) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(UpdateBxpLinuxResponse);
      }
      if (resultCase_ == ResultOneofCase.UpdateBxpFrontendResponse) {
        // The last alternative, field 31, also uses the two-byte tag 250, 1, which matches its
        // write branch above.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(UpdateBxpFrontendResponse);
      }
      // Unknown fields add their own encoded size, mirroring the final step of InternalWriteTo.
      // This keeps the two methods in agreement when unrecognized data is present.
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      // The result is at most one alternative's size plus the unknown fields, since only one
      // resultCase_ branch can match.
      return size;
    }
  }
}

#endregion
