/*
 * Specialises the read-events rotation for ZKZ components, supplying their event types and letting
 * the injected sync request factory build each request.
 */
using blueControlAPI.ComTask.Component;
using blueControlAPI.WhComm.Zkz;

namespace blueControlAPI.ComTask.Request.ReadEvents
{
  internal sealed class ComTaskZkzReadEventsRequestProvider(
    TimeProvider timeProvider,
    Factory.IComTaskSyncRequestFactory comTaskSyncRequestFactory,
    IReadOnlyCollection<ComTaskZkzComponent> components)
    : ComTaskReadEventsRequestProvider<ComTaskZkzComponent, ZkzEventType>(timeProvider, components)
  {
    private readonly Factory.IComTaskSyncRequestFactory _requestFactory = comTaskSyncRequestFactory;

    /// <summary>
    /// Order sets the polling sequence per component: time first, then firmware update and ZKZ
    /// events.
    /// </summary>
    protected override IReadOnlyList<ZkzEventType> EventTypes { get; } =
    [
      ZkzEventType.Time,
      ZkzEventType.Update,
      ZkzEventType.ZkzEvents
    ];

    /// <summary>
    /// The base class calls this with the event type at the head component's current index. The
    /// request gets only the type, and the base returns the component's LanbeNex alongside it.
    /// </summary>
    protected override ComTaskSyncRequest MakeReadEventsRequest(ZkzEventType eventType)
    {
      return _requestFactory.MakeReadEventsRequest(eventType);
    }
  }
}
