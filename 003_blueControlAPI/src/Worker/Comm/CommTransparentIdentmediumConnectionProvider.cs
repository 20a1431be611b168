/*
 * Runs a caller's action against an identmedium, optionally through a transparent TAP access
 * session on an Aufbuchleser door component. When a reader is given, its first aktor ID is looked
 * up and the coordinator opens a session. Inside the session the action runs and hands its result
 * back through a TaskCompletionSource. The caller can therefore return as soon as the action
 * finishes, while the session keeps running to poll until the transponder is taken away. Errors in
 * that trailing wait are logged, not thrown. Without a reader, the action runs directly and gets
 * no reader connection info.
 */
using System.Threading.Tasks;
using blueControlAPI;
using blueControlAPI.ComTask;
using blueControlAPI.ComTask.Helper;
using blueControlAPI.ComTask.Request.Factory;
using blueControlAPI.ComTask.TransparentAccess;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.WhComm.Tap;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.Worker.Comm;

/// <summary>
/// Provides transparent access to an identmedium on a specific Tuerkomponente.
/// </summary>
public partial class CommTransparentIdentmediumConnectionProvider : ICommTransparentIdentmediumConnectionProvider
{
    /// <summary>
    /// All four services are resolved once in the constructor from the API environment and never
    /// reassigned.
    /// </summary>
    private readonly IComTaskCoordinator _comTaskCoordinator;
    private readonly ILogger<CommTransparentIdentmediumConnectionProvider> _logger;
    private readonly IComTaskTapSyncRequestFactory _requestFactory;
    private readonly ITuerkomponentenManager _tuerkomponentenManager;
    
    public CommTransparentIdentmediumConnectionProvider(IApiEnvironment apiEnvironment)
    {
        _comTaskCoordinator = apiEnvironment.ResolveService<IComTaskCoordinator>();
        _logger = apiEnvironment.ResolveService<ILogger<CommTransparentIdentmediumConnectionProvider>>();
        _requestFactory = apiEnvironment.ResolveService<IComTaskTapSyncRequestFactory>();
        _tuerkomponentenManager = apiEnvironment.ResolveService<ITuerkomponentenManager>();
    }

    /// <inheritdoc/>
    public async Task<T> UseIdentmediumConnectionAsync<T>(Tuerkomponente? aufbuchleser, Benutzer benutzer, IBlueControlPrincipal principal, Func<ICommTransparentIdentmediumConnectionProvider.IdentmediumConnectionInfo, Task<T>> action, int waitForTransponderRemovalTimeoutSeconds = 10)
    {
        if (aufbuchleser is not null)
        {
            var aufbuchleserTuerkomponenteId = aufbuchleser.Id;
            // Throws ObjectNotFound before any session is opened when the component has no aktor.
            var aufbuchleserAktorId = await _tuerkomponentenManager.GetFirstAktorIdByTuerkomponenteIdAsync(aufbuchleserTuerkomponenteId) ??
                                      throw new ObjectNotFound($"No aktor found for the provided {nameof(Tuerkomponente)} with ID {aufbuchleserTuerkomponenteId}.");

            // Decouples the action's result from the session's lifetime, because the session
            // callback keeps running after the result is set.
            var actionCompletedTcs = new TaskCompletionSource<T>();

            var sessionTask = _comTaskCoordinator.UseTransparentTapAccessSessionAsync(aufbuchleserTuerkomponenteId, null, async access =>
            {
                try
                {
                    var result = await action(new ICommTransparentIdentmediumConnectionProvider.IdentmediumConnectionInfo(benutzer, principal, new ICommTransparentIdentmediumConnectionProvider.IdentmediumConnectionInfo.AufbuchleserConnectionInfo(aufbuchleser, aufbuchleserAktorId, access)));
                    actionCompletedTcs.TrySetResult(result);
                }
                catch (Exception ex)
                {
                    // Returning here skips the removal wait when the action itself failed; the
                    // exception reaches the caller through the TCS.
                    actionCompletedTcs.TrySetException(ex);
                    return;
                }

                try
                {
                    // At this point the result is already published, so the caller may have
                    // returned while this polling still holds the session.
                    await WaitForTransponderRemovalAsync(access, aufbuchleser.LanbeNex, waitForTransponderRemovalTimeoutSeconds);
                }
                catch (Exception ex)
                {
                    // A failure while waiting is only logged, since the action's result has
                    // already been delivered.
                    LogErrorWhileWaitingForTransponderRemovalOnAufbuchleser(aufbuchleser.Id, ex);
                }
            });

            // Waits for whichever finishes first: the action's result or the whole session, for
            // example a session that faults early.
            await Task.WhenAny(actionCompletedTcs.Task, sessionTask);

            if (sessionTask.IsCompleted)
            {
                // Awaiting the finished session rethrows its exception, if it has one, to the
                // caller.
                await sessionTask;
            }
            else
            {
                // The session is still running the removal wait, so any later fault is observed by
                // this continuation and logged instead of going unobserved.
                _ = sessionTask.ContinueWith(t => LogUnhandledErrorInBackgroundSessionTaskForAufbuchleser(aufbuchleser.Id, t.Exception!), CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, TaskScheduler.Default);
            }

            // Yields the action's result or rethrows the action's exception.
            return await actionCompletedTcs.Task;
        }

        // With no reader, the action gets connection info whose reader part is null.
        return await action(new ICommTransparentIdentmediumConnectionProvider.IdentmediumConnectionInfo(benutzer, principal, null));
    }

    private async Task WaitForTransponderRemovalAsync(IComTaskTransparentAccessSession access, long aufbuchleserLanbenex, int timeoutSeconds)
    {
        // A timeout of 0 or less, or an inactive session, skips polling entirely.
        if (!access.IsActive || timeoutSeconds < 1)
        {
            return;
        }

        // The request is built once and reused for every poll.
        var readTransponderLanbenexRequest = _requestFactory.MakeSessionReadIdentmediumLanbenexRequest(aufbuchleserLanbenex);

        // Try to poll the identmedium LANBENEX attribute twice per second
        for (var tryCount = 0; tryCount < timeoutSeconds * 2; tryCount++)
        {
            // A timeout of 10 allows up to 20 polls, about 10 seconds plus the request time.
            var response = await access.SendTapRequestAsync(readTransponderLanbenexRequest);
            // A null LANBENEX means no medium is present; the loop also ends silently at timeout.
            if (response.SessionReadIdentmediumLanbenex is null)
            {
                // Identmedium has been removed, break the loop
                break;
            }

            await Task.Delay(TimeSpan.FromMilliseconds(500));
        }
    }

    /// <summary>
    /// The LoggerMessage attribute has the logging body generated, which is why the class is
    /// partial.
    /// </summary>
    [LoggerMessage(Level = LogLevel.Error, Message = "Error while waiting for transponder removal on Aufbuchleser {AufbuchleserId}.")]
    private partial void LogErrorWhileWaitingForTransponderRemovalOnAufbuchleser(long aufbuchleserId, Exception exception);

    [LoggerMessage(Level = LogLevel.Error, Message = "Unhandled error in background session task for Aufbuchleser {AufbuchleserId}.")]
    private partial void LogUnhandledErrorInBackgroundSessionTaskForAufbuchleser(long aufbuchleserId, AggregateException aggregateException);
}
