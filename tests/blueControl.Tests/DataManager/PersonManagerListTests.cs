/*
 * Runs PersonManager's list queries against the project's ApiDbContext on one in-memory SQLite
 * connection. xUnit creates a new class instance for each fact, so InitializeAsync builds a fresh
 * database every time: it opens the connection, creates the schema and builds the mapper. It then
 * wires a small service provider whose IApiEnvironment is the TestApiEnvironment, and saves two
 * departments and four persons. Each fact builds a PersonManager over that environment and checks
 * the returned page's rows, order and count. DisposeAsync releases the context, the services and
 * the connection.
 */
using AutoMapper;
using AutoMapper.EquivalencyExpression;
using blueControlAPI.Anlagenverwaltung.Datamodell.DatabaseContext;
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Datamodell.Mappings;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Authentication;
using blueControlAPI.Helper.DbColumnEncryption.Providers;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Resources.Localization;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace blueControl.Tests.DataManager;

/// <summary>
/// The person list of the web API (PersonenController.GetItemsAsync) is IPersonManager.GetPersonsAsync.
/// Here it runs on the project's own ApiDbContext, on EF Core's SQLite provider in memory.
/// </summary>
public sealed class PersonManagerListTests : IAsyncLifetime
{
    /// <summary>
    /// The in-memory database exists only while this connection stays open, so the context is
    /// handed the connection itself rather than a connection string. This makes the schema creation
    /// and every query use the same database.
    /// </summary>
    private readonly SqliteConnection _connection = new("DataSource=:memory:");
    private ApiDbContext _dbContext;
    private ServiceProvider _services;
    private TestApiEnvironment _apiEnvironment;
    private long _einkaufId;
    private long _vertriebId;

    public async Task InitializeAsync()
    {
        // The connection is opened before the context gets it, so EF Core leaves it open between
        // operations; if it closed, the in-memory database would be lost.
        await _connection.OpenAsync();
        var optionsBuilder = new DbContextOptionsBuilder<ApiDbContext>().UseSqlite(_connection);
        // Marks the context as a unit-test context, so OnModelCreating leaves out the seed data.
        ((IDbContextOptionsBuilderInfrastructure)optionsBuilder).AddOrUpdateExtension(new UnitTestOptionsExtension());
        _dbContext = new ApiDbContext(optionsBuilder.Options, TimeProvider.System, new NoDbColumnEncryptionProvider());
        // EnsureCreatedAsync builds the schema straight from the model, without migrations. It
        // must come after the unit-test extension is added, so that no seed rows are inserted.
        await _dbContext.Database.EnsureCreatedAsync();

        var mapper = new MapperConfiguration(config =>
        {
            config.AddCollectionMappers();
            config.AddMaps(typeof(MappingProfiles).Assembly);
        }).CreateMapper();

        // The container is deliberately minimal: TestApiEnvironment resolves through
        // GetRequiredService, so a request for any service not registered here throws instead of
        // returning null.
        var services = new ServiceCollection();
        services.AddSingleton(TimeProvider.System);
        services.AddSingleton<ILoggerFactory>(NullLoggerFactory.Instance);
        services.AddSingleton(typeof(ILogger<>), typeof(NullLogger<>));
        services.AddScoped<ISystemeinstellungenManager, SystemeinstellungenManager>();
        // The lambda reads the field when it is resolved, not now. _apiEnvironment is still null
        // at this point and is assigned right after the provider is built, before anything
        // resolves it.
        services.AddScoped<IApiEnvironment>(sp => _apiEnvironment);
        _services = services.BuildServiceProvider();
        // The environment needs the built provider, and the provider's factory needs the
        // environment; assigning the field after BuildServiceProvider breaks that cycle.
        _apiEnvironment = new TestApiEnvironment(_dbContext, mapper, _services);

        var einkauf = new Abteilung { Bezeichnung = "Einkauf", Beschreibung = "" };
        var vertrieb = new Abteilung { Bezeichnung = "Vertrieb", Beschreibung = "" };
        _dbContext.Abteilungen.AddRange(einkauf, vertrieb);
        await _dbContext.SaveChangesAsync();
        _einkaufId = einkauf.Id;
        _vertriebId = vertrieb.Id;

        // Insertion order (Zeller, Albrecht, Meier, Ohne) and personnel numbers (3, 1, 2, 4) both
        // differ from surname order, so a correct sort is visible. The fourth person has no
        // department and must still appear when no department filter is set.
        _dbContext.Personen.AddRange(
            NewPerson("Anna", "Zeller", "3", _einkaufId),
            NewPerson("Bernd", "Albrecht", "1", _einkaufId),
            NewPerson("Clara", "Meier", "2", _vertriebId),
            NewPerson("Dora", "Ohne", "4", null));
        await _dbContext.SaveChangesAsync();
        // Detaches the seeded entities. Otherwise identity resolution could hand back tracked
        // copies, which would hide the row values that ExecuteUpdateAsync writes straight to the
        // database.
        _dbContext.ChangeTracker.Clear();
    }

    private static Person NewPerson(string vorname, string nachname, string personalnummer, long? abteilungId)
    {
        var person = new Person { Vorname = vorname, Nachname = nachname, Personalnummer = personalnummer, AbteilungId = abteilungId, Personenart = PersonDTO.Personenarten.Normal };
        // The model makes every text column of the person required (nullable reference types are on);
        // the columns this test does not use get empty text.
        foreach (var property in typeof(Person).GetProperties().Where(p => p.PropertyType == typeof(string) && p.CanWrite && p.GetValue(person) == null))
            property.SetValue(person, "");
        return person;
    }

    public async Task DisposeAsync()
    {
        await _dbContext.DisposeAsync();
        await _services.DisposeAsync();
        await _connection.DisposeAsync();
    }

    [Fact]
    public async Task DepartmentFilterReturnsOnlyThatDepartmentsPersonsSortedByName()
    {
        var personManager = new PersonManager(_apiEnvironment);

        // A page of 10 holds every seeded person, so the result shows the whole filtered set. Only
        // the two Einkauf persons pass the filter, and they come back ascending by surname; the
        // Vertrieb person and the one without a department drop out.
        var result = await personManager.GetPersonsAsync(new PersonDTO.ListQueryParameters
        {
            Abteilungen = [_einkaufId],
            Page = 0,
            PageSize = 10,
            SortBy = nameof(PersonDTO.Nachname),
            Sort = SortType.ASC,
        });

        Assert.Equal(["Albrecht", "Zeller"], result.Data.Select(p => p.Nachname));
        Assert.All(result.Data, p => Assert.Equal(_einkaufId, p.AbteilungId));
        // TotalRecordCount counts the filtered rows, 2, not the 4 rows of the table.
        Assert.Equal(2, result.Paging.TotalRecordCount);
    }

    [Fact]
    public async Task EmptyFilterListsRestrictNothingAndTheTextFilterNarrowsByName()
    {
        var personManager = new PersonManager(_apiEnvironment);

        // With neither department list nor text filter, nothing is narrowed, and the person with a
        // null AbteilungId is included.
        var all = await personManager.GetPersonsAsync(new PersonDTO.ListQueryParameters
        {
            Page = 0,
            PageSize = 10,
            SortBy = nameof(PersonDTO.Nachname),
            Sort = SortType.ASC,
        });
        // The lower-case text still finds the capitalised surname, so the filter matches
        // regardless of case for this input; no other seeded name contains it.
        var byText = await personManager.GetPersonsAsync(new PersonDTO.ListQueryParameters
        {
            FilterText = "mei",
            Page = 0,
            PageSize = 10,
            SortBy = nameof(PersonDTO.Nachname),
            Sort = SortType.ASC,
        });

        Assert.Equal(["Albrecht", "Meier", "Ohne", "Zeller"], all.Data.Select(p => p.Nachname));
        Assert.Equal(["Meier"], byText.Data.Select(p => p.Nachname));
    }

    [Fact]
    public async Task AssignmentListLeavesOutOnlyPersonsMarkedForDeletion()
    {
        // Bypasses the change tracker and writes the rows directly: one person is set explicitly
        // unmarked and one marked, while the other two keep their seeded value.
        await _dbContext.Personen.Where(p => p.Nachname == "Meier").ExecuteUpdateAsync(s => s.SetProperty(p => p.Loeschkennzeichen, false));
        await _dbContext.Personen.Where(p => p.Nachname == "Ohne").ExecuteUpdateAsync(s => s.SetProperty(p => p.Loeschkennzeichen, true));
        var personManager = new PersonManager(_apiEnvironment);

        var result = await personManager.GetPersonsForSchliessmedienAssignmentAsync(0, 10, nameof(PersonDTO.Nachname), SortType.ASC, null, null);

        // Only the person marked for deletion is left out; the explicitly unmarked person and the
        // two untouched ones remain, in surname order.
        Assert.Equal(["Albrecht", "Meier", "Zeller"], result.Data.Select(p => p.Nachname));
    }

    /// <summary>
    /// The request environment the managers are handed: the test's context, mapper and services,
    /// a system user and no tenant (so no tenant filter applies).
    /// </summary>
    private sealed class TestApiEnvironment(ApiDbContext dbContext, IMapper mapper, IServiceProvider services) : IApiEnvironment
    {
        /// <summary>
        /// One principal serves both as the user and as the system principal, and GetUserId returns
        /// its UserId.
        /// </summary>
        private readonly IBlueControlPrincipal _principal = new BlueControlPrincipal(1, 1);

        public ApiDbContext DbContext => dbContext;
        public AvDbContext AvDbContext => null;
        public IMapper Mapper => mapper;
        public IStringLocalizer<L10n> Loc => null;
        public AppSettings Settings { get; } = new();
        public ILogger Log => NullLogger.Instance;

        public long GetAnlagenId() => 1;
        public Anlage GetAnlage() => null;
        public void SetAnlagenId(long anlagenId) { }
        public long GetUserId() => _principal.UserId;
        public Benutzer GetUser() => null;
        public Mandant GetMandant() => null;
        public void SetUser(Benutzer benutzer) { }
        public string GetUserSessionId() => string.Empty;
        public IBlueControlPrincipal GetUserPrincipal() => _principal;
        public IBlueControlPrincipal GetSystemUserPrincipal() => _principal;

        /// <summary>
        /// Resolves from the test's root provider, so scoped registrations behave as one instance
        /// for the whole test.
        /// </summary>
        public TService ResolveService<TService>() where TService : class => services.GetRequiredService<TService>();
        public object ResolveService(Type serviceType) => services.GetRequiredService(serviceType);
        public IEnumerable<TService> ResolveServices<TService>() where TService : class => services.GetServices<TService>();

        public void Dispose() { }
        public ValueTask DisposeAsync() => ValueTask.CompletedTask;
    }
}
