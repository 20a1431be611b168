using blueControlAPI.Interface.General;
using System.Threading;
using System.Threading.Tasks;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue;

/// <summary>
///     Scheduled tasks that are not related to a specific plant and should be executed in the context of the whole system.
/// </summary>
public interface ISystemScheduledTask : IScheduledTask
{
    /// <summary>
    /// Unlike IAnlagenScheduledTask, this carries no plant id. It runs with the environment it is
    /// passed.
    /// </summary>
    Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken cancellationToken);
}
