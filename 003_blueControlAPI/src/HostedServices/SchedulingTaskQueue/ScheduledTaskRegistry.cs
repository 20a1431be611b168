/*
 * Front end for queuing tasks into the SchedulerHostedService. ScheduleTask makes sure a task has
 * a NextRunTime, hands it to the hosted service and logs the outcome. When no NextRunTime is set,
 * it takes the next cron occurrence after the current UTC time from the TimeProvider.
 * RemoveScheduledTasks forwards a predicate to the hosted service and logs each removed task. The
 * logging methods are source-generated from their LoggerMessage attributes.
 */
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue
{
    public partial class ScheduledTaskRegistry : IScheduledTaskRegistry
    {
        private ILogger<ScheduledTaskRegistry> _logger;

        private readonly SchedulerHostedService _schedulerHostedService;
        private readonly TimeProvider _timeProvider;

        public ScheduledTaskRegistry(
            IApiEnvironment apiEnvironment,
            ILogger<ScheduledTaskRegistry> logger)
        {
            _logger = logger;
            _schedulerHostedService = apiEnvironment.ResolveService<SchedulerHostedService>();
            _timeProvider = apiEnvironment.ResolveService<TimeProvider>();
        }

        public bool ScheduleTask(IScheduledTask scheduledTask)
        {
            // A NextRunTime already set by the caller is kept; only a null value is filled in,
            // computed from the TimeProvider's current UTC time.
            scheduledTask.NextRunTime ??= scheduledTask.GetNextOccurrence(_timeProvider.GetUtcNow().UtcDateTime);

            // A task with no Schedule and no preset time ends here with false and is never handed
            // to the hosted service.
            if (!scheduledTask.NextRunTime.HasValue)
            {
                LogSchedulingTaskFailedNextRunTimeRequired(scheduledTask.GetType().Name);
                return false;
            }

            var result = _schedulerHostedService.ScheduleTask(scheduledTask);
            LogTaskScheduled(scheduledTask.GetType().Name, scheduledTask.NextRunTime.Value);
            
            return result;
        }

        public int ScheduleTasks(IEnumerable<IScheduledTask> scheduledTasks)
        {
            // Count runs ScheduleTask on every task and counts the true results; for three tasks
            // where one has no run time, at most 2 is returned.
            return scheduledTasks.Count(ScheduleTask);
        }

        public int RemoveScheduledTasks(Predicate<IScheduledTask> predicate)
        {
            // Log entries are written after removal, one for each task the hosted service
            // returned.
            var removedScheduledTasks = _schedulerHostedService.RemoveScheduledTasks(predicate);
            foreach (var scheduledTask in removedScheduledTasks)
            {
                LogRemovedScheduledTask(scheduledTask.GetType().Name, scheduledTask.NextRunTime);
            }
            return removedScheduledTasks.Count;
        }

        #region Logging
        #pragma warning disable S107 // Allow logger methods to have many parameters
        [LoggerMessage(Level = LogLevel.Information, Message = "Scheduled task of type {scheduledTaskType} to run at {nextRunTime}.")]
        private partial void LogTaskScheduled(string scheduledTaskType, DateTime nextRunTime);

        [LoggerMessage(Level = LogLevel.Information, Message = "Cannot schedule task of type {scheduledTaskType} without specified NextRunTime.")]
        private partial void LogSchedulingTaskFailedNextRunTimeRequired(string scheduledTaskType);

        [LoggerMessage(Level = LogLevel.Information, Message = "Removed scheduled task of type {scheduledTaskType} which was scheduled for next run '{nextRunTime}'.")]
        private partial void LogRemovedScheduledTask(string scheduledTaskType, DateTime? nextRunTime);

        #endregion
    }
}
