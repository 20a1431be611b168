/*
 * Immutable record bundling Id, Bezeichnung, a NetworkConnection, and editor and change times for
 * the connection root and network config.
 */
using blueControlAPI.ComTask.Connection;

namespace blueControlAPI.Worker.Systemstatus
{
    /// <summary>
    /// LetzterKontakt defaults to null, so callers may omit it.
    /// </summary>
    internal record SystemstatusComTaskConnection(
        long Id,
        string Bezeichnung,
        long? ConnectionRootLetzterBearbeiterId,
        DateTime? ConnectionRootLetzteAenderung,
        NetworkConnection Connection,
        long? NetworkConfigLetzterBearbeiterId,
        DateTime? NetworkConfigLetzteAenderung,
        DateTime? LetzterKontakt = null
    );
}
