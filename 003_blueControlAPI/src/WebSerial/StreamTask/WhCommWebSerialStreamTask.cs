using blueControlAPI.Datamodell.Conventions;
using blueControlAPI.Helper;
using blueControlAPI.HostedServices;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.WebSerial.Connection;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.WebSerial.StreamTask;

/// <summary>
/// Handles the running of a stream using the BLUE CONTROL implementation of the WH-Comm protocol.
/// </summary>
public partial class WhCommWebSerialStreamTask(IApiEnvironment apiEnvironment, WebSerialConnection connection, IServiceScopeFactory serviceScopeFactory) : IAsyncDisposable
{
    private readonly IApiEnvironment _apiEnvironment = apiEnvironment;
    private readonly WebSerialConnection _connection = connection;
    private readonly IServiceScopeFactory _serviceScopeFactory = serviceScopeFactory;
    private readonly ILogger<WhCommWebSerialStreamTask> _logger = apiEnvironment.ResolveService<ILogger<WhCommWebSerialStreamTask>>();
    private Task? _runningTask;
    private CancellationTokenSource? _cancellationTokenSource;

    /// <summary>
    /// The id of the underlying connection.
    /// </summary>
    public string ConnectionId => _connection.ConnectionId;

    /// <summary>
    /// Runs the transmit and receive sub tasks until one of them completes.
    /// </summary>
    /// <param name="cancellationToken">A token for cancellation.</param>
    public async Task ExecuteAsync(CancellationToken cancellationToken)
    {
        // A second call on the same instance returns at once; the guard is never reset, so the
        // stream runs at most once per instance.
        if (_runningTask is not null)
        {
            return;
        }

        DisposeToCompleteTask runningTask = new();
        try
        {
            // Published before any awaited work so StopAsync can wait for the whole run, including
            // the cleanup in the finally blocks.
            _runningTask = runningTask.Task;

            // Linked so that either the caller's token or StopAsync cancels both sub tasks and the
            // background info read.
            CancellationTokenSource cancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            try
            {
                _cancellationTokenSource = cancellationTokenSource;
                LogStreamTaskStarted(ConnectionId);

                // Transmit and receive tasks
                WhCommWebSerialStreamTransmitSubTask transmitTask = new(_apiEnvironment, ConnectionId);
                WhCommWebSerialStreamReceiveSubTask receiveTask = new(_apiEnvironment, ConnectionId);
                Task transmitSubTask = transmitTask.ExecuteAsync(_connection.TransmitDataChannel.Writer, _connection.WhCommWebSerialStreamConnection, cancellationTokenSource.Token);
                Task receiveSubTask = receiveTask.ExecuteAsync(_connection.ReceivedDataChannel.Reader, _connection.WhCommWebSerialStreamConnection, cancellationTokenSource.Token);

                // Read connected component info as task
                ReadConnectedComponentInfo(_connection, _serviceScopeFactory, cancellationTokenSource.Token);

                // Wait for a sub task to complete
                Task completedTask = await Task.WhenAny(transmitSubTask, receiveSubTask);

                // If one task has completed, cancel the other
                await CancelTokenAndIgnoreExceptionAsync(cancellationTokenSource);

                // Evaluate the completed sub task and log the result
                string completedTaskName;
                string otherTaskName;
                if (completedTask == receiveSubTask)
                {
                    completedTaskName = nameof(WhCommWebSerialStreamReceiveSubTask);
                    otherTaskName = nameof(WhCommWebSerialStreamTransmitSubTask);
                }
                else
                {
                    completedTaskName = nameof(WhCommWebSerialStreamTransmitSubTask);
                    otherTaskName = nameof(WhCommWebSerialStreamReceiveSubTask);
                }

                LogSubTaskHasCompleted(completedTaskName, ConnectionId, completedTask.Status);

                // Try to get the result and handle exceptions if present
                try
                {
                    // Awaiting the already-finished task only rethrows its stored exception; it
                    // never waits. Cancellation, whether a plain OperationCanceledException or a
                    // gRPC Cancelled status, is logged as a warning, and anything else as an
                    // error.
                    await completedTask;
                }
                // Operation canceled exception and StatusCode.Cancelled from gRPC calls are logged as cancellation
                catch (Exception ex)
                {
                    // A cancelled gRPC call surfaces as RpcException with StatusCode.Cancelled
                    // rather than OperationCanceledException, so both count as cancellation.
                    if (ex is not OperationCanceledException &&
                        !(ex is Grpc.Core.RpcException rpcEx && rpcEx.StatusCode == Grpc.Core.StatusCode.Cancelled))
                    {
                        LogSubTaskThrewExceptionOtherSubTaskWillAlsoBeStopped(ex, completedTaskName, otherTaskName, ConnectionId);
                    }
                    else
                    {
                        LogSubTaskWasCanceledOtherSubTaskWillAlsoBeStopped(ex, completedTaskName, otherTaskName, ConnectionId);
                    }
                }

                // Try to get the result of the other task and handle exceptions if present
                try
                {
                    // The other sub task is awaited so it has fully stopped before the streaming
                    // connection is completed. Cancellation here is expected after the token was
                    // cancelled above, so only real exceptions are logged.
                    await (completedTask == receiveSubTask ? transmitSubTask : receiveSubTask);
                }
                // Ignore operation canceled exception, and StatusCode.Cancelled from gRPC calls
                catch (Exception ex)
                {
                    if (ex is not OperationCanceledException &&
                        !(ex is Grpc.Core.RpcException rpcEx && rpcEx.StatusCode == Grpc.Core.StatusCode.Cancelled))
                    {
                        LogSubTaskThrewException(ex, otherTaskName, ConnectionId);
                    }
                }

                // Complete the streaming connection
                await TryCompleteStreamingConnectionAsync(_connection.WhCommWebSerialStreamConnection);

                // Cleared before the source is disposed in the finally block, so a later StopAsync
                // finds null and skips cancelling. If an exception escapes earlier, the field
                // keeps pointing at the disposed source.
                _cancellationTokenSource = null;
                LogStreamTaskEnded(ConnectionId);
            }
            finally
            {
                // The linked source is disposed here even when an exception escapes, which is why
                // CancelTokenAndIgnoreExceptionAsync tolerates ObjectDisposedException from a late
                // StopAsync that read the field before it was cleared.
                cancellationTokenSource?.Dispose();
            }
        }
        finally
        {
            // Disposing completes the task published in _runningTask, which releases any StopAsync
            // caller waiting on it, whether ExecuteAsync ended normally or by exception.
            runningTask?.Dispose();
        }
    }

    private async Task TryCompleteStreamingConnectionAsync(IWhCommWebSerialStreamConnection streamingConnection)
    {
        try
        {
            // Failures while completing are logged as warnings and never propagate, so the
            // end-of-stream log and disposal still run.
            await streamingConnection.CompleteAsync();
        }
        catch (Exception ex)
        {
            LogExceptionCompletingStream(ex, streamingConnection.ConnectionId);
        }
    }

    /// <summary>
    /// Cancels the running stream and waits for it to complete.
    /// </summary>
    public async Task StopAsync()
    {
        CancellationTokenSource? cancellationTokenSource = _cancellationTokenSource;

        // Skipped when no run is active or cancellation was already requested. A run can still
        // finish between this check and the cancel call below.
        if (cancellationTokenSource is not null && !cancellationTokenSource.IsCancellationRequested)
        {
            // Cancel the CancellationToken
            await CancelTokenAndIgnoreExceptionAsync(cancellationTokenSource);
        }

        Task? runningTask = _runningTask;

        // Waits for the run started by ExecuteAsync; if ExecuteAsync was never called this returns
        // at once.
        if (runningTask is not null)
        {
            // Wait for the running task to complete
            await runningTask;
        }
    }

    /// <summary>
    /// Cancels a <see cref="CancellationTokenSource"/>.
    /// Any exceptions except <see cref="ObjectDisposedException"/> are caught and logged.
    /// </summary>
    /// <param name="cancellationTokenSource">The <see cref="CancellationTokenSource"/> to cancel.</param>
    private async Task CancelTokenAndIgnoreExceptionAsync(CancellationTokenSource cancellationTokenSource)
    {
        try
        {
            await cancellationTokenSource.CancelAsync();
        }
        catch (Exception ex)
        {
            // ObjectDisposedException is swallowed silently because the source may already have
            // been disposed by ExecuteAsync's finally block; any other failure is logged.
            if (ex is not ObjectDisposedException)
            {
                LogExceptionWhenTryingToCancelTheTokenForOtherTasks(ex, ConnectionId);
            }
        }
    }

    /// <inheritdoc/>
    public async ValueTask DisposeAsync()
    {
        LogDisposingStreamTask(ConnectionId);

        // Dispose the connection stream
        _connection.WhCommWebSerialStreamConnection?.Dispose();

        // The API environment passed in is disposed here, so it must not be used after this stream
        // task is disposed.
        await _apiEnvironment.DisposeAsync();
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Reads connected component infos from the connection and stores information.
    /// not awaited to not block the other streaming tasks.
    /// Begins a short lived scope within this task and uses the informations to be stored.
    /// </summary>
    /// <param name="connection">Information about the streaming connection.</param>
    /// <param name="serviceScopeFactory">A connection service scope factory to use.</param>
    /// <param name="cancellationToken">A token for cancellation.</param>
    private void ReadConnectedComponentInfo(WebSerialConnection connection,
                                            IServiceScopeFactory serviceScopeFactory,
                                            CancellationToken cancellationToken)
    {
        // Fire-and-forget: the task is discarded, so a failure never reaches ExecuteAsync and is
        // only seen through the catch below. Passing the token to Task.Run means that if the
        // stream is cancelled before the delegate starts, nothing is read or stored and nothing is
        // logged.
        _ = Task.Run(async () =>
        {
            try
            {
                // Create a new API environment
                await using SystemApiEnvironment apiEnv = await SystemApiEnvironment.ForAnlageAsync(serviceScopeFactory, connection.AnlageId);
                // Set before any manager is resolved so that database work inside this background
                // task uses this short-lived environment's context rather than the stream's own
                // environment.
                ApiDbContextInterceptor.Current = apiEnv.DbContext;

                // Read connected component info
                await connection.ReadConnectedComponentInfosAsync(apiEnv, cancellationToken);

                // Store the information
                if (connection.ConnectedProgrammieradapterInfo is not null ||
                    connection.ConnectedBxpLinuxInfo is not null ||
                    connection.ConnectedBxpRfFrontendInfo is not null)
                {
                    // Linux- and RF-Frontend-Info
                    if (connection.ConnectedBxpRfFrontendInfo is not null ||
                        connection.ConnectedBxpLinuxInfo is not null)
                    {
                        IProgrammiergeraeteManager programmiergeraeteManager = apiEnv.ResolveService<IProgrammiergeraeteManager>();
                        await programmiergeraeteManager.StoreCommInfoResponseAsync(connection.ConnectedBxpLinuxInfo, connection.ConnectedBxpRfFrontendInfo);
                    }

                    // Programmieradapter-Info
                    if (connection.ConnectedProgrammieradapterInfo is not null)
                    {
                        IProgrammierAdapterManager programmierAdapterManager = apiEnv.ResolveService<IProgrammierAdapterManager>();
                        await programmierAdapterManager.StoreCommInfoResponseAsync(connection.ConnectedProgrammieradapterInfo);
                    }
                }
                else
                {
                    LogReadConnectedComponentInfoNoConnectedComponentsFound(ConnectionId);
                }
            }
            catch (Exception ex)
            {
                // Not blocking, but log it
                LogReadConnectedComponentInfoException(ex, connection.ConnectionId);
            }
        }, cancellationToken);
    }

    [LoggerMessage(LogLevel.Information, "WebSerial stream task for connection {webSerialConnectionId} started.")]
    private partial void LogStreamTaskStarted(string webSerialConnectionId);

    [LoggerMessage(LogLevel.Information, "WebSerial stream task sub task {completedTaskName} has completed with state {completedTaskStatus}. Connection {webSerialConnectionId}.")]
    private partial void LogSubTaskHasCompleted(string completedTaskName, string webSerialConnectionId, TaskStatus completedTaskStatus);

    [LoggerMessage(LogLevel.Error, "WebSerial stream task sub task {completedTaskName} threw an exception. Task {otherTaskName} will also be stopped. Connection {webSerialConnectionId}.")]
    private partial void LogSubTaskThrewExceptionOtherSubTaskWillAlsoBeStopped(Exception ex, string completedTaskName, string otherTaskName, string webSerialConnectionId);

    [LoggerMessage(LogLevel.Warning, "WebSerial stream task sub task {completedTaskName} was canceled. Task {otherTaskName} will also be stopped. Connection {webSerialConnectionId}.")]
    private partial void LogSubTaskWasCanceledOtherSubTaskWillAlsoBeStopped(Exception ex, string completedTaskName, string otherTaskName, string webSerialConnectionId);

    [LoggerMessage(LogLevel.Error, "WebSerial stream task sub task {otherTaskName} threw an exception. Connection {webSerialConnectionId}.")]
    private partial void LogSubTaskThrewException(Exception ex, string otherTaskName, string webSerialConnectionId);

    [LoggerMessage(LogLevel.Information, "WebSerial stream task for connection {webSerialConnectionId} ended.")]
    private partial void LogStreamTaskEnded(string webSerialConnectionId);

    [LoggerMessage(LogLevel.Warning, "WebSerial stream task for connection {webSerialConnectionId} encountered an exception completing the stream.")]
    private partial void LogExceptionCompletingStream(Exception ex, string webSerialConnectionId);

    [LoggerMessage(LogLevel.Error, "WebSerial stream task for connection {webSerialConnectionId} exception when trying to cancel the token for the other running tasks.")]
    private partial void LogExceptionWhenTryingToCancelTheTokenForOtherTasks(Exception ex, string webSerialConnectionId);

    [LoggerMessage(LogLevel.Information, "Disposing WebSerial stream task for connection {webSerialConnectionId}...")]
    private partial void LogDisposingStreamTask(string webSerialConnectionId);

    [LoggerMessage(LogLevel.Information, "WebSerial stream task found no connected components at WebSocket for connection {webSerialConnectionId}.")]
    private partial void LogReadConnectedComponentInfoNoConnectedComponentsFound(string webSerialConnectionId);

    [LoggerMessage(LogLevel.Error, "WebSerial stream task exception while trying to read connected component info from WebSocket for connection {webSerialConnectionId} failed.")]
    private partial void LogReadConnectedComponentInfoException(Exception ex, string webSerialConnectionId);
}
