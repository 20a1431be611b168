using blueControlAPI.Datamodell.Conventions;
using blueControlAPI.Helper.Logging;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Logging;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue.Tasks
{
    /// <summary>
    /// This scheduled task configures the remote logging service for the configured plant.
    /// </summary>
    /// <remarks>
    /// Runs on startup so the CommService always receives the current configuration after the API has been restarted.
    /// </remarks>
    internal sealed class ConfigureCommServiceRemoteLoggingScheduledTask : SystemScheduledTask
    {
        /// <summary>
        /// Overrides the default startup delay: sending the configuration should happen as soon as possible after startup.
        /// </summary>
        public override bool RunOnStartup => true;

        /// <summary>
        /// Every minute, so the remote logging configuration is resent regularly rather than only
        /// at startup.
        /// </summary>
        protected override string Schedule => "* * * * *";

        /// <inheritdoc />
        public override async Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken cancellationToken)
        {
            await ConfigureCommServiceRemoteLoggingAsync(apiEnvironment);
        }

        /// <summary>
        /// Reloads the remote logging configuration and applies it to the CommService.
        /// </summary>
        /// <param name="systemApiEnvironment">The current API environment.</param>
        private async Task ConfigureCommServiceRemoteLoggingAsync(IApiEnvironment systemApiEnvironment)
        {
            try
            {
                IAnlagenManager anlagenManager = systemApiEnvironment.ResolveService<IAnlagenManager>();
                var anlagen = await anlagenManager.GetListAsync();

                // Only the first plant is used. With no plant, an empty plant number or the "DEMO"
                // plant, nothing is sent and the task ends quietly.
                if (anlagen.Count < 1 || string.IsNullOrEmpty((anlagen[0].Anlagennummer)) || anlagen[0].Anlagennummer == "DEMO")
                {
                    return;
                }
                else
                {
                    // A plant-specific environment is created and disposed at the end of the
                    // block, so its DbContext lives only for this run.
                    await using var apiEnvironment = SystemApiEnvironment.ForAnlage(systemApiEnvironment, anlagen[0]);

                    // Must be set before resolving services, so that database access through the
                    // interceptor uses this plant's context.
                    ApiDbContextInterceptor.Current = apiEnvironment.DbContext;

                    IRemoteLoggingService remoteLoggingService = apiEnvironment.ResolveService<IRemoteLoggingService>();
                    await remoteLoggingService.UpdateCommServiceRemoteLoggingConfigurationAsync();
                }
            }
            catch (Exception ex)
            {
                // Logged through the outer system environment, since the plant environment may not
                // exist if the failure happened before it was created.
                systemApiEnvironment.Log.LogExecutionOfTaskFailed(ex, nameof(ConfigureCommServiceRemoteLoggingScheduledTask), "SchedulerHostedService");
            }
        }

    }
}
