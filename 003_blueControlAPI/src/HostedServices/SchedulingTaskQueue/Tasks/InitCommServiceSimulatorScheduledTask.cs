/*
 * Creates simulated components once per Anlage when the communication simulator is active but
 * still empty, running at startup and then on a cron schedule of every minute. Each run asks the
 * simulator worker for its state, and only when it is active and has no components does it read
 * the highest existing LanbeNex per component kind from the database and hand those maxima to the
 * worker in one request. Success is logged through a source-generated log method. Any exception is
 * caught and logged, so a failed run never stops the scheduler and the next run tries again.
 */
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Logging;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Worker;
using blueControlAPI.WhComm.Simulator;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using static blueControlAPI.Datamodell.DTO.TuerkomponenteDTO;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue.Tasks
{
    internal sealed partial class InitCommServiceSimulatorScheduledTask : AnlagenScheduledTask
    {
        public override bool RunOnStartup => true;


        protected override string Schedule => "* * * * *";

        public override async Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken cancellationToken)
        {
            // Falls back to an empty string so the log calls below always get a non-null Anlage
            // number.
            var anlagennummer = apiEnvironment.GetAnlage().Anlagennummer ?? "";
            try
            {
                var commSimulatorWorker = apiEnvironment.ResolveService<ICommSimulatorWorker>();
                var isSimulatorActiveResult = await commSimulatorWorker.IsSimulatorActiveAsync();
                // A null result counts as inactive; once the worker reports components, later runs
                // skip creation.
                if (isSimulatorActiveResult is not null
                        && isSimulatorActiveResult.SimulatorIsActive
                        && !isSimulatorActiveResult.HasComponents)
                {
                    await CreateSimulatedComponents(commSimulatorWorker, apiEnvironment.DbContext, cancellationToken);
                    LogSimulatedComponentsAdded(apiEnvironment.Log, "SchedulerHostedService", nameof(InitCommServiceSimulatorScheduledTask), anlagennummer);
                }
            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so the scheduler keeps running and retries on the
                // next cron tick.
                apiEnvironment.Log.LogExecutionOfTaskFailedForAnlage(ex, nameof(InitCommServiceSimulatorScheduledTask), anlagennummer, "SchedulerHostedService");
            }
        }

        /// <summary>
        /// Public and static, so it can be called without a task instance.
        /// </summary>
        public static async Task CreateSimulatedComponents(ICommSimulatorWorker commSimulatorWorker, ApiDbContext db, CancellationToken cancellationToken = default)
        {
            // Each range has an exclusive lower and inclusive upper bound; the cast to uint? makes
            // MaxAsync return null for no matching rows instead of throwing, e.g. an empty table
            // gives null and then 0 in the request.
            var maxProgCard = await db.Programmierkarten
                .Where(pk => pk.LanbeNex > 4093640704 && pk.LanbeNex <= 4110417919)
                .MaxAsync(pk => (uint?)pk.LanbeNex, cancellationToken);

            var maxIdentmedium = await db.Schliessmedien
                .Where(im => im.LanbeNex > 4043309056 && im.LanbeNex <= 4060086271)
                .MaxAsync(im => (uint?)im.LanbeNex, cancellationToken);

            var maxBxp = await db.Programmiergeraete
                .Where(pg => pg.LanbeNex > 2181038080 && pg.LanbeNex <= 2197815295)
                .MaxAsync(pg => (uint?)pg.LanbeNex, cancellationToken);

            var maxProgadapt = await db.ProgrammierAdapter
                .Where(pa => pa.LanbeNex > 2147483648
                && pa.LanbeNex <= 2164260863)
                .MaxAsync(pa => (uint?)pa.LanbeNex, cancellationToken);

            // Doors and taps both come from Tuerkomponenten but are split by the OnlineKomponente
            // flag and Bauform and use separate ranges.
            var maxDoor = await db.Tuerkomponenten
                .Where(tk => tk.OnlineKomponente == false
                && tk.LanbeNex > 3758096384 && tk.LanbeNex <= 3774873599)
                .MaxAsync(tk => (uint?)tk.LanbeNex, cancellationToken);

            var maxTap = await db.Tuerkomponenten
                .Where(tk => tk.Bauform == Bauformen.Aufbuchleser
                && tk.LanbeNex > 1090519040 && tk.LanbeNex <= 1107296255)
                .MaxAsync(tk => (uint?)tk.LanbeNex, cancellationToken);

            // Coalesced here, unlike the others, so the request below uses it directly.
            var maxZkz = await db.Zkz
                .Where(zkz => zkz.LanbeNex > 1073741824 && zkz.LanbeNex <= 1090519039)
                .MaxAsync(zkz => (uint?)zkz.LanbeNex, cancellationToken) ?? 0;

            var createSimulatedComponentsRequest = new CreateSimulatedComponentsRequest
            {
                MaxProgCard = maxProgCard ?? 0,
                MaxIdentmedium = maxIdentmedium ?? 0,
                MaxBxp = maxBxp ?? 0,
                MaxProgadapt = maxProgadapt ?? 0,
                MaxDoor = maxDoor ?? 0,
                MaxTap = maxTap ?? 0,
                MaxZkz = maxZkz,
            };

            // Awaited so that any failure reaches the catch in ExecuteAsync.
            await commSimulatorWorker.CreateSimulatedComponentsAsync(createSimulatedComponentsRequest);
        }

        /// <summary>
        /// The generated method fills the placeholders in order from the parameters after the
        /// logger.
        /// </summary>
        [LoggerMessage(LogLevel.Information, Message = "{Module} {task} added simulated components for anlage {anlagennummer}")]
        private static partial void LogSimulatedComponentsAdded(ILogger logger, string Module, string task, string anlagennummer);
    }
}
