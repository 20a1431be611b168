/*
 * Checks that assigning a medium held in the depot to a person writes exactly one holder-history
 * entry for that medium. The user, person and medium are saved first. The medium is then read back
 * through the manager, assigned with the environment's principal, and its history is listed
 * through the history manager from the same services.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using Xunit;

namespace blueControl.Tests.DataManager;

/// <summary>
/// A medium's holder history as GET api/schliessmedienwechselhistorie reads it (the manager's GetItems), after
/// PUT api/schliessmedien/schliessmediumPersonZuordnen handed the medium from the depot to a person.
/// </summary>
public class SchliessmedienwechselHistorieTests
{
    [Fact]
    public async Task HistoryOfAMediumShowsItsNewHolderAfterTheAssignment()
    {
        await using var program = new ProgramServicesOnSqlite();
        var person = new Person { Vorname = "Karl", Nachname = "Huber", Personenart = PersonDTO.Personenarten.Normal };
        var medium = new Schliessmedium { LanbeNex = 880012, WHSchliessmediumId = 4012, NXPId = "04AA000012", Depot = true, AufbuchintervallId = null };
        await program.AddAsync(new Benutzer { BenutzerName = "system", NameKurz = "SY", Benutzergruppe = new Benutzergruppe { Bezeichnung = "Admin" } }, person, medium);
        var manager = program.ApiEnvironment.ResolveService<ISchliessmedienManager>();

        // The medium starts with Depot true; the assignment hands it to the person's Id.
        await manager.SchliessmediumPersonZuordnungAsync(await manager.GetByIdAsync(medium.Id), person.Id, program.ApiEnvironment.GetUserPrincipal());

        // Lists page 0 with size 10, sorted ascending, for this medium only. The single entry
        // names the new holder, has Depot false and an open end (ZuordnungBis null).
        var historie = program.ApiEnvironment.ResolveService<ISchliessmedienwechselHistorieManager>().GetItems(0, 10, "erstellt", SortType.ASC, medium.Id);
        var eintrag = Assert.Single(historie.Data);
        Assert.Equal((medium.Id, person.Id, "Karl", "Huber", false, null), (eintrag.SchliessmediumId, eintrag.PersonId, eintrag.Vorname, eintrag.Nachname, eintrag.Depot, eintrag.ZuordnungBis));
    }
}
