#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace blueControlAPI.WhComm.KeyStorage;

/// <summary>
/// Checked (wire name Ok) is zero, the protobuf default, so an unset or missing response field reads
/// as Checked rather than UpdateRequired (wire name NoKeys).
/// </summary>
public enum CheckAnlageKeysResponse {
    [pbr::OriginalName("Ok")] Checked = 0,
    [pbr::OriginalName("NoKeys")] UpdateRequired = 1,
}

#endregion
