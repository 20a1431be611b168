using blueControlAPI.Datamodell.Conventions;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Helper.Logging;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue.Tasks
{
    /// <summary>
    /// This scheduled task disables remote logging if its validity period has elapsed.
    /// </summary>
    /// <remarks>
    /// <para>
    /// When remote logging is activated, a time window (<see cref="SystemeinstellungenDTO.RemoteLoggingAktivBis"/>)
    /// is set. Once this end date has passed, the task deactivates remote logging again
    /// (<see cref="IRemoteLoggingService.DeactivateAsync"/>), clears the end date and writes a system log entry.
    /// </para>
    /// <para>
    /// Runs on startup so an expired validity period is detected directly after the API has been restarted
    /// instead of waiting for the next daily run.
    /// </para>
    /// </remarks>
    internal sealed partial class DeactivateRemoteLoggingIfExpiredScheduledTask : SystemScheduledTask
    {
        /// <summary>
        /// Overrides the default startup delay: an expired validity period should be detected as soon as possible after startup.
        /// </summary>
        public override bool RunOnStartup => true;

        /// <summary>
        /// Daily at midnight; together with RunOnStartup, an expiry is noticed at most one day late
        /// unless the API restarts.
        /// </summary>
        protected override string Schedule => "0 0 * * *";

        /// <inheritdoc />
        public override async Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken cancellationToken)
        {
            await DeactivateRemoteLoggingIfExpiredAsync(apiEnvironment);
        }

        /// <summary>
        /// Checks whether the remote logging validity period has elapsed and, if so, deactivates remote logging.
        /// </summary>
        private async Task DeactivateRemoteLoggingIfExpiredAsync(IServiceResolver serviceResolver)
        {
            IAnlagenManager anlagenManager = serviceResolver.ResolveService<IAnlagenManager>();
            var anlagen = await anlagenManager.GetListAsync();

            // No plant means no settings to check.
            if (anlagen.Count <= 0)
            {
                return;
            }
            else
            {
                // SERVICE LOCATOR ANTIPATTERN (accepted, documented):
                // for a scheduled task the correct plant DbContext instance is created here.
                await using var apiEnvironment = SystemApiEnvironment.ForAnlage(serviceResolver, anlagen[0]);

                ApiDbContextInterceptor.Current = apiEnvironment.DbContext;

                TimeProvider timeProvider = apiEnvironment.ResolveService<TimeProvider>();
                ISystemeinstellungenManager systemeinstellungenManager = apiEnvironment.ResolveService<ISystemeinstellungenManager>();
                SystemeinstellungenDTO systemeinstellungen = await systemeinstellungenManager.GetSystemeinstellungenDtoAsync();

                // Compared in UTC via the injected TimeProvider, so tests can fix the clock. An
                // end date equal to now already counts as expired. A null end date means no active
                // window and is left alone.
                if (systemeinstellungen.RemoteLoggingAktivBis is { } remoteLoggingActiveUntil && remoteLoggingActiveUntil <= timeProvider.GetUtcNow().UtcDateTime)
                {
                    // Logged before deactivation so the end date is recorded even if the
                    // deactivation call throws.
                    LogRemoteLoggingWasActive(apiEnvironment.Log, "SchedulerHostedService", remoteLoggingActiveUntil);

                    IRemoteLoggingService remoteLoggingService = apiEnvironment.ResolveService<IRemoteLoggingService>();
                    // Deactivation happens first; the end date is cleared only if it succeeds, so
                    // a failed deactivation is retried on the next run.
                    await remoteLoggingService.DeactivateAsync(systemeinstellungen.RemoteLoggingToken);

                    systemeinstellungen.RemoteLoggingAktivBis = null;
                    // Saved with the data lock and the system user so the change is audited and
                    // does not overwrite a concurrent settings edit unnoticed.
                    await systemeinstellungenManager.UpdateAsync(systemeinstellungen.Id, systemeinstellungen, false, apiEnvironment.GetSystemUserPrincipal());
                }
            }
        }

        [LoggerMessage(LogLevel.Information, Message = "{Module} Remote logging was active until {remoteLoggingActiveUntil} and is now being deactivated by DeactivateRemoteLoggingIfExpiredScheduledTask.")]
        private static partial void LogRemoteLoggingWasActive(ILogger logger, string Module, DateTime remoteLoggingActiveUntil);
    }
}
