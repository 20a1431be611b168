using blueControlAPI.ComTask.Logging;

namespace blueControlAPI.ComTask.SubTasks;

/// <summary>
/// Base of the workers a ComTask runs side by side for one session. A worker holds at its pause
/// points (<see cref="PauseIfRequestedAsync"/>) while a pause is requested, so the ComTask can use
/// the streaming connection alone; the ComTask disposes each worker when its session ends.
/// </summary>
public abstract class ComTaskSubTaskBase(string name, ComTaskLogger logger) : IDisposable
{
    private readonly object _pauseLock = new();

    /// <summary>
    /// Completed by the worker once it holds at a pause point; null while no pause is requested.
    /// </summary>
    private TaskCompletionSource? _pausedSignal;

    /// <summary>
    /// Completed by <see cref="ResumeProcessingAsync"/>; null while no pause is requested.
    /// </summary>
    private TaskCompletionSource? _resumeSignal;

    private bool _disposed;

    /// <summary>
    /// Requests a pause and completes once the worker holds at its next pause point. If waiting is
    /// cancelled, the request is withdrawn so the worker does not stop later without anyone to
    /// resume it.
    /// </summary>
    public async Task PauseProcessingAsync(CancellationToken cancellationToken = default)
    {
        Task paused;
        lock (_pauseLock)
        {
            if (_resumeSignal is null)
            {
                _pausedSignal = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
                _resumeSignal = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
                logger.Debug($"{name}: pause requested");
            }

            paused = _pausedSignal!.Task;
        }

        try
        {
            await paused.WaitAsync(cancellationToken).ConfigureAwait(false);
        }
        catch (OperationCanceledException)
        {
            await ResumeProcessingAsync(CancellationToken.None).ConfigureAwait(false);
            throw;
        }
    }

    /// <summary>
    /// Lets a paused worker go on, or withdraws a pause request it has not reached yet.
    /// </summary>
    public Task ResumeProcessingAsync(CancellationToken cancellationToken = default)
    {
        TaskCompletionSource? resume;
        lock (_pauseLock)
        {
            resume = _resumeSignal;
            _resumeSignal = null;
            _pausedSignal = null;
        }

        if (resume is not null)
        {
            logger.Debug($"{name}: resume requested");
            resume.TrySetResult();
        }

        return Task.CompletedTask;
    }

    /// <summary>
    /// Pause point of the worker: returns at once unless a pause is requested, otherwise reports
    /// the worker as paused and waits until it is resumed.
    /// </summary>
    /// <param name="location">Where in the worker the pause point is, for the log.</param>
    /// <param name="cancellationToken">Cancels the wait for the resume.</param>
    protected async Task PauseIfRequestedAsync(string location, CancellationToken cancellationToken)
    {
        TaskCompletionSource? paused;
        TaskCompletionSource? resume;
        lock (_pauseLock)
        {
            paused = _pausedSignal;
            resume = _resumeSignal;
        }

        if (paused is null || resume is null)
            return;

        logger.Info($"{name} paused in {location}");
        paused.TrySetResult();

        await resume.Task.WaitAsync(cancellationToken).ConfigureAwait(false);
        logger.Info($"{name} resumed in {location}");
    }

    /// <summary>
    /// Releases a worker still held at a pause point.
    /// </summary>
    public void Dispose()
    {
        if (_disposed)
            return;

        _disposed = true;
        _ = ResumeProcessingAsync(CancellationToken.None);
        logger.Debug($"{name} disposed");
    }
}
