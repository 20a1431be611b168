/*
 * Hourly cleanup task that has the MiddlewareSecurityProtokoll manager delete rows by its own
 * schedule rules and logs how many it removed. The manager and the logger are resolved from the
 * API environment on each run, so nothing is kept between runs.
 */
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;

using Microsoft.Extensions.Logging;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue.Tasks;

internal sealed partial class DeleteMiddlewareSecurityProtokollAnlagenScheduledTask : AnlagenScheduledTask
{
    /// <summary>
    /// As a five-field cron expression this means minute 0 of every hour.
    /// </summary>
    protected override string Schedule => "0 * * * *";


    public override async Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken cancellationToken)
    {
        IMiddlewareSecurityProtokollManager middlewareSecurityProtokollManager = apiEnvironment.ResolveService<IMiddlewareSecurityProtokollManager>();

        //rows are deleted individual
        long numberDeletedItems = await middlewareSecurityProtokollManager.DeleteDataByScheduleAsync();

        // A zero count ends the run without a log line.
        if (numberDeletedItems == 0) return;
        LogItemsDeletedForAnlage(apiEnvironment.ResolveService<ILogger<DeleteMiddlewareSecurityProtokollAnlagenScheduledTask>>(), numberDeletedItems);
    }


    /// <summary>
    /// Generated logging method; the defaulted task and Module arguments fill their placeholders,
    /// so callers pass only the logger and the count.
    /// </summary>
    [LoggerMessage(
        LogLevel.Information, 
        "{Module} {task} - Quantity deleted: {numberDeletedItems}")]
    public static partial void LogItemsDeletedForAnlage(ILogger<DeleteMiddlewareSecurityProtokollAnlagenScheduledTask> logger, long numberDeletedItems, string task = nameof(DeleteMiddlewareSecurityProtokollAnlagenScheduledTask), string Module = nameof(SchedulerHostedService));
}
