using blueControlAPI.ComTask.Connection;
using blueControlAPI.ComTask.Request;
using blueControlAPI.WhComm;

namespace blueControlAPI.ComTask.Request.Channel;

/// <summary>
/// Queue of sync requests for one connection. It tracks request counts per LANBENEX and the
/// transactions bound to each request id.
/// </summary>
public interface IComTaskSyncRequestChannel : ITransientRequestQueueAccessor
{
    IComTaskConnection Connection { get; }

    /// <summary>
    /// Called with the LANBENEX and its new request count whenever that count changes.
    /// </summary>
    Func<long, int, Task>? OnRequestCountForLanbeNexChangedAsync { get; set; }

    int GetRequestCount(long lanbeNex);

    /// <summary>
    /// Returns the request id that the transaktionIds are filed under; those ids drive the
    /// transaction lookups below.
    /// </summary>
    Task<ulong> EnqueueAsync(ComTaskSyncRequest request, IReadOnlyCollection<long>? transaktionIds = null, CancellationToken cancellationToken = default);

    Task<ComTaskSyncRequest> DequeueAsync(CancellationToken cancellationToken = default);

    Task OnResponseReceivedAsync(ComTaskSyncRequest request, ICommSyncResponse response);

    void Complete();

    Task<bool> WaitToWriteAsync(CancellationToken cancellationToken);

    /// <summary>
    /// Returns whether any transaction ids were cleared for this request id.
    /// </summary>
    bool ClearTransaktionenForRequestId(string commandCase, ulong requestId);

    IEnumerable<long> GetTransaktionIdsForRequestId(ulong requestId);

    /// <summary>
    /// Tells whether a transaction is still bound to another queued request, so it is not completed
    /// too early.
    /// </summary>
    bool HasOtherRequestsForTransaktionId(ulong requestId, long transaktionId);

    bool HasQueuedRequest();
}
