/*
 * Wraps an asynchronous delegate as a queue item, so ad hoc work can be enqueued without its own
 * task class. The given name becomes its ToString text in the queue's logs and activity names.
 */
using Microsoft.Extensions.DependencyInjection;

namespace blueControlAPI.HostedServices.BackgroundTaskQueue;

internal sealed class DelegateBackgroundTaskItem : BackgroundTaskItem
{
    private Func<IServiceScopeFactory, CancellationToken, Task> _actionAsync;
    private string _name;

    public DelegateBackgroundTaskItem(Func<IServiceScopeFactory, CancellationToken, Task> actionAsync, string taskName)
    {
        _actionAsync = actionAsync;
        _name = taskName;
    }

    /// <summary>
    /// The caller's scope factory and token go straight to the delegate, and its exceptions
    /// propagate unchanged.
    /// </summary>
    public override async Task ExecuteAsync(IServiceScopeFactory serviceScopeFactory, CancellationToken ct)
    {
        await _actionAsync(serviceScopeFactory, ct);
    }

    public override string ToString()
    {
        return _name;
    }
}
