/*
 * Queues sync requests for one ComTask connection and hands them out one at a time through
 * DequeueAsync. Transient requests go first, then the main queue, then a read-events poll once its
 * polling time is due. Responses come back through OnResponseReceivedAsync, which runs transient
 * callbacks and records outcomes in the journal. While a component's connection is failing, its
 * requests are parked, and they are enqueued again after its next good response. An AsyncSemaphore
 * serializes dequeuing against response handling so that parking and requeueing keep per-LanbeNex
 * order. Per-LanbeNex counts are kept without locking and reported through
 * OnRequestCountForLanbeNexChangedAsync.
 */
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Channels;
using blueControlAPI.ComTask.Connection;
using blueControlAPI.ComTask.Logging;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Observability;
using blueControlAPI.WhComm;
using Microsoft.VisualStudio.Threading;

namespace blueControlAPI.ComTask.Request.Channel;

public sealed class ComTaskSyncRequestChannel(
    TimeProvider timeProvider,
    IComTaskConnection comTaskConnection,
    ComTaskLogger logger,
    Metrics metrics)
    : IComTaskSyncRequestChannel, ITransientRequestQueueAccessor, System.IAsyncDisposable
{
    /// <summary>
    /// A transient callback expires this many seconds after it is enqueued;
    /// CleanupExpiredTransientCallbacks then drops it if no response has arrived.
    /// </summary>
    private const uint TransientCallbackTimeoutSeconds = 5;

    // _requestChannel and _transientRequestChannel MUST guarantee order per LanbeNex.
    private readonly AsyncSemaphore _dequeueAndOnResponseReceivedLock = new(1);
    /// <summary>
    /// Both queues are unbounded, so writes never wait for space. The main queue declares a single
    /// writer, while the transient queue below allows many writers.
    /// </summary>
    private readonly Channel<ComTaskSyncRequest> _requestChannel =
        System.Threading.Channels.Channel.CreateUnbounded<ComTaskSyncRequest>(
            new UnboundedChannelOptions { SingleWriter = true, SingleReader = true });

    private readonly Channel<ComTaskSyncRequest> _transientRequestChannel =
        System.Threading.Channels.Channel.CreateUnbounded<ComTaskSyncRequest>(
            new UnboundedChannelOptions { SingleWriter = false, SingleReader = true });

    /// <summary>
    /// A key here marks its LanbeNex as failing (see IsLatestConnectionFailed), even when its list
    /// is empty; the list holds the requests to replay.
    /// </summary>
    private readonly ConcurrentDictionary<long, List<ComTaskSyncRequest>> _skippedLanbeNexRequests = [];
    private readonly ComTaskTransactionsToRequestMapper _transactionsToRequestMapper = new();
    /// <summary>
    /// Counts start at zero for every component of the connection; AddOrUpdate adds any other
    /// LanbeNex on demand.
    /// </summary>
    private readonly ConcurrentDictionary<long, int> _lanbeNexRequestCount = new(
        comTaskConnection.Tuerkomponenten.Select(it => new KeyValuePair<long, int>(it.LanbeNex, 0)));

    private readonly CancellationTokenSource _channelLifetime = new();
    /// <summary>
    /// Pending WaitToReadAsync tasks are kept across loop passes and DequeueAsync calls, so each
    /// channel has at most one outstanding wait, reused until it completes.
    /// </summary>
    private Task<bool>? _channelWait = null;
    private Task<bool>? _transientChannelWait = null;
    /// <summary>
    /// Maps a request id to its callback and expiry time.
    /// </summary>
    private readonly ConcurrentDictionary<ulong, (Func<ICommSyncResponse, Task>, DateTime)> _transientCallbacks = [];
    /// <summary>
    /// Counts DequeueAsync calls so that expired callbacks are swept on every 100th call.
    /// </summary>
    private uint _dequeueCounter;

    /// <summary>
    /// The last read-events exchange drives the next polling time; it is cleared once other kinds
    /// of requests pass through.
    /// </summary>
    private (ComTaskSyncRequest? Request, ICommSyncResponse? Response) LastReadEventsRequestAndResponse { get; set; } = (null, null);

    public IComTaskConnection Connection => comTaskConnection;

    public Func<long, int, Task>? OnRequestCountForLanbeNexChangedAsync { get; set; }

    /// <summary>
    /// Sums queued and parked requests, for example 2 queued plus 3 skipped gives 5.
    /// </summary>
    public int GetRequestCount(long lanbeNex)
    {
        // no locking - be approximate
        var requestCount = 0;
        if (_lanbeNexRequestCount.TryGetValue(lanbeNex, out var count))
        {
            requestCount += count;
        }

        if (_skippedLanbeNexRequests.TryGetValue(lanbeNex, out var skippedRequest))
        {
            requestCount += skippedRequest.Count;
        }

        return requestCount;
    }

    public async Task<ulong> EnqueueAsync(
        ComTaskSyncRequest request,
        IReadOnlyCollection<long>? transaktionIds = null,
        CancellationToken cancellationToken = default)
    {
        // Zero means no id has been assigned yet. Skipped requests that are enqueued again keep
        // their existing id, so their stored transactions still map to them.
        if (request.RequestId == 0)
        {
            var requestId = _transactionsToRequestMapper.GenerateRequestId();
            request.RequestId = requestId;
        }

        // no locking - be approximate
        if (transaktionIds != null)
        {
            _transactionsToRequestMapper.StoreTransaktionenForRequestId(transaktionIds, request.RequestId);
        }

        // The count rises only after the write succeeds, so a cancelled write leaves counts
        // unchanged.
        await _requestChannel.Writer.WriteAsync(request, cancellationToken);
        await IncrementLanbeNexRequestCountAsync(request);
        return request.RequestId;
    }

    public async ValueTask EnqueueTransientAsync(
        ComTaskSyncRequest request,
        Func<ICommSyncResponse, Task>? responseCallback = null,
        CancellationToken cancellationToken = default)
    {
        // A fresh id is always assigned, overriding any caller value, so OnResponseReceivedAsync
        // can find the callback by the id the response comes back with.
        request.RequestId = _transactionsToRequestMapper.GenerateRequestId();
        // callback is removed again when its response arrives or when it has expired
        if (responseCallback != null)
        {
            _transientCallbacks[request.RequestId] =
                (responseCallback, timeProvider.GetUtcNow().DateTime.AddSeconds(TransientCallbackTimeoutSeconds));
        }

        await _transientRequestChannel.Writer.WriteAsync(request, cancellationToken);
    }

    public async Task<ComTaskSyncRequest?> DequeueAsync(CancellationToken cancellationToken = default)
    {
        if (cancellationToken.IsCancellationRequested)
        {
            return null;
        }

        // When every component has failed or is in Error, null is returned at once instead of
        // waiting for work.
        if (comTaskConnection.ComponentsConnectionStatusJournal.HaveAllLatestConnectionsFailed())
        {
            logger.Error(
                null,
                $"Not streaming requests anymore because latest connections to all {comTaskConnection.ComponentsConnectionStatusJournal.ComponentCount} components have failed.");
            return null;
        }

        // The polling time depends on whether the component of the last read-events response is
        // failing and on how many events that response said remain.
        var lastConnectionForComponentWasError = LastReadEventsRequestAndResponse.Response is
            { HasLanbenex: true } && comTaskConnection.ComponentsConnectionStatusJournal.HasLatestConnectionFailed(
                LastReadEventsRequestAndResponse.Response.Lanbenex);
        var remainingEventsFromLastResponse = LastReadEventsRequestAndResponse.Response?.Event?.NumberOfRemainingEvents ?? 0;
        var nextPollingTime = comTaskConnection.ReadEventsRequestProvider.GetNextPollingTime(
            lastConnectionForComponentWasError,
            remainingEventsFromLastResponse);
        // Interlocked keeps concurrent calls from losing increments; wrapping past uint.MaxValue
        // only shifts which call sweeps.
        if (Interlocked.Increment(ref _dequeueCounter) % 100 == 0)
        {
            CleanupExpiredTransientCallbacks();
        }

        do
        {
            // Holding the lock keeps OnResponseReceivedAsync from parking or requeueing requests
            // while a request is being chosen.
            using (await _dequeueAndOnResponseReceivedLock.EnterAsync(cancellationToken))
            {
                if (_transientRequestChannel.Reader.TryRead(out var transientRequest))
                {
                    // inform waiters on transient channel
                    await CleanUpWaitTaskAsync(ref _transientChannelWait);
                    return transientRequest;
                }

                // Requests for a LanbeNex marked failing are parked instead of returned. The count
                // drops first, but GetRequestCount adds the parked list back, so the reported
                // total stays the same.
                while (_requestChannel.Reader.TryRead(out var request))
                {
                    // inform waiters on main queue
                    await CleanUpWaitTaskAsync(ref _channelWait);
                    await DecrementLanbeNexRequestCountAsync(request);
                    // Requests without a LanbeNex are never parked.
                    if (request.LanbeNex is not { } lanbeNex || !IsLatestConnectionFailed(lanbeNex))
                    {
                        return request;
                    }

                    AddSkippedRequest(request);
                }

                // A poll is made only when both queues are empty and the polling time has been
                // reached.
                if (nextPollingTime <= timeProvider.GetUtcNow())
                {
                    var readEventsTuple = comTaskConnection.ReadEventsRequestProvider.GetNextReadEventsRequest();
                    var request = readEventsTuple.Request;
                    var lanbeNex = readEventsTuple.LanbeNex;

                    // Each poll request gets its connection and a new id before it is returned.
                    comTaskConnection.SetSyncRequestConnection(request, lanbeNex);
                    request.RequestId = _transactionsToRequestMapper.GenerateRequestId();

                    return request;
                }
            }

            // If the polling time passes between the check above and here, delay is not positive
            // and the loop retries at once, which then polls.
            var now = timeProvider.GetUtcNow();
            var delay = nextPollingTime - now;
            if (delay > TimeSpan.Zero)
            {
                // On the first pass both checks create their wait tasks and return false, so the
                // else branch waits on them. A wait that has already finished is awaited and
                // cleared, and the loop then retries the reads instead of waiting.
                if (HandleWaitTask(_transientRequestChannel, ref _transientChannelWait, out var cleanUpTask))
                {
                    await cleanUpTask;
                }
                else if (HandleWaitTask(_requestChannel, ref _channelWait, out cleanUpTask))
                {
                    await cleanUpTask;
                }
                else
                {
                    // The linked token stops the delay on disposal or caller cancellation;
                    // CancelAsync after WhenAny also ends the delay if a channel wait won.
                    using var ctSource = CancellationTokenSource.CreateLinkedTokenSource(_channelLifetime.Token, cancellationToken);
                    var nextPollingWait = Task.Delay(delay, timeProvider, ctSource.Token);
                    // Both wait tasks are non-null here, because HandleWaitTask returned false for
                    // each.
                    Task[] waitTasks = [_transientChannelWait, _channelWait, nextPollingWait];
                    var completedTask = await Task.WhenAny(waitTasks);
                    await ctSource.CancelAsync();

                    // Only the finished wait is cleared; the other stays for the next pass.
                    if (completedTask == _transientChannelWait)
                    {
                        _transientChannelWait = null;
                    }
                    else if (completedTask == _channelWait)
                    {
                        _channelWait = null;
                    }

                    // Cancellation is swallowed here, while faults are rethrown.
                    await AwaitDiscardingCancellationExceptionAsync(completedTask);
                    // The delay was cancelled above; awaiting it observes that cancellation.
                    if (completedTask != nextPollingWait)
                    {
                        await AwaitDiscardingCancellationExceptionAsync(nextPollingWait);
                    }
                }
            }
        }
        while (!cancellationToken.IsCancellationRequested);

        return null;
    }

    /// <summary>
    /// Returns true with a cleanup task only when the stored wait has already completed, clearing
    /// it. Otherwise it creates the wait if missing and returns false, so the wait is non-null
    /// after a false result.
    /// </summary>
    private bool HandleWaitTask(
        Channel<ComTaskSyncRequest> channel,
        [NotNullWhen(false)] ref Task<bool>? waitTask,
        [NotNullWhen(true)] out Task? cleanUpTask)
    {
        if (waitTask is null)
        {
            waitTask = channel.Reader.WaitToReadAsync(_channelLifetime.Token).AsTask();
        }
        else if (waitTask.IsCompleted)
        {
            cleanUpTask = AwaitDiscardingCancellationExceptionAsync(waitTask);
            waitTask = null;
            return true;
        }

        cleanUpTask = Task.CompletedTask;
        return false;
    }

    /// <summary>
    /// Returns a task that awaits the wait only if it has completed, and clears it; a pending wait
    /// is kept.
    /// </summary>
    private static Task CleanUpWaitTaskAsync(ref Task<bool>? waitTask)
    {
        if (waitTask is not { IsCompleted: true })
        {
            return Task.CompletedTask;
        }

        var cleanUpTask = AwaitDiscardingCancellationExceptionAsync(waitTask);
        waitTask = null;
        return cleanUpTask;
    }

    public async Task OnResponseReceivedAsync(ComTaskSyncRequest request, ICommSyncResponse response)
    {
        // SyncRequest has arrived at API (at this point in time it might have fif connection error)
        metrics.IncrementSyncResponseReceived(Connection, response);

        // Metrics are counted before the lock is taken; everything below runs serialized with the
        // critical section of DequeueAsync.
        using var _ = await _dequeueAndOnResponseReceivedLock.EnterAsync();
        // TryRemove makes each callback run at most once; its exceptions are logged and not passed
        // on.
        if (_transientCallbacks.TryRemove(request.RequestId, out var callbackInfo))
        {
            try
            {
                await callbackInfo.Item1(response);
            }
            catch (Exception e)
            {
                logger.Error(e, $"Error executing transient callback for request {request.RequestId}.");
            }
        }

        // A mark-events-as-picked-up response keeps the stored read-events exchange, so its
        // remaining-events count still drives polling; any other request clears it.
        if (request.IsReadEventsRequest)
        {
            LastReadEventsRequestAndResponse = (request, response);
        }
        else if (LastReadEventsRequestAndResponse.Request is not null &&
                 request is { IsReadEventsRequest: false, IsMarkEventsAsPickedUpRequest: false })
        {
            LastReadEventsRequestAndResponse = (null, null);
        }

        // Responses without a LanbeNex change neither the journal nor the parked lists.
        if (!response.HasLanbenex)
        {
            return;
        }

        var lanbeNex = response.Lanbenex;
        var isConnectionFailedResponse = response.IsConnectionFailedResponse;
        comTaskConnection.ComponentsConnectionStatusJournal.RegisterConnectionStatus(lanbeNex, !isConnectionFailedResponse);
        // A failed response also creates the parked entry in AddSkippedRequest, marking the
        // LanbeNex as failing for DequeueAsync.
        if (isConnectionFailedResponse)
        {
            // transient requests are never buffered for replay
            if (request is not TransientComTaskSyncRequest)
            {
                AddSkippedRequest(request);
            }

            return;
        }

        // On the first good response after failures, the whole parked list is removed and enqueued
        // again in its original order. Because the lock is held, DequeueAsync sees these requests
        // only after all of them are queued.
        if (IsLatestConnectionFailed(lanbeNex)
            && _skippedLanbeNexRequests.TryRemove(lanbeNex, out var skippedRequests))
        {
            logger.Info($"Requeueing {skippedRequests.Count} skipped requests for {lanbeNex}.", lanbeNex);
            foreach (var skippedRequest in skippedRequests)
            {
                // Each parked request is bound to the connection again before it is enqueued.
                comTaskConnection.SetSyncRequestConnection(skippedRequest, lanbeNex);
                await EnqueueAsync(skippedRequest);
            }
        }
    }

    public bool ClearTransaktionenForRequestId(string commandCase, ulong requestId)
    {
        var cleared = _transactionsToRequestMapper.ClearTransaktionenForRequestId(requestId);
        if (cleared)
        {
            logger.Info($"Cleared transactions for request {requestId} after {commandCase}-command.");
        }

        return cleared;
    }

    public IEnumerable<long> GetTransaktionIdsForRequestId(ulong requestId)
    {
        return _transactionsToRequestMapper.GetTransaktionIdsForRequestId(requestId);
    }

    public bool HasOtherRequestsForTransaktionId(ulong requestId, long transaktionId)
    {
        return _transactionsToRequestMapper.HasOtherRequestsForTransaktionId(requestId, transaktionId);
    }

    public bool HasQueuedRequest()
    {
        return _transientRequestChannel.Reader.DefinitelyHasItems() || _requestChannel.Reader.DefinitelyHasItems();
    }

    /// <summary>
    /// Writer.Complete throws if the writer is already completed, whereas DisposeAsync uses
    /// TryComplete.
    /// </summary>
    public void Complete()
    {
        _transientRequestChannel.Writer.Complete();
        _requestChannel.Writer.Complete();
    }

    /// <summary>
    /// Because the queue is unbounded, this returns true without waiting until the writer is
    /// completed, then false.
    /// </summary>
    public async Task<bool> WaitToWriteAsync(CancellationToken cancellationToken)
    {
        var notComplete = await _requestChannel.Writer.WaitToWriteAsync(cancellationToken);
        return notComplete;
    }

    private async Task DecrementLanbeNexRequestCountAsync(ComTaskSyncRequest request)
    {
        // no locking - be approximate
        if (request.LanbeNex is { } lanbeNex)
        {
            // The count never drops below zero; a missing key is added as zero.
            _lanbeNexRequestCount.AddOrUpdate(lanbeNex, 0, (_, count) => count > 0 ? count - 1 : 0);
            await NotifyLanbeNexRequestCountChangedAsync(lanbeNex);
        }
    }

    private async Task IncrementLanbeNexRequestCountAsync(ComTaskSyncRequest request)
    {
        // no locking - be approximate
        if (request.LanbeNex is { } lanbeNex)
        {
            _lanbeNexRequestCount.AddOrUpdate(lanbeNex, 1, (_, count) => count + 1);
            await NotifyLanbeNexRequestCountChangedAsync(lanbeNex);
        }
    }

    private async Task NotifyLanbeNexRequestCountChangedAsync(long lanbeNex)
    {
        if (OnRequestCountForLanbeNexChangedAsync is not null)
        {
            var newCount = GetRequestCount(lanbeNex);
            await OnRequestCountForLanbeNexChangedAsync(lanbeNex, newCount);
        }
    }

    /// <summary>
    /// A LanbeNex is required and its absence throws. The list is created even for read-events
    /// requests, so the key still marks the LanbeNex as failing, but read-events requests
    /// themselves are never replayed.
    /// </summary>
    private void AddSkippedRequest(ComTaskSyncRequest request)
    {
        if (!request.LanbeNex.HasValue)
        {
            throw new ArgumentNullException(nameof(request.LanbeNex));
        }

        var skippedRequests =
            _skippedLanbeNexRequests.GetOrAdd(request.LanbeNex.Value, _ => []);

        if (!request.IsReadEventsRequest)
        {
            skippedRequests.Add(request);
        }
    }

    private bool IsLatestConnectionFailed(long lanbeNex)
    {
        return _skippedLanbeNexRequests.ContainsKey(lanbeNex);
    }

    private void CleanupExpiredTransientCallbacks()
    {
        if (_transientCallbacks.IsEmpty)
        {
            return;
        }

        // Callbacks whose expiry lies strictly before now are removed; a response that arrives
        // later finds no callback.
        var now = timeProvider.GetUtcNow().DateTime;
        var expiredRequestIds = _transientCallbacks
            .Where(kvp => kvp.Value.Item2 < now)
            .Select(kvp => kvp.Key)
            .ToList();

        foreach (var requestId in expiredRequestIds)
        {
            _transientCallbacks.TryRemove(requestId, out _);
        }
    }

    /// <summary>
    /// Writers are completed and the lifetime token is cancelled first, so pending waits finish.
    /// They are awaited before the token source and semaphore are disposed.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        _requestChannel.Writer.TryComplete();
        _transientRequestChannel.Writer.TryComplete();
        await _channelLifetime.CancelAsync();
        _transientCallbacks.Clear();
        if (_transientChannelWait is not null)
        {
            await AwaitDiscardingCancellationExceptionAsync(_transientChannelWait);
        }

        if (_channelWait is not null)
        {
            await AwaitDiscardingCancellationExceptionAsync(_channelWait);
        }

        _channelLifetime.Dispose();
        _dequeueAndOnResponseReceivedLock.Dispose();
    }

    private static async Task AwaitDiscardingCancellationExceptionAsync(Task task)
    {
        // SuppressThrowing waits for completion without throwing; only a faulted task is then
        // awaited again to rethrow its errors, so cancellation is dropped.
        await task.ConfigureAwait(ConfigureAwaitOptions.ContinueOnCapturedContext | ConfigureAwaitOptions.SuppressThrowing);
        if (task.IsFaulted)
        {
            await task; // Throw the underlying errors.
        }
    }
}
