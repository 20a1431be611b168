/*
 * Loads door components whose repair flags still contain AktorConfigDef while at least one
 * RepairActorConfig action exists for them, clears only that bit on each, and saves all of them in
 * one call under the environment's user.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.General;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue.Tasks
{
    /// <summary>
    /// Clears the AktorConfigDef repair recommendation on door components that already have a
    /// logged actor-config repair action, once at startup.
    /// </summary>
    public class RemoveAktorConfigDefRepairFlagScheduledTask : AnlagenScheduledTask
    {
        public override bool RunOnStartup => true;

        public override async Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken cancellationToken)
        {
            var tuerkomponentenAktionen = apiEnvironment.DbContext.TuerkomponentenAktion;

            var tuerkomponentenToPatch =
                await apiEnvironment.DbContext.Tuerkomponenten
                    .Where(tk => tk.RecommendedRepairs.HasFlag(TuerkomponenteDTO.RecommendedRepair.AktorConfigDef)
                        && tuerkomponentenAktionen.Any(tka => tka.TuerkomponenteId == tk.Id &&
                            tka.AktionType == TuerkomponentenAktionDTO.Type.RepairActorConfig))
                    .ToListAsync(cancellationToken);

            // With no matches, return early so no save call is made.
            if (tuerkomponentenToPatch.Count < 1)
            {
                return;
            }

            foreach (var tuerkomponente in tuerkomponentenToPatch)
            {
                // Masking with the complement clears AktorConfigDef and leaves every other
                // recommended repair flag set as it was.
                tuerkomponente.RecommendedRepairs &= ~TuerkomponenteDTO.RecommendedRepair.AktorConfigDef;
            }

            // The loaded components are edited in place, so this single save writes all patched
            // rows.
            await apiEnvironment.DbContext.SaveChangesAsync(apiEnvironment.GetUser(), cancellationToken);
        }
    }
}
