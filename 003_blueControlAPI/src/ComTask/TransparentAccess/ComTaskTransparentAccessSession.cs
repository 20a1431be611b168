/*
 * Runs a timed transparent access session with one component, identified by its LANBENEX.
 * StartAsync checks that the component exists and provides start and stop requests, pauses the
 * ComTask and sends the start request, resuming processing again if that step fails. Each
 * SendRequestAsync call waits on a one-slot semaphore, rechecks disposal and timeout, and pushes
 * the inactivity timer forward before forwarding the request. When the timer fires, or on
 * DisposeAsync, the stop request is sent and processing is resumed under the same lock;
 * DisposeAsync skips that step once the timeout has run it. The retry variants wrap
 * SendRequestAsync in Polly pipelines cached per timeout.
 */
using System.Text.Json;
using blueControlAPI.ComTask.Component;
using blueControlAPI.ComTask.Connection;
using blueControlAPI.ComTask.Logging;
using blueControlAPI.ComTask.Request;
using blueControlAPI.Worker.CommClient;
using blueControlAPI.WhComm;
using blueControlAPI.WhComm.Common;
using Microsoft.VisualStudio.Threading;
using Polly;
using static System.Globalization.CultureInfo;

namespace blueControlAPI.ComTask.TransparentAccess;

/// <inheritdoc cref="IComTaskTransparentAccessSession" />
internal sealed class ComTaskTransparentAccessSession : IComTaskTransparentAccessSession
{
    /// <summary>
    /// Requests, the timeout handler and disposal all enter this lock, so a stop request cannot
    /// interleave with a data request.
    /// </summary>
    private readonly AsyncSemaphore _sessionLock = new(1);

    // Note: Cached pipelines support max 65,535 different retry timeouts.
    private readonly Dictionary<ushort, ResiliencePipeline<ICommSyncResponse>> _resiliencePipelineCache = [];

    /// <summary>
    /// Indented, null-skipping output used only for logging requests and responses.
    /// </summary>
    private static readonly JsonSerializerOptions JsonSerializerOptions = new()
    {
        WriteIndented = true,
        DefaultIgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
    };

    private readonly IComTask _comTask;

    /// <summary>
    /// Prepared once at start so that both the timeout path and disposal can stop the session
    /// without another lookup.
    /// </summary>
    private readonly ComTaskSyncRequest _sessionStopRequest;
    /// <summary>
    /// One-shot timer: with an infinite period it fires once per due time, and SendRequestAsync
    /// re-arms it with Change.
    /// </summary>
    private readonly Timer _inactivityTimer;

    /// <summary>
    /// Set under the session lock in DisposeAsync; it is read without the lock as a fast exit and
    /// read again after the lock is entered.
    /// </summary>
    private bool _isDisposed;

    /// <inheritdoc />
    public IComTaskConnection Connection => _comTask.Connection;

    /// <inheritdoc />
    public bool HasTimedOut { get; private set; }

    /// <inheritdoc />
    public bool IsActive => !_isDisposed && !HasTimedOut;

    /// <inheritdoc />
    public ushort SessionInactivityTimeoutSeconds { get; init; }

    /// <inheritdoc />
    public long Lanbenex { get; init; }

    /// <summary>
    /// Private, so instances come only from StartAsync after the remote session was opened. The
    /// timer starts counting here: with a 10 second timeout the session ends ten seconds after
    /// start unless a request arrives.
    /// </summary>
    private ComTaskTransparentAccessSession(
        IComTask comTask,
        long lanbenex,
        ComTaskSyncRequest sessionStopRequest,
        ushort sessionInactivityTimeoutSeconds
    )
    {
        _comTask = comTask;
        _sessionStopRequest = sessionStopRequest;
        SessionInactivityTimeoutSeconds = sessionInactivityTimeoutSeconds;
        Lanbenex = lanbenex;
        _inactivityTimer = new Timer(
            callback: OnInactivityTimeout,
            state: null,
            dueTime: TimeSpan.FromSeconds(sessionInactivityTimeoutSeconds),
            period: Timeout.InfiniteTimeSpan
        );
    }

    /// <summary>
    /// Starts a <see cref="ComTaskTransparentAccessSession" />. Pauses the processing of the <see cref="IComTask" /> until the session is stopped.
    /// </summary>
    /// <param name="comTask">The <see cref="IComTask" />.</param>
    /// <param name="lanbenex">The <see cref="ComTaskComponent" /> LANBENEX.</param>
    /// <param name="sessionInactivityTimeoutSeconds">
    /// If <see cref="IComTask" /> receives no <see cref="SendRequestAsync(ComTaskSyncRequest, CancellationToken)" /> calls for this amount of seconds within <see cref="ComTaskTransparentAccessSession" />'s lifetime, the <see cref="ComTaskTransparentAccessSession" /> will be automatically stopped, and <see cref="IComTask" /> processing resumed. Defaults to <see cref="ComTaskComponent.SessionInactivityTimeoutSeconds" />.
    /// </param>
    /// <returns>The started <see cref="ComTaskTransparentAccessSession" />.</returns>
    /// <exception cref="ObjectNotFound">If <see cref="ComTaskComponent" /> did not exist in <see cref="IComTask" />.</exception>
    /// <exception cref="ComTaskComponentSessionNotSupported">If <see cref="ComTaskComponent" /> doesn't support sessions.</exception>
    /// <exception cref="CannotStartComponentSessionOnAlreadyPausedComTask">If the <see cref="IComTask" /> is already paused.</exception>
    public static async Task<ComTaskTransparentAccessSession> StartAsync(
        IComTask comTask,
        long lanbenex,
        ushort? sessionInactivityTimeoutSeconds = default
    )
    {
        // Check if the specified component exists, and is supporting sessions.
        ComTaskComponent? comTaskComponent = comTask.Connection.GetComponentByLanbeNex(lanbenex)
            ?? throw new ObjectNotFound($"Component with LANBENEX {lanbenex} not found in ComTask's components.");

        if (!comTaskComponent.SupportsSession)
        {
            throw new ComTaskComponentSessionNotSupported(lanbenex.ToString(InvariantCulture), null);
        }

        // Start building requests.
        sessionInactivityTimeoutSeconds ??= comTaskComponent.SessionInactivityTimeoutSeconds ?? 10;

        // The timeout falls back to the component's value and then to 10 seconds. For example, no
        // caller value and none on the component gives 10. A null start or stop request is treated
        // as no session support.
        ComTaskSyncRequest? sessionStartRequest = comTask.Connection.GetSessionStartRequest(lanbenex, sessionInactivityTimeoutSeconds.Value);

        if (sessionStartRequest == null)
        {
            throw new ComTaskComponentSessionNotSupported(lanbenex.ToString(InvariantCulture), null);
        }

        ComTaskSyncRequest? sessionStopRequest = comTask.Connection.GetSessionStopRequest(lanbenex);

        if (sessionStopRequest == null)
        {
            throw new ComTaskComponentSessionNotSupported(lanbenex.ToString(InvariantCulture), null);
        }

        // This check comes after all lookups, so an unsupported component is reported before a
        // paused task. Nothing has been changed yet when any of these throws.
        if (comTask.IsProcessingPaused)
        {
            throw new CannotStartComponentSessionOnAlreadyPausedComTask();
        }

        // Pause processing.
        comTask.Logger.Info(
            $"Starting transparent access session for component {lanbenex}.",
            lanbenex: lanbenex
        );

        // From here on, every failure must resume processing, which the catch below does.
        await comTask.PauseProcessingAsync(CancellationToken.None);

        // Send session start request.
        comTask.Logger.Debug($"Sending transparent access session start request for component {lanbenex}.", lanbenex: lanbenex);

        try
        {
            ICommSyncResponse sessionStartResponse = await comTask.SendTransparentRequestAsync(sessionStartRequest);

            if (sessionStartResponse.Error is { } error)
            {
                comTask.Logger.Error(
                    exception: null,
                    message: $"Transparent access session start request for component {lanbenex} failed with error: {sessionStartResponse.Error.Message}",
                    lanbenex: lanbenex
                );

                // CommandNotSupportedError maps to the same not-supported exception used above.
                // Any other error is raised through ThrowError.
                if (error.InfoCase == ErrorResponse.InfoOneofCase.CommandNotSupportedError)
                {
                    throw new ComTaskComponentSessionNotSupported(lanbenex.ToString(InvariantCulture), null);
                }

                error.ThrowError();
            }
        }
        catch
        {
            // Covers both the error exceptions and transport failures: resumes the ComTask paused
            // above, then rethrows the original exception.
            await comTask.ResumeProcessingAsync(CancellationToken.None);
            throw;
        }

        return new ComTaskTransparentAccessSession(comTask, lanbenex, sessionStopRequest, sessionInactivityTimeoutSeconds.Value);
    }

    /// <inheritdoc />
    public async Task<ICommSyncResponse> SendRequestAsync(
        ComTaskSyncRequest request,
        CancellationToken cancellationToken = default
    )
    {
        ObjectDisposedException.ThrowIf(_isDisposed, nameof(ComTaskTransparentAccessSession));

        if (HasTimedOut)
        {
            throw new ComTaskComponentSessionTimedOut($"Transparent access session for component {Lanbenex} has timed out.");
        }

        Connection.SetSyncRequestConnection(request, Lanbenex);

        using AsyncSemaphore.Releaser _ = await _sessionLock.EnterAsync(cancellationToken);

        // The checks before the lock fail fast without waiting. They are repeated here because the
        // timeout handler or disposal may have finished while this call waited.
        ObjectDisposedException.ThrowIf(_isDisposed, nameof(ComTaskTransparentAccessSession));

        if (HasTimedOut)
        {
            throw new ComTaskComponentSessionTimedOut($"Transparent access session for component {Lanbenex} has timed out.");
        }

        // Renew session timeout.
        _comTask.Logger.Debug($"Renewing timeout of transparent access session for component {Lanbenex} for {SessionInactivityTimeoutSeconds} seconds.", lanbenex: Lanbenex);
        // Re-arming before sending counts the send itself as activity. If a request runs longer
        // than the timeout, the timer can fire, and its handler then waits on the lock until this
        // call returns.
        _inactivityTimer.Change(
            dueTime: TimeSpan.FromSeconds(SessionInactivityTimeoutSeconds),
            period: Timeout.InfiniteTimeSpan
        );

        // Sends request.
        _comTask.Logger.Info($"Sending request in transparent access session for component {Lanbenex}.\nRequest:\n{JsonSerializer.Serialize(request, JsonSerializerOptions)}", lanbenex: Lanbenex);

        ICommSyncResponse response = await _comTask.SendTransparentRequestAsync(request, cancellationToken);

        _comTask.Logger.Info($"Received response for request case {request.TapSyncRequest?.CommandCase} in transparent access session for component {Lanbenex}.\nResponse:\n{JsonSerializer.Serialize(response, JsonSerializerOptions)}", lanbenex: Lanbenex);

        return response;
    }

    /// <inheritdoc />
    public async Task<ICommSyncResponse> SendRequestWithRetryAsync(
        ComTaskSyncRequest request,
        ushort retryTimeoutSeconds,
        CancellationToken cancellationToken = default
    )
    {
        // The valid range is 1 to SessionInactivityTimeoutSeconds. Zero would yield a maximum of
        // -1 retry attempts in BuildRequestResiliencePipeline.
        ArgumentOutOfRangeException.ThrowIfZero(retryTimeoutSeconds);
        ArgumentOutOfRangeException.ThrowIfGreaterThan(retryTimeoutSeconds, SessionInactivityTimeoutSeconds);

        // A pipeline depends only on the timeout, so one is built for each distinct value and
        // reused by later calls.
        if (!_resiliencePipelineCache.TryGetValue(retryTimeoutSeconds, out ResiliencePipeline<ICommSyncResponse>? pipeline))
        {
            pipeline = BuildRequestResiliencePipeline(retryTimeoutSeconds);
            _resiliencePipelineCache[retryTimeoutSeconds] = pipeline;
        }

        // Each attempt goes through SendRequestAsync, so every retry takes the lock and re-arms
        // the inactivity timer. Exceptions such as the disposed or timed-out ones propagate,
        // because the predicate only handles results.
        return await pipeline.ExecuteAsync(
            callback: async (_, ct) => await SendRequestAsync(request, ct),
            state: request,
            cancellationToken: cancellationToken
        );
    }

    /// <inheritdoc />
    public async Task<TSyncResponse> SendRequestAsync<TSyncResponse>(
        ComTaskSyncRequest request,
        CancellationToken cancellationToken = default
    ) where TSyncResponse : ICommSyncResponse
    {
        ICommSyncResponse response = await SendRequestAsync(request, cancellationToken);

        return ConvertResponseType<TSyncResponse>(response);
    }

    /// <inheritdoc />
    public async Task<TSyncResponse> SendRequestWithRetryAsync<TSyncResponse>(
        ComTaskSyncRequest request,
        ushort retryTimeoutSeconds,
        CancellationToken cancellationToken = default
    ) where TSyncResponse : ICommSyncResponse
    {
        ICommSyncResponse response = await SendRequestWithRetryAsync(request, retryTimeoutSeconds, cancellationToken);

        return ConvertResponseType<TSyncResponse>(response);
    }

    /// <summary>
    /// Converts <see cref="ICommSyncResponse" /> to the given <typeparamref name="TSyncResponse" /> type.
    /// </summary>
    /// <param name="response">The <see cref="ICommSyncResponse" />.</param>
    /// <typeparam name="TSyncResponse">The <typeparamref name="TSyncResponse" /> type.</typeparam>
    /// <returns>Returns the <see cref="ICommSyncResponse" /> in the given <typeparamref name="TSyncResponse" /> type, else throws <see cref="InvalidOperationException" />.</returns>
    private TSyncResponse ConvertResponseType<TSyncResponse>(ICommSyncResponse response) where TSyncResponse : ICommSyncResponse
    {
        if (response is TSyncResponse typedResponse)
        {
            return typedResponse;
        }

        throw new InvalidOperationException($"Unexpected response type '{response.GetType().Name}' received in transparent access session for component {Lanbenex}, expected {typeof(TSyncResponse).Name}");
    }

    /// <summary>
    /// Builds a <see cref="ResiliencePipeline" /> for retrying requests with a timeout of <paramref name="retryTimeoutSeconds" /> seconds.
    /// </summary>
    /// <param name="retryTimeoutSeconds">The maximum number of seconds until retries are abandoned.</param>
    private ResiliencePipeline<ICommSyncResponse> BuildRequestResiliencePipeline(
        ushort retryTimeoutSeconds
    )
    {
        // Allows one attempt per second of timeout after the first try. For example, 5 seconds
        // gives 4 retries 1 second apart, or 5 attempts in all, ignoring request time. A timeout
        // of 1 second gives 0 retries, so only one attempt is made.
        int maxRetryAttempts = (retryTimeoutSeconds - 1) / 1; // 1 second delay.

        return new ResiliencePipelineBuilder<ICommSyncResponse>().AddRetry(
            new Polly.Retry.RetryStrategyOptions<ICommSyncResponse>
            {
                MaxRetryAttempts = maxRetryAttempts,
                Delay = TimeSpan.FromSeconds(1),
                BackoffType = DelayBackoffType.Constant,
                ShouldHandle = ShouldRetryRequestPredicate,
                OnRetry = arguments =>
                {
                    // Falls back to Unknown when the outcome has no result or no error.
                    string previousErrorMessage = arguments.Outcome.Result?.Error?.Message ?? "Unknown";
                    // AttemptNumber is zero for the first retry, so +2 names the attempt about to
                    // run. With 4 retries, the log shows 2/5 through 5/5.
                    _comTask.Logger.Info(
                        message: $"Attempt {arguments.AttemptNumber + 2}/{maxRetryAttempts + 1} for request in transparent access session for component {Lanbenex}.\nPrevious Error: {previousErrorMessage}",
                        lanbenex: Lanbenex
                    );
                    return default;
                },
            }
        ).Build();
    }

    /// <summary>
    /// Called when the inactivity timer elapses.
    /// </summary>
    /// <param name="state">The state object.</param>
    private void OnInactivityTimeout(object? state)
    {
        // The returned task is discarded because the timer callback is synchronous; cleanup errors
        // are logged inside the handler's try.
        HandleInactivityTimeoutAsync();
    }

    /// <summary>
    /// Handles the inactivity timeout scenario by stopping the session and resuming ComTask processing.
    /// </summary>
    private async Task HandleInactivityTimeoutAsync()
    {
        // Exits without the lock when disposal or an earlier timeout has already ended the
        // session.
        if (_isDisposed || HasTimedOut)
        {
            return;
        }

        using AsyncSemaphore.Releaser _ = await _sessionLock.EnterAsync();

        try
        {
            // Set before stopping, so calls waiting on the lock throw
            // ComTaskComponentSessionTimedOut and DisposeAsync later skips the stop request.
            HasTimedOut = true;

            _comTask.Logger.Info($"Transparent access session for component {Lanbenex} timed out after {SessionInactivityTimeoutSeconds} seconds of inactivity.", lanbenex: Lanbenex);

            await StopSessionAndResumeComTaskAsync();
        }
        catch (Exception e)
        {
            _comTask.Logger.Error(
                exception: e,
                message: $"Cleanup after transparent access session for component {Lanbenex} timed out failed with exception.",
                lanbenex: Lanbenex
            );
        }
    }

    /// <summary>
    /// Stops the session.
    /// </summary>
    private async Task StopSessionAndResumeComTaskAsync()
    {
        _comTask.Logger.Info($"Stopping transparent access session for component {Lanbenex}.", lanbenex: Lanbenex);

        try
        {
            _comTask.Logger.Debug($"Sending transparent access session stop request for component {Lanbenex}.", lanbenex: Lanbenex);
            // Uses the request prepared at start. It goes straight to the ComTask, without the
            // timer or retry logic.
            var sessionStopResponse = await _comTask.SendTransparentRequestAsync(_sessionStopRequest);

            // A non-OK response is logged unless its error is TapNoSessionActiveError, meaning no
            // session remained to stop. A null Error with IsOkResponse false is also logged.
            if (sessionStopResponse is
                {
                    IsOkResponse: false,
                    Error: not { InfoCase: ErrorResponse.InfoOneofCase.TapNoSessionActiveError },
                })
            {
                _comTask.Logger.Error(
                    exception: null,
                    message: $"Transparent access session stop request for component {Lanbenex} failed with error: {sessionStopResponse.Error?.Message}",
                    lanbenex: Lanbenex
                );
            }
        }
        catch (Exception e)
        {
            _comTask.Logger.Error(
                exception: e,
                message: $"Transparent access session stop request for component {Lanbenex} failed with exception.",
                lanbenex: Lanbenex
            );
        }

        // Resume runs in its own try, so a failed stop request still lets processing resume;
        // neither failure propagates.
        try
        {
            await _comTask.ResumeProcessingAsync(CancellationToken.None);
        }
        catch (Exception e)
        {
            _comTask.Logger.Error(
                exception: e,
                message: $"Resuming processing of ComTask for component {Lanbenex} failed with exception.",
                lanbenex: Lanbenex
            );
        }
    }

    /// <inheritdoc />
    public async ValueTask DisposeAsync()
    {
        // Repeated disposal returns at once. This check runs before the lock because the first
        // call disposes the semaphore.
        if (_isDisposed)
        {
            return;
        }

        try
        {
            using AsyncSemaphore.Releaser _ = await _sessionLock.EnterAsync();

            // Marked first, so requests that enter the lock afterwards fail with
            // ObjectDisposedException.
            _isDisposed = true;

            // Disposing the timer first stops further timeout callbacks while the session is being
            // closed.
            await _inactivityTimer.DisposeAsync();

            // When the timeout handler already stopped the session and resumed the ComTask, that
            // step is not repeated.
            if (!HasTimedOut)
            {
                await StopSessionAndResumeComTaskAsync();
            }
        }
        finally
        {
            // Runs even when stopping throws. The releaser from the using block inside the try has
            // already been released by this point.
            _sessionLock.Dispose();
        }
    }

    /// <summary>
    /// The <see cref="ShouldRetryRequestPredicate" /> to verify if request should be retried if its <see cref="ICommSyncResponse" /> has <see cref="IOneOfResult.Error" />.
    /// </summary>
    private static readonly Func<Polly.Retry.RetryPredicateArguments<ICommSyncResponse>, ValueTask<bool>> ShouldRetryRequestPredicate = new PredicateBuilder<ICommSyncResponse>()
        .HandleResult(
            response => response.Error is
            {
                // Retries only responses whose error is something other than
                // CommandNotSupportedError and TapNoSessionActiveError. Responses without an
                // error, and thrown exceptions, are not retried.
                InfoCase: not (ErrorResponse.InfoOneofCase.CommandNotSupportedError or ErrorResponse.InfoOneofCase.TapNoSessionActiveError)
            }
        );
}
