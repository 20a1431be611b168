/*
 * Adapts a gRPC duplex streaming call. Requests are written to its request stream, and responses
 * are read by awaiting MoveNext and then reading Current. CompleteAsync closes only the sending
 * side, so responses still pending can be read afterwards.
 */
using blueControlAPI.ComTask.Request;
using blueControlAPI.WhComm;
using Grpc.Core;


namespace blueControlAPI.ComTask.Connection.Streaming;

/// <summary>
/// Wraps an interface to read and write continuously to a stream.
/// </summary>
public sealed class ComTaskStreamingConnection<TRequest, TResponse>(
    AsyncDuplexStreamingCall<TRequest, TResponse> connection)
    : IComTaskStreamingConnection<TRequest, TResponse>
    where TRequest : ICommSyncRequest
    where TResponse : ICommSyncResponse
{
    public bool CompleteCalled { get; private set; }

    public async Task CompleteAsync()
    {
        // Set before the await, so it reads true even if completing the request stream throws.
        CompleteCalled = true;
        await connection.RequestStream.CompleteAsync();
    }

    public TResponse Current => connection.ResponseStream.Current;

    public void Dispose() => connection.Dispose();

    public async Task<bool> MoveNext(CancellationToken cancellationToken = default)
    {
        var hasNext = await connection.ResponseStream.MoveNext(cancellationToken);
        return hasNext;
    }

    public async Task WriteAsync(ComTaskSyncRequest syncRequest, CancellationToken cancellationToken = default)
    {
        // A wrapper whose payload is null or of another message type is rejected with an
        // ArgumentException that names the type it actually received.
        if (syncRequest.ComSyncRequest is not TRequest request)
            throw new ArgumentException(
                $"Expected request of type {typeof(TRequest).Name}, but got {syncRequest.ComSyncRequest?.GetType().Name ?? "null"}",
                nameof(syncRequest));

        await WriteAsync(request, cancellationToken);
    }

    public async Task WriteAsync(TRequest syncRequest, CancellationToken cancellationToken = default) =>
        await connection.RequestStream.WriteAsync(syncRequest, cancellationToken);
}
