using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using blueControlAPI.Interface.General;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue.Tasks;

/// <summary>
/// Prüft, ob sich die Systemuhrzeit geändert hat und erzeugt ggf. einen Alarm.
/// </summary>
public class CheckForSystemTimeChangedScheduledTask : AnlagenScheduledTask
{
    /// <summary>
    /// Der Zeitanbieter.
    /// </summary>
    private TimeProvider _timeProvider;

    /// <summary>
    /// Die maximale Abweichung in Minuten, bevor ein Alarm ausgelöst wird.
    /// </summary>
    private const int MaxMinutenUnterschied = 10;

    /// <summary>
    /// Die letzte bekannte Uhrzeit.
    /// </summary>
    private DateTime _lastDateTime;

    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="CheckForSystemTimeChangedScheduledTask"/> Klasse.
    /// </summary>
    /// <param name="timeProvider">Der Zeitanbieter.</param>
    public CheckForSystemTimeChangedScheduledTask(TimeProvider timeProvider)
    {
        // The last time is kept in this instance, so the check only works while the same instance
        // runs every cycle. The first run compares against construction time, so a first run more
        // than 10 minutes later also alarms.
        _timeProvider = timeProvider;
        // Initialisiere die letzte Uhrzeit mit der aktuellen UTC-Uhrzeit.
        _lastDateTime = _timeProvider.GetUtcNow().UtcDateTime;
    }

    /// <summary>
    /// Der Ausführungszeitplan für den Task.
    /// Er wird alle 5 Minuten ausgeführt, um die Systemuhrzeit zu prüfen.
    /// </summary>
    protected override string Schedule => "*/5 * * * *";

    /// <summary>
    /// Prüft, ob sich die Systemuhrzeit geändert hat und erzeugt ggf. einen Alarm.
    /// </summary>
    /// <param name="apiEnvironment">Die API-Umgebung.</param>
    public override async Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken cancellationToken)
    {
        await CheckForSystemTimeChangedAsync(apiEnvironment);
    }

    /// <summary>
    /// Führt die eigentliche Prüfung und Alarmierung aus.
    /// </summary>
    /// <param name="apiEnvironment">Die API-Umgebung.</param>
    private async Task CheckForSystemTimeChangedAsync(IApiEnvironment apiEnvironment)
    {
        // UTC avoids false alarms when local time shifts for daylight saving.
        var now = _timeProvider.GetUtcNow().UtcDateTime;

        // Any step over 10 minutes counts as a jump. With the 5-minute schedule, 4:00 then 4:11
        // alarms, while 4:00 then 4:09 does not. Any backward step alarms, even by one second.
        if (now > _lastDateTime.AddMinutes(MaxMinutenUnterschied) ||  // later than 10 minutes
            now < _lastDateTime) // earlier than last iteration
        {
            AlarmeManager alarmeManager = new AlarmeManager(apiEnvironment);

            // Alarm auslösen, wenn die Uhrzeit um mehr als 10 Minuten vorgeht oder zurückgestellt wird.
            var infosBytes = _lastDateTime.ToString(CultureInfo.InvariantCulture);
            // The previous time goes into the alarm info as invariant-culture text, and the new
            // time as the event time.
            await alarmeManager.AlarmEventAsync(Alarmtypen.SystemUhrzeitGeaendert, default, default, default, infosBytes, now);
        }

        // Speichere die aktuelle Systemuhrzeit für den nächsten Durchlauf.
        _lastDateTime = now;
    }
}
