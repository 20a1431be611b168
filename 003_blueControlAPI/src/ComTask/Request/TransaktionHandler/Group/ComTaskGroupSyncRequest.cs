/*
 * Pairs one ComTask sync request with the transactions it carries.
 */
using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Group;

public record ComTaskGroupSyncRequest(ComTaskSyncRequest SyncRequest, IReadOnlyCollection<Transaktion> Transaktionen);
