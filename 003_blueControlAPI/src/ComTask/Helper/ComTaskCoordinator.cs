namespace blueControlAPI.ComTask.Helper;

public partial class ComTaskCoordinator : IComTaskCoordinator
{
    private Interface.General.IApiEnvironment _apiEnvironment;

    private readonly ILogger<ComTaskCoordinator> _logger;

    public ComTaskCoordinator(Interface.General.IApiEnvironment apiEnvironment)
    {
        _apiEnvironment = apiEnvironment;
        // The logger is resolved once at construction, while the ComTasks service is resolved
        // again on every call.
        _logger = _apiEnvironment.ResolveService<ILogger<ComTaskCoordinator>>();
    }

    /// <summary>
    /// Stops the active ComTask for the specified <see cref="Datamodell.DbModell.Tuerkomponente"/> from running.
    /// </summary>
    /// <param name="tuerkomponenteId">Identifier of the <see cref="Datamodell.DbModell.Tuerkomponente"/> whose active ComTask should be stopped.</param>
    /// <param name="delayNextStartMilliseconds">
    /// Optional. Delay in milliseconds until the next start of a ComTask.
    /// </param>
    /// <returns>
    /// True if an active ComTask was found and stopped, otherwise false.
    /// </returns>
    public async Task<bool> CancelRunningTapComTaskAsync(
        long tuerkomponenteId,
        int? delayNextStartMilliseconds = null)
    {
        var comTasksService = GetComTasksService();
        LogTryingToCancelTapComTaskIntentionally(_logger, tuerkomponenteId);
        // The stop is scoped to the current Anlage, so a Tuerkomponente id belonging to another
        // Anlage does not stop anything and yields false.
        var canceledSuccessfullyComTask = await comTasksService.StopTapComTaskAsync(
            _apiEnvironment.GetAnlage().Id,
            tuerkomponenteId, 
            delayNextStartMilliseconds);
        // Only a successful stop is logged; a false result produces no warning, unlike the update
        // and enqueue methods.
        if (canceledSuccessfullyComTask) LogCanceledTapComTaskIntentionally(_logger, tuerkomponenteId);
        return canceledSuccessfullyComTask;
    }

    /// <summary>
    /// Stops the active ComTask for the specified <see cref="Datamodell.DbModell.Zkz"/> from running.
    /// </summary>
    public async Task<bool> CancelRunningZkzComTaskAsync(
        long zkzId,
        int? delayNextStartMilliseconds = null)
    {
        var comTasksService = GetComTasksService();
        LogTryingToCancelZkzComTaskIntentionally(_logger, zkzId);
        // Scoped to the current Anlage in the same way as the TAP variant.
        var canceledSuccessfullyComTask = await comTasksService.StopZkzComTaskAsync(
            _apiEnvironment.GetAnlage().Id,
            zkzId, 
            delayNextStartMilliseconds);
        if (canceledSuccessfullyComTask) LogCanceledZkzComTaskIntentionally(_logger, zkzId);
        return canceledSuccessfullyComTask;
    }

    /// <summary>
    /// Triggers a configuration refresh on all active connections of all ComTasks.
    /// </summary>
    public async Task RefreshComTaskConnectionsAsync(bool resetNextStartDelay = false)
    {
        var comTasksService = GetComTasksService();
        LogRefreshingComTaskConnections(_logger);
        // The flag is forwarded as given; with the default false the next-start delay is left as
        // it is.
        await comTasksService.RefreshComTaskConnectionsAsync(resetNextStartDelay);
    }

    /// <summary>
    /// Updates the configuration of the currently running ComTask
    /// of the supplied <see cref="Datamodell.DbModell.Tuerkomponente"/>.
    /// </summary>
    /// <param name="tuerkomponente">The <see cref="Datamodell.DbModell.Tuerkomponente"/> whose running ComTask configuration should be updated.</param>
    /// <returns><c>true</c> if a matching running ComTask was found and updated, otherwise <c>false</c>.</returns>
    public bool TryUpdateRunningTapComTaskConfiguration(Datamodell.DbModell.Tuerkomponente tuerkomponente)
    {
        var comTasksService = GetComTasksService();
        // A false result is logged as a warning before returning, so callers need not log it
        // again.
        if (comTasksService.TryUpdateRunningTapComTaskConfiguration(_apiEnvironment.GetAnlage().Id, tuerkomponente)) return true;
        LogTapComTaskNotFound(_logger, tuerkomponente.Id);
        return false;
    }

    /// <summary>
    /// Enqueues a transient sync request on an already running TAP ComTask.
    /// </summary>
    public async ValueTask<bool> TryEnqueueTransientTapSyncRequestAsync(
        long tuerkomponenteId,
        WhComm.ICommSyncRequest syncRequest,
        long? lanbenex = null,
        Func<WhComm.ICommSyncResponse, Task>? responseCallback = null)
    {
        // The check runs before any lookup, so a null request throws even when no task is running.
        ArgumentNullException.ThrowIfNull(syncRequest);

        var comTasksService = GetComTasksService();
        if (comTasksService.TryGetRunningTapComTask(_apiEnvironment.GetAnlage().Id, tuerkomponenteId, out var comTask))
        {
            // The null-forgiving operator relies on the Try method yielding a non-null task
            // whenever it returns true. Unlike the transparent access methods, an already
            // completed task is not rejected here.
            await comTask!.EnqueueTransientAsync(new Request.TransientComTaskSyncRequest(syncRequest)
            {
                Requester = _apiEnvironment.GetUser(),
                LanbeNex = lanbenex ?? syncRequest.Lanbenex
            }, responseCallback);
            return true;
        }

        LogTapComTaskNotFound(_logger, tuerkomponenteId);
        return false;
    }

    /// <summary>
    /// Enqueues a transient sync request on an already running ZKZ ComTask.
    /// </summary>
    public async ValueTask<bool> TryEnqueueTransientZkzSyncRequestAsync(
        long zkzId,
        WhComm.ICommSyncRequest syncRequest,
        Func<WhComm.ICommSyncResponse, Task>? responseCallback = null)
    {
        ArgumentNullException.ThrowIfNull(syncRequest);

        var comTasksService = GetComTasksService();
        if (comTasksService.TryGetRunningZkzComTask(_apiEnvironment.GetAnlage().Id, zkzId, out var comTask))
        {
            await comTask!.EnqueueTransientAsync(new Request.TransientComTaskSyncRequest(syncRequest)
            {
                Requester = _apiEnvironment.GetUser(),
                LanbeNex = syncRequest.Lanbenex
            }, responseCallback);
            return true;
        }

        LogZkzComTaskNotFound(_logger, zkzId);
        return false;
    }

    /// <summary>
    /// Uses a transparent raw TCP access for the running TAP ComTask of a Tuerkomponente.
    /// </summary>
    public async Task UseTransparentTapAccessAsync(
        long tuerkomponenteId,
        Func<TransparentAccess.IComTaskTransparentAccess, Task> accessCallback)
    {
        var comTasksService = GetComTasksService();
        // A task that is found but already completed is treated the same as a missing one: it is
        // logged and the method throws rather than returning false, so callers must handle
        // ComTaskForComponentNotFound.
        if (!comTasksService.TryGetRunningTapComTask(_apiEnvironment.GetAnlage().Id, tuerkomponenteId, out var comTask) || comTask!.IsCompleted)
        {
            LogTapComTaskNotFound(_logger, tuerkomponenteId);
            throw new Autogenerated.CustomException.ComTaskForComponentNotFound($"{nameof(ComTask)} for {nameof(Datamodell.DbModell.Tuerkomponente)} {tuerkomponenteId} not found.");
        }
        // The access is disposed when the callback's task finishes or throws, so the callback must
        // not keep using it after returning.
        await using var access = await TransparentAccess.ComTaskTransparentAccess.StartAsync(comTask);
        await accessCallback(access);
    }

    /// <summary>
    /// Passing state through lets callers avoid capturing variables in the callback. The not-found
    /// and completed-task rules match the non-generic overload.
    /// </summary>
    public async Task<TResult> UseTransparentTapAccessAsync<TState, TResult>(
        long tuerkomponenteId,
        TState state,
        Func<TransparentAccess.IComTaskTransparentAccess, TState, Task<TResult>> accessCallback)
    {
        var comTasksService = GetComTasksService();
        if (!comTasksService.TryGetRunningTapComTask(_apiEnvironment.GetAnlage().Id, tuerkomponenteId, out var comTask) || comTask!.IsCompleted)
        {
            LogTapComTaskNotFound(_logger, tuerkomponenteId);
            throw new Autogenerated.CustomException.ComTaskForComponentNotFound($"{nameof(ComTask)} for {nameof(Datamodell.DbModell.Tuerkomponente)} {tuerkomponenteId} not found.");
        }
        // Disposed after the callback's result has been awaited, so the result must not depend on
        // the access staying open.
        await using var access = await TransparentAccess.ComTaskTransparentAccess.StartAsync(comTask);
        return await accessCallback(access, state);
    }

    /// <summary>
    /// Uses a persistent raw TCP access for the running TAP ComTask of a Tuerkomponente.
    /// </summary>
    /// <param name="tuerkomponenteId">The database identifier of the target Tuerkomponente.</param>
    /// <param name="sessionInactivityTimeoutSeconds">Optional per-client inactivity timeout in seconds.</param>
    /// <param name="accessCallback">The callback called with the transparent access helper.</param>
    /// <returns>A task representing the transparent access session.</returns>
    public async Task UseTransparentTapAccessSessionAsync(
        long tuerkomponenteId,
        ushort? sessionInactivityTimeoutSeconds,
        Func<TransparentAccess.IComTaskTransparentAccessSession, Task> accessCallback)
    {
        var comTasksService = GetComTasksService();
        if (!comTasksService.TryGetRunningTapComTask(_apiEnvironment.GetAnlage().Id, tuerkomponenteId, out var comTask) || comTask!.IsCompleted)
        {
            LogTapComTaskNotFound(_logger, tuerkomponenteId);
            throw new Autogenerated.CustomException.ComTaskForComponentNotFound($"{nameof(ComTask)} for {nameof(Datamodell.DbModell.Tuerkomponente)} {tuerkomponenteId} not found.");
        }

        // The session targets the LanbeNex of the component entry matching this Tuerkomponente in the
        // task's connection; a running task without such an entry throws ObjectNotFound instead of
        // opening a session.
        var targetLanbeNex = (comTask.Connection.EnumerateComponents()
            .FirstOrDefault(c => c.Type == Component.ComTaskComponentType.Tuerkomponente && c.Id == tuerkomponenteId)
            ?? throw new Autogenerated.CustomException.ObjectNotFound($"{nameof(Component.ComTaskComponent)} in {nameof(ComTask)} for {nameof(Datamodell.DbModell.Tuerkomponente)} {tuerkomponenteId} not found."))
            .LanbeNex;

        // The inactivity timeout is passed through unchanged; null leaves the choice to the
        // session.
        await using var access = await TransparentAccess.ComTaskTransparentAccessSession.StartAsync(
            comTask,
            targetLanbeNex,
            sessionInactivityTimeoutSeconds);
        // The session stays open until this callback completes and is disposed afterwards, even on
        // exception.
        await accessCallback(access);
    }

    /// <summary>
    /// Uses a transparent raw TCP access for the running ZKZ ComTask.
    /// </summary>
    public async Task UseTransparentZkzAccessAsync(
        long zkzId,
        Func<TransparentAccess.IComTaskTransparentAccess, Task> accessCallback)
    {
        var comTasksService = GetComTasksService();
        // Same rule as for TAP: a completed ZKZ task counts as not found and causes a throw.
        if (!comTasksService.TryGetRunningZkzComTask(_apiEnvironment.GetAnlage().Id, zkzId, out var comTask) || comTask!.IsCompleted)
        {
            LogZkzComTaskNotFound(_logger, zkzId);
            throw new Autogenerated.CustomException.ComTaskForComponentNotFound($"{nameof(ComTask)} for {nameof(Datamodell.DbModell.Zkz)} {zkzId} not found.");
        }
        await using var access = await TransparentAccess.ComTaskTransparentAccess.StartAsync(comTask);
        await accessCallback(access);
    }

    public async Task<TResult> UseTransparentZkzAccessAsync<TState, TResult>(
        long zkzId,
        TState state,
        Func<TransparentAccess.IComTaskTransparentAccess, TState, Task<TResult>> accessCallback)
    {
        var comTasksService = GetComTasksService();
        if (!comTasksService.TryGetRunningZkzComTask(_apiEnvironment.GetAnlage().Id, zkzId, out var comTask) || comTask!.IsCompleted)
        {
            LogZkzComTaskNotFound(_logger, zkzId);
            throw new Autogenerated.CustomException.ComTaskForComponentNotFound($"{nameof(ComTask)} for {nameof(Datamodell.DbModell.Zkz)} {zkzId} not found.");
        }
        await using var access = await TransparentAccess.ComTaskTransparentAccess.StartAsync(comTask);
        return await accessCallback(access, state);
    }

    /// <summary>
    /// Resolved per call rather than cached, so each operation uses whatever instance the
    /// environment provides at that moment.
    /// </summary>
    private IComTasksService GetComTasksService() => _apiEnvironment.ResolveService<IComTasksService>();

    [LoggerMessage(LogLevel.Information, "Trying to cancel active ComTask for Tuerkomponente {tuerkomponenteId} intentionally.")]
    private static partial void LogTryingToCancelTapComTaskIntentionally(ILogger logger, long tuerkomponenteId);

    [LoggerMessage(LogLevel.Information, "Canceled ComTask for Tuerkomponente {tuerkomponenteId} intentionally.")]
    private static partial void LogCanceledTapComTaskIntentionally(ILogger logger, long tuerkomponenteId);

    [LoggerMessage(LogLevel.Information, "Trying to cancel active ComTask for Zkz {zkzId} intentionally.")]
    private static partial void LogTryingToCancelZkzComTaskIntentionally(ILogger logger, long zkzId);

    [LoggerMessage(LogLevel.Information, "Canceled ComTask for Zkz {zkzId} intentionally.")]
    private static partial void LogCanceledZkzComTaskIntentionally(ILogger logger, long zkzId);

    [LoggerMessage(LogLevel.Information, "Refreshing ComTask connections.")]
    private static partial void LogRefreshingComTaskConnections(ILogger logger);

    [LoggerMessage(LogLevel.Warning, "Did not find matching ComTask for Tuerkomponente {tuerkomponenteId}.")]
    private static partial void LogTapComTaskNotFound(ILogger logger, long tuerkomponenteId);

    [LoggerMessage(LogLevel.Warning, "Did not find matching ComTask for Zkz {zkzId}.")]
    private static partial void LogZkzComTaskNotFound(ILogger logger, long zkzId);
}
