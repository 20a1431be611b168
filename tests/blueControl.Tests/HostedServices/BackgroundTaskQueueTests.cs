/*
 * Registers the background queue, runs it as a hosted service and checks that a throwing work item
 * does not stop it: the next item still runs and gets the root provider's scope factory, and the
 * running flag follows StartAsync and StopAsync. Each test item reports through its own
 * TaskCompletionSource, so the test awaits completion instead of polling.
 */
using blueControlAPI.HostedServices.BackgroundTaskQueue;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Xunit;

namespace blueControl.Tests.HostedServices;

public class BackgroundTaskQueueTests
{
    /// <summary>A work item that reports the scope factory it was run with, or fails.</summary>
    private sealed class ReportingTaskItem(string name, TaskCompletionSource<IServiceScopeFactory> ran, bool fail = false) : BackgroundTaskItem
    {
        public override Task ExecuteAsync(IServiceScopeFactory serviceScopeFactory, CancellationToken ct)
        {
            // A failing item throws before touching its completion source, so that source stays
            // incomplete and the test can tell it was never reported as run.
            if (fail)
                throw new InvalidOperationException($"{name} fails");

            ran.SetResult(serviceScopeFactory);
            return Task.CompletedTask;
        }

        public override string ToString() => name;
    }

    [Fact]
    public async Task QueuedTaskRunsInTheHostedQueueAfterAFailingOne()
    {
        var services = new ServiceCollection().AddLogging();
        services.AddBlueControlBackgroundTaskQueue();
        await using var provider = services.BuildServiceProvider();

        var hostedService = Assert.Single(provider.GetServices<IHostedService>());
        var queue = provider.GetRequiredService<IBackgroundTaskQueue>();
        // Producers and the hosted consumer share one queue.
        Assert.Same(queue, hostedService);

        await hostedService.StartAsync(CancellationToken.None);

        var failingRan = new TaskCompletionSource<IServiceScopeFactory>();
        // RunContinuationsAsynchronously keeps the test's continuation from running inline on the
        // consumer's thread when SetResult is called.
        var ran = new TaskCompletionSource<IServiceScopeFactory>(TaskCreationOptions.RunContinuationsAsynchronously);
        queue.Enqueue(new ReportingTaskItem("failing", failingRan, fail: true));
        queue.Enqueue(new ReportingTaskItem("second", ran));

        // The failure of the first item is logged and reported; the queue goes on with the second.
        var scopeFactory = await ran.Task.WaitAsync(TimeSpan.FromSeconds(10));
        Assert.Same(provider.GetRequiredService<IServiceScopeFactory>(), scopeFactory);
        Assert.False(failingRan.Task.IsCompleted);
        Assert.True(queue.IsRunning);

        await hostedService.StopAsync(CancellationToken.None);
        Assert.False(queue.IsRunning);
    }
}
