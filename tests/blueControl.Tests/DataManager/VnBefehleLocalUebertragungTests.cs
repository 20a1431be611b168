/*
 * A component's local commands are followed from being written to a medium to being booked at the
 * door. The first test feeds a master-data write response for medium 301 to its handler. That
 * marks the listed command distributed and sets the booking Aid on that medium's entry only. A
 * booking event for the same Aid then marks the command booked up and timestamps that entry. A
 * later command with a higher Aid stays open. The second test calls InsertIdentmedium on the
 * concrete manager and checks that each command ends with exactly one link to the medium, carrying
 * the Aid and a booking time.
 */
using blueControlAPI.ComTask.Request;
using blueControlAPI.ComTask.Response.EventHandler;
using blueControlAPI.ComTask.Response.ResponseHandler;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.WhComm.Common;
using blueControlAPI.WhComm.Events;
using blueControlAPI.WhComm.Tap;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;
using SetLockBitCmdData = blueControlAPI.Resources.ApiStructs.Door.CmdList.Authorisation.SetLockBit.CmdData;

namespace blueControl.Tests.DataManager;

/// <summary>
/// A local command carried to the door on a key medium, as the communication server reports it: the master data
/// written to the medium (TapWriteMasterDataResponseHandler, VnBefehleLocalManager.AlsUebertragenMarkierenAsync), then
/// the door's booking event (SuccessBookUpDataEventHandler, VnBefehleLocalManager.AlsAufgebuchtMarkierenAsync).
/// </summary>
public class VnBefehleLocalUebertragungTests
{
    [Fact]
    public async Task WrittenCommandIsDistributedThenBookedUpUpToTheBookingsAid()
    {
        await using var program = new ProgramServicesOnSqlite();
        // Entries carry the medium's next Aid when added (VnCommands: AId + 1); the second command came after the write.
        var medium = new Schliessmedium { WHSchliessmediumId = 301, AId = 4, AufbuchintervallId = null };
        var anderesMedium = new Schliessmedium { WHSchliessmediumId = 302, AId = 4, AufbuchintervallId = null };
        var tk = new Tuerkomponente();
        // Command 11 has entries on both media at Aid 5. Command 12, added after the write, is
        // only on the first medium, at Aid 7.
        var geschrieben = Befehl(tk, 11, (medium, 5), (anderesMedium, 5));
        var spaeter = Befehl(tk, 12, (medium, 7));
        // The principal's user (Id 1), whom the medium's update needs.
        await program.AddAsync(new Benutzer { BenutzerName = "system", NameKurz = "SY", Benutzergruppe = new Benutzergruppe { Bezeichnung = "Admin" } },
            medium, anderesMedium, tk, geschrieben, spaeter);

        // The write lists only transaction 11, so only that command is affected. Its AufbuchungsId
        // 6 becomes the entry's AufbuchungMitAid.
        var body = new MasterData.Types.Body { AufbuchungsId = 6, LocalVnCommands = new LocalCVnTransactions() };
        body.LocalVnCommands.Items.Add(new LocalCVnTransaction { TransactionId = 11 });
        // MediumId names the medium by its WHSchliessmediumId (301), not by its database Id.
        var write = new SyncRequest { WriteMasterData = new WriteMasterDataCommand { MasterData = new MasterData { Header = new MasterData.Types.Header { MediumId = 301 }, Body = body } } };
        await new TapWriteMasterDataResponseHandler(NullLogger<TapWriteMasterDataResponseHandler>.Instance)
            .HandleResponseAsync(program.ApiEnvironment, new ComTaskSyncRequest(write), new SyncResponse { WriteMasterData = new WriteMasterDataResponse() }, null, []);

        program.Db.ChangeTracker.Clear();
        // The entry on medium 302 keeps its Aid 5, because the write named medium 301 alone.
        Assert.Equal(VnBefehlStatus.Verteilt, (await program.Db.VnBefehleLocal.FindAsync(geschrieben.Id))!.CommandStatus);
        Assert.Equal(6, (await Eintrag(program, geschrieben, medium)).AufbuchungMitAid);
        Assert.Equal(5, (await Eintrag(program, geschrieben, anderesMedium)).AufbuchungMitAid);

        // A fixed UTC time lets the stored BookUpTime be compared exactly.
        var gebucht = new DateTime(2026, 12, 14, 9, 30, 0, DateTimeKind.Utc);
        var events = new ReadEventsResponse();
        events.EventList.Add(new ReadEventsResponse.Types.Event
        {
            TimeUtc = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(gebucht),
            TapEvents = new TapEvents { SuccessBookupData = new TapEvents.Types.SuccessBookupData { IdMedium = 301, AufbuchungsId = 6 } },
        });
        // The event arrives from tk, with medium 301 booking up to Aid 6, the Aid the write set.
        await new SuccessBookUpDataEventHandler(NullLogger<SuccessBookUpDataEventHandler>.Instance)
            .HandleEvent(events, tk.Id, null, program.ApiEnvironment);

        program.Db.ChangeTracker.Clear();
        // Clearing the tracker again makes these reads see what the handler saved.
        Assert.Equal(VnBefehlStatus.Aufgebucht, (await program.Db.VnBefehleLocal.FindAsync(geschrieben.Id))!.CommandStatus);
        Assert.Equal(gebucht, (await Eintrag(program, geschrieben, medium)).BookUpTime);
        // Medium 302 did not book, so its entry gets no time even though the command is booked up.
        Assert.Null((await Eintrag(program, geschrieben, anderesMedium)).BookUpTime);
        // Aid 7 lies beyond the booking: that command stays open.
        Assert.Equal(VnBefehlStatus.Offen, (await program.Db.VnBefehleLocal.FindAsync(spaeter.Id))!.CommandStatus);
        // 7 is greater than the booked 6, so neither the command nor its entry changes.
        Assert.Null((await Eintrag(program, spaeter, medium)).BookUpTime);
    }

    [Fact]
    public async Task InsertIdentmediumLinksEachCommandOnceWithTheAidAndBookingTime()
    {
        await using var program = new ProgramServicesOnSqlite();
        var medium = new Schliessmedium { WHSchliessmediumId = 301, AId = 4, AufbuchintervallId = null };
        var tk = new Tuerkomponente();
        var verknuepft = Befehl(tk, 11, (medium, 5));
        // The new command starts with no link, while the linked one already has an entry at Aid 5.
        // This covers both creating a link and updating one.
        var neu = Befehl(tk, 12);
        await program.AddAsync(new Benutzer { BenutzerName = "system", NameKurz = "SY", Benutzergruppe = new Benutzergruppe { Bezeichnung = "Admin" } },
            medium, tk, verknuepft, neu);

        // 6 is the Aid the medium was written with (as AlsUebertragenMarkierenAsync takes it), not a medium's id.
        await ((VnBefehleLocalManager)program.ApiEnvironment.ResolveService<IVnBefehleLocalManager>())
            .InsertIdentmedium([(uint)verknuepft.Id, (uint)neu.Id], medium.Id, 6, program.ApiEnvironment.GetUserPrincipal());

        // The loop reads each command's link back from the database rather than from tracked
        // objects.
        program.Db.ChangeTracker.Clear();
        foreach (var befehl in new[] { verknuepft, neu })
        {
            var eintrag = await Eintrag(program, befehl, medium);
            Assert.Equal(6, eintrag.AufbuchungMitAid);
            Assert.NotNull(eintrag.BookUpTime);
        }
        // Two rows in all: the existing link was updated rather than duplicated, and one was added
        // for the new command.
        Assert.Equal(2, await program.Db.VnBefehlLocalIdentmedien.CountAsync());
    }

    /// <summary>
    /// Builds an unsaved open local command for tk with the given transaction id, valid for a day,
    /// and one medium link per tuple carrying that Aid.
    /// </summary>
    private static VnBefehlLocal Befehl(Tuerkomponente tk, uint transactionId, params (Schliessmedium Medium, long Aid)[] eintraege)
    {
        var befehl = new VnBefehlLocal
        {
            Daten = "",
            Command = new SetLockBitCmdData { AccessMediumId = 301 },
            CommandType = VnBefehlType.GenericCommand,
            CommandStatus = VnBefehlStatus.Offen,
            ValidUntil = DateTime.UtcNow.AddDays(1),
            TransactionId = transactionId,
            Tuerkomponente = tk,
            Transaktionen = [],
        };
        // Each link refers back to the command, so saving the command also stores its links with
        // its key.
        befehl.Identmedien = eintraege.Select(e => new VnBefehlLocalIdentmedium { VnBefehlLocal = befehl, Identmedium = e.Medium, AufbuchungMitAid = e.Aid }).ToList();
        return befehl;
    }

    /// <summary>
    /// SingleAsync throws when the command has no link to the medium or more than one.
    /// </summary>
    private static Task<VnBefehlLocalIdentmedium> Eintrag(ProgramServicesOnSqlite program, VnBefehlLocal befehl, Schliessmedium medium) =>
        program.Db.VnBefehlLocalIdentmedien.SingleAsync(vbi => vbi.VnBefehlLocalId == befehl.Id && vbi.IdentmediumId == medium.Id);
}
