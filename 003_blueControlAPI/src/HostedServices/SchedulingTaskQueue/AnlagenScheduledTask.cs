/*
 * Abstract base for scheduled tasks bound to an optional Anlage id, which can be set only at
 * initialization; it pairs ScheduledTask's cron timing with an ExecuteAsync that runs within a
 * given IApiEnvironment.
 */
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System.Threading;
using System.Threading.Tasks;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue
{
    public abstract class AnlagenScheduledTask : ScheduledTask, IAnlagenScheduledTask
    {

        public long? AnlageId { get; init; }

        public abstract Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken cancellationToken);
    }
}
