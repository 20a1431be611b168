using blueControlAPI.Interface.General;
using blueControlAPI.Worker;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue.Tasks;

/// <summary>
/// Klasse zur Prüfung und Erzeugung von Feiertags- bzw. SW-Transaktionen
/// </summary>
public class CheckAndCreateHolidayScheduledTask : AnlagenScheduledTask
{
    /// <summary>
    /// Der Ausführungszeitplan für den Task.
    /// Er wird einmal täglich um 4:00 Uhr ausgeführt.
    /// </summary>
    protected override string Schedule => "0 4 * * *";

    /// <summary>
    /// Prüft auf neue Feiertags- bzw. SW-Transaktionen und erzeugt diese.
    /// </summary>
    /// <param name="apiEnvironment">Die API-Umgebung, die für den Zugriff auf Dienste und Datenbankkontexte verwendet wird.</param>
    public override async Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken cancellationToken)
    {
        // The cancellation token is not passed on, so a running holiday check is not interrupted
        // by it.
        await CheckAndCreateHolidayAsync(apiEnvironment);
    }

    /// <summary>
    /// Prüft auf neue Feiertags- bzw. SW-Transaktionen und erzeugt diese.
    /// </summary>
    /// <param name="apiEnvironment">Die API-Umgebung, die für den Zugriff auf Dienste und Datenbankkontexte verwendet wird.</param>
    /// <returns>Ein Task, das die asynchrone Operation repräsentiert.</returns>
    private async Task CheckAndCreateHolidayAsync(IApiEnvironment apiEnvironment)
    {
        // Any row counts; only an empty user table skips the run. With no user, no holiday
        // transactions are generated that day and nothing is retried until the next 4:00 run.
        var benutzer = apiEnvironment.DbContext.Benutzer.FirstOrDefault();
        if(benutzer == null) return;

        // A new worker per run, built on the environment passed in, so it uses this run's database
        // context.
        TransaktionenWorker transaktionenWorker = new TransaktionenWorker(apiEnvironment);

        await transaktionenWorker.PruefeErzeugeNeueFeiertagOderSwTransaktionenAsync();
    }
}
