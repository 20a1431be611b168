/*
 * Exposes a task that completes when the object is disposed; repeated disposal is ignored.
 */
namespace blueControlAPI.Helper;

public sealed class DisposeToCompleteTask : IDisposable
{
    private readonly TaskCompletionSource _taskCompletionSource = new();

    public Task Task => _taskCompletionSource.Task;

    public void Dispose() => _taskCompletionSource.TrySetResult();
}
