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
      // Returns the single shared descriptor for this schema file. Message classes and other files
      // that import this one reach their reflection data through this property, so the first read
      // triggers the static constructor. That read can throw if the embedded data fails to load.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only by the static constructor and never changed afterwards. Code outside this
    /// class sees it only through Descriptor, after initialization has completed.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Static constructor runs once per AppDomain before the first access to Descriptor, and the
    /// runtime serializes that first run across threads. Because of this, no locking is needed
    /// around building the descriptor. An exception here is cached by the runtime and rethrown on
    /// every later access, so a failure is permanent for the life of the process.
    /// </summary>
    static TeltetixErrorsReflection() {
      // The serialized file descriptor is split into string pieces only to keep lines short;
      // concatenation restores the exact Base64 text. Every character matters. Editing any piece
      // by hand corrupts the decoded bytes, and FromGeneratedCode then throws during type
      // initialization. After that, every access to this class and to the message types that
      // depend on it fails with TypeInitializationException. Change the schema and regenerate
      // rather than touching this text.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CjB3aGNvbW1fYmx1ZWNvbnRyb2wvcHJvdG9fZ2VuL3doY29tbV9lcnJvcnMu",
            "cHJvdG8aL3doY29tbV9ibHVlY29udHJvbC9wcm90b19nZW4vd2hjb21tX2Vu",
            "dW1zLnByb3RvGh9nb29nbGUvcHJvdG9idWYvdGltZXN0YW1wLnByb3RvIp0P",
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
            "cnJvckgAQgYKBGluZm8ibwoRT2tSZXNwb25zZU9yRXJyb3ISKQoIcmVzcG9u",
            "c2UYASABKAsyFS5Pa1Jlc3BvbnNlT3JFcnJvci5Pa0gAEh8KBWVycm9yGAIg",
            "ASgLMg4uRXJyb3JSZXNwb25zZUgAGgQKAk9rQggKBnJlc3VsdCJDChBQcm9n",
            "cmVzc1Jlc3BvbnNlEhAKCHByb2dyZXNzGAEgASgFEgsKA21heBgCIAEoBRIQ",
            "CghmaW5pc2hlZBgDIAEoCCJGChBXU1NQRXJyb3JEZXRhaWxzEhgKEHdzc3Bf",
            "c3RhdHVzX2NvZGUYASABKA0SGAoQd3NzcF9zdGF0dXNfdGV4dBgCIAEoCSIf",
            "CgxHZW5lcmljRXJyb3ISDwoHbWVzc2FnZRgBIAEoCSI3CglXU1NQRXJyb3IS",
            "KgoPd3NzcF9lcnJvcl9saXN0GAEgAygLMhEuV1NTUEVycm9yRGV0YWlscyI8",
            "CghOWFBFcnJvchIXCg9ueHBfc3RhdHVzX2NvZGUYASABKA0SFwoPbnhwX3N0",
            "YXR1c19uYW1lGAIgASgJIhkKF1NpbXVsYXRvck5vdEFjdGl2ZUVycm9yIi0K",
            "FE5vS2V5c0ZvckFubGFnZUVycm9yEhUKDWFubGFnZW5udW1tZXIYASABKAki",
            "RAoUS2V5Tm90QXZhaWxhYmxlRXJyb3ISGgoNYW5sYWdlbm51bW1lchgBIAEo",
            "CUgAiAEBQhAKDl9hbmxhZ2VubnVtbWVyIucBChhDb21tYW5kTm90U3VwcG9y",
            "dGVkRXJyb3ISFAoMY29tbWFuZF9uYW1lGAEgASgJEhUKC2Rlc2NyaXB0aW9u",
            "GAIgASgJSAASTgoWZndfdmVyc2lvbl9yZXF1aXJlbWVudBgDIAEoCzIsLkNv",
            "bW1hbmROb3RTdXBwb3J0ZWRFcnJvci5WZXJzaW9uUmVxdWlyZW1lbnRIABpE",
            "ChJWZXJzaW9uUmVxdWlyZW1lbnQSFwoPbWluaW11bV92ZXJzaW9uGAEgASgJ",
            "EhUKDWZvdW5kX3ZlcnNpb24YAiABKAlCCAoGcmVhc29uIl4KH0NvbXBvbmVu",
            "dFdyb25nU3lzdGVtTnVtYmVyRXJyb3ISGwoTZm91bmRfc3lzdGVtX251bWJl",
            "chgBIAEoCRIeChZleHBlY3RlZF9zeXN0ZW1fbnVtYmVyGAIgASgJIrEBCiRD",
            "b21wb25lbnRDaGFuZ2VTeXN0ZW1JbmNvbXBsZXRlRXJyb3ISIQoZY2hhbmdl",
            "X3N5c3RlbV9zdGF0dXNfY29kZRgBIAEoDRIhChljaGFuZ2Vfc3lzdGVtX3N0",
            "YXR1c190ZXh0GAIgASgJEg0KBXdodWlkGAMgASgNEhkKEXN5c3RlbV9udW1i",
            "ZXJfb2xkGAQgASgJEhkKEXN5c3RlbV9udW1iZXJfbmV3GAUgASgJIhQKEk5v",
            "RGV2aWNlRm91bmRFcnJvciIYChZEZXZpY2VUeXBlVW5rbm93bkVycm9yIjYK",
            "IEJ4cFRpbWVNaXNtYXRjaEFmdGVyU2V0VGltZUVycm9yEhIKCmRpZmZlcmVu",
            "Y2UYASABKA0iRAojQnhwSGFzT3BlblRyYW5zYWN0aW9uc09yRXZlbnRzRXJy",
            "b3ISHQoVY3VycmVudF9zeXN0ZW1fbnVtYmVyGAEgASgJIpwBChdCeHBVbmV4",
            "cGVjdGVkV2h1aWRFcnJvchITCgtmb3VuZF93aHVpZBgBIAEoDRIWCg5leHBl",
            "Y3RlZF93aHVpZBgCIAEoDRIQCgZpc191c2IYAyABKAhIABIdChN0Y3BpcF9o",
            "b3N0X2FuZF9wb3J0GAQgASgJSAASFQoLc2VyaWFsX3BvcnQYBSABKAlIAEIM",
            "Cgpjb25uZWN0aW9uIkAKCEJ4cEVycm9yEhMKC3N0YXR1c19jb2RlGAEgASgF",
            "EgwKBHBhdGgYAiADKAkSEQoJZXhjZXB0aW9uGAMgASgJIhkKF05vVHJhbnNw",
            "b25kZXJGb3VuZEVycm9yInQKFUtleVdyb25nQ2FyZFR5cGVFcnJvchIuChJl",
            "eHBlY3RlZF9jYXJkX3R5cGUYASABKA4yEi5UcmFuc3BvbmRlckRlc2lnbhIr",
            "Cg9mb3VuZF9jYXJkX3R5cGUYAiABKA4yEi5UcmFuc3BvbmRlckRlc2lnbiKv",
            "AQoRS2V5V3JvbmdDYXJkRXJyb3ISGAoQZm91bmRfY2FyZF93aHVpZBgBIAEo",
            "DRIXCg9mb3VuZF9jYXJkX3NtaWQYAiABKA0SGAoQZm91bmRfY2FyZF9ueHBp",
            "ZBgDIAEoCRIgChhmb3VuZF9jYXJkX3p1c2F0emtlbm51bmcYBCABKAkSKwoP",
            "Zm91bmRfY2FyZF90eXBlGAUgASgOMhIuVHJhbnNwb25kZXJEZXNpZ24iZAoh",
            "S2V5TG9naW5UaW1lc3RhbXBJc0RpZmZlcmVudEVycm9yEj8KG2ZvdW5kX3Jl",
            "Z2lzdHJhdGlvbl9kYXRldGltZRgBIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5U",
            "aW1lc3RhbXAiGgoYS2V5Tm90V2hBcHBsaWNhdGlvbkVycm9yIjsKHUtleUJv",
            "b2tVcE9wZXJhdGlvbkFjdGl2ZUVycm9yEhoKEmN1cnJlbnRfYm9va191cF9p",
            "ZBgBIAEoBSJdCiFLZXlCb29rVXBPcGVyYXRpb25JZE1pc21hdGNoRXJyb3IS",
            "HAoUYXR0ZW1wdGVkX2Jvb2tfdXBfaWQYASABKAUSGgoSY3VycmVudF9ib29r",
            "X3VwX2lkGAIgASgFIkYKDlByb2dhZGFwdEVycm9yEhMKC3N0YXR1c19jb2Rl",
            "GAEgASgFEgwKBHBhdGgYAiADKAkSEQoJZXhjZXB0aW9uGAMgASgJIkoKEkRv",
            "b3JDb21wb25lbnRFcnJvchITCgtzdGF0dXNfY29kZRgBIAEoBRIMCgRwYXRo",
            "GAIgAygJEhEKCWV4Y2VwdGlvbhgDIAEoCSJPCiBXcm9uZ0Rvb3JDb21wb25l",
            "bnRDb25uZWN0ZWRFcnJvchITCgtmb3VuZF93aHVpZBgBIAEoDRIWCg5leHBl",
            "Y3RlZF93aHVpZBgCIAEoDSIjCiFEb29yU2VydmljZUNvbXBvbmVudFJlcXVp",
            "cmVkRXJyb3IiJQojRG9vclNlcnZpY2VDb21wb25lbnRQcm9oaWJpdGVkRXJy",
            "b3IiQgoKQnhwUmZFcnJvchITCgtzdGF0dXNfY29kZRgBIAEoBRIMCgRwYXRo",
            "GAIgAygJEhEKCWV4Y2VwdGlvbhgDIAEoCSIVChNUYXBHZXRLZXlFbnRyeUVy",
            "cm9yIhkKF1RhcE5vU2Vzc2lvbkFjdGl2ZUVycm9yQh+qAhxibHVlQ29udHJv",
            "bEFQSS5XaENvbW0uQ29tbW9uYgZwcm90bzM="));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::blueControlAPI.WhComm.Common.TeltetixEnumsReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.ErrorResponse), global::blueControlAPI.WhComm.Common.ErrorResponse.Parser, new[]{ "Message", "GenericError", "WsspError", "NxpError", "SimulatorNotActiveError", "NoKeysForAnlageError", "KeyNotAvailableError", "CommandNotSupportedError", "NoDeviceFoundError", "DeviceTypeUnknownError", "ComponentWrongSystemNumberError", "ComponentChangeSystemIncompleteError", "BxpError", "BxpTimeMismatchAfterSetTimeError", "BxpHasOpenTransactionsOrEventsError", "BxpUnexpectedLanbenexError", "NoTransponderFoundError", "KeyWrongCardTypeError", "KeyWrongCardError", "KeyLoginTimestampIsDifferentError", "KeyNotWhApplicationError", "KeyBookUpOperationActiveError", "KeyBookUpOperationIdMismatchError", "ProgadaptError", "WrongDoorComponentConnected", "DoorError", "DoorServiceComponentRequiredError", "DoorServiceComponentProhibitedError", "BxpRfError", "TapGetKeyEntryError", "TapNoSessionActiveError" }, new[]{ "Info" }, null, null, null),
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
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Common.TapNoSessionActiveError), global::blueControlAPI.WhComm.Common.TapNoSessionActiveError.Parser, null, null, null, null, null)
          }));
    }

    #endregion

  }
}

#endregion Designer generated code
