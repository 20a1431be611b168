namespace blueControlAPI.HostedServices.BackgroundTaskQueue;

/// <summary>
/// Base class for background task items.
/// </summary>
public abstract class BackgroundTaskItem
{
    /// <summary>
    /// Task to execute in background within a scoped service environment.
    /// </summary>
    /// <param name="serviceScopeFactory">Factory that creates new service scope as a service provider.</param>
    /// <param name="ct">Cancellation token.</param>
    /// <returns>An awaitable task.</returns>
    public abstract Task ExecuteAsync(IServiceScopeFactory serviceScopeFactory, CancellationToken ct);
}
