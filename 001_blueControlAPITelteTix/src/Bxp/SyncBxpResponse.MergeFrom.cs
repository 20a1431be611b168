/*
 * Merges and parses a protobuf response whose payload is one choice among many result alternatives
 * (a oneof). It also defines a nested message type that carries a single details sub-message. Data
 * comes in by two paths. MergeFrom with another instance switches on the alternative that instance
 * has selected and merges its sub-message into this one. The stream path hands the bytes to the
 * protobuf runtime, which calls InternalMergeFrom to walk the wire tags one at a time. Both paths
 * work on the same oneof state and the same _unknownFields set, so data for fields this type does
 * not recognize is kept across merges and parses.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace blueControlAPI.WhComm.Bxp {

  #region Messages
  /// <summary>
  /// Describes the response to the SyncBxpRequest.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class SyncBxpResponse : IOneOfResult, pb::IMessage<SyncBxpResponse>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One parser instance is shared by every caller. The factory lambda gives it a fresh, empty
    /// SyncBxpResponse for each message it parses, so parsing never builds on an earlier result.
    /// </summary>
    private static readonly pb::MessageParser<SyncBxpResponse> _parser = new pb::MessageParser<SyncBxpResponse>(() => new SyncBxpResponse());

    /// <summary>
    /// Merges another SyncBxpResponse into this one in memory. Only the single alternative that
    /// other has selected is considered. If other has no alternative selected, no case matches and
    /// only its unknown fields are merged in.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(SyncBxpResponse other) {
      // A null source is treated as an empty message, so merging null returns at once and leaves
      // this instance unchanged, including its unknown fields.
      if (other == null) {
        return;
      }
      // ResultCase says which alternative other holds. Each case below repeats the same two steps
      // for its own property. The enum value, not the sub-message type, chooses the target, which
      // matters because several alternatives share a type.
      switch (other.ResultCase) {
        case ResultOneofCase.Error:
          // If this message has no Error sub-message yet, an empty one is created and assigned
          // first. The following MergeFrom then always has a target and never runs on null.
          if (Error == null) {
            Error = new global::blueControlAPI.WhComm.Common.ErrorResponse();
          }
          // Merging field by field, rather than assigning other.Error directly, keeps any error
          // fields already set here that other leaves unset. Fields that other does set take
          // precedence, following the usual protobuf merge rules.
          Error.MergeFrom(other.Error);
          break;
        case ResultOneofCase.UpdateTimeConfigResult:
          if (UpdateTimeConfigResult == null) {
            UpdateTimeConfigResult = new global::blueControlAPI.WhComm.Bxp.UpdateTimeConfigResponse();
          }
          UpdateTimeConfigResult.MergeFrom(other.UpdateTimeConfigResult);
          break;
        case ResultOneofCase.IdentifyResponse:
          if (IdentifyResponse == null) {
            IdentifyResponse = new global::blueControlAPI.WhComm.Bxp.IdentifyResponse();
          }
          IdentifyResponse.MergeFrom(other.IdentifyResponse);
          break;
        case ResultOneofCase.ReadComponentTransResult:
          if (ReadComponentTransResult == null) {
            ReadComponentTransResult = new global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.ReadCmdAndCompTransCommandResult();
          }
          ReadComponentTransResult.MergeFrom(other.ReadComponentTransResult);
          break;
        case ResultOneofCase.DecryptComponentTransResult:
          if (DecryptComponentTransResult == null) {
            DecryptComponentTransResult = new global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.DecryptCmdAndCompTransCommandResult();
          }
          DecryptComponentTransResult.MergeFrom(other.DecryptComponentTransResult);
          break;
        case ResultOneofCase.MarkCmdAndCpmTransAsPickedUpResult:
          if (MarkCmdAndCpmTransAsPickedUpResult == null) {
            MarkCmdAndCpmTransAsPickedUpResult = new global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.MarkCmdAndCompTransAsPickedUpResult();
          }
          MarkCmdAndCpmTransAsPickedUpResult.MergeFrom(other.MarkCmdAndCpmTransAsPickedUpResult);
          break;
        case ResultOneofCase.ReadNotPickedUpDoorEventsResult:
          if (ReadNotPickedUpDoorEventsResult == null) {
            ReadNotPickedUpDoorEventsResult = new global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.ReadNotPickedUpDoorEventsResult();
          }
          ReadNotPickedUpDoorEventsResult.MergeFrom(other.ReadNotPickedUpDoorEventsResult);
          break;
        case ResultOneofCase.DecryptDoorEventsResult:
          if (DecryptDoorEventsResult == null) {
            DecryptDoorEventsResult = new global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.DecryptDoorEventsResult();
          }
          DecryptDoorEventsResult.MergeFrom(other.DecryptDoorEventsResult);
          break;
        case ResultOneofCase.MarkDoorEventsAsPickedUpResult:
          if (MarkDoorEventsAsPickedUpResult == null) {
            MarkDoorEventsAsPickedUpResult = new global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.MarkDoorEventsAsPickedUpResult();
          }
          MarkDoorEventsAsPickedUpResult.MergeFrom(other.MarkDoorEventsAsPickedUpResult);
          break;
        case ResultOneofCase.ReadNotPickedUpFrontendEventsResult:
          if (ReadNotPickedUpFrontendEventsResult == null) {
            ReadNotPickedUpFrontendEventsResult = new global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.ReadNotPickedUpFrontendEventsResult();
          }
          ReadNotPickedUpFrontendEventsResult.MergeFrom(other.ReadNotPickedUpFrontendEventsResult);
          break;
        case ResultOneofCase.MarkFrontendEventsAsPickedUpResult:
          if (MarkFrontendEventsAsPickedUpResult == null) {
            MarkFrontendEventsAsPickedUpResult = new global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.MarkFrontendEventsAsPickedUpResult();
          }
          MarkFrontendEventsAsPickedUpResult.MergeFrom(other.MarkFrontendEventsAsPickedUpResult);
          break;
        case ResultOneofCase.ReadComponentUpdateTransactionsResponse:
          if (ReadComponentUpdateTransactionsResponse == null) {
            ReadComponentUpdateTransactionsResponse = new global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.ReadComponentUpdateTransactionsResponse();
          }
          ReadComponentUpdateTransactionsResponse.MergeFrom(other.ReadComponentUpdateTransactionsResponse);
          break;
        case ResultOneofCase.DecryptComponentUpdateTransactionsResponse:
          if (DecryptComponentUpdateTransactionsResponse == null) {
            DecryptComponentUpdateTransactionsResponse = new global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.DecryptComponentUpdateTransactionsResponse();
          }
          DecryptComponentUpdateTransactionsResponse.MergeFrom(other.DecryptComponentUpdateTransactionsResponse);
          break;
        case ResultOneofCase.MarkComponentUpdateTransactionsAsPickedUpResponse:
          if (MarkComponentUpdateTransactionsAsPickedUpResponse == null) {
            MarkComponentUpdateTransactionsAsPickedUpResponse = new global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.MarkComponentUpdateTransactionsAsPickedUpResponse();
          }
          MarkComponentUpdateTransactionsAsPickedUpResponse.MergeFrom(other.MarkComponentUpdateTransactionsAsPickedUpResponse);
          break;
        // UpdateComponentBatteryParametersResponse and DeleteComponentUpdateFileResponse both use
        // the shared Ok message type. They stay apart only because each has its own enum case and
        // property, so the case alone decides where the merge lands.
        case ResultOneofCase.UpdateComponentBatteryParametersResponse:
          if (UpdateComponentBatteryParametersResponse == null) {
            UpdateComponentBatteryParametersResponse = new global::blueControlAPI.WhComm.Common.OkResponseOrError.Types.Ok();
          }
          UpdateComponentBatteryParametersResponse.MergeFrom(other.UpdateComponentBatteryParametersResponse);
          break;
        // ProgressResponse backs three alternatives here: write transactions, upload of a
        // component update file, and write of component update transactions. A reader of the
        // result must check ResultCase to know which operation a progress value belongs to.
        case ResultOneofCase.WriteTransactionsResponse:
          if (WriteTransactionsResponse == null) {
            WriteTransactionsResponse = new global::blueControlAPI.WhComm.Common.ProgressResponse();
          }
          WriteTransactionsResponse.MergeFrom(other.WriteTransactionsResponse);
          break;
        case ResultOneofCase.ReadComponentUpdateFileNamesResponse:
          if (ReadComponentUpdateFileNamesResponse == null) {
            ReadComponentUpdateFileNamesResponse = new global::blueControlAPI.WhComm.Bxp.ReadComponentUpdateFileNamesResponse();
          }
          ReadComponentUpdateFileNamesResponse.MergeFrom(other.ReadComponentUpdateFileNamesResponse);
          break;
        case ResultOneofCase.UploadComponentUpdateFileResponse:
          if (UploadComponentUpdateFileResponse == null) {
            UploadComponentUpdateFileResponse = new global::blueControlAPI.WhComm.Common.ProgressResponse();
          }
          UploadComponentUpdateFileResponse.MergeFrom(other.UploadComponentUpdateFileResponse);
          break;
        case ResultOneofCase.DeleteComponentUpdateFileResponse:
          if (DeleteComponentUpdateFileResponse == null) {
            DeleteComponentUpdateFileResponse = new global::blueControlAPI.WhComm.Common.OkResponseOrError.Types.Ok();
          }
          DeleteComponentUpdateFileResponse.MergeFrom(other.DeleteComponentUpdateFileResponse);
          break;
        case ResultOneofCase.WriteComponentUpdateTransactionsResponse:
          if (WriteComponentUpdateTransactionsResponse == null) {
            WriteComponentUpdateTransactionsResponse = new global::blueControlAPI.WhComm.Common.ProgressResponse();
          }
          WriteComponentUpdateTransactionsResponse.MergeFrom(other.WriteComponentUpdateTransactionsResponse);
          break;
        case ResultOneofCase.ValidateBxpConfigurationResponse:
          if (ValidateBxpConfigurationResponse == null) {
            ValidateBxpConfigurationResponse = new global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.ValidateBxpConfigurationResponse();
          }
          ValidateBxpConfigurationResponse.MergeFrom(other.ValidateBxpConfigurationResponse);
          break;
        case ResultOneofCase.CorrectBxpConfigurationResponse:
          if (CorrectBxpConfigurationResponse == null) {
            CorrectBxpConfigurationResponse = new global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.CorrectBxpConfigurationResponse();
          }
          CorrectBxpConfigurationResponse.MergeFrom(other.CorrectBxpConfigurationResponse);
          break;
        case ResultOneofCase.UpdateSystemConfigResponse:
          if (UpdateSystemConfigResponse == null) {
            UpdateSystemConfigResponse = new global::blueControlAPI.WhComm.Bxp.UpdateSystemConfigResponse();
          }
          UpdateSystemConfigResponse.MergeFrom(other.UpdateSystemConfigResponse);
          break;
        case ResultOneofCase.UpdateNetworkConfigResponse:
          if (UpdateNetworkConfigResponse == null) {
            UpdateNetworkConfigResponse = new global::blueControlAPI.WhComm.Bxp.UpdateNetworkConfigResponse();
          }
          UpdateNetworkConfigResponse.MergeFrom(other.UpdateNetworkConfigResponse);
          break;
        case ResultOneofCase.ReadNetworkConfigResponse:
          if (ReadNetworkConfigResponse == null) {
            ReadNetworkConfigResponse = new global::blueControlAPI.WhComm.Bxp.ReadNetworkConfigResponse();
          }
          ReadNetworkConfigResponse.MergeFrom(other.ReadNetworkConfigResponse);
          break;
        case ResultOneofCase.CheckChangeSystemStatusResponse:
          if (CheckChangeSystemStatusResponse == null) {
            CheckChangeSystemStatusResponse = new global::blueControlAPI.WhComm.Bxp.CheckChangeSystemStatusResponse();
          }
          CheckChangeSystemStatusResponse.MergeFrom(other.CheckChangeSystemStatusResponse);
          break;
        case ResultOneofCase.ChangeSystemResponse:
          if (ChangeSystemResponse == null) {
            ChangeSystemResponse = new global::blueControlAPI.WhComm.Bxp.ChangeSystemResponse();
          }
          ChangeSystemResponse.MergeFrom(other.ChangeSystemResponse);
          break;
        case ResultOneofCase.InitializeAfterChangeSystemResponse:
          if (InitializeAfterChangeSystemResponse == null) {
            InitializeAfterChangeSystemResponse = new global::blueControlAPI.WhComm.Bxp.InitializeAfterChangeSystemResponse();
          }
          InitializeAfterChangeSystemResponse.MergeFrom(other.InitializeAfterChangeSystemResponse);
          break;
        // The Linux and frontend update alternatives both carry FirmwareUpdateProgress. As with
        // ProgressResponse, the selected case is the only thing that tells the two apart.
        case ResultOneofCase.UpdateBxpLinuxResponse:
          if (UpdateBxpLinuxResponse == null) {
            UpdateBxpLinuxResponse = new global::blueControlAPI.WhComm.Common.FirmwareUpdateProgress();
          }
          UpdateBxpLinuxResponse.MergeFrom(other.UpdateBxpLinuxResponse);
          break;
        case ResultOneofCase.UpdateBxpFrontendResponse:
          if (UpdateBxpFrontendResponse == null) {
            UpdateBxpFrontendResponse = new global::blueControlAPI.WhComm.Common.FirmwareUpdateProgress();
          }
          UpdateBxpFrontendResponse.MergeFrom(other.UpdateBxpFrontendResponse);
          break;
      }

      // Unknown fields from other are merged in after the oneof. This step runs even when other
      // selected no alternative, so fields this type does not recognize still survive the merge.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Parses from a CodedInputStream by handing this message to ReadRawMessage. The protobuf
    /// runtime then drives the buffer-based InternalMergeFrom below, so both byte entry points
    /// share one decoding loop. Decoded data is merged into whatever this instance already holds
    /// rather than replacing it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    /// <summary>
    /// Reads encoded fields until the input ends and merges each one into this message. Each tag is
    /// (field number &lt;&lt; 3) | wire type, and every case here uses wire type 2
    /// (length-delimited) because all the alternatives are sub-messages. For example, tag 10 is
    /// field 1 (1 &lt;&lt; 3 = 8, plus 2).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    #pragma warning disable CS0162 // Unreachable code
      // Holds the raw tag of the current field. It is declared before the loop so the while
      // condition can both assign it and test it.
      uint tag;
      // ReadTag returns 0 at the end of the input, or at the end of the current length-limited
      // sub-message, and that ends the loop. Field number 0 is not valid in protobuf, so 0 can
      // never be a real tag.
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 closes a group. Returning here, without consuming more input, hands control
      // back to whichever caller started reading the enclosing group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      // The switch matches on the whole tag, not just the field number. A listed field number that
      // arrives with another wire type therefore misses its case and falls to default. For
      // example, tag 8 is field 1 sent as a varint.
      switch(tag) {
          // Any tag without a case is stored in _unknownFields rather than dropped.
          // MergeFrom(SyncBxpResponse) carries that set over as well. Placing default first has no
          // effect on which case matches.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // Field 1 is the error alternative. A new sub-builder is made for each occurrence of the
          // field. The existing error is folded in only when the oneof already holds Error, so
          // repeated field 1 entries accumulate, while field 1 after a different alternative
          // starts from empty.
          case 10: {
            global::blueControlAPI.WhComm.Common.ErrorResponse subBuilder = new global::blueControlAPI.WhComm.Common.ErrorResponse();
            // The test uses the resultCase_ field, so the Error property is read only when the
            // error alternative is the one currently held.
            if (resultCase_ == ResultOneofCase.Error) {
              subBuilder.MergeFrom(Error);
            }
            // ReadMessage reads the length prefix, limits decoding to that many bytes, and parses
            // them into subBuilder on top of any content merged in just above. A malformed
            // sub-message makes it throw.
            input.ReadMessage(subBuilder);
            // The assignment comes only after the read. A read that throws therefore never reaches
            // this line, and the previously held alternative stays in place.
            Error = subBuilder;
            break;
          }
          // Tag 26 is field 3 (3 << 3 = 24, plus wire type 2). No case handles tag 18, so data
          // arriving as field 2 ends up in the unknown fields.
          case 26: {
            global::blueControlAPI.WhComm.Bxp.UpdateTimeConfigResponse subBuilder = new global::blueControlAPI.WhComm.Bxp.UpdateTimeConfigResponse();
            if (resultCase_ == ResultOneofCase.UpdateTimeConfigResult) {
              subBuilder.MergeFrom(UpdateTimeConfigResult);
            }
            input.ReadMessage(subBuilder);
            UpdateTimeConfigResult = subBuilder;
            break;
          }
          // From tag 34 (field 4), the cases step up by 8, one field number each, to tag 250
          // (field 31). Fields 4 through 31 are therefore all handled. With tags 10 and 26 this
          // makes thirty alternatives, the same thirty that MergeFrom(SyncBxpResponse) switches
          // on.
          case 34: {
            global::blueControlAPI.WhComm.Bxp.IdentifyResponse subBuilder = new global::blueControlAPI.WhComm.Bxp.IdentifyResponse();
            if (resultCase_ == ResultOneofCase.IdentifyResponse) {
              subBuilder.MergeFrom(IdentifyResponse);
            }
            input.ReadMessage(subBuilder);
            IdentifyResponse = subBuilder;
            break;
          }
          case 42: {
            global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.ReadCmdAndCompTransCommandResult subBuilder = new global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.ReadCmdAndCompTransCommandResult();
            if (resultCase_ == ResultOneofCase.ReadComponentTransResult) {
              subBuilder.MergeFrom(ReadComponentTransResult);
            }
            input.ReadMessage(subBuilder);
            ReadComponentTransResult = subBuilder;
            break;
          }
          case 50: {
            global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.DecryptCmdAndCompTransCommandResult subBuilder = new global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.DecryptCmdAndCompTransCommandResult();
            if (resultCase_ == ResultOneofCase.DecryptComponentTransResult) {
              subBuilder.MergeFrom(DecryptComponentTransResult);
            }
            input.ReadMessage(subBuilder);
            DecryptComponentTransResult = subBuilder;
            break;
          }
          case 58: {
            global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.MarkCmdAndCompTransAsPickedUpResult subBuilder = new global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.MarkCmdAndCompTransAsPickedUpResult();
            if (resultCase_ == ResultOneofCase.MarkCmdAndCpmTransAsPickedUpResult) {
              subBuilder.MergeFrom(MarkCmdAndCpmTransAsPickedUpResult);
            }
            input.ReadMessage(subBuilder);
            MarkCmdAndCpmTransAsPickedUpResult = subBuilder;
            break;
          }
          case 66: {
            global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.ReadNotPickedUpDoorEventsResult subBuilder = new global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.ReadNotPickedUpDoorEventsResult();
            if (resultCase_ == ResultOneofCase.ReadNotPickedUpDoorEventsResult) {
              subBuilder.MergeFrom(ReadNotPickedUpDoorEventsResult);
            }
            input.ReadMessage(subBuilder);
            ReadNotPickedUpDoorEventsResult = subBuilder;
            break;
          }
          case 74: {
            global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.DecryptDoorEventsResult subBuilder = new global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.DecryptDoorEventsResult();
            if (resultCase_ == ResultOneofCase.DecryptDoorEventsResult) {
              subBuilder.MergeFrom(DecryptDoorEventsResult);
            }
            input.ReadMessage(subBuilder);
            DecryptDoorEventsResult = subBuilder;
            break;
          }
          case 82: {
            global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.MarkDoorEventsAsPickedUpResult subBuilder = new global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.MarkDoorEventsAsPickedUpResult();
            if (resultCase_ == ResultOneofCase.MarkDoorEventsAsPickedUpResult) {
              subBuilder.MergeFrom(MarkDoorEventsAsPickedUpResult);
            }
            input.ReadMessage(subBuilder);
            MarkDoorEventsAsPickedUpResult = subBuilder;
            break;
          }
          case 90: {
            global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.ReadNotPickedUpFrontendEventsResult subBuilder = new global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.ReadNotPickedUpFrontendEventsResult();
            if (resultCase_ == ResultOneofCase.ReadNotPickedUpFrontendEventsResult) {
              subBuilder.MergeFrom(ReadNotPickedUpFrontendEventsResult);
            }
            input.ReadMessage(subBuilder);
            ReadNotPickedUpFrontendEventsResult = subBuilder;
            break;
          }
          case 98: {
            global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.MarkFrontendEventsAsPickedUpResult subBuilder = new global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.MarkFrontendEventsAsPickedUpResult();
            if (resultCase_ == ResultOneofCase.MarkFrontendEventsAsPickedUpResult) {
              subBuilder.MergeFrom(MarkFrontendEventsAsPickedUpResult);
            }
            input.ReadMessage(subBuilder);
            MarkFrontendEventsAsPickedUpResult = subBuilder;
            break;
          }
          case 106: {
            global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.ReadComponentUpdateTransactionsResponse subBuilder = new global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.ReadComponentUpdateTransactionsResponse();
            if (resultCase_ == ResultOneofCase.ReadComponentUpdateTransactionsResponse) {
              subBuilder.MergeFrom(ReadComponentUpdateTransactionsResponse);
            }
            input.ReadMessage(subBuilder);
            ReadComponentUpdateTransactionsResponse = subBuilder;
            break;
          }
          case 114: {
            global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.DecryptComponentUpdateTransactionsResponse subBuilder = new global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.DecryptComponentUpdateTransactionsResponse();
            if (resultCase_ == ResultOneofCase.DecryptComponentUpdateTransactionsResponse) {
              subBuilder.MergeFrom(DecryptComponentUpdateTransactionsResponse);
            }
            input.ReadMessage(subBuilder);
            DecryptComponentUpdateTransactionsResponse = subBuilder;
            break;
          }
          case 122: {
            global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.MarkComponentUpdateTransactionsAsPickedUpResponse subBuilder = new global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.MarkComponentUpdateTransactionsAsPickedUpResponse();
            if (resultCase_ == ResultOneofCase.MarkComponentUpdateTransactionsAsPickedUpResponse) {
              subBuilder.MergeFrom(MarkComponentUpdateTransactionsAsPickedUpResponse);
            }
            input.ReadMessage(subBuilder);
            MarkComponentUpdateTransactionsAsPickedUpResponse = subBuilder;
            break;
          }
          // Tag 130 is 16 << 3 | 2 (128 + 2), the first tag here at or above 128. On the wire it
          // takes two varint bytes, 0x82 0x01. ReadTag returns the decoded value, so the case
          // still compares against 130.
          case 130: {
            // This is the same Ok type that tag 162 decodes. Which property receives the result
            // depends only on the tag, and the alternative check on the next line is what keeps
            // the two apart when merging.
            global::blueControlAPI.WhComm.Common.OkResponseOrError.Types.Ok subBuilder = new global::blueControlAPI.WhComm.Common.OkResponseOrError.Types.Ok();
            if (resultCase_ == ResultOneofCase.UpdateComponentBatteryParametersResponse) {
              subBuilder.MergeFrom(UpdateComponentBatteryParametersResponse);
            }
            input.ReadMessage(subBuilder);
            UpdateComponentBatteryParametersResponse = subBuilder;
            break;
          }
          case 138: {
            // Tags 138, 154 and 170 all decode a ProgressResponse. Each checks its own
            // alternative, so a progress message is merged with an earlier one only when both came
            // in under the same field number.
            global::blueControlAPI.WhComm.Common.ProgressResponse subBuilder = new global::blueControlAPI.WhComm.Common.ProgressResponse();
            if (resultCase_ == ResultOneofCase.WriteTransactionsResponse) {
              subBuilder.MergeFrom(WriteTransactionsResponse);
            }
            input.ReadMessage(subBuilder);
            WriteTransactionsResponse = subBuilder;
            break;
          }
          case 146: {
            global::blueControlAPI.WhComm.Bxp.ReadComponentUpdateFileNamesResponse subBuilder = new global::blueControlAPI.WhComm.Bxp.ReadComponentUpdateFileNamesResponse();
            if (resultCase_ == ResultOneofCase.ReadComponentUpdateFileNamesResponse) {
              subBuilder.MergeFrom(ReadComponentUpdateFileNamesResponse);
            }
            input.ReadMessage(subBuilder);
            ReadComponentUpdateFileNamesResponse = subBuilder;
            break;
          }
          case 154: {
            global::blueControlAPI.WhComm.Common.ProgressResponse subBuilder = new global::blueControlAPI.WhComm.Common.ProgressResponse();
            if (resultCase_ == ResultOneofCase.UploadComponentUpdateFileResponse) {
              subBuilder.MergeFrom(UploadComponentUpdateFileResponse);
            }
            input.ReadMessage(subBuilder);
            UploadComponentUpdateFileResponse = subBuilder;
            break;
          }
          case 162: {
            global::blueControlAPI.WhComm.Common.OkResponseOrError.Types.Ok subBuilder = new global::blueControlAPI.WhComm.Common.OkResponseOrError.Types.Ok();
            if (resultCase_ == ResultOneofCase.DeleteComponentUpdateFileResponse) {
              subBuilder.MergeFrom(DeleteComponentUpdateFileResponse);
            }
            input.ReadMessage(subBuilder);
            DeleteComponentUpdateFileResponse = subBuilder;
            break;
          }
          case 170: {
            global::blueControlAPI.WhComm.Common.ProgressResponse subBuilder = new global::blueControlAPI.WhComm.Common.ProgressResponse();
            if (resultCase_ == ResultOneofCase.WriteComponentUpdateTransactionsResponse) {
              subBuilder.MergeFrom(WriteComponentUpdateTransactionsResponse);
            }
            input.ReadMessage(subBuilder);
            WriteComponentUpdateTransactionsResponse = subBuilder;
            break;
          }
          case 178: {
            global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.ValidateBxpConfigurationResponse subBuilder = new global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.ValidateBxpConfigurationResponse();
            if (resultCase_ == ResultOneofCase.ValidateBxpConfigurationResponse) {
              subBuilder.MergeFrom(ValidateBxpConfigurationResponse);
            }
            input.ReadMessage(subBuilder);
            ValidateBxpConfigurationResponse = subBuilder;
            break;
          }
          case 186: {
            global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.CorrectBxpConfigurationResponse subBuilder = new global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.CorrectBxpConfigurationResponse();
            if (resultCase_ == ResultOneofCase.CorrectBxpConfigurationResponse) {
              subBuilder.MergeFrom(CorrectBxpConfigurationResponse);
            }
            input.ReadMessage(subBuilder);
            CorrectBxpConfigurationResponse = subBuilder;
            break;
          }
          case 194: {
            global::blueControlAPI.WhComm.Bxp.UpdateSystemConfigResponse subBuilder = new global::blueControlAPI.WhComm.Bxp.UpdateSystemConfigResponse();
            if (resultCase_ == ResultOneofCase.UpdateSystemConfigResponse) {
              subBuilder.MergeFrom(UpdateSystemConfigResponse);
            }
            input.ReadMessage(subBuilder);
            UpdateSystemConfigResponse = subBuilder;
            break;
          }
          case 202: {
            global::blueControlAPI.WhComm.Bxp.UpdateNetworkConfigResponse subBuilder = new global::blueControlAPI.WhComm.Bxp.UpdateNetworkConfigResponse();
            if (resultCase_ == ResultOneofCase.UpdateNetworkConfigResponse) {
              subBuilder.MergeFrom(UpdateNetworkConfigResponse);
            }
            input.ReadMessage(subBuilder);
            UpdateNetworkConfigResponse = subBuilder;
            break;
          }
          case 210: {
            global::blueControlAPI.WhComm.Bxp.ReadNetworkConfigResponse subBuilder = new global::blueControlAPI.WhComm.Bxp.ReadNetworkConfigResponse();
            if (resultCase_ == ResultOneofCase.ReadNetworkConfigResponse) {
              subBuilder.MergeFrom(ReadNetworkConfigResponse);
            }
            input.ReadMessage(subBuilder);
            ReadNetworkConfigResponse = subBuilder;
            break;
          }
          case 218: {
            global::blueControlAPI.WhComm.Bxp.CheckChangeSystemStatusResponse subBuilder = new global::blueControlAPI.WhComm.Bxp.CheckChangeSystemStatusResponse();
            if (resultCase_ == ResultOneofCase.CheckChangeSystemStatusResponse) {
              subBuilder.MergeFrom(CheckChangeSystemStatusResponse);
            }
            input.ReadMessage(subBuilder);
            CheckChangeSystemStatusResponse = subBuilder;
            break;
          }
          case 226: {
            global::blueControlAPI.WhComm.Bxp.ChangeSystemResponse subBuilder = new global::blueControlAPI.WhComm.Bxp.ChangeSystemResponse();
            if (resultCase_ == ResultOneofCase.ChangeSystemResponse) {
              subBuilder.MergeFrom(ChangeSystemResponse);
            }
            input.ReadMessage(subBuilder);
            ChangeSystemResponse = subBuilder;
            break;
          }
          case 234: {
            global::blueControlAPI.WhComm.Bxp.InitializeAfterChangeSystemResponse subBuilder = new global::blueControlAPI.WhComm.Bxp.InitializeAfterChangeSystemResponse();
            if (resultCase_ == ResultOneofCase.InitializeAfterChangeSystemResponse) {
              subBuilder.MergeFrom(InitializeAfterChangeSystemResponse);
            }
            input.ReadMessage(subBuilder);
            InitializeAfterChangeSystemResponse = subBuilder;
            break;
          }
          case 242: {
            // Tags 242 (field 30) and 250 (field 31) both decode FirmwareUpdateProgress, told
            // apart only by their tag and by the alternative each checks.
            global::blueControlAPI.WhComm.Common.FirmwareUpdateProgress subBuilder = new global::blueControlAPI.WhComm.Common.FirmwareUpdateProgress();
            if (resultCase_ == ResultOneofCase.UpdateBxpLinuxResponse) {
              subBuilder.MergeFrom(UpdateBxpLinuxResponse);
            }
            input.ReadMessage(subBuilder);
            UpdateBxpLinuxResponse = subBuilder;
            break;
          }
          // Tag 250 is 31 << 3 | 2 (248 + 2), the highest tag handled. Any larger tag, or a field
          // 31 with another wire type, goes to the unknown fields.
          case 250: {
            global::blueControlAPI.WhComm.Common.FirmwareUpdateProgress subBuilder = new global::blueControlAPI.WhComm.Common.FirmwareUpdateProgress();
            if (resultCase_ == ResultOneofCase.UpdateBxpFrontendResponse) {
              subBuilder.MergeFrom(UpdateBxpFrontendResponse);
            }
            input.ReadMessage(subBuilder);
            UpdateBxpFrontendResponse = subBuilder;
            break;
          }
        }
      }
    #pragma warning restore CS0162 // Unreachable code
    }

    #region Nested types
    /// <summary>Container for nested types declared in the SyncBxpResponse message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static partial class Types {
      /// <summary>
      /// result of CountTransactionsAndEvents command
      /// </summary>
      [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
      public sealed partial class CountTransactionsAndEventsResult : pb::IMessage<CountTransactionsAndEventsResult>
          , pb::IBufferMessage
      {
        /// <summary>
        /// Holds fields not recognized for this nested type. The copy constructor carries it into
        /// copies through UnknownFieldSet.Clone.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        /// <summary>
        /// Exposes the static parser field, used to read instances of this type from bytes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<CountTransactionsAndEventsResult> Parser { get { return _parser; } }

        /// <summary>
        /// Index 0 ties this type to the first nested message in the SyncBxpResponse descriptor.
        /// The index must stay in step with the order of nested messages in that descriptor, or
        /// reflection will describe the wrong type.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          get { return global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Descriptor.NestedTypes[0]; }
        }

        /// <summary>
        /// The interface member forwards to the static descriptor. Code that sees this object only
        /// as an IMessage therefore gets the same descriptor as code using the concrete type.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        /// <summary>
        /// Leaves details_ null and _unknownFields unset, which gives an empty message with no
        /// details.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public CountTransactionsAndEventsResult() {
        }

        /// <summary>
        /// Clones details_ when present instead of sharing the instance, so later changes to the
        /// copy's details do not show up in other. A null details value stays null.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public CountTransactionsAndEventsResult(CountTransactionsAndEventsResult other) : this() {
          details_ = other.details_ != null ? other.details_.Clone() : null;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        /// <summary>
        /// Clone goes through the copy constructor, so it follows the same null handling for
        /// details and the same cloning of unknown fields.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public CountTransactionsAndEventsResult Clone() {
          return new CountTransactionsAndEventsResult(this);
        }

        /// <summary>Field number for the "details" field.</summary>
        public const int DetailsFieldNumber = 1;
        /// <summary>
        /// Backing field for field number 1. Null means the details sub-message is not set.
        /// </summary>
        private global::blueControlAPI.WhComm.Bxp.HasTransactionsOrEventsResponse details_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::blueControlAPI.WhComm.Bxp.HasTransactionsOrEventsResponse Details {
          get { return details_; }
          // The setter stores the value exactly as given, with no null check. Passing null clears
          // details, and a non-null message is kept by reference, not cloned.
          set {
            details_ = value;
          }
        }
      }
    }
    #endregion

  }

  #endregion

}

#endregion Designer generated code
