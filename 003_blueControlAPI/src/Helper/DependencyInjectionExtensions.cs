/*
 * Registers the application's services in the dependency injection container through a single
 * extension method on IServiceCollection, which hands the same collection back so startup code can
 * keep chaining calls. It first configures framework features: access to the current HTTP context,
 * the TempData cookie, an in-memory cache and password hashing. It then maps data-manager,
 * event-detail, worker and helper interfaces to their implementations, nearly all with a per-scope
 * lifetime. Several interfaces get more than one implementation; resolving IEnumerable of such an
 * interface yields every registration in the order written here, while a single injection gets the
 * last one. Among the application's own types, Metrics and LockRouteHandler are the singletons, so
 * they must not take any scoped service from this list through their constructors.
 */
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DataManager.Events.Details.OnlineComponent.AccessAuthorized;
using blueControlAPI.Datamodell.DataManager.Events.Details.OnlineComponent.AccessBlocked;
using blueControlAPI.Datamodell.DataManager.Events.Details.OnlineComponent.Firmwareupdate;
using blueControlAPI.Datamodell.DataManager.Events.Details.OnlineComponent.Monitoring;
using blueControlAPI.Datamodell.DataManager.Events.Details.OnlineComponent.System;
using blueControlAPI.Datamodell.DataManager.Events.Details.OnlineComponent.Time;
using blueControlAPI.Datamodell.DataManager.Events.Details.Tap;
using blueControlAPI.Datamodell.DataManager.Events.Details.Tuerkomponente;
using blueControlAPI.Datamodell.DataManager.NotificationProvider;
using blueControlAPI.Helper.Berechtigungen;
using blueControlAPI.Helper.Filter;
using blueControlAPI.Helper.Templates;
using blueControlAPI.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.DataManager.Events.Details;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.Berechtigungen;
using blueControlAPI.Interface.Helper.Templates;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Interface.Worker.Authentication;
using blueControlAPI.Interface.Worker.Berechtigungen;
using blueControlAPI.Interface.Worker.Tuerkomponenten;
using blueControlAPI.Observability;
using blueControlAPI.SignalR.Main;
using blueControlAPI.Worker;
using blueControlAPI.Worker.Authentication;
using blueControlAPI.Worker.BdeImport;
using blueControlAPI.Worker.Berechtigungen;
using blueControlAPI.Worker.CommClient.ClientInterceptor;
using blueControlAPI.Worker.Comm;
using blueControlAPI.Worker.Hotel;
using blueControlAPI.Worker.Systemstatus;
using blueControlAPI.Worker.Tuerkomponenten;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.IdentityModel.Tokens;
using System.Security.Cryptography;

namespace blueControlAPI.Helper
{
    /// <summary>
    /// Static so its one method can be an extension on IServiceCollection; the class holds no state
    /// of its own.
    /// </summary>
    public static class DependencyInjectionExtensions
    {
        /// <summary>
        /// The application's registrations use Add rather than TryAdd, so calling this twice on the
        /// same collection adds every entry again. A single injection still gets one instance, but
        /// each IEnumerable consumer (event detail providers and store handlers, device providers,
        /// notification providers, resolvers) would then see every implementation twice.
        /// </summary>
        public static IServiceCollection AddBlueControlDependency(this IServiceCollection services)
        {
            // Registers IHttpContextAccessor as a singleton whose HttpContext property follows the
            // current async flow, so a service can reach the running request without a controller
            // passing it in; outside a request that property is null.
            services.AddHttpContextAccessor();
            services.Configure<CookieTempDataProviderOptions>(options =>
            {
                // An essential cookie is written even when the cookie policy reports that the user
                // has not consented to non-essential cookies. Without this flag, TempData would
                // quietly fail to survive a redirect for such users.
                options.Cookie.IsEssential = true;
            });

            // IMemoryCache is a singleton shared by all scopes, so entries outlive the request
            // that wrote them. They live only in this process's memory and are lost on restart.
            services.AddMemoryCache();

            services.AddOptions<PasswordHasherOptions>()
                .Configure(options =>
                {
                    // The V3 format stores the algorithm settings, salt and iteration count inside
                    // each hash string, which lets hashes made with different settings be verified
                    // side by side.
                    options.CompatibilityMode = PasswordHasherCompatibilityMode.IdentityV3;
                    // Applies only to hashes created from now on. A stored V3 hash is checked with
                    // the count embedded in it, and if that count is below 210,000,
                    // VerifyHashedPassword returns SuccessRehashNeeded, so a caller can store a
                    // fresh hash after a successful login. Lowering the value therefore never
                    // invalidates stored passwords; raising it adds CPU cost to every hash and
                    // verify.
                    options.IterationCount = 210_000;
                });
            // One hasher per stored account type. PasswordHasherOptions is not generic, so this
            // hasher and the one below share the options configured above, and a change to the
            // iteration count affects both account types.
            services.AddScoped<
                IPasswordHasher<blueControlAPI.Datamodell.DbModell.Benutzer>,
                PasswordHasher<blueControlAPI.Datamodell.DbModell.Benutzer>>();

            services.AddScoped<
                IPasswordHasher<blueControlAPI.Datamodell.DbModell.MiddlewareZugang>,
                PasswordHasher<blueControlAPI.Datamodell.DbModell.MiddlewareZugang>>();

            // Each data manager is scoped: one instance per scope, which in ASP.NET Core means one
            // per request, shared by every consumer in that scope and disposed at scope end if it
            // implements IDisposable. A manager must not be injected into a singleton, because it
            // would then outlive its scope.
            services.AddScoped<IAbteilungenManager, AbteilungenManager>();
            services.AddScoped<IAlarmEinstellungenManager, AlarmEinstellungenManager>();
            services.AddScoped<IAlarmEinstellungenBenutzerManager, AlarmEinstellungenBenutzerManager>();
            services.AddScoped<IAlarmeManager, AlarmeManager>();
            // The full namespace fixes the implementation to the
            // blueControlAPI.Anlagenverwaltung.DataManager type regardless of the using directives
            // above; the same holds for the other fully qualified registrations in this method.
            services.AddScoped<IAnlagenManager, blueControlAPI.Anlagenverwaltung.DataManager.AnlagenManager>();
            services.AddScoped<IAnlagenBenutzerManager, blueControlAPI.Anlagenverwaltung.DataManager.AnlagenBenutzerManager>();
            services.AddScoped<IAnzeigeeinstellungenManager, AnzeigeeinstellungenManager>();
            services.AddScoped<IAnzeigeFilterManager, AnzeigeFilterManager>();
            services.AddScoped<IAufbuchberechtigungenManager, AufbuchberechtigungenManager>();
            services.AddScoped<IAufbuchberechtigungenOrtManager, AufbuchberechtigungenOrtManager>();
            services.AddScoped<IAufbuchberechtigungenZeitManager, AufbuchberechtigungenZeitManager>();
            services.AddScoped<IAufbuchIntervalleManager, AufbuchIntervalleManager>();
            services.AddScoped<IAvLizenzenManager, blueControlAPI.Anlagenverwaltung.DataManager.AvLizenzenManager>();
            services.AddScoped<IAktorenManager, AktorenManager>();
            services.AddScoped<IBenutzergruppeBerechtigungenManager, BenutzergruppeBerechtigungenManager>();
            services.AddScoped<IBatterietypenManager, BatterietypenManager>();
            services.AddScoped<IBdeDateiManager, BdeDateiManager>();
            services.AddScoped<IBenutzerManager, BenutzerManager>();
            services.AddScoped<IBenutzergruppenManager, BenutzergruppenManager>();
            services.AddScoped<IBerechtigungenGeneralIdentmediumWorker, BerechtigungenGeneralIdentmediumWorker>();
            services.AddScoped<IBerechtigungenManager, BerechtigungenManager>();
            services.AddScoped<IBerechtigungsgruppenbausteineManager, BerechtigungsgruppenbausteineManager>();
            services.AddScoped<IBerechtigungsgruppenManager, BerechtigungsgruppenManager>();
            services.AddScoped<IDatensatzsperrenManager, DatensatzsperrenManager>();
            services.AddScoped<IDfgKalenderManager, DfgKalenderManager>();
            services.AddScoped<IEntraIdVerbindungenManager, EntraIdVerbindungenManager>();
            services.AddScoped<IEventManager, EventManager>();
            // These event data managers are separate services from the IEventDetailDataProvider
            // and IEventDetailDataStoreHandler registrations further down, and are resolved
            // through their own interfaces.
            services.AddScoped<IEventOnlineComponentAccessAuthorizedDataManager, EventOnlineComponentAccessAuthorizedDataManager>();
            services.AddScoped<IEventOnlineComponentAccessBlockedDataManager, EventOnlineComponentAccessBlockedDataManager>();
            services.AddScoped<IEventOnlineComponentMonitoringDataManager, EventOnlineComponentMonitoringDataManager>();
            services.AddScoped<IEventOnlineComponentSystemDataManager, EventOnlineComponentSystemDataManager>();
            services.AddScoped<IEventTapBookUpErrorDataManager, EventTapBookUpErrorDataManager>();
            services.AddScoped<IEventOnlineComponentFirmwareupdateDataManager, EventOnlineComponentFirmwareupdateDataManager>();
            services.AddScoped<IEventOnlineComponentTimeDataManager, EventOnlineComponentTimeDataManager>();
            services.AddScoped<IEventTkAccessFreeChoiceOfLockerDataManager, EventTkAccessFreeChoiceOfLockerDataManager>();
            services.AddScoped<IEventTkAccessStandardDataManager, EventTkAccessStandardDataManager>();
            services.AddScoped<IEventTkEventListLevelReachedDataManager, EventTkEventListLevelReachedDataManager>();
            services.AddScoped<IEventUnknownComponentDataManager, EventUnknownComponentDataManager>();
            services.AddScoped<IExternalInterfacesManager, ExternalInterfacesManager>();
            services.AddScoped<IFeiertageAllgemeinManager, FeiertageAllgemeinManager>();
            services.AddScoped<IFirmenManager, blueControlAPI.Datamodell.DataManager.FirmenManager>();
            services.AddScoped<IFirmwareupdatesManager, FirmwareupdatesManager>();
            services.AddScoped<IFirmwareupdateTuerkomponentenManager, FirmwareupdateTuerkomponentenManager>();
            services.AddScoped<IFirmwareupdateTouchTerminalManager, FirmwareupdateTouchTerminalManager>();
            services.AddScoped<IFirmwareupdateZkzManager, FirmwareupdateZkzManager>();
            services.AddScoped<IFeldAenderungsprotokollManager, FeldAenderungsprotokollManager>();
            services.AddScoped<IFeiertageRegionalManager, FeiertageRegionalManager>();
            services.AddScoped<IFeldsteuerungManager, FeldsteuerungManager>();
            services.AddScoped<IFirmeneinheitenManager, FirmeneinheitenManager>();
            services.AddScoped<IGebaeudeManager, GebaeudeManager>();
            services.AddScoped<IGeraeteManager, GeraeteManager>();
            services.AddScoped<IHotelArbeitsplaetzeManager, HotelArbeitsplaetzeManager>();
            services.AddScoped<IHotelBereicheManager, HotelBereicheManager>();
            services.AddScoped<IKommunikationsgeraeteManager, KommunikationsgeraeteManager>();
            services.AddScoped<IKommunikationsgruppenManager, KommunikationsgruppenManager>();
            services.AddScoped<IKostenstellenManager, KostenstellenManager>();
            services.AddScoped<IKryptokeysManager, KryptokeysManager>();
            services.AddScoped<ILaenderManager, LaenderManager>();
            services.AddScoped<ILdapVerbindungenManager, LdapVerbindungenManager>();
            services.AddScoped<ILizenzenManager, LizenzenManager>();
            services.AddScoped<IMandantenManager, MandantenManager>();
            services.AddScoped<IMetaDataManager, MetaDataManager>();
            // Registered by concrete type, so consumers inject
            // blueControlAPI.Observability.Metrics itself. As a singleton, one instance serves
            // every request at once, and whatever state it holds is shared across concurrent
            // requests.
            services.AddSingleton<blueControlAPI.Observability.Metrics>();
            services.AddScoped<IMiddlewareSecurityProtokollManager, MiddlewareSecurityProtokollManager>();
            services.AddScoped<IMiddlewareZugangManager, MiddlewareZugangManager>();
            services.AddScoped<IMiddlewareZugriffsProtokollManager, MiddlewareZugriffsProtokollManager>();
            services.AddScoped<INotificationManager, blueControlAPI.Datamodell.DataManager.NotificationManager>();
            services.AddScoped<INetzwerkKonfigurationManager, NetzwerkKonfigurationManager>();
            services.AddScoped<INotizenManager, NotizenManager>();
            services.AddScoped<INotizBenutzerManager, NotizBenutzerManager>();
            services.AddScoped<IOnlineTuerkomponentenManager, OnlineTuerkomponentenManager>();
            services.AddScoped<IPersonManager, PersonManager>();
            services.AddScoped<IPersonReserveBezeichnungenManager, PersonReserveBezeichnungenManager>();
            services.AddScoped<IPowerSearchManager, PowerSearchManager>();
            services.AddScoped<IPreCacheCounterManager, PreCacheCounterManager>();
            services.AddScoped<IProgrammierkartenManager, ProgrammierkartenManager>();
            services.AddScoped<IProtokollVorlagenManager, ProtokollVorlagenManager>();
            services.AddScoped<IProgrammierAdapterManager, ProgrammierAdapterManager>();
            services.AddScoped<IProgrammiergeraeteManager, ProgrammiergeraeteManager>();
            services.AddScoped<IProgrammierkartenwechselHistorieManager, ProgrammierkartenwechselHistorieManager>();
            services.AddScoped<IPersonReserveWm1Manager, PersonReserveWm1Manager>();
            services.AddScoped<IPersonReserveWm2Manager, PersonReserveWm2Manager>();
            services.AddScoped<IPersonReserveWm3Manager, PersonReserveWm3Manager>();
            services.AddScoped<IPersonReserveWm4Manager, PersonReserveWm4Manager>();
            services.AddScoped<IPersonReserveWm5Manager, PersonReserveWm5Manager>();
            services.AddScoped<IProtokollArchivManager, ProtokollArchivManager>();
            services.AddScoped<IRegionenManager, RegionenManager>();
            services.AddScoped<ISatzAenderungsprotokollManager, SatzAenderungsprotokollManager>();
            services.AddScoped<ISchliessgruppenManager, SchliessgruppenManager>();
            services.AddScoped<ISchliessmedienAktionenManager, SchliessmedienAktionenManager>();
            services.AddScoped<ISchliessmedienAkkuHistorieManager, SchliessmedienAkkuHistorieManager>();
            services.AddScoped<ISchliessmedienManager, SchliessmedienManager>();
            services.AddScoped<ISchliessmedienwechselHistorieManager, SchliessmedienwechselHistorieManager>();
            services.AddScoped<IServiceTuerkomponentenManager, ServiceTuerkomponentenManager>();
            services.AddScoped<ISmartFillManager, SmartFillManager>();
            services.AddScoped<ISondertageManager, SondertageManager>();
            services.AddScoped<IStandorteManager, StandorteManager>();
            services.AddScoped<ISystemdatenManager, SystemdatenManager>();
            services.AddScoped<ISystemeinstellungenManager, SystemeinstellungenManager>();
            services.AddScoped<ISysteminfoAnsprechpartnerManager, SysteminfoAnsprechpartnerManager>();
            services.AddScoped<ISysteminfoHeaderManager, SysteminfoHeaderManager>();
            services.AddScoped<ISysteminfoHistorieManager, SysteminfoHistorieManager>();
            services.AddScoped<ISystemprotokollManager, SystemprotokollManager>();
            services.AddScoped<ISchliessmediumProtokolleManager, blueControlAPI.Datamodell.DataManager.SchliessmediumProtokolleManager>();
            services.AddScoped<ITokenBlacklistManager, TokenBlacklistManager>();
            services.AddScoped<ITransaktionenManager, TransaktionenManager>();
            services.AddScoped<ITuerartenManager, TuerartenManager>();
            services.AddScoped<ITuerenManager, TuerenManager>();
            services.AddScoped<ITuergruppenManager, TuergruppenManager>();
            services.AddScoped<ITuerkomponentenAktionManager, TuerkomponentenAktionManager>();
            services.AddScoped<ITuerkomponentenManager, TuerkomponentenManager>();
            services.AddScoped<ITuerkomponentenwechselHistorieManager, TuerkomponentenwechselHistorieManager>();
            services.AddScoped<ITuerkomponentenBatterieHistorieManager, TuerkomponentenBatterieHistorieManager>();
            services.AddScoped<ITuerkomponentenZeitprofileManager, TuerkomponentenZeitprofileManager>();
            services.AddScoped<ITuerkomponentenSchliessungenHistorieManager, TuerkomponentenSchliessungenHistorieManager>();
            services.AddScoped<ITuerReserveBezeichnungenManager, TuerReserveBezeichnungenManager>();
            services.AddScoped<ITuerReserveWm1Manager, TuerReserveWm1Manager>();
            services.AddScoped<ITuerReserveWm2Manager, TuerReserveWm2Manager>();
            services.AddScoped<ITuerReserveWm3Manager, TuerReserveWm3Manager>();
            services.AddScoped<ITuerReserveWm4Manager, TuerReserveWm4Manager>();
            services.AddScoped<ITuerReserveWm5Manager, TuerReserveWm5Manager>();
            services.AddScoped<IVerwaltungsstellenManager, VerwaltungsstellenManager>();
            services.AddScoped<IVnBefehleGlobalManager, VnBefehleGlobalManager>();
            services.AddScoped<IVnBefehleLocalManager, VnBefehleLocalManager>();
            services.AddScoped<IVnBefehleManager, VnBefehleManager>();
            services.AddScoped<IWebhookManager, WebhookManager>();
            services.AddScoped<IZeitprofilHeaderManager, ZeitprofilHeaderManager>();
            services.AddScoped<IZeitprofilTageslistenManager, ZeitprofilTageslistenManager>();
            services.AddScoped<IZkzManager, ZkzManager>();

            // Event-Detail-Provider registrieren
            services.AddScoped<IEventDetailDataProvider, OnlineComponentAccessAuthorizedEventDetailDataProvider>();
            // Providers and store handlers come in pairs per event kind. Both interfaces collect
            // many implementations, so consumers resolve them as IEnumerable, in the order of
            // these lines. A plain injection of either interface would receive only the last
            // registration, the TkAccessStandard pair.
            services.AddScoped<IEventDetailDataStoreHandler, OnlineComponentAccessAuthorizedEventDetailDataStoreHandler>();

            services.AddScoped<IEventDetailDataProvider, OnlineComponentAccessBlockedEventDetailDataProvider>();
            services.AddScoped<IEventDetailDataStoreHandler, OnlineComponentAccessBlockedEventDetailDataStoreHandler>();

            services.AddScoped<IEventDetailDataProvider, OnlineComponentFirmwareupdateEventDetailDataProvider>();
            services.AddScoped<IEventDetailDataStoreHandler, OnlineComponentFirmwareupdateEventDetailDataStoreHandler>();

            services.AddScoped<IEventDetailDataProvider, OnlineComponentMonitoringEventDetailDataProvider>();
            services.AddScoped<IEventDetailDataStoreHandler, OnlineComponentMonitoringEventDetailDataStoreHandler>();

            services.AddScoped<IEventDetailDataProvider, OnlineComponentSystemEventDetailDataProvider>();
            services.AddScoped<IEventDetailDataStoreHandler, OnlineComponentSystemEventDetailDataStoreHandler>();

            services.AddScoped<IEventDetailDataProvider, OnlineComponentTimeEventDetailDataProvider>();
            services.AddScoped<IEventDetailDataStoreHandler, OnlineComponentTimeEventDetailDataStoreHandler>();

            // One class registered under two interfaces gives two separate service descriptors, so
            // within one scope the provider and the store handler are two distinct instances.
            // State set through one is not visible through the other, unlike the factory
            // registrations near the end, which return the already-registered manager.
            services.AddScoped<IEventDetailDataProvider, TapBookUpErrorEventDetailDataManager>();
            services.AddScoped<IEventDetailDataStoreHandler, TapBookUpErrorEventDetailDataManager>();

            // These two are registered only as providers, so
            // IEnumerable<IEventDetailDataStoreHandler> holds no entry for the success or interval
            // kinds.
            services.AddScoped<IEventDetailDataProvider, TapBookUpSuccessEventDetailDataManager>();
            services.AddScoped<IEventDetailDataProvider, TapBookUpIntervalEventDetailDataManager>();

            services.AddScoped<IEventDetailDataProvider, TapEventInfoEventDetailDataManager>();
            services.AddScoped<IEventDetailDataStoreHandler, TapEventInfoEventDetailDataManager>();

            services.AddScoped<IEventDetailDataProvider, TapRVnTransactGlobalViralDetailDataManager>();
            services.AddScoped<IEventDetailDataStoreHandler, TapRVnTransactGlobalViralDetailDataManager>();

            services.AddScoped<IEventDetailDataProvider, TapRVnTransactLocalDetailDataManager>();
            services.AddScoped<IEventDetailDataStoreHandler, TapRVnTransactLocalDetailDataManager>();

            services.AddScoped<IEventDetailDataProvider, TapEventSystemEventDetailDataManager>();
            services.AddScoped<IEventDetailDataStoreHandler, TapEventSystemEventDetailDataManager>();

            services.AddScoped<IEventDetailDataProvider, TapVnEventDetailDataManager>();
            services.AddScoped<IEventDetailDataStoreHandler, TapVnEventDetailDataManager>();

            services.AddScoped<IEventDetailDataProvider, TkAccessFreeChoiceOfLockerEventDetailDataProvider>();
            services.AddScoped<IEventDetailDataStoreHandler, TkAccessFreeChoiceOfLockerEventDetailDataStoreHandler>();

            services.AddScoped<IEventDetailDataProvider, TkAccessStandardEventDetailDataProvider>();
            services.AddScoped<IEventDetailDataStoreHandler, TkAccessStandardEventDetailDataStoreHandler>();

            // Workers are scoped like the managers, so a worker and any manager it injects resolve
            // to the same instances that other consumers in that request receive.
            services.AddScoped<IActImportWorker, ActImportWorker>();
            services.AddScoped<IAenderungenWorker, blueControlAPI.Worker.Aenderungen.AenderungenWorker>();
            services.AddScoped<IAenderungenStatusWorker, blueControlAPI.Worker.Aenderungen.AenderungenStatusWorker>();
            services.AddScoped<IAuthenticationWorker, blueControlAPI.Worker.Authentication.AuthenticationWorker>();
            services.AddScoped<IAnonymizeDatabaseWorker, AnonymizeDatabaseWorker>();
            services.AddScoped<IBackupDatabaseWorker, BackupDatabaseWorker>();
            services.AddScoped<IBdeImportWorker, BdeImportWorker>();
            services.AddScoped<IBerechtigungenGeneralIdentmediumWorker, BerechtigungenGeneralIdentmediumWorker>();
            services.AddScoped<IBerechtigungenZuordnenWorker, BerechtigungenZuordnenWorker>();
            services.AddScoped<IBerechtigungTransaktionWorker, BerechtigungTransaktionWorker>();
            services.AddScoped<IEntraIdWorker, EntraIdWorker>();
            services.AddScoped<IExtendedParametersWorker, ExtendedParametersWorker>();
            services.AddScoped<IFirmwareupdateDownloadWorker, FirmwareupdateDownloadWorker>();
            services.AddScoped<IHotelCheckInWorker, HotelCheckInWorker>();
            services.AddScoped<IHotelCheckOutWorker, HotelCheckOutWorker>();
            services.AddScoped<IHotelIdentmediumIdentifyWorker, HotelIdentmediumIdentifyWorker>();
            services.AddScoped<IHotelbelegungWorker, HotelbelegungWorker>();
            services.AddScoped<IIdentmediumConvertToVnWorker, IdentmediumConvertToVnWorker>();
            services.AddScoped<IIdentmediumSperrungWorker, IdentmediumSperrungWorker>();
            services.AddScoped<ILdapWorker, LdapWorker>();
            services.AddScoped<IOnlineKomponentenSystemstatusWorker, OnlineKomponentenSystemstatusWorker>();
            services.AddScoped<IReactivateTuerkomponenteWorker, ReactivateTuerkomponenteWorker>();
            services.AddScoped<IReplaceTuerkomponenteWorker, ReplaceTuerkomponenteWorker>();
            services.AddScoped<ISystemstatusWorker, SystemstatusWorker>();
            services.AddScoped<IServiceExportWorker, ServiceExportWorker>();
            services.AddScoped<IServiceTuerkomponentenWorker, ServiceTuerkomponentenWorker>();
            services.AddScoped<ITemplateEngine, TemplateEngine>();
            services.AddScoped<ITuerkomponentenZeitprofilWorker, TuerkomponentenZeitprofilWorker>();
            services.AddScoped<ICommProgrammieradapterWorker, CommProgrammieradapterWorker>();
            services.AddScoped<ICommProgrammiergeraeteWorker, CommProgrammiergeraeteWorker>();
            services.AddScoped<ICommSchliessmedienWorker, CommSchliessmedienWorker>();
            services.AddScoped<ICommTransaktionenWorker, CommTransaktionenWorker>();
            services.AddScoped<ICommTuerkomponentenWorker, CommTuerkomponentenWorker>();
            services.AddScoped<ICommKeyStorageWorker, CommKeyStorageWorker>();
            services.AddScoped<ICommBlueUpdateWorker, CommBlueUpdateWorker>();
            services.AddScoped<ICommConnectionWorker, CommConnectionWorker>();
            services.AddScoped<ICommZkzWorker, CommZkzWorker>();
            services.AddScoped<ICommSimulatorWorker, CommSimulatorWorker>();
            services.AddScoped<ICommTransparentIdentmediumConnectionProvider, CommTransparentIdentmediumConnectionProvider>();
            services.AddScoped<IAnlagenInfo, Helper.AnlagenInfo>();
            services.AddScoped<IBerechtigungenProtokollWriter, BerechtigungenProtokollWriter>();
            services.AddScoped<IBerechtigungenValidator, BerechtigungenValidator>();
            services.AddScoped<IDatenschutzHelper, DatenschutzHelper>();
            services.AddScoped<IDateTimeHelper, DateTimeHelper>();
            // Registers a typed HTTP client. IHttpClientFactory supplies the HttpClient,
            // ConfigureHttpClient is applied to it each time the service is created, and the typed
            // client itself is transient, so each resolution gets a new
            // FirmwareupdateDownloadService over a pooled message handler.
            services.AddHttpClient<IFirmwareupdateDownloadService, FirmwareupdateDownloadService>(FirmwareupdateDownloadService.ConfigureHttpClient);
            services.AddScoped<IOneTimePasswordHelper, OneTimePasswordHelper>();
            services.AddScoped<ISpracheHelper, SpracheHelper>();
            services.AddScoped<ISystemprotokollWriter, SystemprotokollWriter>();
            services.AddScoped<ITimeZoneHelper, TimeZoneHelper>();
            services.AddScoped<IFeiertageValidator, FeiertageValidator>();
            services.AddScoped<IMailSender, MailSender>();
            services.AddScoped<IPersonNameHelper, PersonNameHelper>();
            services.AddScoped<IKomponentenCache, KomponentenCache>();
            services.AddScoped<ILanbenexService, LanbenexService>();

            // Three device providers share one interface. IEnumerable<IGeraeteProvider> yields
            // them in the order Bxp, Kommunikations, Zkz, while a single IGeraeteProvider
            // injection would receive only ZkzGeraeteProvider.
            services.AddScoped<IGeraeteProvider, BxpGeraeteProvider>();
            services.AddScoped<IGeraeteProvider, KommunikationsGeraeteProvider>();
            services.AddScoped<IGeraeteProvider, ZkzGeraeteProvider>();

            // Six notification providers, resolved together as IEnumerable<INotificationProvider>
            // in the order of these lines; a single injection would get only
            // FeiertageNotificationProvider.
            services.AddScoped<INotificationProvider, AlarmeNotificationProvider>();
            services.AddScoped<INotificationProvider, TransaktionenNotificationProvider>();
            services.AddScoped<INotificationProvider, BackupNotificationProvider>();
            services.AddScoped<INotificationProvider, SoftwareUpdateNotificationProvider>();
            services.AddScoped<INotificationProvider, SystemRepairNotificationProvider>();
            services.AddScoped<INotificationProvider, FeiertageNotificationProvider>();

            // Each resolver is registered as a factory that returns the scoped manager instance
            // already registered above. A consumer of IEnumerable<ILanbenexResolver> therefore shares
            // the same object that injecting the manager interface directly would give within the
            // same scope. Each manager must implement ILanbenexResolver, or the cast in this factory
            // fails at resolution time.
            services.AddScoped<ILanbenexResolver>(sp => sp.GetRequiredService<ITuerkomponentenManager>());
            services.AddScoped<ILanbenexResolver>(sp => sp.GetRequiredService<IProgrammiergeraeteManager>());
            services.AddScoped<ILanbenexResolver>(sp => sp.GetRequiredService<IProgrammierkartenManager>());
            services.AddScoped<ILanbenexResolver>(sp => sp.GetRequiredService<ISchliessmedienManager>());
            services.AddScoped<ILanbenexResolver>(sp => sp.GetRequiredService<IZkzManager>());
            // Enumeration order follows these six lines, so a consumer that walks
            // IEnumerable<ILanbenexResolver> and stops at the first match checks the door
            // component manager before the others.
            services.AddScoped<ILanbenexResolver>(sp => sp.GetRequiredService<IProgrammierAdapterManager>());

            // Registered by concrete type, so consumers ask for MainMessageBroker itself. It is
            // scoped, so each request gets a fresh broker, and nothing held on it survives the
            // request.
            services.AddScoped<MainMessageBroker>();

            // Transient: a new interceptor instance each time one is resolved, so no instance
            // state carries over between resolutions.
            services.AddTransient<RequestLoggerInterceptor>();
            services.AddTransient<ExceptionInterceptor>();

            // Built once, on first resolution, and kept for the application's lifetime. It must
            // not take a scoped service in its constructor: with scope validation on, as in
            // Development, resolution throws, and otherwise the captured instance would outlive
            // its scope.
            services.AddSingleton<LockRouteHandler>();

            // Returns the same collection that came in, so further registrations can be chained
            // onto this call.
            return services;
        }
    }
}
