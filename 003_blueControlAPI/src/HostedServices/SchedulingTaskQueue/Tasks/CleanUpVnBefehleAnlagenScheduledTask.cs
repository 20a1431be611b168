/*
 * Runs as a scheduled task that settles commands whose ValidUntil has passed but whose status is
 * not yet final (Abgelaufen, Fehler or Erfolgreich). ExecuteAsync takes one UTC timestamp, then
 * handles the global commands and the local commands in turn, and each pass saves its own changes.
 * For a global SetLockBit command, the outcome depends on whether single-closure rows for the
 * access medium are still present; those rows are flagged to be locked again. Local commands give
 * up their transactions, are marked Abgelaufen and raise an alarm. UpdateGlobalCommandStatusAsync
 * only tracks changes, so its caller must call SaveChangesAsync.
 */
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Resources.ApiStructs.Door.CmdList;
using static blueControlAPI.Resources.ApiStructs.Door.CmdList.Authorisation.SetLockBit;
using Microsoft.EntityFrameworkCore;
using SetLockBitCmdData = blueControlAPI.Resources.ApiStructs.Door.CmdList.Authorisation.SetLockBit.CmdData;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue.Tasks;

internal sealed class CleanUpVnBefehleAnlagenScheduledTask : AnlagenScheduledTask
{
    public override bool RunOnStartup => true;
    /// <summary>
    /// In five-field cron form this fires at minute 0 of every hour.
    /// </summary>
    protected override string Schedule => "0 * * * *";


    public override async Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken cancellationToken)
    {
        // The time is read once, so both passes and every BerechtigungChange stamp use the same
        // cutoff.
        DateTime now = apiEnvironment.ResolveService<TimeProvider>().GetUtcNow().UtcDateTime;

        await CleanUpGlobalCommands(apiEnvironment, now, cancellationToken);
        await CleanUpLocalCommandsAsync(apiEnvironment, now, cancellationToken);
    }

    /// <summary>
    /// Loads every expired, non-final global command, settles each one and saves them all in one
    /// SaveChangesAsync call.
    /// </summary>
    private static async Task CleanUpGlobalCommands(IApiEnvironment apiEnvironment, DateTime now, CancellationToken cancellationToken)
    {
        IVnBefehleGlobalManager vnBefehleGlobalManager = apiEnvironment.ResolveService<IVnBefehleGlobalManager>();
        // The comparison is strict, so a command whose ValidUntil equals now is left for a later
        // run. Final statuses are excluded, so a command is settled once and stays settled.
        List<VnBefehlGlobal> expiredVnBefehleGlobal = await vnBefehleGlobalManager.EntityQueryBase
            .Where(vb => vb.ValidUntil < now
                        && vb.CommandStatus != VnBefehlStatus.Abgelaufen
                        && vb.CommandStatus != VnBefehlStatus.Fehler
                        && vb.CommandStatus != VnBefehlStatus.Erfolgreich)
            .Include(vb => vb.Responses)
            .ToListAsync(cancellationToken);

        // With nothing expired, the method returns without calling SaveChangesAsync.
        if (expiredVnBefehleGlobal.Count < 1)
            return;

        foreach (VnBefehlGlobal vnBefehl in expiredVnBefehleGlobal)
            await UpdateGlobalCommandStatusAsync(apiEnvironment, vnBefehl, now, true, cancellationToken);

        await apiEnvironment.DbContext.SaveChangesAsync(apiEnvironment.GetUser(), cancellationToken);
    }

    /// <summary>
    /// Only marks entities as updated and may raise an alarm. It never saves, so the caller must
    /// call SaveChangesAsync afterwards. Commands that are not SetLockBit always become Abgelaufen.
    /// </summary>
    internal static async Task UpdateGlobalCommandStatusAsync(IApiEnvironment apiEnvironment, VnBefehlGlobal vnBefehl, DateTime now, bool createAlarmIfNeeded, CancellationToken cancellationToken = default)
    {
        IApiDoorCmdData apiDoorCmdData = vnBefehl.Command;

        if (apiDoorCmdData is SetLockBitCmdData setLockBit)
        {
            // Looks up the medium by its current WHSchliessmediumId. If that fails, old ids are
            // checked in the else branch.
            Schliessmedium? zuSperrendesIdentmedium = await apiEnvironment.DbContext.Schliessmedien
                .FirstOrDefaultAsync(im => im.WHSchliessmediumId == setLockBit.AccessMediumId, cancellationToken);

            if (zuSperrendesIdentmedium is not null)
            {
                // The result is an IQueryable that is composed into the next query, so Entity
                // Framework runs it as part of that query rather than on its own.
                IQueryable<long> doorComponentIdsToLock = VnBefehleManager.QueryDoorComponentIdsToLock(apiEnvironment.DbContext, setLockBit, true);

                IQueryable<Einzelschliessung> einzelschliessungen = apiEnvironment.DbContext.Einzelschliessungen;

                // Keeps, for each door component, only the row of this medium with the lowest
                // Aktornummer. Example: if actors 1 and 2 on component 7 both have rows, only the
                // row for actor 1 is kept.
                List<Einzelschliessung> openEinzelSchliessungen = await einzelschliessungen.Where(e =>
                    e.SchliessmediumId == zuSperrendesIdentmedium.Id &&
                    doorComponentIdsToLock.Contains(e.Aktor.TuerkomponenteId) &&
                    !einzelschliessungen.Any(e2 =>
                        e2.SchliessmediumId == e.SchliessmediumId &&
                        e2.Aktor.TuerkomponenteId == e.Aktor.TuerkomponenteId &&
                        e2.Aktor.Aktornummer < e.Aktor.Aktornummer)).ToListAsync(cancellationToken);

                // No remaining rows means the lock has taken effect, so the command counts as
                // successful and no alarm is raised.
                if (openEinzelSchliessungen.Count < 1)
                {
                    vnBefehl.CommandStatus = VnBefehlStatus.Erfolgreich;
                    apiEnvironment.DbContext.VnBefehleGlobal.Update(vnBefehl);
                    return;
                }

                // Starts at true and is AND-ed for each row, so the result is Fehler only when
                // every row was already SperrungFehler. Example: rows with SperrungFehler and
                // SollGesperrtWerden give false, so the status is Offen. The list is non-empty at
                // this point, so the true seed never stands alone.
                bool hasSperrungFehler = true;

                foreach (Einzelschliessung einzelschliessung in openEinzelSchliessungen)
                {
                    hasSperrungFehler &= einzelschliessung.Sperrstatus == BerechtigungsSperrStatus.SperrungFehler;

                    einzelschliessung.Sperrstatus = BerechtigungsSperrStatus.SollGesperrtWerden;
                    einzelschliessung.BerechtigungChange = now;

                    apiEnvironment.DbContext.Einzelschliessungen.Update(einzelschliessung);
                }

                vnBefehl.CommandStatus = hasSperrungFehler ? VnBefehlStatus.Fehler : VnBefehlStatus.Offen;
                apiEnvironment.DbContext.VnBefehleGlobal.Update(vnBefehl);

                // An alarm is raised only when the medium's last booking is at or before the
                // command's creation time. If either value is null, the lifted comparison is false
                // and no alarm is raised.
                if (createAlarmIfNeeded && zuSperrendesIdentmedium.Zeitpunktletzteaufbuchung <= vnBefehl.Erstellt?.AssumeUtcKind())
                {
                    IAlarmeManager alarmeManager = apiEnvironment.ResolveService<IAlarmeManager>();
                    await alarmeManager.AlarmEventAsync(Alarmtypen.FailedToLockIdentMediumVirally, null, zuSperrendesIdentmedium.Id, vnBefehl.Id, openEinzelSchliessungen.Count.ToString(), vnBefehl.ValidUntil.AssumeUtcKind());
                }
            }
            else
            {
                // Defaults to Abgelaufen. If the id matches one of the medium's old ids, the lock
                // counts as done and the status becomes Erfolgreich.
                vnBefehl.CommandStatus = VnBefehlStatus.Abgelaufen;

                Schliessmedium? zuSperrendesIdentmedium2 = await apiEnvironment.DbContext.Schliessmedien
                    .FirstOrDefaultAsync(im => im.WHSchliessmediumIdsAlt.Contains((int)setLockBit.AccessMediumId), cancellationToken);

                if (zuSperrendesIdentmedium2 != null) // nicht der aktuelle schlüssel, aber ein alter
                    vnBefehl.CommandStatus = VnBefehlStatus.Erfolgreich;

                apiEnvironment.DbContext.VnBefehleGlobal.Update(vnBefehl);
            }
        }
        else // Alle anderen Befehle markieren als Abgelaufen
        {
            vnBefehl.CommandStatus = VnBefehlStatus.Abgelaufen;

            apiEnvironment.DbContext.VnBefehleGlobal.Update(vnBefehl);
        }
    }

    /// <summary>
    /// Settles each expired, non-final local command, raises one alarm per command and saves once
    /// at the end.
    /// </summary>
    private static async Task CleanUpLocalCommandsAsync(IApiEnvironment apiEnvironment, DateTime now, CancellationToken cancellationToken)
    {
        IVnBefehleLocalManager vnBefehleLocalManager = apiEnvironment.ResolveService<IVnBefehleLocalManager>();
        // The transactions, their Berechtigung and the door component are loaded eagerly because
        // the loop reads all of them.
        List<VnBefehlLocal> vnBefehlLocals = await vnBefehleLocalManager.EntityQueryBase
                                                        .Where(vb => vb.ValidUntil < now
                                                                    && vb.CommandStatus != VnBefehlStatus.Abgelaufen
                                                                    && vb.CommandStatus != VnBefehlStatus.Fehler
                                                                    && vb.CommandStatus != VnBefehlStatus.Erfolgreich)
                                                        .Include(vb => vb.Transaktionen)
                                                        .ThenInclude(t => t.Berechtigung)
                                                        .Include(vb => vb.Tuerkomponente)
                                                        .ToListAsync(cancellationToken);

        if (vnBefehlLocals.Count < 1)
            return;

        foreach (VnBefehlLocal vnBefehlLocal in vnBefehlLocals)
        {
            // The sorted transaction ids are captured before the transactions are detached and are
            // passed as the alarm text.
            string? transaktionen = vnBefehlLocal.Transaktionen.Select(t => t.Id).Order().ToStringWithSeparator();
            foreach (Transaktion transaktion in vnBefehlLocal.Transaktionen)
            {
                transaktion.Transport = TransaktionsTransport.Default;
                // Transactions go back to normal transport and are reopened; those on a door
                // component flagged Defekt are closed instead, so they are never sent again. A
                // null Defekt counts as not defective.
                transaktion.Transaktionsstatus = vnBefehlLocal.Tuerkomponente.Defekt == true
                    ? TransaktionsStatus.Abgeschlossen
                    : TransaktionsStatus.Offen;

                // Both the navigation and the foreign key are cleared, so the transaction no
                // longer belongs to the command.
                transaktion.VnBefehlLocal = null;
                transaktion.VnBefehlLocalId = null;

                apiEnvironment.DbContext.Transaktionen.Update(transaktion);

                // Only an authorisation whose transport was set to MediumLokaleBefehle has that
                // transport reset to null.
                if (transaktion.Berechtigung is { Transport: TransaktionsTransport.MediumLokaleBefehle } einzelschliessung)
                {
                    einzelschliessung.Transport = null;
                    apiEnvironment.DbContext.Einzelschliessungen.Update(einzelschliessung);
                }
            }

            vnBefehlLocal.CommandStatus = VnBefehlStatus.Abgelaufen;
            apiEnvironment.DbContext.VnBefehleLocal.Update(vnBefehlLocal);
            
            IAlarmeManager alarmeManager = apiEnvironment.ResolveService<IAlarmeManager>();
            // Each expired local command raises its own alarm, keyed by its door component and
            // command id, with the list of released transactions.
            await alarmeManager.AlarmEventAsync(Alarmtypen.LocalVnCommandExpired, vnBefehlLocal.TuerkomponenteId, null, vnBefehlLocal.Id, transaktionen, vnBefehlLocal.ValidUntil.AssumeUtcKind());
        }

        await apiEnvironment.DbContext.SaveChangesAsync(apiEnvironment.GetUser(), cancellationToken);
    }
}
