/*
 * Keeps one component's connection record: the times of its latest successful and failed
 * connections, a pending request count and its ComTask status. From these it derives whether the
 * latest attempt failed and whether the component counts as online.
 */
using blueControlAPI.ComTask.Component;

namespace blueControlAPI.ComTask.Monitoring;

public class ComTaskComponentConnectionStatus(ComTaskComponent component)
{
    public ComTaskComponent Component { get; } = component;
    public DateTime? LastSuccessfulConnection { get; set; }

    public DateTime? LastFailedConnection { get; set; }

    public int PendingRequestCount { get; set; }

    public ComTaskStatus Status { get; set; } = ComTaskStatus.Inactive("");

    /// <summary>
    /// The latest attempt counts as failed when a failure exists and no success is recorded, or the
    /// success is not newer; equal timestamps count as failed.
    /// </summary>
    public bool LastConnectionFailed
    {
        get
        {
            if (LastFailedConnection is null)
            {
                return false;
            }

            if (LastSuccessfulConnection is not null)
            {
                return LastSuccessfulConnection.Value <= LastFailedConnection.Value;
            }

            return true;
        }
    }

    /// <summary>
    /// A fresh record with Inactive status and no timestamps is offline; a Running or Halted status
    /// makes it online before any success is recorded.
    /// </summary>
    public bool IsComponentOnline()
    {
        return !LastConnectionFailed &&
               (LastSuccessfulConnection is not null ||
                Status.Status is ComTaskStatusType.Running or ComTaskStatusType.Halted);
    }

    public override string ToString() =>
        $"{Component}: status: {Status.Status}, requests: {PendingRequestCount}, last success: {LastSuccessfulConnection?.ToString() ?? "-"}, last fail: {LastFailedConnection?.ToString() ?? "-"}";
}
