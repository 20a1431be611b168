using blueControlAPI.Datamodell.Conventions;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue.Tasks
{
    /// <summary>
    /// This scheduled task deletes finished transactions older than the configured retention interval in the configured plant.
    /// </summary>
    internal sealed partial class DeleteFinishedTransaktionenScheduledTask : AnlagenScheduledTask
    {
        /// <summary>
        /// Daily at midnight.
        /// </summary>
        protected override string Schedule => "0 0 * * *";

        /// <inheritdoc />
        public override async Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken cancellationToken)
        {
            await DeleteFinishedTransaktionenAsync(apiEnvironment);
        }

        /// <summary>
        /// Deletes finished transactions according to the configured retention settings.
        /// </summary>
        /// <param name="apiEnvironment">The current API environment for the configured plant.</param>
        private static async Task DeleteFinishedTransaktionenAsync(IApiEnvironment apiEnvironment)
        {
            ISystemeinstellungenManager systemeinstellungenManager = apiEnvironment.ResolveService<ISystemeinstellungenManager>();
            var systemeinstellungen = await systemeinstellungenManager.GetSystemeinstellungenAsync();
            // Retention deletion is opt-in per plant through the system settings.
            if (!systemeinstellungen.TransaktionenDeleteActive)
            {
                return;
            }

            IDateTimeHelper dateTimeHelper = apiEnvironment.ResolveService<IDateTimeHelper>();
            ITransaktionenManager transaktionenManager = apiEnvironment.ResolveService<ITransaktionenManager>();

            // Transactions are deleted only after the configured retention interval (TransaktionenDeleteIntervalltyp * TransaktionenDeleteValue) has passed.
            DateTime deleteDate = dateTimeHelper.SubtractZeitIntervalltypDate(systemeinstellungen.TransaktionenDeleteIntervalltyp, systemeinstellungen.TransaktionenDeleteValue);
            // Example: interval type months with value 3 at the current date yields a date three
            // months earlier; finished transactions older than it are removed.
            var countDeletedTransaktionen = await transaktionenManager.DeleteTransaktionenOlderThanAsync(deleteDate);

            // Without deletions, no protocol entry or log line is written.
            if (countDeletedTransaktionen == 0)
            {
                return;
            }

            SystemprotokollWriter protokollWriter = new SystemprotokollWriter(apiEnvironment);
            // The protocol text is fixed German and includes the computed cutoff date for
            // traceability.
            await protokollWriter.WriteProtokollAsync(GlobalEnums.SystemEreignisGruppe.System, GlobalEnums.SystemEreignis.TransaktionenGeloescht, $"Es wurden {countDeletedTransaktionen} Transaktionen gelöscht, die älter als {deleteDate} waren und abgeschlossen sind.", apiEnvironment.GetSystemUserPrincipal());

            // Log with scheduler module: orchestration happens in the API process, while persistence uses the selected plant.
            LogItemsDeletedForAnlage(apiEnvironment.ResolveService<ILogger<DeleteFinishedTransaktionenScheduledTask>>(), countDeletedTransaktionen);
        }

        [LoggerMessage(LogLevel.Information, "{Module} {task} - Quantity deleted: {numberDeletedItems}")]
        public static partial void LogItemsDeletedForAnlage(ILogger<DeleteFinishedTransaktionenScheduledTask> logger, long numberDeletedItems, string task = nameof(DeleteFinishedTransaktionenScheduledTask), string Module = "SchedulerHostedService");
    }
}
