using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Worker;
using static blueControlAPI.Helper.GlobalEnums;
using Xunit;

namespace blueControl.Tests.Worker;

/// <summary>
/// The release of a component's open transactions after its parameters changed (TuerkomponentenManager's update and
/// sync: new TransaktionenWorker(..).ErzeugeKomponentenTransaktionenAsync without an outer transaction), through
/// TransaktionenManager.GetOpenTransactionsForTuerkomponenteAsync and TransaktionenWorker.TransaktionFreigeben.
/// </summary>
public class TransaktionenFreigebenTests
{
    [Fact]
    public async Task OpenTransactionsOfTheComponentAreReleasedByTheirType()
    {
        await using var program = new ProgramServicesOnSqlite();
        var land = new Land();
        var region = new Region { Land = land };
        var standort = new Standort { Region = region };
        var zkz = new Zkz { Standort = standort };
        var tk = new Tuerkomponente { Zkz = zkz, ZkzModulAdresse = 3 };
        var aktor = new Aktor { Tuerkomponente = tk, Aktornummer = 1 };
        var fremderAktor = new Aktor { Tuerkomponente = new Tuerkomponente(), Aktornummer = 1 };
        var zeitprofil = T(aktor, TransaktionsTyp.DownZeitprofil, TransaktionsStatus.Offen);
        var fehler = T(aktor, TransaktionsTyp.DownTapParameter, TransaktionsStatus.PgFehler);
        var komponente = T(aktor, TransaktionsTyp.DownKomponente, TransaktionsStatus.Offen);
        var berechtigung = T(aktor, TransaktionsTyp.DownBerechtigung, TransaktionsStatus.Offen);
        var abgeschlossen = T(aktor, TransaktionsTyp.DownZeitprofil, TransaktionsStatus.Abgeschlossen);
        var ohneStatus = T(aktor, TransaktionsTyp.DownZeitprofil, TransaktionsStatus.Default);
        var fremd = T(fremderAktor, TransaktionsTyp.DownZeitprofil, TransaktionsStatus.Offen);
        await program.AddAsync(land, region, standort, zkz, tk, aktor, fremderAktor, zeitprofil, fehler, komponente, berechtigung, abgeschlossen, ohneStatus, fremd);

        // Nothing changed on the component: no new transaction, only the release of the open ones.
        Assert.True(await new TransaktionenWorker(program.ApiEnvironment).ErzeugeKomponentenTransaktionenAsync(tk, tk));

        // The states the worker set on the rows it tracks (the caller's next save stores them).
        TransaktionsStatus Status(Transaktion t) => program.Db.Transaktionen.Find(t.Id)!.Transaktionsstatus;
        Assert.Equal(TransaktionsStatus.OnlineFreigegeben, Status(zeitprofil));
        Assert.Equal(TransaktionsStatus.OnlineFreigegeben, Status(fehler));
        // Component data and permissions are not released here; finished, unset and other components' rows are
        // not open transactions of this component.
        Assert.Equal(TransaktionsStatus.Offen, Status(komponente));
        Assert.Equal(TransaktionsStatus.Offen, Status(berechtigung));
        Assert.Equal(TransaktionsStatus.Abgeschlossen, Status(abgeschlossen));
        Assert.Equal(TransaktionsStatus.Default, Status(ohneStatus));
        Assert.Equal(TransaktionsStatus.Offen, Status(fremd));
        Assert.Equal(7, program.Db.Transaktionen.Count());
    }

    private static Transaktion T(Aktor aktor, TransaktionsTyp typ, TransaktionsStatus status) =>
        new() { Aktor = aktor, Transaktionstyp = typ, Transaktionsstatus = status, Daten = "x" };
}
