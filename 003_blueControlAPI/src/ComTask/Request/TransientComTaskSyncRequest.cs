/*
 * A sync request plus the Benutzer who asked for it, with Case set from the request's runtime
 * type.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.WhComm;

namespace blueControlAPI.ComTask.Request;

public class TransientComTaskSyncRequest(ICommSyncRequest syncRequest) : ComTaskSyncRequest(syncRequest)
{
    public required Benutzer Requester { get; init; }
}
