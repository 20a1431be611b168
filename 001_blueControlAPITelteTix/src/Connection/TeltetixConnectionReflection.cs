#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace blueControlAPI.WhComm.Connection {

  /// <summary>Holder for reflection information generated from teltetix_bluecontrol/proto_gen/teltetix_connection.proto</summary>
  public static partial class TeltetixConnectionReflection {

    #region Descriptor
    /// <summary>File descriptor for teltetix_bluecontrol/proto_gen/teltetix_connection.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns whatever the static constructor stored. C# runs that constructor before the first
      // access to any static member, so a caller sees a finished descriptor here. If the
      // constructor threw, every access raises TypeInitializationException instead of returning a
      // value.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only in the static constructor and read only through Descriptor. After type
    /// initialization it holds one instance that all callers share, and no code shown reassigns it.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this at most once per application domain and lets only one thread execute
    /// it. Concurrent first reads of Descriptor therefore block until it finishes and then share
    /// the same result. An exception thrown here, from Base64 decoding or from descriptor building,
    /// leaves the class unusable for the rest of the process.
    /// </summary>
    static TeltetixConnectionReflection() {
      // The serialized descriptor is stored as Base64 split into short literals, and string.Concat
      // joins them in order before decoding. The chunk boundaries carry no meaning; only the
      // joined text does. Inserting, dropping or reordering a chunk changes the bytes, so decoding
      // either throws or yields a descriptor that no longer lines up with the type table passed
      // below.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CjR3aGNvbW1fYmx1ZWNvbnRyb2wvcHJvdG9fZ2VuL3doY29tbV9jb25uZWN0",
            "aW9uLnByb3RvGi93aGNvbW1fYmx1ZWNvbnRyb2wvcHJvdG9fZ2VuL3doY29t",
            "bV9lbnVtcy5wcm90bxowd2hjb21tX2JsdWVjb250cm9sL3Byb3RvX2dlbi93",
            "aGNvbW1fZXJyb3JzLnByb3RvIrEBCh1HZXRDb25uZWN0ZWREZXZpY2VUeXBl",
            "UmVxdWVzdBIgCgZ2aWFfaXAYASABKAsyEC5Db25uZWN0aW9uVmlhSXASTwoa",
            "ZXhwZWN0ZWRfcmVzcG9uc2Vfb3JfZXJyb3IYAiABKAsyJi5HZXRDb25uZWN0",
            "ZWREZXZpY2VUeXBlUmVzcG9uc2VPckVycm9ySACIAQFCHQobX2V4cGVjdGVk",
            "X3Jlc3BvbnNlX29yX2Vycm9yIocBCiVHZXRDb25uZWN0ZWREZXZpY2VUeXBl",
            "UmVzcG9uc2VPckVycm9yEjMKCHJlc3BvbnNlGAEgASgLMh8uR2V0Q29ubmVj",
            "dGVkRGV2aWNlVHlwZVJlc3BvbnNlSAASHwoFZXJyb3IYAiABKAsyDi5FcnJv",
            "clJlc3BvbnNlSABCCAoGcmVzdWx0IrQCCh5HZXRDb25uZWN0ZWREZXZpY2VU",
            "eXBlUmVzcG9uc2USMgoEdHlwZRgBIAEoDjIkLkdldENvbm5lY3RlZERldmlj",
            "ZVR5cGVSZXNwb25zZS5UeXBlEjYKBnZlbmRvchgCIAEoDjImLkdldENvbm5l",
            "Y3RlZERldmljZVR5cGVSZXNwb25zZS5WZW5kb3ISEgoFd2h1aWQYAyABKA1I",
            "AIgBASI5CgRUeXBlEhAKDFVOS05PV05fVFlQRRAAEgcKA0JYUBABEg0KCUNP",
            "TVNFUlZFUhACEgcKA1pLWhADIk0KBlZlbmRvchISCg5VTktOT1dOX1ZFTkRP",
            "UhAAEgwKCFdJTktIQVVTEAESFwoTV0lFU0VNQU5OX1VORF9USEVJUxACEggK",
            "BE1PWEEQA0IICgZfd2h1aWQivQIKGkNoZWNrQ29ubmVjdGlvblBhdGhSZXF1",
            "ZXN0EigKDmJ4cF9jb25uZWN0aW9uGAEgASgLMg4uQnhwQ29ubmVjdGlvbkgA",
            "EjQKFHByb2dhZGFwdF9jb25uZWN0aW9uGAIgASgLMhQuUHJvZ2FkYXB0Q29u",
            "bmVjdGlvbkgAEkIKDHNlYXJjaF9kZXB0aBgDIAEoDjInLkNoZWNrQ29ubmVj",
            "dGlvblBhdGhSZXF1ZXN0LlNlYXJjaERlcHRoSAGIAQEiXAoLU2VhcmNoRGVw",
            "dGgSCwoHQlhQUkZGRRAAEg0KCVBST0dBREFQVBABEggKBERPT1IQAhIdChlD",
            "T05UUk9MX09SX0VUQl9NT1RPUl9VTklUEAMSCAoDQUxMEP8BQgwKCmNvbm5l",
            "Y3Rpb25CDwoNX3NlYXJjaF9kZXB0aCKBAQoiQ2hlY2tDb25uZWN0aW9uUGF0",
            "aFJlc3BvbnNlT3JFcnJvchIwCghyZXNwb25zZRgBIAEoCzIcLkNoZWNrQ29u",
            "bmVjdGlvblBhdGhSZXNwb25zZUgAEh8KBWVycm9yGAIgASgLMg4uRXJyb3JS",
            "ZXNwb25zZUgAQggKBnJlc3VsdCKKAwobQ2hlY2tDb25uZWN0aW9uUGF0aFJl",
            "c3BvbnNlEjQKCWluZm9fbGlzdBgBIAMoCzIhLkNoZWNrQ29ubmVjdGlvblBh",
            "dGhSZXNwb25zZS5JbmZvGssBCgRJbmZvEi0KA3R5cBgBIAEoDjIgLkNoZWNr",
            "Q29ubmVjdGlvblBhdGhSZXNwb25zZS5UeXASEgoKZndfdmVyc2lvbhgCIAEo",
            "CRISCgpibF92ZXJzaW9uGAMgASgJEhIKCmh3X3ZlcnNpb24YBCABKAkSDQoF",
            "d2h1aWQYBSABKA0SFQoNc3lzdGVtX251bWJlchgGIAEoCRIeCgdod190eXBl",
            "GAcgASgOMg0uSGFyZHdhcmVUeXBlEhIKCmxhdGVuY3lfbXMYCCABKA0iZwoD",
            "VHlwEgsKB1VOS05PV04QABIHCgNCWFAQARILCgdCWFBSRkZFEAISDQoJUFJP",
            "R0FEQVBUEAMSCAoERE9PUhAEEhAKDENPTlRST0xfVU5JVBAFEhIKDkVUQl9N",
            "T1RPUl9VTklUEAYiLQoPQ29ubmVjdGlvblZpYUlwEgwKBGhvc3QYASABKAkS",
            "DAoEcG9ydBgCIAEoDSIjChNDb25uZWN0aW9uVmlhU2VyaWFsEgwKBHBvcnQY",
            "ASABKAkiQAoQQ29ubmVjdGlvblZpYVVzYhIaCg1zZXJpYWxfbnVtYmVyGAEg",
            "ASgJSACIAQFCEAoOX3NlcmlhbF9udW1iZXIiMAoXQ29ubmVjdGlvblZpYUdy",
            "cGNTdHJlYW0SFQoNY29ubmVjdGlvbl9pZBgBIAEoCSJzChNDb21TZXJ2ZXJD",
            "b25uZWN0aW9uEiIKBnZpYV9pcBgBIAEoCzIQLkNvbm5lY3Rpb25WaWFJcEgA",
            "EioKCnZpYV9zZXJpYWwYAiABKAsyFC5Db25uZWN0aW9uVmlhU2VyaWFsSABC",
            "DAoKY29ubmVjdGlvbiKEAQoWQ29ubmVjdGlvblZpYUNvbVNlcnZlchIoCgpj",
            "b25uZWN0aW9uGAEgASgLMhQuQ29tU2VydmVyQ29ubmVjdGlvbhIPCgV3aHVp",
            "ZBgCIAEoDUgAEhYKDHdzc3BfYWRkcmVzcxgDIAEoBUgAQhcKFXdodWlkX29y",
            "X3dzc3BfYWRkcmVzcyL6AgoNQnhwQ29ubmVjdGlvbhI1ChJjb25uZWN0aW9u",
            "c190b190cnkYAiADKAsyGS5CeHBDb25uZWN0aW9uLkNvbm5lY3Rpb24SGwoO",
            "ZXhwZWN0ZWRfd2h1aWQYAyABKA1IAIgBARI6Chdjb25uZWN0aW9uX3RvX3Ry",
            "eV9maXJzdBgEIAEoCzIZLkJ4cENvbm5lY3Rpb24uQ29ubmVjdGlvbhrFAQoK",
            "Q29ubmVjdGlvbhIiCgZ2aWFfaXAYASABKAsyEC5Db25uZWN0aW9uVmlhSXBI",
            "ABIqCgp2aWFfc2VyaWFsGAIgASgLMhQuQ29ubmVjdGlvblZpYVNlcmlhbEgA",
            "EiQKB3ZpYV91c2IYAyABKAsyES5Db25uZWN0aW9uVmlhVXNiSAASMwoPdmlh",
            "X2dycGNfc3RyZWFtGAQgASgLMhguQ29ubmVjdGlvblZpYUdycGNTdHJlYW1I",
            "AEIMCgpjb25uZWN0aW9uQhEKD19leHBlY3RlZF93aHVpZCI2ChBDb25uZWN0",
            "aW9uVmlhQnhwEiIKCmNvbm5lY3Rpb24YASABKAsyDi5CeHBDb25uZWN0aW9u",
            "ItABChNQcm9nYWRhcHRDb25uZWN0aW9uEiQKB3ZpYV9ieHAYASABKAsyES5D",
            "b25uZWN0aW9uVmlhQnhwSAASKgoKdmlhX3NlcmlhbBgCIAEoCzIULkNvbm5l",
            "Y3Rpb25WaWFTZXJpYWxIABIkCgd2aWFfdXNiGAMgASgLMhEuQ29ubmVjdGlv",
            "blZpYVVzYkgAEjMKD3ZpYV9ncnBjX3N0cmVhbRgEIAEoCzIYLkNvbm5lY3Rp",
            "b25WaWFHcnBjU3RyZWFtSABCDAoKY29ubmVjdGlvbiJCChZDb25uZWN0aW9u",
            "VmlhUHJvZ2FkYXB0EigKCmNvbm5lY3Rpb24YASABKAsyFC5Qcm9nYWRhcHRD",
            "b25uZWN0aW9uIn8KDVRhcENvbm5lY3Rpb24SMAoNdmlhX2NvbXNlcnZlchgB",
            "IAEoCzIXLkNvbm5lY3Rpb25WaWFDb21TZXJ2ZXJIABIbCg5leHBlY3RlZF93",
            "aHVpZBgCIAEoDUgBiAEBQgwKCmNvbm5lY3Rpb25CEQoPX2V4cGVjdGVkX3do",
            "dWlkIngKEENvbm5lY3Rpb25WaWFUYXASIgoKY29ubmVjdGlvbhgBIAEoCzIO",
            "LlRhcENvbm5lY3Rpb24SDwoFd2h1aWQYAiABKA1IABIWCgx3c3NwX2FkZHJl",
            "c3MYAyABKAVIAEIXChV3aHVpZF9vcl93c3NwX2FkZHJlc3MiowEKDVprekNv",
            "bm5lY3Rpb24SIgoGdmlhX2lwGAEgASgLMhAuQ29ubmVjdGlvblZpYUlwSAAS",
            "MAoNdmlhX2NvbXNlcnZlchgCIAEoCzIXLkNvbm5lY3Rpb25WaWFDb21TZXJ2",
            "ZXJIABIbCg5leHBlY3RlZF93aHVpZBgDIAEoDUgBiAEBQgwKCmNvbm5lY3Rp",
            "b25CEQoPX2V4cGVjdGVkX3dodWlkIngKEENvbm5lY3Rpb25WaWFaa3oSIgoK",
            "Y29ubmVjdGlvbhgBIAEoCzIOLlprekNvbm5lY3Rpb24SDwoFd2h1aWQYAiAB",
            "KA1IABIWCgx3c3NwX2FkZHJlc3MYAyABKAVIAEIXChV3aHVpZF9vcl93c3Nw",
            "X2FkZHJlc3Mi1AEKDkRvb3JDb25uZWN0aW9uEjAKDXZpYV9wcm9nYWRhcHQY",
            "ASABKAsyFy5Db25uZWN0aW9uVmlhUHJvZ2FkYXB0SAASKgoKdmlhX3Nlcmlh",
            "bBgCIAEoCzIULkNvbm5lY3Rpb25WaWFTZXJpYWxIABIwCg12aWFfY29tc2Vy",
            "dmVyGAMgASgLMhcuQ29ubmVjdGlvblZpYUNvbVNlcnZlckgAEiQKB3ZpYV96",
            "a3oYBCABKAsyES5Db25uZWN0aW9uVmlhWmt6SABCDAoKY29ubmVjdGlvbiJ6",
            "ChFDb25uZWN0aW9uVmlhRG9vchIjCgpjb25uZWN0aW9uGAEgASgLMg8uRG9v",
            "ckNvbm5lY3Rpb24SDwoFd2h1aWQYAiABKA1IABIWCgx3c3NwX2FkZHJlc3MY",
            "AyABKAVIAEIXChV3aHVpZF9vcl93c3NwX2FkZHJlc3MipwEKF1N0ZXVlcmVp",
            "bmhlaXRDb25uZWN0aW9uEiQKB3ZpYV90YXAYASABKAsyES5Db25uZWN0aW9u",
            "VmlhVGFwSAASJgoIdmlhX2Rvb3IYAiABKAsyEi5Db25uZWN0aW9uVmlhRG9v",
            "ckgAEjAKDXZpYV9jb21zZXJ2ZXIYAyABKAsyFy5Db25uZWN0aW9uVmlhQ29t",
            "U2VydmVySABCDAoKY29ubmVjdGlvbiJ9ChlFdGJNb3RvcmVpbmhlaXRDb25u",
            "ZWN0aW9uEiYKCHZpYV9kb29yGAEgASgLMhIuQ29ubmVjdGlvblZpYURvb3JI",
            "ABIqCgp2aWFfc2VyaWFsGAIgASgLMhQuQ29ubmVjdGlvblZpYVNlcmlhbEgA",
            "QgwKCmNvbm5lY3Rpb24iywEKFVBpblRlcm1pbmFsQ29ubmVjdGlvbhIkCgd2",
            "aWFfdGFwGAEgASgLMhEuQ29ubmVjdGlvblZpYVRhcEgAEiYKCHZpYV9kb29y",
            "GAIgASgLMhIuQ29ubmVjdGlvblZpYURvb3JIABIwCg12aWFfY29tc2VydmVy",
            "GAMgASgLMhcuQ29ubmVjdGlvblZpYUNvbVNlcnZlckgAEiQKB3ZpYV96a3oY",
            "BCABKAsyES5Db25uZWN0aW9uVmlhWmt6SABCDAoKY29ubmVjdGlvbiJ4ChBU",
            "cmFuc3BDb25uZWN0aW9uEiQKB3ZpYV9ieHAYASABKAsyES5Db25uZWN0aW9u",
            "VmlhQnhwSAASMAoNdmlhX3Byb2dhZGFwdBgCIAEoCzIXLkNvbm5lY3Rpb25W",
            "aWFQcm9nYWRhcHRIAEIMCgpjb25uZWN0aW9uIhsKGURpc2NvdmVyVXNiRGV2",
            "aWNlc1JlcXVlc3QifwohRGlzY292ZXJVc2JEZXZpY2VzUmVzcG9uc2VPckVy",
            "cm9yEi8KCHJlc3BvbnNlGAEgASgLMhsuRGlzY292ZXJVc2JEZXZpY2VzUmVz",
            "cG9uc2VIABIfCgVlcnJvchgCIAEoCzIOLkVycm9yUmVzcG9uc2VIAEIICgZy",
            "ZXN1bHQiYAoaRGlzY292ZXJVc2JEZXZpY2VzUmVzcG9uc2USGwoHZGV2aWNl",
            "cxgBIAMoCzIKLlVzYkRldmljZRIlChFibHVlc21hcnRfZGV2aWNlcxgCIAMo",
            "CzIKLlVzYkRldmljZSK/AQoJVXNiRGV2aWNlEg0KBXdodWlkGAEgASgNEgwK",
            "BHBvcnQYAiABKAkSDAoEbmFtZRgDIAEoCRITCgtkZXNjcmlwdGlvbhgEIAEo",
            "CRIVCg1zZXJpYWxfbnVtYmVyGAUgASgJEhQKDG1hbnVmYWN0dXJlchgGIAEo",
            "CRIMCgRod2lkGAcgASgJEh0KFWNvbm5lY3Rpb25fc3VjY2Vzc2Z1bBgIIAEo",
            "CBIYChBjb25uZWN0aW9uX2Vycm9yGAkgASgJMssBCgpDb25uZWN0aW9uEmIK",
            "FkdldENvbm5lY3RlZERldmljZVR5cGUSHi5HZXRDb25uZWN0ZWREZXZpY2VU",
            "eXBlUmVxdWVzdBomLkdldENvbm5lY3RlZERldmljZVR5cGVSZXNwb25zZU9y",
            "RXJyb3IiABJZChNDaGVja0Nvbm5lY3Rpb25QYXRoEhsuQ2hlY2tDb25uZWN0",
            "aW9uUGF0aFJlcXVlc3QaIy5DaGVja0Nvbm5lY3Rpb25QYXRoUmVzcG9uc2VP",
            "ckVycm9yIgBCI6oCIGJsdWVDb250cm9sQVBJLldoQ29tbS5Db25uZWN0aW9u",
            "YgZwcm90bzM="));
      // The library checks the two dependency descriptors against the file's imports, so their
      // count and order must match; reading them also initializes those classes first. The two
      // nulls mean no top-level enums or extensions. Each inner entry pairs by position with a
      // message in the file, its property names matched to fields in order. A oneof named like its
      // single property, such as ExpectedResponseOrError or ExpectedLanbenex, tracks that field's
      // presence. DiscoverUsbDevicesRequest's null list means it has no fields, and
      // CheckConnectionPathResponse and BxpConnection carry nested message entries for Info and
      // Connection.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::blueControlAPI.WhComm.Common.TeltetixEnumsReflection.Descriptor, global::blueControlAPI.WhComm.Common.TeltetixErrorsReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Connection.GetConnectedDeviceTypeRequest), global::blueControlAPI.WhComm.Connection.GetConnectedDeviceTypeRequest.Parser, new[]{ "ViaIp", "ExpectedResponseOrError" }, new[]{ "ExpectedResponseOrError" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Connection.GetConnectedDeviceTypeResponseOrError), global::blueControlAPI.WhComm.Connection.GetConnectedDeviceTypeResponseOrError.Parser, new[]{ "Response", "Error" }, new[]{ "Result" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Connection.GetConnectedDeviceTypeResponse), global::blueControlAPI.WhComm.Connection.GetConnectedDeviceTypeResponse.Parser, new[]{ "Type", "Vendor", "Lanbenex" }, new[]{ "Lanbenex" }, new[]{ typeof(global::blueControlAPI.WhComm.Connection.GetConnectedDeviceTypeResponse.Types.Type), typeof(global::blueControlAPI.WhComm.Connection.GetConnectedDeviceTypeResponse.Types.Vendor) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Connection.CheckConnectionPathRequest), global::blueControlAPI.WhComm.Connection.CheckConnectionPathRequest.Parser, new[]{ "BxpConnection", "ProgadaptConnection", "SearchDepth" }, new[]{ "Connection", "SearchDepth" }, new[]{ typeof(global::blueControlAPI.WhComm.Connection.CheckConnectionPathRequest.Types.SearchDepth) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Connection.CheckConnectionPathResponseOrError), global::blueControlAPI.WhComm.Connection.CheckConnectionPathResponseOrError.Parser, new[]{ "Response", "Error" }, new[]{ "Result" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Connection.CheckConnectionPathResponse), global::blueControlAPI.WhComm.Connection.CheckConnectionPathResponse.Parser, new[]{ "InfoList" }, null, new[]{ typeof(global::blueControlAPI.WhComm.Connection.CheckConnectionPathResponse.Types.Typ) }, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Connection.CheckConnectionPathResponse.Types.Info), global::blueControlAPI.WhComm.Connection.CheckConnectionPathResponse.Types.Info.Parser, new[]{ "Typ", "FwVersion", "BlVersion", "HwVersion", "Lanbenex", "SystemNumber", "HwType", "LatencyMs" }, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Connection.ConnectionViaIp), global::blueControlAPI.WhComm.Connection.ConnectionViaIp.Parser, new[]{ "Host", "Port" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Connection.ConnectionViaSerial), global::blueControlAPI.WhComm.Connection.ConnectionViaSerial.Parser, new[]{ "Port" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Connection.ConnectionViaUsb), global::blueControlAPI.WhComm.Connection.ConnectionViaUsb.Parser, new[]{ "SerialNumber" }, new[]{ "SerialNumber" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Connection.ConnectionViaGrpcStream), global::blueControlAPI.WhComm.Connection.ConnectionViaGrpcStream.Parser, new[]{ "ConnectionId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Connection.ComServerConnection), global::blueControlAPI.WhComm.Connection.ComServerConnection.Parser, new[]{ "ViaIp", "ViaSerial" }, new[]{ "Connection" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Connection.ConnectionViaComServer), global::blueControlAPI.WhComm.Connection.ConnectionViaComServer.Parser, new[]{ "Connection", "Lanbenex", "WsspAddress" }, new[]{ "LanbenexOrWsspAddress" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Connection.BxpConnection), global::blueControlAPI.WhComm.Connection.BxpConnection.Parser, new[]{ "ConnectionsToTry", "ExpectedLanbenex", "ConnectionToTryFirst" }, new[]{ "ExpectedLanbenex" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Connection.BxpConnection.Types.Connection), global::blueControlAPI.WhComm.Connection.BxpConnection.Types.Connection.Parser, new[]{ "ViaIp", "ViaSerial", "ViaUsb", "ViaGrpcStream" }, new[]{ "Connection" }, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Connection.ConnectionViaBxp), global::blueControlAPI.WhComm.Connection.ConnectionViaBxp.Parser, new[]{ "Connection" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Connection.ProgadaptConnection), global::blueControlAPI.WhComm.Connection.ProgadaptConnection.Parser, new[]{ "ViaBxp", "ViaSerial", "ViaUsb", "ViaGrpcStream" }, new[]{ "Connection" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Connection.ConnectionViaProgadapt), global::blueControlAPI.WhComm.Connection.ConnectionViaProgadapt.Parser, new[]{ "Connection" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Connection.TapConnection), global::blueControlAPI.WhComm.Connection.TapConnection.Parser, new[]{ "ViaComserver", "ExpectedLanbenex" }, new[]{ "Connection", "ExpectedLanbenex" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Connection.ConnectionViaTap), global::blueControlAPI.WhComm.Connection.ConnectionViaTap.Parser, new[]{ "Connection", "Lanbenex", "WsspAddress" }, new[]{ "LanbenexOrWsspAddress" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Connection.ZkzConnection), global::blueControlAPI.WhComm.Connection.ZkzConnection.Parser, new[]{ "ViaIp", "ViaComserver", "ExpectedLanbenex" }, new[]{ "Connection", "ExpectedLanbenex" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Connection.ConnectionViaZkz), global::blueControlAPI.WhComm.Connection.ConnectionViaZkz.Parser, new[]{ "Connection", "Lanbenex", "WsspAddress" }, new[]{ "LanbenexOrWsspAddress" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Connection.DoorConnection), global::blueControlAPI.WhComm.Connection.DoorConnection.Parser, new[]{ "ViaProgadapt", "ViaSerial", "ViaComserver", "ViaZkz" }, new[]{ "Connection" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Connection.ConnectionViaDoor), global::blueControlAPI.WhComm.Connection.ConnectionViaDoor.Parser, new[]{ "Connection", "Lanbenex", "WsspAddress" }, new[]{ "LanbenexOrWsspAddress" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Connection.SteuereinheitConnection), global::blueControlAPI.WhComm.Connection.SteuereinheitConnection.Parser, new[]{ "ViaTap", "ViaDoor", "ViaComserver" }, new[]{ "Connection" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Connection.EtbMotoreinheitConnection), global::blueControlAPI.WhComm.Connection.EtbMotoreinheitConnection.Parser, new[]{ "ViaDoor", "ViaSerial" }, new[]{ "Connection" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Connection.PinTerminalConnection), global::blueControlAPI.WhComm.Connection.PinTerminalConnection.Parser, new[]{ "ViaTap", "ViaDoor", "ViaComserver", "ViaZkz" }, new[]{ "Connection" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Connection.TranspConnection), global::blueControlAPI.WhComm.Connection.TranspConnection.Parser, new[]{ "ViaBxp", "ViaProgadapt" }, new[]{ "Connection" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Connection.DiscoverUsbDevicesRequest), global::blueControlAPI.WhComm.Connection.DiscoverUsbDevicesRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Connection.DiscoverUsbDevicesResponseOrError), global::blueControlAPI.WhComm.Connection.DiscoverUsbDevicesResponseOrError.Parser, new[]{ "Response", "Error" }, new[]{ "Result" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Connection.DiscoverUsbDevicesResponse), global::blueControlAPI.WhComm.Connection.DiscoverUsbDevicesResponse.Parser, new[]{ "Devices", "BluesmartDevices" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Connection.UsbDevice), global::blueControlAPI.WhComm.Connection.UsbDevice.Parser, new[]{ "Lanbenex", "Port", "Name", "Description", "SerialNumber", "Manufacturer", "Hwid", "ConnectionSuccessful", "ConnectionError" }, null, null, null, null),
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
