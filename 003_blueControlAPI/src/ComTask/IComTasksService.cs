/*
 * Service contract that runs ComTasks through ExecuteAsync until its stopping token fires and
 * halts them all with StopAllAsync. IsRunning and GetStatus report state. Running Tap and Zkz
 * tasks are looked up, updated or stopped by an anlageId paired with a component id.
 */
using blueControlAPI.ComTask.Connection.Streaming;
using blueControlAPI.Datamodell.DbModell;
using System.Diagnostics.CodeAnalysis;

namespace blueControlAPI.ComTask;

public interface IComTasksService
{
    public Task ExecuteAsync(CancellationToken stoppingToken);

    public Task StopAllAsync(CancellationToken cancellationToken);

    bool IsRunning { get; }

    string GetStatus();

    Task RefreshComTaskConnectionsAsync(bool resetNextStartDelay = false);

    /// <summary>
    /// With [MaybeNullWhen(false)], comTask may be null only when the method returns false, so
    /// check the result before using it.
    /// </summary>
    bool TryGetRunningTapComTask(long anlageId, long tuerkomponenteId, [MaybeNullWhen(false)] out IComTask comTask);

    bool TryUpdateRunningTapComTaskConfiguration(long anlageId, Tuerkomponente tuerkomponente);

    Task<bool> StopTapComTaskAsync(long anlageId, long tuerkomponenteId, int? delayNextStartMilliseconds = null);

    bool TryGetRunningZkzComTask(long anlageId, long zkzId, [MaybeNullWhen(false)] out IComTask comTask);

    Task<bool> StopZkzComTaskAsync(long anlageId, long zkzId, int? delayNextStartMilliseconds = null);
}
