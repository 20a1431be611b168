/*
 * Supplies the TAP door-component event types to the shared rotation and leaves building each
 * read-events request to the injected sync request factory.
 */
using blueControlAPI.ComTask.Component;
using blueControlAPI.WhComm.Tap;

namespace blueControlAPI.ComTask.Request.ReadEvents
{
  internal sealed class ComTaskTapReadEventsRequestProvider(
    TimeProvider timeProvider,
    Factory.IComTaskSyncRequestFactory comTaskSyncRequestFactory,
    IReadOnlyCollection<ComTaskTuerkomponente> components)
    : ComTaskReadEventsRequestProvider<ComTaskTuerkomponente, TapEventType>(timeProvider, components)
  {
    private readonly Factory.IComTaskSyncRequestFactory _requestFactory = comTaskSyncRequestFactory;

    /// <summary>
    /// The base class steps through this list by index, so each component is polled for Time, then
    /// Update, then TapEvents before being rescheduled.
    /// </summary>
    protected override IReadOnlyList<TapEventType> EventTypes { get; } =
    [
      TapEventType.Time,
      TapEventType.Update,
      TapEventType.TapEvents,
    ];

    protected override ComTaskSyncRequest MakeReadEventsRequest(TapEventType eventType)
    {
      return _requestFactory.MakeReadEventsRequest(eventType);
    }
  }
}
