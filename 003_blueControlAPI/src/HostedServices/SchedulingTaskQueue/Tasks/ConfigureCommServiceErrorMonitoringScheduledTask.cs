using blueControlAPI.Helper.ErrorMonitoring;
using blueControlAPI.Helper.Logging;
using blueControlAPI.Interface.General;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue.Tasks
{
    /// <summary>
    /// This scheduled task sends the error-monitoring configuration of all active signaling devices to the CommService.
    /// So the CommService knows which communication units and wires are supposed to be active.
    /// Runs on startup so the CommService always gets an up-to-date configuration after the API has been restarted.
    /// </summary>
    internal sealed class ConfigureCommServiceErrorMonitoringScheduledTask : SystemScheduledTask
    {
        /// <summary>
        /// Overrides the default startup delay: sending the configuration should happen as soon as possible after startup.
        /// </summary>
        public override bool RunOnStartup => true;

        /// <summary>
        /// Standard five-field cron expression: runs every minute, so the CommService receives the
        /// configuration again shortly after any change or restart of either side.
        /// </summary>
        protected override string Schedule => "* * * * *";

        /// <inheritdoc />
        public override async Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken cancellationToken)
        {
            // The cancellation token is not passed on; a running update is not interrupted on
            // shutdown.
            await ConfigureCommServiceErrorMonitoringAsync(apiEnvironment);
        }

        /// <summary>
        /// Reloads the error-monitoring configuration and sends it to the CommService.
        /// </summary>
        /// <param name="apiEnvironment">The current API environment.</param>
        private async Task ConfigureCommServiceErrorMonitoringAsync(IApiEnvironment apiEnvironment)
        {
            // Failures are logged and swallowed so that one failed send does not stop the
            // scheduler; the next minute's run retries.
            try
            {
                await ErrorMonitoringService.UpdateCommServiceErrorMonitoringConfigurationAsync(apiEnvironment);
            }
            catch (Exception ex)
            {
                apiEnvironment.Log.LogExecutionOfTaskFailed(ex, nameof(ConfigureCommServiceErrorMonitoringScheduledTask), "SchedulerHostedService");
            }
        }

    }
}
