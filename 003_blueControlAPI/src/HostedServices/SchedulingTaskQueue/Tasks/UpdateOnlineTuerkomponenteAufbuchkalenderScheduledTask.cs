/*
 * Once a day at 00:01, this task has a TransaktionenWorker create booking-calendar transactions
 * for door components, passing true. It logs a warning with the count only when at least one
 * transaction was created.
 */
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.General;
using blueControlAPI.Worker;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue.Tasks
{
    /// <summary>
    /// Erstellt automatisiert die Aufbuchkalender-Einträge für TKs wenn UpdateSyncOnlineTks verwendet wird
    /// </summary>
    internal sealed partial class UpdateOnlineTuerkomponenteAufbuchkalenderScheduledTask : AnlagenScheduledTask
    {

        /// <summary>
        /// Run every day at 1 minute after midnight
        /// </summary>
        protected override string Schedule => "1 0 * * *";

        public override async Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken cancellationToken)
        {
            await UpdateAufbuchkalenderAsync(apiEnvironment);
        }

        private async Task UpdateAufbuchkalenderAsync(IApiEnvironment apiEnvironment)
        {
            var worker = new TransaktionenWorker(apiEnvironment);

            // The pattern binds count only for a positive result, so a result of 0 or less logs
            // nothing. A result of 3 logs "Created 3".
            if (await worker.ErzeugeAufbuchkalenderTransaktionenAsync(true) is > 0 and var count)
                LogSyncTransactionsCreated(apiEnvironment.Log, nameof(SchedulerHostedService), count);
        }

        /// <summary>
        /// The logging method body is source-generated from this attribute, and Module receives the
        /// scheduler hosted service's name.
        /// </summary>
        [LoggerMessage(Level = LogLevel.Warning, Message = "{Module} Created {count} Aufbuchkalender sync transactions in UpdateOnlineTuerkomponenteAufbuchkalenderScheduledTask.")]
        private static partial void LogSyncTransactionsCreated(ILogger logger, string Module, int count);
    }
}
