/*
 * Builds and configures the Entity Framework Core context for SQL Server used across the API.
 * CreateInstance picks a column encryption provider from the key it is given and builds the
 * context. The encrypted-column convention, the shared interceptor and the global model rules are
 * applied during configuration and model building. SaveChanges and SaveChangesAsync take the
 * acting user and stamp creation and change data on tracked BaseDataFields entities before
 * persisting. The constructor also publishes the new instance through the static
 * ApiDbContextInterceptor.Current, so that static state always points at the most recently
 * constructed context.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using blueControlAPI.Datamodell.Conventions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper.DbColumnEncryption.Providers;

namespace blueControlAPI.Datamodell.DatabaseContext;
public sealed partial class ApiDbContext : DbContext
{
    /// <summary>
    /// Kept after construction because UnitTestActive reads the option extensions from it when the
    /// model is built.
    /// </summary>
    readonly DbContextOptions<ApiDbContext> _options;
    /// <summary>
    /// Every audit timestamp written by EnrichWithUserAndDateInformations comes from this provider
    /// instead of the system clock, so whatever TimeProvider is injected decides the stored times.
    /// </summary>
    readonly TimeProvider _timeProvider;
    /// <summary>
    /// The encryption provider this context uses for encrypted columns; it is internal and
    /// settable, so code in the same assembly can swap it after construction.
    /// </summary>
    internal DbColumnEncryptionProvider DbColumnEncryption { get; set; }

    /// <summary>
    /// The options are passed to the base DbContext and also kept for later inspection, before the
    /// static interceptor state is updated.
    /// </summary>
    public ApiDbContext(DbContextOptions<ApiDbContext> options, TimeProvider timeProvider, DbColumnEncryptionProvider dbColumnEncryptionProvider) : base(options)
    {
        _options = options;
        _timeProvider = timeProvider;
        DbColumnEncryption = dbColumnEncryptionProvider;

        // This is a static assignment, so each new ApiDbContext replaces the previous value of
        // Current, whichever context that was.
        ApiDbContextInterceptor.Current = this;
    }

    /// <summary>
    /// Factory for callers without dependency injection; an existing options object is used as a
    /// starting point and then forced onto SQL Server with the given connection string.
    /// </summary>
    public static ApiDbContext CreateInstance(DbContextOptions<ApiDbContext>? options, string? connectionString, byte[]? aes128EncryptionKey, TimeProvider timeProvider)
    {
        // Passing the existing options into the builder carries over their extensions, such as a
        // test extension that UnitTestActive later looks for; with null options the builder starts
        // empty.
        var contextOptionsBuilder = options != null ? new DbContextOptionsBuilder<ApiDbContext>(options) : new DbContextOptionsBuilder<ApiDbContext>();
        // UseSqlServer is applied even when the incoming options already name a provider, so the
        // connection string given here is the one the built options hold.
        contextOptionsBuilder.UseSqlServer(connectionString);

        // Only a key of exactly 16 bytes turns on AES-GCM column encryption; for example, a
        // 16-byte key yields Aesgcm128DbColumnEncryptionProvider, while null, 24 or 32 bytes all
        // fall back to NoDbColumnEncryptionProvider without any error.
        var encryptionProvider = (aes128EncryptionKey != null && aes128EncryptionKey.Length == 16)
            ? new Aesgcm128DbColumnEncryptionProvider(aes128EncryptionKey)
            : (DbColumnEncryptionProvider)new NoDbColumnEncryptionProvider();

        // The constructor runs from here too, so a context made by the factory also becomes
        // ApiDbContextInterceptor.Current.
        return new ApiDbContext(contextOptionsBuilder.Options, timeProvider, encryptionProvider);
    }

    // fuegt die Entity-Konvention für verschlüsselte Datenbankspalten in das ApiDbContext ein (createor function)
    protected override void ConfigureConventions(ModelConfigurationBuilder configurationBuilder) => configurationBuilder.Conventions.Add(serviceProvider => new EncryptedPropertyConvention(serviceProvider.GetRequiredService<Microsoft.EntityFrameworkCore.Metadata.Conventions.Infrastructure.ProviderConventionSetBuilderDependencies>()));

    /// <summary>
    /// EF Core calls this for each context instance when it is configured, and every instance
    /// registers the same static interceptor object.
    /// </summary>
    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        // The interceptor is shared rather than created per context, which is why
        // EnqueueAfterChangesPersistedAction passes this context along to it.
        optionsBuilder.AddInterceptors(ApiDbContextInterceptor.Instance);
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // The base implementation runs first, so the rules that follow are applied on top of it.
        base.OnModelCreating(modelBuilder);

        // Disable cascade deletions globally and default to "Restrict" foreign keys
        foreach (var relationship in modelBuilder.Model.GetEntityTypes().SelectMany(entity => entity.GetForeignKeys()))
        {
            // >>> Owned entities are deleted together with their owner
            relationship.DeleteBehavior = relationship.IsOwnership ? DeleteBehavior.Cascade : DeleteBehavior.Restrict;
        }

        // SQL Server identity columns start at 1 and increase by 1, so the first inserted row of
        // each table gets key 1, the next 2, and so on.
        modelBuilder.UseIdentityColumns(1L, 1);

        // Entity mappings are applied after the global delete and identity rules above and before
        // any seeding.
        EntityDefinition(modelBuilder);

        // Seed data is left out of the model when the options carry a test extension that reports
        // a unit test, so test databases start without it.
        if (UnitTestActive())
            return;

        DataSeed(modelBuilder);
    }

    /// <summary>
    /// Takes the first ITestExtension among the option extensions; when there is none, the
    /// null-conditional gives null, and null == true is false, so only an explicit IsUnitTest of
    /// true counts as a unit test.
    /// </summary>
    public bool UnitTestActive() => _options.Extensions.OfType<ITestExtension>().FirstOrDefault()?.IsUnitTest == true;
    /// <summary>
    /// The user may be null; the timestamps are still set, but the user id columns keep whatever
    /// they held before.
    /// </summary>
    public int SaveChanges(Benutzer? currentUser)
    {
        // Stamping happens before the base save, so the stamped values are written in the same
        // round trip as the rest of the changes.
        EnrichWithUserAndDateInformations(currentUser);
        return base.SaveChanges();
    }
    /// <summary>
    /// Same stamping as the synchronous overload; the cancellation token is only forwarded to the
    /// base save, since the stamping step itself does not await anything.
    /// </summary>
    public async Task<int> SaveChangesAsync(Benutzer? currentUser, CancellationToken cancellationToken = default)
    {
        EnrichWithUserAndDateInformations(currentUser);
        // The result is the number of state entries written, as returned by the base
        // SaveChangesAsync.
        var result = await base.SaveChangesAsync(cancellationToken);
        return result;
    }

    /// <summary>
    /// Queues an action to be executed after changes related to this DB context have been persisted
    /// </summary>
    public void EnqueueAfterChangesPersistedAction(Func<Task> action) => ApiDbContextInterceptor.EnqueueAfterChangesPersistedAction(this, action);

    /// <summary>
    /// Reads the clock once, so all entities stamped in one save share the same timestamp; only
    /// tracked entries whose type is BaseDataFields or derives from it are visited.
    /// </summary>
    void EnrichWithUserAndDateInformations(Benutzer? currentUser)
    {
        // GetUtcNow returns a DateTimeOffset, and UtcDateTime turns it into a DateTime of kind Utc
        // for the DateTime properties.
        var utcNow = _timeProvider.GetUtcNow().UtcDateTime;
        // Befülle/aktualisiere relevante BaseFields-Eigenschaften bei allen hinzugefügten oder geänderten Entitäten.
        foreach (var entityEntry in ChangeTracker.Entries<BaseDataFields>())
        {
            // Added entries get creation and change data, Modified entries get change data only,
            // and every other state skips the stamping below.
            switch (entityEntry.State)
            {
                // For example, a new entity saved by a user with Id 7 gets Erstellt, Geaendert,
                // ErstelltBenutzerId and GeaendertBenutzerId set, the two ids to 7 and both times
                // to the same utcNow.
                case EntityState.Added:
                    // "Erstellt"-Daten nur beim erstmaligen Hinzufügen setzen
                    entityEntry.Property(e => e.Erstellt).CurrentValue = utcNow;
                    // With no current user, ErstelltBenutzerId is left as the caller set it, which
                    // may be its default value.
                    if (currentUser != null)
                        entityEntry.Property(e => e.ErstelltBenutzerId).CurrentValue = currentUser.Id;
                    break;
                // break only leaves the switch, so control goes on to the Geaendert stamping after
                // it.
                case EntityState.Modified:
                    break;
                // Covers Unchanged, Deleted and Detached entries.
                default:
                    // Here continue applies to the foreach loop, not the switch, so these entries
                    // skip the Geaendert stamping and keep their stored values.
                    continue;
            }

            // "Geändert"/"GeändertBenutzer" bei hinzugefügten und geänderten Entitäten immer setzen
            entityEntry.Property(e => e.Geaendert).CurrentValue = utcNow;
            // Modified entries get a new GeaendertBenutzerId only when a user is given; otherwise
            // the previous editor id stays.
            if (currentUser != null)
                entityEntry.Property(e => e.GeaendertBenutzerId).CurrentValue = currentUser.Id;
        }
    }

    /// <summary>
    /// EF Core includes each entity type exposed through these DbSet properties in the model and
    /// assigns the property values when the context is constructed, so they are not null even
    /// though nothing here sets them.
    /// </summary>
    public DbSet<Abteilung> Abteilungen { get; set; }
    public DbSet<Aktor> Aktoren { get; set; }
    public DbSet<AktorZuBerechtigungsgruppe> AktorZuBerechtigungsgruppen { get; set; }
    public DbSet<AktorZuBerechtigungsgruppenbaustein> AktorZuBerechtigungsgruppenbausteinen { get; set; }
    public DbSet<Alarm> Alarme { get; set; }
    public DbSet<AlarmEinstellung> AlarmEinstellungen { get; set; }
    public DbSet<AlarmEinstellungBenutzer> AlarmEinstellungBenutzer { get; set; }
    public DbSet<AlarmEmailWeiterleitung> AlarmEmailWeiterleitung { get; set; }
    public DbSet<Anzeigeeinstellung> Anzeigeeinstellungen { get; set; }
    public DbSet<AnzeigeFilter> AnzeigeFilter { get; set; }
    public DbSet<Aufbuchberechtigung> Aufbuchberechtigung { get; set; }
    public DbSet<AufbuchberechtigungOrt> AufbuchberechtigungOrt { get; set; }
    public DbSet<AufbuchberechtigungZeit> AufbuchberechtigungZeit { get; set; }
    public DbSet<AufbuchIntervall> AufbuchIntervalle { get; set; }
    public DbSet<BdeDatei> BdeDatei { get; set; }
    public DbSet<Benutzer> Benutzer { get; set; }
    public DbSet<Benutzergruppe> Benutzergruppen { get; set; }
    public DbSet<BenutzergruppeBerechtigung> BenutzergruppeBerechtigungen { get; set; }
    /// <summary>
    /// Kept for existing callers; any use of this set produces a compiler warning carrying the
    /// message above.
    /// </summary>
    [Obsolete("Nach Möglichkeit die DbSets des konkreten Typs verwenden: AktorZuBerechtigungsgruppenbausteinen, AktorZuBerechtigungsgruppen, BerechtigungsgruppenbausteinZuBerechtigungsgruppen, Gruppenschliessungen und Einzelschliessungen")]
    public DbSet<Berechtigung> Berechtigungen { get; set; }
    public DbSet<Berechtigungsgruppe> Berechtigungsgruppen { get; set; }
    public DbSet<Berechtigungsgruppenbaustein> Berechtigungsgruppenbausteine { get; set; }
    public DbSet<BerechtigungsgruppenbausteinZuBerechtigungsgruppe> BerechtigungsgruppenbausteinZuBerechtigungsgruppen { get; set; }
    public DbSet<Datensatzsperre> Datensatzsperren { get; set; }
    public DbSet<DfgKalender> DFGKalender { get; set; }
    public DbSet<Einzelschliessung> Einzelschliessungen { get; set; }
    public DbSet<EinzelschliessungBackup> EinzelschliessungenBackup { get; set; }
    public DbSet<EntraIdGroupMapping> EntraIdGroupMappings { get; set; }
    public DbSet<EntraIdUserAttributeMapping> EntraIdUserAttributeMappings { get; set; }
    public DbSet<EntraIdVerbindung> EntraIdVerbindungen { get; set; }
    public DbSet<Event> Events { get; set; }
    public DbSet<EventOnlineComponentAccessAuthorized> EventOnlineComponentAccessAuthorized { get; set; }
    public DbSet<EventOnlineComponentAccessBlocked> EventOnlineComponentAccessBlocked { get; set; }
    public DbSet<EventOnlineComponentFirmwareupdate> EventOnlineComponentFirmwareupdate { get; set; }
    public DbSet<EventOnlineComponentMonitoring> EventOnlineComponentMonitoring { get; set; }
    public DbSet<EventOnlineComponentSystem> EventOnlineComponentSystem { get; set; }
    public DbSet<EventOnlineComponentTime> EventOnlineComponentTime { get; set; }
    public DbSet<EventTapBookUpError> EventTapBookUpErrors { get; set; }
    public DbSet<EventTkAccessFreeChoiceOfLocker> EventTkAccessFreeChoiceOfLocker { get; set; }
    public DbSet<EventTkAccessStandard> EventTkAccessStandards { get; set; }
    public DbSet<EventTkEventListLevelReached> EventTkEventListLevelReached { get; set; }
    public DbSet<EventUnknownComponent> EventUnknownComponent { get; set; }
    public DbSet<FeiertagAllgemein> FeiertageAllgemein { get; set; }
    public DbSet<FeiertagRegional> FeiertageRegional { get; set; }
    public DbSet<FeldAenderungsprotokoll> FeldAenderungsprotokolle { get; set; }
    public DbSet<Feldsteuerung> Feldsteuerung { get; set; }
    public DbSet<Firma> Firmen { get; set; }
    public DbSet<Firmeneinheit> Firmeneinheiten { get; set; }
    public DbSet<Firmwareupdate> Firmwareupdates { get; set; }
    public DbSet<FirmwareupdateKompatibilitaet> FirmwareupdateKompatibilitaeten { get; set; }
    public DbSet<FirmwareupdateTuerkomponente> FirmwareupdateTuerkomponenten { get; set; }
    public DbSet<FirmwareupdateTouchTerminal> FirmwareupdateTouchTerminal { get; set; }
    public DbSet<FirmwareupdateZkz> FirmwareupdateZkz { get; set; }
    public DbSet<Gebaeude> Gebaeude { get; set; }
    public DbSet<Gruppenschliessung> Gruppenschliessungen { get; set; }
    public DbSet<HotelArbeitsplatz> HotelArbeitsplaetze { get; set; }
    public DbSet<HotelBereich> HotelBereiche { get; set; }
    public DbSet<Kommunikationsgeraet> Kommunikationsgeraete { get; set; }
    public DbSet<Kommunikationsgruppe> Kommunikationsgruppen { get; set; }
    public DbSet<Kostenstelle> Kostenstellen { get; set; }
    public DbSet<Kryptokey> Kryptokeys { get; set; }
    public DbSet<Land> Laender { get; set; }
    public DbSet<LdapGroupMapping> LdapGroupMappings { get; set; }
    public DbSet<LdapUserAttributeMapping> LdapUserAttributeMappings { get; set; }
    public DbSet<LdapVerbindung> LdapVerbindungen { get; set; }
    public DbSet<Lizenz> Lizenzen { get; set; }
    public DbSet<Mandant> Mandanten { get; set; }
    public DbSet<MandantStandort> MandantenStandorte { get; set; }
    public DbSet<MiddlewareZugang> MiddlewareZugaenge { get; set; }
    public DbSet<MiddlewareSecurityProtokoll> MiddlewareSecurityProtokoll { get; set; }
    public DbSet<MiddlewareZugriffsProtokoll> MiddlewareZugriffsProtokoll { get; set; }
    public DbSet<NetzwerkKonfiguration> NetzwerkKonfigurationen { get; set; }
    public DbSet<Notiz> Notizen { get; set; }
    public DbSet<NotizBenutzer> NotizenBenutzer { get; set; }
    public DbSet<Person> Personen { get; set; }
    public DbSet<PersonReserveBezeichnung> PersonReserveBezeichnungen { get; set; }
    public DbSet<PersonReserveWm1> PersonReserveWm1 { get; set; }
    public DbSet<PersonReserveWm2> PersonReserveWm2 { get; set; }
    public DbSet<PersonReserveWm3> PersonReserveWm3 { get; set; }
    public DbSet<PersonReserveWm4> PersonReserveWm4 { get; set; }
    public DbSet<PersonReserveWm5> PersonReserveWm5 { get; set; }
    public DbSet<PreCacheCounter> PreCacheCounter { get; set; }
    public DbSet<ProgrammierAdapter> ProgrammierAdapter { get; set; }
    public DbSet<Programmiergeraet> Programmiergeraete { get; set; }
    public DbSet<Programmierkarte> Programmierkarten { get; set; }
    public DbSet<ProgrammierkartewechselHistorie> ProgrammierkartenwechselHistorie { get; set; }
    public DbSet<ProtokollArchiv> ProtokollArchive { get; set; }
    public DbSet<ProtokollVorlage> ProtokollVorlagen { get; set; }
    public DbSet<Region> Regionen { get; set; }
    public DbSet<SatzAenderungsprotokoll> SatzAenderungsprotokolle { get; set; }
    public DbSet<Schliessgruppe> Schliessgruppen { get; set; }
    public DbSet<Schliessmedium> Schliessmedien { get; set; }
    public DbSet<SchliessmediumAkkuHistorie> SchliessmedienAkkuHistorie { get; set; }
    public DbSet<SchliessmediumAktion> SchliessmedienAktionen { get; set; }
    public DbSet<SchliessmediumwechselHistorie> SchliessmedienwechselHistorie { get; set; }
    public DbSet<ServiceTuerkomponente> ServiceTuerkomponenten { get; set; }
    public DbSet<Sondertag> Sondertage { get; set; }
    public DbSet<Standort> Standorte { get; set; }
    public DbSet<ServiceHubProduct> ServiceHubProducts { get; set; }
    public DbSet<Systemdaten> Systemdaten { get; set; }
    public DbSet<Systemeinstellungen> Systemeinstellungen { get; set; }
    public DbSet<SysteminfoAnsprechpartner> SysteminfoAnsprechpartner { get; set; }
    public DbSet<SysteminfoHeader> SysteminfoHeader { get; set; }
    public DbSet<SysteminfoHistorie> SysteminfoHistorie { get; set; }
    public DbSet<Systemprotokoll> Systemprotokolle { get; set; }
    public DbSet<TokenBlacklist> TokenBlacklist { get; set; }
    public DbSet<TouchTerminal> TouchTerminal { get; set; }
    public DbSet<Transaktion> Transaktionen { get; set; }
    public DbSet<Tuer> Tueren { get; set; }
    public DbSet<Tuerart> Tuerarten { get; set; }
    public DbSet<Tuergruppe> Tuergruppen { get; set; }
    public DbSet<Tuerkomponente> Tuerkomponenten { get; set; }
    public DbSet<TuerkomponentenAktion> TuerkomponentenAktion { get; set; }
    public DbSet<TuerkomponentenBatterieHistorie> TuerkomponentenBatterieHistorie { get; set; }
    public DbSet<TuerkomponentenSchliessungenHistorie> TuerkomponentenSchliessungenHistorie { get; set; }
    public DbSet<TuerkomponentenZeitprofil> TuerkomponentenZeitprofile { get; set; }
    public DbSet<TuerkomponentewechselHistorie> TuerkomponentewechselHistorie { get; set; }
    public DbSet<TuerReserveBezeichnung> TuerReserveBezeichnungen { get; set; }
    public DbSet<TuerReserveWm1> TuerReserveWm1 { get; set; }
    public DbSet<TuerReserveWm2> TuerReserveWm2 { get; set; }
    public DbSet<TuerReserveWm3> TuerReserveWm3 { get; set; }
    public DbSet<TuerReserveWm4> TuerReserveWm4 { get; set; }
    public DbSet<TuerReserveWm5> TuerReserveWm5 { get; set; }
    public DbSet<Verwaltungsstelle> Verwaltungsstellen { get; set; }
    public DbSet<VnBefehlGlobal> VnBefehleGlobal { get; set; }
    public DbSet<VnBefehlGlobalIdentmedium> VnBefehlGlobalIdentmedien { get; set; }
    public DbSet<VnBefehlGlobalResponse> VnBefehlGlobalResponses { get; set; }
    public DbSet<VnBefehlLocal> VnBefehleLocal { get; set; }
    public DbSet<VnBefehlLocalIdentmedium> VnBefehlLocalIdentmedien { get; set; }
    public DbSet<Webhook> Webhooks { get; set; }
    public DbSet<ZeitprofilHeader> ZeitprofilHeader { get; set; }
}
