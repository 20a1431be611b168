using blueControlAPI.Helper;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue.Tasks
{
    /// <summary>
    /// Sends the heartbeat on startup and on a weekly schedule.
    /// </summary>
    public class AnlagenHeartbeatScheduledTask : AnlagenScheduledTask
    {
        /// <summary>
        /// Also sends once at startup, before the first weekly run.
        /// </summary>
        public override bool RunOnStartup => true;

        /// <summary>
        /// Cron fields: minute 42, hour 0, any day, any month, weekday 1, so Mondays at 00:42.
        /// </summary>
        protected override string Schedule => "42 0 * * 1";

        public override async Task ExecuteAsync(Interface.General.IApiEnvironment apiEnvironment, CancellationToken cancellationToken)
        {
            await AnlagenHeartbeatService.SendAnlagenHeartbeatAsync(apiEnvironment, cancellationToken);
        }
    }
}
