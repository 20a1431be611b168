/*
 * Scheduled task tied to an optional AnlageId, executed asynchronously with an API environment and
 * a cancellation token.
 */
using blueControlAPI.Interface.General;
using System.Threading;
using System.Threading.Tasks;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue;

public interface IAnlagenScheduledTask : IScheduledTask
{
    long? AnlageId { get; }
    
    Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken cancellationToken);
}
