/*
 * Protobuf enum of key kinds: AES with 128, 192 or 256-bit keys, two-key Triple-DES (TDEA), and
 * Service; Aes128 is zero, so an unset field reads as Aes128.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace blueControlAPI.WhComm.KeyStorage;

public enum KeyType {
    [pbr::OriginalName("AES128")] Aes128 = 0,
    [pbr::OriginalName("AES192")] Aes192 = 1,
    [pbr::OriginalName("AES256")] Aes256 = 2,
    [pbr::OriginalName("Key2TDEA")] Key2Tdea = 3,
    [pbr::OriginalName("Service")] Service = 4,
}

#endregion
