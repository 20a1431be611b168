/*
 * Protobuf enum of zkz event kinds using the same numbers as TapEventType, 0, 1, 7 and 20, so only
 * the last member's name differs; unset fields read as Undefined.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace blueControlAPI.WhComm.Zkz;

public enum ZkzEventType {
    [pbr::OriginalName("Undefined")] Undefined = 0,
    [pbr::OriginalName("Time")] Time = 1,
    [pbr::OriginalName("Update")] Update = 7,
    [pbr::OriginalName("ZkzEvents")] ZkzEvents = 20,
}

#endregion
