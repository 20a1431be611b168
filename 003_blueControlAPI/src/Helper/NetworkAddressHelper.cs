/*
 * Checks "host:port" strings and single host values. TryGetValidIpOrHostnameAndPort splits the
 * input with a regex, then checks the host with ValidateIpOrHostname and the port against 0 to
 * 65535. ValidateIpOrHostname sorts the value with Uri.CheckHostName and accepts IPv4 only in
 * canonical form. No state is shared.
 */
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Text.RegularExpressions;

namespace blueControlAPI.Helper;

public static partial class NetworkAddressHelper
{
    public const int MinPortNumber = 0;
    public const int MaxPortNumber = ushort.MaxValue;

    /// <summary>
    /// The lazy first group ends at the colon just before the trailing one to five digits, so
    /// "a:1:80" yields "a:1" and "80". Five digits also let through values like 99999, which
    /// IsValidPort then rejects.
    /// </summary>
    [GeneratedRegex("^(.*?):(\\d{1,5})$", RegexOptions.IgnoreCase)]
    private static partial Regex IpOrHostnameAndPortRegex();

    public static bool TryGetValidIpOrHostnameAndPort(string ipOrHostnameAndPort, [NotNullWhen(true)] out string? ipOrHostname, out int port)
    {
        var match = IpOrHostnameAndPortRegex().Match(ipOrHostnameAndPort);
        if (match.Success &&
            IsValidIpOrHostname(match.Groups[1].Value) &&
            IsValidPort(int.Parse(match.Groups[2].Value)))
        {
            ipOrHostname = match.Groups[1].Value;
            port = int.Parse(match.Groups[2].Value);
            return true;
        }
        else
        {
            ipOrHostname = null; port = 0;
            return false;
        }
    }

    public static bool TryGetValidIpOrHostnameAndPortAndHostnameType(string ipOrHostnameAndPort, [NotNullWhen(true)] out string? ipOrHostname, out int port, out UriHostNameType hostnameType)
    {
        bool success = TryGetValidIpOrHostnameAndPort(ipOrHostnameAndPort, out ipOrHostname, out port);
        // This runs even when parsing failed; ipOrHostname is null then, so hostnameType describes
        // that null rather than any part of the input.
        hostnameType = Uri.CheckHostName(ipOrHostname);
        return success;
    }

    public static bool IsValidIpOrHostname(string ipOrHostname)
    {
        return ValidateIpOrHostname(ipOrHostname, out _);
    }

    public static bool IsValidPort(int port)
    {
        return port >= MinPortNumber && port <= MaxPortNumber;
    }

    public static bool ValidateIpOrHostname(string? value, [NotNullWhen(false)] out string? failReason)
    {
        var hostnameType = Uri.CheckHostName(value);
        switch (hostnameType)
        {
            case UriHostNameType.IPv4:
                {
                    // value is not null here, because CheckHostName reported IPv4 for it.
                    if (IsCanonicalIpV4(value!))
                    {
                        failReason = null;
                        return true;
                    }
                    else
                    {
                        failReason = "Value must be a canonical IPv4 address or a hostname";
                        return false;
                    }
                }
            case UriHostNameType.Basic:
            case UriHostNameType.Dns:
            case UriHostNameType.IPv6:
                failReason = null;
                return true;
            case UriHostNameType.Unknown:
                failReason = "Value must be an ip address or a hostname";
                return false;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    public static bool IsCanonicalIpV4(string ip)
    {
        var ipParsed = IPAddress.Parse(ip);
        return ipParsed.ToString() == ip;
    }
}
