#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
namespace blueControlAPI.WhComm.Bxp {

  /// <summary>
  /// Possible IP configuration
  /// </summary>
  public enum IpKonfig {
    /// <summary>
    /// Undefined
    /// </summary>
    [pbr::OriginalName("UNDEFINED")] Undefined = 0,
    /// <summary>
    /// IPV4
    /// </summary>
    [pbr::OriginalName("IPV4")] Ipv4 = 1,
    /// <summary>
    /// IPV6
    /// </summary>
    [pbr::OriginalName("IPV6")] Ipv6 = 2,
    /// <summary>
    /// IPV4DHCP
    /// </summary>
    [pbr::OriginalName("IPV4DHCP")] Ipv4Dhcp = 3,
    /// <summary>
    /// IPV6DHCP
    /// </summary>
    [pbr::OriginalName("IPV6DHCP")] Ipv6Dhcp = 4,
  }

  /// <summary>
  /// Wi-Fi authentication modes
  /// </summary>
  public enum WifiAuthMode {
    /// <summary>
    /// No encryption
    /// </summary>
    [pbr::OriginalName("NOENCRYPTION")] Noencryption = 0,
    /// <summary>
    /// WPA
    /// </summary>
    [pbr::OriginalName("WPA")] Wpa = 1,
    /// <summary>
    /// WPA2
    /// </summary>
    [pbr::OriginalName("WPA_2")] Wpa2 = 2,
    /// <summary>
    /// WEP
    /// </summary>
    [pbr::OriginalName("WEP")] Wep = 3,
  }

}

#endregion Designer generated code
