/*
 * Enumerator-style stream over one web serial connection: MoveNextAsync advances Current to the
 * next TransmitBytes, WriteAsync passes BytesReceived in, and CompleteAsync ends it.
 */
using blueControlAPI.WhComm.StreamComponentConnection;

namespace blueControlAPI.WebSerial.StreamTask;

public interface IWhCommWebSerialStreamConnection : IDisposable
{
    string ConnectionId { get; }

    bool CompleteCalled { get; }

    Task CompleteAsync();

    TransmitBytes Current { get; }

    Task<bool> MoveNextAsync(CancellationToken cancellationToken = new());

    Task WriteAsync(BytesReceived streamResponse, CancellationToken cancellationToken = new());
}
