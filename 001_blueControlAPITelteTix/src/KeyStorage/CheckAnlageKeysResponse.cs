#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace blueControlAPI.WhComm.KeyStorage;

/// <summary>
/// Ok is zero, the protobuf default, so an unset or missing response field reads as Ok rather than
/// NoKeys.
/// </summary>
public enum CheckAnlageKeysResponse {
    [pbr::OriginalName("Ok")] Ok = 0,
    [pbr::OriginalName("NoKeys")] NoKeys = 1,
}

#endregion
