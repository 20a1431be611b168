/*
 * Runs an hourly cleanup across a whole environment that deletes aged guest and person data
 * according to the system settings. ExecuteAsync loads the settings once and hands them to both
 * deletion steps. Guest deletion runs first, and any exception it throws is held back until person
 * deletion has finished, then rethrown. Each step checks its own enabling conditions, and a step
 * writes a system protocol entry and a log line only when it deleted at least one record.
 */
using System.Runtime.ExceptionServices;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper;
using Microsoft.Extensions.Localization;
using static blueControlAPI.Datamodell.DTO.LizenzDTO;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue.Tasks;

/// <summary>
/// Scheduled task to delete person data at anlagen mode, i.e. for a whole environment.
/// <br/>
/// This means that in comparison to deleting person data for one specific user, other settings and data than the ones setup in mandant are ignored.
/// </summary>
internal sealed partial class DeletePersonDataAnlagenScheduledTask : AnlagenScheduledTask
{
    private readonly ILogger<DeletePersonDataAnlagenScheduledTask> _logger;

    public DeletePersonDataAnlagenScheduledTask(ILogger<DeletePersonDataAnlagenScheduledTask> logger)
    {
        _logger = logger;
    }

    /// <summary>
    /// Standard cron expression for minute 0 of every hour, so the task is due once per hour.
    /// </summary>
    protected override string Schedule => "0 * * * *";

    public override async Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken cancellationToken)
    {
        var systemeinstellungenManager = apiEnvironment.ResolveService<ISystemeinstellungenManager>();
        var systemeinstellungen = await systemeinstellungenManager.GetSystemeinstellungenAsync();

        // Holds a guest-deletion failure so it can be rethrown later without losing its original
        // stack trace.
        ExceptionDispatchInfo? capturedException = null;

        try
        {
            await DeleteGastPersonendatenAsync(apiEnvironment, systemeinstellungen); //make sure persons are still deleted if guest deletion would crash
        }
        catch (Exception e)
        {
            capturedException = ExceptionDispatchInfo.Capture(e);
        }

        // Runs even when guest deletion failed. If this call throws, its exception propagates and
        // any captured guest exception is not rethrown.
        await DeletePersonendatenAsync(apiEnvironment, systemeinstellungen);
        capturedException?.Throw(); //after personendaten deletion to make sure no guest exception causes to skipp normal deletion
    }

    private async Task DeleteGastPersonendatenAsync(IApiEnvironment apiEnvironment, Systemeinstellungen systemeinstellungen)
    {
        // Guest deletion is opt-in through the settings flag.
        if (!systemeinstellungen.GastPersonendatenDeleteActive)
            return;

        var lizenzenManager = apiEnvironment.ResolveService<ILizenzenManager>();
        // Skips when there is no Hotelverwaltung license or its Modulwert is 0 or less. A null
        // license fails the property pattern as well.
        if (await lizenzenManager.GetLizenzByModulnummerAsync(Modulnummern.Hotelverwaltung) is not { Modulwert: > 0 })
            return;

        var personManager = apiEnvironment.ResolveService<IPersonManager>();
        // The retention value and interval type come from the guest-specific settings, and the
        // deletion runs under the system user principal.
        var numberDeletedItems = await personManager.DeleteScheduledGastPersondataAsync(systemeinstellungen.GastPersonendatenDeleteValue, systemeinstellungen.GastPersonendatenDeleteIntervalltyp, apiEnvironment.GetSystemUserPrincipal());

        // A count of 0 produces neither a protocol entry nor a log line, so hourly runs that
        // delete nothing leave no trace.
        if (numberDeletedItems > 0)
        {
            await WriteSystemprotokollAsync(apiEnvironment, SystemEreignis.SystemJobGastPersonDeleted, numberDeletedItems);
            LogItemsDeletedForAnlage(numberDeletedItems, "guests");
        }
    }

    private async Task DeletePersonendatenAsync(IApiEnvironment apiEnvironment, Systemeinstellungen systemeinstellungen)
    {
        // Skips when deletion is disabled or the interval type is Sofort, so only delayed
        // retention periods are handled by this schedule.
        if (!systemeinstellungen.PersonendatenDeleteActive || systemeinstellungen.PersonendatenDeleteIntervalltyp == IntervalltypPersonendaten.Sofort)
            return;

        var personManager = apiEnvironment.ResolveService<IPersonManager>();
        var numberDeletedItems = await personManager.DeleteScheduledPersondataAsync(systemeinstellungen.PersonendatenDeleteValue, systemeinstellungen.PersonendatenDeleteIntervalltyp);

        if (numberDeletedItems > 0)
        {
            await WriteSystemprotokollAsync(apiEnvironment, SystemEreignis.SystemJobPersonDeleted, numberDeletedItems);
            LogItemsDeletedForAnlage(numberDeletedItems, "persons");
        }
    }

    /// <summary>
    /// Protocol text is the localized DeleteQuantity label, always in English, followed by the
    /// count. With 12 deleted records the text is that label, a space, then "12".
    /// </summary>
    private static async Task WriteSystemprotokollAsync(IApiEnvironment apiEnvironment, SystemEreignis ereignis, int numberDeletedItems)
    {
        var systemprotokollWriter = apiEnvironment.ResolveService<ISystemprotokollWriter>();

        await systemprotokollWriter.WriteProtokollAsync(
            SystemEreignisGruppe.System,
            ereignis,
            $"{apiEnvironment.Loc.ValueForKey(Resources.Localization.L10n.DeleteQuantity, Sprache.Englisch)} {numberDeletedItems}",
            apiEnvironment.GetSystemUserPrincipal()
        );
    }

    /// <summary>
    /// Source-generated logging. The task and module names are default arguments, so callers pass
    /// only the count and the item kind, such as "guests" or "persons".
    /// </summary>
    [LoggerMessage(LogLevel.Information, "{Module} {task} - Quantity deleted: {numberDeletedItems} {deletedItemType}")]
    public partial void LogItemsDeletedForAnlage(int numberDeletedItems, string deletedItemType,
        string task = "DeletePersonDataAnlagenScheduledTask", string module = "SchedulerHostedService");
}
