/*
 * Runs a background loop that pulls payloads from a WhComm gRPC streaming connection and writes
 * each non-empty one, as a byte array, into a channel for another consumer. The loop stops when
 * the token is cancelled or the connection reports CompleteCalled. Cancellation exceptions,
 * including a gRPC Cancelled status, are logged and swallowed so the returned task completes
 * normally. Any other exception is logged and rethrown, faulting the task. All logging goes
 * through source-generated partial methods tagged with ConnectionId.
 */
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm;
using Grpc.Core;
using Microsoft.Extensions.Logging;
using System.Threading.Channels;

namespace blueControlAPI.WebSerial.StreamTask;

/// <summary>
/// API task to use inside of a  <see cref="WhCommWebSerialStreamSupervisingTask"/>. This task takes the data from the 
/// streaming connection of the WhComm gRPC service and hands it to the channel for further processing.
/// </summary>
public partial class WhCommWebSerialStreamTransmitSubTask
{
    private readonly ILogger<WhCommWebSerialStreamTransmitSubTask> _logger;

    /// <summary>
    /// The logger is resolved from the environment's service resolver rather than injected
    /// directly; the connection id is stored only to tag log entries.
    /// </summary>
    public WhCommWebSerialStreamTransmitSubTask(IApiEnvironment apiEnvironment, string connectionId)
    {
        _logger = apiEnvironment.ResolveService<ILogger<WhCommWebSerialStreamTransmitSubTask>>();
        ConnectionId = connectionId;
    }

    public string ConnectionId { get; init; }

    /// <summary>
    /// The caller owns both the channel writer and the streaming connection; this method only reads
    /// from one and writes to the other. It never completes the writer.
    /// </summary>
    public Task ExecuteAsync(ChannelWriter<byte[]> webSerialTransmitDataChannelWriter,
        IWhCommWebSerialStreamConnection streamingConnection,
        CancellationToken cancellationToken)
    {
        // Passing the token to Task.Run means an already-cancelled token yields a cancelled task
        // without running the loop.
        return Task.Run(async () =>
        {
            try
            {
                LogConnectionStarted(ConnectionId);

                while (!cancellationToken.IsCancellationRequested)
                {
                    // CompleteCalled is checked before each read, so a connection marked complete
                    // ends the loop with a normal return instead of another MoveNextAsync call.
                    if (streamingConnection.CompleteCalled)
                    {
                        LogConnectionEndedBecauseStreamingConnectionEnded(ConnectionId);
                        return;
                    }

                    LogWaitingForRequest(ConnectionId);
                    // A true result means Current holds a new payload. A false result only logs a
                    // warning, and the loop goes around to re-check CompleteCalled and the token.
                    var result = await streamingConnection.MoveNextAsync(cancellationToken);
                    if(result)
                    {
                        var transmitPayload = streamingConnection.Current;
                        LogReceivedBytes(ConnectionId, transmitPayload.Data.Length);
                        // Empty payloads are logged as received but never written, so the channel
                        // only sees arrays with at least one byte.
                        if(!transmitPayload.Data.IsEmpty)
                        {
                            LogTransmittingBytes(ConnectionId, transmitPayload.Data.Length);
                            // WaitToWriteAsync returns false once the channel is closed for
                            // writing. In that case the payload is dropped silently and the loop
                            // continues.
                            var writerResult = await webSerialTransmitDataChannelWriter.WaitToWriteAsync(cancellationToken);
                            if (writerResult)
                            {
                                // The protobuf ByteString is converted to a byte[] because that is
                                // the channel's element type.
                                await webSerialTransmitDataChannelWriter.WriteAsync(transmitPayload.Data.ToByteArray(), cancellationToken);
                                LogBytesTransmitted(ConnectionId, transmitPayload.Data.Length);
                            }
                        }
                    }
                    else
                    {
                        LogReceivedNoData(ConnectionId);
                    }
                }

                // This point is reached only when the while condition sees a cancelled token
                // between iterations, not when an awaited call throws.
                LogConnectionEndedBecauseCancellationRequested(ConnectionId);
            }
            catch (Exception e)
            {
                // Cancellation can surface either as OperationCanceledException from the awaits or
                // as an RpcException with status Cancelled from the gRPC stream. Both are treated
                // as a normal stop.
                if (e is OperationCanceledException ||
                    e is RpcException { StatusCode: StatusCode.Cancelled })
                {
                    LogTaskWasCanceled(ConnectionId);
                }
                else
                {
                    LogTaskEndedDueToException(e, ConnectionId);
                    // Rethrowing keeps the original stack trace and faults the task returned to
                    // the caller.
                    throw;
                }
            }
        }, cancellationToken);
    }

    /// <summary>
    /// Information-level messages mark the task's start and its end reasons; Debug-level ones trace
    /// each payload.
    /// </summary>
    [LoggerMessage(Level = LogLevel.Information, Message = "WebSerial transmit task for connection {webSerialConnectionId} started.")]
    private partial void LogConnectionStarted(string webSerialConnectionId);
    [LoggerMessage(Level = LogLevel.Information, Message = "WebSerial transmit task for connection {webSerialConnectionId} ended because cancellation was requested.")]
    private partial void LogConnectionEndedBecauseCancellationRequested(string webSerialConnectionId);
    [LoggerMessage(Level = LogLevel.Debug, Message = "WebSerial transmit task for connection {webSerialConnectionId} waiting for request from WhComm.")]
    private partial void LogWaitingForRequest(string webSerialConnectionId);
    [LoggerMessage(Level = LogLevel.Information, Message = "WebSerial transmit task for connection {webSerialConnectionId} ended because streaming connection has ended.")]
    private partial void LogConnectionEndedBecauseStreamingConnectionEnded(string webSerialConnectionId);
    [LoggerMessage(Level = LogLevel.Debug, Message = "WebSerial transmit task for connection {webSerialConnectionId} received {length} bytes from WhComm.")]
    private partial void LogReceivedBytes(string webSerialConnectionId, int length);
    [LoggerMessage(Level = LogLevel.Warning, Message = "WebSerial transmit task for connection {webSerialConnectionId} received no data from WhComm.")]
    private partial void LogReceivedNoData(string webSerialConnectionId);
    [LoggerMessage(Level = LogLevel.Debug, Message = "WebSerial transmit task for connection {webSerialConnectionId} transmitting {length} bytes to WebSocket.")]
    private partial void LogTransmittingBytes(string webSerialConnectionId, int length);
    [LoggerMessage(Level = LogLevel.Debug, Message = "WebSerial transmit task for connection {webSerialConnectionId} sent {length} bytes to WebSocket.")]
    private partial void LogBytesTransmitted(string webSerialConnectionId, int length);
    [LoggerMessage(Level = LogLevel.Information, Message = "WebSerial transmit task for connection {webSerialConnectionId} was canceled.")]
    private partial void LogTaskWasCanceled(string webSerialConnectionId);
    [LoggerMessage(Level = LogLevel.Error, Message = "WebSerial transmit task for connection {webSerialConnectionId} ended due to exception.")]
    private partial void LogTaskEndedDueToException(Exception exception, string webSerialConnectionId);
}
