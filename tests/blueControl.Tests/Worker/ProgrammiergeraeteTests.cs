using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.WhComm.Bxp;
using blueControlAPI.Worker.ProgrammiergeraeteController;
using Microsoft.EntityFrameworkCore;
using Xunit;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControl.Tests.Worker;

/// <summary>
/// Programming devices added and edited by the controller workers and then listed. The add enters where
/// ProgrammiergeraeteControllerImportAnlagenuebergreifendWorker enters the add worker (ModifyProgrammiergeraetOnAnlageAsync
/// with the device's identify response; the current-site path also assigns the device to the logged-in user, whom the
/// test environment lacks; the site list (AnlagenManager) is read only for devices shared across sites and needs the site
/// administration database, so none is given); the edit runs the whole edit worker (no network, PIN or event change: nothing is sent).
/// </summary>
public class ProgrammiergeraeteTests
{
    [Fact]
    public async Task AddedDeviceIsStoredWithItsVersionsEditedAndListedWithVersionStrings()
    {
        await using var program = new ProgramServicesOnSqlite();
        await program.AddAsync(new Benutzer { BenutzerName = "admin", NameKurz = "AD", Benutzergruppe = new Benutzergruppe { Bezeichnung = "Admin" } });
        var env = program.ApiEnvironment;
        var manager = env.ResolveService<IProgrammiergeraeteManager>();
        var netzwerk = env.ResolveService<INetzwerkKonfigurationManager>();
        var identify = new IdentifyResponse
        {
            VersionBxp = new blueControlAPI.WhComm.Common.Version { HwVersion = "1.2.3", FwVersion = "4.5.6" },
            VersionBxprffe = new blueControlAPI.WhComm.Common.Version { HwVersion = "7.8.9", FwVersion = "10.11.12" },
        };
        var addWorker = new ProgrammierGeraeteControllerAddWorker(env, manager, null!, identify);
        var added = await addWorker.ModifyProgrammiergeraetOnAnlageAsync(manager, netzwerk, env.GetUserPrincipal(), new ProgrammiergeraetDTO
        {
            LanbeNex = 4711, Bezeichnung = "BXP Empfang",
            EthernetKonfigurationen = [new EthernetKonfigurationDTO { Bezeichnung = "LAN", Ip = "10.0.0.5", Port = 5000, IsActive = true }],
        });

        program.Db.ChangeTracker.Clear();
        var row = await program.Db.Programmiergeraete.SingleAsync();
        Assert.Equal((added.Id, 4711L, "BXP Empfang"), (row.Id, row.LanbeNex, row.Bezeichnung));
        Assert.Equal((1, 2, 3, 4, 5, 6), (row.LinuxHwVersionSystemId, row.LinuxHwVersionTypId, row.LinuxHwVersionIteration, row.LinuxFwVersionMajor, row.LinuxFwVersionMinor, row.LinuxFwVersionPatch));
        Assert.Equal((7, 8, 9, 10, 11, 12), (row.FrontendHwVersionSystemId, row.FrontendHwVersionTypId, row.FrontendHwVersionIteration, row.FrontendFwVersionMajor, row.FrontendFwVersionMinor, row.FrontendFwVersionPatch));
        // Five configurations a network type are always kept (BxpKonfigsByTypeCount): the given one first, the rest empty.
        var konfigs = await program.Db.NetzwerkKonfigurationen.OrderBy(k => k.Id).ToListAsync();
        Assert.Equal([(row.Id, NetworkType.Lan, "10.0.0.5"), .. Enumerable.Repeat((row.Id, NetworkType.Lan, (string?)null), 4), .. Enumerable.Repeat((row.Id, NetworkType.Wifi, (string?)null), 5)],
            konfigs.Select(k => (k.GeraeteId, k.NetworkAccessType, k.Ip)));

        // The edit as PUT sends it: the listed DTO with a new name and remark.
        var dto = await manager.GetByIdDtoAsync(row.Id);
        dto.Bezeichnung = "BXP Lager";
        dto.Bemerkungen = "Regal 3";
        await new ProgrammierGeraeteControllerBearbeitenWorker(env, manager, null!)
            .ModifyProgrammiergeraetAsync(env.GetUserPrincipal(), dto, ProgrammiergeraetKonfigZugriff.Usb);

        program.Db.ChangeTracker.Clear();
        var liste = await manager.GetItemsAsync(new BaseDataListQueryParameters { SortBy = "Id" });
        var item = Assert.Single(liste.Data);
        Assert.Equal(("BXP Lager", "Regal 3", 4711L), (item.Bezeichnung, item.Bemerkungen, item.LanbeNex));
        Assert.Equal(("1.2.3", "4.5.6", "7.8.9", "10.11.12"), (item.LinuxHwVersion, item.LinuxFwVersion, item.FrontendHwVersion, item.FrontendFwVersion));
        Assert.Equal(("10.0.0.5", 5, 5), (item.EthernetKonfigurationen[0].Ip, item.EthernetKonfigurationen.Count, item.WifiKonfigurationen.Count));
    }
}
