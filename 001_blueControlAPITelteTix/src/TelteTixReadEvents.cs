/*
 * Describes one batch of events read from a component. The response carries a pick-up session id,
 * the number of events still waiting, and the event list. Each event has a UTC timestamp and its
 * raw bytes.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
namespace blueControlAPI.WhComm {

  /// <summary>
  /// Single event read from a component
  /// </summary>
  public interface ICommEvent
  {
    pb::WellKnownTypes.Timestamp TimeUtc { get; }
    /// <summary>
    /// Google.Protobuf's ByteString is immutable, so a caller cannot alter the raw event bytes
    /// through this getter.
    /// </summary>
    pb::ByteString EventRawData { get; }
    global::blueControlAPI.WhComm.Events.Time Time { get; }
    global::blueControlAPI.WhComm.Events.Update Update { get; }
  }

  /// <summary>
  /// Read events
  /// </summary>
  public interface ICommReadEventsResponse
  {
    pb::ByteString PickUpSessionId { get; }
    /// <summary>
    /// The count is a signed int, so the type alone does not rule out negative values.
    /// </summary>
    int NumberOfRemainingEvents { get; } 
    global::System.Collections.Generic.IReadOnlyList<ICommEvent> EventList { get; }
    bool EventListResetAfterError { get; }
  }
}

#endregion Designer generated code
