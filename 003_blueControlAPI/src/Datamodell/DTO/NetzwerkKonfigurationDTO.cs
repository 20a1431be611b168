using blueControlAPI.Helper.Attributes.Validation;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.Datamodell.DTO;

public class NetzwerkKonfigurationDTO : BaseDataFieldsDTO
{
    public const string DefaultEmptyIp = "0.0.0.0";

    public long GeraeteId { get; set; }

    [TcpPort] public int Port { get; set; }

    /// <summary>
    /// IP address or domain name of the module.
    /// Returns null if the module is configured for DHCP
    /// </summary>
    public string? Host => IpKonfigCbNr switch
    {
        IpKonfiguration.IpV4 or IpKonfiguration.IpV6 => Ip,
        IpKonfiguration.IpV4Static or IpKonfiguration.IpV6Static => Fqdn,
        _ => null,
    };
    /// <summary>
    /// Virtual so subclasses can fix the access type as a read-only value.
    /// </summary>
    public virtual NetworkType NetworkAccessType { get; set; }

    [ASCII] public string Bezeichnung { get; set; } = "";

    /// <summary>
    /// Determines the type of used IP address. The default is <see langword="IpV4"/>.
    /// </summary>
    public IpKonfiguration IpKonfigCbNr { get; set; } = IpKonfiguration.IpV4;

    /// <summary>
    /// Determines whether the module is active for polling its state, communicating commands
    /// and implicitely also includes module into online component limits
    /// </summary>
    public bool IsActive { get; set; }

    /// <summary>
    /// Determines whether the module has a complete and valid assortment of IP, gateway and mask
    /// off it sits default empty values
    /// </summary>
    [MemberNotNullWhen(returnValue: false, member: nameof(Host))]
    public bool IsEmptyIpNetworkConfig()
        => string.IsNullOrEmpty(Host) || Host == DefaultEmptyIp
            || Ip == DefaultEmptyIp && IpKonfigCbNr != IpKonfiguration.IpV4Dhcp
            && IpKonfigCbNr != IpKonfiguration.IpV6Dhcp;

    /// <summary>
    /// Host name labels of 1 to 63 letters, digits or inner hyphens, joined by dots.
    /// </summary>
    [RegularExpression(@"\A[a-zA-Z\d]([a-zA-Z\d\-]{0,61}[a-zA-Z\d])?(\.[a-zA-Z\d]([a-zA-Z\d\-]{0,61}[a-zA-Z\d])?)*\z")]
    [ASCII] public string Fqdn { get; set; } = DefaultEmptyIp;
    /// <summary>
    /// Ip is what Host returns for the IpV4 and IpV6 settings, so its placeholder makes the config
    /// count as empty.
    /// </summary>
    [IPv4]
    [ASCII] public string Ip { get; set; } = DefaultEmptyIp;
    [IPv4]
    [ASCII] public string Maske { get; set; } = DefaultEmptyIp;
    [IPv4]
    [ASCII] public string Gateway { get; set; } = DefaultEmptyIp;

}

/// <summary>
/// IP configuration to be used for an Ethernet-connected module
/// </summary>
public class EthernetKonfigurationDTO : NetzwerkKonfigurationDTO
{
    /// <summary>
    /// Always Lan, so the type cannot be changed through this class.
    /// </summary>
    public override NetworkType NetworkAccessType => NetworkType.Lan;

    public EthernetKonfigurationDTO() : base() { }
}

/// <summary>
/// IP configuration to be used for a WIFI-connected module
/// </summary>
public class WifiNetzwerkKonfigurationDTO : NetzwerkKonfigurationDTO
{
    /// <summary>
    /// Always Wifi, so the type cannot be changed through this class.
    /// </summary>
    public override NetworkType NetworkAccessType => NetworkType.Wifi;

    /// <summary>
    /// An SSID is at most 32 characters and the key at most 64.
    /// </summary>
    [MaxLength(32), ASCII] public string Ssid { get; set; } = "";
    [MaxLength(64), ASCII] public string WifiKey { get; set; } = "";

    /// <summary>
    /// Required on a value type catches only a missing JSON value when the enum is read as
    /// nullable, otherwise the default value passes.
    /// </summary>
    [Required] public WifiAuthentication AuthCbNr { get; set; }
}
