/*
 * Drives ComTaskHostedService with a DispatchProxy implementing IComTasksService and checks that
 * stopping the service cancels the token its loop was started with and completes its execute task.
 */
using System.Reflection;
using blueControlAPI.ComTask;
using blueControlAPI.HostedServices;
using Xunit;

namespace blueControl.Tests.HostedServices;

public class ComTaskHostedServiceTests
{
    /// <summary>
    /// A communication loop that runs until its stopping token is cancelled.
    /// </summary>
    public class ComTasks : DispatchProxy
    {
        public CancellationToken StoppingToken { get; private set; }
        public TaskCompletionSource Started { get; } = new();

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            switch (targetMethod.Name)
            {
                case nameof(IComTasksService.ExecuteAsync):
                    StoppingToken = (CancellationToken)args[0];
                    Started.SetResult();
                    // The delay never finishes on its own, so the loop ends only when the stopping
                    // token is cancelled, which makes the final asserts depend on StopAsync.
                    return Task.Delay(Timeout.Infinite, StoppingToken);
                case nameof(IComTasksService.StopAllAsync):
                    return Task.CompletedTask;
                default:
                    throw new NotSupportedException(targetMethod.Name);
            }
        }
    }

    [Fact]
    public async Task StopEndsTheCommunicationLoop()
    {
        var comTasks = DispatchProxy.Create<IComTasksService, ComTasks>();
        var loop = (ComTasks)(object)comTasks;
        var service = new ComTaskHostedService(comTasks);

        await service.StartAsync(CancellationToken.None);
        // Waits until ExecuteAsync has actually been called, so StoppingToken is set before
        // StopAsync runs.
        await loop.Started.Task;
        await service.StopAsync(CancellationToken.None);

        Assert.True(loop.StoppingToken.IsCancellationRequested);
        Assert.True(service.ExecuteTask!.IsCompleted);
    }
}
