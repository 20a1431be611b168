/*
 * Registers the background task queue as a singleton and runs that same instance as the app's
 * hosted service.
 */
using Microsoft.Extensions.DependencyInjection;

namespace blueControlAPI.HostedServices.BackgroundTaskQueue;


public static class BackgroundTaskQueueExtension
{
    public static IServiceCollection AddBlueControlBackgroundTaskQueue(this IServiceCollection services)
    {
        // The factory resolves the interface and casts it, so producers and the hosted consumer
        // share one queue instance.
        return services.AddSingleton<IBackgroundTaskQueue, BackgroundTaskQueueService>().AddHostedService(a => (BackgroundTaskQueueService)a.GetRequiredService<IBackgroundTaskQueue>());
    }
}
