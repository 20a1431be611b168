/*
 * Holds one reply of the BXP sync exchange as a Google.Protobuf message in which at most one of
 * thirty result kinds is set at a time. Every typed property reads and writes the same pair of
 * fields: result_ holds the payload and resultCase_ names which property owns it, so setting one
 * property replaces whatever another had set. Getters check resultCase_ before casting, which
 * keeps properties that share a payload type, such as the three ProgressResponse ones, apart. The
 * copy constructor, and Clone through it, switches on the case to deep-copy only the active
 * payload, then copies the unknown fields. Descriptor and Parser link the class to the protobuf
 * reflection and parsing machinery.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace blueControlAPI.WhComm.Bxp {

  [System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class SyncBxpResponse : IOneOfResult, pb::IMessage<SyncBxpResponse>
      , pb::IMessage
      , global::System.IEquatable<SyncBxpResponse>
      , pb::IDeepCloneable<SyncBxpResponse>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Keeps fields read from the wire that have no member in this class; the copy constructor
    /// copies it, so a clone carries those fields along with the result.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "error" field.</summary>
    public const int ErrorFieldNumber = 1;
    /// <summary>Field number for the "update_time_config_result" field.</summary>
    public const int UpdateTimeConfigResultFieldNumber = 3;
    /// <summary>Field number for the "identify_response" field.</summary>
    public const int IdentifyResponseFieldNumber = 4;
    /// <summary>Field number for the "read_component_trans_result" field.</summary>
    public const int ReadComponentTransResultFieldNumber = 5;
    /// <summary>Field number for the "decrypt_component_trans_result" field.</summary>
    public const int DecryptComponentTransResultFieldNumber = 6;
    /// <summary>Field number for the "mark_cmd_and_cpm_trans_as_picked_up_result" field.</summary>
    public const int MarkCmdAndCpmTransAsPickedUpResultFieldNumber = 7;
    /// <summary>Field number for the "read_not_picked_up_door_events_result" field.</summary>
    public const int ReadNotPickedUpDoorEventsResultFieldNumber = 8;
    /// <summary>Field number for the "decrypt_door_events_result" field.</summary>
    public const int DecryptDoorEventsResultFieldNumber = 9;
    /// <summary>Field number for the "mark_door_events_as_picked_up_result" field.</summary>
    public const int MarkDoorEventsAsPickedUpResultFieldNumber = 10;
    /// <summary>Field number for the "read_not_picked_up_frontend_events_result" field.</summary>
    public const int ReadNotPickedUpFrontendEventsResultFieldNumber = 11;
    /// <summary>Field number for the "mark_frontend_events_as_picked_up_result" field.</summary>
    public const int MarkFrontendEventsAsPickedUpResultFieldNumber = 12;
    /// <summary>Field number for the "read_component_update_transactions_response" field.</summary>
    public const int ReadComponentUpdateTransactionsResponseFieldNumber = 13;
    /// <summary>Field number for the "decrypt_component_update_transactions_response" field.</summary>
    public const int DecryptComponentUpdateTransactionsResponseFieldNumber = 14;
    /// <summary>Field number for the "mark_component_update_transactions_as_picked_up_response" field.</summary>
    public const int MarkComponentUpdateTransactionsAsPickedUpResponseFieldNumber = 15;
    /// <summary>Field number for the "update_component_battery_parameters_response" field.</summary>
    public const int UpdateComponentBatteryParametersResponseFieldNumber = 16;
    /// <summary>Field number for the "write_transactions_response" field.</summary>
    public const int WriteTransactionsResponseFieldNumber = 17;
    /// <summary>Field number for the "read_component_update_file_names_response" field.</summary>
    public const int ReadComponentUpdateFileNamesResponseFieldNumber = 18;
    /// <summary>Field number for the "upload_component_update_file_response" field.</summary>
    public const int UploadComponentUpdateFileResponseFieldNumber = 19;
    /// <summary>Field number for the "delete_component_update_file_response" field.</summary>
    public const int DeleteComponentUpdateFileResponseFieldNumber = 20;
    /// <summary>Field number for the "write_component_update_transactions_response" field.</summary>
    public const int WriteComponentUpdateTransactionsResponseFieldNumber = 21;
    /// <summary>Field number for the "validate_bxp_configuration_response" field.</summary>
    public const int ValidateBxpConfigurationResponseFieldNumber = 22;
    /// <summary>Field number for the "correct_bxp_configuration_response" field.</summary>
    public const int CorrectBxpConfigurationResponseFieldNumber = 23;
    /// <summary>Field number for the "update_system_config_response" field.</summary>
    public const int UpdateSystemConfigResponseFieldNumber = 24;
    /// <summary>Field number for the "update_network_config_response" field.</summary>
    public const int UpdateNetworkConfigResponseFieldNumber = 25;
    /// <summary>Field number for the "read_network_config_response" field.</summary>
    public const int ReadNetworkConfigResponseFieldNumber = 26;
    /// <summary>Field number for the "check_change_system_status_response" field.</summary>
    public const int CheckChangeSystemStatusResponseFieldNumber = 27;
    /// <summary>Field number for the "change_system_response" field.</summary>
    public const int ChangeSystemResponseFieldNumber = 28;
    /// <summary>Field number for the "initialize_after_change_system_response" field.</summary>
    public const int InitializeAfterChangeSystemResponseFieldNumber = 29;
    /// <summary>Field number for the "update_bxp_linux_response" field.</summary>
    public const int UpdateBxpLinuxResponseFieldNumber = 30;
    /// <summary>Field number for the "update_bxp_frontend_response" field.</summary>
    public const int UpdateBxpFrontendResponseFieldNumber = 31;

    /// <summary>
    /// Additional data about an error.
    /// </summary>
    public blueControlAPI.WhComm.Common.ErrorResponse Error {
      // Returns null unless the active case is Error, so reading Error after IdentifyResponse was
      // set gives null rather than a failed cast; the cast itself is safe to run because every
      // setter keeps result_ and resultCase_ in step.
      get { return resultCase_ == ResultOneofCase.Error ? (blueControlAPI.WhComm.Common.ErrorResponse) result_ : null; }
      set {
        // The payload of any other case is dropped here, not kept aside: only one result exists at
        // a time.
        result_ = value;
        // Assigning null clears the whole oneof, not just this member: with IdentifyResponse set,
        // Error = null leaves result_ null and the case None, so IdentifyResponse then reads null
        // too.
        resultCase_ = value == null ? ResultOneofCase.None : ResultOneofCase.Error;
      }
    }

    /// <summary>
    /// Time configuration to be set on the controlled BXP - an empty response message.
    /// </summary>
    public global::blueControlAPI.WhComm.Bxp.UpdateTimeConfigResponse UpdateTimeConfigResult {
      // Each getter compares against its own case value, which equals its field number; here
      // UpdateTimeConfigResult is 3, matching UpdateTimeConfigResultFieldNumber.
      get { return resultCase_ == ResultOneofCase.UpdateTimeConfigResult ? (global::blueControlAPI.WhComm.Bxp.UpdateTimeConfigResponse) result_ : null; }
      set {
        result_ = value;
        // Setting a non-null value while Error is active replaces the error: result_ now holds the
        // time config reply and Error reads null.
        resultCase_ = value == null ? ResultOneofCase.None : ResultOneofCase.UpdateTimeConfigResult;
      }
    }

    /// <summary>
    /// Identify response message.
    /// </summary>
    public global::blueControlAPI.WhComm.Bxp.IdentifyResponse IdentifyResponse {
      // The property name and its payload type share a name; the getter still goes by resultCase_,
      // not by the runtime type of result_.
      get { return resultCase_ == ResultOneofCase.IdentifyResponse ? (global::blueControlAPI.WhComm.Bxp.IdentifyResponse) result_ : null; }
      set {
        result_ = value;
        // A non-null value always records a case other than None, so a case other than None
        // implies a non-null result_.
        resultCase_ = value == null ? ResultOneofCase.None : ResultOneofCase.IdentifyResponse;
      }
    }

    /// <summary>
    /// Result of reading component(s) and command(s) transactions.
    /// </summary>
    public global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.ReadCmdAndCompTransCommandResult ReadComponentTransResult {
      // The payload type is nested under SyncBxpResponse.Types, unlike the IdentifyResponse and
      // UpdateTimeConfigResponse payloads, which sit directly in the Bxp namespace.
      get { return resultCase_ == ResultOneofCase.ReadComponentTransResult ? (global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.ReadCmdAndCompTransCommandResult) result_ : null; }
      set {
        result_ = value;
        // Same rule as every setter: null gives None, anything else gives this case; no setter
        // validates the payload's contents.
        resultCase_ = value == null ? ResultOneofCase.None : ResultOneofCase.ReadComponentTransResult;
      }
    }

    /// <summary>
    /// Result of decrypt component(s) and command(s) transactions command.
    /// </summary>
    public global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.DecryptCmdAndCompTransCommandResult DecryptComponentTransResult {
      get { return resultCase_ == ResultOneofCase.DecryptComponentTransResult ? (global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.DecryptCmdAndCompTransCommandResult) result_ : null; }
      set {
        result_ = value;
        resultCase_ = value == null ? ResultOneofCase.None : ResultOneofCase.DecryptComponentTransResult;
      }
    }

    /// <summary>
    /// Result of component(s) and command(s) transactions marked as picked up.
    /// </summary>
    public global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.MarkCmdAndCompTransAsPickedUpResult MarkCmdAndCpmTransAsPickedUpResult {
      // The property and case name are used as they stand; the payload type is
      // MarkCmdAndCompTransAsPickedUpResult, so the two names do not match letter for letter.
      get { return resultCase_ == ResultOneofCase.MarkCmdAndCpmTransAsPickedUpResult ? (global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.MarkCmdAndCompTransAsPickedUpResult) result_ : null; }
      set {
        result_ = value;
        resultCase_ = value == null ? ResultOneofCase.None : ResultOneofCase.MarkCmdAndCpmTransAsPickedUpResult;
      }
    }

    /// <summary>
    /// Result of reading not yet picked up door events.
    /// </summary>
    public global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.ReadNotPickedUpDoorEventsResult ReadNotPickedUpDoorEventsResult {
      // Returns the stored payload itself, not a copy, so changes made through the returned object
      // show up in this message.
      get { return resultCase_ == ResultOneofCase.ReadNotPickedUpDoorEventsResult ? (global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.ReadNotPickedUpDoorEventsResult) result_ : null; }
      set {
        result_ = value;
        resultCase_ = value == null ? ResultOneofCase.None : ResultOneofCase.ReadNotPickedUpDoorEventsResult;
      }
    }

    /// <summary>
    /// Result of decrypt door events command.
    /// </summary>
    public global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.DecryptDoorEventsResult DecryptDoorEventsResult {
      get { return resultCase_ == ResultOneofCase.DecryptDoorEventsResult ? (global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.DecryptDoorEventsResult) result_ : null; }
      set {
        result_ = value;
        // Assigning the same instance twice leaves the state unchanged: result_ keeps that
        // reference and the case stays DecryptDoorEventsResult.
        resultCase_ = value == null ? ResultOneofCase.None : ResultOneofCase.DecryptDoorEventsResult;
      }
    }

    /// <summary>
    /// Result of mark door event as picked up command.
    /// </summary>
    public global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.MarkDoorEventsAsPickedUpResult MarkDoorEventsAsPickedUpResult {
      get { return resultCase_ == ResultOneofCase.MarkDoorEventsAsPickedUpResult ? (global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.MarkDoorEventsAsPickedUpResult) result_ : null; }
      set {
        result_ = value;
        resultCase_ = value == null ? ResultOneofCase.None : ResultOneofCase.MarkDoorEventsAsPickedUpResult;
      }
    }

    /// <summary>
    /// Result of reading not yet picked up frontend bridge events command.
    /// </summary>
    public global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.ReadNotPickedUpFrontendEventsResult ReadNotPickedUpFrontendEventsResult {
      // Read through the oneof like the others; with the case at
      // MarkFrontendEventsAsPickedUpResult this returns null even though a result is set.
      get { return resultCase_ == ResultOneofCase.ReadNotPickedUpFrontendEventsResult ? (global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.ReadNotPickedUpFrontendEventsResult) result_ : null; }
      set {
        result_ = value;
        resultCase_ = value == null ? ResultOneofCase.None : ResultOneofCase.ReadNotPickedUpFrontendEventsResult;
      }
    }

    /// <summary>
    /// Result of mark front end events as picked up command.
    /// </summary>
    public global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.MarkFrontendEventsAsPickedUpResult MarkFrontendEventsAsPickedUpResult {
      get { return resultCase_ == ResultOneofCase.MarkFrontendEventsAsPickedUpResult ? (global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.MarkFrontendEventsAsPickedUpResult) result_ : null; }
      set {
        result_ = value;
        resultCase_ = value == null ? ResultOneofCase.None : ResultOneofCase.MarkFrontendEventsAsPickedUpResult;
      }
    }

    /// <summary>
    /// Result of reading component update transactions command.
    /// </summary>
    public global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.ReadComponentUpdateTransactionsResponse ReadComponentUpdateTransactionsResponse {
      // Payload type and property name coincide, but the type is the nested one under
      // SyncBxpResponse.Types, not a type of the same name elsewhere.
      get { return resultCase_ == ResultOneofCase.ReadComponentUpdateTransactionsResponse ? (global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.ReadComponentUpdateTransactionsResponse) result_ : null; }
      set {
        result_ = value;
        resultCase_ = value == null ? ResultOneofCase.None : ResultOneofCase.ReadComponentUpdateTransactionsResponse;
      }
    }

    /// <summary>
    /// Result of decrypt component update transactions command.
    /// </summary>
    public global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.DecryptComponentUpdateTransactionsResponse DecryptComponentUpdateTransactionsResponse {
      get { return resultCase_ == ResultOneofCase.DecryptComponentUpdateTransactionsResponse ? (global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.DecryptComponentUpdateTransactionsResponse) result_ : null; }
      set {
        result_ = value;
        resultCase_ = value == null ? ResultOneofCase.None : ResultOneofCase.DecryptComponentUpdateTransactionsResponse;
      }
    }

    /// <summary>
    /// Result of mark component update transactions as picked up command.
    /// </summary>
    public global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.MarkComponentUpdateTransactionsAsPickedUpResponse MarkComponentUpdateTransactionsAsPickedUpResponse {
      get { return resultCase_ == ResultOneofCase.MarkComponentUpdateTransactionsAsPickedUpResponse ? (global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.MarkComponentUpdateTransactionsAsPickedUpResponse) result_ : null; }
      set {
        result_ = value;
        resultCase_ = value == null ? ResultOneofCase.None : ResultOneofCase.MarkComponentUpdateTransactionsAsPickedUpResponse;
      }
    }

    /// <summary>
    /// Result of update component(s) battery parameters command.
    /// </summary>
    public global::blueControlAPI.WhComm.Common.OkResponseOrError.Types.Ok UpdateComponentBatteryParametersResponse {
      // Shares the Ok payload type with DeleteComponentUpdateFileResponse, so an Ok stored under
      // the delete case reads null here; only resultCase_ decides which of the two properties
      // returns it.
      get { return resultCase_ == ResultOneofCase.UpdateComponentBatteryParametersResponse ? (global::blueControlAPI.WhComm.Common.OkResponseOrError.Types.Ok) result_ : null; }
      set {
        result_ = value;
        resultCase_ = value == null ? ResultOneofCase.None : ResultOneofCase.UpdateComponentBatteryParametersResponse;
      }
    }

    /// <summary>
    /// Write transactions command.
    /// Use this command to exchange data with component e.g. for update battery level,
    /// firmware update, acknowledge button press etc.
    /// </summary>
    public global::blueControlAPI.WhComm.Common.ProgressResponse WriteTransactionsResponse {
      // If UploadComponentUpdateFileResponse was set to a ProgressResponse p, the case is
      // UploadComponentUpdateFileResponse, so this getter returns null even though result_ holds a
      // ProgressResponse; the case, not the type, picks the owner.
      get { return resultCase_ == ResultOneofCase.WriteTransactionsResponse ? (global::blueControlAPI.WhComm.Common.ProgressResponse) result_ : null; }
      set {
        result_ = value;
        resultCase_ = value == null ? ResultOneofCase.None : ResultOneofCase.WriteTransactionsResponse;
      }
    }

    /// <summary>
    /// Read component update file names response message.
    /// This message contains list of component update files names and it's checksums.
    /// </summary>
    public global::blueControlAPI.WhComm.Bxp.ReadComponentUpdateFileNamesResponse ReadComponentUpdateFileNamesResponse {
      get { return resultCase_ == ResultOneofCase.ReadComponentUpdateFileNamesResponse ? (global::blueControlAPI.WhComm.Bxp.ReadComponentUpdateFileNamesResponse) result_ : null; }
      set {
        result_ = value;
        resultCase_ = value == null ? ResultOneofCase.None : ResultOneofCase.ReadComponentUpdateFileNamesResponse;
      }
    }

    /// <summary>
    /// Upload component update file response message.
    /// This message indicates result of data and/or leading response sent (breakdown).
    /// </summary>
    public global::blueControlAPI.WhComm.Common.ProgressResponse UploadComponentUpdateFileResponse {
      // One of three properties typed ProgressResponse, alongside WriteTransactionsResponse and
      // WriteComponentUpdateTransactionsResponse; each answers only under its own case.
      get { return resultCase_ == ResultOneofCase.UploadComponentUpdateFileResponse ? (global::blueControlAPI.WhComm.Common.ProgressResponse) result_ : null; }
      set {
        result_ = value;
        resultCase_ = value == null ? ResultOneofCase.None : ResultOneofCase.UploadComponentUpdateFileResponse;
      }
    }

    /// <summary>
    /// Result of delete component update file command.
    /// </summary>
    public global::blueControlAPI.WhComm.Common.OkResponseOrError.Types.Ok DeleteComponentUpdateFileResponse {
      // Returns the Ok payload only under case DeleteComponentUpdateFileResponse (20); under
      // UpdateComponentBatteryParametersResponse (16) the same type is stored but this reads null.
      get { return resultCase_ == ResultOneofCase.DeleteComponentUpdateFileResponse ? (global::blueControlAPI.WhComm.Common.OkResponseOrError.Types.Ok) result_ : null; }
      set {
        result_ = value;
        resultCase_ = value == null ? ResultOneofCase.None : ResultOneofCase.DeleteComponentUpdateFileResponse;
      }
    }

    /// <summary>
    /// Write component update transactions response message.
    /// This message indicates result of data and/or leading response sent (breakdown).
    ///
    /// Note: This command exchange data with masters.
    /// </summary>
    public global::blueControlAPI.WhComm.Common.ProgressResponse WriteComponentUpdateTransactionsResponse {
      // Third ProgressResponse property; its case value is 21, so switching code that only checks
      // the payload type cannot tell it from the other two.
      get { return resultCase_ == ResultOneofCase.WriteComponentUpdateTransactionsResponse ? (global::blueControlAPI.WhComm.Common.ProgressResponse) result_ : null; }
      set {
        result_ = value;
        resultCase_ = value == null ? ResultOneofCase.None : ResultOneofCase.WriteComponentUpdateTransactionsResponse;
      }
    }

    /// <summary>
    /// Result of validate BXP configuration.
    /// </summary>
    public global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.ValidateBxpConfigurationResponse ValidateBxpConfigurationResponse {
      // Nested Types payload, like the other read, decrypt and mark results; read it only after
      // checking ResultCase.
      get { return resultCase_ == ResultOneofCase.ValidateBxpConfigurationResponse ? (global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.ValidateBxpConfigurationResponse) result_ : null; }
      set {
        result_ = value;
        resultCase_ = value == null ? ResultOneofCase.None : ResultOneofCase.ValidateBxpConfigurationResponse;
      }
    }

    /// <summary>
    /// Result of correct BXP configuration.
    /// </summary>
    public global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.CorrectBxpConfigurationResponse CorrectBxpConfigurationResponse {
      get { return resultCase_ == ResultOneofCase.CorrectBxpConfigurationResponse ? (global::blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types.CorrectBxpConfigurationResponse) result_ : null; }
      set {
        result_ = value;
        resultCase_ = value == null ? ResultOneofCase.None : ResultOneofCase.CorrectBxpConfigurationResponse;
      }
    }

    /// <summary>
    /// Result of update system config command.
    /// </summary>
    public global::blueControlAPI.WhComm.Bxp.UpdateSystemConfigResponse UpdateSystemConfigResponse {
      // Payload type sits directly in the Bxp namespace, like the network and change-system
      // replies that follow.
      get { return resultCase_ == ResultOneofCase.UpdateSystemConfigResponse ? (global::blueControlAPI.WhComm.Bxp.UpdateSystemConfigResponse) result_ : null; }
      set {
        result_ = value;
        resultCase_ = value == null ? ResultOneofCase.None : ResultOneofCase.UpdateSystemConfigResponse;
      }
    }

    /// <summary>
    /// Result of update network config.
    /// </summary>
    public global::blueControlAPI.WhComm.Bxp.UpdateNetworkConfigResponse UpdateNetworkConfigResponse {
      get { return resultCase_ == ResultOneofCase.UpdateNetworkConfigResponse ? (global::blueControlAPI.WhComm.Bxp.UpdateNetworkConfigResponse) result_ : null; }
      set {
        result_ = value;
        resultCase_ = value == null ? ResultOneofCase.None : ResultOneofCase.UpdateNetworkConfigResponse;
      }
    }

    /// <summary>
    /// Result of read network config command.
    /// </summary>
    public global::blueControlAPI.WhComm.Bxp.ReadNetworkConfigResponse ReadNetworkConfigResponse {
      // Like every getter, costs one comparison and one cast; no copying or parsing happens on
      // read.
      get { return resultCase_ == ResultOneofCase.ReadNetworkConfigResponse ? (global::blueControlAPI.WhComm.Bxp.ReadNetworkConfigResponse) result_ : null; }
      set {
        result_ = value;
        resultCase_ = value == null ? ResultOneofCase.None : ResultOneofCase.ReadNetworkConfigResponse;
      }
    }

    /// <summary>
    /// Result of check change system status command.
    /// </summary>
    public global::blueControlAPI.WhComm.Bxp.CheckChangeSystemStatusResponse CheckChangeSystemStatusResponse {
      get { return resultCase_ == ResultOneofCase.CheckChangeSystemStatusResponse ? (global::blueControlAPI.WhComm.Bxp.CheckChangeSystemStatusResponse) result_ : null; }
      set {
        result_ = value;
        resultCase_ = value == null ? ResultOneofCase.None : ResultOneofCase.CheckChangeSystemStatusResponse;
      }
    }

    /// <summary>
    /// Result of change system command.
    /// </summary>
    public global::blueControlAPI.WhComm.Bxp.ChangeSystemResponse ChangeSystemResponse {
      // Setting this while CheckChangeSystemStatusResponse is active replaces the status reply;
      // the two cannot be held together in one message.
      get { return resultCase_ == ResultOneofCase.ChangeSystemResponse ? (global::blueControlAPI.WhComm.Bxp.ChangeSystemResponse) result_ : null; }
      set {
        result_ = value;
        resultCase_ = value == null ? ResultOneofCase.None : ResultOneofCase.ChangeSystemResponse;
      }
    }

    /// <summary>
    /// Result of initialize after change system command.
    /// </summary>
    public global::blueControlAPI.WhComm.Bxp.InitializeAfterChangeSystemResponse InitializeAfterChangeSystemResponse {
      get { return resultCase_ == ResultOneofCase.InitializeAfterChangeSystemResponse ? (global::blueControlAPI.WhComm.Bxp.InitializeAfterChangeSystemResponse) result_ : null; }
      set {
        result_ = value;
        resultCase_ = value == null ? ResultOneofCase.None : ResultOneofCase.InitializeAfterChangeSystemResponse;
      }
    }

    /// <summary>
    /// Result of update BXP Linux command.
    /// </summary>
    public global::blueControlAPI.WhComm.Common.FirmwareUpdateProgress UpdateBxpLinuxResponse {
      // Shares FirmwareUpdateProgress with UpdateBxpFrontendResponse; case 30 here versus 31 there
      // keeps them apart.
      get { return resultCase_ == ResultOneofCase.UpdateBxpLinuxResponse ? (global::blueControlAPI.WhComm.Common.FirmwareUpdateProgress) result_ : null; }
      set {
        result_ = value;
        resultCase_ = value == null ? ResultOneofCase.None : ResultOneofCase.UpdateBxpLinuxResponse;
      }
    }

    /// <summary>
    /// Result of update BXP frontend command.
    /// </summary>
    public global::blueControlAPI.WhComm.Common.FirmwareUpdateProgress UpdateBxpFrontendResponse {
      get { return resultCase_ == ResultOneofCase.UpdateBxpFrontendResponse ? (global::blueControlAPI.WhComm.Common.FirmwareUpdateProgress) result_ : null; }
      set {
        result_ = value;
        // The last typed setter; as with all of them, null resets the case to None rather than
        // leaving it at UpdateBxpFrontendResponse.
        resultCase_ = value == null ? ResultOneofCase.None : ResultOneofCase.UpdateBxpFrontendResponse;
      }
    }

    /// <summary>
    /// Holds the active payload as object; its runtime type follows resultCase_, and it is null
    /// whenever the case is None.
    /// </summary>
    private object result_;
    /// <summary>Enum of possible cases for the "result" oneof.</summary>
    public enum ResultOneofCase {
      /// <summary>
      /// Zero is the enum default and the starting value of resultCase_, so it means no result is
      /// set.
      /// </summary>
      None = 0,
      /// <summary>
      /// Each value equals the matching FieldNumber constant above, e.g. Error = 1 with
      /// ErrorFieldNumber = 1 and UpdateBxpFrontendResponse = 31 with
      /// UpdateBxpFrontendResponseFieldNumber = 31; keep the two in step when adding a case.
      /// </summary>
      Error = 1,
      /// <summary>
      /// No value 2 exists, matching the absence of field number 2 among the constants, so the
      /// values run 1 and then 3 to 31.
      /// </summary>
      UpdateTimeConfigResult = 3,
      IdentifyResponse = 4,
      ReadComponentTransResult = 5,
      DecryptComponentTransResult = 6,
      MarkCmdAndCpmTransAsPickedUpResult = 7,
      ReadNotPickedUpDoorEventsResult = 8,
      DecryptDoorEventsResult = 9,
      MarkDoorEventsAsPickedUpResult = 10,
      ReadNotPickedUpFrontendEventsResult = 11,
      MarkFrontendEventsAsPickedUpResult = 12,
      ReadComponentUpdateTransactionsResponse = 13,
      DecryptComponentUpdateTransactionsResponse = 14,
      MarkComponentUpdateTransactionsAsPickedUpResponse = 15,
      UpdateComponentBatteryParametersResponse = 16,
      WriteTransactionsResponse = 17,
      ReadComponentUpdateFileNamesResponse = 18,
      UploadComponentUpdateFileResponse = 19,
      DeleteComponentUpdateFileResponse = 20,
      WriteComponentUpdateTransactionsResponse = 21,
      ValidateBxpConfigurationResponse = 22,
      CorrectBxpConfigurationResponse = 23,
      UpdateSystemConfigResponse = 24,
      UpdateNetworkConfigResponse = 25,
      ReadNetworkConfigResponse = 26,
      CheckChangeSystemStatusResponse = 27,
      ChangeSystemResponse = 28,
      InitializeAfterChangeSystemResponse = 29,
      UpdateBxpLinuxResponse = 30,
      UpdateBxpFrontendResponse = 31,
    }
    /// <summary>
    /// Starts at None, so a new message has no result; the property setters and ClearResult are the
    /// only code here that change it, and the copy constructor goes through the setters.
    /// </summary>
    private ResultOneofCase resultCase_ = ResultOneofCase.None;
    /// <summary>
    /// Enum of possible cases for the "result" oneof.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ResultOneofCase ResultCase {
      // Read-only; to read a result check this first, since every typed getter except the one
      // matching it returns null.
      get { return resultCase_; }
    }

    public string ResultCaseName {
      // Gives the enum member's name, e.g. "IdentifyResponse" when that case is set and "None"
      // when nothing is.
      get { return ResultCase.ToString(); }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearResult() {
      // Both fields are reset together, leaving the message as if no result had been set; every
      // typed getter then returns null. _unknownFields is not touched.
      resultCase_ = ResultOneofCase.None;
      result_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast turns null and any object that is not a SyncBxpResponse into null before the
      // typed Equals overload runs, so those inputs are decided there.
      return Equals(other as SyncBxpResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SyncBxpResponse Clone() {
      // Deep copy by way of the copy constructor: the clone owns its own copy of the active
      // payload, so changing one message's payload leaves the other alone.
      return new SyncBxpResponse(this);
    }

    /// <summary>
    /// Static and shared by every instance; each call returns the same _parser object.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<SyncBxpResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Picks this message's descriptor by position from TeltetixBxpReflection's list of message
      // types; the index has to match where this message sits in that list, or reflection would
      // describe a different message.
      get { return global::blueControlAPI.WhComm.Bxp.TeltetixBxpReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Explicit interface member so code holding only an IMessage reaches the same static
      // descriptor through an instance.
      get { return Descriptor; }
    }

    /// <summary>
    /// Leaves resultCase_ at None and result_ null; the copy constructor runs it first through
    /// this().
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SyncBxpResponse() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SyncBxpResponse(SyncBxpResponse other) : this() {
      // Only the one active payload is copied; with case None no branch matches and the new
      // message keeps no result.
      switch (other.ResultCase) {
        // A setter records a case other than None only for a non-null value, so the getter under
        // the matching case returns an object and Clone here has something to copy.
        case ResultOneofCase.Error:
          // Clone deep-copies instead of sharing the reference, and assigning through the property
          // sets this message's case to Error as well.
          Error = other.Error.Clone();
          break;
        case ResultOneofCase.UpdateTimeConfigResult:
          UpdateTimeConfigResult = other.UpdateTimeConfigResult.Clone();
          break;
        case ResultOneofCase.IdentifyResponse:
          IdentifyResponse = other.IdentifyResponse.Clone();
          break;
        case ResultOneofCase.ReadComponentTransResult:
          ReadComponentTransResult = other.ReadComponentTransResult.Clone();
          break;
        case ResultOneofCase.DecryptComponentTransResult:
          DecryptComponentTransResult = other.DecryptComponentTransResult.Clone();
          break;
        case ResultOneofCase.MarkCmdAndCpmTransAsPickedUpResult:
          MarkCmdAndCpmTransAsPickedUpResult = other.MarkCmdAndCpmTransAsPickedUpResult.Clone();
          break;
        case ResultOneofCase.ReadNotPickedUpDoorEventsResult:
          ReadNotPickedUpDoorEventsResult = other.ReadNotPickedUpDoorEventsResult.Clone();
          break;
        case ResultOneofCase.DecryptDoorEventsResult:
          DecryptDoorEventsResult = other.DecryptDoorEventsResult.Clone();
          break;
        case ResultOneofCase.MarkDoorEventsAsPickedUpResult:
          MarkDoorEventsAsPickedUpResult = other.MarkDoorEventsAsPickedUpResult.Clone();
          break;
        case ResultOneofCase.ReadNotPickedUpFrontendEventsResult:
          ReadNotPickedUpFrontendEventsResult = other.ReadNotPickedUpFrontendEventsResult.Clone();
          break;
        case ResultOneofCase.MarkFrontendEventsAsPickedUpResult:
          MarkFrontendEventsAsPickedUpResult = other.MarkFrontendEventsAsPickedUpResult.Clone();
          break;
        case ResultOneofCase.ReadComponentUpdateTransactionsResponse:
          ReadComponentUpdateTransactionsResponse = other.ReadComponentUpdateTransactionsResponse.Clone();
          break;
        case ResultOneofCase.DecryptComponentUpdateTransactionsResponse:
          DecryptComponentUpdateTransactionsResponse = other.DecryptComponentUpdateTransactionsResponse.Clone();
          break;
        case ResultOneofCase.MarkComponentUpdateTransactionsAsPickedUpResponse:
          MarkComponentUpdateTransactionsAsPickedUpResponse = other.MarkComponentUpdateTransactionsAsPickedUpResponse.Clone();
          break;
        case ResultOneofCase.UpdateComponentBatteryParametersResponse:
          UpdateComponentBatteryParametersResponse = other.UpdateComponentBatteryParametersResponse.Clone();
          break;
        case ResultOneofCase.WriteTransactionsResponse:
          // Each branch writes back through the property of the same case, which matters for
          // shared types: a ProgressResponse from WriteTransactionsResponse is stored again under
          // WriteTransactionsResponse, not under the upload or component update cases.
          WriteTransactionsResponse = other.WriteTransactionsResponse.Clone();
          break;
        case ResultOneofCase.ReadComponentUpdateFileNamesResponse:
          ReadComponentUpdateFileNamesResponse = other.ReadComponentUpdateFileNamesResponse.Clone();
          break;
        case ResultOneofCase.UploadComponentUpdateFileResponse:
          UploadComponentUpdateFileResponse = other.UploadComponentUpdateFileResponse.Clone();
          break;
        case ResultOneofCase.DeleteComponentUpdateFileResponse:
          // Ok payloads follow the same rule: a delete result stays under case 20 in the copy and
          // does not turn into a battery parameter result.
          DeleteComponentUpdateFileResponse = other.DeleteComponentUpdateFileResponse.Clone();
          break;
        case ResultOneofCase.WriteComponentUpdateTransactionsResponse:
          WriteComponentUpdateTransactionsResponse = other.WriteComponentUpdateTransactionsResponse.Clone();
          break;
        case ResultOneofCase.ValidateBxpConfigurationResponse:
          ValidateBxpConfigurationResponse = other.ValidateBxpConfigurationResponse.Clone();
          break;
        case ResultOneofCase.CorrectBxpConfigurationResponse:
          CorrectBxpConfigurationResponse = other.CorrectBxpConfigurationResponse.Clone();
          break;
        case ResultOneofCase.UpdateSystemConfigResponse:
          UpdateSystemConfigResponse = other.UpdateSystemConfigResponse.Clone();
          break;
        case ResultOneofCase.UpdateNetworkConfigResponse:
          UpdateNetworkConfigResponse = other.UpdateNetworkConfigResponse.Clone();
          break;
        case ResultOneofCase.ReadNetworkConfigResponse:
          ReadNetworkConfigResponse = other.ReadNetworkConfigResponse.Clone();
          break;
        case ResultOneofCase.CheckChangeSystemStatusResponse:
          CheckChangeSystemStatusResponse = other.CheckChangeSystemStatusResponse.Clone();
          break;
        case ResultOneofCase.ChangeSystemResponse:
          ChangeSystemResponse = other.ChangeSystemResponse.Clone();
          break;
        case ResultOneofCase.InitializeAfterChangeSystemResponse:
          InitializeAfterChangeSystemResponse = other.InitializeAfterChangeSystemResponse.Clone();
          break;
        case ResultOneofCase.UpdateBxpLinuxResponse:
          UpdateBxpLinuxResponse = other.UpdateBxpLinuxResponse.Clone();
          break;
        case ResultOneofCase.UpdateBxpFrontendResponse:
          // Last branch; a case added to the enum also needs a branch here, or copies of such a
          // message would come out with no result.
          UpdateBxpFrontendResponse = other.UpdateBxpFrontendResponse.Clone();
          break;
      }

      // Runs after the switch, so a clone of a message parsed with fields this class has no member
      // for still carries them next to its copied result.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }
  }
}
