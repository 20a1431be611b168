using blueControlAPI.Datamodell.DatabaseContext.DataSeed.Data;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using Microsoft.EntityFrameworkCore;
using Xunit;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControl.Tests.DataManager;

/// <summary>
/// One door component created as POST api/tuerkomponenten/online does (OnlineTuerkomponentenManager
/// .AddOnlineTuerkomponenteAsync, whose add runs TuerkomponentenManager.AfterAddingAsync). The offline POST adds the
/// same way but then programs the component through the communication server, which these machines lack.
/// </summary>
public class TuerkomponenteAnlegenTests
{
    [Fact]
    public async Task NewComponentGetsItsActuatorsHistoryAndForABookingReaderItsReadTransaction()
    {
        await using var program = new ProgramServicesOnSqlite();
        var land = new Land { Iso2 = "DE" };
        var region = new Region { Land = land };
        var standort = new Standort { Region = region };
        var tuer = new Tuer { Tuername = "Eingang", Standort = standort };
        await program.AddAsync(new Benutzer { BenutzerName = "admin", NameKurz = "AD", Benutzergruppe = new Benutzergruppe { Bezeichnung = "Admin" } },
            land, region, standort, tuer, DataKommunikationsgruppe.GetDataKommunikationsgruppe(DateTime.UtcNow)[0]);
        var manager = program.ApiEnvironment.ResolveService<IOnlineTuerkomponentenManager>();

        // A booking reader in the depot, first-start values not read: numbers and two actuators come from the defaults.
        var leser = await manager.AddOnlineTuerkomponenteAsync(new TuerkomponenteDTO
        {
            Bauform = TuerkomponenteDTO.Bauformen.Aufbuchleser, LanbeNex = 1, OnlineKomponente = true, Depot = true, AnzahlAktoren = 2,
            MitBatteriemanagement = true, InitialsynchronisierungStatus = TuerkomponenteDTO.InitialsynchronisierungsStatus.None,
        });
        // An online reader at a door (no control unit, so no transaction), first-start values read: its numbered, named actuator is kept.
        var onlineleser = await manager.AddOnlineTuerkomponenteAsync(new TuerkomponenteDTO
        {
            Bauform = TuerkomponenteDTO.Bauformen.Onlineleser, LanbeNex = 2, OnlineKomponente = true, TuerId = tuer.Id, AnzahlAktoren = 1, KomponentenId = 2000005,
            Anzahlschliessungen = 7, InitialsynchronisierungStatus = TuerkomponenteDTO.InitialsynchronisierungsStatus.Done,
            AktorenList = [new AktorDTO { Aktornummer = 2000010, Bezeichnung = "Tor" }],
        });

        program.Db.ChangeTracker.Clear();
        var aktoren = await program.Db.Aktoren.OrderBy(a => a.Aktornummer).ToListAsync();
        Assert.Equal([(leser.Id, 2000000L, ""), (leser.Id, 2000001L, ""), (onlineleser.Id, 2000010L, "Tor")],
            aktoren.Select(a => (a.TuerkomponenteId, a.Aktornummer, a.Bezeichnung)));
        Assert.Equal([(leser.Id, true, null), (onlineleser.Id, false, tuer.Id)],
            (await program.Db.TuerkomponentewechselHistorie.OrderBy(h => h.Id).ToListAsync()).Select(h => (h.TuerkomponenteId, h.Depot, h.TuerId)));
        Assert.Equal([(leser.Id, TuerkomponentenSchliessungenHistorieDTO.EventTypen.AddTuerkomponente, 0u), (onlineleser.Id, TuerkomponentenSchliessungenHistorieDTO.EventTypen.AddTuerkomponente, 7u)],
            (await program.Db.TuerkomponentenSchliessungenHistorie.OrderBy(h => h.Id).ToListAsync()).Select(h => (h.TuerkomponenteId, h.EventTyp, h.Anzahlschliessungen)));
        Assert.Equal([(leser.Id, 100)], (await program.Db.TuerkomponentenBatterieHistorie.ToListAsync()).Select(h => (h.TuerkomponenteId, h.Restkapazitaet)));
        // Only the booking reader gets a transaction: reading its component info.
        var transaktion = Assert.Single(await program.Db.Transaktionen.ToListAsync());
        Assert.Equal((aktoren[0].Id, TransaktionsTyp.ReadKomponenteVn), (transaktion.AktorId, transaktion.Transaktionstyp));
    }
}
