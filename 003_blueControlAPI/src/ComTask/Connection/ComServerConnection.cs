using blueControlAPI.WhComm.Connection;

namespace blueControlAPI.ComTask.Connection;

/// <summary>
/// Class which holds the connection information for a ComServer.
/// </summary>
/// <param name="Host">Host / IP address of ComServer</param>
/// <param name="Port">Port on which ComServer is listening</param>
/// <param name="Id">Unique ComServer identifier</param>
public record ComServerConnection(string Host, uint Port, long Id) : NetworkConnection(Host, Port)
{
    /// <summary>
    /// Create ComServer connection object from instance of ComServerConnection
    /// </summary>
    /// <returns>ComServerConnection object for use with TelteTix Framework</returns>
    public WhComm.Connection.ComServerConnection MakeComServerConnection() => new()
    {
        ViaIp = new ConnectionViaIp
        {
            Host = Host,
            Port = Port
        }
    };
}
