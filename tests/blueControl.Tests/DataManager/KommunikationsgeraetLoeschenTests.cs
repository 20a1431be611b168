using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.HostedServices.BackgroundTaskQueue;
using blueControlAPI.Interface.DataManager;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace blueControl.Tests.DataManager;

/// <summary>
/// A communication device deleted as DELETE api/kommunikationsgeraete/{id} does (the manager's DeleteAsync with the
/// device read by GetByIdExternalAsync), its only door component marked defective; then the change log the delete
/// queued is written, as the background queue runs it.
/// </summary>
public class KommunikationsgeraetLoeschenTests
{
    [Fact]
    public async Task DeviceIsDeletedAndItsDefectiveComponentDetached()
    {
        await using var program = new ProgramServicesOnSqlite();
        var geraet = new Kommunikationsgeraet { Bezeichnung = "COM Sued", IpOrHost = "127.0.0.1", Port = 10001 };
        var tk = new Tuerkomponente { KomponentenId = 7002, LanbeNex = 80002, Defekt = true, Kommunikationsgeraet = geraet };
        await program.AddAsync(new Benutzer { BenutzerName = "admin", NameKurz = "AD", Benutzergruppe = new Benutzergruppe { Bezeichnung = "Admin" } }, geraet, tk);
        var manager = program.ApiEnvironment.ResolveService<IKommunikationsgeraeteManager>();

        await manager.DeleteAsync((await manager.GetByIdExternalAsync(geraet.Id))!, program.ApiEnvironment.GetUserPrincipal());

        program.Db.ChangeTracker.Clear();
        Assert.False(await program.Db.Kommunikationsgeraete.AnyAsync());
        Assert.Null((await program.Db.Tuerkomponenten.SingleAsync()).KommunikationsgeraetId);

        var queue = program.ApiEnvironment.ResolveService<IBackgroundTaskQueue>();
        try
        {
            while (true)
                await ((AnlageBackgroundTaskItem)await queue.DequeueAsync(new CancellationTokenSource(300).Token)).ExecuteAsync(program.ApiEnvironment, default);
        }
        catch (OperationCanceledException) { }
        // The component's change: its device reference cleared (the old device's name is read after the commit).
        Assert.Equal(["Kommunikationsgeraet"], await program.Db.FeldAenderungsprotokolle
            .Where(f => f.SatzAenderungsprotokoll!.TabellenBezeichnung == nameof(Tuerkomponente) && f.SatzAenderungsprotokoll.IndexId == tk.Id)
            .Select(f => f.FeldBezeichnung).ToListAsync());
    }
}
