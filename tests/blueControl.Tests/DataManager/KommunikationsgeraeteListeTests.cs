/*
 * Shows which communication devices a tenant sees. Four devices are used: one whose component
 * belongs to the tenant, one whose component's door is at the tenant's location, one used only by
 * another tenant at another location, and one used by no component. The manager's list returns all
 * four, since the environment has no tenant. The manager's tenant filter, applied to the same
 * table, keeps all but the foreign one.
 */
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using Xunit;

namespace blueControl.Tests.DataManager;

/// <summary>
/// The communication device list as GET api/kommunikationsgeraete reads it (the manager's GetItemsAsync). The test
/// environment has no tenant, so the list is unfiltered; the tenant's view is the manager's filter for a tenant
/// (GetMandantFilter(mandant), the filter its EntityQueryBase applies when the user has a tenant) over the same rows.
/// </summary>
public class KommunikationsgeraeteListeTests
{
    [Fact]
    public async Task TenantSeesDevicesOfItsDoorComponentsAndUnusedOnes()
    {
        await using var program = new ProgramServicesOnSqlite();
        var land = new Land { Iso2 = "DE" };
        var region = new Region { Land = land };
        Standort eigenerStandort = new() { Region = region }, fremderStandort = new() { Region = region };
        var firma = new Firma();
        // UnternehmenId 0 is only a starting value; the Unternehmen navigation gives the real
        // company when the rows are saved.
        var mandant = new Mandant { Bezeichnung = "Mieter", UnternehmenId = 0, Unternehmen = firma };
        var fremderMandant = new Mandant { Bezeichnung = "Andere", UnternehmenId = 0, Unternehmen = firma };
        Kommunikationsgeraet eigeneKomponente = Geraet("eigene Komponente"), eigeneTuer = Geraet("Tür am Standort"),
            fremd = Geraet("fremd"), unbenutzt = Geraet("unbenutzt");
        // Saved first so the ids used by the link rows and components below exist.
        await program.AddAsync(land, region, firma, eigenerStandort, fremderStandort, mandant, fremderMandant, eigeneKomponente, eigeneTuer, fremd, unbenutzt);
        // The tenant's location, then one component per case: assigned to the tenant directly, at
        // a door of the tenant's location, and for the other tenant at the other location. Only
        // the unused device has no component.
        await program.AddAsync(new MandantStandort { MandantId = mandant.Id, StandortId = eigenerStandort.Id },
            new Tuerkomponente { MandantId = mandant.Id, KommunikationsgeraetId = eigeneKomponente.Id, LanbeNex = 1 },
            new Tuerkomponente { Tuer = new Tuer { Tuername = "Eingang", StandortId = eigenerStandort.Id }, KommunikationsgeraetId = eigeneTuer.Id, LanbeNex = 2 },
            new Tuerkomponente { MandantId = fremderMandant.Id, Tuer = new Tuer { Tuername = "Lager", StandortId = fremderStandort.Id }, KommunikationsgeraetId = fremd.Id, LanbeNex = 3 });
        var manager = (KommunikationsgeraeteManager)program.ApiEnvironment.ResolveService<IKommunikationsgeraeteManager>();

        // Sorted by Id, which here is insertion order, so the expected list matches the order of
        // the Geraet calls.
        var liste = await manager.GetItemsAsync(new BaseDataListQueryParameters { SortBy = "Id" });
        Assert.Equal(["eigene Komponente", "Tür am Standort", "fremd", "unbenutzt"], liste.Data.Select(g => g.Bezeichnung));

        // The filter is built from this tenant object, so its location link is put on it here.
        mandant.Standorte = [new MandantStandort { MandantId = mandant.Id, StandortId = eigenerStandort.Id }];
        // GetMandantFilter returns a tuple; only its filter element, an expression usable in
        // Where, is used here.
        var filter = manager.GetMandantFilter(mandant).filter;
        // The foreign device drops out, while the device no component uses stays visible to the
        // tenant.
        Assert.Equal(["eigene Komponente", "Tür am Standort", "unbenutzt"], program.Db.Kommunikationsgeraete.Where(filter).OrderBy(g => g.Id).Select(g => g.Bezeichnung));
    }

    /// <summary>
    /// Address and port are the same for every device; only the name tells them apart in the
    /// assertions.
    /// </summary>
    private static Kommunikationsgeraet Geraet(string bezeichnung) => new() { Bezeichnung = bezeichnung, IpOrHost = "10.0.0.1", Port = 4001 };
}
