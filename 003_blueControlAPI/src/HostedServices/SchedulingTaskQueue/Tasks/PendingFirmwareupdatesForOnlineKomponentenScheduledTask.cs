/*
 * Every minute, looks for pending firmware updates for online touch terminals, VnTuerkomponenten
 * and ZKZ, and creates transactions for them through TransaktionenWorker. The three steps run in a
 * fixed order, each in its own try/catch, so a failure in one is logged and the following steps
 * still run. Each step reads its pending list without change tracking and returns early when the
 * list is empty. Only then does it build a worker.
 */
using Microsoft.EntityFrameworkCore;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper.Logging;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Worker;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue.Tasks;

internal sealed class PendingFirmwareupdatesForOnlineKomponentenScheduledTask : AnlagenScheduledTask
{
    /// <summary>
    /// Every field of the cron expression is a wildcard, so the task is due every minute.
    /// </summary>
    protected override string Schedule => "* * * * *";

    public override async Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken cancellationToken)
    {
        // Pending Firmwareupdates für Online Touchterminals bestimmen und neue Transaktionen erzeugen.
        await CreateTransactionsForPendingTouchTerminalFirmwareupdatesAsync(apiEnvironment);

        // Pending Firmwareupdates für Online VnTürkomponenten bestimmen und neue Transaktionen erzeugen.
        await CreateTransactionsForPendingVnTuerkomponentenFirmwareupdatesAsync(apiEnvironment);

        // Pending Firmwareupdates für Online ZKZ bestimmen und neue Transaktionen erzeugen.
        await CreateTransactionsForPendingZkzFirmwareupdatesAsync(apiEnvironment);
    }

    private static async Task CreateTransactionsForPendingTouchTerminalFirmwareupdatesAsync(IApiEnvironment apiEnvironment)
    {
        try
        {
            var firmwareupdateManager = apiEnvironment.ResolveService<IFirmwareupdateTouchTerminalManager>();
            // AsNoTracking loads detached entities, since this code does not modify them.
            // ToListAsync runs the query so that Count can be checked.
            var firmwareupdates = await firmwareupdateManager.GetPendingFirmwareupdates()
                .AsNoTracking()
                .ToListAsync();

            // An empty list returns before a TransaktionenWorker is created, so a minute with
            // nothing pending costs only the query.
            if (firmwareupdates.Count < 1)
            {
                return;
            }

            var wrkTransaktionen = new TransaktionenWorker(apiEnvironment);
            // Touch terminal updates go through the same Vn transaction method as the
            // VnTuerkomponenten step below, with true passed in both.
            await wrkTransaktionen.ErzeugeVnFirmwareupdateTransaktionenAsync(apiEnvironment, firmwareupdates, true);
        }
        catch (Exception ex)
        {
            // The log entry carries the task name and not the component kind, so all three steps
            // log the same failure message.
            apiEnvironment.Log.LogExecutionOfTaskFailed(ex, nameof(PendingFirmwareupdatesForOnlineKomponentenScheduledTask));
        }
    }

    private static async Task CreateTransactionsForPendingVnTuerkomponentenFirmwareupdatesAsync(IApiEnvironment apiEnvironment)
    {
        try
        {
            var firmwareupdateManager = apiEnvironment.ResolveService<IFirmwareupdateTuerkomponentenManager>();
            // This manager's query is named for online components, while the other two steps call
            // GetPendingFirmwareupdates.
            var firmwareupdates = await firmwareupdateManager.GetPendingFirmwareupdatesForOnlineTuerkomponenten()
                .AsNoTracking()
                .ToListAsync();

            if (firmwareupdates.Count < 1)
            {
                return;
            }

            var wrkTransaktionen = new TransaktionenWorker(apiEnvironment);
            await wrkTransaktionen.ErzeugeVnFirmwareupdateTransaktionenAsync(apiEnvironment, firmwareupdates, true);
        }
        catch (Exception ex)
        {
            apiEnvironment.Log.LogExecutionOfTaskFailed(ex, nameof(PendingFirmwareupdatesForOnlineKomponentenScheduledTask));
        }
    }

    private static async Task CreateTransactionsForPendingZkzFirmwareupdatesAsync(IApiEnvironment apiEnvironment)
    {
        try
        {
            var firmwareupdateManager = apiEnvironment.ResolveService<IFirmwareupdateZkzManager>();
            var firmwareupdates = await firmwareupdateManager.GetPendingFirmwareupdates()
                .AsNoTracking()
                .ToListAsync();

            if (firmwareupdates.Count < 1)
            {
                return;
            }

            var wrkTransaktionen = new TransaktionenWorker(apiEnvironment);
            // ZKZ updates use their own worker method, which, unlike the Vn one, takes no
            // environment argument.
            await wrkTransaktionen.ErzeugeZkzFirmwareupdateTransaktionenAsync(firmwareupdates, true);
        }
        catch (Exception ex)
        {
            apiEnvironment.Log.LogExecutionOfTaskFailed(ex, nameof(PendingFirmwareupdatesForOnlineKomponentenScheduledTask));
        }
    }
}
