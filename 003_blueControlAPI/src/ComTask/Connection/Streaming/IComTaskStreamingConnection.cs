using blueControlAPI.ComTask.Request;
using blueControlAPI.WhComm;

namespace blueControlAPI.ComTask.Connection.Streaming;

/// <summary>
/// A streaming connection interface to write chronologically and continuously to a device.
/// </summary>
public interface IComTaskStreamingConnection<in TRequest, out TResponse> : IComTaskStreamingConnection
    where TRequest : ICommSyncRequest
    where TResponse : ICommSyncResponse
{
    /// <summary>
    /// Hides the base Current with the typed response; the explicit implementation below forwards
    /// to it so both views return the same object.
    /// </summary>
    new TResponse Current { get; }

    Task WriteAsync(TRequest syncRequest, CancellationToken cancellationToken = default);

    /// <summary>
    /// Covariant out parameter lets a typed connection be used wherever the untyped interface is
    /// expected.
    /// </summary>
    ICommSyncResponse IComTaskStreamingConnection.Current => Current;
}
