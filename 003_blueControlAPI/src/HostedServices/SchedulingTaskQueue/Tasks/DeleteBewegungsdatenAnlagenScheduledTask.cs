using blueControlAPI.Datamodell.Conventions;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Resources.Localization;
using Microsoft.Extensions.Localization;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue.Tasks
{
    /// <summary>
    /// This scheduled task deletes movement data in the configured plant when automatic deletion is enabled.
    /// </summary>
    internal sealed partial class DeleteBewegungsdatenAnlagenScheduledTask : AnlagenScheduledTask
    {
        /// <summary>
        /// Hourly at minute zero.
        /// </summary>
        protected override string Schedule => "0 * * * *";

        /// <inheritdoc />
        public override async Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken cancellationToken)
        {
            await DeleteBewegungsdatenAsync(apiEnvironment);
        }

        /// <summary>
        /// Deletes the scheduled movement data according to the current system settings.
        /// </summary>
        /// <param name="apiEnvironment">The current API environment for the configured plant.</param>
        private async Task DeleteBewegungsdatenAsync(IApiEnvironment apiEnvironment)
        {
            ISystemeinstellungenManager systemeinstellungenManager = apiEnvironment.ResolveService<ISystemeinstellungenManager>();
            var systemeinstellungen = await systemeinstellungenManager.GetSystemeinstellungenAsync();
            // Deletion is opt-in per plant through the system settings.
            if (!systemeinstellungen.BewegungsdatenDeleteActive)
            {
                return;
            }

            IEventManager eventManager = apiEnvironment.ResolveService<IEventManager>();
            var numberDeletedItems = await eventManager.DeleteScheduledEventDataAsync();

            // No protocol entry or log line when nothing was deleted, so hourly runs do not flood
            // the system protocol.
            if (numberDeletedItems == 0)
            {
                return;
            }

            IStringLocalizer<L10n>? loc = apiEnvironment.Loc;
            SystemprotokollWriter protokollWriter = new SystemprotokollWriter(apiEnvironment);
            // The protocol text is always localized in English, independent of any user's
            // language.
            await protokollWriter.WriteProtokollAsync(GlobalEnums.SystemEreignisGruppe.System, GlobalEnums.SystemEreignis.SystemJobBewegungsdatenDeleted,
                $"{loc.ValueForKey(L10n.DeleteQuantity, GlobalEnums.Sprache.Englisch)} {numberDeletedItems}", apiEnvironment.GetSystemUserPrincipal());

            // Log with scheduler module: orchestration happens in the API process, while persistence uses the selected plant.
            LogItemsDeletedForAnlage(apiEnvironment.ResolveService<ILogger<DeleteBewegungsdatenAnlagenScheduledTask>>(), numberDeletedItems);
        }

        /// <summary>
        /// Public and with default parameters so callers pass only the logger and count; the task
        /// name and module are filled in automatically.
        /// </summary>
        [LoggerMessage(LogLevel.Information, "{Module} {task} - Quantity deleted: {numberDeletedItems}")]
        public static partial void LogItemsDeletedForAnlage(ILogger<DeleteBewegungsdatenAnlagenScheduledTask> logger, long numberDeletedItems, string task = nameof(DeleteBewegungsdatenAnlagenScheduledTask), string Module = "SchedulerHostedService");
    }
}
