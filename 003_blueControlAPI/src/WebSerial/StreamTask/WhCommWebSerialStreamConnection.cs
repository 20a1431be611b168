/*
 * Wraps a gRPC duplex streaming call that sends BytesReceived messages and receives TransmitBytes
 * messages, and tags it with a connection id. Callers read by calling MoveNextAsync and then
 * Current. Writes go to the request stream. CompleteAsync closes only the sending side and records
 * that it ran. Dispose releases the underlying call once.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using Grpc.Core;

using blueControlAPI.WhComm.StreamComponentConnection;

namespace blueControlAPI.WebSerial.StreamTask
{
    public class WhCommWebSerialStreamConnection : IWhCommWebSerialStreamConnection
    {
        private readonly string _connectionId;
        private readonly AsyncDuplexStreamingCall<BytesReceived, TransmitBytes> _connection;
        private bool _disposed;

        public WhCommWebSerialStreamConnection(string connectionId, AsyncDuplexStreamingCall<BytesReceived, TransmitBytes> connection)
        {
            _connectionId = connectionId;
            _connection = connection;
        }

        public string ConnectionId => _connectionId;

        /// <summary>
        /// Set before the await in CompleteAsync, so it reads true even if completing the request
        /// stream throws.
        /// </summary>
        public bool CompleteCalled { get; private set; }

        public async Task CompleteAsync()
        {
            CompleteCalled = true;
            await _connection.RequestStream.CompleteAsync();
        }

        /// <summary>
        /// Only valid after MoveNextAsync has returned true.
        /// </summary>
        public TransmitBytes Current => _connection.ResponseStream.Current;

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes a second Dispose call do nothing, so the call object is disposed at
            // most once.
            if (!_disposed)
            {
                if (disposing)
                {
                    _connection.Dispose();
                }

                _disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        public async Task<bool> MoveNextAsync(CancellationToken cancellationToken = default)
        {
            return await _connection.ResponseStream.MoveNext(cancellationToken);
        }

        public async Task WriteAsync(BytesReceived streamResponse, CancellationToken cancellationToken = default)
        {
            await _connection.RequestStream.WriteAsync(streamResponse, cancellationToken);
        }
    }
}
