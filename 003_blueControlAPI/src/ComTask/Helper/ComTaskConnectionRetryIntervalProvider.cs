using System.Collections.Concurrent;
using blueControlAPI.ComTask.Connection;

namespace blueControlAPI.ComTask.Helper;

public class ComTaskConnectionRetryIntervalProvider
{
    private readonly TimeProvider _timeProvider;

    public const int CheckForComTaskConfigurationChangesIntervalMilliseconds = 60_000;

    private readonly ConcurrentDictionary<IComTaskConnection, int>
        _explicitConnectionTimeoutDictionary = new();

    private readonly ConcurrentDictionary<IComTaskConnection, (DateTime LastTimeout, int TimeoutIndex)>
        _connectionTimeoutDictionary = new();

    /// <summary>
    /// The last step equals the configuration check interval, so retries never wait longer than
    /// that.
    /// </summary>
    private readonly int[] _timeoutStepsMilliseconds = [5_000, 10_000, 15_000, 30_000, CheckForComTaskConfigurationChangesIntervalMilliseconds];

    public ComTaskConnectionRetryIntervalProvider(TimeProvider timeProvider)
    {
        _timeProvider = timeProvider;
    }

    public int GetNextConnectionRetryTimeout(IComTaskConnection connection)
    {
        // TryRemove makes an explicit wait apply to one call only; the next call falls back to the
        // stepped waits, continuing from the step reached before.
        if (_explicitConnectionTimeoutDictionary.TryRemove(connection, out var explicitRetryTimeout))
        {
            // If a device tells us how long to wait until we connect again,
            // we shouldn't apply the default mechanism of waiting a little bit longer every time we have a connection error.
            return explicitRetryTimeout;
        }

        // Calculate default timeout, if no device explicitly told us when to connect again.
        var (lastTimeout, timeoutStepsCounter) = _connectionTimeoutDictionary.AddOrUpdate(
            connection,
            _ => (_timeProvider.GetUtcNow().UtcDateTime, 0),
            (_, oldValue) => (_timeProvider.GetUtcNow().UtcDateTime, Math.Min(oldValue.TimeoutIndex + 1, _timeoutStepsMilliseconds.Length - 1)));
        // Index starts at 0 on the first failure and rises by one per call, capped at the last
        // entry: successive calls return 5000, 10000, 15000, 30000, then 60000 for every call
        // after that.
        return _timeoutStepsMilliseconds[timeoutStepsCounter];
    }

    /// <summary>
    /// A later call overwrites an earlier unused value.
    /// </summary>
    public void SetNextRetryTimeout(IComTaskConnection connection, int timeoutMilliseconds)
        => _explicitConnectionTimeoutDictionary[connection] = timeoutMilliseconds;

    /// <summary>
    /// Removes the saved default connection timeout state for <paramref name="connection"/>.
    /// </summary>
    /// <returns>True if there was a saved timeout, False if not</returns>
    public bool ResetForConnection(IComTaskConnection connection)
        => _connectionTimeoutDictionary.TryRemove(connection, out _);

    /// <summary>
    /// Clears explicit waits too, unlike ResetForConnection, which keeps a pending explicit wait.
    /// </summary>
    public void ResetForAllConnections()
    {
        _explicitConnectionTimeoutDictionary.Clear();
        _connectionTimeoutDictionary.Clear();
    }
}
