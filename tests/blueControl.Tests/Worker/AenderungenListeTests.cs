/*
 * Seeds one door component (tk) and a second one, two media, a programming device, single
 * permissions and transactions, then asks the change worker twice for tk's list: once without a
 * device filter and once filtered to pg. Rows with a TransId are listed transactions and rows
 * without one are permissions identified by RefId. Of the transactions, only a1's open
 * DownZeitprofil is expected: the finished one, the second component's rows and both
 * DownBerechtigung transactions do not show up as transactions of their own.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.Worker;
using static blueControlAPI.Helper.GlobalEnums;
using Xunit;

namespace blueControl.Tests.Worker;

/// <summary>
/// The change list of one door component (AenderungenController GET: IAenderungenWorker.GetItemsAsync with the
/// controller's 1000 changes of offline media, query tk = component, optionally bxpId = programming device): its
/// unfinished single permissions and its open transactions without permission transactions; with a device only the
/// permissions on that device.
/// </summary>
public class AenderungenListeTests
{
    [Fact]
    public async Task ListsTheComponentsPendingChangesAndWithADeviceOnlyThoseOnIt()
    {
        await using var program = new ProgramServicesOnSqlite();
        var tk = new Tuerkomponente { KomponentenId = 11, LanbeNex = 1011 };
        var a1 = new Aktor { Tuerkomponente = tk, Aktornummer = 1 };
        // The second component has its own KomponentenId and LanbeNex, so its actor's permission
        // and transaction must not leak into tk's list.
        var a2 = new Aktor { Tuerkomponente = new Tuerkomponente { KomponentenId = 12, LanbeNex = 1012 }, Aktornummer = 1 };
        var m1 = new Schliessmedium { WHSchliessmediumId = 201, AufbuchintervallId = null };
        var m2 = new Schliessmedium { WHSchliessmediumId = 202, AufbuchintervallId = null };
        // LanbeNex is the number the ImPg transaction stores as TransportiertId and the list
        // returns as LanbeNexProgrammiergeraet, while the query filter later uses pg.Id.
        var pg = new Programmiergeraet { LanbeNex = 7001 };
        var offen = new Einzelschliessung { Aktor = a1, Schliessmedium = m1, Status = BerechtigungsStatus.Offen, Berechtigungsart = BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp1 };
        var imPg = new Einzelschliessung { Aktor = a1, Schliessmedium = m2, Status = BerechtigungsStatus.Transport, Berechtigungsart = BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp1 };
        var zeitprofil = T(a1, TransaktionsTyp.DownZeitprofil, TransaktionsStatus.Offen);
        // Ids are assigned when this call saves, so the Id values read in the assertions are only
        // valid after it.
        await program.AddAsync(a1, a2, m1, m2, pg, offen, imPg,
            new Einzelschliessung { Aktor = a2, Schliessmedium = m1, Status = BerechtigungsStatus.Offen },
            zeitprofil,
            T(a1, TransaktionsTyp.DownKomponente, TransaktionsStatus.Abgeschlossen),
            T(a2, TransaktionsTyp.DownZeitprofil, TransaktionsStatus.Offen),
            new Transaktion { Aktor = a1, Berechtigung = offen, Transaktionstyp = TransaktionsTyp.DownBerechtigung, Transaktionsstatus = TransaktionsStatus.Offen },
            new Transaktion { Aktor = a1, Berechtigung = imPg, Transaktionstyp = TransaktionsTyp.DownBerechtigung, Transaktionsstatus = TransaktionsStatus.ImPg,
                Transport = TransaktionsTransport.Programmiergeraet, TransportiertId = pg.LanbeNex });
        var worker = program.ApiEnvironment.ResolveService<IAenderungenWorker>();

        // The manager parameters carry the controller's values; the query narrows the list to tk
        // alone.
        var liste = (await worker.GetItemsAsync(new AenderungDTO.ListManagerParameters { MaxAenderungen = 1000, NurOfflineSchliessmedien = true },
            new AenderungDTO.ListQueryParameters { Tuerkomponenten = [tk.Id] })).Data;

        // Exactly one transaction row is expected, so the finished DownKomponente transaction and
        // the second component's open transaction are both excluded.
        Assert.Equal([zeitprofil.Id], liste.Where(a => a.TransId != null).Select(a => a.TransId!.Value));
        // Ordering by RefId keeps the comparison independent of the worker's row order; the
        // expected order takes offen to have the lower id, since it was added before imPg.
        var berechtigungen = liste.Where(a => a.TransId == null).OrderBy(a => a.RefId).ToList();
        Assert.Equal([offen.Id, imPg.Id], berechtigungen.Select(a => a.RefId!.Value));
        // Both permissions are offline single permissions of the same kind and come back as
        // EinzelschliessungPlus.
        Assert.All(berechtigungen, a => Assert.Equal(AenderungsTyp.EinzelschliessungPlus, a.Typ));
        // Only imPg, whose permission transaction is ImPg on pg, carries a device number; the open
        // permission has none.
        Assert.Equal([null, pg.LanbeNex], berechtigungen.Select(a => a.LanbeNexProgrammiergeraet));

        // Same call with the device filter added; the filter takes the entity id pg.Id, not its
        // LanbeNex.
        var aufPg = (await worker.GetItemsAsync(new AenderungDTO.ListManagerParameters { MaxAenderungen = 1000, NurOfflineSchliessmedien = true },
            new AenderungDTO.ListQueryParameters { Tuerkomponenten = [tk.Id], Programmiergeraete = [pg.Id] })).Data;

        // The selection covers every row, so with the device filter the open permission and the
        // zeitprofil transaction both drop out.
        Assert.Equal([imPg.Id], aufPg.Select(a => a.RefId!.Value));
    }

    /// <summary>
    /// Builds an unsaved transaction. Daten is chosen by type: one value for DownZeitprofil and
    /// another for every other type.
    /// </summary>
    private static Transaktion T(Aktor aktor, TransaktionsTyp typ, TransaktionsStatus status) =>
        new() { Aktor = aktor, Transaktionstyp = typ, Transaktionsstatus = status, Daten = typ == TransaktionsTyp.DownZeitprofil ? "specific" : "5;3" };
}
