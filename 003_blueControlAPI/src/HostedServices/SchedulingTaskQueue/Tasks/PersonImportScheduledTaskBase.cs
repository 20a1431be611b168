using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using blueControlAPI.Datamodell.Conventions;
using blueControlAPI.Interface.General;
using Microsoft.Extensions.DependencyInjection;
using blueControlAPI.Helper.Extensions;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue.Tasks
{
    /// <summary>
    /// Scheduled task that imports persons. The import of each Anlage runs in its own task,
    /// tracked in a dictionary, so that it is not started again while still in progress.
    /// </summary>
    public abstract class PersonImportScheduledTaskBase : AnlagenScheduledTask
    {
        private readonly IServiceScopeFactory _scopeFactory;

        /// <summary>
        /// Per Anlage id, the task that is currently executing the person import (if any).
        /// </summary>
        private readonly ConcurrentDictionary<long, Task> _runningTasks;

        private TaskFactory _taskFactory;

        /// <summary>
        /// Per Anlage id, for each import id: the start time of the last run.
        /// </summary>
        protected ConcurrentDictionary<long, ConcurrentDictionary<long, DateTime>> PreviousRunsStartedAt { get; }

        /// <summary>
        /// Static schedule (cron expression): every minute.
        /// </summary>
        protected override string Schedule => "* * * * *";

        protected PersonImportScheduledTaskBase(IServiceScopeFactory scopeFactory)
        {
            _scopeFactory = scopeFactory;
            PreviousRunsStartedAt = new ConcurrentDictionary<long, ConcurrentDictionary<long, DateTime>>();
            _runningTasks = new ConcurrentDictionary<long, Task>();
        }

        /// <summary>
        /// Runs the import for the Anlage of the given environment in its own task, unless an import
        /// for this Anlage is still in progress.
        /// </summary>
        public override async Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken cancellationToken)
        {
            // The scheduler captured on the first run is reused for every later import, so imports
            // start on the same scheduler as that first call.
            _taskFactory ??= new TaskFactory(TaskScheduler.Current);
            var anlagenId = apiEnvironment.GetAnlagenId();

            if (_runningTasks.TryGetValue(anlagenId, out var existing))
            {
                if (!existing.IsCompleted)
                {
                    return;
                }

                // TryRemove with the expected task fails when another caller already replaced or
                // removed the entry; that caller then owns the next start, so this one stops.
                if (!_runningTasks.TryRemove(anlagenId, existing))
                {
                    return;
                }

                // Awaiting the finished task rethrows any fault from the previous import into this
                // run.
                await existing;
            }

            // StartNew with an async lambda yields a Task<Task>; Unwrap gives the task that
            // completes when the import itself finishes.
            Task task = _taskFactory.StartNew(async () =>
            {
                await HandleImportForAnlageAsync(anlagenId, cancellationToken);
            }, cancellationToken).Unwrap();

            // An import that already finished is not stored, so the next run starts fresh instead
            // of finding a completed entry.
            if (task.IsCompleted)
            {
                await task;
            }
            else
            {
                _runningTasks[anlagenId] = task;
            }
        }

        private async Task HandleImportForAnlageAsync(long anlagenId, CancellationToken cancellationToken)
        {
            var apiEnvironmentForAnlage = await SystemApiEnvironment.ForAnlageAsync(_scopeFactory, anlagenId);
            try
            {
                // Set before the import so code reading the current context sees this Anlage's
                // DbContext.
                ApiDbContextInterceptor.Current = apiEnvironmentForAnlage.DbContext;
                await HandleImportAsync(anlagenId, apiEnvironmentForAnlage, cancellationToken);
            }
            finally
            {
                if (apiEnvironmentForAnlage != null)
                {
                    await apiEnvironmentForAnlage.DisposeAsync();
                }
            }
        }

        private void SetPreviousRunStartedAt(long anlagenId, long importId, DateTime runStartedAt)
        {
            var anlageDict = PreviousRunsStartedAt.GetOrAdd(anlagenId, _ => new ConcurrentDictionary<long, DateTime>());
            anlageDict[importId] = runStartedAt;
        }

        private DateTime? GetPreviousRunStartedAt(long anlagenId, long importId)
        {
            if (PreviousRunsStartedAt.TryGetValue(anlagenId, out var anlageDict) &&
                anlageDict.TryGetValue(importId, out var previousRunStartedAt))
            {
                return previousRunStartedAt;
            }

            return null;
        }

        protected abstract Task HandleImportAsync(long anlagenId, SystemApiEnvironment apiEnvironmentForAnlage,
            CancellationToken cancellationToken);

        protected bool ShouldRun(long anlagenId, long importId, DateTime now, DateTime intervalStart, TimeSpan interval)
        {
            // Before the schedule begins, the start is recorded one interval early so the first
            // run happens once intervalStart is reached.
            if (intervalStart > now)
            {
                SetPreviousRunStartedAt(anlagenId, importId, intervalStart.Subtract(interval));
                return false;
            }

            // Get the elapsed intervals: Are we in interval 2, 9, 11, ...?
            var intervalInTicks = interval.Ticks;
            // Integer division counts whole intervals only, e.g. 25 minutes after start with a 10
            // minute interval gives 2.
            var elapsedIntervals = now.Subtract(intervalStart).Ticks / intervalInTicks;
            DateTime currentIntervalStarted;

            if (GetPreviousRunStartedAt(anlagenId, importId) is { } previousRunStartedAt)
            {
                currentIntervalStarted = previousRunStartedAt;
            }
            else
            {
                // The first call after startup only records the current interval's start and does
                // not run, so a restart does not trigger an import midway through an interval.
                SetPreviousRunStartedAt(anlagenId, importId, intervalStart.AddTicks(intervalInTicks * elapsedIntervals));
                return false;
            }

            var timeDiff = currentIntervalStarted.Subtract(intervalStart);
            var previouslyElapsedIntervals = timeDiff.Ticks / intervalInTicks;

            // Check if completely new interval
            if (elapsedIntervals <= previouslyElapsedIntervals)
            {
                return false;
            }

            // Storing now rather than the interval start still maps to the same interval index, so
            // later calls in this interval return false.
            SetPreviousRunStartedAt(anlagenId, importId, now);
            return true;
        }
    }
}
