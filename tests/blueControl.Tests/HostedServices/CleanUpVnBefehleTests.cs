using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.HostedServices.SchedulingTaskQueue;
using blueControlAPI.HostedServices.SchedulingTaskQueue.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using static blueControlAPI.Helper.GlobalEnums;
using Xunit;
using SetLockBitCmdData = blueControlAPI.Resources.ApiStructs.Door.CmdList.Authorisation.SetLockBit.CmdData;

namespace blueControl.Tests.HostedServices;

/// <summary>
/// The scheduled cleanup of expired viral lock commands (CleanUpVnBefehleAnlagenScheduledTask, as the scheduler
/// gets it from the registered per-site tasks) with VnBefehleManager.QueryDoorComponentIdsToLock: the command's
/// final status follows the single-lock entries of its medium.
/// </summary>
public class CleanUpVnBefehleTests
{
    [Fact]
    public async Task ExpiredLockCommandSucceedsOnlyWhenEveryEntryOfItsMediumIsLocked()
    {
        await using var program = new ProgramServicesOnSqlite();
        long gesperrt = await AddLockCommandAsync(program, 101, BerechtigungsSperrStatus.Gesperrt, BerechtigungsSperrStatus.Gesperrt);
        long ausstehend = await AddLockCommandAsync(program, 102, BerechtigungsSperrStatus.Gesperrt, BerechtigungsSperrStatus.SperrungUnterwegs);
        long fehler = await AddLockCommandAsync(program, 103, BerechtigungsSperrStatus.SperrungFehler);

        var task = program.Services.GetServices<IAnlagenScheduledTask>().OfType<CleanUpVnBefehleAnlagenScheduledTask>().Single();
        await task.ExecuteAsync(program.ApiEnvironment, CancellationToken.None);

        program.Db.ChangeTracker.Clear();
        var status = await program.Db.VnBefehleGlobal.ToDictionaryAsync(vb => vb.Id, vb => vb.CommandStatus);
        Assert.Equal(VnBefehlStatus.Erfolgreich, status[gesperrt]);
        Assert.Equal(VnBefehlStatus.Offen, status[ausstehend]);
        Assert.Equal(VnBefehlStatus.Fehler, status[fehler]);
        // The pending entry is queued for locking again.
        Assert.Equal(BerechtigungsSperrStatus.SollGesperrtWerden,
            (await program.Db.Einzelschliessungen.SingleAsync(e => e.Schliessmedium.WHSchliessmediumId == 102 && e.Sperrstatus != BerechtigungsSperrStatus.Gesperrt)).Sperrstatus);
    }

    /// <summary>
    /// An expired global lock command for a medium with one single-lock entry per given state, each on its own
    /// door component.
    /// </summary>
    private static async Task<long> AddLockCommandAsync(ProgramServicesOnSqlite program, int whSchliessmediumId, params BerechtigungsSperrStatus[] sperrstatus)
    {
        // No booking interval: the seed rows it would name are not in the test database.
        var medium = new Schliessmedium { WHSchliessmediumId = whSchliessmediumId, AufbuchintervallId = null };
        var rows = new List<object> { medium };
        foreach (var status in sperrstatus)
        {
            var tk = new Tuerkomponente();
            var aktor = new Aktor { Tuerkomponente = tk, Aktornummer = 1 };
            rows.AddRange([tk, aktor, new Einzelschliessung { Schliessmedium = medium, Aktor = aktor, Sperrstatus = status }]);
        }
        var befehl = new VnBefehlGlobal
        {
            Daten = "",
            Command = new SetLockBitCmdData { AccessMediumId = (uint)whSchliessmediumId },
            CommandType = VnBefehlType.BlockIdentmedium,
            CommandStatus = VnBefehlStatus.Offen,
            ValidUntil = DateTime.UtcNow.AddHours(-1),
            IsViral = true,
            Identmedien = [],
            Responses = [],
        };
        rows.Add(befehl);
        await program.AddAsync(rows.ToArray());
        return befehl.Id;
    }
}
