using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.Worker;
using static blueControlAPI.Helper.GlobalEnums;
using Xunit;

namespace blueControl.Tests.Worker;

/// <summary>
/// The change counts of the menu bar (AenderungenController GET anzahl: IAenderungenWorker.GetAnzahlAenderungenAsync)
/// over two door components with transactions and single permissions in several states: open = Offen/PgFehler
/// transactions without permission transactions plus open/failed permissions once per actor and medium; in progress =
/// released, not finished, the ones already on a programming device only when transmitted changes are included.
/// </summary>
public class AenderungenAnzahlTests
{
    [Fact]
    public async Task CountsOpenAndInProgressChangesByTheirStates()
    {
        await using var program = new ProgramServicesOnSqlite();
        var a1 = new Aktor { Tuerkomponente = new Tuerkomponente(), Aktornummer = 1 };
        var a2 = new Aktor { Tuerkomponente = new Tuerkomponente(), Aktornummer = 1 };
        var m1 = new Schliessmedium { WHSchliessmediumId = 201, AufbuchintervallId = null };
        var m2 = new Schliessmedium { WHSchliessmediumId = 202, AufbuchintervallId = null };
        var offen = new Einzelschliessung { Aktor = a1, Schliessmedium = m1, Status = BerechtigungsStatus.Offen };
        await program.AddAsync(a1, a2, m1, m2, offen,
            // the same actor and medium once more: one change
            new Einzelschliessung { Aktor = a1, Schliessmedium = m1, Status = BerechtigungsStatus.Fehler },
            new Einzelschliessung { Aktor = a2, Schliessmedium = m1, Status = BerechtigungsStatus.Transport },
            new Einzelschliessung { Aktor = a2, Schliessmedium = m2, Status = BerechtigungsStatus.Offen, Sperrstatus = BerechtigungsSperrStatus.Gesperrt },
            new Einzelschliessung { Aktor = a1, Schliessmedium = m2, Status = BerechtigungsStatus.Abgeschlossen },
            T(a1, TransaktionsTyp.DownKomponente, TransaktionsStatus.Offen),
            T(a2, TransaktionsTyp.DownZeitprofil, TransaktionsStatus.PgFehler),
            // listed with its permission, not as a transaction of its own
            new Transaktion { Aktor = a1, Berechtigung = offen, Transaktionstyp = TransaktionsTyp.DownBerechtigung, Transaktionsstatus = TransaktionsStatus.Offen },
            T(a1, TransaktionsTyp.DownKomponente, TransaktionsStatus.FreigegebenPg),
            T(a2, TransaktionsTyp.DownKomponente, TransaktionsStatus.OnlineFreigegeben),
            T(a2, TransaktionsTyp.DownZeitprofil, TransaktionsStatus.ImPg),
            T(a1, TransaktionsTyp.DownKomponente, TransaktionsStatus.Abgeschlossen),
            T(a2, TransaktionsTyp.DownKomponente, TransaktionsStatus.Abgeschlossenfehlerhaft));

        var worker = program.ApiEnvironment.ResolveService<IAenderungenWorker>();
        var ohneUebertragene = await worker.GetAnzahlAenderungenAsync(false);
        var mitUebertragenen = await worker.GetAnzahlAenderungenAsync(true);

        // Offen + PgFehler transactions, and the open/failed permission pair a1/m1.
        Assert.Equal(3, ohneUebertragene.AnzahlAenderungenOffen);
        // FreigegebenPg + OnlineFreigegeben, and the pair a1/m1 (the first commit's in-progress permission states hold
        // Offen and Fehler too).
        Assert.Equal(3, ohneUebertragene.AnzahlAenderungenInBearbeitung);
        // ImPg and the pair a2/m1 in transport come with the transmitted changes.
        Assert.Equal(3, mitUebertragenen.AnzahlAenderungenOffen);
        Assert.Equal(5, mitUebertragenen.AnzahlAenderungenInBearbeitung);
    }

    private static Transaktion T(Aktor aktor, TransaktionsTyp typ, TransaktionsStatus status) =>
        new() { Aktor = aktor, Transaktionstyp = typ, Transaktionsstatus = status, Daten = "x" };
}
