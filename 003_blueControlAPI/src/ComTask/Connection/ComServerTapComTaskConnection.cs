/*
 * Represents Tuerkomponenten reached directly through one com server over the Tap protocol. The
 * constructor resolves a TimeProvider and a Tap request factory from the environment. It then
 * builds a connection status journal and a read-events provider over the same Tuerkomponenten
 * collection. Sync requests made by the factory get their com server endpoint, optional lanbeNex
 * and Anlagennummer from SetSyncRequestConnection. Equality and hashing look only at the
 * ComServerConnection, so two instances with different component sets compare equal.
 */
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.ComTask.Component;
using blueControlAPI.ComTask.Connection.Streaming;
using blueControlAPI.ComTask.Monitoring;
using blueControlAPI.ComTask.Request;
using blueControlAPI.ComTask.Request.Factory;
using blueControlAPI.ComTask.Request.ReadEvents;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm.Connection;
using static blueControlAPI.WhComm.Tap.Tap;
using Grpc.Net.Client;

namespace blueControlAPI.ComTask.Connection;

/// <summary>
/// Holds the Id and Anlagennummer copied from the environment's Anlage when a connection is
/// constructed.
/// </summary>
public record ComTaskAnlagenInfo(long Id, string Anlagennummer);

public class ComServerTapComTaskConnection : IComTaskConnection, IEquatable<ComServerTapComTaskConnection>
{
    private readonly IComTaskTapSyncRequestFactory _requestFactory;

    public ComTaskAnlagenInfo Anlage { get; init; }

    public ComTaskCase Case => ComTaskCase.Tap;

    /// <summary>
    /// Every component of this connection reports the com server's Id as its device id.
    /// </summary>
    public long ConnectionDeviceId => ComServerConnection.Id;

    /// <summary>
    /// Counts Tuerkomponenten only.
    /// </summary>
    public int ComponentCount => Tuerkomponenten.Count;

    public ComTaskComponentsConnectionStatusJournal ComponentsConnectionStatusJournal { get; }

    public ComServerConnection ComServerConnection { get; }

    public string Host => ComServerConnection.Host;

    public uint Port => ComServerConnection.Port;

    public IComTaskReadEventsRequestProvider ReadEventsRequestProvider { get; }

    public IComTaskSyncRequestFactory RequestFactory => _requestFactory;

    public ComTaskTuerkomponentenCollection Tuerkomponenten { get; init; }

    /// <summary>
    /// Always empty for Tap connections, whereas the Zkz connection returns its hub ids here.
    /// </summary>
    public IReadOnlyCollection<long> ZkzIds => [];

    public ComServerTapComTaskConnection(IApiEnvironment apiEnvironment, ComServerConnection comServerConnection,
        ComTaskTuerkomponentenCollection tuerkomponenten)
    {
        var timeProvider = apiEnvironment.ResolveService<TimeProvider>();
        var anlage = apiEnvironment.GetAnlage();
        Anlage = new ComTaskAnlagenInfo(anlage.Id, anlage.Anlagennummer);
        ComServerConnection = comServerConnection;
        _requestFactory = apiEnvironment.ResolveService<IComTaskTapSyncRequestFactory>();
        // Must be assigned before the next two lines, which read the Tuerkomponenten property to
        // build the journal and the read-events provider.
        Tuerkomponenten = tuerkomponenten;
        ComponentsConnectionStatusJournal = new ComTaskComponentsConnectionStatusJournal(timeProvider, Tuerkomponenten);
        ReadEventsRequestProvider = new ComTaskTapReadEventsRequestProvider(timeProvider, _requestFactory,
            Tuerkomponenten);
    }

    public ComTaskComponent? GetComponentByLanbeNex(long lanbeNex)
    {
        return Tuerkomponenten.GetByLanbeNex(lanbeNex);
    }

    public IEnumerable<ComTaskComponent> EnumerateComponents() => Tuerkomponenten;

    public IComTaskStreamingConnection EstablishStreamingConnection(IApiEnvironment apiEnvironment,
        CancellationToken cancellationToken)
    {
        var tapClient = apiEnvironment.ResolveService<TapClient>();
        // Headers and deadline are null, so the call is bounded only by the cancellation token or
        // by the stream being closed.
        var call = tapClient.Sync(null, null, cancellationToken);
        return new ComTaskStreamingConnection<blueControlAPI.WhComm.Tap.SyncRequest, blueControlAPI.WhComm.Tap.SyncResponse>(call);
    }

    public void SetSyncRequestConnection(ComTaskSyncRequest syncRequest, long? lanbeNex = null)
    {
        // The pattern rejects a request of another Case and a Tap request whose TapSyncRequest is
        // null.
        if (syncRequest is not { Case: ComTaskCase.Tap, TapSyncRequest: { } tapSyncRequest })
            throw new ArgumentException("Invalid sync request content. Expected TapSyncRequest.", nameof(syncRequest));

        SetSyncRequestConnection(tapSyncRequest, lanbeNex);
    }

    public void SetSyncRequestConnectionIfUnset(ComTaskSyncRequest syncRequest, long? lanbeNex = null)
    {
        if (syncRequest is not { Case: ComTaskCase.Tap, TapSyncRequest: { } tapSyncRequest })
            throw new ArgumentException("Invalid sync request content. Expected TapSyncRequest.", nameof(syncRequest));

        // An existing Connection is left untouched, even when it was set for a different lanbeNex.
        if (tapSyncRequest.Connection is null)
        {
            SetSyncRequestConnection(tapSyncRequest, lanbeNex);
        }
    }

    private void SetSyncRequestConnection(blueControlAPI.WhComm.Tap.SyncRequest tapSyncRequest, long? lanbeNex)
    {
        // A fresh TapConnection is built on each call and replaces whatever Connection the request
        // held.
        var connection = new TapConnection
        {
            ViaComserver = new ConnectionViaComServer
            {
                Connection = ComServerConnection.MakeComServerConnection()
            }
        };
        // Without a lanbeNex the request targets the server connection alone; with one, both routing
        // and expected-device fields get it.
        if (lanbeNex != null)
        {
            // The cast to uint truncates silently; a lanbeNex outside 0..4294967295 wraps instead of
            // throwing.
            connection.ViaComserver.Lanbenex = (uint)lanbeNex.Value;
            connection.ExpectedLanbenex = (uint)lanbeNex.Value;
        }

        // The Anlagennummer is written on every call; the Zkz variant sets only the Connection.
        tapSyncRequest.Anlagennummer = Anlage.Anlagennummer;
        tapSyncRequest.Connection = connection;
    }

    public IEnumerable<ComTaskSyncRequest> GetTestConnectionRequests()
    {
        // A single test request addressed to lanbeNex 0, since no hub sits between server and
        // components.
        var request = _requestFactory.MakeTestComServerRequest(this, 0L);
        return [request];
    }

    public IEnumerable<ComTaskSyncRequest> GetConnectionSucceededRequests()
    {
        // Lazily yields one set-time request per Tuerkomponente, so an empty collection yields
        // nothing.
        foreach (var tuerkomponente in Tuerkomponenten)
            yield return _requestFactory.MakeSetTimeRequest(this, tuerkomponente.LanbeNex);
    }

    public ComTaskSyncRequest? GetSessionStartRequest(long lanbeNex, ushort inactivityTimeoutSeconds = 10)
    {
        var component = GetComponentByLanbeNex(lanbeNex);
        // Returns null both for an unknown lanbeNex and for a component without session support.
        if (component is not { SupportsSession: true }) return null;

        // The inactivity timeout defaults to 10 seconds when the caller passes none.
        var tapRequest = _requestFactory.MakeSessionStartRequest(inactivityTimeoutSeconds, lanbeNex);
        return tapRequest;
    }

    public ComTaskSyncRequest? GetSessionStopRequest(long lanbeNex)
    {
        var component = GetComponentByLanbeNex(lanbeNex);
        if (component is not { SupportsSession: true }) return null;

        var request = _requestFactory.MakeSessionStopRequest(lanbeNex);
        return request;
    }

    public override string ToString()
    {
        return ComServerConnection.ToString();
    }

    public bool Equals(ComServerTapComTaskConnection? other)
    {
        if (other == null)
            return false;
        // Only the ComServerConnection is compared; Anlage and Tuerkomponenten play no part.
        return ReferenceEquals(this, other) || ComServerConnection.Equals(other.ComServerConnection);
    }

    public override bool Equals(object? obj)
    {
        if (obj == null)
            return false;
        // The exact GetType check makes an instance of a derived type unequal to this one.
        return ReferenceEquals(this, obj) || (obj.GetType() == GetType() && Equals((ComServerTapComTaskConnection)obj));
    }

    public override int GetHashCode()
    {
        // Uses the same single field as Equals, so equal instances always hash alike.
        return ComServerConnection.GetHashCode();
    }

    public static bool operator ==(ComServerTapComTaskConnection? left, ComServerTapComTaskConnection? right)
    {
        // The static object.Equals handles a null on either side and then calls the virtual
        // Equals(object).
        return Equals(left, right);
    }

    public static bool operator !=(ComServerTapComTaskConnection? left, ComServerTapComTaskConnection? right)
    {
        return !(left == right);
    }
}
