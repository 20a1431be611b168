/*
 * A one-time repair job that returns early if the system log already holds a completion entry for
 * it, and otherwise writes a start entry and then does the repair. It sorts general, non-defective
 * media that are locked or flagged Aufbuchung into three id lists, then works only on actors whose
 * door component is not online. It moves pending GHS locks of locked Aufbuchung media to
 * SollGesperrtWerden, reopens GHS negative locks of unlocked Aufbuchung media, and has the worker
 * create missing authorizations for locked media without Aufbuchung. Each normal exit after the
 * start entry writes the completion entry that blocks later runs.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Worker.Berechtigungen;
using blueControlAPI.Resources.Localization;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue.Tasks;

public class RepairGeneralIdentmediumBerechtigungenForOfflineTuerkomponentenScheduledTask : AnlagenScheduledTask
{
    /// <summary>
    /// The completion check matches on this exact text, so changing it makes the job run once more,
    /// since older entries no longer match.
    /// </summary>
    internal static readonly string SystemprotokollEreignisZusatzJobName =
        @$"@@{L10n.SystemJobs.RepairGeneralIdentmediumBerechtigungenForOfflineTuerkomponenten}";

    /// <summary>
    /// Repeated startup runs do nothing once the completion check in ExecuteAsync finds an entry.
    /// </summary>
    public override bool RunOnStartup => true;

    public override async Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken cancellationToken)
    {
        var alreadyCompleted =
            await DidJobAlreadyCompleteOnceAsync(apiEnvironment, cancellationToken);
        if (alreadyCompleted)
        {
            return;
        }

        var principal = apiEnvironment.GetSystemUserPrincipal();
        var systemprotokollWriter = apiEnvironment.ResolveService<ISystemprotokollWriter>();

        // The start entry comes before any changes; if a later step throws, no completion entry is
        // written and the next run tries again.
        await WriteJobStartedSystemprotokollAsync(systemprotokollWriter, principal);

        var (
            gesperrtOfflineIdentmediumIds,
            gesperrtVnIdentmediumIds,
            nichtGesperrtVnIdentmediumIds
            ) = await GetRelevantGeneralIdentmediumIdsAsync(apiEnvironment, cancellationToken);

        // Nothing to repair still counts as done, so completion is logged and the job is not
        // repeated.
        if (
            gesperrtOfflineIdentmediumIds.Count == 0
            && gesperrtVnIdentmediumIds.Count == 0
            && nichtGesperrtVnIdentmediumIds.Count == 0
            )
        {
            await WriteJobCompletedSystemprotokollAsync(systemprotokollWriter, principal);
            return;
        }

        // This set limits both update queries and the worker calls to actors on offline door
        // components.
        var aktorIds = await apiEnvironment.DbContext.Aktoren
            .Where(a => a.Tuerkomponente != null && !a.Tuerkomponente.OnlineKomponente)
            .Select(a => a.Id)
            .ToHashSetAsync(cancellationToken);

        // Without offline actors nothing applies, so the job is marked complete here too.
        if (aktorIds.Count == 0)
        {
            await WriteJobCompletedSystemprotokollAsync(systemprotokollWriter, principal);
            return;
        }

        // The manager is resolved at most once, and only when one of the two blocks actually has
        // rows to update.
        IBerechtigungenManager? berechtigungenManager = null;

        if (gesperrtVnIdentmediumIds.Count > 0)
        {
            // Example: a locked Aufbuchung medium with a BerechtigungGhs row on an offline actor
            // in state SperrungUnterwegs is set to SollGesperrtWerden.
            var berechtigungen = await apiEnvironment.DbContext.Einzelschliessungen
                .Where(
                    ber => gesperrtVnIdentmediumIds.Contains(ber.SchliessmediumId)
                        && aktorIds.Contains(ber.AktorId)
                        && ber.Berechtigungsart == BerechtigungsArtEinzelschliessung.BerechtigungGhs
                        && ber.Sperrstatus == BerechtigungsSperrStatus.SperrungUnterwegs)
                .ToListAsync(cancellationToken);

            if (berechtigungen.Count > 0)
            {
                berechtigungen.ForEach(ber => ber.Sperrstatus = BerechtigungsSperrStatus.SollGesperrtWerden);

                berechtigungenManager = apiEnvironment.ResolveService<IBerechtigungenManager>();
                await berechtigungenManager
                    .UpdateRangeAsync(berechtigungen, false, principal, false);
            }
        }

        if (nichtGesperrtVnIdentmediumIds.Count > 0)
        {
            // There is no Sperrstatus filter here, so every NegativschliessungGhs row for these
            // media on offline actors gets Status Offen.
            var berechtigungen = await apiEnvironment.DbContext.Einzelschliessungen
                .Where(
                    ber => nichtGesperrtVnIdentmediumIds.Contains(ber.SchliessmediumId)
                        && aktorIds.Contains(ber.AktorId)
                        && ber.Berechtigungsart == BerechtigungsArtEinzelschliessung.NegativschliessungGhs)
                .ToListAsync(cancellationToken);

            if (berechtigungen.Count > 0)
            {
                berechtigungen.ForEach(ber => ber.Status = BerechtigungsStatus.Offen);

                // This reuses the manager if the previous block already resolved it.
                berechtigungenManager ??= apiEnvironment.ResolveService<IBerechtigungenManager>();

                await berechtigungenManager
                    .UpdateRangeAsync(berechtigungen, false, principal, false);
            }
        }

        var berechtigungenGeneralIdentmediumWorker = apiEnvironment.ResolveService<IBerechtigungenGeneralIdentmediumWorker>();

        // Media are handled one after another, each call getting the same offline actor set and a
        // new empty list.
        foreach (var generalIdentmediumId in gesperrtOfflineIdentmediumIds)
        {
            await berechtigungenGeneralIdentmediumWorker.ErzeugeFehlendeGeneralschluesselBerechtigungenAsync(
                    generalIdentmediumId, true, aktorIds, new List<Einzelschliessung>(), principal);
        }

        await WriteJobCompletedSystemprotokollAsync(systemprotokollWriter, principal);
    }

    /// <summary>
    /// Any system-group completion entry carrying this job's name counts, no matter when it was
    /// written.
    /// </summary>
    private static Task<bool> DidJobAlreadyCompleteOnceAsync(
        IApiEnvironment apiEnvironment, CancellationToken cancellationToken)
        => apiEnvironment.DbContext.Systemprotokolle
            .AnyAsync(p => p.EreignisGruppe == SystemEreignisGruppe.System &&
                           p.EreignisId == SystemEreignis.SystemJobCompleted &&
                           p.EreignisZusatz == SystemprotokollEreignisZusatzJobName, cancellationToken);

    private static async Task<(List<long> GesperrtOffline, List<long> GesperrtOnline, List<long> NichtGesperrtOnline)> GetRelevantGeneralIdentmediumIdsAsync(
        IApiEnvironment apiEnvironment, CancellationToken cancellationToken)
    {
        List<long> gesperrtOffline = new();
        List<long> gesperrtOnline = new();
        List<long> nichtGesperrtOnline = new();
        
        // Because of the != true test, a null Defekt counts as not defective; only id and the two
        // flags are loaded.
        var innenmedien = await apiEnvironment.DbContext.Schliessmedien
            .Where(im => im.General == true && im.Defekt != true && (im.Gesperrt || im.Aufbuchung))
            .Select(im => new
            {
                im.Id,
                im.Gesperrt,
                im.Aufbuchung,
            })
            .ToListAsync(cancellationToken);

        foreach (var im in innenmedien)
        {
            // Gesperrt with Aufbuchung goes to the second list, Gesperrt alone to the first, and
            // Aufbuchung alone to the third; the query requires one flag, so each medium lands in
            // exactly one list.
            if (im.Gesperrt)
            {
                if (im.Aufbuchung)
                {
                    gesperrtOnline.Add(im.Id);
                }
                else
                {
                    gesperrtOffline.Add(im.Id);
                }

                continue;
            }
            if (im.Aufbuchung)
            {
                nichtGesperrtOnline.Add(im.Id);
            }
        }
        
        return (gesperrtOffline, gesperrtOnline, nichtGesperrtOnline);
    }

    /// <summary>
    /// Both entries share the group and job name, but only the completion entry is read back.
    /// </summary>
    private static async Task WriteJobStartedSystemprotokollAsync(ISystemprotokollWriter systemprotokollWriter,
        IBlueControlPrincipal principal) => await systemprotokollWriter.WriteProtokollAsync(
            SystemEreignisGruppe.System, SystemEreignis.SystemJobStart,
            SystemprotokollEreignisZusatzJobName, principal);

    private static async Task WriteJobCompletedSystemprotokollAsync(ISystemprotokollWriter systemprotokollWriter,
        IBlueControlPrincipal principal) => await systemprotokollWriter.WriteProtokollAsync(
            SystemEreignisGruppe.System, SystemEreignis.SystemJobCompleted,
            SystemprotokollEreignisZusatzJobName, principal);
}
