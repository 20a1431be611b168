/*
 * Wraps an async delegate as an Anlage-bound background task: the base class builds the Anlage's
 * system API environment and catches errors, then calls ExecuteAsync, which passes that
 * environment and the token to the delegate.
 */
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.Interface.General;

namespace blueControlAPI.HostedServices.BackgroundTaskQueue;

/// <inheritdoc />
internal sealed class AnlageDelegateBackgroundTaskItem : AnlageBackgroundTaskItem
{
    private readonly Func<IApiEnvironment, CancellationToken, Task> _actionAsync;
    /// <summary>
    /// Returned by ToString, so the base class's error log names the task by it.
    /// </summary>
    private readonly string _taskName;

    /// <inheritdoc />
    public AnlageDelegateBackgroundTaskItem(Anlage anlage, Func<IApiEnvironment, CancellationToken, Task> actionAsync, string taskName) : base(anlage)
    {
        this._actionAsync = actionAsync;
        this._taskName = taskName;
    }

    /// <inheritdoc />
    public override async Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken ct)
    {
        await _actionAsync(apiEnvironment, ct);
    }

    /// <inheritdoc />
    public override string ToString() => _taskName;
}
