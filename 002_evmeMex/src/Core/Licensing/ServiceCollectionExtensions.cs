/*
 * Registers the licensing factory with a ServiceCollection and returns the same collection so
 * further registrations can be chained.
 */
using Microsoft.Extensions.DependencyInjection;

namespace evmeMex.Core.Licensing;

internal static class ServiceCollectionExtensions
{
    public static ServiceCollection AddLicensingServices(this ServiceCollection services)
    {
        // Transient lifetime means each resolution of ISMAServiceFactory creates a new
        // SMAServiceFactory instance.
        services.AddTransient<ISMAServiceFactory, SMAServiceFactory>();
        return services;
    }
}
