/*
 * Reports the health of communication tasks from the monitor's status report. Any Error entry
 * makes the result Unhealthy, and Warning or Delayed entries make it Degraded. Each entry's status
 * is attached as result data under a text key built from its anlageId and connection.
 */
using Microsoft.Extensions.Diagnostics.HealthChecks;

namespace blueControlAPI.ComTask.Monitoring;

public class ComTaskHealthCheck : IHealthCheck
{
    private readonly ComTaskMonitor _comTaskMonitor;

    public ComTaskHealthCheck(ComTaskMonitor comTaskMonitor)
    {
        _comTaskMonitor = comTaskMonitor;
    }

    public Task<HealthCheckResult> CheckHealthAsync(
        HealthCheckContext context,
        CancellationToken cancellationToken = default)
    {
        var statusReport = _comTaskMonitor.GetStatusReport();
        var overallStatus = HealthStatus.Healthy;
        var data = new Dictionary<string, object>(statusReport.Count);

        foreach (var (key, value) in statusReport)
        {
            var (anlageId, connection) = key;
            var status = value;
            switch (status.Status)
            {
                case ComTaskStatusType.Warning:
                case ComTaskStatusType.Delayed:
                    // Degraded only replaces Healthy, so a later warning cannot lower an earlier
                    // error. For example, Error then Delayed stays Unhealthy.
                    if (overallStatus == HealthStatus.Healthy)
                        overallStatus = HealthStatus.Degraded;
                    break;

                case ComTaskStatusType.Error:
                    overallStatus = HealthStatus.Unhealthy;
                    break;

                default:
                    break;
            }

            data.Add($"AnlageId: {anlageId}, ComTaskConnection: {connection}", status);
        }

        // The work is synchronous, so the result is wrapped in an already completed task.
        return Task.FromResult(new HealthCheckResult(overallStatus, data: data));
    }
}
