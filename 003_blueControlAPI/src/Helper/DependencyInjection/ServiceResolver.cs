/*
 * Wraps an IServiceProvider to resolve one or many services, throwing when a required service is
 * absent and detecting circular resolution. Each resolve copies the current chain of requested
 * types, adds the requested type, calls the provider, then restores the previous chain in a
 * finally block. A nested resolve of a type already on the chain throws InvalidOperationException
 * naming the chain. The chain lives in an AsyncLocal, so resolves running on separate async flows
 * keep separate chains.
 */
namespace blueControlAPI.Helper.DependencyInjection;

using System.Text;
using blueControlAPI.Interface.Helper.DependencyInjection;
using Extensions;
using Microsoft.Extensions.DependencyInjection;

public class ServiceResolver : IServiceResolver
{
    private IServiceProvider _serviceProvider;
    private readonly AsyncLocal<HashSet<Type>> _asyncLocalResolveServiceCallStack;

    /// <summary>
    /// Lazily stores an empty set for the current async flow, so readers never get null.
    /// </summary>
    private HashSet<Type> ResolveServiceCallStack => _asyncLocalResolveServiceCallStack.Value ??= [];

    public ServiceResolver(IServiceProvider serviceProvider)
    {
        _serviceProvider = serviceProvider;
        _asyncLocalResolveServiceCallStack = new AsyncLocal<HashSet<Type>>();
    }

    public TService? ResolveOptionalService<TService>() where TService : class
    {
        return (TService?)ResolveOptionalService(typeof(TService));
    }

    public TService ResolveService<TService>() where TService : class
    {
        return (TService)ResolveService(typeof(TService));
    }

    public object? ResolveOptionalService(Type serviceType)
    {
        CheckCircularDependency(serviceType);

        var previousCallStack = _asyncLocalResolveServiceCallStack.Value;
        // A new set is stored instead of adding to the existing one, so the caller's set stays
        // unchanged. For example, resolving A and then B while building A gives {A} and then {A,
        // B}, and finishing B puts {A} back.
        _asyncLocalResolveServiceCallStack.Value = new HashSet<Type>(ResolveServiceCallStack) { serviceType };
        try
        {
            return _serviceProvider.GetService(serviceType);
        }
        finally
        {
            // Runs even when building the service throws, so a failed resolve never leaves its
            // type marked as in progress.
            _asyncLocalResolveServiceCallStack.Value = previousCallStack;
        }
    }

    public object ResolveService(Type serviceType)
    {
        // A null from the provider becomes an ArgumentException, so this method never returns
        // null.
        return ResolveOptionalService(serviceType)
               ?? throw new ArgumentException($"Failed to find service of type {serviceType.Name} in DI Container. Register the class in DependencyInjectionExtensions");
    }

    public IEnumerable<TService> ResolveOptionalServices<TService>() where TService : class
    {
        var serviceType = typeof(TService);
        CheckCircularDependency(serviceType);

        var previousCallStack = _asyncLocalResolveServiceCallStack.Value;
        _asyncLocalResolveServiceCallStack.Value = new HashSet<Type>(ResolveServiceCallStack) { serviceType };
        try
        {
            return _serviceProvider.GetServices<TService>();
        }
        finally
        {
            _asyncLocalResolveServiceCallStack.Value = previousCallStack;
        }
    }

    public IEnumerable<TService> ResolveServices<TService>() where TService : class
    {
        var services = ResolveOptionalServices<TService>().AsReadOnlyCollection();
        // An empty sequence counts as missing, so at least one registration is required.
        if (services == null || services.Count < 1)
        {
            throw new ArgumentException($"Failed to find services of type {typeof(TService).Name} in DI Container. Register the class in DependencyInjectionExtension");
        }

        return services;
    }

    private void CheckCircularDependency(Type serviceType)
    {
        // Throws only when the type is already on the current chain, meaning it was requested
        // again while it was still being built.
        if (!ResolveServiceCallStack.Contains(serviceType))
        {
            return;
        }

        var exceptionMessageBuilder = new StringBuilder("A circular dependency was detected for the service of type '");
        exceptionMessageBuilder.Append(serviceType);
        exceptionMessageBuilder.AppendLine("'.");

        // Lists the chain in the set's enumeration order and ends with the repeated type, for
        // example A -> B -> A.
        foreach (var serviceTypeInCallStack in ResolveServiceCallStack)
        {
            exceptionMessageBuilder.Append(serviceTypeInCallStack).Append(" -> ");
        }

        exceptionMessageBuilder.Append(serviceType);

        // Clears this flow's chain before throwing. The outer resolve calls then put back their
        // saved sets in their finally blocks as the exception unwinds.
        _asyncLocalResolveServiceCallStack.Value = null;
        throw new InvalidOperationException(exceptionMessageBuilder.ToString());
    }
}
