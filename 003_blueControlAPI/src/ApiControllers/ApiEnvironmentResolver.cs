/*
 * Creates one IApiEnvironment per resolver instance on first access to ApiEnvironment and caches
 * it. Before that first access, a caller may choose between the request-based ApiEnvironment and a
 * SystemApiEnvironment bound to a given Anlage. After creation, either selection call throws. For
 * an Anlage, it builds that Anlage's database context through IAnlagenManager and publishes it on
 * ApiDbContextInterceptor.Current before constructing the environment.
 */
using System;
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.Datamodell.Conventions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Resources.Localization;
using blueControlAPI.HostedServices;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace blueControlAPI.ApiControllers
{
    internal sealed class ApiEnvironmentResolver
    {
        private readonly IServiceProvider _serviceProvider;
        /// <summary>
        /// Null selects the request-based environment; a value selects the system environment for
        /// that Anlage.
        /// </summary>
        private Anlage? _forAnlage;
        private IApiEnvironment? _apiEnvironment;

        public ApiEnvironmentResolver(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        /// <summary>
        /// The first read builds the environment from the current selection, and later reads return
        /// the same instance, so the selection must be made before this is read.
        /// </summary>
        public IApiEnvironment ApiEnvironment => _apiEnvironment ??= ResolveApiEnvironment();

        /// <summary>
        /// Resets the selection to the request-based environment; this throws once the environment
        /// has already been built.
        /// </summary>
        public void ResolveApiEnvironmentForAnlage()
        {
            if (_apiEnvironment is not null)
            {
                throw new InvalidOperationException("ApiEnvironment already created");
            }
            
            _forAnlage = null;
        }

        /// <summary>
        /// Selects a system environment for the given Anlage; like the reset above, this throws
        /// once the environment exists.
        /// </summary>
        public void ResolveSystemApiEnvironmentForAnlage(Anlage anlage)
        {
            if (_apiEnvironment is not null)
            {
                throw new InvalidOperationException("ApiEnvironment already created");
            }
            
            _forAnlage = anlage;
        }
      
        private IApiEnvironment ResolveApiEnvironment()
        {
            // The request-based environment receives the HTTP context accessor and the Anlagen
            // manager rather than one fixed database context.
            if (_forAnlage is null)
            {
                return new ApiEnvironment(
                    _serviceProvider.GetRequiredService<IHttpContextAccessor>(),
                    _serviceProvider.GetRequiredService<IAnlagenManager>(),
                    _serviceProvider.GetRequiredService<Anlagenverwaltung.Datamodell.DatabaseContext.AvDbContext>(),
                    _serviceProvider.GetRequiredService<AutoMapper.IMapper>(),
                    _serviceProvider.GetRequiredService<IStringLocalizer<L10n>>(),
                    _serviceProvider.GetRequiredService<IOptions<Helper.AppSettings>>(),
                    _serviceProvider.GetRequiredService<Interface.Helper.DependencyInjection.IServiceResolver>(),
                    _serviceProvider.GetRequiredService<ILogger<ApiEnvironment>>());
            }

            var anlagenManager = _serviceProvider.GetRequiredService<IAnlagenManager>();
            // A new API database context is built for the selected Anlage every time a system
            // environment is resolved.
            var apiDbContext = anlagenManager.BuildApiDbContext(_forAnlage);

            // The static Current is assigned before construction, so any code reading
            // ApiDbContextInterceptor.Current sees the context resolved most recently.
            ApiDbContextInterceptor.Current = apiDbContext;

            // The system environment receives the Anlage id and the context built above instead of
            // the HTTP context accessor and Anlagen manager.
            return new SystemApiEnvironment(
                _forAnlage.Id,
                apiDbContext,
                _serviceProvider.GetRequiredService<Anlagenverwaltung.Datamodell.DatabaseContext.AvDbContext>(),
                _serviceProvider.GetRequiredService<AutoMapper.IMapper>(),
                _serviceProvider.GetRequiredService<IStringLocalizer<L10n>>(),
                _serviceProvider.GetRequiredService<IOptions<Helper.AppSettings>>(),
                _serviceProvider.GetRequiredService<Interface.Helper.DependencyInjection.IServiceResolver>(),
                _serviceProvider.GetRequiredService<ILogger<SystemApiEnvironment>>());
        }
    }
}
