/*
 * Runs one connection's synchronisation session from start to stop. ExecuteAsync opens a streaming
 * connection with retries, registers keys, sends test requests, queues the on-connect requests and
 * resets transactions left in transmission. It then runs a streaming subtask and a
 * database-observing subtask in parallel until either one ends, and cancels the other. Both
 * subtasks share the sync request channel, which EnqueueTransientAsync also feeds and StopAsync
 * completes. Pause, resume and transparent requests act on the live subtasks and streaming
 * connection, so they only work while a session is running, and two semaphores serialise them.
 */
using System.Diagnostics;
using System.Threading.Channels;
using AutoMapper;
using blueControlAPI.ComTask.Helper;
using blueControlAPI.ComTask.Logging;
using blueControlAPI.ComTask.Monitoring;
using blueControlAPI.ComTask.Request;
using blueControlAPI.ComTask.Request.Channel;
using blueControlAPI.ComTask.SubTasks;
using blueControlAPI.Datamodell;
using blueControlAPI.Datamodell.Conventions;
using Microsoft.EntityFrameworkCore;
using static blueControlAPI.ComTask.Helper.ComTaskTransaktionDataManager;
using blueControlAPI.HostedServices;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ErrorMonitoring;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm;
using blueControlAPI.Worker.Comm;
using Microsoft.Extensions.Primitives;
using blueControlAPI.ComTask.Connection;
using blueControlAPI.ComTask.Connection.Streaming;
using blueControlAPI.Observability;
using Grpc.Core;
using Polly;
using Microsoft.Extensions.Options;
using Microsoft.Kiota.Abstractions;
using Microsoft.VisualStudio.Threading;

namespace blueControlAPI.ComTask;

public sealed class ComTask :  IComTask, ITransientRequestQueueAccessor, IPausableTask, System.IAsyncDisposable
{
    #region Fields

    /// <summary>
    /// Fixed wait between attempts to open the streaming connection: 1000 ms, so a failing server
    /// is retried about once per second.
    /// </summary>
    private const int ReconnectIntervalMs = 1000;

    private readonly TimeProvider _timeProvider;
    private readonly IServiceScopeFactory _serviceScopeFactory;
    private readonly IComTaskConnection _comTaskConnection;
    /// <summary>
    /// The one queue both subtasks read from during a session. Transient and on-connect requests
    /// are written to it, and its pending-count callback feeds the monitor.
    /// </summary>
    private readonly ComTaskSyncRequestChannel _comTaskSyncRequestChannel;
    private readonly Metrics _metrics;
    private readonly ComTaskLogger _logger;
    private readonly ComTaskMonitor _monitor;
    private readonly AppSettings _appSettings;

    /// <summary>
    /// Non-null only from connection setup until the first subtask finishes.
    /// CheckComTaskConnectionIsActive treats null as "no live session".
    /// </summary>
    private IComTaskStreamingConnection? _streamingConnection;
    private ComTaskObserveDatabaseTask? _observeDatabaseTask;
    private ComTaskStreamingTask? _streamingTask;

    #endregion

    #region Properties

    /// <summary>
    /// Set on the first ExecuteAsync call, and the shown code never clears it. Any later
    /// ExecuteAsync call therefore returns true at once without starting a new session.
    /// </summary>
    private Task? _runningTask;
    /// <summary>
    /// Holds the linked source only during the sync phase of ExecuteAsync, so that StopAsync can
    /// cancel both subtasks from outside.
    /// </summary>
    private CancellationTokenSource? _cancellationTokenSource;
    private Activity? _activity;

    public SystemApiEnvironment ApiEnvironment { get; }
    public bool IsProcessingPaused { get; private set; }
    public long AnlageId => _comTaskConnection.Anlage.Id;
    public IComTaskConnection Connection => _comTaskConnection;

    /// <summary>
    /// False before ExecuteAsync has run, because there is no task yet.
    /// </summary>
    public bool IsCompleted => _runningTask?.IsCompleted ?? false;
    public ComTaskLogger Logger => _logger;

    /// <summary>
    /// Locking order: SendTransparentRequestAsync takes _pauseResumeLock first and this lock
    /// second. Code that needs both should keep that order.
    /// </summary>
    private readonly AsyncSemaphore _streamingConnectionLock = new(1);
    private readonly AsyncSemaphore _pauseResumeLock = new(1);

    #endregion

    #region Constructor
    public ComTask(TimeProvider timeProvider, IServiceScopeFactory serviceScopeFactory, SystemApiEnvironment apiEnvironment, IComTaskConnection comTaskConnection, Metrics metrics)
    {
        _timeProvider = timeProvider;
        _serviceScopeFactory = serviceScopeFactory;
        ApiEnvironment = apiEnvironment;
        var logger = apiEnvironment.ResolveService<ILogger<ComTask>>();
        _logger = new ComTaskLogger(logger) { ComTaskConnection = comTaskConnection };
        _comTaskConnection = comTaskConnection;

        _metrics = metrics ?? throw new ArgumentNullException(nameof(metrics));
        _monitor = apiEnvironment.ResolveService<ComTaskMonitor>();
        // The channel reports per-LanbeNex pending request counts through this callback, which
        // forwards them to the monitor.
        _comTaskSyncRequestChannel = new ComTaskSyncRequestChannel(timeProvider, comTaskConnection, _logger, metrics)
        {
            OnRequestCountForLanbeNexChangedAsync = OnRequestCountForLanbeNexChangedAsync
        };

        _appSettings = apiEnvironment.ResolveService<IOptions<AppSettings>>().Value;
    }
    #endregion

    #region ExecuteAsync

    /// <summary>
    /// Returns false only when a subtask ended with an exception other than cancellation. Failures
    /// during connection setup, key registration or the connection test are not caught here and
    /// reach the caller.
    /// </summary>
    public async Task<bool> ExecuteAsync(CancellationToken cancellationToken) 
    {
        if (_runningTask != null)
            return true;

        _activity = OpenTelemetryExtensions.ActivitySource.StartActivity(
            $"ComTask {_comTaskConnection}",
            ActivityKind.Internal);

        // The wrapper is disposed on every exit from this method. Its Task is what StopAsync
        // awaits and what IsCompleted reads.
        var runningTask = new DisposeToCompleteTask();
        using var _ = runningTask;
        _runningTask = runningTask.Task;

        var terminatedWithoutException = true;

        await _monitor.ReportConnectionStatusAsync(_comTaskConnection, ComTaskStatus.Starting());

        // Retries until a connection is returned or the token is cancelled. It sits outside the
        // try, so if it fails there is nothing to dispose.
        var comTaskStreamingConnection = await EstablishStreamingConnectionAsync(cancellationToken);
        try
        {
            _streamingConnection = comTaskStreamingConnection;
            // Key registration and the connection test both throw CommNotReachableError on
            // failure. The outer finally then disposes the connection.
            await AddAnlagenKeysIfNeededAsync(cancellationToken);
            await TestComTaskConnectionAsync(comTaskStreamingConnection, cancellationToken);
            _logger.Info($"Connection established to {(_comTaskConnection.ComServerConnection != null ? "ComServer" : "ZKZ")}");
            _monitor.ReportSuccessfulConnection(_comTaskConnection);

            _comTaskConnection.OnStreamingConnectionEstablished();
            await EnqueueOnConnectionSucceededRequestsAsync(cancellationToken);
            // Puts transactions still marked as in transmission back to be transmitted, so they
            // are sent again on this connection. Errors here are logged, not thrown.
            await ResetTransaktionenInTransmissionAsync();

            // Linked so that caller cancellation, StopAsync, and the end of either subtask all
            // stop both subtasks through one token.
            using var cancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            _cancellationTokenSource = cancellationTokenSource;

            _logger.Info("Start sync...");

            using ComTaskStreamingTask streamingTaskStarter = new(_comTaskConnection, _comTaskSyncRequestChannel, _logger, OnConnectionStatusChangedAsync, OnComponentStatusChangedAsync, _activity, _metrics, _appSettings, _timeProvider);
            _streamingTask = streamingTaskStarter;
            using ComTaskObserveDatabaseTask observeDatabaseTaskStarter = new(_comTaskConnection, _comTaskSyncRequestChannel, _logger, _activity, _metrics);
            _observeDatabaseTask = observeDatabaseTaskStarter;

            var streamingTask = streamingTaskStarter.ExecuteAsync(comTaskStreamingConnection, _serviceScopeFactory, cancellationTokenSource.Token);
            var observeDatabaseTask = observeDatabaseTaskStarter.ExecuteAsync(_serviceScopeFactory, cancellationTokenSource.Token);

            // The first subtask to finish ends the session. The fields are cleared before
            // cancelling, so concurrent pause, resume or transparent calls fail with
            // ComTaskIsInactive instead of touching the subtasks after cancellation.
            var completedTask = await Task.WhenAny([streamingTask, observeDatabaseTask]);
            _streamingConnection = null;
            _streamingTask = null;
            _observeDatabaseTask = null;
            await CancelTokenAndIgnoreExceptionAsync(cancellationTokenSource);

            string completedTaskName;
            string otherTaskName;
            if (completedTask == streamingTask)
            {
                completedTaskName = nameof(ComTaskStreamingTask);
                otherTaskName = nameof(ComTaskObserveDatabaseTask);
            }
            else
            {
                completedTaskName = nameof(ComTaskObserveDatabaseTask);
                otherTaskName = nameof(ComTaskStreamingTask);
            }

            _logger.Info($"Task {completedTaskName} has completed with state {completedTask.Status}");

            try
            {
                // Rethrows the finished task's exception. OperationCanceledException and an
                // RpcException with status Cancelled count as an orderly end and leave the result
                // true.
                await completedTask;
            }
            catch (Exception ex) when (ex is not OperationCanceledException && ex is not RpcException { StatusCode: StatusCode.Cancelled })
            {
                terminatedWithoutException = false;
                _logger.Error(ex, $"Task {completedTaskName} threw an exception. Task {otherTaskName} will also be stopped.");
            }
            catch (Exception ex)
            {
                _logger.Warning(ex, $"Task {completedTaskName} was canceled. Task {otherTaskName} will also be stopped.");
            }

            try
            {
                // Waits for the cancelled other subtask to wind down, so the connection is not
                // disposed while it still uses it.
                await (completedTask == streamingTask ? observeDatabaseTask : streamingTask);
            }
            catch (Exception ex) when (ex is not OperationCanceledException && ex is not RpcException { StatusCode: StatusCode.Cancelled })
            {
                terminatedWithoutException = false;
                _logger.Error(ex, $"Task {otherTaskName} threw an exception.");
            }
            catch (Exception)
            {
                // Cancellation of the other task is expected here
            }
            finally
            {
                _cancellationTokenSource = null;
                _logger.Info("Sync ended");
            }

            return terminatedWithoutException;
        }
        finally
        {
            // Runs after every exit once the connection was opened, including failed key
            // registration or connection test.
            comTaskStreamingConnection?.Dispose();
        }
    }

    public async Task StopAsync()
    {
        try
        {
            _logger.Info("Stopping ComTask");
            // Completing the channel a second time throws ChannelClosedException, which makes
            // repeated StopAsync calls log a warning instead of failing.
            _comTaskSyncRequestChannel.Complete();
        }
        catch (ChannelClosedException ex)
        {
            _logger.Warning(ex, "Tried to stop an already stopped ComTask");
        }

        // Copied to a local because ExecuteAsync sets the field to null when the session ends. The
        // cancel is skipped if it was already requested.
        var cancellationTokenSource = _cancellationTokenSource;
        if (cancellationTokenSource is { IsCancellationRequested: false })
            await CancelTokenAndIgnoreExceptionAsync(cancellationTokenSource);

        var runningTask = _runningTask;
        // Waits for the whole ExecuteAsync run to finish. If ExecuteAsync was never called,
        // stopping only completes the channel.
        if (runningTask != null)
            await runningTask;
    }

    public IReadOnlyList<ComTaskComponentConnectionStatus> GetComponentsConnectionJournal() => _comTaskConnection.ComponentsConnectionStatusJournal.GetJournal();

    private async Task EnqueueOnConnectionSucceededRequestsAsync(CancellationToken cancellationToken)
    {
        // Requests the connection supplies for a fresh connection are queued before the subtasks
        // start, so they are among the first things sent.
        var requests = _comTaskConnection.GetConnectionSucceededRequests();
        foreach (var request in requests)
            await _comTaskSyncRequestChannel.EnqueueAsync(request, cancellationToken: cancellationToken);
    }

    private async Task<IComTaskStreamingConnection> EstablishStreamingConnectionAsync(CancellationToken cancellationToken)
    {
        // Before each retry, the exception (if any) is logged and the monitor is told the
        // connection is down and reconnecting. The delay is fixed at ReconnectIntervalMs.
        var pipeline = new ResiliencePipelineBuilder<IComTaskStreamingConnection>()
            .AddRetry(new()
            {
                Delay = TimeSpan.FromMilliseconds(ReconnectIntervalMs),
                OnRetry = async (arguments) =>
                {
                    if (arguments.Outcome.Exception is { } ex)
                        _logger.Error(ex, "Failed to establish streaming connection to WhCommServer. Trying again...");
                    await _monitor.ReportConnectionStatusAsync(_comTaskConnection, ComTaskStatus.Error("No connection. Reconnecting..."));
                }
            }).Build();

        // A static lambda with this passed as state, so the callback captures no closure. Each
        // attempt logs and calls EstablishStreamingConnection once.
        var connection = await pipeline.ExecuteAsync(static (comTask, ct) =>
        {
            comTask._logger.Info("Open streaming connection to WhCommServer...");
            var connection = comTask._comTaskConnection.EstablishStreamingConnection(comTask.ApiEnvironment, ct);
            return ValueTask.FromResult(connection);
        }, this, cancellationToken);

        return connection;
    }

    private async Task ResetTransaktionenInTransmissionAsync()
    {
        // Uses a separate environment for this Anlage, which is disposed when the method returns.
        // The long-lived ApiEnvironment is not used here.
        await using var apiEnvironment = await SystemApiEnvironment.ForAnlageAsync(_serviceScopeFactory, _comTaskConnection.Anlage.Id);

        // Sets the context before the reset, so code that reads ApiDbContextInterceptor.Current
        // during the reset sees this environment's DbContext.
        ApiDbContextInterceptor.Current = apiEnvironment.DbContext;

        try
        {
            // Returns how many transactions were reset. Zero gives no log line; for example, 3
            // gives "Reset 3 transactions ...".
            var count = await ResetTransaktionInTransmissionForConnectionAsync(apiEnvironment, _comTaskConnection);
            if (count > 0)
                _logger.Info($"Reset {count} transactions from status in transmission back to status to transmit");
        }
        catch (Exception ex)
        {
            _logger.Error(ex, $"Error when trying to reset transactions in transmission", connection: _comTaskConnection);
            ErrorMonitoringService.CaptureException(apiEnvironment, ex);
        }
    }

    private async Task OnConnectionStatusChangedAsync(ComTaskStatus status) => await _monitor.ReportConnectionStatusAsync(_comTaskConnection, status);
    private async Task OnComponentStatusChangedAsync(long lanbeNex, ComTaskStatus status) => await _monitor.ReportComponentConnectionStatusAsync(_comTaskConnection, lanbeNex, status);
    private async Task OnRequestCountForLanbeNexChangedAsync(long lanbeNex, int count) => await _monitor.ReportComponentPendingRequestCountAsync(_comTaskConnection, lanbeNex, count);

    private async Task AddAnlagenKeysIfNeededAsync(CancellationToken cancellationToken)
    {
        try
        {
            using CommKeyStorageWorker commKeyStorageWorker = new(ApiEnvironment);
            // Any failure, including cancellation, is rethrown as CommNotReachableError. Callers
            // of ExecuteAsync therefore see the same error type as for a failed connection test.
            await commKeyStorageWorker.AddAnlagenKeysIfNeededAsync(_comTaskConnection.Anlage.Anlagennummer, cancellationToken);
        }
        catch (Exception ex)
        {
            throw new CommNotReachableError(ex, "An error occured while trying to establish the connection. See inner exception for more details.");
        }
    }

    // Tests the connection by sending an arbitrary SyncRequest and receiving the response
    private async Task TestComTaskConnectionAsync(IComTaskStreamingConnection comTaskStreamingConnection,
        CancellationToken cancellationToken)
    {
        // Each test request is written and exactly one response is read before the next request is
        // sent. The first response carrying an Error stops the test with that message.
        var requests = _comTaskConnection.GetTestConnectionRequests();
        foreach (var request in requests)
        {
            ICommSyncResponse response;
            try
            {
                await comTaskStreamingConnection.WriteAsync(request, cancellationToken);
                await comTaskStreamingConnection.MoveNext(cancellationToken);
                response = comTaskStreamingConnection.Current;
            }
            catch (Exception ex)
            {
                throw new CommNotReachableError(ex, "An error occured while trying to establish the connection. See inner exception for more details.");
            }
            if (response.Error is not null)
                throw new CommNotReachableError(response.Error.Message);
        }
    }

    /// <summary>
    /// An ObjectDisposedException is dropped silently, because the linked source may already be
    /// disposed when StopAsync cancels it as ExecuteAsync ends. Other exceptions are logged but not
    /// rethrown.
    /// </summary>
    private async Task CancelTokenAndIgnoreExceptionAsync(CancellationTokenSource cancellationTokenSource)
    {
        try
        {
            await cancellationTokenSource.CancelAsync();
        }
        catch (Exception ex)
        {
            // Ignore
            if (ex is not ObjectDisposedException)
                _logger.Error(ex, $"Exception when trying to cancel the token for the other running tasks");
        }
    }
    #endregion

    /// <summary>
    /// Works whether or not the session is paused. The request goes through the shared channel
    /// rather than straight to the stream.
    /// </summary>
    public ValueTask EnqueueTransientAsync(ComTaskSyncRequest request, Func<ICommSyncResponse, Task>? responseCallback = null, CancellationToken cancellationToken = default)
    {
        // The request is bound to its LanbeNex connection before it enters the channel.
        _comTaskConnection.SetSyncRequestConnection(request, request.LanbeNex);
        return _comTaskSyncRequestChannel.EnqueueTransientAsync(request, responseCallback, cancellationToken);
    }

    /// <summary>
    /// The lock serialises pause and resume, and a second pause returns at once. IsProcessingPaused
    /// becomes true only after both subtasks have paused. If either throws, the flag stays false.
    /// </summary>
    public async Task PauseProcessingAsync(CancellationToken cancellationToken = default)
    {
        using var _ = await _pauseResumeLock.EnterAsync(cancellationToken);

        if (IsProcessingPaused)
            return;

        // Throws ComTaskIsInactive unless a session with a live connection and both subtasks is
        // running.
        CheckComTaskConnectionIsActive();

        _logger.Info("Pausing processing of ComTask...");

        await Task.WhenAll(
            _streamingTask!.PauseProcessingAsync(cancellationToken),
            _observeDatabaseTask!.PauseProcessingAsync(cancellationToken)
        );

        _logger.Info("Processing of ComTask is paused now.");

        IsProcessingPaused = true;
    }

    /// <summary>
    /// Mirrors PauseProcessingAsync: returns at once when not paused, and clears the flag only
    /// after both subtasks have resumed.
    /// </summary>
    public async Task ResumeProcessingAsync(CancellationToken cancellationToken = default)
    {
        using var _ = await _pauseResumeLock.EnterAsync(cancellationToken);

        if (!IsProcessingPaused)
            return;

        CheckComTaskConnectionIsActive();

        _logger.Info("Resuming processing of ComTask...");

        await Task.WhenAll(
            _streamingTask!.ResumeProcessingAsync(cancellationToken),
            _observeDatabaseTask!.ResumeProcessingAsync(cancellationToken)
        );

        IsProcessingPaused = false;
    }

    /// <summary>
    /// Writes straight to the stream and reads one response. This needs the paused state so the
    /// subtasks are not using the stream at the same time. Holding both locks keeps a resume or a
    /// second transparent request from interleaving. Typical use is pause, one or more transparent
    /// requests, then resume.
    /// </summary>
    public async Task<ICommSyncResponse> SendTransparentRequestAsync(ComTaskSyncRequest syncRequest, CancellationToken cancellationToken = default)
    {
        // Runs before the locks are taken. Unlike EnqueueTransientAsync, it leaves a connection
        // that was already set on the request unchanged.
        this.Connection.SetSyncRequestConnectionIfUnset(syncRequest, syncRequest.LanbeNex);
        using var __ = await _pauseResumeLock.EnterAsync(cancellationToken);
        using var ___ = await _streamingConnectionLock.EnterAsync(cancellationToken);

        if (!IsProcessingPaused)
            throw new InvalidOperationException("Cannot send transparent request when processing is not paused.");

        CheckComTaskConnectionIsActive();

        await _streamingConnection!.WriteAsync(syncRequest, cancellationToken);
        // False means the stream ended before any response arrived.
        var success = await _streamingConnection.MoveNext(cancellationToken);
        if (!success)
            throw new InvalidOperationException("Did not receive response for transparent request.");

        return _streamingConnection.Current;
    }

    /// <summary>
    /// Checks run in this order: the session itself, then the streaming connection (including
    /// whether Complete was called on it), then each subtask. The first failing check picks the
    /// message.
    /// </summary>
    private void CheckComTaskConnectionIsActive()
    {
        var isCanceled = _cancellationTokenSource is { IsCancellationRequested: true };
        if (isCanceled || IsCompleted || _runningTask == null)
            throw new ComTaskIsInactive("Task is not running or has been cancelled.");

        if (_streamingConnection == null || _streamingConnection.CompleteCalled)
            throw new ComTaskIsInactive("Streaming connection is not active (anymore).");

        if (_streamingTask == null)
            throw new ComTaskIsInactive("ComTaskStreamingTask is not active (anymore).");

        if (_observeDatabaseTask == null)
            throw new ComTaskIsInactive("ComTaskObserveDatabaseTask is not active (anymore).");
    }

    /// <summary>
    /// Disposes the channel, the ApiEnvironment given to the constructor, both semaphores and the
    /// activity. This object owns that environment.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        await _comTaskSyncRequestChannel.DisposeAsync();
        await ApiEnvironment.DisposeAsync();
        _streamingConnectionLock.Dispose();
        _pauseResumeLock.Dispose();
        _activity?.Dispose();
    }
}
