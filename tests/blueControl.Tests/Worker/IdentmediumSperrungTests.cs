/*
 * Each test builds its own SQLite-backed program, seeds a medium with entries on door components,
 * and then drives the production call it names: the blocking worker for a medium loaded through
 * the medium manager, or the permissions manager's unblock directly. Afterwards the change tracker
 * is cleared, so the assertions read back what was actually saved rather than the instances the
 * test still holds. The first test covers the status transitions for several prior lock states
 * plus the queued transaction and logged action, the second a general medium at a door without a
 * control unit, the third the unblock of a virally blocked medium.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Worker;
using Microsoft.EntityFrameworkCore;
using static blueControlAPI.Helper.GlobalEnums;
using Xunit;

namespace blueControl.Tests.Worker;

/// <summary>
/// Blocking a key medium as PUT schliessmedien/schliessmediumLock does it: the medium as the manager loads it, handed
/// to IdentmediumSperrungWorker.SperrenAsync with no door list (BerechtigungenManager.SchliessmediumBerechtigungenSperrenAsync,
/// then the medium sent to its online door components), and unblocking its entries.
/// </summary>
public class IdentmediumSperrungTests
{
    [Fact]
    public async Task BlockingRequestsTheLockOnEveryEntryOfTheMediumAndQueuesItForItsOnlineDoor()
    {
        // A fresh database per test; await using disposes it when the test ends.
        await using var program = new ProgramServicesOnSqlite();
        var standort = new Standort { Region = new Region { Land = new Land() } };
        var zkz = new Zkz { Aktiv = true, Standort = standort };
        // Only this door component has a control unit and is online, so it is the only one that
        // can receive a transaction.
        var online = new Tuerkomponente { OnlineKomponente = true, Zkz = zkz, ZkzModulAdresse = 1 };
        // A virally blocked medium may be blocked again (the worker lets only that lock through); its entries carry
        // the states its earlier blocks and unblocks left.
        var medium = new Schliessmedium { WHSchliessmediumId = 401, LanbeNex = 401, AufbuchintervallId = null, Gesperrt = true, ViralGesperrt = DateTime.UtcNow };
        // A second medium whose entry must come through the block untouched.
        var anderes = new Schliessmedium { WHSchliessmediumId = 402, LanbeNex = 402, AufbuchintervallId = null };
        // Every seeded row is collected here so that one AddAsync stores them all; the local
        // function below appends to the same list.
        var rows = new List<object> { new Benutzer { BenutzerName = "system", NameKurz = "SY", Benutzergruppe = new Benutzergruppe { Bezeichnung = "Admin" } },
            standort.Region.Land, standort.Region, standort, zkz, medium, anderes };
        // Gives each entry its own actor on the given door component, so every entry sits at a
        // separate door.
        Einzelschliessung Eintrag(Schliessmedium sm, Tuerkomponente tk, BerechtigungsSperrStatus status)
        {
            var e = new Einzelschliessung { Schliessmedium = sm, Aktor = new Aktor { Tuerkomponente = tk, Aktornummer = 1 }, Sperrstatus = status };
            rows.AddRange([tk, e.Aktor, e]);
            return e;
        }
        // One entry for each prior lock state, so a single block call shows how each state is
        // treated.
        var frei = Eintrag(medium, online, BerechtigungsSperrStatus.NichtGesperrt);
        var entsperrungAngefragt = Eintrag(medium, new Tuerkomponente(), BerechtigungsSperrStatus.SollEntsperrtWerden);
        var entsperrungFehler = Eintrag(medium, new Tuerkomponente(), BerechtigungsSperrStatus.EntsperrungFehler);
        var gesperrt = Eintrag(medium, new Tuerkomponente(), BerechtigungsSperrStatus.Gesperrt);
        var fremd = Eintrag(anderes, new Tuerkomponente(), BerechtigungsSperrStatus.NichtGesperrt);
        await program.AddAsync(rows.ToArray());

        var geladen = await program.ApiEnvironment.ResolveService<ISchliessmedienManager>().GetByIdAsync(medium.Id);
        // An empty door list and false are passed, as the endpoint passes them.
        await program.ApiEnvironment.ResolveService<IIdentmediumSperrungWorker>().SperrenAsync(geladen!, [], false, program.ApiEnvironment.GetUserPrincipal());

        // Without this, the queries below could return the tracked instances instead of the stored
        // values.
        program.Db.ChangeTracker.Clear();
        var status = await program.Db.Einzelschliessungen.ToDictionaryAsync(e => e.Id, e => e.Sperrstatus);
        Assert.Equal(BerechtigungsSperrStatus.SollGesperrtWerden, status[frei.Id]);
        // An unblock only requested never left: the lock still holds the block.
        Assert.Equal(BerechtigungsSperrStatus.Gesperrt, status[entsperrungAngefragt.Id]);
        // An unblock that failed falls back to a requested block.
        Assert.Equal(BerechtigungsSperrStatus.SollGesperrtWerden, status[entsperrungFehler.Id]);
        // An entry that is already blocked keeps its state.
        Assert.Equal(BerechtigungsSperrStatus.Gesperrt, status[gesperrt.Id]);
        // The other medium's entry shows that the block stays within the given medium.
        Assert.Equal(BerechtigungsSperrStatus.NichtGesperrt, status[fremd.Id]);
        // The medium row itself is read back to check its flag and its summarized state.
        var gespeichert = await program.Db.Schliessmedien.SingleAsync(sm => sm.Id == medium.Id);
        Assert.True(gespeichert.Gesperrt);
        // The medium shows the highest state among its entries.
        Assert.Equal(BerechtigungsSperrStatus.Gesperrt, gespeichert.Sperrstatus);
        // The medium goes complete to the control unit of its online door, released for sending.
        var transaktion = await program.Db.Transaktionen.SingleAsync();
        // Comparing tuples checks type, control unit, medium and status in one assertion.
        Assert.Equal((TransaktionsTyp.DownSchliessmediumKomplett, zkz.Id, medium.Id, TransaktionsStatus.OnlineFreigegeben),
            (transaktion.Transaktionstyp, transaktion.ZkzId, transaktion.SchliessmediumId, transaktion.Transaktionsstatus));
        // SingleAsync also proves that exactly one medium action was logged.
        Assert.Equal(SchliessmediumAktionDTO.Type.Locked, (await program.Db.SchliessmedienAktionen.SingleAsync()).AktionType);
    }

    [Fact]
    public async Task BlockingAGeneralMediumRequestsTheLockOnItsEntryAtAnOfflineDoor()
    {
        await using var program = new ProgramServicesOnSqlite();
        // A general medium with a single entry whose door component has no control unit.
        var medium = new Schliessmedium { WHSchliessmediumId = 403, LanbeNex = 403, AufbuchintervallId = null, General = true };
        var eintrag = new Einzelschliessung { Schliessmedium = medium, Aktor = new Aktor { Tuerkomponente = new Tuerkomponente(), Aktornummer = 1 },
            Berechtigungsart = BerechtigungsArtEinzelschliessung.BerechtigungGhs, Status = BerechtigungsStatus.Abgeschlossen, Sperrstatus = BerechtigungsSperrStatus.NichtGesperrt };
        await program.AddAsync(new Benutzer { BenutzerName = "system", NameKurz = "SY", Benutzergruppe = new Benutzergruppe { Bezeichnung = "Admin" } },
            medium, eintrag.Aktor.Tuerkomponente, eintrag.Aktor, eintrag);

        var geladen = await program.ApiEnvironment.ResolveService<ISchliessmedienManager>().GetByIdAsync(medium.Id);
        await program.ApiEnvironment.ResolveService<IIdentmediumSperrungWorker>().SperrenAsync(geladen!, [], false, program.ApiEnvironment.GetUserPrincipal());

        program.Db.ChangeTracker.Clear();
        // SingleAsync also proves that the block added no entry of its own.
        var gespeichert = await program.Db.Einzelschliessungen.SingleAsync();
        // The block still has to be carried to the door.
        Assert.Equal((eintrag.Id, BerechtigungsSperrStatus.SollGesperrtWerden), (gespeichert.Id, gespeichert.Sperrstatus));
    }

    [Fact]
    public async Task UnblockingAVirallyBlockedMediumUnderItsNewIdLiftsTheBlockOnEveryEntryWhoseBlockReachedItsDoor()
    {
        await using var program = new ProgramServicesOnSqlite();
        // The medium starts virally blocked, and its only entry is already blocked at its door.
        var medium = new Schliessmedium { WHSchliessmediumId = 404, LanbeNex = 404, AufbuchintervallId = null, Gesperrt = true, ViralGesperrt = DateTime.UtcNow };
        var eintrag = new Einzelschliessung { Schliessmedium = medium, Aktor = new Aktor { Tuerkomponente = new Tuerkomponente(), Aktornummer = 1 },
            Berechtigungsart = BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp1, Sperrstatus = BerechtigungsSperrStatus.Gesperrt };
        await program.AddAsync(new Benutzer { BenutzerName = "system", NameKurz = "SY", Benutzergruppe = new Benutzergruppe { Bezeichnung = "Admin" } },
            medium, eintrag.Aktor.Tuerkomponente, eintrag.Aktor, eintrag);

        // As ViralEntsperrenAsync calls it once the medium is reprogrammed with its new id.
        var (_, sperrstatus) = await program.ApiEnvironment.ResolveService<IBerechtigungenManager>()
            .SchliessmediumBerechtigungenEntsperrenAsync(medium, true, true, program.ApiEnvironment.GetUserPrincipal());

        program.Db.ChangeTracker.Clear();
        var gespeichert = await program.Db.Einzelschliessungen.SingleAsync();
        // The entry is unblocked in place and keeps its permission type.
        Assert.Equal((BerechtigungsSperrStatus.NichtGesperrt, BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp1),
            (gespeichert.Sperrstatus, gespeichert.Berechtigungsart));
        // The state the manager returns for the medium agrees with its only entry.
        Assert.Equal(BerechtigungsSperrStatus.NichtGesperrt, sperrstatus);
    }
}
