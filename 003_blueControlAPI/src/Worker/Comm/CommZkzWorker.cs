/*
 * Builds the connection descriptions the Zkz client uses to reach a unit, either directly over
 * TCP/IP or through a serial-port server, and runs an identify call against a unit.
 * MakeZkzConnection checks a DTO and then picks one of the two builders based on the DTO's
 * connection type. IdentifyAsync checks its host and port and builds a TCP/IP connection with no
 * expected unit ID. It then sends the request through the injected client and turns any error in
 * the reply into an exception before returning the payload.
 */
using System.Net;
using System.Net.Sockets;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Worker;
using blueControlAPI.WhComm.Connection;
using blueControlAPI.WhComm.Zkz;
using blueControlAPI.Worker.CommClient;

namespace blueControlAPI.Worker.Comm;

public sealed class CommZkzWorker : CommBaseWorker, ICommZkzWorker
{
    /// <summary>
    /// Set once by the constructor; IdentifyAsync is the only method here that sends requests
    /// through it.
    /// </summary>
    private WhComm.Zkz.Zkz.ZkzClient zkzClient;

    public CommZkzWorker(IApiEnvironment apiEnvironment, WhComm.Zkz.Zkz.ZkzClient commClient) : base(apiEnvironment)
    {
        zkzClient = commClient;
    }

    /// <summary>
    /// Host and Port are passed on as they are, without the range and name checks that
    /// IdentifyAsync applies.
    /// </summary>
    public static ZkzConnection MakeZkzConnection(Datamodell.DTO.ZkzConnectionDTO connection)
    {
        // LanbeNex must be set and positive because it is cast to uint below; a zero or negative
        // value would not describe a real unit.
        if (connection == null || !connection.LanbeNex.HasValue || connection.LanbeNex <= 0)
        {
            throw new ArgumentException($"{nameof(connection)}.{nameof(connection.LanbeNex)} must be > 0");
        }

        switch (connection.ConnectionType)
        {
            case Datamodell.DTO.ZkzConnectionDTO.ZkzConnectionType.TcpIp:
                return MakeZkzConnectionViaTcpIp(connection.Host, connection.Port,
                                                 (uint)connection.LanbeNex);
            case Datamodell.DTO.ZkzConnectionDTO.ZkzConnectionType.ComServer:
                return MakeZkzConnectionViaComServer(connection.Host, connection.Port,
                                                     (uint)connection.LanbeNex);
            // Any ConnectionType other than TcpIp and ComServer ends here with an exception, so
            // callers never get a null connection.
            default:
                throw new ArgumentException($"{nameof(connection.ConnectionType)} {connection.ConnectionType}");
        }
    }

    /// <summary>
    /// Public, with an optional ID, so the same builder serves both MakeZkzConnection and
    /// IdentifyAsync.
    /// </summary>
    public static ZkzConnection MakeZkzConnectionViaTcpIp(
        string host,
        uint port,
        uint? lanbeNex = null)
    {
        var zkzConnection = new ZkzConnection
        {
            ViaIp =
            new ConnectionViaIp
            {
                Host = host,
                Port = port,
            }
        };
        // ExpectedLanbenex is left unset when no ID is given, as in IdentifyAsync, where the unit's
        // ID is not yet known.
        if (lanbeNex.HasValue) { zkzConnection.ExpectedLanbenex = lanbeNex.Value; }
        return zkzConnection;
    }

    /// <summary>
    /// lanbeNex is not nullable here because this builder is only reached from MakeZkzConnection,
    /// after the ID has been checked.
    /// </summary>
    private static ZkzConnection MakeZkzConnectionViaComServer(
        string host,
        uint port,
        uint lanbeNex)
    {
        // Through a serial-port server the unit ID is set twice: on the ComServer leg, and as
        // ExpectedLanbenex for the unit behind it.
        return new ZkzConnection
        {
            ViaComserver =
            new ConnectionViaComServer
            {
                Connection = new ComServerConnection
                {
                    ViaIp =
                    new ConnectionViaIp
                    {
                        Host = host,
                        Port = port,
                    }
                },
                Lanbenex = lanbeNex,
            },
            ExpectedLanbenex = lanbeNex,
        };
    }

    public async Task<IdentifyResponse> IdentifyAsync(string host, uint port)
    {
        // port is a uint, so only the upper bound needs a check: 70000 is above 65535 and throws.
        if (port > IPEndPoint.MaxPort)
        {
            throw new ArgumentOutOfRangeException(nameof(port), $"Port is larger than {nameof(IPEndPoint)}.MaxPort");
        }

        // CheckHostName accepts DNS names and IPv4 or IPv6 literals; a null, empty or malformed
        // host yields Unknown.
        if (Uri.CheckHostName(host) == UriHostNameType.Unknown)
        {
            throw new ArgumentException(nameof(host));
        }

        var request = new IdentifyRequest
        {
            Connection =
            MakeZkzConnectionViaTcpIp(host, port)
        };
        var response = await zkzClient.IdentifyAsync(request);
        // The reply carries an error part next to the payload; checking it first means a failed
        // identify reaches the caller as an exception, not as data.
        response.Error.ThrowIfError();
        return response.Response;
    }
}
