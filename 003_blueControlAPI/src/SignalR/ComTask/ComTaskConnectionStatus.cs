/*
 * Immutable records that carry one ComTask connection's endpoint, its overall status and each
 * component's status over SignalR. FromComTaskConnection builds the transport record by copying
 * the device id, host and port from an IComTaskConnection.
 */
using blueControlAPI.ComTask;
using blueControlAPI.ComTask.Component;
using blueControlAPI.ComTask.Connection;
using blueControlAPI.ComTask.Monitoring;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.SignalR.ComTask;

public record ComTaskConnectionStatus(ComTaskConnection Connection, ComTaskStatus Status, List<ComTaskComponentStatus> Components);

public record ComTaskConnection(long Id, GeraeteType GeraeteType, string Host, uint Port)
{
    /// <summary>
    /// The record's Id is taken from ConnectionDeviceId, not from any separate connection
    /// identifier.
    /// </summary>
    public static ComTaskConnection FromComTaskConnection(IComTaskConnection comTaskConnection)
    {
        // Any case other than Zkz maps to ComServer, so a new ComTaskCase value would silently report as
        // ComServer.
        return new ComTaskConnection(
            comTaskConnection.ConnectionDeviceId,
            comTaskConnection.Case == ComTaskCase.Zkz ? GeraeteType.Zkz : GeraeteType.ComServer,
            comTaskConnection.Host,
            comTaskConnection.Port);
    }
}

/// <summary>
/// PendingRequestCount is nullable, so a component without a request count can report null instead
/// of zero.
/// </summary>
public record ComTaskComponentStatus(
    ComTaskComponentType Type,
    long Id,
    long LanbeNex,
    ComTaskStatus Status,
    int? PendingRequestCount);
