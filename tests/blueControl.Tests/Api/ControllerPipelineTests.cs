/*
 * Each test starts its own in-memory test server through StartApiPipelineAsync and sends requests
 * with the client that GetTestClient returns. The server checks Bearer tokens against the key
 * built from Secret, and Token signs headers with any string it is given, so a test can pick a
 * token that passes or fails. Without a ProgramServicesOnSqlite the pipeline can only turn
 * requests away. With one, controllers and the permission manager are resolved from that program's
 * services, and the tests read the result back through program.Db. The middleware test skips the
 * server and calls the unmapped-request handler on hand-built contexts.
 */
using System.Net;
using System.Text;
using blueControlAPI.ApiControllers;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper.DbColumnEncryption.Providers;
using blueControlAPI.Helper.Logging;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.Logging;
using blueControlAPI.Middleware;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.TestHost;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.IdentityModel.Tokens;
using Xunit;

namespace blueControl.Tests.Api;

/// <summary>
/// Calls a front end controller action through the API's request pipeline (routing, the Bearer
/// authentication of Startup, authorization, the controller with its permission attribute) on a
/// test server. The real Startup cannot be hosted here: its ConfigureServices opens the SQL Server
/// database first, and these machines have none; the controllers get the program's own services over SQLite
/// (ProgramServicesOnSqlite) instead.
/// </summary>
public sealed class ControllerPipelineTests
{
    /// <summary>
    /// The server's IssuerSigningKey and Token(Secret) both use the UTF-8 bytes of this string, so
    /// only tokens signed with this exact string pass the signature check.
    /// </summary>
    internal const string Secret = "a-test-secret-of-thirty-two-bytes-or-more";

    /// <summary>
    /// With program null, neither the controller activator nor the permission manager is
    /// registered, so only tests whose requests are refused before a controller is built can use
    /// it.
    /// </summary>
    internal static async Task<IHost> StartApiPipelineAsync(ProgramServicesOnSqlite program = null)
    {
        var host = new HostBuilder()
            .ConfigureWebHost(web => web
                .UseTestServer()
                .ConfigureServices(services =>
                {
                    services.AddSingleton(TimeProvider.System);
                    // The scheme as Startup sets it up.
                    services.AddAuthentication(options =>
                    {
                        // Using "Bearer" as both the default authenticate scheme and the default
                        // challenge scheme makes a refused request carry a WWW-Authenticate header
                        // with the Bearer scheme, which the first test checks.
                        options.DefaultAuthenticateScheme = "Bearer";
                        options.DefaultChallengeScheme = "Bearer";
                    })
                    .AddJwtBearer("Bearer", options =>
                    {
                        options.RequireHttpsMetadata = false;
                        // Only the signature and its HS256 algorithm are validated, not the issuer
                        // or audience, so tokens from Token, which set neither, are accepted.
                        options.TokenValidationParameters = new TokenValidationParameters
                        {
                            ValidateIssuerSigningKey = true,
                            ValidAlgorithms = new[] { SecurityAlgorithms.HmacSha256 },
                            IssuerSigningKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(Secret)),
                            ValidateIssuer = false,
                            ValidateAudience = false,
                        };
                    });
                    // Without AddApplicationPart the controllers in the BatterietypenController
                    // assembly would not be discovered, so MapControllers would map no routes and
                    // every request would get 404.
                    services.AddRouting()
                        .AddControllers()
                        .AddNewtonsoftJson()
                        .AddApplicationPart(typeof(BatterietypenController).Assembly);
                    // An early return keeps the default controller activation; no test without a
                    // program reaches a controller.
                    if (program == null) return;
                    // This replaces the default activator, so controller constructor arguments
                    // come from program.Services instead of this host's container.
                    services.AddSingleton<IControllerActivator>(new ProgramControllerActivator(program.Services));
                    // The permission check of the actions that carry CheckBerechtigung.
                    services.AddScoped(_ => program.ApiEnvironment.ResolveService<IBenutzergruppeBerechtigungenManager>());
                })
                .Configure(app =>
                {
                    // UseAuthentication must run after UseRouting and before UseAuthorization, so
                    // authorization sees the endpoint and the user from the token; in another
                    // order, requests with a valid token would be refused.
                    app.UseRouting();
                    app.UseAuthentication();
                    app.UseAuthorization();
                    app.UseEndpoints(endpoints => endpoints.MapControllers());
                }))
            .Build();
        // The host must be started before GetTestClient can send requests to it; the caller owns
        // the host and disposes it.
        await host.StartAsync();
        return host;
    }

    [Fact]
    public async Task GetBatterietypWithoutTokenIsAnswered401()
    {
        // No token is sent, so the request is refused before routing reaches a controller.
        using var host = await StartApiPipelineAsync();
        var client = host.GetTestClient();

        var response = await client.GetAsync("/api/batterietypen/1");

        Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
        Assert.Contains(response.Headers.WwwAuthenticate, h => h.Scheme == JwtBearerDefaults.AuthenticationScheme);
    }

    [Fact]
    public async Task GetBatterietypWithTokenOfAnotherKeyIsAnswered401()
    {
        using var host = await StartApiPipelineAsync();
        var client = host.GetTestClient();
        // The token is well formed, but its signature does not match the key from Secret, so the
        // Bearer handler rejects it just as if there were no token.
        client.DefaultRequestHeaders.Authorization = Token("another-secret-of-thirty-two-bytes-or-more");

        var response = await client.GetAsync("/api/batterietypen/1");

        Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
    }

    [Fact]
    public async Task ListWithEmptyFilterIsAnswered200()
    {
        // The program is declared before the host, so the host is disposed first and the program
        // last.
        await using var program = await SystemUserProgramAsync();
        using var host = await StartApiPipelineAsync(program);
        var client = host.GetTestClient();
        client.DefaultRequestHeaders.Authorization = Token(Secret);

        // Every list first loads without filter and sort.
        var response = await client.GetAsync("/api/abteilungen?filterText=&sortBy=");

        // The test requires that empty filterText and sortBy values, as a first load sends them,
        // still give 200.
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
    }

    [Fact]
    public async Task PersonWithOnlyNamesIsAnswered201()
    {
        await using var program = await SystemUserProgramAsync();
        using var host = await StartApiPipelineAsync(program);
        var client = host.GetTestClient();
        client.DefaultRequestHeaders.Authorization = Token(Secret);

        var response = await client.PostAsync("/api/personen",
            new StringContent("""{"vorname":"Max","nachname":"Mustermann"}""", Encoding.UTF8, "application/json"));

        // Only the two names are sent; the 201 answer and the tuple check show that the other
        // fields, such as Anrede and TelefonArbeit, are stored as null.
        Assert.Equal(HttpStatusCode.Created, response.StatusCode);
        var person = Assert.Single(program.Db.Personen);
        Assert.Equal(("Max", "Mustermann", null, null), (person.Vorname, person.Nachname, person.Anrede, person.TelefonArbeit));
    }

    [Fact]
    public async Task SwitchingRemoteLoggingOffIsRefusedToAUserWhoseGroupLacksTheServicePermissionAndKeepsTheStoredKey()
    {
        // RemoteLoggingService is added on top of the program's services for this test only.
        await using var program = new ProgramServicesOnSqlite(addServices: services => services.AddScoped<IRemoteLoggingService, RemoteLoggingService>());
        await program.AddAsync(new Benutzer { BenutzerName = "leser", NameKurz = "LE", Benutzergruppe = new Benutzergruppe { Bezeichnung = "Leser" } });
        // ExecuteUpdateAsync writes the stored key straight to the database, without going through
        // the change tracker.
        await program.Db.Systemeinstellungen.ExecuteUpdateAsync(s => s.SetProperty(e => e.RemoteLoggingToken, "support-key"));
        using var host = await StartApiPipelineAsync(program);
        var client = host.GetTestClient();
        client.DefaultRequestHeaders.Authorization = Token(Secret);

        // The request asks to switch logging off and to store another key at the same time.
        var response = await client.PutAsync("/api/remote-logging?active=false&token=other-key", null);

        Assert.Equal(HttpStatusCode.Forbidden, response.StatusCode);
        // AsNoTracking reads the row from the database itself, so the check sees what was stored,
        // not a tracked copy.
        Assert.Equal("support-key", program.Db.Systemeinstellungen.AsNoTracking().Single().RemoteLoggingToken);
    }

    [Fact]
    public async Task UnmappedMiddlewareRequestsAreAnswered404AlsoWhenMoreArriveThanTheSecurityLogTakesInFifteenSeconds()
    {
        // The site's database is shared, so that each log row is written through its own context, as the program does.
        var database = $"{Guid.NewGuid():N};Mode=Memory;Cache=Shared";
        // The delegate for BuildApiDbContext opens a new ApiDbContext on each call over the same
        // named in-memory SQLite database, so concurrent log writes never share one context.
        var anlagenManager = Worker.AuthenticationWorkerTests.Stand.In<IAnlagenManager>(new()
        {
            [nameof(IAnlagenManager.BuildApiDbContext)] = _ =>
            {
                var options = new DbContextOptionsBuilder<ApiDbContext>().UseSqlite($"DataSource={database}");
                ((IDbContextOptionsBuilderInfrastructure)options).AddOrUpdateExtension(new UnitTestOptionsExtension());
                return new ApiDbContext(options.Options, TimeProvider.System, new NoDbColumnEncryptionProvider());
            },
        });
        // The program is given the same data source string that the delegate connects to.
        await using var program = new ProgramServicesOnSqlite(dataSource: database, addServices: services => services.AddSingleton(anlagenManager));
        // The test builds 60 contexts, each resolving services from program.Services, which is
        // more than the test's name says the security log takes in fifteen seconds.
        var requests = Enumerable.Range(0, 60)
            .Select(_ => new DefaultHttpContext { RequestServices = program.Services, Request = { Method = "GET", Path = "/middleware/" } })
            .ToList();

        // Startup's fallback for requests to the outside systems' routes that no action takes.
        await Task.WhenAll(requests.Select(MiddlewareLoggingAttribute.OnUnmappedMiddlewareRequestAsync));

        // Every context must answer 404, including the ones that arrive after the log has stopped
        // taking entries.
        Assert.All(requests.Select(request => request.Response.StatusCode), status => Assert.Equal(StatusCodes.Status404NotFound, status));
    }

    /// <summary>
    /// The program is returned undisposed; each caller disposes it with await using.
    /// </summary>
    private static async Task<ProgramServicesOnSqlite> SystemUserProgramAsync()
    {
        var program = new ProgramServicesOnSqlite();
        await program.AddAsync(new Benutzer { BenutzerName = "system", NameKurz = "SY", Systembenutzer = true, Benutzergruppe = new Benutzergruppe { Bezeichnung = "Admin" } });
        return program;
    }

    internal static System.Net.Http.Headers.AuthenticationHeaderValue Token(string secret)
    {
        // The token carries only the unique_name claim "1" and no issuer or audience, which
        // matches the checks configured in StartApiPipelineAsync.
        var token = new Microsoft.IdentityModel.JsonWebTokens.JsonWebTokenHandler().CreateToken(new SecurityTokenDescriptor
        {
            Claims = new Dictionary<string, object> { ["unique_name"] = "1" },
            SigningCredentials = new SigningCredentials(new SymmetricSecurityKey(Encoding.UTF8.GetBytes(secret)), SecurityAlgorithms.HmacSha256),
        });
        return new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
    }

    /// <summary>
    /// Builds each controller from the program's services, as its request scope would.
    /// </summary>
    private sealed class ProgramControllerActivator(IServiceProvider services) : IControllerActivator
    {
        /// <summary>
        /// ActivatorUtilities picks the controller's constructor and fills its parameters from the
        /// program's provider.
        /// </summary>
        public object Create(ControllerContext context) => ActivatorUtilities.CreateInstance(services, context.ActionDescriptor.ControllerTypeInfo.AsType());
        /// <summary>
        /// The activator does not track the controllers it creates, so nothing is released here.
        /// </summary>
        public void Release(ControllerContext context, object controller) { }
    }
}
