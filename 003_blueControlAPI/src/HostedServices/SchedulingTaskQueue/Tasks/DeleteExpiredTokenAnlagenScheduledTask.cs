using blueControlAPI.Datamodell.Conventions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue.Tasks
{
    /// <summary>
    /// This scheduled task deletes blacklisted JWT tokens in the configured plant after they have expired.
    /// </summary>
    internal sealed partial class DeleteExpiredTokenAnlagenScheduledTask : AnlagenScheduledTask
    {
        /// <summary>
        /// Overrides the default startup delay: scheduled expired-token deletion should run as soon as possible after startup.
        /// </summary>
        public override bool RunOnStartup => true;

        /// <summary>
        /// Hourly; expired blacklisted tokens are kept up to about an hour past expiry before
        /// removal.
        /// </summary>
        protected override string Schedule => "0 * * * *";

        /// <inheritdoc />
        public override async Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken cancellationToken)
        {
            ITokenBlacklistManager tokenBlacklistManager = apiEnvironment.ResolveService<ITokenBlacklistManager>();
            var numberDeletedItems = await tokenBlacklistManager.DeleteScheduledBlacklistTokensAsync();

            // Logs only when something was deleted, keeping hourly runs quiet.
            if (numberDeletedItems > 0)
            {
                // Log with scheduler module: orchestration happens in the API process, while persistence uses the selected plant.
                LogItemsDeletedForAnlage(apiEnvironment.ResolveService<ILogger<DeleteExpiredTokenAnlagenScheduledTask>>(), numberDeletedItems);
            }
        }

        [LoggerMessage(LogLevel.Information, "{Module} {task} - Quantity deleted: {numberDeletedItems}")]
        private static partial void LogItemsDeletedForAnlage(ILogger<DeleteExpiredTokenAnlagenScheduledTask> logger, long numberDeletedItems, string task = nameof(DeleteExpiredTokenAnlagenScheduledTask), string Module = "SchedulerHostedService");
    }
}
