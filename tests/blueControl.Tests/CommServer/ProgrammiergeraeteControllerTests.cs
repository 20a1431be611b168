/*
 * Runs the programming-device API end to end against a real WhCommServer web application. xUnit
 * calls InitializeAsync before each test and DisposeAsync after it, so every test gets a freshly
 * started server. The test builds the program's services on SQLite and points them at that
 * server's bound address. It adds a site database context and a system user, then starts the API
 * pipeline with a bearer token. It posts a new USB device, reads it back through the list
 * endpoint, and checks that the user row now holds the device and the USB access.
 */
extern alias WhCommServer;
using System.Net;
using System.Text.Json;
using blueControl.Tests.Api;
using blueControlAPI.Anlagenverwaltung.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.TestHost;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using static blueControlAPI.Helper.GlobalEnums;
using Xunit;

namespace blueControl.Tests.CommServer;

/// <summary>
/// Programming devices through the API's routing (api/programmiergeraete), with the program's services, a signed-in
/// system user and the communication server's stand-in (stubs/WhCommServer) on a free local port.
/// </summary>
public class ProgrammiergeraeteControllerTests : IAsyncLifetime
{
    /// <summary>
    /// Assigned in InitializeAsync, which xUnit runs before the test, so the test can read its
    /// bound URL.
    /// </summary>
    private WebApplication _server;

    public async Task InitializeAsync()
    {
        // Port 0 lets the operating system pick a free port; after StartAsync, Urls holds the real
        // address, which the test reads with Single().
        _server = WhCommServer::WhCommServer.Program.Build(["--urls", "https://127.0.0.1:0", "--Logging:LogLevel:Default=Warning"]);
        await _server.StartAsync();
    }

    public async Task DisposeAsync() => await _server.DisposeAsync();

    [Fact]
    public async Task DeviceOnTheUsbConnectionIsAddedListedAndAssignedToTheSignedInUser()
    {
        // The site database, which the controller's site manager is built on.
        await using var program = new ProgramServicesOnSqlite(_server.Urls.Single(),
            addServices: services => services.AddScoped(_ => new AvDbContext(new DbContextOptionsBuilder<AvDbContext>().UseSqlite("DataSource=:memory:").Options, TimeProvider.System)));
        // The first user saved into the fresh database, so it gets Id 1; the final assertion looks
        // the user up by that id.
        await program.AddAsync(new Benutzer { BenutzerName = "system", NameKurz = "SY", Systembenutzer = true, Benutzergruppe = new Benutzergruppe { Bezeichnung = "Admin" } });
        using var host = await ControllerPipelineTests.StartApiPipelineAsync(program);
        var client = host.GetTestClient();
        client.DefaultRequestHeaders.Authorization = ControllerPipelineTests.Token(ControllerPipelineTests.Secret);

        // USB connection with anlagenuebergreifend=false; a successful add answers 201 Created
        // rather than 200.
        var added = await client.PostAsync("/api/programmiergeraete/add?usb=true&bezeichnung=BXP%20Empfang&anlagenuebergreifend=false&lanbeNex=8800001", null);
        Assert.Equal(HttpStatusCode.Created, added.StatusCode);

        // An empty filterText filters nothing, so the list should hold exactly the one device just
        // added.
        using var liste = JsonDocument.Parse(await client.GetStringAsync("/api/programmiergeraete?filterText=&sortBy=bezeichnung"));
        var geraet = Assert.Single(liste.RootElement.GetProperty("data").EnumerateArray());
        Assert.Equal("BXP Empfang", geraet.GetProperty("bezeichnung").GetString());
        var benutzer = program.Db.Benutzer.AsNoTracking().Single(b => b.Id == 1);
        // Comparing both values as one tuple reports the device id and the access kind together
        // when either differs.
        Assert.Equal((geraet.GetProperty("id").GetInt64(), ProgrammiergeraetKonfigZugriff.Usb), (benutzer.ProgrammiergeraetId.Value, benutzer.ProgrammiergeraetKonfig));
    }
}
