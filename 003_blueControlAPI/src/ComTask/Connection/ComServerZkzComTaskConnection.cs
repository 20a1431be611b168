/*
 * Represents ZKZ hubs behind one com server, each with its Tuerkomponenten, over the Zkz protocol.
 * The constructor requires at least one hub and requires every Tuerkomponente to reference one of
 * them by ZkzId. The status journal and the read-events provider are built over the hubs alone.
 * When a sync request is addressed, any lanbeNex is resolved to its hub. Equality compares the com
 * server connection together with the set of hub ids, while hashing uses the com server only.
 */
using System.Globalization;
using System.Text;
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.ComTask.Component;
using blueControlAPI.ComTask.Connection.Streaming;
using blueControlAPI.ComTask.Monitoring;
using blueControlAPI.ComTask.Request;
using blueControlAPI.ComTask.Request.Factory;
using blueControlAPI.ComTask.Request.ReadEvents;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm.Connection;
using blueControlAPI.WhComm.Zkz;
using static blueControlAPI.WhComm.Zkz.Zkz;
using Grpc.Net.Client;

namespace blueControlAPI.ComTask.Connection;

public class ComServerZkzComTaskConnection : IComTaskConnection, IEquatable<ComServerZkzComTaskConnection>
{
    private readonly IComTaskZkzSyncRequestFactory _requestFactory;
    /// <summary>
    /// Hubs keyed by their Id; ToDictionary throws ArgumentException if two hubs share an Id.
    /// </summary>
    private readonly Dictionary<long, ComTaskZkzComponent> _zkzs;

    public ComTaskAnlagenInfo Anlage { get; init; }

    public ComTaskCase Case => ComTaskCase.Zkz;

    public long ConnectionDeviceId => ComServerConnection.Id;

    /// <summary>
    /// Hubs and Tuerkomponenten both count: for example, 2 hubs with 5 Tuerkomponenten give 7.
    /// </summary>
    public int ComponentCount => Tuerkomponenten.Count + _zkzs.Count;

    public ComTaskComponentsConnectionStatusJournal ComponentsConnectionStatusJournal { get; }

    public ComServerConnection ComServerConnection { get; }

    public string Host => ComServerConnection.Host;

    public uint Port => ComServerConnection.Port;

    public IComTaskReadEventsRequestProvider ReadEventsRequestProvider { get; }

    public IComTaskSyncRequestFactory RequestFactory => _requestFactory;

    public ComTaskTuerkomponentenCollection Tuerkomponenten { get; }

    public IReadOnlyCollection<long> ZkzIds => _zkzs.Keys;

    public ComServerZkzComTaskConnection(IApiEnvironment apiEnvironment, ComServerConnection comServerConnection,
        IEnumerable<ComTaskZkzComponent> zkzs,
        ComTaskTuerkomponentenCollection tuerkomponenten)
    {
        var timeProvider = apiEnvironment.ResolveService<TimeProvider>();
        var anlage = apiEnvironment.GetAnlage();
        Anlage = new ComTaskAnlagenInfo(anlage.Id, anlage.Anlagennummer);
        ComServerConnection = comServerConnection;
        _requestFactory = apiEnvironment.ResolveService<IComTaskZkzSyncRequestFactory>();
        // The input is materialised once, so the count check and the dictionary build do not
        // enumerate it twice.
        var zkzList = zkzs.ToList();
        if (zkzList.Count == 0)
            throw new ArgumentException("No ZKZs provided", nameof(zkzs));
        _zkzs =  zkzList.ToDictionary(zkz => zkz.Id);
        // A single Tuerkomponente with a null ZkzId or an unknown hub rejects the whole
        // construction.
        if (tuerkomponenten.Any(tk => tk.ZkzId is null || !_zkzs.ContainsKey(tk.ZkzId.Value)))
            throw new ArgumentException("Invalid ZKZ ID in Tuerkomponenten", 
                nameof(tuerkomponenten));
        Tuerkomponenten = tuerkomponenten;
        // Only hubs are tracked here; Tuerkomponenten are not passed to the journal or to the
        // read-events provider.
        ComponentsConnectionStatusJournal = new ComTaskComponentsConnectionStatusJournal(timeProvider, _zkzs.Values);
        ReadEventsRequestProvider = new ComTaskZkzReadEventsRequestProvider(timeProvider,
            _requestFactory, _zkzs.Values);
    }

    public ComTaskComponent? GetComponentByLanbeNex(long lanbeNex)
    {
        // Hubs are searched first, so a hub sharing a lanbeNex with a door component wins.
        ComTaskComponent? zkz = _zkzs.Values.FirstOrDefault(it => it.LanbeNex == lanbeNex);
        return zkz ?? Tuerkomponenten.GetByLanbeNex(lanbeNex);
    }

    /// <summary>
    /// Yields each hub followed by its own Tuerkomponenten, for example hub A, A's doors, hub B,
    /// B's doors. The constructor check ensures no Tuerkomponente is skipped. Each hub rescans the
    /// whole Tuerkomponenten collection.
    /// </summary>
    public IEnumerable<ComTaskComponent> EnumerateComponents()
    {
        foreach (var zkz in _zkzs.Values)
        {
            yield return zkz;
            foreach (var tuerkomponente in Tuerkomponenten.Where(tk => tk.ZkzId == zkz.Id))
                yield return tuerkomponente;
        }
    }

    public IComTaskStreamingConnection EstablishStreamingConnection(IApiEnvironment apiEnvironment,
        CancellationToken cancellationToken)
    {
        var tapClient = apiEnvironment.ResolveService<ZkzClient>();
        var call = tapClient.Sync(null, null, cancellationToken);
        return new ComTaskStreamingConnection<SyncRequest, SyncResponse>(call);
    }

    public void SetSyncRequestConnection(ComTaskSyncRequest syncRequest, long? lanbeNex = null)
    {
        // The pattern rejects a request of another Case and a Zkz request whose ZkzSyncRequest is
        // null.
        if (syncRequest is not { Case: ComTaskCase.Zkz, ZkzSyncRequest: { } zkzSyncRequest })
            throw new ArgumentException("Invalid sync request content. Expected ZkzSyncRequest.", nameof(syncRequest));

        SetSyncRequestConnection(zkzSyncRequest, lanbeNex);
    }

    public void SetSyncRequestConnectionIfUnset(ComTaskSyncRequest syncRequest, long? lanbeNex = null)
    {
        if (syncRequest is not { Case: ComTaskCase.Zkz, ZkzSyncRequest: { } zkzSyncRequest })
            throw new ArgumentException("Invalid sync request content. Expected ZkzSyncRequest.", nameof(syncRequest));

        // An existing Connection is kept as it is, regardless of lanbeNex.
        if (zkzSyncRequest.Connection is null)
        {
            SetSyncRequestConnection(zkzSyncRequest, lanbeNex);
        }
    }

    private void SetSyncRequestConnection(SyncRequest zkzSyncRequest, long? lanbeNex)
    {
        var connection = new ZkzConnection
        {
            ViaComserver = new ConnectionViaComServer
            {
                Connection = ComServerConnection.MakeComServerConnection()
            }
        };
        if (lanbeNex != null)
        {
            // Routing always goes to a hub: a hub lanbeNex is used directly, a door component is
            // replaced by its hub's lanbeNex. An unknown lanbeNex leaves the routing field unset.
            var component = GetComponentByLanbeNex(lanbeNex.Value);
            switch (component)
            {
                case ComTaskZkzComponent zkz:
                    connection.ViaComserver.Lanbenex = (uint)zkz.LanbeNex;
                    break;
                // Unlike Tap, ExpectedLanbenex is never set, so the target Tuerkomponente itself
                // is not named in the connection.
                case ComTaskTuerkomponente { ZkzId: {} zkzId }:
                    if (_zkzs.TryGetValue(zkzId, out var mappedZkz))
                        connection.ViaComserver.Lanbenex = (uint)mappedZkz.LanbeNex;
                    break;
            }
        }

        // Only the Connection is replaced; the Anlagennummer field is not written here.
        zkzSyncRequest.Connection = connection;
    }

    public IEnumerable<ComTaskSyncRequest> GetTestConnectionRequests()
    {
        // First() cannot fail because the constructor rejects an empty hub list; it picks the
        // first hub in dictionary enumeration order.
        var first = _zkzs.Values.First();
        var request = _requestFactory.MakeTestComServerRequest(this, first.LanbeNex);
        return [request];
    }

    public IEnumerable<ComTaskSyncRequest> GetConnectionSucceededRequests()
    {
        // Set-time requests go to each hub only, not to its Tuerkomponenten.
        foreach (var zkz in _zkzs.Values)
            yield return _requestFactory.MakeSetTimeRequest(this, zkz.LanbeNex);
    }

    public override string ToString()
    {
        var result = new StringBuilder();
        result.Append(ComServerConnection).Append(" ZKZs ");
        // Appends the hub lanbeNex values comma-separated, for example hubs 3 and 7 give "<com
        // server> ZKZs 3,7".
        _zkzs.Values.ForEachWithSeparator(result, (sb, it) => sb.Append(CultureInfo.InvariantCulture, $"{it.LanbeNex}"),
            sb => sb.Append(','));
        return result.ToString();
    }

    public bool Equals(ComServerZkzComTaskConnection? other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(this, other))
            return true;
        if (!ComServerConnection.Equals(other.ComServerConnection))
            return false;
        // Sorting makes hub order irrelevant. Because dictionary keys are unique, this compares
        // the two sets of hub ids.
        var ownZkzIds = ZkzIds.OrderBy(t => t);
        var otherZkzIds = other.ZkzIds.OrderBy(t => t);
        return ownZkzIds.SequenceEqual(otherZkzIds);
    }

    public override bool Equals(object? obj)
    {
        if (obj == null)
            return false;
        // The exact GetType check keeps derived types unequal before the typed comparison.
        return ReferenceEquals(this, obj) || (obj.GetType() == GetType() && Equals((ComServerZkzComTaskConnection)obj));
    }

    public override int GetHashCode()
    {
        // Leaves out the hub ids that Equals also compares, so equal instances still hash alike
        // while instances differing only in hubs collide.
        return ComServerConnection.GetHashCode();
    }

    public static bool operator ==(ComServerZkzComTaskConnection? left, ComServerZkzComTaskConnection? right)
    {
        // Nulls on either side are handled by the static object.Equals before the virtual
        // Equals(object) runs.
        return Equals(left, right);
    }

    public static bool operator !=(ComServerZkzComTaskConnection? left, ComServerZkzComTaskConnection? right)
    {
        return !(left == right);
    }
}
