/*
 * Describes how to reach a programming device, either TcpIp with host and port or Usb, plus an
 * optional LanbeNex. Constructors build it from add-device parameters, from plain TCP parameters
 * or from explicit values. ConnectionType is init-only, so it is fixed once the object is built.
 */
namespace blueControlAPI.Datamodell.DTO;

public class ProgrammiergeraetConnectionDTO
{
    public enum ProgrammiergeraetConnectionType
    {
        TcpIp,
        Usb,
    }

    public string Host { get; set; } = "";

    public ProgrammiergeraetConnectionDTO()
    {

    }

    public ProgrammiergeraetConnectionDTO(ProgrammiergeraetDTO.AddConnectionParams connectionParams)
    {
        // Usb wins: any Host or Port in the parameters is ignored, leaving Host empty and Port 0.
        if (connectionParams.Usb)
        {
            ConnectionType = ProgrammiergeraetConnectionType.Usb;
            LanbeNex = connectionParams.LanbeNex;
        }
        else
        {
            ConnectionType = ProgrammiergeraetConnectionType.TcpIp;
            // Both values are dereferenced without checks, which relies on validation having
            // required them when Usb is false; a null Port throws InvalidOperationException from
            // Value.
            Host = connectionParams.Host!;
            Port = connectionParams.Port!.Value;
            LanbeNex = connectionParams.LanbeNex;
        }
    }

    /// <summary>
    /// This overload leaves LanbeNex null.
    /// </summary>
    public ProgrammiergeraetConnectionDTO(ProgrammiergeraetDTO.TcpIpConnectionParams connectionParams)
    {
        ConnectionType = ProgrammiergeraetConnectionType.TcpIp;
        Host = connectionParams.Host;
        Port = connectionParams.Port;
    }

    /// <summary>
    /// With Usb, Host stays empty and Port stays 0.
    /// </summary>
    public ProgrammiergeraetConnectionDTO(ProgrammiergeraetConnectionType connectionType, long? lanbeNex = null)
    {
        ConnectionType = connectionType;
        LanbeNex = lanbeNex;
    }

    public ProgrammiergeraetConnectionDTO(string host, int port, long? lanbeNex = null)
    {
        ConnectionType = ProgrammiergeraetConnectionType.TcpIp;
        Host = host;
        Port = port;
        LanbeNex = lanbeNex;
    }

    public ProgrammiergeraetConnectionType ConnectionType { get; init; }
    public int Port { get; set; }
    public long? LanbeNex { get; set; }
}
