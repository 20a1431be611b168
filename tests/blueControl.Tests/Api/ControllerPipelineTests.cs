using System.Net;
using System.Text;
using blueControlAPI.ApiControllers;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.IdentityModel.Tokens;
using Xunit;

namespace blueControl.Tests.Api;

/// <summary>
/// Calls a front end controller action through the API's request pipeline (routing, the Bearer
/// authentication of Startup, authorization, the controller with its permission attribute) on a
/// test server. The real Startup cannot be hosted here: its ConfigureServices opens the SQL Server
/// database first, and these machines have none.
/// </summary>
public sealed class ControllerPipelineTests
{
    private const string Secret = "a-test-secret-of-thirty-two-bytes-or-more";

    private static async Task<IHost> StartApiPipelineAsync()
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
                        options.DefaultAuthenticateScheme = "Bearer";
                        options.DefaultChallengeScheme = "Bearer";
                    })
                    .AddJwtBearer("Bearer", options =>
                    {
                        options.RequireHttpsMetadata = false;
                        options.TokenValidationParameters = new TokenValidationParameters
                        {
                            ValidateIssuerSigningKey = true,
                            ValidAlgorithms = new[] { SecurityAlgorithms.HmacSha256 },
                            IssuerSigningKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(Secret)),
                            ValidateIssuer = false,
                            ValidateAudience = false,
                        };
                    });
                    services.AddRouting()
                        .AddControllers()
                        .AddApplicationPart(typeof(BatterietypenController).Assembly);
                })
                .Configure(app =>
                {
                    app.UseRouting();
                    app.UseAuthentication();
                    app.UseAuthorization();
                    app.UseEndpoints(endpoints => endpoints.MapControllers());
                }))
            .Build();
        await host.StartAsync();
        return host;
    }

    [Fact]
    public async Task GetBatterietypWithoutTokenIsAnswered401()
    {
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
        var handler = new Microsoft.IdentityModel.JsonWebTokens.JsonWebTokenHandler();
        var token = handler.CreateToken(new SecurityTokenDescriptor
        {
            Claims = new Dictionary<string, object> { ["unique_name"] = "1" },
            SigningCredentials = new SigningCredentials(
                new SymmetricSecurityKey(Encoding.UTF8.GetBytes("another-secret-of-thirty-two-bytes-or-more")),
                SecurityAlgorithms.HmacSha256),
        });
        client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);

        var response = await client.GetAsync("/api/batterietypen/1");

        Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
    }
}
