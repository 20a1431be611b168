/*
 * Runs the LDAP person import for one Anlage, as the override the base import task calls with an
 * Anlage-scoped environment. It loads the active LDAP connections and, for each, asks ShouldRun
 * whether the connection's interval is due, based on the current UTC time, its interval start and
 * its interval length in minutes. Due connections are imported one after another. With no active
 * connections, the stored previous-run entry for the Anlage is removed.
 */
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.Logging;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Worker;
using blueControlAPI.WhComm;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue.Tasks
{
    public class LdapImportScheduledTask : PersonImportScheduledTaskBase
    {
        public LdapImportScheduledTask(IServiceScopeFactory scopeFactory) : base(scopeFactory)
        {
        }

        protected override async Task HandleImportAsync(long anlagenId, SystemApiEnvironment apiEnvironmentForAnlage, CancellationToken cancellationToken)
        {
            var timeProvider = apiEnvironmentForAnlage.ResolveService<TimeProvider>();
            var ldapVerbindungenManager = apiEnvironmentForAnlage.ResolveService<ILdapVerbindungenManager>();
            // Only connections flagged Active are considered.
            var ldapVerbindungen = await ldapVerbindungenManager.EntityQueryBase.Where(e => e.Active).ToListAsync(cancellationToken);
            if (ldapVerbindungen == null || ldapVerbindungen.Count == 0)
            {
                // Removing a missing key is a no-op, so this is harmless when nothing was stored.
                PreviousRunsStartedAt.TryRemove(anlagenId, out _);
                return;
            }

            var ldapWorker = apiEnvironmentForAnlage.ResolveService<ILdapWorker>();
            foreach (var ldapVerbindung in ldapVerbindungen)
            {
                // The time comes from the resolved TimeProvider, and the stored start is treated
                // as UTC so both sides compare in the same kind.
                if (ShouldRun(anlagenId, ldapVerbindung.Id, timeProvider.GetUtcNow().UtcDateTime, ldapVerbindung.ImportIntervalStart.AssumeUtcKind(), TimeSpan.FromMinutes(ldapVerbindung.ImportIntervalMinutes)))
                {
                    // Imports run sequentially; an exception here ends the loop and skips the
                    // remaining connections in this run.
                    await ldapWorker.PerformImportAsync(ldapVerbindung, cancellationToken);
                }
            }
        }
    }
}
