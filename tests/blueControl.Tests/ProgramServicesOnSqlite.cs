using AutoMapper;
using AutoMapper.EquivalencyExpression;
using blueControlAPI.Anlagenverwaltung.Datamodell.DatabaseContext;
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.ComTask;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Datamodell.Mappings;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Authentication;
using blueControlAPI.Helper.DbColumnEncryption.Providers;
using blueControlAPI.HostedServices.BackgroundTaskQueue;
using blueControlAPI.HostedServices.SchedulingTaskQueue;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Resources.Localization;
using blueControlAPI.WebSerial;
using blueControlAPI.Worker.CommClient;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace blueControl.Tests;

/// <summary>
/// The program's own services as Startup registers them (AddBlueControlDependency, the communication tasks, the
/// background queue, the scheduled tasks, web serial, SignalR and the gRPC clients, which open no connection until
/// called) over one
/// ApiDbContext on EF Core's SQLite provider in memory, with the site's system data and settings rows. Managers and
/// workers come through IApiEnvironment.ResolveService, as in the program; the environment is a system user of
/// site 1 without tenant. Stand-in only for the
/// translations, which the repository holds as empty files.
/// </summary>
public sealed class ProgramServicesOnSqlite : IAsyncDisposable
{
    private readonly SqliteConnection _connection;
    private readonly ServiceProvider _root;
    private readonly AsyncServiceScope _scope;

    public ApiDbContext Db { get; }
    public IApiEnvironment ApiEnvironment { get; }
    public IServiceProvider Services => _scope.ServiceProvider;

    /// <param name="whCommServerUrl">The communication server (WhComm:ServerUrl), e.g. its stand-in's.</param>
    /// <param name="dataSource">The SQLite database, a file where other connections join it.</param>
    /// <param name="addServices">Registrations added after the program's own.</param>
    public ProgramServicesOnSqlite(string whCommServerUrl = "https://localhost:1", string dataSource = ":memory:",
        Action<IServiceCollection> addServices = null)
    {
        _connection = new SqliteConnection($"DataSource={dataSource}");
        _connection.Open();
        var optionsBuilder = new DbContextOptionsBuilder<ApiDbContext>().UseSqlite(_connection);
        // Marks the context as a unit-test context, so OnModelCreating leaves out the seed data.
        ((IDbContextOptionsBuilderInfrastructure)optionsBuilder).AddOrUpdateExtension(new UnitTestOptionsExtension());
        Db = new ApiDbContext(optionsBuilder.Options, TimeProvider.System, new NoDbColumnEncryptionProvider());
        Db.Database.EnsureCreated();
        // The site's system data and settings rows, which the managers read when they are built.
        Track(new Systemdaten { Id = 1 });
        Track(new Systemeinstellungen { Id = 1 });
        Db.SaveChanges();
        Db.ChangeTracker.Clear();

        var mapper = new MapperConfiguration(config =>
        {
            config.AddCollectionMappers();
            config.AddMaps(typeof(MappingProfiles).Assembly);
        }).CreateMapper();
        var configuration = new ConfigurationBuilder()
            .AddInMemoryCollection(new Dictionary<string, string> { ["WhComm:ServerUrl"] = whCommServerUrl })
            .Build();

        var services = new ServiceCollection();
        services.AddSingleton(TimeProvider.System);
        services.AddSingleton(mapper);
        services.AddLogging();
        // The folder TemplateEngine copies the templates into, once a process.
        services.Configure<AppSettings>(settings => settings.ApplicationDataFolder = Path.Combine(Path.GetTempPath(), $"blueControl.Tests-{Environment.ProcessId}"));
        services.AddSignalR();
        services.AddWhCommGrpcClients(configuration.GetSection("WhComm"));
        services.AddWebSerialServices();
        services.AddBlueControlBackgroundTaskQueue();
        services.AddBlueControlScheduledTask();
        services.AddBlueControlDependency();
        services.AddComTask();
        services.AddScoped<IApiEnvironment>(_ => ApiEnvironment);
        addServices?.Invoke(services);
        _root = services.BuildServiceProvider();
        _scope = _root.CreateAsyncScope();
        ApiEnvironment = new SystemApiEnvironment(Db, mapper, _scope.ServiceProvider);
    }

    /// <summary>
    /// Stores the rows; text columns the model requires and the test leaves unset get empty text.
    /// </summary>
    public async Task AddAsync(params object[] entities)
    {
        foreach (object entity in entities) Track(entity);
        await Db.SaveChangesAsync();
        Db.ChangeTracker.Clear();
    }

    private void Track(object entity)
    {
        foreach (var property in Db.Model.FindEntityType(entity.GetType())!.GetProperties()
                     .Where(p => p.ClrType == typeof(string) && !p.IsNullable && p.PropertyInfo is { CanWrite: true }))
        {
            if (property.PropertyInfo!.GetValue(entity) == null) property.PropertyInfo.SetValue(entity, "");
        }
        Db.Add(entity);
    }

    public async ValueTask DisposeAsync()
    {
        await _scope.DisposeAsync();
        await _root.DisposeAsync();
        await Db.DisposeAsync();
        await _connection.DisposeAsync();
    }

    private sealed class SystemApiEnvironment(ApiDbContext dbContext, IMapper mapper, IServiceProvider services) : IApiEnvironment
    {
        private readonly IBlueControlPrincipal _principal = new BlueControlPrincipal(1, 1);
        private readonly Anlage _anlage = new() { Id = 1, Anlagennummer = "1", Datenbankname = "test" };
        private Benutzer _user;

        public ApiDbContext DbContext => dbContext;
        public AvDbContext AvDbContext => null;
        public IMapper Mapper => mapper;
        // The program's translation files are not in the repository: texts are their keys.
        public IStringLocalizer<L10n> Loc { get; } = new KeyLocalizer();
        public AppSettings Settings { get; } = new();
        public ILogger Log => NullLogger.Instance;

        public long GetAnlagenId() => _anlage.Id;
        public Anlage GetAnlage() => _anlage;
        public void SetAnlagenId(long anlagenId) { }
        public long GetUserId() => _principal.UserId;
        public Benutzer GetUser() => _user ?? dbContext.Benutzer.Find(_principal.UserId);
        public Mandant GetMandant() => null;
        public void SetUser(Benutzer benutzer) => _user = benutzer;
        public string GetUserSessionId() => string.Empty;
        public IBlueControlPrincipal GetUserPrincipal() => _principal;
        public IBlueControlPrincipal GetSystemUserPrincipal() => _principal;

        public TService ResolveService<TService>() where TService : class => services.GetRequiredService<TService>();
        public object ResolveService(Type serviceType) => services.GetRequiredService(serviceType);
        public IEnumerable<TService> ResolveServices<TService>() where TService : class => services.GetServices<TService>();

        public void Dispose() { }
        public ValueTask DisposeAsync() => ValueTask.CompletedTask;
    }

    private sealed class KeyLocalizer : IStringLocalizer<L10n>
    {
        public LocalizedString this[string name] => new(name, name, resourceNotFound: true);
        public LocalizedString this[string name, params object[] arguments] => this[name];
        public IEnumerable<LocalizedString> GetAllStrings(bool includeParentCultures) => [];
    }
}

/// <summary>
/// The options extension ApiDbContext.UnitTestActive looks for.
/// </summary>
internal sealed class UnitTestOptionsExtension : ITestExtension
{
    public bool IsUnitTest => true;

    public DbContextOptionsExtensionInfo Info => new ExtensionInfo(this);

    public void ApplyServices(IServiceCollection services) { }

    public void Validate(IDbContextOptions options) { }

    private sealed class ExtensionInfo(IDbContextOptionsExtension extension) : DbContextOptionsExtensionInfo(extension)
    {
        public override bool IsDatabaseProvider => false;
        public override string LogFragment => "UnitTest ";
        public override int GetServiceProviderHashCode() => 0;
        public override bool ShouldUseSameServiceProvider(DbContextOptionsExtensionInfo other) => other is ExtensionInfo;
        public override void PopulateDebugInfo(IDictionary<string, string> debugInfo) => debugInfo["UnitTest"] = "1";
    }
}
