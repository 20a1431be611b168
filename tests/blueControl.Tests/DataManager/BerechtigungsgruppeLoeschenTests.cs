/*
 * Deletes a permission group through its manager, as the delete endpoint does. The group holds a
 * building block link and an offline single locking of one medium on one actor. After the delete,
 * the group, its link rows and its single locking are gone. The building block itself stays.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.DataManager;
using Microsoft.EntityFrameworkCore;
using Xunit;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControl.Tests.DataManager;

/// <summary>
/// A permission group deleted as DELETE api/berechtigungsgruppen/{id} does (BerechtigungsgruppenManager.DeleteAsync with
/// the group read by GetByIdExternalAsync), the group holding a building block and a single locking.
/// </summary>
public class BerechtigungsgruppeLoeschenTests
{
    [Fact]
    public async Task AssignedGroupIsDeletedWithItsBuildingBlockLinksAndSingleLockings()
    {
        await using var program = new ProgramServicesOnSqlite();
        var tk = new Tuerkomponente { KomponentenId = 1, LanbeNex = 1 };
        var aktor = new Aktor { Aktornummer = 1, Tuerkomponente = tk };
        // A null AufbuchintervallId leaves the medium without a top-up interval.
        var medium = new Schliessmedium { WHSchliessmediumId = 301, AufbuchintervallId = null };
        var gruppe = new Berechtigungsgruppe { Gruppenbezeichnung = "Reinigung" };
        var baustein = new Berechtigungsgruppenbaustein { Gruppenbausteinbezeichnung = "Keller" };
        await program.AddAsync(new Benutzer { BenutzerName = "admin", NameKurz = "AD", Benutzergruppe = new Benutzergruppe { Bezeichnung = "Admin" } },
            tk, aktor, medium, gruppe, baustein);
        // Saved in a second AddAsync because these rows refer to ids assigned when the group,
        // building block, actor and medium were first saved.
        await program.AddAsync(new BerechtigungsgruppenbausteinZuBerechtigungsgruppe { BerechtigungsgruppeId = gruppe.Id, BerechtigungsgruppenbausteinId = baustein.Id },
            new Einzelschliessung { AktorId = aktor.Id, SchliessmediumId = medium.Id, BerechtigungsgruppeId = gruppe.Id,
                Berechtigungsart = BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp1, Status = BerechtigungsStatus.Abgeschlossen });
        var manager = program.ApiEnvironment.ResolveService<IBerechtigungsgruppenManager>();

        await manager.DeleteAsync((await manager.GetByIdExternalAsync(gruppe.Id))!, program.ApiEnvironment.GetUserPrincipal());

        // Clearing the tracker makes the assertions read rows from the database instead of
        // entities still held in memory.
        program.Db.ChangeTracker.Clear();
        Assert.False(await program.Db.Berechtigungsgruppen.AnyAsync());
        Assert.False(await program.Db.BerechtigungsgruppenbausteinZuBerechtigungsgruppen.AnyAsync());
        Assert.False(await program.Db.Einzelschliessungen.AnyAsync());
        // The building block is shared data; only its link to the deleted group goes.
        Assert.True(await program.Db.Set<Berechtigungsgruppenbaustein>().AnyAsync());
    }
}
