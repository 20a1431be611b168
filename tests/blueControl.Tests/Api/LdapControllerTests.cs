/*
 * Tests the LDAP connection endpoints through an in-memory test server instead of calling the
 * controller directly. StartAsync seeds a system user and builds a host whose services hand the
 * controllers the SQLite-backed program's environment and managers. It returns an HttpClient that
 * sends a bearer token on every request. Each test first stores LdapVerbindung rows made by
 * Verbindung, which aim at the slapd fixture, then drives the list, edit, read and connection-test
 * endpoints and checks status codes and the JSON they return.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using blueControl.Tests.Stubs;
using blueControlAPI.ApiControllers;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Worker;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;
using Xunit;

namespace blueControl.Tests.Api;

/// <summary>
/// The directory connections through the API's routing (api/ldap), with the program's services and a signed-in
/// system user; the connection check reaches the slapd of the fixture.
/// </summary>
public class LdapControllerTests(SlapdFixture slapd) : IClassFixture<SlapdFixture>
{
    /// <summary>
    /// The same key signs the token in StartAsync and validates it in the bearer scheme.
    /// HMAC-SHA256 keys shorter than 32 bytes are rejected by the token handlers, which is why the
    /// secret is this long.
    /// </summary>
    private static readonly SymmetricSecurityKey Key = new(Encoding.UTF8.GetBytes("a-test-secret-of-thirty-two-bytes-or-more"));

    private static async Task<(IHost, HttpClient)> StartAsync(ProgramServicesOnSqlite program)
    {
        // Seeds a system user in an Admin group in the same store before the host starts, so
        // requests made with the token have a user to act for.
        await program.AddAsync(new Benutzer { BenutzerName = "system", NameKurz = "SY", Systembenutzer = true, Benutzergruppe = new Benutzergruppe { Bezeichnung = "Admin" } });
        var host = new HostBuilder().ConfigureWebHost(web => web.UseTestServer()
            .ConfigureServices(services =>
            {
                // Issuer and audience checks are switched off because the token created below sets
                // neither claim, so only its signature and lifetime are checked.
                services.AddAuthentication("Bearer").AddJwtBearer("Bearer", o => o.TokenValidationParameters = new TokenValidationParameters
                {
                    IssuerSigningKey = Key, ValidateIssuer = false, ValidateAudience = false,
                });
                // AddApplicationPart points MVC at the assembly that holds LdapController, which
                // the test assembly does not contain. Responses go through Newtonsoft.Json, whose
                // camel-case names are why the tests read "data" and "bezeichnung".
                services.AddRouting().AddControllers().AddNewtonsoftJson().AddApplicationPart(typeof(LdapController).Assembly);
                // Each scoped registration hands out the program's environment, or services
                // resolved from it, so the requests work on the rows the test stored through
                // program.
                services.AddScoped(_ => program.ApiEnvironment);
                services.AddScoped(_ => program.ApiEnvironment.ResolveService<ILdapVerbindungenManager>());
                services.AddScoped(_ => program.ApiEnvironment.ResolveService<ILdapWorker>());
                services.AddScoped(_ => program.ApiEnvironment.ResolveService<IBenutzergruppeBerechtigungenManager>());
            })
            .Configure(app => app.UseRouting().UseAuthentication().UseAuthorization().UseEndpoints(e => e.MapControllers())))
            .Build();
        await host.StartAsync();
        var client = host.GetTestClient();
        // The token carries only a unique_name claim and no issuer or audience. It is signed with
        // HMAC-SHA256 by Key, matching the validation parameters above.
        var token = new JsonWebTokenHandler().CreateToken(new SecurityTokenDescriptor
        {
            Claims = new Dictionary<string, object> { ["unique_name"] = "1" },
            SigningCredentials = new SigningCredentials(Key, SecurityAlgorithms.HmacSha256),
        });
        // Set as a default header, so every request of this client is authenticated without adding
        // the token per call.
        client.DefaultRequestHeaders.Authorization = new("Bearer", token);
        return (host, client);
    }

    /// <summary>
    /// Fills in the fixture's host, suffix and admin credentials with no encryption. The port is a
    /// parameter so a test can store a wrong one and correct it through the API.
    /// </summary>
    private LdapVerbindung Verbindung(string bezeichnung, int port) => new()
    {
        Bezeichnung = bezeichnung, Beschreibung = "", Host = slapd.Host, Port = port, BaseDn = SlapdFixture.Suffix,
        UserDn = SlapdFixture.AdminDn, Password = SlapdFixture.AdminPassword, Verschluesselung = blueControlAPI.Datamodell.DTO.LdapVerschluesselung.Keine,
    };

    [Fact]
    public async Task GetApiLdapListsTheConnections()
    {
        await using var program = new ProgramServicesOnSqlite();
        await program.AddAsync(Verbindung("Firmen-AD", slapd.Port), Verbindung("Werk-LDAP", slapd.Port));
        var (host, client) = await StartAsync(program);
        using var _ = host;

        // Sorting by bezeichnung descending must put "Werk-LDAP" before "Firmen-AD". That is the
        // reverse of the order they were stored in, so an ignored sort would fail the assertion.
        using var liste = JsonDocument.Parse(await client.GetStringAsync("/api/ldap?sortBy=bezeichnung&sort=DESC"));

        Assert.Equal(["Werk-LDAP", "Firmen-AD"], liste.RootElement.GetProperty("data").EnumerateArray().Select(v => v.GetProperty("bezeichnung").GetString()));
    }

    [Fact]
    public async Task ConnectionEditPointsTheConnectionAtTheDirectoryAndKeepsItsPassword()
    {
        await using var program = new ProgramServicesOnSqlite();
        // Stored with port 1 instead of the fixture's port, so the connection test below only
        // passes if the edit really changed the port.
        var verbindung = Verbindung("Firmen-AD", 1);
        await program.AddAsync(verbindung);
        var (host, client) = await StartAsync(program);
        using var _ = host;

        // Edits only the connection settings and sends password as null. The later successful bind
        // with the admin DN shows the stored password was kept, not cleared.
        var antwort = await client.PutAsJsonAsync($"/api/ldap/{verbindung.Id}/connection", new
        {
            bezeichnung = "Firmen-AD", host = slapd.Host, port = slapd.Port, baseDn = SlapdFixture.Suffix, userDn = SlapdFixture.AdminDn,
            password = (string)null, verschluesselung = 0,
        });
        Assert.Equal(HttpStatusCode.NoContent, antwort.StatusCode);

        // The connection test takes the id from the query string and binds with the stored
        // settings. It answers with the result's name as a JSON string.
        var test = await client.PostAsync($"/api/ldap/test?id={verbindung.Id}", null);
        Assert.Equal((HttpStatusCode.OK, "\"VerbindungErfolgreich\""), (test.StatusCode, await test.Content.ReadAsStringAsync()));
    }

    [Fact]
    public async Task EditWithMappingRowsSentWithoutIdsReplacesTheStoredRows()
    {
        await using var program = new ProgramServicesOnSqlite();
        var verbindung = Verbindung("Firmen-AD", slapd.Port);
        // One stored mapping row (Nachname from sn). VerbindungId stays 0 and the row is tied to
        // its connection through the navigation property.
        verbindung.UserAttributeMappings.Add(new() { VerbindungId = 0, Verbindung = verbindung, TargetAttribute = PersonDTO.FeldId.Nachname, SourceAttributes = ["sn"] });
        await program.AddAsync(verbindung);
        var (host, client) = await StartAsync(program);
        using var _ = host;

        // The full edit sends a single mapping row without an id, for Personalnummer from
        // employeeNumber.
        var antwort = await client.PutAsJsonAsync($"/api/ldap/{verbindung.Id}", new
        {
            bezeichnung = "Firmen-AD", host = slapd.Host, port = slapd.Port, baseDn = SlapdFixture.Suffix, verschluesselung = 0,
            userAttributeMappings = new[] { new { targetAttribute = PersonDTO.FeldId.Personalnummer, sourceAttributes = new[] { "employeeNumber" } } },
        });
        Assert.Equal(HttpStatusCode.NoContent, antwort.StatusCode);

        using var gespeichert = JsonDocument.Parse(await client.GetStringAsync($"/api/ldap/{verbindung.Id}"));
        // Assert.Single fails if the old Nachname row survived next to the new one, so this checks
        // that the rows are replaced rather than appended.
        var zeile = Assert.Single(gespeichert.RootElement.GetProperty("userAttributeMappings").EnumerateArray());
        // The target attribute is compared as its int value because the JSON holds the enum as a
        // number; GetInt32 would throw on a string.
        Assert.Equal(((int)PersonDTO.FeldId.Personalnummer, "employeeNumber"), (zeile.GetProperty("targetAttribute").GetInt32(), zeile.GetProperty("sourceAttributes")[0].GetString()));
    }
}
