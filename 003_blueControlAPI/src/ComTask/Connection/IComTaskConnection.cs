using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.ComTask.Component;
using blueControlAPI.ComTask.Connection.Streaming;
using blueControlAPI.ComTask.Request.Factory;
using blueControlAPI.ComTask.Monitoring;
using blueControlAPI.ComTask.Request;
using blueControlAPI.ComTask.Request.ReadEvents;
using blueControlAPI.Interface.General;
namespace blueControlAPI.ComTask.Connection;

/// <summary>
/// Represents a connection that can be used for initiating sync requests to one or multiple WH components.
/// The actual target lanbeNex is specified when a sync request is instantiated via the <see cref="RequestFactory"/> or
/// when the connection is set via <see cref="SetSyncRequestConnection"/> / <see cref="SetSyncRequestConnectionIfUnset"/>.
/// </summary>
public interface IComTaskConnection
{
    /// <summary>
    /// Provides information about the system the connection belongs to.
    /// </summary>
    public ComTaskAnlagenInfo Anlage { get; }

    /// <summary>
    /// The type of the connection.
    /// </summary>
    public ComTaskCase Case { get; }

    /// <summary>
    /// The special internal ID of the component this connection belongs to.
    /// Could theroetcally be used to instantiate sync requests for use cases that are not handled by the compliance system,
    /// because they do not need the LanbeNex.
    /// </summary>
    public long ConnectionDeviceId { get; }

    /// <summary>
    /// The number of components that are covered by this connection.
    /// </summary>
    public int ComponentCount { get; }

    /// <summary>
    /// Keeps track of the connections status of all components that fall under this connection.
    /// </summary>
    public ComTaskComponentsConnectionStatusJournal ComponentsConnectionStatusJournal { get; }

    /// <summary>
    /// The connection information to connect to the ComServer.
    /// </summary>
    public ComServerConnection? ComServerConnection { get; }

    /// <summary>
    /// The network host of the WH Zkz to connect to.
    /// </summary>
    public string Host { get; }

    /// <summary>
    /// The network port of the WH Zkz to connect to.
    /// </summary>
    public uint Port { get; }

    /// <summary>
    /// Can be used to find WhUids of components that can have events to read via <see cref="ComTaskCase.ReadEvents"/>.
    /// </summary>
    public IComTaskReadEventsRequestProvider ReadEventsRequestProvider { get; }

    /// <summary>
    /// Used to instantiate sync requests.
    /// </summary>
    public IComTaskSyncRequestFactory RequestFactory { get; }

    /// <summary>
    /// All Tuerkomponenten that fall under this connection.
    /// </summary>
    public ComTaskTuerkomponentenCollection Tuerkomponenten { get; }

    /// <summary>
    /// All ZkzIds that fall under this connection.
    /// For this connection, there is only one zkz id, but for the <see cref="ComTaskCase.ComServer"/>, there can be multiple.
    /// </summary>
    public IReadOnlyCollection<long> ZkzIds { get; }

    /// <summary>
    /// Retrieves a component by its LanbeNex.
    /// </summary>
    /// <param name="lanbeNex"></param>
    /// <returns></returns>
    public ComTaskComponent? GetComponentByLanbeNex(long lanbeNex);

    /// <summary>
    /// Enumerates all components that are part of this connection.
    /// </summary>
    /// <returns></returns>
    public IEnumerable<ComTaskComponent> EnumerateComponents();

    /// <summary>
    /// Establishes a streaming connection to the Zkz or ComServer.
    /// </summary>
    /// <param name="apiEnvironment"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    IComTaskStreamingConnection EstablishStreamingConnection(IApiEnvironment apiEnvironment,
        CancellationToken cancellationToken);

    /// <summary>
    /// Sets the connection info in the sync request.
    /// </summary>
    /// <param name="syncRequest"></param>
    /// <param name="lanbeNex">The component's LanbeNex. For the ZKZ, this is equivalent to the <see cref="ConnectionDeviceId"/>.
    /// For the <see cref="ComTaskCase.ComServer"/>, it constitutes the target device in addition to the Zkz part.</param>
    void SetSyncRequestConnection(ComTaskSyncRequest syncRequest, long? lanbeNex = null);

    /// <summary>
    /// Sets the connection info in the sync request only if its connection info is unset.
    /// </summary>
    /// <param name="syncRequest"></param>
    /// <param name="lanbeNex">The component's LanbeNex. For the ZKZ, this is equivalent to the <see cref="ConnectionDeviceId"/>.
    /// For the <see cref="ComTaskCase.ComServer"/>, it constitutes the target device in addition to the Zkz part.</param>
    void SetSyncRequestConnectionIfUnset(ComTaskSyncRequest syncRequest, long? lanbeNex = null);

    /// <summary>
    /// These requests should be tried in attempt to establish a connection to the Zkz or the ComServer.
    /// </summary>
    /// <returns></returns>
    IEnumerable<ComTaskSyncRequest> GetTestConnectionRequests();

    /// <summary>
    /// These requests should be sent after success connecting to the Zkz or the ComServer.
    /// They setup some internal states that we want to ensure are being set, for example the time of the Zkz needs to be synced.
    /// Some of these requests will regularly be used again.
    /// </summary>
    /// <returns></returns>
    IEnumerable<ComTaskSyncRequest> GetConnectionSucceededRequests();

    /// <summary>
    /// Perform actions that should be run when a streaming connection has been successfully established.
    /// </summary>
    public void OnStreamingConnectionEstablished()
    {
    }

    /// <summary>
    /// Perform actions that should be run when a streaming connection response has been received.
    /// </summary>
    public void OnResponseReceived(bool isConnectionFailedResponse)
    {
    }

    /// <summary>
    /// Returns a request that starts a session for the specified target component (LanbeNex) when sent over this connection,
    /// or null if the component does not support sessions (e.g. Tuerkomponenten without session support).
    /// </summary>
    /// <param name="lanbeNex">The LanbeNex of the target component.</param>
    /// <param name="inactivityTimeoutSeconds">The inactivity timeout for the session in seconds.</param>
    public ComTaskSyncRequest? GetSessionStartRequest(long lanbeNex, ushort inactivityTimeoutSeconds = 10)
    {
        // Default interface implementation: connections that do not override this report every
        // component as session-less, so callers must handle null and skip session wrapping.
        return null;
    }

    /// <summary>
    /// Returns a request that stops/tears down the session for the specified target component (LanbeNex) when sent over this connection,
    /// or null if the component does not support sessions.
    /// </summary>
    /// <param name="lanbeNex">The LanbeNex of the target component.</param>
    public ComTaskSyncRequest? GetSessionStopRequest(long lanbeNex)
    {
        // Default returns null to match GetSessionStartRequest, so a connection that cannot start
        // sessions never yields a stop request either.
        return null;
    }
}
