/*
 * Rotates read-events polling over components held in a list sorted by due time, while the head
 * component walks the subclass's EventTypes in order. GetNextPollingTime does one of three things:
 * it keeps the head on its current type, moves it to the next type, or reschedules it at now plus
 * its polling delay. It then returns the head's due time. GetNextReadEventsRequest builds the
 * request for the head's current type. A request counter shared by both methods ties them
 * together, so the calls are expected to alternate.
 */
using blueControlAPI.ComTask.Component;
using blueControlAPI.Helper.Extensions;

namespace blueControlAPI.ComTask.Request.ReadEvents
{
  internal abstract class ComTaskReadEventsRequestProvider<TComponent, TEventType> : IComTaskReadEventsRequestProvider
    where TComponent : ComTaskComponent
  {
    private readonly TimeProvider _timeProvider;
    /// <summary>
    /// The component Id in the key separates components due at the same instant; two components
    /// with equal Id and due time would make Add throw.
    /// </summary>
    private readonly SortedList<(DateTimeOffset At, long ComponentId), (int Index, TComponent Component)> _components;

    protected abstract IReadOnlyList<TEventType> EventTypes { get; }
    protected abstract ComTaskSyncRequest MakeReadEventsRequest(TEventType eventType);

    private const int MaxEventsRequestPerComponentEventType = 4;
    private int _eventsRequestedForCurrentComponentEventType = 0;

    protected ComTaskReadEventsRequestProvider(
      TimeProvider timeProvider,
      IReadOnlyCollection<TComponent> components)
    {
      _timeProvider = timeProvider;
      _components = new(components.Count);

      DateTimeOffset now = _timeProvider.GetUtcNow();
      foreach (var component in components)
      {
        _components.Add((
          At: now + GetReadEventsPollingDelay(component),
          ComponentId: component.Id),
          (
          Index: 0,
          Component: component));
      }
    }

    static private TimeSpan GetReadEventsPollingDelay(TComponent component)
    {
      return TimeSpan.FromMilliseconds(component.ReadEventsPollingDelayMilliseconds);
    }

    public DateTimeOffset GetNextPollingTime(bool latestComponentConnectionFailed, int numberOfRemainingEvents)
    {
      if (ShouldPollForMoreEventsOfSameType(latestComponentConnectionFailed, numberOfRemainingEvents))
      {
        return _components.GetKeyAtIndex(0).At;
      }

      _eventsRequestedForCurrentComponentEventType = 0;

      //remove and add the first item again to move it to the end of the list
      var (currentIndex, component) = _components.GetValueAtIndex(0);
      currentIndex++;
      // A failed connection, or a finished pass over EventTypes, sends the component back with
      // index 0. Otherwise it keeps its due time, so the next type is due at once.
      if (!latestComponentConnectionFailed && currentIndex < EventTypes.Count)
      {
        _components.SetValueAtIndex(0, (currentIndex, component));
      }
      else
      {
        _components.RemoveAt(0);
        _components.Add((
          At: _timeProvider.GetUtcNow() + GetReadEventsPollingDelay(component),
          ComponentId: component.Id),
          (
          Index: 0,
          Component: component));
      }

      return _components.GetKeyAtIndex(0).At;
    }

    public (ComTaskSyncRequest Request, long LanbeNex) GetNextReadEventsRequest()
    {
      var (currentIndex, component) = _components.GetValueAtIndex(0);
      _eventsRequestedForCurrentComponentEventType++;

      var nextRequest = MakeReadEventsRequest(EventTypes[currentIndex]);

      return (nextRequest, component.LanbeNex);
    }

    private bool ShouldPollForMoreEventsOfSameType(bool latestComponentConnectionFailed, int numberOfRemainingEvents)
    {
      // A connection failure makes this false. Otherwise it is true when no request for this type
      // has been made yet, or when events remain and fewer than four were requested. With 10
      // events still remaining, the fourth request ends the type.
      return !latestComponentConnectionFailed && (_eventsRequestedForCurrentComponentEventType == 0 || (numberOfRemainingEvents > 0 && _eventsRequestedForCurrentComponentEventType < MaxEventsRequestPerComponentEventType));
    }
  }
}
