/*
 * Queue contract: enqueueing returns a cancellation token, dequeueing awaits the next item under a
 * token, and IsRunning reports state.
 */
using System.Threading;
using System.Threading.Tasks;

namespace blueControlAPI.HostedServices.BackgroundTaskQueue;

public interface IBackgroundTaskQueue
{
    bool IsRunning { get; }
    
    CancellationToken Enqueue(BackgroundTaskItem backgroundTaskItem);
    
    Task<BackgroundTaskItem> DequeueAsync(CancellationToken ct);
}
