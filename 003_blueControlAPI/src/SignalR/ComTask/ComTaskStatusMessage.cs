/*
 * Top-level status for one Anlage: its GesamtStatus plus the status of each connection.
 */
using blueControlAPI.ComTask.Monitoring;

namespace blueControlAPI.SignalR.ComTask;

public record ComTaskStatusMessage(long AnlageId, ComTaskStatus GesamtStatus,
                                   List<ComTaskConnectionStatus> Connections);
