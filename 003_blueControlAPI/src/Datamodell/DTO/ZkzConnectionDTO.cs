namespace blueControlAPI.Datamodell.DTO;

/// <summary>
/// How an access control centre is reached: directly over TCP/IP or through a COM server, at Host
/// and Port. LanbeNex is the id the centre is expected to report.
/// </summary>
public class ZkzConnectionDTO
{
    public enum ZkzConnectionType
    {
        TcpIp,
        ComServer
    }

    public ZkzConnectionType ConnectionType { get; set; }

    public string Host { get; set; } = string.Empty;

    public uint Port { get; set; }

    public long? LanbeNex { get; set; }
}
