using System.Collections.Generic;

namespace blueControlAPI.Interface.Helper.DependencyInjection;

/// <summary>
/// Provides resolving of services from dependency injection lifetime scope known at the DBContext instance.
/// </summary>
public interface IServiceResolver
{
    /// <summary>
    /// Resolves a service instance from the lifetime scope of the DBContext instance.
    /// The Type T have to be registered in advantage, so that it can be found in the injection process.
    /// If the lifetime scope of the registered type T is standalone, every request returns a new instance of type T.
    /// </summary>
    /// <typeparam name="TService">Generic type of the service, has to be a class.</typeparam>
    /// <returns>Service instance of the generic type T</returns>
    TService ResolveService<TService>() where TService : class;

    /// <summary>
    /// Resolves a service instance from the lifetime scope of the DBContext instance.
    /// The Type T have to be registered in advantage, so that it can be found in the injection process.
    /// If the lifetime scope of the registered type T is standalone, every request returns a new instance of type T.
    /// </summary>
    /// <param name="serviceType">The service type.</param>
    object ResolveService(System.Type serviceType);

    /// <summary>
    /// Resolves all registered service instance from the lifetime scope of the DBContext instance.
    /// The Type T have to be registered in advantage, so that it can be found in the injection process.
    /// If the lifetime scope of the registered type T is standalone, every request returns a new instance of type T.
    /// </summary>
    /// <typeparam name="TService">Generic type of the service, has to be a class.</typeparam>
    /// <returns>Service instance of the generic type T</returns>
    IEnumerable<TService> ResolveServices<TService>() where TService : class;
}
