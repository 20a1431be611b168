/*
 * Daily job that removes global VnBefehle whose validity ended before a cutoff, but only when
 * transaction deletion is switched on in the system settings. ExecuteAsync hands off to
 * DeleteFinishedTransaktionenAsync, which reads the settings, derives the cutoff with the
 * date-time helper and has the global Befehle manager delete older rows. A nonzero count is then
 * recorded twice: in the system protocol under the system user principal, and in the information
 * log.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.DependencyInjection;

using Microsoft.Extensions.Logging;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue.Tasks;

internal sealed partial class DeleteOutdatedVnBefehleGlobalScheduledTask : AnlagenScheduledTask
{
    /// <summary>
    /// As a five-field cron expression this means 00:00 every day.
    /// </summary>
    protected override string Schedule => "0 0 * * *";


    public override async Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken cancellationToken)
    {
        await DeleteFinishedTransaktionenAsync(apiEnvironment);
    }


    private static async Task DeleteFinishedTransaktionenAsync(IApiEnvironment apiEnvironment)
    {
        ISystemeinstellungenManager systemeinstellungenManager = apiEnvironment.ResolveService<ISystemeinstellungenManager>();
        var systemeinstellungen = await systemeinstellungenManager.GetSystemeinstellungenAsync();

        //option not active
        if (systemeinstellungen.TransaktionenDeleteActive == false) return;

        //get delete date
        IDateTimeHelper dateTimeHelper = apiEnvironment.ResolveService<IDateTimeHelper>();

        //delete befehle
        IVnBefehleGlobalManager befehleGlobalManager = apiEnvironment.ResolveService<IVnBefehleGlobalManager>();
        // The cutoff comes from the configured interval type and value, the same settings the
        // local VnBefehle task reads, so both tasks share one retention period.
        DateTime deleteDate = dateTimeHelper.SubtractZeitIntervalltypDate(systemeinstellungen.TransaktionenDeleteIntervalltyp, systemeinstellungen.TransaktionenDeleteValue);
        long countDeletedBefehle = await befehleGlobalManager.DeleteOlderThanAsync(deleteDate);
        // With nothing deleted, neither a protocol entry nor a log line is written.
        if (countDeletedBefehle == 0) return;

        SystemprotokollWriter systemprotokollWriter = new(apiEnvironment);
        // The protocol text carries the count and the cutoff date, so the entry shows what was
        // removed and up to when.
        await systemprotokollWriter.WriteProtokollAsync(GlobalEnums.SystemEreignisGruppe.System, GlobalEnums.SystemEreignis.VnBefehleGlobalGeloescht, $"Es wurden {countDeletedBefehle} globale oder virale Befehle gelöscht, deren Gültigkeit vor {deleteDate} abgelaufen ist.", apiEnvironment.GetSystemUserPrincipal());
        LogItemsDeletedForAnlage(apiEnvironment.ResolveService<ILogger<DeleteOutdatedVnBefehleGlobalScheduledTask>>(), countDeletedBefehle);
    }


    [LoggerMessage(
        LogLevel.Information, 
        "{Module} {task} - Quantity deleted: {numberDeletedItems}")]
    public static partial void LogItemsDeletedForAnlage(ILogger<DeleteOutdatedVnBefehleGlobalScheduledTask> logger, long numberDeletedItems, string task = nameof(DeleteOutdatedVnBefehleGlobalScheduledTask), string Module = nameof(SchedulerHostedService));
}
