using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace blueControl.Tests.DataManager;

/// <summary>
/// Door components added in bulk (the BDE import's TuerkomponentenManager.AddRangeAsync) get their actuators.
/// </summary>
public class TuerkomponentenManagerAddRangeTests
{
    [Fact]
    public async Task EachComponentGetsItsActuatorsNumberedOnFromTheCurrentMaximum()
    {
        await using var program = new ProgramServicesOnSqlite();
        // The principal's user (Id 1) and a component that already has actuator number 40.
        var vorhanden = new Tuerkomponente { KomponentenId = 1, LanbeNex = 1, Depot = true, AnzahlAktoren = 1 };
        await program.AddAsync(new Benutzer { BenutzerName = "admin", NameKurz = "AD", Benutzergruppe = new Benutzergruppe { Bezeichnung = "Admin" } },
            vorhanden, new Aktor { Aktornummer = 40, Tuerkomponente = vorhanden });
        Tuerkomponente[] neue =
        [
            new() { KomponentenId = 11, LanbeNex = 11, Bauform = TuerkomponenteDTO.Bauformen.Zylinder, AnzahlAktoren = 2 },
            new() { KomponentenId = 12, LanbeNex = 12, Bauform = TuerkomponenteDTO.Bauformen.Zylinder, AnzahlAktoren = 1 },
        ];

        // As BdeImportWorker adds a chunk: inside its own transaction handling (withTransaction false).
        await new TuerkomponentenManager(program.ApiEnvironment).AddRangeAsync(neue, program.ApiEnvironment.GetUserPrincipal(), false);

        program.Db.ChangeTracker.Clear();
        var aktoren = await program.Db.Aktoren.Where(a => a.Aktornummer != 40).OrderBy(a => a.Aktornummer).ToListAsync();
        Assert.Equal([(neue[0].Id, 41L), (neue[0].Id, 42L), (neue[1].Id, 43L)], aktoren.Select(a => (a.TuerkomponenteId, a.Aktornummer)));
    }
}
