/*
 * Keeps web serial connections under string ids. A transient entry can be added for authentication
 * with an expiration, then upgraded into a full connection that carries SerialPortDeviceInfo. A
 * connection's WebSocket is handled through its id, the connection can be closed by that id, and
 * firmware versions for three device parts are set per lanbenex.
 */
using System.Diagnostics.CodeAnalysis;
using blueControlAPI.Interface.General;

namespace blueControlAPI.WebSerial.Connection;

public interface IWebSerialConnectionManager
{
    /// <summary>
    /// On true, connectionId is non-null; on false, no connection id is handed out.
    /// </summary>
    bool TryAddConnection(long anlageId, long userId, string userSessionId, SerialPortDeviceInfo serialPortDeviceInfo, [NotNullWhen(true)] out string? connectionId);

    /// <summary>
    /// Returns the id of the transient entry, which applies only for the given expiration.
    /// </summary>
    string AddTransientConnectionForAuthentication(long anlageId, long userId, TimeSpan expiration);

    /// <summary>
    /// Takes the transient id and returns a connection id for the upgraded connection.
    /// </summary>
    string UpgradeTransientConnection(string transientConnectionId, long anlageId, long userId, SerialPortDeviceInfo serialPortDeviceInfo);

    Task HandleWebSocketConnectionAsync(IApiEnvironment apiEnvironment, string connectionId, System.Net.WebSockets.WebSocket webSocket, CancellationToken cancellationToken);

    bool TryGetConnection(string connectionId, [MaybeNullWhen(false)] out WebSerialConnection connection);

    /// <summary>
    /// Returns true only when userSessionId is non-null and a matching connection exists.
    /// </summary>
    bool TryGetConnectionForUserSessionId([NotNullWhen(true)] string? userSessionId, [NotNullWhen(true)] out WebSerialConnection connection);

    bool TryGetTransientConnection(string transientConnectionId, [MaybeNullWhen(false)] out TransientWebSerialConnectionInfo transientConnection);

    Task TryCloseConnectionAsync(string connectionId);

    /// <summary>
    /// Firmware versions are keyed by the device's lanbenex.
    /// </summary>
    void SetBxpRfFrontendFirmwareVersion(uint lanbenex, string firmwareVersion);

    void SetBxpLinuxFirmwareVersion(uint lanbenex, string firmwareVersion);

    void SetProgrammieradapterFirmwareVersion(uint lanbenex, string firmwareVersion);
}
