#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace blueControlAPI.WhComm.Common {

  /// <summary>Holder for reflection information generated from teltetix_bluecontrol/proto_gen/teltetix_errors.proto</summary>
  public static class TeltetixErrorsReflection {

    #region Descriptor
    /// <summary>File descriptor for teltetix_bluecontrol/proto_gen/teltetix_errors.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Needs no null check, because the runtime runs the static constructor before the first
      // access to any static member, so the field is already filled. If that constructor throws,
      // for example on bad Base64 or on bytes that disagree with the type table, this access
      // raises TypeInitializationException. Every later access in the same process raises it
      // again, since type initialization is not retried.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only inside the static constructor below and not reassigned afterwards, so every
    /// caller of Descriptor gets the same instance.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once for this type, before first use. The runtime serializes it across threads, so
    /// concurrent first readers of Descriptor wait for it instead of seeing a half-built value.
    /// Reading TeltetixEnumsReflection.Descriptor and TimestampReflection.Descriptor inside it
    /// triggers those classes' own initialization first, so both dependencies are complete before
    /// this descriptor is built from them.
    /// </summary>
    static TeltetixErrorsReflection() {
      // The serialized descriptor is split into many short literals that string.Concat joins. Only
      // the joined text has meaning, so the pieces must keep their order and exact characters.
      // FromBase64String throws FormatException on any invalid character or wrong padding, which
      // surfaces as a type-initialization failure of this class. The messages and fields encoded
      // here must stay in step with the type table passed below, since each is read against the
      // other.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CjB3aGNvbW1fYmx1ZWNvbnRyb2wvcHJvdG9fZ2VuL3doY29tbV9lcnJvcnMu",
            "cHJvdG8aL3doY29tbV9ibHVlY29udHJvbC9wcm90b19nZW4vd2hjb21tX2Vu",
            "dW1zLnByb3RvGh9nb29nbGUvcHJvdG9idWYvdGltZXN0YW1wLnByb3RvIvUP",
            "Cg1FcnJvclJlc3BvbnNlEg8KB21lc3NhZ2UYASABKAkSJgoNZ2VuZXJpY19l",
            "cnJvchgCIAEoCzINLkdlbmVyaWNFcnJvckgAEiAKCndzc3BfZXJyb3IYAyAB",
            "KAsyCi5XU1NQRXJyb3JIABIeCglueHBfZXJyb3IYBCABKAsyCS5OWFBFcnJv",
            "ckgAEj4KGnNpbXVsYXRvcl9ub3RfYWN0aXZlX2Vycm9yGBEgASgLMhguU2lt",
            "dWxhdG9yTm90QWN0aXZlRXJyb3JIABI5Chhub19rZXlzX2Zvcl9hbmxhZ2Vf",
            "ZXJyb3IYFSABKAsyFS5Ob0tleXNGb3JBbmxhZ2VFcnJvckgAEjgKF2tleV9u",
            "b3RfYXZhaWxhYmxlX2Vycm9yGBYgASgLMhUuS2V5Tm90QXZhaWxhYmxlRXJy",
            "b3JIABJAChtjb21tYW5kX25vdF9zdXBwb3J0ZWRfZXJyb3IYHyABKAsyGS5D",
            "b21tYW5kTm90U3VwcG9ydGVkRXJyb3JIABI0ChVub19kZXZpY2VfZm91bmRf",
            "ZXJyb3IYFCABKAsyEy5Ob0RldmljZUZvdW5kRXJyb3JIABI8ChlkZXZpY2Vf",
            "dHlwZV91bmtub3duX2Vycm9yGBggASgLMhcuRGV2aWNlVHlwZVVua25vd25F",
            "cnJvckgAEk8KI2NvbXBvbmVudF93cm9uZ19zeXN0ZW1fbnVtYmVyX2Vycm9y",
            "GBsgASgLMiAuQ29tcG9uZW50V3JvbmdTeXN0ZW1OdW1iZXJFcnJvckgAElkK",
            "KGNvbXBvbmVudF9jaGFuZ2Vfc3lzdGVtX2luY29tcGxldGVfZXJyb3IYHSAB",
            "KAsyJS5Db21wb25lbnRDaGFuZ2VTeXN0ZW1JbmNvbXBsZXRlRXJyb3JIABIe",
            "CglieHBfZXJyb3IYDyABKAsyCS5CeHBFcnJvckgAElMKJmJ4cF90aW1lX21p",
            "c21hdGNoX2FmdGVyX3NldF90aW1lX2Vycm9yGAUgASgLMiEuQnhwVGltZU1p",
            "c21hdGNoQWZ0ZXJTZXRUaW1lRXJyb3JIABJZCilieHBfaGFzX29wZW5fdHJh",
            "bnNhY3Rpb25zX29yX2V2ZW50c19lcnJvchgSIAEoCzIkLkJ4cEhhc09wZW5U",
            "cmFuc2FjdGlvbnNPckV2ZW50c0Vycm9ySAASPgoaYnhwX3VuZXhwZWN0ZWRf",
            "d2h1aWRfZXJyb3IYEyABKAsyGC5CeHBVbmV4cGVjdGVkV2h1aWRFcnJvckgA",
            "Ej4KGm5vX3RyYW5zcG9uZGVyX2ZvdW5kX2Vycm9yGBwgASgLMhguTm9UcmFu",
            "c3BvbmRlckZvdW5kRXJyb3JIABI7ChlrZXlfd3JvbmdfY2FyZF90eXBlX2Vy",
            "cm9yGAYgASgLMhYuS2V5V3JvbmdDYXJkVHlwZUVycm9ySAASMgoUa2V5X3dy",
            "b25nX2NhcmRfZXJyb3IYByABKAsyEi5LZXlXcm9uZ0NhcmRFcnJvckgAElQK",
            "JmtleV9sb2dpbl90aW1lc3RhbXBfaXNfZGlmZmVyZW50X2Vycm9yGAggASgL",
            "MiIuS2V5TG9naW5UaW1lc3RhbXBJc0RpZmZlcmVudEVycm9ySAASQQoca2V5",
            "X25vdF93aF9hcHBsaWNhdGlvbl9lcnJvchgJIAEoCzIZLktleU5vdFdoQXBw",
            "bGljYXRpb25FcnJvckgAElAKImtleV9ib29rX3VwX29wZXJhdGlvbl9hY3Rp",
            "dmVfZXJyb3IYCiABKAsyHi5LZXlCb29rVXBPcGVyYXRpb25BY3RpdmVFcnJv",
            "ckICGAFIABJVCidrZXlfYm9va191cF9vcGVyYXRpb25faWRfbWlzbWF0Y2hf",
            "ZXJyb3IYCyABKAsyIi5LZXlCb29rVXBPcGVyYXRpb25JZE1pc21hdGNoRXJy",
            "b3JIABIqCg9wcm9nYWRhcHRfZXJyb3IYDCABKAsyDy5Qcm9nYWRhcHRFcnJv",
            "ckgAEksKHndyb25nX2Rvb3JfY29tcG9uZW50X2Nvbm5lY3RlZBgNIAEoCzIh",
            "Lldyb25nRG9vckNvbXBvbmVudENvbm5lY3RlZEVycm9ySAASKQoKZG9vcl9l",
            "cnJvchgOIAEoCzITLkRvb3JDb21wb25lbnRFcnJvckgAElMKJWRvb3Jfc2Vy",
            "dmljZV9jb21wb25lbnRfcmVxdWlyZWRfZXJyb3IYGSABKAsyIi5Eb29yU2Vy",
            "dmljZUNvbXBvbmVudFJlcXVpcmVkRXJyb3JIABJXCidkb29yX3NlcnZpY2Vf",
            "Y29tcG9uZW50X3Byb2hpYml0ZWRfZXJyb3IYGiABKAsyJC5Eb29yU2Vydmlj",
            "ZUNvbXBvbmVudFByb2hpYml0ZWRFcnJvckgAEiMKDGJ4cF9yZl9lcnJvchgQ",
            "IAEoCzILLkJ4cFJmRXJyb3JIABI3Chd0YXBfZ2V0X2tleV9lbnRyeV9lcnJv",
            "chgXIAEoCzIULlRhcEdldEtleUVudHJ5RXJyb3JIABI/Cht0YXBfbm9fc2Vz",
            "c2lvbl9hY3RpdmVfZXJyb3IYHiABKAsyGC5UYXBOb1Nlc3Npb25BY3RpdmVF",
            "cnJvckgAEi0KEWVycl96a3pfdmVyZ2Vzc2VuGCAgASgLMhAuRXJyWmt6VmVy",
            "Z2Vzc2VuSAASJwoOYnhwX3BpbmdfZXJyb3IYISABKAsyDS5CeHBQaW5nRXJy",
            "b3JIAEIGCgRpbmZvIm8KEU9rUmVzcG9uc2VPckVycm9yEikKCHJlc3BvbnNl",
            "GAEgASgLMhUuT2tSZXNwb25zZU9yRXJyb3IuT2tIABIfCgVlcnJvchgCIAEo",
            "CzIOLkVycm9yUmVzcG9uc2VIABoECgJPa0IICgZyZXN1bHQiQwoQUHJvZ3Jl",
            "c3NSZXNwb25zZRIQCghwcm9ncmVzcxgBIAEoBRILCgNtYXgYAiABKAUSEAoI",
            "ZmluaXNoZWQYAyABKAgiRgoQV1NTUEVycm9yRGV0YWlscxIYChB3c3NwX3N0",
            "YXR1c19jb2RlGAEgASgNEhgKEHdzc3Bfc3RhdHVzX3RleHQYAiABKAkiHwoM",
            "R2VuZXJpY0Vycm9yEg8KB21lc3NhZ2UYASABKAkiNwoJV1NTUEVycm9yEioK",
            "D3dzc3BfZXJyb3JfbGlzdBgBIAMoCzIRLldTU1BFcnJvckRldGFpbHMiPAoI",
            "TlhQRXJyb3ISFwoPbnhwX3N0YXR1c19jb2RlGAEgASgNEhcKD254cF9zdGF0",
            "dXNfbmFtZRgCIAEoCSIZChdTaW11bGF0b3JOb3RBY3RpdmVFcnJvciItChRO",
            "b0tleXNGb3JBbmxhZ2VFcnJvchIVCg1hbmxhZ2VubnVtbWVyGAEgASgJIkQK",
            "FEtleU5vdEF2YWlsYWJsZUVycm9yEhoKDWFubGFnZW5udW1tZXIYASABKAlI",
            "AIgBAUIQCg5fYW5sYWdlbm51bW1lciLnAQoYQ29tbWFuZE5vdFN1cHBvcnRl",
            "ZEVycm9yEhQKDGNvbW1hbmRfbmFtZRgBIAEoCRIVCgtkZXNjcmlwdGlvbhgC",
            "IAEoCUgAEk4KFmZ3X3ZlcnNpb25fcmVxdWlyZW1lbnQYAyABKAsyLC5Db21t",
            "YW5kTm90U3VwcG9ydGVkRXJyb3IuVmVyc2lvblJlcXVpcmVtZW50SAAaRAoS",
            "VmVyc2lvblJlcXVpcmVtZW50EhcKD21pbmltdW1fdmVyc2lvbhgBIAEoCRIV",
            "Cg1mb3VuZF92ZXJzaW9uGAIgASgJQggKBnJlYXNvbiJeCh9Db21wb25lbnRX",
            "cm9uZ1N5c3RlbU51bWJlckVycm9yEhsKE2ZvdW5kX3N5c3RlbV9udW1iZXIY",
            "ASABKAkSHgoWZXhwZWN0ZWRfc3lzdGVtX251bWJlchgCIAEoCSKxAQokQ29t",
            "cG9uZW50Q2hhbmdlU3lzdGVtSW5jb21wbGV0ZUVycm9yEiEKGWNoYW5nZV9z",
            "eXN0ZW1fc3RhdHVzX2NvZGUYASABKA0SIQoZY2hhbmdlX3N5c3RlbV9zdGF0",
            "dXNfdGV4dBgCIAEoCRINCgV3aHVpZBgDIAEoDRIZChFzeXN0ZW1fbnVtYmVy",
            "X29sZBgEIAEoCRIZChFzeXN0ZW1fbnVtYmVyX25ldxgFIAEoCSIUChJOb0Rl",
            "dmljZUZvdW5kRXJyb3IiGAoWRGV2aWNlVHlwZVVua25vd25FcnJvciI2CiBC",
            "eHBUaW1lTWlzbWF0Y2hBZnRlclNldFRpbWVFcnJvchISCgpkaWZmZXJlbmNl",
            "GAEgASgNIkQKI0J4cEhhc09wZW5UcmFuc2FjdGlvbnNPckV2ZW50c0Vycm9y",
            "Eh0KFWN1cnJlbnRfc3lzdGVtX251bWJlchgBIAEoCSKcAQoXQnhwVW5leHBl",
            "Y3RlZFdodWlkRXJyb3ISEwoLZm91bmRfd2h1aWQYASABKA0SFgoOZXhwZWN0",
            "ZWRfd2h1aWQYAiABKA0SEAoGaXNfdXNiGAMgASgISAASHQoTdGNwaXBfaG9z",
            "dF9hbmRfcG9ydBgEIAEoCUgAEhUKC3NlcmlhbF9wb3J0GAUgASgJSABCDAoK",
            "Y29ubmVjdGlvbiJACghCeHBFcnJvchITCgtzdGF0dXNfY29kZRgBIAEoBRIM",
            "CgRwYXRoGAIgAygJEhEKCWV4Y2VwdGlvbhgDIAEoCSIZChdOb1RyYW5zcG9u",
            "ZGVyRm91bmRFcnJvciJ0ChVLZXlXcm9uZ0NhcmRUeXBlRXJyb3ISLgoSZXhw",
            "ZWN0ZWRfY2FyZF90eXBlGAEgASgOMhIuVHJhbnNwb25kZXJEZXNpZ24SKwoP",
            "Zm91bmRfY2FyZF90eXBlGAIgASgOMhIuVHJhbnNwb25kZXJEZXNpZ24irwEK",
            "EUtleVdyb25nQ2FyZEVycm9yEhgKEGZvdW5kX2NhcmRfd2h1aWQYASABKA0S",
            "FwoPZm91bmRfY2FyZF9zbWlkGAIgASgNEhgKEGZvdW5kX2NhcmRfbnhwaWQY",
            "AyABKAkSIAoYZm91bmRfY2FyZF96dXNhdHprZW5udW5nGAQgASgJEisKD2Zv",
            "dW5kX2NhcmRfdHlwZRgFIAEoDjISLlRyYW5zcG9uZGVyRGVzaWduImQKIUtl",
            "eUxvZ2luVGltZXN0YW1wSXNEaWZmZXJlbnRFcnJvchI/Chtmb3VuZF9yZWdp",
            "c3RyYXRpb25fZGF0ZXRpbWUYASABKAsyGi5nb29nbGUucHJvdG9idWYuVGlt",
            "ZXN0YW1wIhoKGEtleU5vdFdoQXBwbGljYXRpb25FcnJvciI7Ch1LZXlCb29r",
            "VXBPcGVyYXRpb25BY3RpdmVFcnJvchIaChJjdXJyZW50X2Jvb2tfdXBfaWQY",
            "ASABKAUiXQohS2V5Qm9va1VwT3BlcmF0aW9uSWRNaXNtYXRjaEVycm9yEhwK",
            "FGF0dGVtcHRlZF9ib29rX3VwX2lkGAEgASgFEhoKEmN1cnJlbnRfYm9va191",
            "cF9pZBgCIAEoBSJGCg5Qcm9nYWRhcHRFcnJvchITCgtzdGF0dXNfY29kZRgB",
            "IAEoBRIMCgRwYXRoGAIgAygJEhEKCWV4Y2VwdGlvbhgDIAEoCSJKChJEb29y",
            "Q29tcG9uZW50RXJyb3ISEwoLc3RhdHVzX2NvZGUYASABKAUSDAoEcGF0aBgC",
            "IAMoCRIRCglleGNlcHRpb24YAyABKAkiTwogV3JvbmdEb29yQ29tcG9uZW50",
            "Q29ubmVjdGVkRXJyb3ISEwoLZm91bmRfd2h1aWQYASABKA0SFgoOZXhwZWN0",
            "ZWRfd2h1aWQYAiABKA0iIwohRG9vclNlcnZpY2VDb21wb25lbnRSZXF1aXJl",
            "ZEVycm9yIiUKI0Rvb3JTZXJ2aWNlQ29tcG9uZW50UHJvaGliaXRlZEVycm9y",
            "IkIKCkJ4cFJmRXJyb3ISEwoLc3RhdHVzX2NvZGUYASABKAUSDAoEcGF0aBgC",
            "IAMoCRIRCglleGNlcHRpb24YAyABKAkiFQoTVGFwR2V0S2V5RW50cnlFcnJv",
            "ciIZChdUYXBOb1Nlc3Npb25BY3RpdmVFcnJvciIRCg9FcnJaa3pWZXJnZXNz",
            "ZW4iDgoMQnhwUGluZ0Vycm9yQh+qAhxibHVlQ29udHJv",
            "bEFQSS5XaENvbW0uQ29tbW9uYgZwcm90bzM="));
      // FromGeneratedCode parses the bytes and links them to the dependency descriptors, which
      // must match the imports recorded in those bytes. The outer GeneratedClrTypeInfo passes null
      // for enums and extensions and lists the messages, matched to descriptor messages by
      // position, so their order matters. Each entry gives the CLR type, its parser, property
      // names in field order, oneof names and nested types. For example, OkResponseOrError lists
      // Response and Error, the oneof Result and the nested Ok message. KeyNotAvailableError names
      // Anlagennummer both as a property and as a oneof, giving that single field its own case.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::blueControlAPI.WhComm.Common.TeltetixEnumsReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.ErrorResponse), global::blueControlAPI.WhComm.Common.ErrorResponse.Parser, new[]{ "Message", "GenericError", "WsspError", "NxpError", "SimulatorNotActiveError", "NoKeysForAnlageError", "KeyNotAvailableError", "CommandNotSupportedError", "NoDeviceFoundError", "DeviceTypeUnknownError", "ComponentWrongSystemNumberError", "ComponentChangeSystemIncompleteError", "BxpError", "BxpTimeMismatchAfterSetTimeError", "BxpHasOpenTransactionsOrEventsError", "BxpUnexpectedLanbenexError", "NoTransponderFoundError", "KeyWrongCardTypeError", "KeyWrongCardError", "KeyLoginTimestampIsDifferentError", "KeyNotWhApplicationError", "KeyBookUpOperationActiveError", "KeyBookUpOperationIdMismatchError", "ProgadaptError", "WrongDoorComponentConnected", "DoorError", "DoorServiceComponentRequiredError", "DoorServiceComponentProhibitedError", "BxpRfError", "TapGetKeyEntryError", "TapNoSessionActiveError", "ErrZkzVergessen", "BxpPingError" }, new[]{ "Info" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.OkResponseOrError), global::blueControlAPI.WhComm.Common.OkResponseOrError.Parser, new[]{ "Response", "Error" }, new[]{ "Result" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.OkResponseOrError.Types.Ok), global::blueControlAPI.WhComm.Common.OkResponseOrError.Types.Ok.Parser, null, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.ProgressResponse), global::blueControlAPI.WhComm.Common.ProgressResponse.Parser, new[]{ "Progress", "Max", "Finished" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.WSSPErrorDetails), global::blueControlAPI.WhComm.Common.WSSPErrorDetails.Parser, new[]{ "WsspStatusCode", "WsspStatusText" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.GenericError), global::blueControlAPI.WhComm.Common.GenericError.Parser, new[]{ "Message" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.WSSPError), global::blueControlAPI.WhComm.Common.WSSPError.Parser, new[]{ "WsspErrorList" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.NXPError), global::blueControlAPI.WhComm.Common.NXPError.Parser, new[]{ "NxpStatusCode", "NxpStatusName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.SimulatorNotActiveError), global::blueControlAPI.WhComm.Common.SimulatorNotActiveError.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.NoKeysForAnlageError), global::blueControlAPI.WhComm.Common.NoKeysForAnlageError.Parser, new[]{ "Anlagennummer" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.KeyNotAvailableError), global::blueControlAPI.WhComm.Common.KeyNotAvailableError.Parser, new[]{ "Anlagennummer" }, new[]{ "Anlagennummer" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.CommandNotSupportedError), global::blueControlAPI.WhComm.Common.CommandNotSupportedError.Parser, new[]{ "CommandName", "Description", "FwVersionRequirement" }, new[]{ "Reason" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.CommandNotSupportedError.Types.VersionRequirement), global::blueControlAPI.WhComm.Common.CommandNotSupportedError.Types.VersionRequirement.Parser, new[]{ "MinimumVersion", "FoundVersion" }, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.ComponentWrongSystemNumberError), global::blueControlAPI.WhComm.Common.ComponentWrongSystemNumberError.Parser, new[]{ "FoundSystemNumber", "ExpectedSystemNumber" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.ComponentChangeSystemIncompleteError), global::blueControlAPI.WhComm.Common.ComponentChangeSystemIncompleteError.Parser, new[]{ "ChangeSystemStatusCode", "ChangeSystemStatusText", "Lanbenex", "SystemNumberOld", "SystemNumberNew" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.NoDeviceFoundError), global::blueControlAPI.WhComm.Common.NoDeviceFoundError.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.DeviceTypeUnknownError), global::blueControlAPI.WhComm.Common.DeviceTypeUnknownError.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.BxpTimeMismatchAfterSetTimeError), global::blueControlAPI.WhComm.Common.BxpTimeMismatchAfterSetTimeError.Parser, new[]{ "Difference" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.BxpHasOpenTransactionsOrEventsError), global::blueControlAPI.WhComm.Common.BxpHasOpenTransactionsOrEventsError.Parser, new[]{ "CurrentSystemNumber" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.BxpUnexpectedLanbenexError), global::blueControlAPI.WhComm.Common.BxpUnexpectedLanbenexError.Parser, new[]{ "FoundLanbenex", "ExpectedLanbenex", "IsUsb", "TcpipHostAndPort", "SerialPort" }, new[]{ "Connection" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.BxpError), global::blueControlAPI.WhComm.Common.BxpError.Parser, new[]{ "StatusCode", "Path", "Exception" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.NoTransponderFoundError), global::blueControlAPI.WhComm.Common.NoTransponderFoundError.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.KeyWrongCardTypeError), global::blueControlAPI.WhComm.Common.KeyWrongCardTypeError.Parser, new[]{ "ExpectedCardType", "FoundCardType" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.KeyWrongCardError), global::blueControlAPI.WhComm.Common.KeyWrongCardError.Parser, new[]{ "FoundCardLanbenex", "FoundCardSmid", "FoundCardNxpid", "FoundCardZusatzkennung", "FoundCardType" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.KeyLoginTimestampIsDifferentError), global::blueControlAPI.WhComm.Common.KeyLoginTimestampIsDifferentError.Parser, new[]{ "FoundRegistrationDatetime" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.KeyNotWhApplicationError), global::blueControlAPI.WhComm.Common.KeyNotWhApplicationError.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.KeyBookUpOperationActiveError), global::blueControlAPI.WhComm.Common.KeyBookUpOperationActiveError.Parser, new[]{ "CurrentBookUpId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.KeyBookUpOperationIdMismatchError), global::blueControlAPI.WhComm.Common.KeyBookUpOperationIdMismatchError.Parser, new[]{ "AttemptedBookUpId", "CurrentBookUpId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.ProgadaptError), global::blueControlAPI.WhComm.Common.ProgadaptError.Parser, new[]{ "StatusCode", "Path", "Exception" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.DoorComponentError), global::blueControlAPI.WhComm.Common.DoorComponentError.Parser, new[]{ "StatusCode", "Path", "Exception" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.WrongDoorComponentConnectedError), global::blueControlAPI.WhComm.Common.WrongDoorComponentConnectedError.Parser, new[]{ "FoundLanbenex", "ExpectedLanbenex" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.DoorServiceComponentRequiredError), global::blueControlAPI.WhComm.Common.DoorServiceComponentRequiredError.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.DoorServiceComponentProhibitedError), global::blueControlAPI.WhComm.Common.DoorServiceComponentProhibitedError.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.BxpRfError), global::blueControlAPI.WhComm.Common.BxpRfError.Parser, new[]{ "StatusCode", "Path", "Exception" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.TapGetKeyEntryError), global::blueControlAPI.WhComm.Common.TapGetKeyEntryError.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.TapNoSessionActiveError), global::blueControlAPI.WhComm.Common.TapNoSessionActiveError.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.ErrZkzVergessen), global::blueControlAPI.WhComm.Common.ErrZkzVergessen.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.BxpPingError), global::blueControlAPI.WhComm.Common.BxpPingError.Parser, null, null, null, null, null)
          }));
    }

    #endregion

  }
}

#endregion Designer generated code
