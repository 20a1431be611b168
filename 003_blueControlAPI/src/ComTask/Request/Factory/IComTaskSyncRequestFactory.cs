/*
 * Builds ComTaskSyncRequest objects for the ComTaskCase exposed by Case. Four of the six makers
 * accept an optional connection and lanbeNex. MakeReadEventsRequest takes an enum event type, and
 * MakeEventPickUpRequest builds its request from an earlier event response.
 */
using blueControlAPI.ComTask.Connection;
using blueControlAPI.WhComm;

namespace blueControlAPI.ComTask.Request.Factory;

public interface IComTaskSyncRequestFactory
{
    ComTaskCase Case { get; }

    /// <summary>
    /// Connection and lanbeNex are optional; null leaves the request without that target.
    /// </summary>
    ComTaskSyncRequest MakeSetTimeRequest(IComTaskConnection? connection = null, long? lanbeNex = null);

    ComTaskSyncRequest MakeTestComServerRequest(IComTaskConnection? connection = null, long? lanbeNex = null);

    ComTaskSyncRequest MakeReadComponentInfoRequest(IComTaskConnection? connection = null, long? lanbeNex = null);

    /// <summary>
    /// The where TEventType : Enum constraint rejects non-enum type arguments at compile time.
    /// </summary>
    ComTaskSyncRequest MakeReadEventsRequest<TEventType>(TEventType eventType)
        where TEventType : Enum;

    ComTaskSyncRequest MakeEventPickUpRequest(ICommSyncResponse eventResponse);

    ComTaskSyncRequest MakeResetRequest(IComTaskConnection? connection = null, long? lanbeNex = null);
}
