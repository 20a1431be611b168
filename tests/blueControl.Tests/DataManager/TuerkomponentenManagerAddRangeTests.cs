using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.HostedServices.BackgroundTaskQueue;
using blueControlAPI.Interface.General;
using blueControlAPI.SignalR.Main;
using blueControlAPI.WebSerial.Connection;
using blueControlAPI.WhComm.Info;
using Grpc.Core;
using Grpc.Net.Client;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;
using Stand = blueControl.Tests.Worker.AuthenticationWorkerTests.Stand;

namespace blueControl.Tests.DataManager;

/// <summary>
/// Door components added in bulk (the BDE import's TuerkomponentenManager.AddRangeAsync) get their actuators,
/// on the project's own ApiDbContext on EF Core's SQLite provider in memory.
/// </summary>
public sealed class TuerkomponentenManagerAddRangeTests : IAsyncLifetime
{
    private readonly SqliteConnection _connection = new("DataSource=:memory:");
    private ApiDbContext _dbContext;
    private ServiceProvider _services;
    private IApiEnvironment _apiEnvironment;

    public async Task InitializeAsync()
    {
        (_dbContext, var mapper) = await PersonManagerListTests.CreateContextAsync(_connection);

        var services = new ServiceCollection().AddBlueControlDependency();
        services.AddSingleton(TimeProvider.System);
        services.AddSingleton(mapper);
        services.AddSingleton<ILoggerFactory>(NullLoggerFactory.Instance);
        services.AddSingleton(typeof(ILogger<>), typeof(NullLogger<>));
        services.AddSingleton<IBackgroundTaskQueue, BackgroundTaskQueueService>();
        // The communication server (its gRPC clients on a channel never called), the devices and the SignalR hub:
        // resolved on the way, not called when adding.
        services.AddSingleton(Stand.In<IHubContext<MainHub, IMainHubClient>>(new()));
        services.AddSingleton(Stand.In<IWebSerialConnectionManager>(new()));
        var channel = GrpcChannel.ForAddress("http://localhost");
        foreach (var client in typeof(Info.InfoClient).Assembly.GetTypes().Where(t => !t.IsAbstract && typeof(ClientBase).IsAssignableFrom(t)))
            services.AddSingleton(client, Activator.CreateInstance(client, channel));
        services.AddScoped<IApiEnvironment>(sp => _apiEnvironment);
        _services = services.BuildServiceProvider();
        _apiEnvironment = new PersonManagerListTests.TestApiEnvironment(_dbContext, mapper, _services);

        // The system rows, the principal's user (Id 1) and a component that already has actuator number 40.
        _dbContext.Systemdaten.Add(new Systemdaten { Id = 1, Systemnummer = "1" });
        _dbContext.Systemeinstellungen.Add(new Systemeinstellungen { Id = 1, PinSilentAlarm = "" });
        _dbContext.Benutzer.Add(new Benutzer { BenutzerName = "admin", NameKurz = "AD", Passwort = "", Benutzergruppe = new Benutzergruppe { Bezeichnung = "Admin" } });
        var vorhanden = new Tuerkomponente { KomponentenId = 1, LanbeNex = 1, Depot = true, AnzahlAktoren = 1 };
        _dbContext.Aktoren.Add(new Aktor { Aktornummer = 40, Bezeichnung = "", Tuerkomponente = vorhanden });
        await _dbContext.SaveChangesAsync();
        _dbContext.ChangeTracker.Clear();
    }

    public async Task DisposeAsync()
    {
        await _dbContext.DisposeAsync();
        await _services.DisposeAsync();
        await _connection.DisposeAsync();
    }

    [Fact]
    public async Task EachComponentGetsItsActuatorsNumberedOnFromTheCurrentMaximum()
    {
        Tuerkomponente[] neue =
        [
            new() { KomponentenId = 11, LanbeNex = 11, Bauform = TuerkomponenteDTO.Bauformen.Zylinder, AnzahlAktoren = 2 },
            new() { KomponentenId = 12, LanbeNex = 12, Bauform = TuerkomponenteDTO.Bauformen.Zylinder, AnzahlAktoren = 1 },
        ];

        // As BdeImportWorker adds a chunk: inside its own transaction handling (withTransaction false).
        await new TuerkomponentenManager(_apiEnvironment).AddRangeAsync(neue, _apiEnvironment.GetUserPrincipal(), false);

        _dbContext.ChangeTracker.Clear();
        var aktoren = await _dbContext.Aktoren.Where(a => a.Aktornummer != 40).OrderBy(a => a.Aktornummer).ToListAsync();
        Assert.Equal([(neue[0].Id, 41L), (neue[0].Id, 42L), (neue[1].Id, 43L)], aktoren.Select(a => (a.TuerkomponenteId, a.Aktornummer)));
    }
}
