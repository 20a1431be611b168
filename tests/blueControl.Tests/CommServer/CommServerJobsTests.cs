extern alias WhCommServer;
using blueControlAPI.Anlagenverwaltung.Datamodell.DatabaseContext;
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.ApiControllers;
using blueControlAPI.ComTask;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using blueControlAPI.Helper.DbColumnEncryption.Providers;
using blueControlAPI.Helper.DependencyInjection;
using blueControlAPI.Helper.HealthChecks;
using blueControlAPI.HostedServices;
using blueControlAPI.HostedServices.SchedulingTaskQueue.Tasks;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Resources.Localization;
using Microsoft.AspNetCore.Builder;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Diagnostics.HealthChecks;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.Text.Json;
using static blueControlAPI.Helper.GlobalEnums;
using Xunit;

namespace blueControl.Tests.CommServer;

/// <summary>
/// The jobs that talk to the communication server, driven through the API's own code against the server's stand-in
/// (stubs/WhCommServer), which each test starts on a free local port and reaches over mutual TLS as the program does.
/// </summary>
public class CommServerJobsTests : IAsyncLifetime
{
    private WebApplication _server;
    private string _url;

    public async Task InitializeAsync()
    {
        _server = WhCommServer::WhCommServer.Program.Build(["--urls", "https://127.0.0.1:0", "--Logging:LogLevel:Default=Warning"]);
        await _server.StartAsync();
        _url = _server.Urls.Single();
    }

    public async Task DisposeAsync() => await _server.DisposeAsync();

    [Fact]
    public async Task BatteryTypeListHoldsTheServersTableAfterTheExternalSupply()
    {
        await using var program = new ProgramServicesOnSqlite(_url);

        // As GET api/batterietypen asks; the stand-in holds no battery table of the maker.
        var page = await program.ApiEnvironment.ResolveService<IBatterietypenManager>()
            .GetItemsAsync(0, 0, "bezeichnung", SortType.ASC, null);

        Assert.Equal(BatterietypenManager.ExterneSpannungsversorgungId, Assert.Single(page.Data).Id);
    }

    [Fact]
    public async Task ServerHealthTurnsHealthyOnceTheSiteKeysAreTransmittedAndItsVersionIsShown()
    {
        await using var program = new ProgramServicesOnSqlite(_url);
        await program.AddAsync(new Kryptokey { KeyId = "TR_A_Service_Key", Version = 1, Key = "00112233445566778899AABBCCDDEEFF" });
        // The check as Startup registers it (AddCheck<WhCommServerHealthCheck>).
        var healthCheck = ActivatorUtilities.CreateInstance<WhCommServerHealthCheck>(program.Services);

        var withoutKeys = await healthCheck.CheckHealthAsync(new HealthCheckContext());
        await new TransmitKeysToCommServiceScheduledTask().ExecuteAsync(program.ApiEnvironment, default);
        var withKeys = await healthCheck.CheckHealthAsync(new HealthCheckContext());
        var version = await program.ApiEnvironment.ResolveService<ICommProgrammiergeraeteWorker>().GetVersionInfoAsync();

        Assert.Equal(HealthStatus.Unhealthy, withoutKeys.Status);
        Assert.Equal("WhCommServer is running, but does not contain crypto keys", withoutKeys.Description);
        Assert.Equal(HealthStatus.Healthy, withKeys.Status);
        Assert.Equal(typeof(WhCommServer::WhCommServer.Program).Assembly.GetName().Version!.ToString(3), version.VersionCore);
    }

    [Fact]
    public async Task ServiceKeyExportHoldsTheServiceKeysTheSiteTransmitted()
    {
        await using var program = new ProgramServicesOnSqlite(_url);
        await program.AddAsync(new Kryptokey { KeyId = "TR_A_Service_Key", Version = 2, Key = "00112233445566778899AABBCCDDEEFF" },
            new Kryptokey { KeyId = "TR_A_TAP_0_Key", Version = 1, Key = "FFEEDDCCBBAA99887766554433221100" });
        await new TransmitKeysToCommServiceScheduledTask().ExecuteAsync(program.ApiEnvironment, default);

        // As GET api/appinfo/servicekeys asks.
        var json = await program.ApiEnvironment.ResolveService<IMetaDataManager>().GetServiceKeysAsJsonAsync("Geheim#123");

        var export = JsonDocument.Parse(json).RootElement;
        Assert.Equal("1", export.GetProperty("Anlage").GetString());
        var key = Assert.Single(export.GetProperty("Keys").EnumerateArray());
        Assert.Equal("TrAServiceKey", key.GetProperty("No").GetString());
        Assert.Equal(2, key.GetProperty("Version").GetInt32());
    }

    [Fact]
    public async Task ReleasedTransactionOfAnOnlineComponentIsSentByTheCommunicationTasksAndMarkedTransmitted()
    {
        // The communication tasks open one database context for each step, side by side: the databases are files.
        var dir = Directory.CreateTempSubdirectory("comtask").FullName;
        try
        {
            var avOptions = new DbContextOptionsBuilder<AvDbContext>().UseSqlite($"DataSource={dir}/av.db").Options;
            await using (var av = new AvDbContext(avOptions, TimeProvider.System))
            {
                av.Database.EnsureCreated();
                if (await av.Anlagen.FindAsync(1L) == null) av.Anlagen.Add(new Anlage { Id = 1, Anlagennummer = "1", Datenbankname = "test" });
                await av.SaveChangesAsync();
            }
            var apiOptions = new DbContextOptionsBuilder<ApiDbContext>().UseSqlite($"DataSource={dir}/api.db;Default Timeout=30");
            ((IDbContextOptionsBuilderInfrastructure)apiOptions).AddOrUpdateExtension(new UnitTestOptionsExtension());

            // The communication tasks' services as Startup adds them, each scope a system environment of site 1.
            await using var program = new ProgramServicesOnSqlite(_url, $"{dir}/api.db", services =>
            {
                services.AddComTask();
                services.AddWeblateLocalization();
                services.AddScoped<IServiceResolver, ServiceResolver>();
                services.AddScoped<ApiEnvironmentResolver>();
                services.AddScoped(_ => new AvDbContext(avOptions, TimeProvider.System));
                services.AddScoped<IApiEnvironment>(sp => new SystemApiEnvironment(1,
                    new ApiDbContext(apiOptions.Options, TimeProvider.System, new NoDbColumnEncryptionProvider()),
                    sp.GetRequiredService<AvDbContext>(), sp.GetRequiredService<AutoMapper.IMapper>(),
                    sp.GetRequiredService<IStringLocalizer<L10n>>(), sp.GetRequiredService<IOptions<AppSettings>>(),
                    sp.GetRequiredService<IServiceResolver>(), sp.GetRequiredService<ILogger<SystemApiEnvironment>>()));
            });
            var comServer = new Kommunikationsgeraet { Bezeichnung = "COM server", IpOrHost = "comserver.local", Port = 8000 };
            var tk = new Tuerkomponente { Kommunikationsgeraet = comServer, LanbeNex = 4711, Aktiv = true, Defekt = false };
            var aktor = new Aktor { Tuerkomponente = tk, Aktornummer = 1 };
            var transaktion = new Transaktion { Aktor = aktor, Transaktionstyp = TransaktionsTyp.DownTapConfig, Transaktionsstatus = TransaktionsStatus.OnlineFreigegeben };
            await program.AddAsync(comServer, tk, aktor, transaktion);

            var comTasks = new ComTaskHostedService(program.Services.GetRequiredService<IComTasksService>());
            await comTasks.StartAsync(default);
            Transaktion Sent() => program.Db.Transaktionen.AsNoTracking().Single(t => t.Id == transaktion.Id);
            for (var i = 0; i < 300 && Sent().Transaktionsstatus != TransaktionsStatus.Abgeschlossen; i++) await Task.Delay(100);
            await comTasks.StopAsync(default);
            comTasks.Dispose();
            await comTasks.ExecuteTask!;

            Assert.Equal(TransaktionsStatus.Abgeschlossen, Sent().Transaktionsstatus);
            Assert.NotNull(Sent().Zeitpunktabschluss);
        }
        finally
        {
            SqliteConnection.ClearAllPools();
            Directory.Delete(dir, true);
        }
    }
}
