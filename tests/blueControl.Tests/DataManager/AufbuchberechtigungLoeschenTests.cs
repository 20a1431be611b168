/*
 * Deletes a top-up permission through its manager, as the delete endpoint does. The permission is
 * set up with a specific time profile and an online top-up reader as its location. The reader also
 * holds that time profile under offset 125. After the delete, the permission and the reader's time
 * profile link must be gone. One DownZeitprofil transaction must be queued for the reader's actor.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using Microsoft.EntityFrameworkCore;
using Xunit;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControl.Tests.DataManager;

/// <summary>
/// A top-up permission deleted as DELETE api/aufbuchberechtigungen/{id} does (the manager's DeleteAsync with the
/// permission read by GetByIdExternalAsync): its location's top-up reader loses the permission's specific time
/// profile and gets a time profile transaction.
/// </summary>
public class AufbuchberechtigungLoeschenTests
{
    [Fact]
    public async Task ReaderOfTheDeletedPermissionLosesItsTimeProfileAndGetsATransaction()
    {
        await using var program = new ProgramServicesOnSqlite();
        // A specific time profile is the kind tied to this permission, which is why it is taken
        // off the reader.
        var zeitprofil = new ZeitprofilHeader { Zeitprofilnummer = 65, Bezeichnung = "Projekt", Zeitprofiltyp = ZeitprofilHeaderDTO.Zeitprofiltypen.Spezifisch };
        // An online top-up reader; the transaction is later checked against its actor.
        var leser = new Tuerkomponente { LanbeNex = 11, OnlineKomponente = true, Bauform = TuerkomponenteDTO.Bauformen.Aufbuchleser };
        var aktor = new Aktor { Tuerkomponente = leser, Aktornummer = 1 };
        var berechtigung = new Aufbuchberechtigung { Nummer = 2, Bezeichnung = "Projekt" };
        await program.AddAsync(new Benutzer { BenutzerName = "admin", NameKurz = "AD", Benutzergruppe = new Benutzergruppe { Bezeichnung = "Admin" } },
            zeitprofil, leser, aktor, berechtigung,
            new AufbuchberechtigungZeit { Aufbuchberechtigung = berechtigung, Zeitprofil = zeitprofil, GueltigVon = new DateTime(2026, 1, 1, 0, 0, 0, DateTimeKind.Utc) },
            new AufbuchberechtigungOrt { Aufbuchberechtigung = berechtigung, Tuerkomponente = leser });
        // Saved separately because it needs the ids the first AddAsync assigns to the reader and
        // the time profile.
        await program.AddAsync(new TuerkomponentenZeitprofil { TuerkomponenteId = leser.Id, ZeitprofilId = zeitprofil.Id, Offset = 125 });
        var manager = program.ApiEnvironment.ResolveService<IAufbuchberechtigungenManager>();

        // The permission is read back through GetByIdExternalAsync first, so DeleteAsync receives
        // the same object the endpoint would pass.
        await manager.DeleteAsync((await manager.GetByIdExternalAsync(berechtigung.Id))!, program.ApiEnvironment.GetUserPrincipal());

        // Clearing the tracker makes the assertions read rows from the database instead of
        // entities still held in memory.
        program.Db.ChangeTracker.Clear();
        Assert.False(await program.Db.Aufbuchberechtigung.AnyAsync());
        Assert.False(await program.Db.TuerkomponentenZeitprofile.AnyAsync());
        var transaktion = Assert.Single(await program.Db.Transaktionen.ToListAsync());
        // The transaction belongs to the reader's single actor and is of the type that downloads
        // time profiles.
        Assert.Equal((aktor.Id, TransaktionsTyp.DownZeitprofil), (transaktion.AktorId, transaktion.Transaktionstyp));
    }
}
