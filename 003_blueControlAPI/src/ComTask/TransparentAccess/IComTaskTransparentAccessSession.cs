using blueControlAPI.ComTask.Request;
using blueControlAPI.WhComm;
using blueControlAPI.WhComm.Tap;

namespace blueControlAPI.ComTask.TransparentAccess;

/// <summary>
/// Interface for abstracting transparent access methods STARTSESSION, STOPSESSION and DATA.
/// </summary>
public interface IComTaskTransparentAccessSession : IComTaskTransparentAccess
{
    /// <summary>
    /// If the active session has not timed out and has not been disposed.
    /// </summary>
    bool IsActive { get; }

    /// <summary>
    /// If the session has timed out.
    /// </summary>
    bool HasTimedOut { get; }

    /// <summary>
    /// If requests are not sent within this timeout (seconds), the session will automatically time out.
    /// ComTask processing will be resumed after the session has timed out and sends back an appropriate error message.
    /// Must be greater than <c>0</c>.
    /// </summary>
    ushort SessionInactivityTimeoutSeconds { get; init; }

    /// <summary>
    /// The LANBENEX of the component with which the session was opened.
    /// </summary>
    long Lanbenex { get; }

    /// <summary>
    /// Sends a byte request to the <see cref="ComTaskComponent" /> with a simple retry and resiliency policy which retries idempotent requests blindly until the <paramref name="retryTimeoutSeconds" />, a certain timeout, has exhausted.
    /// Requests can be of type <see cref="TapSyncRequest" />, <see cref="ZkzSyncRequest" />, or any other compatible from the protobuf contract.
    /// </summary>
    /// <param name="request">Requests can be of type <see cref="TapSyncRequest" />, <see cref="ZkzSyncRequest" />, or any other compatible from the protobuf contract.</param>
    /// <param name="retryTimeoutSeconds">The amount of seconds until the retry policy should be abandoned if the request fails.</param>
    /// <returns><see cref="ICommSyncResponse" />.</returns>
    /// <exception cref="ArgumentOutOfRangeException">If <paramref name="retryTimeoutSeconds" /> is <c>0</c>, or greater than <see cref="SessionInactivityTimeoutSeconds" />.</exception>
    Task<ICommSyncResponse> SendRequestWithRetryAsync(ComTaskSyncRequest request, ushort retryTimeoutSeconds, CancellationToken cancellationToken = default);

    /// <inheritdoc cref="SendRequestWithRetryAsync(ComTaskSyncRequest, ushort, CancellationToken)" />
    Task<TSyncResponse> SendRequestWithRetryAsync<TSyncResponse>(
        ComTaskSyncRequest request,
        ushort retryTimeoutSeconds,
        CancellationToken cancellationToken = default
    ) where TSyncResponse : ICommSyncResponse;

    /// <summary>
    /// Sends a byte request to the <see cref="ComTaskComponent" /> with a simple retry and resiliency policy which retries idempotent requests blindly until the <paramref name="retryTimeoutSeconds" />, a certain timeout, has exhausted.
    /// Requests must be of type <see cref="TapSyncRequest" />, response will be of type <see cref="WhComm.Tap.SyncResponse" />.
    /// </summary>
    /// <param name="request">Requests must be of type <see cref="TapSyncRequest" />.</param>
    /// <param name="retryTimeoutSeconds">The amount of seconds until the retry policy should be abandoned if the request fails.</param>
    /// <returns><see cref="WhComm.Tap.SyncResponse" />.</returns>
    /// <exception cref="ArgumentOutOfRangeException">If <paramref name="retryTimeoutSeconds" /> is <c>0</c>, or greater than <see cref="SessionInactivityTimeoutSeconds" />.</exception>
    public Task<WhComm.Tap.SyncResponse> SendTapRequestWithRetryAsync(ComTaskSyncRequest request, ushort retryTimeoutSeconds, CancellationToken cancellationToken = default)
    {
        // Typed wrapper around the retrying send; it throws only after retries end, if the final
        // response is not a Tap response.
        return SendRequestWithRetryAsync<WhComm.Tap.SyncResponse>(request, retryTimeoutSeconds, cancellationToken);
    }
}
