/*
 * Positional record carrying one Tuerkomponente's ComTask status together with its location,
 * contact, activity and change data.
 */
using blueControlAPI.ComTask.Monitoring;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Worker.Systemstatus
{
    /// <summary>
    /// Only Id, Status, StandortBezeichnung and Tuername are non-nullable; every other value may be
    /// null.
    /// </summary>
    internal record SystemstatusComTaskTuerkomponente(long Id, ComTaskStatusType Status, TuerkomponenteDTO.Bauformen? Bauform, long? StandortId, string StandortBezeichnung, string Tuername, long? LanbeNex, DateTime? LetzterKontakt, bool? Aktiv, long? LetzterBearbeiterId, DateTime? LetzteAenderung, int? PendingRequestCount, long? ZkzId);
}
