extern alias WhCommServer;
using System.Net;
using System.Text;
using System.Text.Json;
using blueControlAPI.Anlagenverwaltung.Datamodell.DatabaseContext;
using blueControlAPI.ApiControllers;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.DataManager;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.TestHost;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;
using Xunit;

namespace blueControl.Tests.CommServer;

/// <summary>
/// Programming devices through the API's routing (api/programmiergeraete), with the program's services, a signed-in
/// system user and the communication server's stand-in (stubs/WhCommServer) on a free local port.
/// </summary>
public class ProgrammiergeraeteControllerTests : IAsyncLifetime
{
    private static readonly SymmetricSecurityKey Key = new(Encoding.UTF8.GetBytes("a-test-secret-of-thirty-two-bytes-or-more"));
    private WebApplication _server;

    public async Task InitializeAsync()
    {
        _server = WhCommServer::WhCommServer.Program.Build(["--urls", "https://127.0.0.1:0", "--Logging:LogLevel:Default=Warning"]);
        await _server.StartAsync();
    }

    public async Task DisposeAsync() => await _server.DisposeAsync();

    [Fact]
    public async Task DeviceOnTheConnectionIsAddedListedAndAssignedToTheSignedInUser()
    {
        // The site database, which the controller's site manager is built on.
        await using var program = new ProgramServicesOnSqlite(_server.Urls.Single(),
            addServices: services => services.AddScoped(_ => new AvDbContext(new DbContextOptionsBuilder<AvDbContext>().UseSqlite("DataSource=:memory:").Options, TimeProvider.System)));
        await program.AddAsync(new Benutzer { BenutzerName = "system", NameKurz = "SY", Systembenutzer = true, Benutzergruppe = new Benutzergruppe { Bezeichnung = "Admin" } });
        using var host = await new HostBuilder().ConfigureWebHost(web => web.UseTestServer()
            .ConfigureServices(services =>
            {
                services.AddAuthentication("Bearer").AddJwtBearer("Bearer", o => o.TokenValidationParameters = new TokenValidationParameters
                {
                    IssuerSigningKey = Key, ValidateIssuer = false, ValidateAudience = false,
                });
                services.AddRouting().AddControllers().AddNewtonsoftJson().AddApplicationPart(typeof(ProgrammiergeraeteController).Assembly);
                services.AddSingleton<IControllerActivator>(new ProgramControllerActivator(program.Services));
                services.AddScoped(_ => program.ApiEnvironment.ResolveService<IBenutzergruppeBerechtigungenManager>());
            })
            .Configure(app => app.UseRouting().UseAuthentication().UseAuthorization().UseEndpoints(e => e.MapControllers())))
            .StartAsync();
        var client = host.GetTestClient();
        client.DefaultRequestHeaders.Authorization = new("Bearer", new JsonWebTokenHandler().CreateToken(new SecurityTokenDescriptor
        {
            Claims = new Dictionary<string, object> { ["unique_name"] = "1" },
            SigningCredentials = new SigningCredentials(Key, SecurityAlgorithms.HmacSha256),
        }));

        var added = await client.PostAsync("/api/programmiergeraete/add?usb=true&bezeichnung=BXP%20Empfang&anlagenuebergreifend=false&lanbeNex=8800001", null);
        Assert.Equal(HttpStatusCode.Created, added.StatusCode);

        using var liste = JsonDocument.Parse(await client.GetStringAsync("/api/programmiergeraete?filterText=&sortBy=bezeichnung"));
        var geraet = Assert.Single(liste.RootElement.GetProperty("data").EnumerateArray());
        Assert.Equal("BXP Empfang", geraet.GetProperty("bezeichnung").GetString());
        Assert.Equal(geraet.GetProperty("id").GetInt64(), program.Db.Benutzer.AsNoTracking().Single(b => b.Id == 1).ProgrammiergeraetId);
    }

    /// <summary>
    /// Builds each controller from the program's services, as its request scope would.
    /// </summary>
    private sealed class ProgramControllerActivator(IServiceProvider services) : IControllerActivator
    {
        public object Create(ControllerContext context) => ActivatorUtilities.CreateInstance(services, context.ActionDescriptor.ControllerTypeInfo.AsType());
        public void Release(ControllerContext context, object controller) { }
    }
}
