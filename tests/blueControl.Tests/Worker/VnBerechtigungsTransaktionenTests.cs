/*
 * Seeds an active control unit with one online door component at module address 1, an actor and
 * two media marked for booking. It then asks the transactions worker for the virtual-network
 * permission jobs of both media, aimed at that component. The test expects exactly one job per
 * medium, each carrying the control unit's id.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Worker;
using static blueControlAPI.Helper.GlobalEnums;
using Xunit;

namespace blueControl.Tests.Worker;

/// <summary>
/// The read-access jobs of virtual-network media at an online door component of a control unit
/// (TransaktionenWorker.ErzeugeVnBerechtigungsTransaktionenAsync with a target component, as the component's update does).
/// </summary>
public class VnBerechtigungsTransaktionenTests
{
    [Fact]
    public async Task EveryMediumGetsItsOwnJobAtTheControlUnit()
    {
        await using var program = new ProgramServicesOnSqlite();
        var standort = new Standort { Region = new Region { Land = new Land() } };
        var zkz = new Zkz { Aktiv = true, Standort = standort };
        // This component is passed below as the target, and its control unit's id is the ZkzId
        // each job must carry.
        var tk = new Tuerkomponente { OnlineKomponente = true, Zkz = zkz, ZkzModulAdresse = 1 };
        var aktor = new Aktor { Tuerkomponente = tk, Aktornummer = 1 };
        var erstes = new Schliessmedium { WHSchliessmediumId = 501, LanbeNex = 501, AufbuchintervallId = null, Aufbuchung = true };
        var zweites = new Schliessmedium { WHSchliessmediumId = 502, LanbeNex = 502, AufbuchintervallId = null, Aufbuchung = true };
        await program.AddAsync(new Benutzer { BenutzerName = "system", NameKurz = "SY", Benutzergruppe = new Benutzergruppe { Bezeichnung = "Admin" } },
            standort.Region.Land, standort.Region, standort, zkz, tk, aktor, erstes, zweites);

        var transaktionen = await new TransaktionenWorker(program.ApiEnvironment)
            .ErzeugeVnBerechtigungsTransaktionenAsync(new HashSet<long> { erstes.Id, zweites.Id }, tk, false);

        // Ordering by medium id makes the check independent of the order the worker returns jobs
        // in, and the sequence comparison also fails on any extra or missing job.
        Assert.Equal(new (long?, long?)[] { (zkz.Id, erstes.Id), (zkz.Id, zweites.Id) },
            transaktionen.Select(t => (t.ZkzId, t.SchliessmediumId)).OrderBy(p => p.SchliessmediumId));
    }
}
