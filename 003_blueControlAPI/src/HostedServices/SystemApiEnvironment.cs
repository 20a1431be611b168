/*
 * Supplies an IApiEnvironment for work that runs without a signed-in user and is bound to one
 * Anlage. The static ForAnlage and ForAnlageAsync factories open an async service scope and let
 * ApiEnvironmentResolver prepare it for the Anlage. They then take the scope's IApiEnvironment and
 * make it own that scope. Each instance collects every ApiDbContext it is given or builds, so
 * Dispose and DisposeAsync release the owned scope and then each of those contexts. User identity
 * is fixed to user id 1 and a system principal for the current Anlagen id.
 */
using AutoMapper;
using blueControlAPI.Anlagenverwaltung.Datamodell.DatabaseContext;
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.ApiControllers;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Authentication;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Resources.Localization;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace blueControlAPI.HostedServices;
public sealed class SystemApiEnvironment : IApiEnvironment
{
    /// <summary>
    /// Created on the first GetUserSessionId call; the same GUID string is returned for the rest of
    /// this instance's lifetime.
    /// </summary>
    private readonly Lazy<string> _sessionId = new(() => Guid.NewGuid().ToString());
    /// <summary>
    /// Holds the constructor's context and each one that SetAnlagenId builds, so a context replaced
    /// in DbContext stays alive until this environment is disposed.
    /// </summary>
    private readonly List<ApiDbContext> _locallyCreatedApiDbContexts = new(1);
    private readonly IOptions<AppSettings> _appSettingsOptions;
    private readonly IServiceResolver _serviceResolver;

    /// <summary>
    /// Set only by ConfigureScopeForAnlage; when present, disposing this environment also disposes
    /// the scope it was resolved from.
    /// </summary>
    private AsyncServiceScope? _ownedScope;
    private Benutzer _benutzer;
    private Anlage _anlage;
    private long _anlagenId;

    public ApiDbContext DbContext { get; private set; }
    public AvDbContext AvDbContext { get; }
    public IMapper Mapper { get; }
    public IStringLocalizer<L10n> Loc { get; }
    public AppSettings Settings => _appSettingsOptions.Value;
    ILogger IApiEnvironment.Log => Log;
    public ILogger<SystemApiEnvironment> Log { get; }

    public SystemApiEnvironment(
        long anlagenId,
        ApiDbContext apiDbContext, 
        AvDbContext avDbContext, 
        IMapper mapper, 
        IStringLocalizer<L10n> localizer,
        IOptions<AppSettings> appSettingsOptions,
        IServiceResolver serviceResolver,
        ILogger<SystemApiEnvironment> apiLogger)
    {
        _locallyCreatedApiDbContexts.Add(apiDbContext);
        _appSettingsOptions = appSettingsOptions;
        _serviceResolver = serviceResolver;
        DbContext = apiDbContext;
        AvDbContext = avDbContext;
        Mapper = mapper;
        Loc = localizer;
        Log = apiLogger;
        _anlagenId = anlagenId;
    }

    /// <summary>
    /// The Anlage is looked up in AvDbContext and, if found, DbContext is replaced by a context
    /// built for it. If it is not found, the id still changes and _anlage is cleared, but DbContext
    /// keeps the previous database.
    /// </summary>
    public void SetAnlagenId(long anlagenId)
    {
        _anlagenId = anlagenId;
        var anlageManager = _serviceResolver.ResolveService<IAnlagenManager>();
        var anlage = AvDbContext.Anlagen.Find(_anlagenId);
        _anlage = anlage;
        if (anlage != null)
        {
            var apiDbContext = anlageManager.BuildApiDbContext(anlage);
            _locallyCreatedApiDbContexts.Add(apiDbContext);
            DbContext = apiDbContext;
        }
        else
        {
            Log.LogError("Failed to update Anlagen Database Connection. Anlage {anlageId} not found", _anlagenId);
        }
    }

    public long GetAnlagenId()
    {
        return _anlagenId;
    }

    public long GetUserId()
    {
        return 1;
    }

    public Benutzer GetUser()
    {
        // Loaded once from the current DbContext and cached; a later SetAnlagenId does not reset
        // this cache.
        return _benutzer ??= DbContext.Benutzer.Find(1L);
    }

    public Mandant GetMandant()
    {
        return null;
    }

    public string GetUserSessionId()
    {
        return _sessionId.Value;
    }

    public static SystemApiEnvironment ForAnlage(IServiceResolver serviceResolver, Anlage anlage)
    {
        var scopeFactory = serviceResolver.ResolveService<IServiceScopeFactory>();
        return ForAnlage(scopeFactory, anlage);
    }

    /// <summary>
    /// The returned environment takes over the scope's lifetime; if configuration throws, no
    /// environment owns the scope yet, so it is disposed here before rethrowing.
    /// </summary>
    public static SystemApiEnvironment ForAnlage(IServiceScopeFactory serviceScopeFactory, Anlage anlage)
    {
        var scope = serviceScopeFactory.CreateAsyncScope();
        try
        {
            return ConfigureScopeForAnlage(scope, anlage);
        }
        catch
        {
            scope.Dispose();
            throw;
        }
    }

    public static async Task<SystemApiEnvironment> ForAnlageAsync(IServiceScopeFactory serviceScopeFactory, Anlage anlage)
    {
        var scope = serviceScopeFactory.CreateAsyncScope();
        try
        {
            return ConfigureScopeForAnlage(scope, anlage);
        }
        catch
        {
            await scope.DisposeAsync();
            throw;
        }
    }

    /// <summary>
    /// The Anlage is looked up in the new scope's AvDbContext; an unknown id throws ObjectNotFound,
    /// and the catch then disposes the scope.
    /// </summary>
    public static async Task<SystemApiEnvironment> ForAnlageAsync(IServiceScopeFactory serviceScopeFactory, long anlageId)
    {
        var scope = serviceScopeFactory.CreateAsyncScope();
        try
        {
            var avDbContext = scope.ServiceProvider.GetRequiredService<AvDbContext>();
            var anlage = await avDbContext.Anlagen.FindAsync(anlageId)
                         ?? throw new ObjectNotFound();

            return ConfigureScopeForAnlage(scope, anlage);
        }
        catch
        {
            await scope.DisposeAsync();
            throw;
        }
    }

    /// <summary>
    /// ApiEnvironmentResolver is told about the Anlage before IApiEnvironment is requested from the
    /// same scope; the cast throws InvalidCastException if that service is not a
    /// SystemApiEnvironment.
    /// </summary>
    private static SystemApiEnvironment ConfigureScopeForAnlage(AsyncServiceScope scope, Anlage anlage)
    {
        var environmentResolver = scope.ServiceProvider.GetRequiredService<ApiEnvironmentResolver>();
        environmentResolver.ResolveSystemApiEnvironmentForAnlage(anlage);

        var apiEnvironment = (SystemApiEnvironment)scope.ServiceProvider.GetRequiredService<IApiEnvironment>();
        apiEnvironment._ownedScope = scope;
        return apiEnvironment;
    }

    public void SetUser(Benutzer benutzer)
    {
    }

    /// <summary>
    /// Cached after the first lookup. If _anlagenId has no row, an error is logged and the Anlage
    /// with id 1 is used instead: an id of 42 with no row yields Anlage 1.
    /// </summary>
    public Anlage GetAnlage()
    {
        if (_anlage != null) return _anlage;

        _anlage = AvDbContext.Anlagen.Find(_anlagenId);

        if (_anlage == null)
        {
            Log.LogError("Failed to find Anlage for Id {anlageId}. Using default anlage!", _anlagenId);
            _anlage = AvDbContext.Anlagen.Find(1L);
        }
            
        return _anlage;
    }

    public TService ResolveService<TService>() where TService : class
    {
        return _serviceResolver.ResolveService<TService>();
    }

    public object ResolveService(Type serviceType)
    {
        return _serviceResolver.ResolveService(serviceType);
    }

    public IEnumerable<TService> ResolveServices<TService>() where TService : class
    {
        return _serviceResolver.ResolveServices<TService>();
    }

    /// <summary>
    /// The owned scope is disposed first, then every tracked ApiDbContext, including the one passed
    /// to the constructor.
    /// </summary>
    public void Dispose()
    {
        if(_ownedScope.HasValue)
            _ownedScope.Value.Dispose();

        foreach (var apiDbContext in _locallyCreatedApiDbContexts)
        {
            apiDbContext.Dispose();
        }
    }

    public async ValueTask DisposeAsync()
    {
        if (_ownedScope.HasValue)
            await _ownedScope.Value.DisposeAsync();

        foreach (var apiDbContext in _locallyCreatedApiDbContexts)
        {
            await apiDbContext.DisposeAsync();
        }
    }



    /// <summary>
    /// Both principal methods use the current _anlagenId, so they follow any later SetAnlagenId
    /// call.
    /// </summary>
    public IBlueControlPrincipal GetUserPrincipal()
    {
        return BlueControlPrincipal.GetSystemUserPrincipal(_anlagenId);
    }

    public IBlueControlPrincipal GetSystemUserPrincipal()
    {
        return BlueControlPrincipal.GetSystemUserPrincipal(_anlagenId);
    }
}
