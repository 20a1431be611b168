/*
 * Scheduling state: settable last and next run times, the next occurrence computed from a base
 * time, and startup and run-once flags.
 */
using System;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue;

public interface IScheduledTask
{
    DateTime? LastRunTime { get; set; }

    DateTime? NextRunTime { get; set; }

    DateTime? GetNextOccurrence(DateTime baseTime);

    bool RunOnStartup { get; }
    bool RunOnce { get; }
}
