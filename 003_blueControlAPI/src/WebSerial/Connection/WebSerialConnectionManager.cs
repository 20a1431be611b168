/*
 * Tracks live WebSerial sessions, each pairing one WebSocket with two byte queues: one for data
 * received from the socket and one for data waiting to be sent to it. A client first gets a
 * short-lived authentication id from AddTransientConnectionForAuthentication.
 * UpgradeTransientConnection then turns that id into a registered connection whose id is the same
 * string. HandleWebSocketConnectionAsync is called next with that id; it pumps bytes between the
 * socket and the two queues until either direction stops, then unregisters the connection. Other
 * code reaches a connection by id through the lookup methods, and the firmware setters update
 * device info on every live connection.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.General;
using Grpc.Core;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Net.WebSockets;
using System.Threading.Channels;

namespace blueControlAPI.WebSerial.Connection;

/// <summary>
/// Manages all WebSerial WebSocket connections.
/// </summary>
public partial class WebSerialConnectionManager : IWebSerialConnectionManager, IDisposable
{
    /// <summary>
    /// Used by the source-generated logging methods in the logging region, which find the logger
    /// through this field.
    /// </summary>
    private readonly ILogger<WebSerialConnectionManager> _logger;
    /// <summary>
    /// Makes a second Dispose call a no-op.
    /// </summary>
    private bool _disposed;

    /// <summary>
    /// Holds pending authentication ids, each with its own absolute expiration. An id that is past
    /// its expiration is no longer returned by Get.
    /// </summary>
    private readonly MemoryCache _transientConnectionCache;


    public WebSerialConnectionManager(ILogger<WebSerialConnectionManager> logger)
    {
        _logger = logger;
        Connections = new ConcurrentDictionary<string, WebSerialConnection>();
        // The one-minute scan frequency controls how often the cache sweeps out expired entries,
        // which is when the expiry callback gets the chance to run.
        _transientConnectionCache = new MemoryCache(new MemoryCacheOptions()
        {
            ExpirationScanFrequency = TimeSpan.FromMinutes(1),
        });
    }


    /// <summary>
    /// Keyed by the user session id, which is also used as the connection id, so both lookups read
    /// the same map.
    /// </summary>
    private ConcurrentDictionary<string, WebSerialConnection> Connections { get; }


    public bool TryAddConnection(long anlageId,
                                 long userId,
                                 string userSessionId,
                                 SerialPortDeviceInfo serialPortDeviceInfo,
                                 [NotNullWhen(true)] out string? connectionId)
    {
        connectionId = null;
        // Returns early so no channels are built for a session that is already registered.
        if (Connections.ContainsKey(userSessionId))
        {
            return false;
        }

        // Both channels are unbounded and declare a single reader and a single writer. The socket
        // pump in HandleWebSocketConnectionAsync is one side of each, and the code that consumes
        // or produces serial data must be the only other side.
        var webSerialConnection = new WebSerialConnection()
        {
            ConnectionId = userSessionId,
            AnlageId = anlageId,
            UserId = userId,
            UserSessionId = userSessionId,
            ReceivedDataChannel = Channel.CreateUnbounded<byte[]>(new UnboundedChannelOptions()
            {
                SingleReader = true,
                SingleWriter = true
            }),
            TransmitDataChannel = Channel.CreateUnbounded<byte[]>(new UnboundedChannelOptions()
            {
                SingleReader = true,
                SingleWriter = true
            }),
            SerialPortDeviceInfo = serialPortDeviceInfo,
        };

        // Still needed after the ContainsKey check, because another thread may register the same
        // session id in between; the first add wins.
        if (!Connections.TryAdd(userSessionId, webSerialConnection))
        {
            return false;
        }
        connectionId = userSessionId;

        LogNewConnection(connectionId);

        return true;
    }

    /// <summary>
    /// Returns a new GUID string that stays valid for the given expiration. After that,
    /// UpgradeTransientConnection rejects it.
    /// </summary>
    public string AddTransientConnectionForAuthentication(long anlageId, long userId, TimeSpan expiration)
    {
        string transientConnectionId = Guid.NewGuid().ToString();

        var options = new MemoryCacheEntryOptions()
            .SetAbsoluteExpiration(expiration)
            .RegisterPostEvictionCallback((object key, object? value, EvictionReason reason, object? state) =>
            {
                // Only a timeout is logged; removal after a successful upgrade evicts with a
                // different reason and stays silent.
                if (reason == EvictionReason.Expired)
                {
                    LogTransientConnectionExpired((string)key);
                }
            }
            );

        _transientConnectionCache.Set(key: transientConnectionId,
                                      value: new TransientWebSerialConnectionInfo(AnlageId: anlageId, UserId: userId),
                                      options: options);

        LogNewTransientConnection(transientConnectionId);

        return transientConnectionId;
    }

    public string? UpgradeTransientConnection(string transientConnectionId, long anlageId, long userId, SerialPortDeviceInfo serialPortDeviceInfo)
    {
        // The id must still be in the cache, and its stored plant and user ids must both equal the
        // caller's. Any mismatch is reported the same way as a missing id.
        if (!TryGetTransientConnection(transientConnectionId, out var transientConnectionInfo)
            || transientConnectionInfo.AnlageId != anlageId
            || transientConnectionInfo.UserId != userId)
        {
            LogTransientConnectionNotFound(transientConnectionId);
            return null;
        }

        // The transient id becomes the session id, so the id the client already holds also
        // addresses the registered connection.
        if (!TryAddConnection(anlageId: transientConnectionInfo.AnlageId,
                              userId: transientConnectionInfo.UserId,
                              userSessionId: transientConnectionId,
                              serialPortDeviceInfo: serialPortDeviceInfo,
                              out var connectionId))
        {
            return null;
        }

        // Removed only after registration succeeds. If TryAddConnection fails, the id stays usable
        // until it expires.
        _transientConnectionCache.Remove(transientConnectionId);
        return connectionId;
    }

    public async Task HandleWebSocketConnectionAsync(IApiEnvironment apiEnvironment,
                                                     string connectionId,
                                                     WebSocket webSocket,
                                                     CancellationToken cancellationToken)
    {

        // Only connections registered through TryAddConnection or UpgradeTransientConnection can
        // be attached to a socket.
        if (!Connections.TryGetValue(connectionId, out var connection))
        {
            LogConnectionNotFound(connectionId);
            return;
        }

        // Fahren Sie mit der Verarbeitung der Rx- und Tx-Streams fort

        connection.WebSocket = webSocket;
        // Wraps the socket as a stream whose writes go out as binary messages. The using block
        // keeps the stream alive until both pump tasks have finished.
        await using (var webSocketStream = WebSocketStream.Create(connection.WebSocket, WebSocketMessageType.Binary, false))
        {
            var readTask = Task.Run(async () =>
            {
                // The buffer is reused on every read, so each chunk is copied into its own array
                // before it is queued. A 10000-byte message, for example, arrives over at least
                // three reads and is queued as several arrays.
                var buffer = new byte[4096];
                try
                {
                    int readLength;
                    // A zero-length read means the peer has ended the stream, which ends the loop
                    // normally.
                    while ((readLength = await webSocketStream.ReadAsync(buffer, cancellationToken)) > 0
                           && !cancellationToken.IsCancellationRequested)
                    {
                        var bytes = new byte[readLength];
                        Array.Copy(buffer, bytes, readLength);
                        LogReceivedBytes(connectionId, readLength);
                        await connection.ReceivedDataChannel.Writer.WriteAsync(bytes, cancellationToken);
                    }
                }
                catch (OperationCanceledException)
                {
                    // Just return at cancellation
                }
                // Completing the writer tells the reader of received data that no more data will
                // arrive.
                connection.ReceivedDataChannel.Writer.TryComplete();
            }, cancellationToken);
            var writeTask = Task.Run(async () =>
            {
                try
                {
                    // Runs until the transmit channel is completed and drained, or until
                    // cancellation.
                    await foreach (var bytes in connection.TransmitDataChannel.Reader.ReadAllAsync(cancellationToken))
                    {
                        if (cancellationToken.IsCancellationRequested)
                        {
                            break;
                        }
                        LogTransmitBytes(connectionId, bytes.Length);
                        await webSocketStream.WriteAsync(bytes, cancellationToken);
                    }
                }
                catch (OperationCanceledException)
                {
                    // Just return at cancellation
                }
                connection.TransmitDataChannel.Writer.TryComplete();
            }, cancellationToken);

            // Whichever direction stops first ends the session. Its status, such as
            // RanToCompletion or Faulted, is logged with the direction's name.
            var completedTask = await Task.WhenAny(readTask, writeTask);
            string completedTaskName;
            string otherTaskName;
            if (completedTask != readTask)
            {
                completedTaskName = "Write";
                otherTaskName = "Read";
            }
            else
            {
                completedTaskName = "Read";
                otherTaskName = "Write";
            }
            LogWebSocketTaskCompleted(connectionId, completedTaskName, completedTask.Status);

            LogWebSocketConnectionWasClosed(connectionId);
            // Unregistered before the channels are completed, so later lookups no longer find a
            // connection that is shutting down.
            Connections.TryRemove(connectionId, out _);
            connection.ReceivedDataChannel.Writer.TryComplete();
            // Completing the transmit writer ends the write loop once its queue is drained, if
            // that loop is the one still running.
            connection.TransmitDataChannel.Writer.TryComplete();

            // Wait for other task to complete
            try
            {
                // The remaining task is awaited here so the stream is not disposed while it is
                // still in use. Cancellation, including a gRPC Cancelled status, is ignored; any
                // other exception is logged rather than rethrown.
                await (completedTask == readTask ? writeTask : readTask);
            }
            catch (Exception ex) when (ex is OperationCanceledException or RpcException { StatusCode: StatusCode.Cancelled })
            {
                // Task was cancelled, ignore 
            }
            catch (Exception ex)
            {
                LogWebSocketTaskThrewException(ex, connectionId, otherTaskName);
            }
        }

    }

    /// <summary>
    /// Unlike TryGetConnectionForUserSessionId, this does not accept a null id.
    /// </summary>
    public bool TryGetConnection(string connectionId,
                                 [MaybeNullWhen(false)] out WebSerialConnection connection)
    {
        return Connections.TryGetValue(connectionId, out connection);
    }

    /// <summary>
    /// Accepts a null id and returns false for it, so callers can pass an optional session id
    /// straight through.
    /// </summary>
    public bool TryGetConnectionForUserSessionId([NotNullWhen(true)] string? userSessionId,
                                                 [NotNullWhen(true)] out WebSerialConnection? connection)
    {
        if (userSessionId != null && Connections.TryGetValue(userSessionId, out var foundConnection))
        {
            connection = foundConnection;
            return true;
        }

        connection = null;
        return false;
    }

    public bool TryGetTransientConnection(string transientConnectionId,
                                          [MaybeNullWhen(false)] out TransientWebSerialConnectionInfo transientConnection)
    {
        // Get returns null when the id is unknown or has expired; both cases give false.
        transientConnection = _transientConnectionCache.Get<TransientWebSerialConnectionInfo>(transientConnectionId);
        return transientConnection is not null;
    }

    /// <summary>
    /// Does nothing if the id is not registered. Closing comes before removal, and TryRemove
    /// tolerates an entry that the socket handler has already removed.
    /// </summary>
    public async Task TryCloseConnectionAsync(string connectionId)
    {
        if (Connections.TryGetValue(connectionId, out WebSerialConnection? connection))
        {
            await CloseConnectionAsync(connection);
            Connections.TryRemove(connectionId, out _);
        }
    }

    /// <summary>
    /// Completes both channels first so that the queue reader and the write loop both see the end
    /// of the data. Then a normal close handshake is sent.
    /// </summary>
    private async Task CloseConnectionAsync(WebSerialConnection connection, CancellationToken cancellationToken = default)
    {
        connection.ReceivedDataChannel.Writer.TryComplete();
        connection.TransmitDataChannel.Writer.TryComplete();
        // The socket is null until HandleWebSocketConnectionAsync has attached one.
        if (connection.WebSocket != null)
        {
            try
            {
                await connection.WebSocket.CloseAsync(WebSocketCloseStatus.NormalClosure, null, cancellationToken);
            }
            catch (Exception ex)
            {
                // Close failures are logged and not rethrown, so TryCloseConnectionAsync still
                // goes on to unregister the connection.
                LogExceptionWhenTryingToCloseWebSocket(ex, connection.ConnectionId);
            }
        }
    }

    public void SetBxpRfFrontendFirmwareVersion(uint lanbenex, string firmwareVersion)
    {
        // Updates every connection whose connected device has this lanbenex; more than one connection
        // can match.
        foreach (var connection in Connections.Values)
        {
            var connectedBxpRfFrontendInfo = connection.ConnectedBxpRfFrontendInfo;
            if (connectedBxpRfFrontendInfo is not null && connectedBxpRfFrontendInfo.Lanbenex == lanbenex)
            {
                connectedBxpRfFrontendInfo.FirmwareVersion = firmwareVersion;
            }
        }
    }

    /// <summary>
    /// Same pattern as SetBxpRfFrontendFirmwareVersion, applied to the Linux device info of each
    /// connection. Enumerating the concurrent dictionary's values does not throw if connections are
    /// added or removed during the loop.
    /// </summary>
    public void SetBxpLinuxFirmwareVersion(uint lanbenex, string firmwareVersion)
    {
        foreach (var connection in Connections.Values)
        {
            var connectedBxpLinuxInfo = connection.ConnectedBxpLinuxInfo;
            if (connectedBxpLinuxInfo is not null && connectedBxpLinuxInfo.Lanbenex == lanbenex)
            {
                connectedBxpLinuxInfo.FirmwareVersion = firmwareVersion;
            }
        }
    }

    /// <summary>
    /// Same matching rule for the programming-adapter info. Connections without that info are
    /// skipped.
    /// </summary>
    public void SetProgrammieradapterFirmwareVersion(uint lanbenex, string firmwareVersion)
    {
        foreach (var connection in Connections.Values)
        {
            var connectedProgrammieradapterInfo = connection.ConnectedProgrammieradapterInfo;
            if (connectedProgrammieradapterInfo is not null && connectedProgrammieradapterInfo.Lanbenex == lanbenex)
            {
                connectedProgrammieradapterInfo.FirmwareVersion = firmwareVersion;
            }
        }
    }

    /// <summary>
    /// Only the transient cache is released. Registered connections and their sockets are left as
    /// they are.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                _transientConnectionCache.Dispose();
            }

            _disposed = true;
        }
    }

    /// <summary>
    /// Suppressing finalization follows the standard dispose pattern, since all cleanup happens
    /// here.
    /// </summary>
    public void Dispose()
    {
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }

    #region logging
    /// <summary>
    /// The LoggerMessage attributes let the source generator implement these partial methods.
    /// </summary>
    [LoggerMessage(Level = LogLevel.Information, Message = "New WebSerial-WebSocket connection {webSerialConnectionId}")]
    private partial void LogNewConnection(string webSerialConnectionId);

    [LoggerMessage(Level = LogLevel.Error, Message = "No existing WebSerial-WebSocket connection found for {webSerialConnectionId}")]
    private partial void LogConnectionNotFound(string webSerialConnectionId);

    [LoggerMessage(Level = LogLevel.Debug, Message = "WebSerial-WebSocket connection {webSerialConnectionId} received message of {length} bytes.")]
    private partial void LogReceivedBytes(string webSerialConnectionId, int length);

    [LoggerMessage(Level = LogLevel.Debug, Message = "WebSerial-WebSocket connection {webSerialConnectionId} transmitting {length} bytes.")]
    private partial void LogTransmitBytes(string webSerialConnectionId, int length);

    [LoggerMessage(Level = LogLevel.Information, Message = "WebSerial-WebSocket connection {webSerialConnectionId} was closed.")]
    private partial void LogWebSocketConnectionWasClosed(string webSerialConnectionId);

    [LoggerMessage(Level = LogLevel.Error, Message = "Exception when trying to close WebSerial-WebSocket connection {webSerialConnectionId}")]
    private partial void LogExceptionWhenTryingToCloseWebSocket(Exception ex, string webSerialConnectionId);

    [LoggerMessage(Level = LogLevel.Information, Message = "New transient WebSerial-WebSocket connection {transientWebSerialConnectionId}")]
    private partial void LogNewTransientConnection(string transientWebSerialConnectionId);

    [LoggerMessage(Level = LogLevel.Information, Message = "Transient WebSerial-WebSocket connection {transientWebSerialConnectionId} expired.")]
    private partial void LogTransientConnectionExpired(string transientWebSerialConnectionId);

    [LoggerMessage(Level = LogLevel.Error, Message = "No existing Transient WebSerial-WebSocket connection found for {transientWebSerialConnectionId}")]
    private partial void LogTransientConnectionNotFound(string transientWebSerialConnectionId);

    /// <summary>
    /// The task status shows whether the first direction to stop ended normally, faulted or was
    /// cancelled.
    /// </summary>
    [LoggerMessage(Level = LogLevel.Information, Message = "Task {taskName} of WebSerial-WebSocket connection {webSerialConnectionId} has completed with state {taskStatus}.")]
    private partial void LogWebSocketTaskCompleted(string webSerialConnectionId, string taskName, TaskStatus taskStatus);

    /// <summary>
    /// Used only for the direction that stopped second, after the session has already been
    /// unregistered.
    /// </summary>
    [LoggerMessage(Level = LogLevel.Information, Message = "Task {taskName} of WebSerial-WebSocket connection {webSerialConnectionId} threw an exception.")]
    private partial void LogWebSocketTaskThrewException(Exception ex, string webSerialConnectionId, string taskName);
    #endregion
}
