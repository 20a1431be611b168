/*
 * Supplies the next read-events request with its LanbeNex target and computes the next polling
 * time from the last connection outcome and remaining event count.
 */
namespace blueControlAPI.ComTask.Request.ReadEvents;

public interface IComTaskReadEventsRequestProvider
{
    DateTimeOffset GetNextPollingTime(bool latestComponentConnectionFailed, int numberOfRemainingEvents);

    (ComTaskSyncRequest Request, long LanbeNex) GetNextReadEventsRequest();
}
