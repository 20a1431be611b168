using blueControlAPI.Datamodell.DatabaseContext.DataSeed.Data;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace blueControl.Tests.DataManager;

/// <summary>
/// A time profile created and edited as POST and PUT api/zeitprofilheader do (ZeitprofilHeaderManager.AddAsync(dto) and
/// UpdateZpAsync), the edit starting from the profile GET returns.
/// </summary>
public class ZeitprofileTests
{
    [Fact]
    public async Task ProfileTakesTheLowestFreeGlobalNumberAndItsDayListsFollowTheEdit()
    {
        await using var program = new ProgramServicesOnSqlite();
        // The program's default global profiles 1 and 3 (2 was deleted): a new global profile gets number 2.
        var vorgaben = DataZeitprofil.GetDataZeitprofilHeader(null).Where(z => z.Zeitprofilnummer is 1 or 3);
        await program.AddAsync([new Benutzer { BenutzerName = "admin", NameKurz = "AD", Benutzergruppe = new Benutzergruppe { Bezeichnung = "Admin" } }, .. vorgaben]);
        var manager = program.ApiEnvironment.ResolveService<IZeitprofilHeaderManager>();

        var neu = new ZeitprofilHeaderDTO
        {
            Bezeichnung = "Werktage", Beschreibung = "Mo-Fr", Zeitprofiltyp = ZeitprofilHeaderDTO.Zeitprofiltypen.Global,
            ZPTageslisten =
            [
                new() { TageslistenNummer = 1, Montag = true, Freitag = true, StartZeitintervall0 = 420, EndeZeitintervall0 = 1080 },
                new() { TageslistenNummer = 2, Samstag = true, StartZeitintervall0 = 480, EndeZeitintervall0 = 720 },
            ],
        };
        await manager.AddAsync(neu, program.ApiEnvironment.GetUserPrincipal());

        program.Db.ChangeTracker.Clear();
        var header = await program.Db.ZeitprofilHeader.SingleAsync(z => z.Id == neu.Id);
        Assert.Equal((2, "Werktage", false), (header.Zeitprofilnummer, header.Bezeichnung, header.Zeitprofilfavorit));
        Assert.Equal(2, neu.Zeitprofilnummer);
        Assert.Equal([(1, true, false, 420, 1080), (2, false, true, 480, 720)], await Tageslisten(program, neu.Id));

        // Edit: new name, day list 1 ends earlier, day list 2 removed, day list 3 (Sunday) added.
        var bearbeitet = (await manager.GetByIdDtoAsync(neu.Id))!;
        program.Db.ChangeTracker.Clear();
        bearbeitet.Bezeichnung = "Werktage kurz";
        bearbeitet.ZPTageslisten![0].EndeZeitintervall0 = 1020;
        long liste1Id = bearbeitet.ZPTageslisten[0].Id;
        bearbeitet.ZPTageslisten = [bearbeitet.ZPTageslisten[0], new() { ZeitprofilHeaderId = neu.Id, TageslistenNummer = 3, Sonntag = true, StartZeitintervall0 = 600, EndeZeitintervall0 = 660 }];
        await manager.UpdateZpAsync(neu.Id, bearbeitet, false, program.ApiEnvironment.GetUserPrincipal());

        program.Db.ChangeTracker.Clear();
        header = await program.Db.ZeitprofilHeader.SingleAsync(z => z.Id == neu.Id);
        Assert.Equal((2, "Werktage kurz"), (header.Zeitprofilnummer, header.Bezeichnung));
        Assert.Equal([(1, true, false, 420, 1020), (3, false, false, 600, 660)], await Tageslisten(program, neu.Id));
        Assert.Equal(liste1Id, (await program.Db.Set<ZeitprofilTagesliste>().SingleAsync(t => t.TageslistenNummer == 1)).Id);
    }

    private static async Task<List<(int, bool, bool, int?, int?)>> Tageslisten(ProgramServicesOnSqlite program, long headerId) =>
        (await program.Db.Set<ZeitprofilTagesliste>().Where(t => t.ZeitprofilHeaderId == headerId).OrderBy(t => t.TageslistenNummer).ToListAsync())
        .Select(t => (t.TageslistenNummer, t.Montag == true, t.Samstag == true, t.StartZeitintervall0, t.EndeZeitintervall0)).ToList();
}
