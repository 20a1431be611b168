/*
 * Tracks connection status per component, keyed by LanbeNex and built once from the constructor's
 * collection, so the set of keys never changes afterwards. Callers register each success or
 * failure, stamped with the injected TimeProvider's UTC time, and query failure state per key or
 * across all keys. Records are changed in place without locking. GetJournal returns new record
 * objects, so later registrations do not change what a reader already holds.
 */
using System.Collections.Concurrent;
using blueControlAPI.ComTask.Component;

namespace blueControlAPI.ComTask.Monitoring;

public class ComTaskComponentsConnectionStatusJournal(
    TimeProvider timeProvider,
    IReadOnlyCollection<ComTaskComponent> components)
{
    /// <summary>
    /// The dictionary constructor throws if two components share a LanbeNex.
    /// </summary>
    private readonly ConcurrentDictionary<long, ComTaskComponentConnectionStatus> _componentConnections =
        new(components.Select(component =>
            new KeyValuePair<long, ComTaskComponentConnectionStatus>(
                component.LanbeNex,
                new ComTaskComponentConnectionStatus(component))));

    public int ComponentCount => _componentConnections.Count;

    public IReadOnlyList<ComTaskComponentConnectionStatus> GetJournal()
    {
        // "fake" thread-safety: create a copy (not thread-safe either) with snapshot of current states
        var componentConnections = _componentConnections.Values
            .Select(it => new ComTaskComponentConnectionStatus(it.Component)
            {
                LastFailedConnection = it.LastFailedConnection,
                LastSuccessfulConnection = it.LastSuccessfulConnection,
                PendingRequestCount = it.PendingRequestCount,
                Status = it.Status,
            })
            .ToList();

        return componentConnections;
    }

    public IEnumerable<ComTaskComponent> GetComponents()
    {
        // The enumeration is lazy and runs over the live records.
        return _componentConnections.Values.Select(it => it.Component);
    }

    /// <summary>
    /// Returns the live record rather than a copy, so changes to it change the journal.
    /// </summary>
    public ComTaskComponentConnectionStatus? GetComponentConnectionStatus(long lanbeNex)
    {
        return _componentConnections.TryGetValue(lanbeNex, out var state) ? state : null;
    }

    public void SetComTaskStatusForAll(ComTaskStatus comTaskStatus)
    {
        foreach (var state in _componentConnections.Values)
        {
            state.Status = comTaskStatus;
        }
    }

    public bool HasLatestConnectionFailed(long lanbeNex)
    {
        return _componentConnections.TryGetValue(lanbeNex, out var state) && state.LastConnectionFailed;
    }

    /// <summary>
    /// A component in Error status counts as failed even after a successful connection. An empty
    /// journal yields true, because All over no elements is true.
    /// </summary>
    public bool HaveAllLatestConnectionsFailed()
    {
        // no locking - be "fake" atomic
        var allFailed = _componentConnections.Values.All(
            state => state.LastConnectionFailed ||
                     state.Status.Status is ComTaskStatusType.Error);
        return allFailed;
    }

    /// <summary>
    /// Registers newly observed connection status.
    /// </summary>
    /// <returns>ComponentConnectionStatus and indication whether connection status changed</returns>
    public (ComTaskComponentConnectionStatus, bool)? RegisterConnectionStatus(long lanbeNex, bool successfulConnection)
    {
        // Unknown keys give null instead of a tuple. The bool compares LastConnectionFailed before
        // and after the update. For example, a success on a failed record flips the value to false
        // and reports true, while a second failure in a row reports false.
        if (!_componentConnections.TryGetValue(lanbeNex, out var componentConnectionStatus))
        {
            return null;
        }

        // no locking - be approximate
        var previousStatus = componentConnectionStatus.LastConnectionFailed;
        if (successfulConnection)
        {
            componentConnectionStatus.LastSuccessfulConnection = timeProvider.GetUtcNow().UtcDateTime;
        }
        else
        {
            componentConnectionStatus.LastFailedConnection = timeProvider.GetUtcNow().UtcDateTime;
        }

        return (componentConnectionStatus, componentConnectionStatus.LastConnectionFailed != previousStatus);
    }

    public void ResetConnectionStatus(long lanbeNex)
    {
        if (_componentConnections.TryGetValue(lanbeNex, out var componentConnectionStatus))
        {
            // Status is left untouched, so the record reads as never connected but keeps its
            // ComTask status.
            componentConnectionStatus.LastFailedConnection = null;
            componentConnectionStatus.LastSuccessfulConnection = null;
            componentConnectionStatus.PendingRequestCount = 0;
        }
    }
}
