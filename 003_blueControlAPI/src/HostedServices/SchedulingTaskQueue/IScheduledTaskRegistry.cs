/*
 * Registry contract: schedule one task and get a bool, schedule many and get an int, remove the
 * tasks matching a predicate and get an int.
 */
using System;
using System.Collections.Generic;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue;

public interface IScheduledTaskRegistry
{
    bool ScheduleTask(IScheduledTask scheduledTask);
    
    int ScheduleTasks(IEnumerable<IScheduledTask> scheduledTasks);

    int RemoveScheduledTasks(Predicate<IScheduledTask> predicate);
}
