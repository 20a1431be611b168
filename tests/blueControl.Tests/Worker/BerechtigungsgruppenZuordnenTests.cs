using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.Worker.Berechtigungen;
using Microsoft.EntityFrameworkCore;
using Xunit;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControl.Tests.Worker;

/// <summary>
/// A permission group filled in one request as BerechtigungenController.ZuordnungAsync does it (the group's actuators
/// and key media through BerechtigungenZuordnenWorker.ZuordnenAsync): each medium gets a permission at each actuator
/// of the group, of the kind the door and the medium take.
/// </summary>
public class BerechtigungsgruppenZuordnenTests
{
    [Fact]
    public async Task EachMediumOfTheGroupGetsThePermissionKindOfEachDoorAndMedium()
    {
        await using var program = new ProgramServicesOnSqlite();
        var offlineTk = new Tuerkomponente { KomponentenId = 1, LanbeNex = 1 };
        var onlineTk = new Tuerkomponente { KomponentenId = 2, LanbeNex = 2, OnlineKomponente = true };
        var offlineAktor = new Aktor { Aktornummer = 1, Tuerkomponente = offlineTk };
        var onlineAktor = new Aktor { Aktornummer = 2, Tuerkomponente = onlineTk };
        // A medium programmed at the doors and one that books its permissions up at a reader (virtual network).
        var offlineMedium = new Schliessmedium { WHSchliessmediumId = 301, AufbuchintervallId = null };
        var vnMedium = new Schliessmedium { WHSchliessmediumId = 302, AufbuchintervallId = null, Aufbuchung = true, AId = 4 };
        var gruppe = new Berechtigungsgruppe { Gruppenbezeichnung = "Halle" };
        await program.AddAsync(new Benutzer { BenutzerName = "system", NameKurz = "SY", Benutzergruppe = new Benutzergruppe { Bezeichnung = "Admin" } },
            offlineTk, onlineTk, offlineAktor, onlineAktor, offlineMedium, vnMedium, gruppe);

        var ergebnis = await program.ApiEnvironment.ResolveService<IBerechtigungenZuordnenWorker>().ZuordnenAsync([], [],
            [.. new[] { offlineAktor, onlineAktor }.Select(a => new AktorZuBerechtigungsgruppeDTO { AktorId = a.Id, BerechtigungsgruppeId = gruppe.Id,
                Berechtigungsart = BerechtigungsArtAktorZuBerechtigungsgruppe.ZuordnungAktorZuGruppenschliessung })],
            [.. new[] { offlineMedium, vnMedium }.Select(m => new GruppenschliessungDTO { SchliessmediumId = m.Id, BerechtigungsgruppeId = gruppe.Id,
                Berechtigungsart = BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp1 })],
            [], program.ApiEnvironment.GetUserPrincipal(), false, true, false, true, false, true);

        Assert.All(ergebnis, e => Assert.Null(e.FehlerVerarbeitung));
        program.Db.ChangeTracker.Clear();
        Assert.Equal(2, await program.Db.AktorZuBerechtigungsgruppen.CountAsync(z => z.BerechtigungsgruppeId == gruppe.Id));
        Assert.Equal(2, await program.Db.Gruppenschliessungen.CountAsync(z => z.BerechtigungsgruppeId == gruppe.Id));
        var rechte = await program.Db.Einzelschliessungen.Where(e => e.BerechtigungsgruppeId == gruppe.Id).ToListAsync();
        Assert.Equal([
                (offlineAktor.Id, offlineMedium.Id, BerechtigungsArtEinzelschliessung.GruppenberechtigungOffLineZp1),
                (offlineAktor.Id, vnMedium.Id, BerechtigungsArtEinzelschliessung.GruppenberechtigungVnZp1),
                (onlineAktor.Id, offlineMedium.Id, BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp1),
                (onlineAktor.Id, vnMedium.Id, BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp1),
            ],
            rechte.Select(e => (e.AktorId, e.SchliessmediumId, e.Berechtigungsart)).Order());
        Assert.All(rechte, e => Assert.Equal(BerechtigungsStatus.Offen, e.Status));
    }
}
