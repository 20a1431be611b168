/*
 * Declares an abstract scheduled task; subclasses supply the asynchronous work, which receives the
 * API environment and a cancellation token.
 */
namespace blueControlAPI.HostedServices.SchedulingTaskQueue
{
    public abstract class SystemScheduledTask : ScheduledTask, ISystemScheduledTask
    {
        public abstract Task ExecuteAsync(Interface.General.IApiEnvironment apiEnvironment, CancellationToken cancellationToken);
    }
}
