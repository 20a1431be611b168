using blueControlAPI.HostedServices.SchedulingTaskQueue;
using Xunit;

namespace blueControl.Tests.HostedServices;

public class ScheduledTaskCronTests
{
    /// <summary>A scheduled task with the cron rule of AnlagenHeartbeatScheduledTask (Mondays, 00:42).</summary>
    private sealed class WeeklyHeartbeatTask : ScheduledTask
    {
        protected override string Schedule => "42 0 * * 1";
    }

    /// <summary>A scheduled task with the cron rule of CreateAnlagenBackUpScheduledTask (every 5 minutes).</summary>
    private sealed class EveryFiveMinutesTask : ScheduledTask
    {
        protected override string Schedule => "*/5 * * * *";
    }

    [Fact]
    public void NextRunTimeFollowsTheCronRule()
    {
        var weekly = new WeeklyHeartbeatTask();

        // Monday 2026-12-14, 01:40: this Monday's 00:42 has passed, so the next run is a week later.
        Assert.Equal(new DateTime(2026, 12, 21, 0, 42, 0), weekly.GetNextOccurrence(new DateTime(2026, 12, 14, 1, 40, 17)));
        // Thursday 2026-12-31 across the year's end to Monday 2027-01-04.
        Assert.Equal(new DateTime(2027, 1, 4, 0, 42, 0), weekly.GetNextOccurrence(new DateTime(2026, 12, 31, 23, 59, 0)));

        var everyFive = new EveryFiveMinutesTask();

        // Strictly after the base time: 10:05 exactly gives 10:10; 23:58 rolls over to the next day.
        Assert.Equal(new DateTime(2026, 12, 14, 10, 10, 0), everyFive.GetNextOccurrence(new DateTime(2026, 12, 14, 10, 5, 0)));
        Assert.Equal(new DateTime(2026, 12, 15, 0, 0, 0), everyFive.GetNextOccurrence(new DateTime(2026, 12, 14, 23, 58, 30)));
    }
}
