/*
 * Registers the middleware services with the dependency injection container as scoped services, so
 * each DI scope gets its own instances. The visitor ident-medium workers, the permission manager
 * and one filtration provider per entity type are added. The extension returns the same collection
 * so startup code can chain further registrations.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Middleware.V1;
using blueControlAPI.Middleware.V1.Worker;

namespace blueControlAPI.Middleware
{
    internal static class StartupExtensions
    {
        internal static IServiceCollection RegisterMiddlewareServices(this IServiceCollection services)
        {
            services.AddScoped<ICreateVisitorIdentmediumWorker, CreateVisitorIdentmediumWorker>();
            services.AddScoped<IRemoveVisitorIdentmediumWorker, RemoveVisitorIdentmediumWorker>();
            // The second type argument chooses which manager interface the container resolves and
            // passes into the FiltrationProvider constructor for that entity type.
            services.AddScoped<IFiltrationProvider<Tuer>, FiltrationProvider<Tuer, ITuerenManager>>();
            services.AddScoped<IFiltrationProvider<Person>, FiltrationProvider<Person, IPersonManager>>();
            services.AddScoped<IFiltrationProvider<Schliessmedium>, FiltrationProvider<Schliessmedium, ISchliessmedienManager>>();
            services.AddScoped<IFiltrationProvider<Tuerkomponente>, FiltrationProvider<Tuerkomponente, ITuerkomponentenManager>>();
            services.AddScoped<IPermissionManager, PermissionManager>();

            return services;
        }
    }
}
