/*
 * Runs one streaming session for a ComTask connection. A background loop takes sync requests from
 * the request channel, writes each one to the streaming connection and reads the answers. Each
 * answer goes through error recovery, connection-status extraction, response handlers, event
 * handlers and transaction updates, all resolved from a database scope opened per response. Each
 * component's status (Idle, InTransmission or Error) is kept in a concurrent dictionary, and the
 * loop reports its changes through the component status callback; the connection status callback
 * gets Idle at start and Error when a Zkz component is lost. Handlers can queue follow-up
 * requests, ask for more responses to the same request, or stop the task. The loop ends on
 * cancellation, a remote completion, a null dequeue, a stop request, or once the reconnect time
 * has passed with nothing queued; a running-session metric brackets the whole run.
 */
using System.Diagnostics;
using System.Collections.Concurrent;
using Grpc.Core;
using Microsoft.EntityFrameworkCore;
using blueControlAPI.ComTask.Component;
using blueControlAPI.ComTask.Connection;
using blueControlAPI.ComTask.Connection.Streaming;
using blueControlAPI.ComTask.Helper;
using blueControlAPI.ComTask.Logging;
using blueControlAPI.ComTask.Monitoring;
using blueControlAPI.ComTask.Request;
using blueControlAPI.ComTask.Request.Channel;
using blueControlAPI.ComTask.Request.Factory;
using blueControlAPI.ComTask.Response;
using blueControlAPI.ComTask.Response.EventHandler;
using blueControlAPI.ComTask.Response.ResponseHandler;
using blueControlAPI.Datamodell.Conventions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.HostedServices;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Observability;
using blueControlAPI.WhComm;
using blueControlAPI.WhComm.Common;
using blueControlAPI.WhComm.Tap;
using blueControlAPI.WhComm.Zkz;
using blueControlAPI.Helper;
using Microsoft.Extensions.DependencyInjection;
using InfoOneofCase = blueControlAPI.WhComm.Common.ErrorResponse.InfoOneofCase;
using ReadEventsResponse = blueControlAPI.WhComm.Tap.ReadEventsResponse;

namespace blueControlAPI.ComTask.SubTasks;

/// <summary>
/// A sub-task that owns one streaming loop; the two callbacks let the owner react to
/// connection-level and per-component status changes produced here.
/// </summary>
public sealed class ComTaskStreamingTask(
    IComTaskConnection comTaskConnection,
    IComTaskSyncRequestChannel comTaskSyncRequestChannel,
    ComTaskLogger logger,
    Func<ComTaskStatus, Task> onConnectionStatusChangedAsync,
    Func<long, ComTaskStatus, Task> onComponentStatusChangedAsync,
    Activity? parentActivity,
    Metrics metrics,
    AppSettings appSettings,
    TimeProvider timeProvider) : ComTaskSubTaskBase("ComTaskStreamingTask", logger)
{
    /// <summary>
    /// These fields hold the primary constructor parameters and are not reassigned anywhere in this
    /// class.
    /// </summary>
    private IComTaskConnection _comTaskConnection = comTaskConnection;
    private readonly ComTaskLogger _logger = logger;
    private IComTaskSyncRequestChannel _requestChannel = comTaskSyncRequestChannel;
    private Func<ComTaskStatus, Task> _onConnectionStatusChangedAsync = onConnectionStatusChangedAsync;
    private Func<long, ComTaskStatus, Task> _onComponentStatusChangedAsync = onComponentStatusChangedAsync;
    private Activity? _parentActivity = parentActivity;
    private Metrics _metrics = metrics;
    private AppSettings _appSettings = appSettings;
    private TimeProvider _timeProvider = timeProvider;

    /// Keeps *current* status per component lanbeNex. Thread-safe conccurent dictionary.
    private readonly ConcurrentDictionary<long, ComTaskStatusType?> _currentComponentStatus = new();

    /// <summary>
    /// Starts the loop on the thread pool and returns its task. The token given to Task.Run only
    /// prevents a start that is already canceled; after that, the loop watches it in its own checks
    /// and awaits. Cancellation completes the task normally, while any other exception faults it.
    /// </summary>
    public Task ExecuteAsync(
        IComTaskStreamingConnection streamingConnection,
        IServiceScopeFactory scopeFactory,
        CancellationToken cancellationToken)
    {
        return Task.Run(ExecuteInnerAsync, cancellationToken);

        async Task ExecuteInnerAsync()
        {
            // The increment happens before the try so that the finally at the end always balances
            // it, even if starting the activity or enumerating components throws.
            _metrics.IncrementRunningComTaskStreamingCount(_comTaskConnection);
            try
            {
                // The activity is parented to the caller's context, or to no parent when none was
                // given; StartActivity may return null, which the using declaration accepts.
                using var activity = OpenTelemetryExtensions.ActivitySource.StartActivity(
                    $"ComTask {_comTaskConnection}: {nameof(ComTaskStreamingTask)}",
                    ActivityKind.Internal,
                    _parentActivity?.Context ?? default);
                try
                {
                    // Every known component starts the session as Idle, which overwrites any
                    // status left from an earlier run on this instance; no per-component
                    // notification is sent for this reset.
                    var components = _comTaskConnection.EnumerateComponents();
                    foreach (var component in components)
                    {
                        _currentComponentStatus.AddOrUpdate(component.LanbeNex,
                                                            _ => ComTaskStatusType.Idle,
                                                            (_, _) => ComTaskStatusType.Idle);
                    }
                    // The connection as a whole is reported Idle once, before the first request is
                    // dequeued.
                    await _onConnectionStatusChangedAsync(ComTaskStatus.Idle("")).ConfigureAwait(false);

                    // The timestamp and wait time drive the exit condition at the bottom of the
                    // loop. With ReconnectComTaskAfterSeconds = 60, the first iteration that ends
                    // at least 60 s after this point with an empty channel leaves the loop. The
                    // time counts from session start, not from the last request. A value of 0 or
                    // less disables this exit.
                    var start = _timeProvider.GetTimestamp();
                    var recoverFromErrorWaitTime = TimeSpan.FromSeconds(_appSettings.ReconnectComTaskAfterSeconds);

                    do
                    {
                        // A cancellation break jumps past the "no more pending requests" log but
                        // still completes the stream at the end of the try.
                        if (cancellationToken.IsCancellationRequested)
                            break;

                        // This check runs before the dequeue, so a queued request stays in the
                        // channel when the stream can no longer be used.
                        if (streamingConnection.CompleteCalled)
                        {
                            // The remote might have called CompleteAsync on our streaming connection.
                            // That means we can't use the streaming connection anymore.
                            return;
                        }

                        // Waits for the next request; a null result ends the session the same way
                        // as the timed exit.
                        var request = await _requestChannel
                            .DequeueAsync(cancellationToken)
                            .ConfigureAwait(false);
                        if (request is null)
                            break;

                        // LanbeNex.Value throws if the request carries no LanbeNex, so every request
                        // dequeued here is expected to target a component.
                        _currentComponentStatus.TryGetValue(request.LanbeNex.Value, out var componentStatus);
                        // A ReadEvents request puts its component back to Idle unless it is
                        // already Idle or Error; a component missing from the dictionary yields
                        // null here and is also set Idle. For example, InTransmission plus
                        // ReadEvents gives Idle and a notification, while Error plus ReadEvents
                        // leaves Error untouched.
                        if (request is { IsReadEventsRequest: true } &&
                            componentStatus is not (ComTaskStatusType.Idle or ComTaskStatusType.Error))
                        {
                            _currentComponentStatus.AddOrUpdate(request.LanbeNex.Value,
                                                                _ => ComTaskStatusType.Idle,
                                                                (_, _) => ComTaskStatusType.Idle);
                            await _onComponentStatusChangedAsync(request.LanbeNex.Value, ComTaskStatus.Idle("")).ConfigureAwait(false);
                        }
                        else
                        {
                            // Any other request marks its component InTransmission, including one
                            // that was in Error or missing. The callback is invoked only when the
                            // status actually changes.
                            var startsTransmission = request is { IsReadEventsRequest: false } &&
                                !(componentStatus == ComTaskStatusType.InTransmission);
                            if (startsTransmission)
                            {
                                _currentComponentStatus.AddOrUpdate(request.LanbeNex.Value,
                                                                    _ => ComTaskStatusType.InTransmission,
                                                                    (_, _) => ComTaskStatusType.InTransmission);
                                await _onComponentStatusChangedAsync(request.LanbeNex.Value, ComTaskStatus.InTransmission("")).ConfigureAwait(false);
                            }
                        }

                        // With a ComServer connection and more than one component, only the
                        // current request's component may stay InTransmission. TryUpdate works as
                        // a compare-and-set, so Idle and Error entries are left alone and only
                        // real InTransmission-to-Idle switches are notified.
                        if (_comTaskConnection is { ComServerConnection: not null, ComponentCount: > 1 })
                        {
                            foreach (var (componentId, _) in _currentComponentStatus
                                         .Where(it => it.Key != request.LanbeNex.Value))
                            {
                                if (_currentComponentStatus.TryUpdate(
                                        componentId,
                                        ComTaskStatusType.Idle, 
                                        ComTaskStatusType.InTransmission))
                                {  
                                    await _onComponentStatusChangedAsync(componentId, ComTaskStatus.Idle("")).ConfigureAwait(false);
                                }
                            }
                        }

                        // One write followed by one read: the next request is not written until
                        // this request's response, and any continued responses, have been handled.
                        await streamingConnection.WriteAsync(request, cancellationToken).ConfigureAwait(false);
                        // False means the stream delivered nothing for this request; it is only
                        // logged, and the loop carries on with the pause and exit check.
                        var hasResponse = await streamingConnection.MoveNext(cancellationToken).ConfigureAwait(false);

                        if (!hasResponse)
                        {
                            _logger.Warning(null, "Response got no data", request.LanbeNex);
                        }
                        else
                        {
                            // Each handled response gets its own service scope for the
                            // connection's Anlage; it is disposed asynchronously when this block
                            // ends, after all continued reads for the request.
                            await using var apiEnvironment = await SystemApiEnvironment
                                .ForAnlageAsync(scopeFactory, _comTaskConnection.Anlage.Id)
                                .ConfigureAwait(false);

                            // The scope's DbContext is published through
                            // ApiDbContextInterceptor.Current before any handler runs.
                            ApiDbContextInterceptor.Current = apiEnvironment.DbContext;

                            // The inner loop uses this response first and then each further
                            // message while processing returns ContinueReading.
                            var response = streamingConnection.Current;

                            ProcessResponseResult result;
                            do
                            {
                                // GetAffectedComponent may write the request's LanbeNex into the
                                // response, so later steps see the repaired value.
                                var affectedComponent = GetAffectedComponent(request, response);
                                // Recovery is only tried for an error response from a known
                                // component; the short-circuit skips resolving recovery handlers
                                // otherwise. If any recovery request was sent, the error response
                                // is not passed to normal processing, and reading for this request
                                // stops.
                                var recovered = affectedComponent != null &&
                                                response.Error != null &&
                                                await TryToRecoverFromErrorAsync(
                                                    request,
                                                    response,
                                                    affectedComponent,
                                                    apiEnvironment,
                                                    streamingConnection,
                                                    cancellationToken).ConfigureAwait(false);
                                if (recovered)
                                {
                                    result = ProcessResponseResult.Default;
                                    break;
                                }

                                // The channel and the connection are informed about every
                                // response, including continued ones and those for unknown
                                // components, before it is processed.
                                await _requestChannel.OnResponseReceivedAsync(request, response).ConfigureAwait(false);
                                _comTaskConnection.OnResponseReceived(response.IsConnectionFailedResponse);

                                // Without a resolved component the response never reaches
                                // ProcessResponseAsync. A response carrying events or needing CMAC
                                // validation stops the task (handled after the inner loop);
                                // anything else is dropped.
                                if (affectedComponent == null)
                                {
                                    if (response.ReadEventsNeedsCmacValidation != null || response.Event != null)
                                    {
                                        _logger.Info("ComTaskStreamingTask Streaming API received a " +
                                                     response.ResultCaseName +
                                                     "-response for an unknown component. Shutting down.");
                                        result = ProcessResponseResult.StopComTask;
                                    }
                                    else
                                    {
                                        _logger.Info("ComTaskStreamingTask Streaming API received a " +
                                                     response.ResultCaseName +
                                                     "-response for an unknown component. Ignoring.");
                                        result = ProcessResponseResult.Default;
                                    }
                                    break;
                                }

                                // The result decides three things: whether a follow-up request is
                                // queued, whether another message is read, and whether the session
                                // stops.
                                result = await ProcessResponseAsync(
                                        request, response, affectedComponent, apiEnvironment)
                                    .ConfigureAwait(false);

                                // A follow-up request (event pickup or VN validation) is tied to
                                // the responding component's LanbeNex before it is queued, so it is
                                // routed to the same component.
                                if (result.ResultingRequest is not null)
                                {
                                    // If the response has no LanbeNex, null is passed instead.
                                    _comTaskConnection.SetSyncRequestConnection(result.ResultingRequest,
                                        response.HasLanbenex ? response.Lanbenex : null);
                                    // The follow-up is added back into the request channel, so it
                                    // is sent by a later iteration of the outer loop rather than
                                    // immediately.
                                    await _requestChannel.EnqueueTransientAsync(
                                        result.ResultingRequest,
                                        cancellationToken: cancellationToken).ConfigureAwait(false);
                                }

                                if (result.ResponseAction == ComTaskResponseAction.ContinueReading)
                                {
                                    // If the stream ends here, reading stops for this request.
                                    if (!await streamingConnection.MoveNext(cancellationToken).ConfigureAwait(false))
                                    {
                                        // The outer loop continues normally after this; the lost
                                        // continuation only gets this warning.
                                        _logger.Warning(null, "Response got no data", request.LanbeNex);
                                        result = ProcessResponseResult.Default;
                                        break;
                                    }
                                    response = streamingConnection.Current;
                                }
                            } while (result.ResponseAction == ComTaskResponseAction.ContinueReading);

                            // A stop request completes the stream and returns before the
                            // completion at the end of the try, so the stream is completed only
                            // once on this path; the finally still decrements the metric.
                            if (result.ResponseAction == ComTaskResponseAction.StopComTask)
                            {
                                _logger.Info("ComTaskStreamingTask Streaming API shutdown to ComServer because a " +
                                           "response handler intentionally requested to stop it.");
                                await TryCompleteStreamingConnectionAsync(streamingConnection);
                                return;
                            }
                        }

                        // The pause check runs once per iteration after the response is fully
                        // handled, so a pause never falls between a request and its response.
                        await PauseIfRequestedAsync("main loop", cancellationToken).ConfigureAwait(false);
                    } while (!(recoverFromErrorWaitTime > TimeSpan.Zero &&
                               _timeProvider.GetElapsedTime(start) >= recoverFromErrorWaitTime &&
                               !_requestChannel.HasQueuedRequest()));

                    // This point is reached after the timed exit or a null dequeue; the log is
                    // skipped when cancellation ended the loop.
                    if (!cancellationToken.IsCancellationRequested)
                    {
                        _logger.Info("ComTaskStreamingTask Streaming API shutdown to ComServer because there " +
                                   "are no more pending requests. Restarting soon...");
                    }
                }
                catch (Exception exception)
                {
                    // The stream is completed first on every exception. Local cancellation and a
                    // gRPC Cancelled status are logged as info and end the task quietly. Any other
                    // exception is logged and rethrown, so the task returned by ExecuteAsync
                    // faults.
                    await TryCompleteStreamingConnectionAsync(streamingConnection);

                    if (exception is OperationCanceledException ||
                        exception is RpcException { StatusCode: StatusCode.Cancelled })
                    {
                        _logger.Info("ComTaskStreamingTask was canceled.");
                        return;
                    }

                    _logger.Error(exception,
                        "ComTaskStreamingTask Streaming API shutdown to ComServer due to exception. " +
                        "Restarting soon...");
                    throw;
                }

                // This is the normal-exit completion; the returns for a remotely completed stream
                // and for a stop request skip it.
                await TryCompleteStreamingConnectionAsync(streamingConnection);
            }
            finally
            {
                _metrics.DecrementRunningComTaskStreamingCount(_comTaskConnection);
            }
        }
    }

    /// <summary>
    /// Failures in CompleteAsync are logged as warnings instead of thrown, so the cleanup in the
    /// catch block cannot replace the exception being handled there.
    /// </summary>
    private async Task TryCompleteStreamingConnectionAsync(IComTaskStreamingConnection streamingConnection)
    {
        try
        {
            await streamingConnection
                .CompleteAsync()
                .ConfigureAwait(false);
        }
        catch (Exception exception)
        {
            _logger.Warning(exception, "ComTaskStreamingTask encountered exception completing stream");
        }
    }

    /// <summary>
    /// Returns true as soon as at least one handler built a recovery request, whether or not that
    /// request succeeded; recovery responses are only logged. Each built request is preceded by an
    /// error notification, a channel callback for the original response and a connection-failed
    /// signal. It is then written and answered with exactly one read, so several matching handlers
    /// mean several round trips.
    /// </summary>
    private async Task<bool> TryToRecoverFromErrorAsync(
        ComTaskSyncRequest request,
        ICommSyncResponse response,
        ComTaskComponent component,
        IApiEnvironment apiEnvironment,
        IComTaskStreamingConnection streamingConnection,
        CancellationToken cancellationToken)
    {
        // Recovery handlers come from the per-response scope and are filtered by CanHandle on the
        // original request and error response.
        var recoverFromErrorHandlers = apiEnvironment
            .ResolveServices<IComTaskRecoverFromErrorResponseHandler>()
            .Where(handler => handler.CanHandle(request, response))
            .ToList();
        if (recoverFromErrorHandlers.Count < 1)
        {
            return false;
        }

        var triedToRecoverFromError = false;
        foreach (var recoverFormErrorHandler in recoverFromErrorHandlers)
        {
            var recoverFromErrorRequest = await recoverFormErrorHandler.BuildRecoverFromErrorRequestAsync(
                apiEnvironment,
                request,
                response,
                component,
                _comTaskConnection
            ).ConfigureAwait(false);
            // A handler that declines with null neither counts as an attempt nor triggers any
            // notification for this handler.
            if (recoverFromErrorRequest == null)
            {
                continue;
            }

            triedToRecoverFromError = true;
            // The command case is turned into text once, for the log messages before and after the
            // recovery round trip.
            var requestCommandCase = $"{recoverFromErrorRequest.ComSyncRequest.CommandCase}";
            // The response LanbeNex is only a fallback; GetAffectedComponent has already copied the
            // request LanbeNex into the response when it was missing or 0.
            var lanbenex = request.LanbeNex ?? (response.HasLanbenex ? response.Lanbenex : null);
            _logger.Error(null, $"Got Error Response from component. " +
                        $"Error: {response.Error!.Message}. " +
                        $"Trying to recover by sending '{requestCommandCase}' request.",
                lanbenex: lanbenex);
            // The component status update needs a LanbeNex; without one the recovery request is
            // still sent.
            if (lanbenex != null)
            {
                await NotifyErrorAsync(response, lanbenex.Value);
            };

            await _requestChannel.OnResponseReceivedAsync(request, response)
                .ConfigureAwait(false);

            // The connection is signalled a failed-connection response here, whatever the specific
            // error was.
            _comTaskConnection.OnResponseReceived(isConnectionFailedResponse: true);
            // The recovery request is tied to the same LanbeNex before writing, so it reaches the
            // component that reported the error.
            _comTaskConnection.SetSyncRequestConnection(recoverFromErrorRequest, lanbenex);
            await streamingConnection.WriteAsync(recoverFromErrorRequest, cancellationToken)
                .ConfigureAwait(false);
            await streamingConnection.MoveNext(cancellationToken)
                .ConfigureAwait(false);

            // The recovery answer is consumed here, so it never reaches the main loop or the
            // response handlers.
            var recoverFromErrorResponse = streamingConnection.Current;
            if (recoverFromErrorResponse.Error != null)
            {
                _logger.Error(null, $"Got Error Response when trying to recover from error " +
                            $"with '{requestCommandCase}' request. " +
                            $"Error: {recoverFromErrorResponse.Error.Message}.",
                    lanbenex: lanbenex);
            }
            else
            {
                _logger.Info($"'{requestCommandCase}' request to recover from previous component error " +
                           "was handled successfully.", lanbenex: lanbenex);
            }
        }

        return triedToRecoverFromError;
    }

    /// <summary>
    /// Result of processing one response. The three shared instances carry no follow-up request; a
    /// follow-up is returned as a new instance with the Default action.
    /// </summary>
    private record ProcessResponseResult(
        ComTaskResponseAction ResponseAction = ComTaskResponseAction.Default,
        ComTaskSyncRequest? ResultingRequest = null)
    {
        public static readonly ProcessResponseResult Default =
            new(ComTaskResponseAction.Default);

        public static readonly ProcessResponseResult ContinueReading =
            new(ComTaskResponseAction.ContinueReading);

        public static readonly ProcessResponseResult StopComTask =
            new(ComTaskResponseAction.StopComTask);
    }

    /// <summary>
    /// Connection-status detection runs first for every response with a component, including
    /// errors. Response handlers run next, and any ContinueReading result returns at once, skipping
    /// error storage, event handling and transaction finishing for that message. Otherwise a
    /// StopComTask result is remembered but only applied on the success path, because error,
    /// CMAC-validation and event responses return earlier. Exceptions from the status detection or
    /// the handlers are not caught here and end the session through the main loop's catch.
    /// </summary>
    private async Task<ProcessResponseResult> ProcessResponseAsync(
        ComTaskSyncRequest request,
        ICommSyncResponse response,
        ComTaskComponent component,
        IApiEnvironment apiEnvironment)
    {
        _logger.Debug("Got Response: " + response.ResultCaseName, component.LanbeNex);

        await DetectAndReportChangedComponentConnectionStatesAsync(apiEnvironment, request, response, component)
            .ConfigureAwait(false);

        // Transaction ids are looked up once by RequestId and shared by the handlers, the error
        // storage and the finishing step.
        var transaktionIds = _requestChannel.GetTransaktionIdsForRequestId(response.RequestId).ToArray();

        var stopComTask = false;
        var responseHandlers = apiEnvironment
            .ResolveServices<IComTaskResponseHandler>()
            .Where(handler => handler.CanHandle(request, response))
            .ToList();
        if (responseHandlers.Count > 0)
        {
            var responseHandlerResults = new List<ComTaskResponseHandlerResult>(responseHandlers.Count);
            foreach (var responseHandler in responseHandlers)
            {
                var handlerResult = await responseHandler.HandleResponseAsync(
                    apiEnvironment,
                    request,
                    response,
                    component,
                    transaktionIds).ConfigureAwait(false);
                
                responseHandlerResults.Add(handlerResult);
            }

            // Example: handler results Default, StopComTask, ContinueReading give ContinueReading,
            // because it is checked before the stop flag.
            if (responseHandlerResults.Any(it =>
                    it.ResponseAction == ComTaskResponseAction.ContinueReading))
            {
                return ProcessResponseResult.ContinueReading;
            }

            stopComTask = responseHandlerResults.Any(it =>
                it.ResponseAction == ComTaskResponseAction.StopComTask);
        }

        // Only failures from here on are caught; they are logged with the component's LanbeNex,
        // and the method still returns Default or StopComTask below.
        try
        {
            if (response.Error is not null)
            {
                _logger.Error(null,
                    $"Got Error Response from component. Error: {response.Error.Message}. " +
                    $"Corresponding Transaktion-Ids: {ComTaskLogger.FormatTransaktionIds(transaktionIds)}",
                    lanbenex: response.HasLanbenex ? response.Lanbenex : null);
                // Storing the error uses the same transaction ids as the log line, so the
                // transactions named in the log are the ones marked failed or corrupt.
                await StoreErrorInTransaktionAsync(response, apiEnvironment, transaktionIds)
                    .ConfigureAwait(false);

                // The status notification needs a LanbeNex; an error without one only updates the
                // transactions.
                if (response.HasLanbenex)
                {
                    await NotifyErrorAsync(response, response.Lanbenex);
                };

                return ProcessResponseResult.Default;
            }

            // A CMAC-validation response yields a ValidateVirtualNetworkResponses request, which
            // the caller ties to the component and enqueues.
            if (response.ReadEventsNeedsCmacValidation is not null)
            {
                var enqueueRequest = await ProcessReadEventsNeedsCmacValidationResponseAsync(
                    apiEnvironment, response.ReadEventsNeedsCmacValidation).ConfigureAwait(false);

                return new ProcessResponseResult(ResultingRequest: enqueueRequest);
            }
            
            // An event response runs the event handlers and yields a pickup request, or null when
            // there is nothing to pick up.
            if (response.Event is not null)
            {
                var enqueueRequest = await ProcessEventResponseAsync(
                    response, component.Id, apiEnvironment).ConfigureAwait(false);

                return new ProcessResponseResult(ResultingRequest: enqueueRequest);
            }

            // The component has been successfully handled a request.
            // We must now refresh the database state for our transaktionen that are used for some kind
            // of comserver request. Sometimes we must access the previous state depending on the request.
            // The component can hold multiple such transaktionen vor more than one kind of request.
            var ids = transaktionIds
                .Where(transaktionId =>
                    !_requestChannel.HasOtherRequestsForTransaktionId(response.RequestId, transaktionId))
                .ToHashSet();

            await ComTaskTransaktionDataManager
                .TransaktionTransmissionFinishedAsync(ids, apiEnvironment, true)
                .ConfigureAwait(false);

            // The channel's mapping for this request id is cleared only after finishing succeeds;
            // if finishing throws, the catch below skips this call.
            _requestChannel.ClearTransaktionenForRequestId(request.ComSyncRequest.CommandCase.ToString(), response.RequestId);
        }
        catch (Exception exception)
        {
            _logger.Error(exception,
                "Failed processing response with case " + response.ResultCaseName,
                lanbenex: component.LanbeNex);
        }

        return stopComTask ? ProcessResponseResult.StopComTask : ProcessResponseResult.Default;
    }
    /// <summary>
    /// Collects connection states from every matching extraction handler, keeps the newest state
    /// per LanbeNex, and reports the changes through the component status callback.
    /// </summary>
    private async Task DetectAndReportChangedComponentConnectionStatesAsync(
        IApiEnvironment apiEnvironment,
        ComTaskSyncRequest request,
        ICommSyncResponse response,
        ComTaskComponent component)
    {
        var extractComponentConnectionStatusHandlers = apiEnvironment
            .ResolveServices<IComTaskExtractComponentConnectionStatusResponseHandler>()
            .Where(handler => handler.CanHandle(request, response))
            .ToList();
        var componentConnectionStates = await ExtractLatestComponentConnectionStatesAsync(
                apiEnvironment, request, response, component.Id, 
                extractComponentConnectionStatusHandlers)
            .ConfigureAwait(false);
        await ReportChangedComponentConnectionStatesAsync(componentConnectionStates)
            .ConfigureAwait(false);
    }

    /// <summary>
    /// Merges the handlers' results per LanbeNex and keeps the entry with the newest timestamp. If two
    /// entries have the same timestamp, the first one wins.
    /// </summary>
    private static async Task<Dictionary<long, (bool, DateTime)>> ExtractLatestComponentConnectionStatesAsync(
        IApiEnvironment apiEnvironment,
        ComTaskSyncRequest request,
        ICommSyncResponse response,
        long componentId,
        List<IComTaskExtractComponentConnectionStatusResponseHandler> componentStatusResponseHandlers)
    {
        // With no handlers, the empty map leads to no reports at all.
        if (componentStatusResponseHandlers.Count < 1)
        {
            return new Dictionary<long, (bool, DateTime)>();
        }

        var componentConnectionStatus = new Dictionary<long, (bool, DateTime)>();
        foreach (var handler in componentStatusResponseHandlers)
        {
            // Each handler returns states keyed by LanbeNex, which can cover components other than
            // the one that answered.
            var connectionStatesByLanbeNex = await handler
                .HandleResponseAsync(apiEnvironment, request, response, componentId)
                .ConfigureAwait(false);
            foreach (var (lanbeNex, (connectionFailed, lastUpdated)) in connectionStatesByLanbeNex)
            {
                if (componentConnectionStatus.TryGetValue(lanbeNex, out var state))
                {
                    // Example: one handler gives LanbeNex 12 as failed at t=5, and another gives
                    // it as reachable at t=9; the t=9 entry replaces it.
                    if (state.Item2 < lastUpdated)
                    {
                        componentConnectionStatus[lanbeNex] = (connectionFailed, lastUpdated);
                    }
                }
                else
                {
                    componentConnectionStatus[lanbeNex] = (connectionFailed, lastUpdated);
                }
            }
        }

        return componentConnectionStatus;
    }

    /// <summary>
    /// Components the connection does not know are skipped. The journal decides what is reported:
    /// only a value whose second item is true leads to a callback, and its first item's
    /// LastConnectionFailed chooses Error or Idle. The status dictionary used by the request loop
    /// is not updated here.
    /// </summary>
    private async Task ReportChangedComponentConnectionStatesAsync(
        Dictionary<long, (bool, DateTime)> componentConnectionStates)
    {
        foreach (var (componentLanbeNex, (connectionFailed, _)) in
                 componentConnectionStates)
        {
            var component = _comTaskConnection.GetComponentByLanbeNex(componentLanbeNex);
            if (component is null)
            {
                continue;
            }

            var connectionStatesJournaling =
                _comTaskConnection.ComponentsConnectionStatusJournal.RegisterConnectionStatus(
                    componentLanbeNex, connectionFailed);
            if (!connectionStatesJournaling.HasValue ||
                !connectionStatesJournaling.Value.Item2)
            {
                continue;
            }

            if (connectionStatesJournaling.Value.Item1.LastConnectionFailed)
            {
                // The component wording in the error text depends on whether this is a Zkz task.
                var componentType = _comTaskConnection.Case == ComTaskCase.Zkz
                    ? "Onlineleser"
                    : "Aufbuchleser";
                await _onComponentStatusChangedAsync(componentLanbeNex, ComTaskStatus.Error(
                    $"{componentType} LanbeNex {componentLanbeNex} nicht erreichbar")).ConfigureAwait(false);
            }
            else
            {
                await _onComponentStatusChangedAsync(componentLanbeNex, ComTaskStatus.Idle("")).ConfigureAwait(false);
            }
        }
    }


    /// <summary>
    /// Processes a <see cref="IReadEventsNeedsCmacValidationResponse"/> by sending a <see cref="ValidateVirtualNetworkResponsesRequest"/>.
    /// It contains all requested transactionIds el and componentIds to return validation results for a previous
    /// <see cref="ReadEventsRequest"/> that contains vn-elements.
    /// </summary>
    /// <param name="readEventsNeedsCmacValidation">result of the the comserver processed the <see cref="ReadEventsRequest"/>.
    /// The vn-elements need to be validated afterwards.</param>
    private async Task<ComTaskSyncRequest> ProcessReadEventsNeedsCmacValidationResponseAsync(
        IApiEnvironment apiEnvironment,
        IReadEventsNeedsCmacValidationResponse readEventsNeedsCmacValidation)
    {
        // Both maps go from a comserver id to the LanbeNex of its door component. Duplicate ids are
        // removed first, since ToDictionaryAsync throws on duplicate keys; an empty list gives an
        // empty map without running a query.
        Dictionary<uint,uint> componentIdsToDbIds;
        // Example: ComponentIdList [3, 3, 9] becomes the set {3, 9}, and the map holds an entry
        // for each of these ids that has a Tuerkomponente row; ids without a row are simply
        // absent.
        var componentIds = readEventsNeedsCmacValidation.ComponentIdList;
        if (componentIds is { Count: > 0 })
        {
            var uniqueComponentIds = new HashSet<int>(componentIds.Count);
            uniqueComponentIds.UnionWith(componentIds.Select(i => (int)i));

            // The query runs against the Tuerkomponenten of the per-response scope, so it sees the
            // same database context as the handlers.
            var tuerkomponentenManager = apiEnvironment.ResolveService<ITuerkomponentenManager>();
            var tuerkomponenten = tuerkomponentenManager.EntityQueryBase
                .Where(tk => uniqueComponentIds.Contains(tk.KomponentenId));
            componentIdsToDbIds = await tuerkomponenten
                .Select(tk => new { tk.KomponentenId, tk.LanbeNex })
                .ToDictionaryAsync(tk => (uint)tk.KomponentenId, tk => (uint)tk.LanbeNex)
                .ConfigureAwait(false);
        }
        else
        {
            componentIdsToDbIds = [];
        }

        Dictionary<uint,uint> transactionIdsToDbIds;
        var transactionIds = readEventsNeedsCmacValidation.TransactionIdList;
        if (transactionIds is { Count: > 0 })
        {
            // Transaction ids are already uint and need no cast; duplicates collapse the same way
            // as the component ids.
            var uniqueTransactionIds = new HashSet<uint>(transactionIds.Count);
            uniqueTransactionIds.UnionWith(transactionIds);

            var vnBefehleLocalManager = apiEnvironment.ResolveService<IVnBefehleLocalManager>();
            var vnBefehleLocal = vnBefehleLocalManager.EntityQueryBase
                .Where(vb => uniqueTransactionIds.Contains(vb.TransactionId));
            // The LanbeNex comes through the Tuerkomponente navigation of each VnBefehleLocal row;
            // transaction ids without a row are absent from the map.
            transactionIdsToDbIds = await vnBefehleLocal
                .Select(vb => new { vb.TransactionId, vb.Tuerkomponente.LanbeNex })
                .ToDictionaryAsync(vb => vb.TransactionId, vb => (uint)vb.LanbeNex)
                .ConfigureAwait(false);
        }
        else
        {
            transactionIdsToDbIds = [];
        }

        // The cast assumes the connection's factory is the Tap variant and throws
        // InvalidCastException otherwise; this method is only reached for CMAC-validation
        // responses.
        var request = ((IComTaskTapSyncRequestFactory)_comTaskConnection.RequestFactory)
            .MakeValidateVirtualNetworkResponsesRequest(componentIdsToDbIds, transactionIdsToDbIds);
        return request;
    }

    /// <summary>
    /// Processes a <see cref="CommSyncResponse"/> containing a <see cref="ReadEventsResponse.Types"/> by
    /// handling the pickup of the sensor data.
    /// </summary>
    /// <param name="response">the request/action response.</param>
    /// <param name="componentId">Tuerkomponente.Id from database</param>
    /// <param name="apiEnvironment">Service resolving</param>
    /// <returns>a Task that must be awaited.</returns>
    private async Task<ComTaskSyncRequest?> ProcessEventResponseAsync(
        ICommSyncResponse response, long componentId, IApiEnvironment apiEnvironment)
    {
        // A response with no event, or with an empty event list, returns null, so no pickup
        // request is queued for it.
        var eventResponse = response.Event;
        if (eventResponse == null)
        {
            return null;
        }

        if (eventResponse.EventList.Count < 1)
        {
            _logger.Debug("Got Event without EventData. Nothing to do.",
                lanbenex: response.HasLanbenex ? response.Lanbenex : null);
            return null;
        }

        var eventHandlers = apiEnvironment.ResolveServices<IComTaskEventHandler>();
        // The runtime type of the event decides which id carries componentId. A Tap
        // ReadEventsResponse (the imported alias) fills tuerkomponenteId, a Zkz ReadEventsResponse
        // fills zkzId, and any other type leaves both null.
        var tuerkomponenteId = eventResponse is ReadEventsResponse
            ? componentId
            : default(long?);
        var zkzId = eventResponse is blueControlAPI.WhComm.Zkz.ReadEventsResponse
            ? componentId
            : default(long?);

        // Handlers run one after another. A failing handler is logged and the rest still run, and
        // the pickup request is built regardless of handler failures.
        foreach (var handler in eventHandlers)
        {
            try
            {
                await handler.HandleEvent(
                    eventResponse, tuerkomponenteId, zkzId, apiEnvironment).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                _logger.Error(e, "Error handling event response in handler " + handler.GetType().Name,
                    lanbenex: response.HasLanbenex ? response.Lanbenex : null);
            }
        }

        return _comTaskConnection.RequestFactory.MakeEventPickUpRequest(response);
    }

    /// <summary>
    /// Trusts the request's LanbeNex and may overwrite the response's. Example: request 28 with the
    /// response unset or 0 gives response 28 and a lookup of 28. Request 28 with response 12 logs a
    /// mismatch and keeps 12, so component 12 is returned if known. Without a request LanbeNex, the
    /// response value is used as is.
    /// </summary>
    private ComTaskComponent? GetAffectedComponent(ComTaskSyncRequest request, ICommSyncResponse response)
    {
        if (request.LanbeNex is { } requestLanbeNex)
        {
            // The response "lanbenex" may be unset despite the actual response being empty.
            // It may also return the wrong lanbenex due to the firmware bug "0 should actually
            // be 28" that is not yet fixed for every kind of component.
            //
            // We'll trust the request lanbeNex here and repair if required.

            if (!response.HasLanbenex || response.Lanbenex == 0U)
            {
                // fix: value not set or faulty value == 0 should actually be (28)
                response.Lanbenex = (uint)requestLanbeNex;
            }
            else if (response.Lanbenex != requestLanbeNex)
            {
                _logger.Error(null, $"Got Response for LanbeNex {response.Lanbenex} but request asked for {requestLanbeNex}",
                    lanbenex: response.HasLanbenex ? response.Lanbenex : null);
            }
        }

        // Ideally we will get a ComSyncResponse that is able to map to a known ComTaskComponent
        // using TryGetValueByLanbeNex().

        if (!response.HasLanbenex)
        {
            // The firmware does NOT always properly identify a component while e.g. sending errors,
            // due to problems while firmware initialization. This is a valid scenario:
            //
            // We return null now in the hope that e.g. the error response handler handles the response
            // as it is associated to the correct component already on the server side.
            return null;
        }

        // A LanbeNex not known to this connection falls through to the error log and null.
        if (_comTaskConnection.GetComponentByLanbeNex(response.Lanbenex) is { } affectedComponent)
        {
            return affectedComponent;
        }

        // Unknown LanbeNex. Not handled by this ComTask. Might be unknown to the DB, too.

        _logger.Error(null, $"Got Response for unknown LanbeNex {response.Lanbenex}: Not managed by this ComTask.",
            lanbenex: response.HasLanbenex ? response.Lanbenex : null);

        return null;
    }

    /// <summary>
    /// Only the no-device-found (connection failed) error marks a component as Error; other errors
    /// leave its status unchanged.
    /// </summary>
    private async Task NotifyErrorAsync(ICommSyncResponse errorResponse, long componentLanbeNex)
    {
        // Both ErrZkzVergessen and NoDeviceFoundError mark the component Error; any other
        // InfoCase, or a null Error, changes nothing.
        if (errorResponse.Error?.InfoCase is InfoOneofCase.ErrZkzVergessen or InfoOneofCase.NoDeviceFoundError)
        {
            // The indexer adds or overwrites without comparing, so the callback is invoked even
            // when the component was already in Error.
            _currentComponentStatus[componentLanbeNex] = ComTaskStatusType.Error;
            var componentType = _comTaskConnection.Case == ComTaskCase.Zkz ? "ZKZ" : "Aufbuchleser";
            await _onComponentStatusChangedAsync(componentLanbeNex, ComTaskStatus.Error($"{componentType} LanbeNex {componentLanbeNex} nicht erreichbar"))
                .ConfigureAwait(false);
            // For a Zkz task without a ComServer connection, losing a Zkz-type component also
            // reports the whole connection as Error.
            if (_comTaskConnection is { Case: ComTaskCase.Zkz, ComServerConnection: null })
            {
                var component = _comTaskConnection.GetComponentByLanbeNex(componentLanbeNex);
                if (component != null && component.Type == ComTaskComponentType.Zkz)
                {
                    await _onConnectionStatusChangedAsync(ComTaskStatus.Error($"ZKZ LanbeNex {componentLanbeNex} nicht erreichbar"))
                        .ConfigureAwait(false);
                }
            }
        }
    }

    /// <summary>
    /// An empty id list does nothing and logs nothing. An error message of exactly
    /// "FormatFieldError" marks the transactions corrupt; any other message, or a null Error, marks
    /// them failed.
    /// </summary>
    private async Task StoreErrorInTransaktionAsync(
        ICommSyncResponse response, IApiEnvironment apiEnvironment, IReadOnlyCollection<long> transaktionIds)
    {
        if (transaktionIds.Count == 0)
        {
            return;
        }

        var corrupt = response.Error?.Message == "FormatFieldError";
        _logger.Error(null, "Marking transactions as " + (corrupt ? "corrupt" : "failed") +
            ". Transaktion-Ids: " + ComTaskLogger.FormatTransaktionIds(transaktionIds));
        if (corrupt)
        {
            await ComTaskTransaktionDataManager
                .TransaktionTransmissionCorruptAsync(transaktionIds, apiEnvironment)
                .ConfigureAwait(false);
        }
        else
        {
            await ComTaskTransaktionDataManager
                .TransaktionTransmissionFailedAsync(transaktionIds, apiEnvironment)
                .ConfigureAwait(false);
        }
    }
}
