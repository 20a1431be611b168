/*
 * Each test seeds a site into a ProgramServicesOnSqlite and calls
 * IBerechtigungenZuordnenWorker.ZuordnenAsync with five lists: the third holds actuator-to-group
 * assignments, the fourth medium-to-group assignments and the fifth single permissions. All calls
 * pass the same principal and flag values. The test then clears the change tracker and reads back
 * the stored rows. The first test also hands the worker's single-permission results to
 * IBerechtigungTransaktionWorker and checks the transactions it queues. The cases are a grant,
 * taking back a carried and an uncarried permission, filling a group, re-sending a blocked
 * medium's permission, and a take-back with the old kind given.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.Worker.Berechtigungen;
using Microsoft.EntityFrameworkCore;
using Xunit;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControl.Tests.Worker;

/// <summary>
/// Key media assigned to and taken back from a door's actuator, singly and through a permission group, as
/// BerechtigungenController.ZuordnungAsync does it (BerechtigungenZuordnenWorker.ZuordnenAsync with the controller's
/// flags). The site has no base licence, so the worker queues no transactions itself; the release an Advanced site
/// runs next (BerechtigungTransaktionWorker.VnBerechtigungenFreigebenAsync with the successful single permissions) is
/// then called with the worker's result.
/// </summary>
public class BerechtigungenZuordnenTests
{
    [Fact]
    public async Task GrantAndTakeBackQueueDownBerechtigungAtTheControllerOfAnOnlineDoor()
    {
        await using var program = new ProgramServicesOnSqlite();
        // The location chain down to the country is built, so the controller has a location to
        // hang from.
        var standort = new Standort { Region = new Region { Land = new Land() } };
        // The controller's Id is the ZkzId every queued transaction is expected to carry.
        var zkz = new Zkz { LanbeNex = 7, Standort = standort };
        // An online door linked to the controller, so released permissions are addressed to it.
        var tk = new Tuerkomponente { KomponentenId = 1, LanbeNex = 1, OnlineKomponente = true, Zkz = zkz };
        var aktor = new Aktor { Aktornummer = 1, Tuerkomponente = tk };
        // Three media: one to be newly granted, one whose permission reached the door, and one
        // whose permission did not.
        var neu = new Schliessmedium { WHSchliessmediumId = 301, AufbuchintervallId = null };
        var uebertragen = new Schliessmedium { WHSchliessmediumId = 302, AufbuchintervallId = null };
        var nichtUebertragen = new Schliessmedium { WHSchliessmediumId = 303, AufbuchintervallId = null };
        var zeitprofil = new ZeitprofilHeader { Zeitprofilnummer = 1 };
        // A user named system is stored together with the site in one save, so the site's ids
        // exist before the permissions refer to them.
        await program.AddAsync(new Benutzer { BenutzerName = "system", NameKurz = "SY", Benutzergruppe = new Benutzergruppe { Bezeichnung = "Admin" } },
            standort.Region.Land, standort.Region, standort, zkz, tk, aktor, neu, uebertragen, nichtUebertragen, zeitprofil);
        // A permission already carried to the door, and one still waiting to be carried.
        var bestehend = new Einzelschliessung { AktorId = aktor.Id, SchliessmediumId = uebertragen.Id, ZeitprofilBerechtId = zeitprofil.Id,
            Berechtigungsart = BerechtigungsArtEinzelschliessung.EinzelschliessungOnLineZpVariabel, Status = BerechtigungsStatus.Abgeschlossen };
        var offen = new Einzelschliessung { AktorId = aktor.Id, SchliessmediumId = nichtUebertragen.Id, ZeitprofilBerechtId = zeitprofil.Id,
            Berechtigungsart = BerechtigungsArtEinzelschliessung.EinzelschliessungOnLineZpVariabel, Status = BerechtigungsStatus.Offen };
        // (Stored first: SQLite hands a deleted highest id out again, SQL Server's identity does not.)
        await program.AddAsync(offen, bestehend);

        var worker = program.ApiEnvironment.ResolveService<IBerechtigungenZuordnenWorker>();
        // The first four lists are empty; only single permissions are sent. Two take-backs carry
        // their stored Id and the kind KeineBerechtigung, and the grant has no Id.
        var ergebnis = await worker.ZuordnenAsync([], [], [], [],
        [
            new EinzelschliessungDTO { AktorId = aktor.Id, SchliessmediumId = neu.Id, ZeitprofilBerechtId = zeitprofil.Id,
                Berechtigungsart = BerechtigungsArtEinzelschliessung.EinzelschliessungOnLineZpVariabel },
            new EinzelschliessungDTO { Id = bestehend.Id, AktorId = aktor.Id, SchliessmediumId = uebertragen.Id,
                Berechtigungsart = BerechtigungsArtEinzelschliessung.KeineBerechtigung },
            new EinzelschliessungDTO { Id = offen.Id, AktorId = aktor.Id, SchliessmediumId = nichtUebertragen.Id,
                Berechtigungsart = BerechtigungsArtEinzelschliessung.KeineBerechtigung },
        ], program.ApiEnvironment.GetUserPrincipal(), false, true, false, true, false, true);

        // No item in the result reports a processing error.
        Assert.All(ergebnis, e => Assert.Null(e.FehlerVerarbeitung));
        // Cleared so the following reads come from the database, not from entities the worker left
        // tracked.
        program.Db.ChangeTracker.Clear();
        // The grant is stored with the requested kind and status Offen.
        var gewaehrt = await program.Db.Einzelschliessungen.SingleAsync(e => e.SchliessmediumId == neu.Id);
        Assert.Equal((BerechtigungsArtEinzelschliessung.EinzelschliessungOnLineZpVariabel, BerechtigungsStatus.Offen), (gewaehrt.Berechtigungsart, gewaehrt.Status));
        // Taken back: the row stays, open, with the carried permission as its old values until the door confirms.
        var entzogen = await program.Db.Einzelschliessungen.SingleAsync(e => e.Id == bestehend.Id);
        Assert.Equal((BerechtigungsArtEinzelschliessung.KeineBerechtigung, BerechtigungsStatus.Offen, BerechtigungsArtEinzelschliessung.EinzelschliessungOnLineZpVariabel, BerechtigungsStatus.Abgeschlossen),
            (entzogen.Berechtigungsart, entzogen.Status, entzogen.BerechtigungsartAlt, entzogen.StatusAlt));
        // One never carried is closed at once and so deleted: the door has nothing to take back.
        Assert.False(await program.Db.Einzelschliessungen.AnyAsync(e => e.Id == offen.Id));
        // Checked before the release call, so the transactions read later can only come from that
        // call.
        Assert.Empty(program.Db.Transaktionen);

        // Only the single-permission DTOs of the mixed result are released; the deleted one still
        // appears among them.
        await program.ApiEnvironment.ResolveService<IBerechtigungTransaktionWorker>()
            .VnBerechtigungenFreigebenAsync([.. ergebnis.OfType<EinzelschliessungDTO>()]);

        program.Db.ChangeTracker.Clear();
        // Ordering by medium id puts neu before uebertragen, as neu was stored first.
        var transaktionen = await program.Db.Transaktionen.OrderBy(t => t.SchliessmediumId).ToListAsync();
        // Two transactions: the grant with TransaktionsArt None and the take-back with
        // EinzelschliessungPlusNeg. The deleted, never-carried permission gets none.
        Assert.Equal([
                (gewaehrt.Id, neu.Id, (int)AenderungsTyp.None),
                (entzogen.Id, uebertragen.Id, (int)AenderungsTyp.EinzelschliessungPlusNeg),
            ],
            transaktionen.Select(t => (t.BerechtigungId!.Value, t.SchliessmediumId!.Value, t.TransaktionsArt)));
        // Both are permission downloads, released online, to the same controller and actuator.
        Assert.All(transaktionen, t => Assert.Equal((TransaktionsTyp.DownBerechtigung, TransaktionsStatus.OnlineFreigegeben, zkz.Id, aktor.Id),
            (t.Transaktionstyp, t.Transaktionsstatus, t.ZkzId!.Value, t.AktorId!.Value)));
    }

    /// <summary>
    /// A permission group filled in one request (the group's actuators and key media): each medium gets a permission at
    /// each actuator of the group, of the kind the door and the medium take.
    /// </summary>
    [Fact]
    public async Task EachMediumOfTheGroupGetsThePermissionKindOfEachDoorAndMedium()
    {
        await using var program = new ProgramServicesOnSqlite();
        // The offline door has no controller; the online door is only marked online.
        var offlineTk = new Tuerkomponente { KomponentenId = 1, LanbeNex = 1 };
        var onlineTk = new Tuerkomponente { KomponentenId = 2, LanbeNex = 2, OnlineKomponente = true };
        var offlineAktor = new Aktor { Aktornummer = 1, Tuerkomponente = offlineTk };
        var onlineAktor = new Aktor { Aktornummer = 2, Tuerkomponente = onlineTk };
        // A medium programmed at the doors and one that books its permissions up at a reader (virtual network).
        var offlineMedium = new Schliessmedium { WHSchliessmediumId = 301, AufbuchintervallId = null };
        // Aufbuchung makes this the medium that books its permissions at a reader.
        var vnMedium = new Schliessmedium { WHSchliessmediumId = 302, AufbuchintervallId = null, Aufbuchung = true, AId = 4 };
        var gruppe = new Berechtigungsgruppe { Gruppenbezeichnung = "Halle" };
        await program.AddAsync(new Benutzer { BenutzerName = "system", NameKurz = "SY", Benutzergruppe = new Benutzergruppe { Bezeichnung = "Admin" } },
            offlineTk, onlineTk, offlineAktor, onlineAktor, offlineMedium, vnMedium, gruppe);

        // Two actuator-to-group and two medium-to-group assignments are sent in one request, with
        // no single permissions.
        var ergebnis = await program.ApiEnvironment.ResolveService<IBerechtigungenZuordnenWorker>().ZuordnenAsync([], [],
            [.. new[] { offlineAktor, onlineAktor }.Select(a => new AktorZuBerechtigungsgruppeDTO { AktorId = a.Id, BerechtigungsgruppeId = gruppe.Id,
                Berechtigungsart = BerechtigungsArtAktorZuBerechtigungsgruppe.ZuordnungAktorZuGruppenschliessung })],
            [.. new[] { offlineMedium, vnMedium }.Select(m => new GruppenschliessungDTO { SchliessmediumId = m.Id, BerechtigungsgruppeId = gruppe.Id,
                Berechtigungsart = BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp1 })],
            [], program.ApiEnvironment.GetUserPrincipal(), false, true, false, true, false, true);

        Assert.All(ergebnis, e => Assert.Null(e.FehlerVerarbeitung));
        program.Db.ChangeTracker.Clear();
        // Both actuators are stored in the group.
        Assert.Equal(2, await program.Db.AktorZuBerechtigungsgruppen.CountAsync(z => z.BerechtigungsgruppeId == gruppe.Id));
        // Both media are stored in the group.
        Assert.Equal(2, await program.Db.Gruppenschliessungen.CountAsync(z => z.BerechtigungsgruppeId == gruppe.Id));
        // The group expands to one single permission per actuator and medium: 2 × 2 = 4 rows.
        var rechte = await program.Db.Einzelschliessungen.Where(e => e.BerechtigungsgruppeId == gruppe.Id).ToListAsync();
        // At the offline door the kind depends on the medium (offline or VN); at the online door
        // both media get the same kind. The list is sorted by tuple, which matches the expected
        // order as long as the ids follow the order the entities were added.
        Assert.Equal([
                (offlineAktor.Id, offlineMedium.Id, BerechtigungsArtEinzelschliessung.GruppenberechtigungOffLineZp1),
                (offlineAktor.Id, vnMedium.Id, BerechtigungsArtEinzelschliessung.GruppenberechtigungVnZp1),
                (onlineAktor.Id, offlineMedium.Id, BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp1),
                (onlineAktor.Id, vnMedium.Id, BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp1),
            ],
            rechte.Select(e => (e.AktorId, e.SchliessmediumId, e.Berechtigungsart)).Order());
        // Every expanded permission starts open.
        Assert.All(rechte, e => Assert.Equal(BerechtigungsStatus.Offen, e.Status));
    }

    /// <summary>
    /// The medium was blocked after it got its permission: the same permission sent again (without the stored id) only
    /// requests the block on the stored row.
    /// </summary>
    [Fact]
    public async Task TheSamePermissionOfABlockedMediumRequestsTheBlockOnTheStoredRow()
    {
        await using var program = new ProgramServicesOnSqlite();
        var aktor = new Aktor { Aktornummer = 1, Tuerkomponente = new Tuerkomponente { KomponentenId = 1, LanbeNex = 1, OnlineKomponente = true } };
        // The medium is already blocked when the permission is sent again.
        var medium = new Schliessmedium { WHSchliessmediumId = 304, AufbuchintervallId = null, Gesperrt = true };
        var zeitprofil = new ZeitprofilHeader { Zeitprofilnummer = 1 };
        await program.AddAsync(new Benutzer { BenutzerName = "system", NameKurz = "SY", Benutzergruppe = new Benutzergruppe { Bezeichnung = "Admin" } },
            aktor.Tuerkomponente, aktor, medium, zeitprofil);
        // Aenderungsnummer 3 is set so the test can see it survive unchanged.
        var bestehend = new Einzelschliessung { AktorId = aktor.Id, SchliessmediumId = medium.Id, ZeitprofilBerechtId = zeitprofil.Id,
            Berechtigungsart = BerechtigungsArtEinzelschliessung.EinzelschliessungOnLineZpVariabel, Status = BerechtigungsStatus.Abgeschlossen, Aenderungsnummer = 3 };
        await program.AddAsync(bestehend);

        // The DTO has no Id, so the worker must find the stored row by actuator and medium.
        var ergebnis = await program.ApiEnvironment.ResolveService<IBerechtigungenZuordnenWorker>().ZuordnenAsync([], [], [], [],
            [new EinzelschliessungDTO { AktorId = aktor.Id, SchliessmediumId = medium.Id, ZeitprofilBerechtId = zeitprofil.Id,
                Berechtigungsart = BerechtigungsArtEinzelschliessung.EinzelschliessungOnLineZpVariabel }],
            program.ApiEnvironment.GetUserPrincipal(), false, true, false, true, false, true);

        Assert.All(ergebnis, e => Assert.Null(e.FehlerVerarbeitung));
        program.Db.ChangeTracker.Clear();
        // SingleAsync also proves that no second row was created.
        var gespeichert = await program.Db.Einzelschliessungen.SingleAsync();
        // Same id, still closed, change number still 3; only Sperrstatus moves to
        // SollGesperrtWerden.
        Assert.Equal((bestehend.Id, BerechtigungsStatus.Abgeschlossen, (long?)3, BerechtigungsSperrStatus.SollGesperrtWerden),
            (gespeichert.Id, gespeichert.Status, gespeichert.Aenderungsnummer, gespeichert.Sperrstatus));
    }

    /// <summary>
    /// A single permission taken back with its old kind given as Einzelberechtigung.
    /// </summary>
    [Fact]
    public async Task TakingBackASinglePermissionMarkedAsSuchOpensItsRemoval()
    {
        await using var program = new ProgramServicesOnSqlite();
        var aktor = new Aktor { Aktornummer = 1, Tuerkomponente = new Tuerkomponente { KomponentenId = 1, LanbeNex = 1 } };
        var medium = new Schliessmedium { WHSchliessmediumId = 305, AufbuchintervallId = null };
        // A closed offline permission whose real previous kind is EinzelschliessungOffLineZp1.
        var bestehend = new Einzelschliessung { Aktor = aktor, Schliessmedium = medium, Berechtigungsart = BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp1,
            Status = BerechtigungsStatus.Abgeschlossen };
        await program.AddAsync(new Benutzer { BenutzerName = "system", NameKurz = "SY", Benutzergruppe = new Benutzergruppe { Bezeichnung = "Admin" } },
            aktor.Tuerkomponente, aktor, medium, bestehend);

        // The DTO gives Einzelberechtigung as the old kind, not the stored one.
        var ergebnis = await program.ApiEnvironment.ResolveService<IBerechtigungenZuordnenWorker>().ZuordnenAsync([], [], [], [],
            [new EinzelschliessungDTO { Id = bestehend.Id, AktorId = aktor.Id, SchliessmediumId = medium.Id, Berechtigungsart = BerechtigungsArtEinzelschliessung.KeineBerechtigung,
                BerechtigungsartAlt = BerechtigungsArtEinzelschliessung.Einzelberechtigung }],
            program.ApiEnvironment.GetUserPrincipal(), false, true, false, true, false, true);

        // Exactly one result, with no processing error.
        Assert.Null(Assert.Single(ergebnis).FehlerVerarbeitung);
        program.Db.ChangeTracker.Clear();
        var entzogen = await program.Db.Einzelschliessungen.SingleAsync();
        // The row stays, now open, and keeps its stored kind EinzelschliessungOffLineZp1 as the
        // old kind instead of the Einzelberechtigung that was sent.
        Assert.Equal((BerechtigungsArtEinzelschliessung.KeineBerechtigung, BerechtigungsStatus.Offen, BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp1),
            (entzogen.Berechtigungsart, entzogen.Status, entzogen.BerechtigungsartAlt));
    }
}
