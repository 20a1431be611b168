/*
 * Runs registered scheduled tasks in the background. At startup it sets each task's next run time
 * and runs the tasks flagged RunOnStartup. After that it checks the schedule once a minute and
 * runs every task whose next run time has passed. Each unit of work gets its own
 * SystemApiEnvironment: anlage 1 for the schedule pass and for system-wide tasks, and one per
 * anlage id for anlagen tasks. The environment's DbContext is set on
 * ApiDbContextInterceptor.Current before the work runs, and the environment is disposed
 * afterwards. All schedule state lives in one concurrent collection, which ScheduleTask and
 * RemoveScheduledTasks can change while passes read it.
 */
using blueControlAPI.Datamodell;
using blueControlAPI.Datamodell.Conventions;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ErrorMonitoring;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Observability;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using static Microsoft.Extensions.Logging.LogLevel;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue
{
    internal sealed partial class SchedulerHostedService(
        ILogger<SchedulerHostedService> fallbackLogger,
        IServiceScopeFactory scopeFactory,
        IEnumerable<IAnlagenScheduledTask> anlagenScheduledTasks,
        IEnumerable<ISystemScheduledTask> systemScheduledTasks) : BackgroundService
    {
        /// <summary>
        /// Used as the telemetry activity name and as the Module value in every log message.
        /// </summary>
        public const string ModuleName = nameof(SchedulerHostedService);
        /// <summary>
        /// Logger for messages that do not belong to one environment; failures inside a running
        /// task go to that environment's own logger instead.
        /// </summary>
        private ILogger<SchedulerHostedService> _log = fallbackLogger;
        private IServiceScopeFactory _scopeFactory = scopeFactory;
        /// <summary>
        /// Holds the anlagen tasks and the system tasks together; RunOnce removal and the two
        /// public methods change it.
        /// </summary>
        private readonly ConcurrentCollection<IScheduledTask> _scheduledTasks = ConcurrentCollection.Create<IScheduledTask>(([.. anlagenScheduledTasks, .. systemScheduledTasks]));
        /// <summary>
        /// Startup runs once; then each pass is followed by a one-minute delay, so a task due at
        /// 10:00:30 runs at the first pass after that time. Cancellation during the delay ends the
        /// method with an OperationCanceledException.
        /// </summary>
        protected override async Task ExecuteAsync(CancellationToken cancellationToken)
        {
            using var activity = OpenTelemetryExtensions.ActivitySource.StartActivity(ModuleName);
            await PerformStartupAsync(cancellationToken);
            while (!cancellationToken.IsCancellationRequested)
            {
                await ExecuteScheduleAsync(cancellationToken);
                await Task.Delay(TimeSpan.FromMinutes(1), cancellationToken);
            }
        }
        private async Task PerformStartupAsync(CancellationToken cancellationToken)
        {
            using var activity = OpenTelemetryExtensions.ActivitySource.StartActivity(nameof(PerformStartupAsync));
            var env = await SystemApiEnvironment.ForAnlageAsync(_scopeFactory, 1);
            try
            {
                ApiDbContextInterceptor.Current = env.DbContext;
                var timeProvider = env.ResolveService<TimeProvider>();
                var referenceTime = timeProvider.GetUtcNow().UtcDateTime;
                foreach (var scheduledTask in _scheduledTasks)
                {
                    LogSchedulingTask(env.Log, scheduledTask.GetType().Name, Module: ModuleName);
                    // Every task gets a first NextRunTime from the startup time, before any
                    // startup task runs.
                    scheduledTask.NextRunTime = scheduledTask.GetNextOccurrence(referenceTime);
                }
                var anlagenManager = env.ResolveService<IAnlagenManager>();
                // RunOnStartup tasks run now regardless of their NextRunTime; ExecuteTasksAsync
                // then recomputes it from their end time.
                var tasksThatShouldRun = _scheduledTasks.Where(t => t.RunOnStartup).ToList();
                await ExecuteTasksAsync(timeProvider, anlagenManager, tasksThatShouldRun, cancellationToken);
            }
            finally
            {
                if (env != null) await env.DisposeAsync();
            }
        }
        private async Task ExecuteScheduleAsync(CancellationToken cancellationToken)
        {
            DateTime referenceTime;
            using var activity = OpenTelemetryExtensions.ActivitySource.StartActivity(nameof(ExecuteScheduleAsync));
            // This environment only supplies the TimeProvider and IAnlagenManager for the pass. If
            // creating it fails, the failure is already logged and the pass is skipped until the
            // next minute.
            var env = await CreateApiEnvironmentForAnlageAsync(1, task: null);
            try
            {
                if (env is null) return;
                ApiDbContextInterceptor.Current = env.DbContext;
                var timeProvider = env.ResolveService<TimeProvider>();
                var anlagenManager = env.ResolveService<IAnlagenManager>();
                referenceTime = timeProvider.GetUtcNow().UtcDateTime;
                // ToList takes a snapshot, so concurrent changes to the collection do not affect
                // this pass. Example: a task with NextRunTime 10:00 is picked up by a pass at
                // 10:00:40.
                var tasksThatShouldRun = _scheduledTasks.Where(t => t.NextRunTime <= referenceTime).ToList();
                await ExecuteTasksAsync(timeProvider, anlagenManager, tasksThatShouldRun, cancellationToken);
            }
            finally
            {
                if (env != null) await env.DisposeAsync();
            }
        }
        private async Task ExecuteTasksAsync(TimeProvider timeProvider, IAnlagenManager anlagenManager, List<IScheduledTask>? tasksThatShouldRun, CancellationToken cancellationToken)
        {
            // A null or empty list means nothing is due.
            if (tasksThatShouldRun is not { Count: > 0 }) return;
            // try to get all anlagen. These might be several but might also throw an exception, which however should not stop the system-wide tasks from running.
            // we now need to remove the anlagen-specific tasks from the list of tasks to execute for systems without any anlagen, so we dont do anything that is useless.
            var anlagenIds = tasksThatShouldRun.Exists(task => task is IAnlagenScheduledTask) ? await TryGetAnlagenIdsAsync(anlagenManager) : [];
            // With no ids, anlagen tasks are dropped from this pass only, not from the schedule.
            // Their NextRunTime is left untouched, so the next pass selects them again. The method
            // returns only if nothing else remains.
            if (anlagenIds is not { Count: > 0 } && tasksThatShouldRun.RemoveAll(task => task is IAnlagenScheduledTask) > 0 && tasksThatShouldRun.Count == 0) return;
            var parentActivity = Activity.Current;
            foreach (var taskThatShouldRun in tasksThatShouldRun)
            {
                // Tasks not yet reached when cancellation is requested keep their old NextRunTime.
                if (cancellationToken.IsCancellationRequested) return;
                using var activity = OpenTelemetryExtensions.ActivitySource.StartActivity($"{ModuleName}: {taskThatShouldRun}");
                var startTime = timeProvider.GetUtcNow().UtcDateTime;
                try
                {
                    switch (taskThatShouldRun)
                    {
                        case ISystemScheduledTask systemWide:
                            LogSystemTaskStarting(_log, taskThatShouldRun.GetType().Name, Module: ModuleName);
                            await ExecuteSystemTaskAsync(systemWide, cancellationToken);
                            LogSystemTaskFinished(_log, taskThatShouldRun.GetType().Name, Module: ModuleName);
                            break;
                        case IAnlagenScheduledTask anlagenTask:
                            LogAnlagenTaskStarting(_log, taskThatShouldRun.GetType().Name, Module: ModuleName);
                            // anlagenIds is non-empty here, because an empty result removed every
                            // anlagen task from the list in the earlier check.
                            await ExecuteAnlagenTaskAsync(anlagenTask, anlagenIds!, cancellationToken);
                            LogAnlagenTaskFinished(_log, taskThatShouldRun.GetType().Name, Module: ModuleName);
                            break;
                    }
                    // Remove returns false if the task was already taken out, for example through
                    // RemoveScheduledTasks, and then nothing is logged.
                    if (taskThatShouldRun.RunOnce && _scheduledTasks.Remove(taskThatShouldRun))
                    {
                        LogRemovedSuccessfulRunOnceScheduledTask(_log, taskThatShouldRun.GetType().Name, Module: ModuleName);
                    }
                }
                catch (Exception ex)
                {
                    // Task exceptions are already caught inside the two execute helpers, so this
                    // mainly catches failures from logging or removal. A RunOnce task is still
                    // removed, so it is never retried.
                    LogTaskThrewException(_log, ex, taskThatShouldRun.GetType().Name, Module: ModuleName);
                    ErrorMonitoringService.CaptureException(ex);
                    if (taskThatShouldRun.RunOnce && _scheduledTasks.Remove(taskThatShouldRun))
                    {
                        LogRemovedFailedRunOnceScheduledTask(_log, taskThatShouldRun.GetType().Name, Module: ModuleName);
                    }
                }
                finally
                {
                    var endTime = timeProvider.GetUtcNow().UtcDateTime;
                    // LastRunTime records when the run started, while NextRunTime is computed from
                    // when it ended, so time spent running is not counted toward the next
                    // occurrence.
                    taskThatShouldRun.LastRunTime = startTime;
                    taskThatShouldRun.NextRunTime = taskThatShouldRun.GetNextOccurrence(endTime);
                }
            }
        }
        /// <summary>
        /// Returns an empty list on failure, so the caller falls back to running only system-wide
        /// tasks. A null result from GetIdsAsync is handled by the same count check.
        /// </summary>
        private async Task<List<long>?> TryGetAnlagenIdsAsync(IAnlagenManager anlagenManager)
        {
            try
            {
                return await anlagenManager!.GetIdsAsync();
            }
            catch (Exception ex)
            {
                LogGetAnlagenIdsThrewException(_log, ex, Module: ModuleName);
                return [];
            }
        }
        /// <summary>
        /// Runs the task in a separate environment for each anlage id.
        /// </summary>
        private async Task ExecuteAnlagenTaskAsync(IAnlagenScheduledTask anlagenTask, IEnumerable<long> anlagenIds, CancellationToken cancellationToken)
        {
            foreach (var anlageId in anlagenIds)
            {
                // A task bound to one anlage runs only for that id. Example: AnlageId 7 with ids
                // [3, 7, 9] runs once, for 7. If its id is not in the list, it runs nowhere.
                if (anlagenTask.AnlageId is not null && anlagenTask.AnlageId != anlageId) continue;
                using var activity = OpenTelemetryExtensions.ActivitySource.StartActivity($"{ModuleName}: {anlagenTask}: Anlage {anlageId}");
                var env = await CreateApiEnvironmentForAnlageAsync(anlageId, anlagenTask);
                try
                {
                    // A failed environment for one anlage skips only that anlage.
                    if (env is null) continue;
                    ApiDbContextInterceptor.Current = env.DbContext;
                    try
                    {
                        await anlagenTask.ExecuteAsync(env, cancellationToken);
                    }
                    catch (Exception ex)
                    {
                        // The catch is per anlage, so one failing anlage does not stop the others.
                        // The error is logged through the anlage's own logger and reported
                        // together with its environment.
                        LogTaskThrewException(env.ResolveService<ILogger<SchedulerHostedService>>(), ex, anlagenTask.GetType().Name, Module: ModuleName);
                        ErrorMonitoringService.CaptureException(env, ex);
                    }
                }
                finally
                {
                    if (env is not null) await env.DisposeAsync();
                }
            }
        }
        /// <summary>
        /// A system-wide task runs once, in an environment for anlage 1.
        /// </summary>
        private async Task ExecuteSystemTaskAsync(ISystemScheduledTask systemTask, CancellationToken cancellationToken)
        {
            var env = await CreateApiEnvironmentForAnlageAsync(1, systemTask);
            try
            {
                if (env is null) return;
                ApiDbContextInterceptor.Current = env.DbContext;
                try
                {
                    // Exceptions are caught here so the caller still logs the task as finished and
                    // reschedules it normally.
                    await systemTask.ExecuteAsync(env, cancellationToken);
                }
                catch (Exception ex)
                {
                    LogTaskThrewException(env.ResolveService<ILogger<SchedulerHostedService>>(), ex, systemTask.GetType().Name, Module: ModuleName);
                    ErrorMonitoringService.CaptureException(env, ex);
                }
            }
            finally
            {
                if (env is not null) await env.DisposeAsync();
            }
        }
        /// <summary>
        /// Returns null instead of throwing, so each caller can skip its work. A null task means
        /// the call came from the schedule pass, hence the placeholder name in the log.
        /// </summary>
        private async Task<SystemApiEnvironment?> CreateApiEnvironmentForAnlageAsync(long anlageId, IScheduledTask? task)
        {
            try
            {
                return await SystemApiEnvironment.ForAnlageAsync(_scopeFactory, anlageId);
            }
            catch (Exception ex)
            {
                LogCreateApiEnvironmentThrewException(_log, ex, task?.GetType().Name ?? "<ExecuteScheduleAsync>", anlageId, Module: ModuleName);
                ErrorMonitoringService.CaptureException(ex);
                return null;
            }
        }
        /// <summary>
        /// Adds the task only if it is not already in the collection, and returns whether it was
        /// added.
        /// </summary>
        public bool ScheduleTask(IScheduledTask scheduledTask) => _scheduledTasks.AddIfNotContained(scheduledTask);
        public List<IScheduledTask> RemoveScheduledTasks(Predicate<IScheduledTask> predicate)
        {
            // Returns the removed tasks; a task removed during a pass may still finish its current
            // run.
            return _scheduledTasks.RemoveAll(predicate);
        }

        /// <summary>
        /// Source-generated log methods; Module defaults to ModuleName.
        /// </summary>
        [LoggerMessage(Information, "{Module} Scheduling task {task}")]
        static partial void LogSchedulingTask(ILogger logger, string task, string Module = ModuleName);
        [LoggerMessage(Information, "{Module} SystemTask {task} starting...")]
        static partial void LogSystemTaskStarting(ILogger logger, string task, string Module = ModuleName);
        [LoggerMessage(Information, "{Module} SystemTask {task} finished")]
        static partial void LogSystemTaskFinished(ILogger logger, string task, string Module = ModuleName);
        [LoggerMessage(Information, "{Module} AnlagenTask {task} starting...")]
        static partial void LogAnlagenTaskStarting(ILogger logger, string task, string Module = ModuleName);
        [LoggerMessage(Information, "{Module} AnlagenTask {task} finished")]
        static partial void LogAnlagenTaskFinished(ILogger logger, string task, string Module = ModuleName);
        [LoggerMessage(Error, "{Module} Exception when trying to resolve databases - will run only system-wide tasks.")]
        static partial void LogGetAnlagenIdsThrewException(ILogger logger, Exception ex, string Module = ModuleName);
        [LoggerMessage(Error, "{Module} Exception when creating a SystemApiEnvironment for {task} on anlage {anlageId}.")]
        static partial void LogCreateApiEnvironmentThrewException(ILogger logger, Exception ex, string task, long anlageId, string Module = ModuleName);
        [LoggerMessage(Error, "{Module} {task} threw an unobserved exception.")]
        static partial void LogTaskThrewException(ILogger logger, Exception ex, string task, string Module = ModuleName);
        [LoggerMessage(Level = Information, Message = "{Module} Removed scheduled task of type {scheduledTaskType} after execution, as it was marked as RunOnce.")]
        static partial void LogRemovedSuccessfulRunOnceScheduledTask(ILogger logger, string scheduledTaskType, string Module = ModuleName);
        [LoggerMessage(Level = Information, Message = "{Module} Removed scheduled task of type {scheduledTaskType} after exception, as it was marked as RunOnce.")]
        static partial void LogRemovedFailedRunOnceScheduledTask(ILogger logger, string scheduledTaskType, string Module = ModuleName);
    }
}
