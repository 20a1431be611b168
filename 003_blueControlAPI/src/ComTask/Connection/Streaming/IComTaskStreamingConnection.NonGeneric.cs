/*
 * Contract for a disposable streaming connection, where WriteAsync sends ComTaskSyncRequest
 * objects and MoveNext with Current reads ICommSyncResponse replies in enumerator style.
 */
using blueControlAPI.ComTask.Request;
using blueControlAPI.WhComm;

namespace blueControlAPI.ComTask.Connection.Streaming;

public interface IComTaskStreamingConnection : IDisposable
{
    bool CompleteCalled { get; }

    Task CompleteAsync();

    ICommSyncResponse Current { get; }

    Task<bool> MoveNext(CancellationToken cancellationToken = default);

    Task WriteAsync(ComTaskSyncRequest syncRequest, CancellationToken cancellationToken = default);
}
