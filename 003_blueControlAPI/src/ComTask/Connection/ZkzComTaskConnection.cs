using System.Globalization;
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.ComTask.Component;
using blueControlAPI.ComTask.Connection.Streaming;
using blueControlAPI.ComTask.Monitoring;
using blueControlAPI.ComTask.Request;
using blueControlAPI.ComTask.Request.Factory;
using blueControlAPI.ComTask.Request.ReadEvents;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using static blueControlAPI.WhComm.Zkz.Zkz;
using blueControlAPI.Worker.Comm;
using Grpc.Core;

namespace blueControlAPI.ComTask.Connection;

/// <summary>
/// Models a connection that connects to a <see cref="ComTaskCase.Zkz"/>.
/// </summary>
public class ZkzComTaskConnection : IComTaskConnection, IEquatable<ZkzComTaskConnection>
{
    private readonly IComTaskZkzSyncRequestFactory _requestFactory;

    private readonly ComTaskZkzComponentWithNetworkConnection _zkz;

    public ComTaskAnlagenInfo Anlage { get; init; }

    public ComTaskCase Case => ComTaskCase.Zkz;

    public long ConnectionDeviceId => _zkz.Id;

    /// <summary>
    /// The Zkz itself is counted as a component alongside its Tuerkomponenten, e.g. three
    /// Tuerkomponenten give a count of four.
    /// </summary>
    public int ComponentCount => Tuerkomponenten.Count + 1; // + 1 for the Zkz itself

    public ComTaskComponentsConnectionStatusJournal ComponentsConnectionStatusJournal { get; }

    public ComServerConnection? ComServerConnection => null;

    public string Host => _zkz.NetworkConnection.Host;

    public uint Port => _zkz.NetworkConnection.Port;

    public IComTaskReadEventsRequestProvider ReadEventsRequestProvider { get; }

    public IComTaskSyncRequestFactory RequestFactory => _requestFactory;

    public ComTaskTuerkomponentenCollection Tuerkomponenten { get; init; }

    /// <summary>
    /// A direct Zkz connection always covers exactly one Zkz id.
    /// </summary>
    public IReadOnlyCollection<long> ZkzIds => [_zkz.Id];

    /// <param name="apiEnvironment"></param>
    /// <param name="zkz">Provides information to establish the connection to this Zkz</param>
    /// <param name="tuerkomponenten"></param>
    public ZkzComTaskConnection(
        IApiEnvironment apiEnvironment,
        ComTaskZkzComponentWithNetworkConnection zkz,
        ComTaskTuerkomponentenCollection tuerkomponenten)
    {
        if (string.IsNullOrWhiteSpace(zkz.NetworkConnection.Host) || zkz.NetworkConnection.Host == "0.0.0.0" ||
            zkz.NetworkConnection.Port == 0)
            throw new ArgumentException("Invalid ZKZ network connection", nameof(zkz));

        var timeProvider = apiEnvironment.ResolveService<TimeProvider>();

        var anlage = apiEnvironment.GetAnlage();
        Anlage = new ComTaskAnlagenInfo(anlage.Id, anlage.Anlagennummer);

        _requestFactory = apiEnvironment.ResolveService<IComTaskZkzSyncRequestFactory>();
        _zkz = zkz;
        Tuerkomponenten = tuerkomponenten;

        // The journal tracks the Zkz and every Tuerkomponente, so all WhUids passed to
        // RegisterConnectionStatus or ResetConnectionStatus below must be among these.
        ComponentsConnectionStatusJournal =
            new ComTaskComponentsConnectionStatusJournal(timeProvider, [_zkz, ..Tuerkomponenten]);
        // Only the Zkz is handed to the read-events provider; Tuerkomponenten are not polled for
        // events through this connection.
        ReadEventsRequestProvider =
            new ComTaskZkzReadEventsRequestProvider(timeProvider, _requestFactory, [_zkz]);
    }

    /// <summary>
    /// Reaching the stream proves the Zkz is reachable, but says nothing about the doors behind it,
    /// so their status is reset rather than marked connected.
    /// </summary>
    public void OnStreamingConnectionEstablished()
    {
        ComponentsConnectionStatusJournal.RegisterConnectionStatus(_zkz.LanbeNex, true);
        foreach (var tuerkomponenteLanbeNex in Tuerkomponenten.Select(it => it.LanbeNex))
            ComponentsConnectionStatusJournal.ResetConnectionStatus(tuerkomponenteLanbeNex);
    }

    public void OnResponseReceived(bool isConnectionFailedResponse)
    {
        // Only the Zkz status is derived from responses here; Tuerkomponenten statuses are left
        // untouched.
        ComponentsConnectionStatusJournal.RegisterConnectionStatus(_zkz.LanbeNex, !isConnectionFailedResponse);
    }

    public ComTaskComponent? GetComponentByLanbeNex(long lanbeNex)
    {
        // The Zkz is checked first, so a Tuerkomponente sharing the Zkz LanbeNex would never be
        // returned.
        if (lanbeNex == _zkz.LanbeNex) return _zkz;
        return Tuerkomponenten.GetByLanbeNex(lanbeNex);
    }

    public IEnumerable<ComTaskComponent> EnumerateComponents()
    {
        // The Zkz is always yielded first, followed by the Tuerkomponenten in set order, which is
        // unspecified.
        yield return _zkz;
        foreach (var tuerkomponente in Tuerkomponenten)
            yield return tuerkomponente;
    }

    public IComTaskStreamingConnection EstablishStreamingConnection(IApiEnvironment apiEnvironment,
        CancellationToken cancellationToken)
    {
        var protobuf = apiEnvironment.ResolveService<ZkzClient>();
        // The gRPC duplex call is opened here and ownership passes to the wrapper, whose Dispose
        // ends the call.
        return
            new ComTaskStreamingConnection<WhComm.Zkz.SyncRequest, WhComm.Zkz.SyncResponse>(protobuf.Sync(null,
                cancellationToken: cancellationToken));
    }

    public void SetSyncRequestConnection(ComTaskSyncRequest syncRequest, long? lanbeNex = null)
    {
        // Accepts only Zkz-case requests carrying a ZkzSyncRequest; the lanbeNex argument is ignored
        // because every request targets the Zkz itself.
        if (syncRequest is not { Case: ComTaskCase.Zkz, ZkzSyncRequest: { } zkzSyncRequest })
            throw new ArgumentException("Invalid sync request content. Expected ZkzSyncRequest.", nameof(syncRequest));

        SetSyncRequestConnection(syncRequest, zkzSyncRequest);
    }

    public void SetSyncRequestConnectionIfUnset(ComTaskSyncRequest syncRequest, long? lanbeNex = null)
    {
        if (syncRequest is not { Case: ComTaskCase.Zkz, ZkzSyncRequest: { } zkzSyncRequest })
            throw new ArgumentException("Invalid sync request content. Expected ZkzSyncRequest.", nameof(syncRequest));

        // Keeps any connection already set on the request, for example one set explicitly before.
        if (zkzSyncRequest.Connection == null)
            SetSyncRequestConnection(syncRequest, zkzSyncRequest);
    }

    private void SetSyncRequestConnection(ComTaskSyncRequest syncRequest, WhComm.Zkz.SyncRequest zkzSyncRequest)
    {
        // The LanbeNex is narrowed to uint for the TCP/IP connection; values above uint.MaxValue
        // would be truncated.
        var connection =
            CommZkzWorker.MakeZkzConnectionViaTcpIp(_zkz.NetworkConnection.Host, _zkz.NetworkConnection.Port,
                (uint)_zkz.LanbeNex);

        zkzSyncRequest.Connection = connection;
        // The request's LanbeNex is always overwritten with the Zkz LanbeNex, whichever component was
        // intended.
        syncRequest.LanbeNex = _zkz.LanbeNex;
    }

    public IEnumerable<ComTaskSyncRequest> GetTestConnectionRequests()
    {
        // connection could be sucessfully established via TCP/IP, if the ZKZ CPU is not the same as the one of
        // the actual call. So we need to fetch basic infos about the ZKZ to make sure the connection is working
        // on Whomp level.
        var initRequest = _requestFactory.MakeReadComponentInfoRequest(this, _zkz.LanbeNex);
        return [initRequest];
    }

    public IEnumerable<ComTaskSyncRequest> GetConnectionSucceededRequests()
    {
        // Time is set first on every successful connection.
        yield return _requestFactory.MakeSetTimeRequest(this, _zkz.LanbeNex);

        // When connecting without a ZKZ identified on the ECS (.e.g. Faktory path) we do not know the MAC address yet
        // To distinguish between ZKZs, we need it. So we want to run the required request
        if (string.IsNullOrEmpty(_zkz.MacAddress))
            yield return _requestFactory.MakeReadComponentInfoRequest(this, _zkz.LanbeNex);
    }

    public override string ToString() =>
        string.Create(CultureInfo.InvariantCulture,
            $"ZKZ {_zkz.NetworkConnection.Host}:{_zkz.NetworkConnection.Port}");

    public bool Equals(ZkzComTaskConnection? other)
    {
        if (other is null)
            return false;

        // Two connections are equal when they point to the same host and port, regardless of the
        // components they carry.
        return ReferenceEquals(this, other) || _zkz.NetworkConnection.Equals(other._zkz.NetworkConnection);
    }

    public override bool Equals(object? obj)
    {
        if (obj is null)
            return false;

        if (ReferenceEquals(this, obj))
            return true;

        // Exact type match keeps equality symmetric should a subclass exist.
        return obj.GetType() == GetType() && Equals((ZkzComTaskConnection)obj);
    }

    /// <summary>
    /// Hash uses the same network connection as Equals so equal connections land in the same
    /// bucket.
    /// </summary>
    public override int GetHashCode() => _zkz.NetworkConnection.GetHashCode();

    public static bool operator ==(ZkzComTaskConnection? left, ZkzComTaskConnection? right) => Equals(left, right);

    public static bool operator !=(ZkzComTaskConnection? left, ZkzComTaskConnection? right) => !(left == right);
}
