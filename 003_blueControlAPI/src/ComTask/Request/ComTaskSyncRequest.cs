/*
 * Wraps a WhComm sync request of the Tap or Zkz kind, records the kind in Case, and exposes typed
 * views, the request id and a LanbeNex value. The typed views return null for the kind that does
 * not apply, so callers check Case or the null result first.
 */
using blueControlAPI.WhComm;
using blueControlAPI.WhComm.Tap;
using Zkz = blueControlAPI.WhComm.Zkz;
using ICommSyncRequest = blueControlAPI.WhComm.ICommSyncRequest;

namespace blueControlAPI.ComTask.Request;

public class ComTaskSyncRequest
{
    private long? _fallbackLanbeNex;
    public readonly ComTaskCase Case;
    public readonly ICommSyncRequest ComSyncRequest;

    public SyncRequest? TapSyncRequest => ComSyncRequest as SyncRequest;
    public Zkz.SyncRequest? ZkzSyncRequest => ComSyncRequest as Zkz.SyncRequest;


    public ComTaskSyncRequest(ICommSyncRequest syncRequest)
    {
 // Anything that is not a Tap SyncRequest is classed as Zkz.
 Case = syncRequest is SyncRequest ? ComTaskCase.Tap : ComTaskCase.Zkz;
 ComSyncRequest = syncRequest;
    }

    public ComTaskSyncRequest(SyncRequest syncRequest)
    {
 Case = ComTaskCase.Tap;
 ComSyncRequest = syncRequest;
    }

    public ComTaskSyncRequest(Zkz.SyncRequest syncRequest)
    {
 Case = ComTaskCase.Zkz;
 ComSyncRequest = syncRequest;
    }

    public bool IsMarkEventsAsPickedUpRequest => ComSyncRequest.MarkEventsAsPickedUp is not null;
    public bool IsReadEventsRequest => ComSyncRequest.ReadEvents is not null;

    public ulong RequestId
    {
 get => ComSyncRequest.RequestId;
 set => ComSyncRequest.RequestId = value;
    }

    /// <summary>
    /// Workaround für Make-Prozesse
    /// Kann nur komplett entfernt werden wenn die Make-Processe auch nicht mehr mit den Tablet unterhalb der Tuerkomponente laufen
    /// </summary>
    public long? LanbeNex
    {
 // The protobuf value wins, and the fallback is read only while the protobuf field is null.
 get => ComSyncRequest.Lanbenex != null ? ComSyncRequest.Lanbenex.Value : _fallbackLanbeNex;
 set
 {
 _fallbackLanbeNex = value;
 // Setting null clears only the fallback, so a value already on the protobuf stays and the getter
 // keeps returning it.
 if (value != null)
 {
 // Gebe auf dem Protobuf das geforderte Feedback
 ComSyncRequest.Lanbenex = (uint)value;
 }
 }
    }

    public override string ToString()
    {
 return $"RequestId: {RequestId}, Case: {Case}, LanbeNex: {LanbeNex}, Request: {ComSyncRequest}";
    }
}
