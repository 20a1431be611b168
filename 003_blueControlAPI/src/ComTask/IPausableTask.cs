/*
 * Contract for a task whose processing can be paused and resumed asynchronously, with
 * IsProcessingPaused reporting the current state.
 */
namespace blueControlAPI.ComTask;

public interface IPausableTask
{
    bool IsProcessingPaused { get; }

    Task PauseProcessingAsync(CancellationToken cancellationToken = default);

    Task ResumeProcessingAsync(CancellationToken cancellationToken = default);
}
