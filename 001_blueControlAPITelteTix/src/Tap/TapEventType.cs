/*
 * Protobuf enum of tap event kinds with sparse values 0, 1, 7 and 20; any other received number
 * stays an unnamed value, and Undefined, zero, is what an unset field reads as.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace blueControlAPI.WhComm.Tap;

public enum TapEventType {
    [pbr::OriginalName("Undefined")] Undefined = 0,
    [pbr::OriginalName("Time")] Time = 1,
    [pbr::OriginalName("Update")] Update = 7,
    [pbr::OriginalName("TapEvents")] TapEvents = 20,
}

#endregion
