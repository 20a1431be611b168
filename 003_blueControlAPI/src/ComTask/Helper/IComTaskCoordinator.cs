/*
 * Coordinates running ComTasks keyed either by a tuerkomponenteId (the Tap methods) or by a zkzId.
 * It cancels them, refreshes connections and updates a running Tap task's configuration. It also
 * queues transient sync requests and lends transparent access. Tap and Zkz operations come in
 * matching pairs. Transparent access is passed only as an argument to the caller's callback, so a
 * caller works with it inside that callback's Task.
 */
using blueControlAPI.ComTask.Component;
using blueControlAPI.ComTask.Request;
using blueControlAPI.ComTask.TransparentAccess;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO.Expert;
using blueControlAPI.WhComm;

namespace blueControlAPI.ComTask.Helper;

public interface IComTaskCoordinator
{
    /// <summary>
    /// The Task&lt;bool&gt; carries the cancel outcome, and the optional delay is forwarded as
    /// given, with null meaning none was supplied.
    /// </summary>
    Task<bool> CancelRunningTapComTaskAsync(long tuerkomponenteId, int? delayNextStartMilliseconds = null);

    Task<bool> CancelRunningZkzComTaskAsync(long zkzId, int? delayNextStartMilliseconds = null);

    Task RefreshComTaskConnectionsAsync(bool resetNextStartDelay = false);

    bool TryUpdateRunningTapComTaskConfiguration(Tuerkomponente tuerkomponente);

    /// <summary>
    /// Returns false when the request cannot be queued. lanbenex narrows the target, and
    /// responseCallback receives the reply.
    /// </summary>
    ValueTask<bool> TryEnqueueTransientTapSyncRequestAsync(long tuerkomponenteId, ICommSyncRequest syncRequest, long? lanbenex = null, Func<ICommSyncResponse, Task>? responseCallback = null);

    /// <summary>
    /// Unlike the Tap overload, this one has no lanbenex parameter, so the request can be aimed
    /// only by zkzId.
    /// </summary>
    ValueTask<bool> TryEnqueueTransientZkzSyncRequestAsync(long zkzId, ICommSyncRequest syncRequest, Func<ICommSyncResponse, Task>? responseCallback = null);

    Task UseTransparentTapAccessAsync(long tuerkomponenteId, Func<IComTaskTransparentAccess, Task> accessCallback);

    /// <summary>
    /// The state argument is handed to the callback, so the callback need not capture it in a
    /// closure, and the callback's TResult becomes the method's result.
    /// </summary>
    Task<TResult> UseTransparentTapAccessAsync<TState, TResult>(long tuerkomponenteId, TState state, Func<IComTaskTransparentAccess, TState, Task<TResult>> accessCallback);

    /// <summary>
    /// The session variant adds an optional inactivity timeout in seconds, held in a ushort, so it
    /// cannot exceed 65535.
    /// </summary>
    Task UseTransparentTapAccessSessionAsync(long tuerkomponenteId, ushort? sessionInactivityTimeoutSeconds, Func<IComTaskTransparentAccessSession, Task> accessCallback);

    Task UseTransparentZkzAccessAsync(long zkzId, Func<IComTaskTransparentAccess, Task> accessCallback);

    Task<TResult> UseTransparentZkzAccessAsync<TState, TResult>(long zkzId, TState state, Func<IComTaskTransparentAccess, TState, Task<TResult>> accessCallback);
}
