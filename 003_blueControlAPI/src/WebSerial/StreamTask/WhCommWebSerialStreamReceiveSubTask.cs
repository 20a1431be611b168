/*
 * Forwards each byte message read from a channel to a WhComm streaming connection as a
 * BytesReceived protobuf request, on a background task. The loop ends on cancellation, when the
 * connection reports CompleteCalled, or when the channel has no more data. Cancellation, a
 * cancelled RPC and a closed channel end the task quietly with a log entry. Any other exception is
 * logged and rethrown, so the returned task faults. Every log entry comes from a source-generated
 * LoggerMessage method and carries the connection id.
 */
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.WhComm.StreamComponentConnection;
using Google.Protobuf;
using Grpc.Core;
using Microsoft.Extensions.Logging;
using System.Threading.Channels;

namespace blueControlAPI.WebSerial.StreamTask
{
    public partial class WhCommWebSerialStreamReceiveSubTask
    {
        private readonly ILogger<WhCommWebSerialStreamReceiveSubTask> _logger;

        /// <summary>
        /// The logger is resolved from the environment once, at construction. The connection id is
        /// used only to tag log entries.
        /// </summary>
        public WhCommWebSerialStreamReceiveSubTask(IApiEnvironment apiEnvironment, string connectionId)
        {
            _logger = apiEnvironment.ResolveService<ILogger<WhCommWebSerialStreamReceiveSubTask>>();
            ConnectionId = connectionId;
        }

        public string ConnectionId { get; init; }

        /// <summary>
        /// The caller owns both the channel and the streaming connection; this method only reads
        /// from one and writes to the other. Because the token is also passed to Task.Run, a token
        /// that is already cancelled gives a cancelled task without running the loop, so no start
        /// entry is logged.
        /// </summary>
        public Task ExecuteAsync(ChannelReader<byte[]> webSerialReceivedDataChannelReader, IWhCommWebSerialStreamConnection streamingConnection, CancellationToken cancellationToken)
        {
            return Task.Run(async () =>
            {
                try
                {
                    LogConnectionStarted(ConnectionId);
                    while (!cancellationToken.IsCancellationRequested)
                    {
                        //If the streaming connection has ended due to an error, for example, no longer read from WebSocket.
                        if (streamingConnection.CompleteCalled)
                        {
                            LogConnectionEndedBecauseStreamingConnectionEnded(ConnectionId);
                            return;
                        }

                        LogWaitingForIncomingData(ConnectionId);

                        // Returns false once the channel is completed and drained. If the token is
                        // cancelled while waiting, it throws OperationCanceledException, which the
                        // first catch handles.
                        bool dataAvailable = await webSerialReceivedDataChannelReader.WaitToReadAsync(cancellationToken);

                        if (dataAvailable)
                        {
                            // If another reader took the item first, this waits for the next one.
                            // If the channel was completed in between, it throws
                            // ChannelClosedException, which is also treated as a cancellation.
                            byte[] message = await webSerialReceivedDataChannelReader.ReadAsync(cancellationToken);

                            LogReceivedBytes(ConnectionId, message.Length);

                            //If the end of the WhComm connection is reached while waiting for next message, next lines throw an exception. Break while loop to no longer read from WebSocket.
                            if (streamingConnection.CompleteCalled)
                            {
                                LogWhCommConnectionEndedAbortTask(ConnectionId);
                                break;
                            }

                            LogSendingBytes(ConnectionId, message.Length);

                            // CopyFrom copies the bytes, so the protobuf request does not share
                            // the array with the channel's producer.
                            var request = new BytesReceived { Data = ByteString.CopyFrom(message) };
                            await streamingConnection.WriteAsync(request, cancellationToken);

                            LogBytesSent(ConnectionId, message.Length);
                        }
                        else
                        {
                            // This value only goes into the log. Either way the task stops here.
                            bool isCompleted = webSerialReceivedDataChannelReader.Completion.IsCompleted;

                            LogReceivedNoData(ConnectionId, isCompleted);
                            return;
                        }
                    }

                    // Reached both when the loop condition sees cancellation and through the break
                    // above, so both paths log the same entry.
                    LogConnectionEndedBecauseCancellationRequested(ConnectionId);
                }
                catch (Exception ex) when (ex is OperationCanceledException
                                            || ex is RpcException { StatusCode: StatusCode.Cancelled }
                                            || ex is ChannelClosedException)
                {
                    // Expected shutdown paths finish the task successfully instead of faulting it.
                    LogTaskWasCanceled(ConnectionId);
                }
                catch (Exception ex)
                {
                    LogTaskEndedDueToException(ex, ConnectionId);

                    // Rethrowing keeps the original stack trace and faults the task returned to
                    // the caller.
                    throw;
                }
            }, cancellationToken);
        }

        [LoggerMessage(LogLevel.Debug, "WebSerial receive task for connection {webSerialConnectionId} sent {length} bytes to WhComm.")]
        private partial void LogBytesSent(string webSerialConnectionId, int length);

        [LoggerMessage(LogLevel.Information, "WebSerial receive task for connection {webSerialConnectionId} ended because cancellation was requested.")]
        private partial void LogConnectionEndedBecauseCancellationRequested(string webSerialConnectionId);

        [LoggerMessage(LogLevel.Information, "WebSerial receive task for connection {webSerialConnectionId} ended because streaming connection has ended.")]
        private partial void LogConnectionEndedBecauseStreamingConnectionEnded(string webSerialConnectionId);

        [LoggerMessage(LogLevel.Information, "WebSerial receive task for connection {webSerialConnectionId} started.")]
        private partial void LogConnectionStarted(string webSerialConnectionId);

        [LoggerMessage(LogLevel.Debug, "WebSerial receive task for connection {webSerialConnectionId} received message of {length} bytes.")]
        private partial void LogReceivedBytes(string webSerialConnectionId, int length);

        [LoggerMessage(LogLevel.Information, "WebSerial receive task for connection {webSerialConnectionId} received no data from WebSocket. Channel completed: {isCompleted}. Stopping task.")]
        private partial void LogReceivedNoData(string webSerialConnectionId, bool isCompleted);

        [LoggerMessage(LogLevel.Debug, "WebSerial receive task for connection {webSerialConnectionId} sending {length} bytes to WhComm.")]
        private partial void LogSendingBytes(string webSerialConnectionId, int length);

        /// <summary>
        /// The Exception parameter is attached to the log entry as its exception rather than filled
        /// into the message text.
        /// </summary>
        [LoggerMessage(LogLevel.Error, "WebSerial receive task for connection {webSerialConnectionId} ended due to exception.")]
        private partial void LogTaskEndedDueToException(Exception exception, string webSerialConnectionId);

        [LoggerMessage(LogLevel.Information, "WebSerial receive task for connection {webSerialConnectionId} was canceled.")]
        private partial void LogTaskWasCanceled(string webSerialConnectionId);

        [LoggerMessage(LogLevel.Debug, "WebSerial receive task for connection {webSerialConnectionId} waiting for message from WebSocket.")]
        private partial void LogWaitingForIncomingData(string webSerialConnectionId);

        /// <summary>
        /// Logged at Warning level, unlike the other end-of-task entries, which use Information.
        /// </summary>
        [LoggerMessage(LogLevel.Warning, "Connection for connection {webSerialConnectionId} to WhComm has ended. Aborting WebSerial receive task.")]
        private partial void LogWhCommConnectionEndedAbortTask(string webSerialConnectionId);
    }
}
