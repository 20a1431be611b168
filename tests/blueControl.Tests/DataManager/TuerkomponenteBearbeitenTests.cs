using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using Microsoft.EntityFrameworkCore;
using Xunit;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControl.Tests.DataManager;

/// <summary>
/// A door component without central unit edited as PUT api/tuerkomponenten/offline/{id} does: the update that
/// TuerkomponentenManager.UpdateAndDetectChangesAsync begins with, which runs TuerkomponentenManager.AfterUpdateAsync (its
/// read-back afterwards needs SQL APPLY, which SQLite lacks).
/// </summary>
public class TuerkomponenteBearbeitenTests
{
    [Fact]
    public async Task EditOfAComponentWithoutCentralUnitIsStoredAndQueuesItsTransaction()
    {
        await using var program = new ProgramServicesOnSqlite();
        var standort = new Standort { Region = new Region { Land = new Land { Iso2 = "DE" } } };
        var tuer = new Tuer { Tuername = "Eingang", Tuernummer = 101, Standort = standort };
        var tk = new Tuerkomponente { KomponentenId = 5001, LanbeNex = 70001, Bauform = TuerkomponenteDTO.Bauformen.Zylinder, Tuer = tuer, Bemerkungen = "alt", Aktiv = true, Freigabezeit = 3 };
        var aktor = new Aktor { Aktornummer = 1, Tuerkomponente = tk };
        await program.AddAsync(new Benutzer { BenutzerName = "admin", NameKurz = "AD", Benutzergruppe = new Benutzergruppe { Bezeichnung = "Admin" } },
            standort.Region.Land, standort.Region, standort, tuer, tk, aktor);
        var manager = program.ApiEnvironment.ResolveService<ITuerkomponentenManager>();

        await manager.UpdateAsync(tk.Id, new TuerkomponenteDTO
        {
            Id = tk.Id, KomponentenId = 5001, LanbeNex = 70001, Bauform = TuerkomponenteDTO.Bauformen.Zylinder, TuerId = tuer.Id,
            Bemerkungen = "neu", Aktiv = true, Freigabezeit = 5, ProduktTyp = "", Sonderausfuehrung = "",
        }, false, program.ApiEnvironment.GetUserPrincipal());

        program.Db.ChangeTracker.Clear();
        var gespeichert = await program.Db.Tuerkomponenten.SingleAsync();
        Assert.Equal(("neu", 5), (gespeichert.Bemerkungen, gespeichert.Freigabezeit));
        // The changed release time goes to the component through its actuator, with new and old value.
        Assert.Contains((TransaktionsTyp.DownKomponente, (int)DownKomponenteTransaktionsArt.Freigabezeit, aktor.Id, (long?)null, "5;3"),
            (await program.Db.Transaktionen.ToListAsync()).Select(t => (t.Transaktionstyp, t.TransaktionsArt, t.AktorId!.Value, t.ZkzId, t.Daten)));
    }
}
