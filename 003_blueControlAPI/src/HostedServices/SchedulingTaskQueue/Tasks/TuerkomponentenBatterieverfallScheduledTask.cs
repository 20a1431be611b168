/*
 * Once a day at 00:01, and also on startup, this task finds door components that have battery
 * management, are not marked defective and whose battery expiry time has passed, and raises a
 * battery-lifetime-exceeded alarm for each. A component is skipped if an alarm of that type
 * already exists with an alarm time later than its expiry time, so repeated runs do not raise it
 * again. If the expiry time is later moved past that alarm, the component qualifies again.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.DataManager;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue.Tasks
{
    /// <summary>
    /// Prüft TK mit abgelaufenem BatterieVerfallszeit 
    /// und erzeugt einen Alarm vom Typ TuerkomponenteBatterieLebensdauerUeberschritten wenn dieser noch nicht existiert.
    /// </summary>
    internal sealed class TuerkomponentenBatterieverfallScheduledTask : AnlagenScheduledTask
    {
        /// <summary>
        /// Run every day at 1 minute after midnight
        /// </summary>
        protected override string Schedule => "1 0 * * *";

        public override bool RunOnStartup => true;

        public override async Task ExecuteAsync(blueControlAPI.Interface.General.IApiEnvironment apiEnvironment, CancellationToken cancellationToken)
        {
            // The current UTC time is read once, so the query cut-off and every alarm raised in
            // this run use the same instant.
            var utcDateTime = apiEnvironment.ResolveService<TimeProvider>().GetUtcNow().UtcDateTime;
            var tuerkomponentenManager = apiEnvironment.ResolveService<ITuerkomponentenManager>();

            var alarmeManager = apiEnvironment.ResolveService<IAlarmeManager>();

            // Filter and alarm check run as one query with a subquery. For example, an alarm
            // recorded at 00:01 for a component that expired at 08:00 the day before counts, and
            // the component is skipped. Because the comparison is strict, an alarm recorded at or
            // before the expiry time does not count. Tuer is loaded along with each component.
            var tks = await tuerkomponentenManager.EntityQueryBase
                .Where(tk => tk.MitBatteriemanagement == true
                    && tk.Defekt != true
                    && tk.BatterieVerfallszeit != null
                    && tk.BatterieVerfallszeit.Value <= utcDateTime
                    && !alarmeManager.EntityQueryBase.Any(a => a.TuerkomponenteId == tk.Id 
                                                            && a.Alarmeinstellung != null 
                                                            && (int)a.Alarmeinstellung.Alarmtyp == (int)Alarmtypen.TuerkomponenteBatterieLebensdauerUeberschritten
                                                            && a.AlarmUhrzeit > tk.BatterieVerfallszeit!.Value))
                .Include(tk => tk.Tuer)
                .ToListAsync(cancellationToken);

            foreach (var tk in tks)
            {
                await alarmeManager.AlarmEventAsync(
                    Alarmtypen.TuerkomponenteBatterieLebensdauerUeberschritten,
                    tk.Id, null, null, string.Empty,
                    utcDateTime
                );
            }
        }
    }
}
