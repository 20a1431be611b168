using blueControlAPI.ComTask.Connection;
using blueControlAPI.ComTask.Request;
using blueControlAPI.WhComm;
using blueControlAPI.WhComm.Tap;
using blueControlAPI.WhComm.Zkz;

namespace blueControlAPI.ComTask.TransparentAccess;

/// <summary>
/// Interface for abstracting transparent access methods STARTSESSION, STOPSESSION and DATA.
/// </summary>
public interface IComTaskTransparentAccess : IAsyncDisposable
{
    /// <summary>
    /// The communication connection interface.
    /// </summary>
    IComTaskConnection Connection { get; }

    /// <summary>
    /// Sends a byte transparent request to the <see cref="ComTaskComponent" />.
    /// Requests of cases other than tap are still allowed of type <see cref="TapSyncRequest" />.
    /// </summary>
    /// <param name="request">The <see cref="ComTaskSyncRequest" />, Can be <see cref="TapSyncRequest" /> or <see cref="ZkzSyncRequest" />.</param>
    /// <returns><see cref="ICommSyncResponse" />.</returns>
    Task<ICommSyncResponse> SendRequestAsync(ComTaskSyncRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Sends a byte transparent request to the <see cref="ComTaskComponent" />.
    /// Requests of cases other than tap are still allowed of type <see cref="TapSyncRequest" />.
    /// Response of cases other than tap are still allowed of type <see cref="WhComm.Tap.SyncResponse" />.
    /// </summary>
    /// <param name="request">The <see cref="ComTaskSyncRequest" />, Can be <see cref="TapSyncRequest" /> or <see cref="ZkzSyncRequest" />.</param>
    /// <returns><see cref="ICommSyncResponse" />.</returns>
    Task<TSyncResponse> SendRequestAsync<TSyncResponse>(ComTaskSyncRequest request, CancellationToken cancellationToken = default) where TSyncResponse : ICommSyncResponse;

    /// <summary>
    /// Sends a byte transparent request to the <see cref="ComTaskComponent" />.
    /// Requests must be of type <see cref="TapSyncRequest" />
    /// Response will be of type <see cref="WhComm.Tap.SyncResponse" />.
    /// </summary>
    /// <param name="request">The <see cref="ComTaskSyncRequest" />, must be <see cref="TapSyncRequest" />.</param>
    /// <returns><see cref="WhComm.Tap.SyncResponse" />.</returns>
    public Task<WhComm.Tap.SyncResponse> SendTapRequestAsync(ComTaskSyncRequest request, CancellationToken cancellationToken = default)
    {
        // Typed wrapper; throws InvalidOperationException when the response is not a Tap response.
        return SendRequestAsync<WhComm.Tap.SyncResponse>(request, cancellationToken);
    }

    /// <summary>
    /// Sends a byte transparent request to the <see cref="ComTaskComponent" />.
    /// Requests must be of type <see cref="ZkzSyncRequest" />
    /// Response will be of type <see cref="WhComm.Zkz.SyncResponse" />.
    /// </summary>
    /// <param name="request">The <see cref="ComTaskSyncRequest" />, must be <see cref="ZkzSyncRequest" />.</param>
    /// <returns><see cref="WhComm.Zkz.SyncResponse" />.</returns>
    public Task<WhComm.Zkz.SyncResponse> SendZkzRequestAsync(ComTaskSyncRequest request, CancellationToken cancellationToken = default)
    {
        // Typed wrapper; throws InvalidOperationException when the response is not a Zkz response.
        return SendRequestAsync<WhComm.Zkz.SyncResponse>(request, cancellationToken);
    }
}
