/*
 * Opens a gRPC duplex stream to the WhComm server for a registered WebSerial connection and runs a
 * stream task over it in the background. StartWebSerialStreamTaskAsync looks the connection up,
 * has EstablishStreamingConnectionAsync open the stream under a retry pipeline, attaches the
 * stream to the connection and sends an empty first message. It then builds a
 * WhCommWebSerialStreamTask and hands it to a fire-and-forget Task.Run, so the caller returns once
 * the stream is open while ExecuteStreamTaskAsync runs and disposes the task. The background run
 * reports its outcome only through the source-generated log methods at the end of the class.
 */
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.WebSerial.Connection;
using Google.Protobuf;
using Grpc.Core;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Polly;
using Polly.Retry;

namespace blueControlAPI.WebSerial.StreamTask
{
    public partial class WhCommWebSerialStreamTasksService : IWhCommWebSerialStreamTasksService
    {
        /// <summary>
        /// Besides the cancellation message, this is the logger the LoggerMessage source generator
        /// writes through in the partial Log methods, which is why the class is declared partial.
        /// </summary>
        private Microsoft.Extensions.Logging.ILogger<WhCommWebSerialStreamTasksService> _logger;
        private IWebSerialConnectionManager _webSerialConnectionManager;
        /// <summary>
        /// Handed to each stream task created below; this class creates no scope itself.
        /// </summary>
        private IServiceScopeFactory _serviceScopeFactory;
        /// <summary>
        /// Fixed pause between attempts to open the gRPC stream.
        /// </summary>
        private const int ReconnectIntervalMs = 1000;
        /// <summary>
        /// Header names under which the connection id and the serial device's vendor and product
        /// IDs are sent when the stream is opened.
        /// </summary>
        private const string ConnectionMetadataConnectionId = "grpc-stream-connection-id";
        private const string ConnectionMetadataSerialPortDeviceVendorId = "serial-port-device-vendor-id";
        private const string ConnectionMetadataSerialPortDeviceProductId = "serial-port-device-product-id";

        /// <summary>
        /// Initializes a new instance of the <see cref="WhCommWebSerialStreamTasksService"/> class.
        /// </summary>
        /// <param name="logger">We need a logger.</param>
        /// <param name="webSerialConnectionManager">Needed for managing our connections.</param>
        /// <param name="serviceScopeFactory">Needed to create scoped service when executing tasks.</param>
        public WhCommWebSerialStreamTasksService(
            Microsoft.Extensions.Logging.ILogger<WhCommWebSerialStreamTasksService> logger,
            IWebSerialConnectionManager webSerialConnectionManager,
            IServiceScopeFactory serviceScopeFactory)
        {
            _logger = logger;
            _webSerialConnectionManager = webSerialConnectionManager;
            _serviceScopeFactory = serviceScopeFactory;
        }

        /// <inheritdoc/>
        public async System.Threading.Tasks.Task StartWebSerialStreamTaskAsync(IApiEnvironment apiEnvironment, string connectionId, CancellationToken cancellationToken)
        {
            // Unknown ids fail fast with WebSerialConnectionNotFound before any network work, so
            // the null-forgiving uses of connection below rely on this check.
            if (!_webSerialConnectionManager.TryGetConnection(connectionId, out WebSerialConnection? connection))
            {
                throw new WebSerialConnectionNotFound(connectionId, null);
            }

            // Returns only once a stream is open; if the retry pipeline gives up, the last
            // attempt's exception propagates to the caller and no task is started.
            IWhCommWebSerialStreamConnection webSerialStreamConnection = await EstablishStreamingConnectionAsync(connection!, apiEnvironment, cancellationToken);
            // Stored on the connection before the first write so code holding the connection can
            // reach the same stream.
            connection!.WhCommWebSerialStreamConnection = webSerialStreamConnection;

            // Send initial empty message to kick off the stream
            await webSerialStreamConnection.WriteAsync(new blueControlAPI.WhComm.StreamComponentConnection.BytesReceived { Data = ByteString.Empty }, cancellationToken);

            WhCommWebSerialStreamTask streamingTask = new WhCommWebSerialStreamTask(
                apiEnvironment: apiEnvironment,
                connection: connection,
                serviceScopeFactory: _serviceScopeFactory);

            // The returned task is discarded, so failures inside never reach the caller and show
            // up only in the logs. Passing the token to Task.Run also means the delegate does not
            // start at all if the token is already cancelled when it is scheduled.
            _ = Task.Run(async () =>
            {
                try
                {
                    // await using disposes the stream task whether ExecuteStreamTaskAsync
                    // finishes, is cancelled or throws.
                    await using (streamingTask)
                    {
                        await ExecuteStreamTaskAsync(streamingTask, cancellationToken);
                    }
                }
                catch (Exception ex)
                {
                    // Only exceptions that ExecuteStreamTaskAsync rethrows, or that disposal
                    // throws, arrive here; since nothing awaits this task, this log is where they
                    // surface.
                    LogAwaitingStreamTaskThrewException(ex, connectionId);
                }
            }, cancellationToken);
        }

        /// <summary>
        /// Establish a streaming connection with retry logic.
        /// </summary>
        /// <param name="connection">We need a connection.</param>
        /// <param name="apiEnv">Needed for resolving services.</param>
        /// <param name="cancellationToken">Needed for cancellation.</param>
        /// <returns>The established streaming connection.</returns>
        private async Task<IWhCommWebSerialStreamConnection> EstablishStreamingConnectionAsync(WebSerialConnection connection, IApiEnvironment apiEnv, CancellationToken cancellationToken)
        {
            // Built per call. With only Delay and OnRetry set, Polly's retry defaults apply: up to
            // 3 retries after the first attempt at a constant 1000 ms gap, for any exception
            // except OperationCanceledException, so at most four attempts before the last
            // exception is rethrown.
            ResiliencePipeline<IWhCommWebSerialStreamConnection> resiliencePipeline = new ResiliencePipelineBuilder<IWhCommWebSerialStreamConnection>()
                .AddRetry(new RetryStrategyOptions<IWhCommWebSerialStreamConnection>
                {
                    Delay = TimeSpan.FromMilliseconds(ReconnectIntervalMs),
                    OnRetry = arguments =>
                    {
                        // An outcome can carry a result instead of an exception, and the log
                        // method needs the exception.
                        if (arguments.Outcome.Exception != null)
                        {
                            LogFailedToEstablishWebSerialStreamingConnection(arguments.Outcome.Exception, connection.ConnectionId);
                        }

                        return ValueTask.CompletedTask;
                    },
                }).Build();

            // Each attempt logs, builds the call synchronously and wraps it in a completed
            // ValueTask; ct is the token the pipeline passes down from cancellationToken.
            return await resiliencePipeline.ExecuteAsync(
                (_, ct) =>
                {
                    LogOpeningWebSerialStreamingConnection(connection.ConnectionId);
                    IWhCommWebSerialStreamConnection streamConnection = EstablishStreamingConnection(connection, apiEnv, ct);
                    return ValueTask.FromResult(streamConnection);
                },
                this,
                cancellationToken);
        }

        /// <summary>
        /// Establishes a gRPC streaming connection with the WhComm server.
        /// </summary>
        /// <param name="apiEnv">The API environment.</param>
        /// <param name="connection">The WebSerial connection to establish.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The established streaming connection.</returns>
        private static IWhCommWebSerialStreamConnection EstablishStreamingConnection(
            WebSerialConnection connection,
            IApiEnvironment apiEnv,
            CancellationToken cancellationToken)
        {
            // This check runs inside the retry pipeline, so a connection without device info is
            // retried like any other failure before the InvalidOperationException reaches the
            // caller.
            if (connection.SerialPortDeviceInfo == null)
            {
                throw new InvalidOperationException($"{nameof(connection.SerialPortDeviceInfo)} is required to establish WebSerial connection {connection.ConnectionId}.");
            }

            // IApiEnvironment is used as an IServiceResolver to obtain the generated gRPC client.
            IServiceResolver serviceResolver = apiEnv;
            blueControlAPI.WhComm.StreamComponentConnection.StreamComponentConnection.StreamComponentConnectionClient streamComponentConnectionClient =
                serviceResolver.ResolveService<blueControlAPI.WhComm.StreamComponentConnection.StreamComponentConnection.StreamComponentConnectionClient>();

            // Example: a vendor id of 1234 is sent as the header value "1234"; InvariantCulture
            // keeps the text independent of the host's culture settings.
            Metadata metadata = new();
            metadata.Add(new Metadata.Entry(ConnectionMetadataConnectionId, connection.ConnectionId));
            metadata.Add(new Metadata.Entry(ConnectionMetadataSerialPortDeviceVendorId,
                connection.SerialPortDeviceInfo!.VendorId.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            metadata.Add(new Metadata.Entry(ConnectionMetadataSerialPortDeviceProductId,
                connection.SerialPortDeviceInfo!.ProductId.ToString(System.Globalization.CultureInfo.InvariantCulture)));

            // Starts the bidirectional call: BytesReceived messages go to the server and
            // TransmitBytes messages come back. Cancelling cancellationToken cancels the call
            // itself.
            AsyncDuplexStreamingCall<blueControlAPI.WhComm.StreamComponentConnection.BytesReceived, blueControlAPI.WhComm.StreamComponentConnection.TransmitBytes> duplexStreamingCall =
                streamComponentConnectionClient.Stream(metadata, cancellationToken: cancellationToken);

            // The wrapper keeps the connection id together with the call.
            return new WhCommWebSerialStreamConnection(connection.ConnectionId, duplexStreamingCall);
        }

        /// <summary>
        /// Executes the stream task for a given connection.
        /// </summary>
        /// <param name="streamTask">The stream task to execute.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        private async Task ExecuteStreamTaskAsync(WhCommWebSerialStreamTask streamTask, CancellationToken cancellationToken)
        {
            LogStartingStreamTask(streamTask.ConnectionId);

            try
            {
                // Runs until the stream task ends; a normal return counts as a clean end and is
                // logged at Information.
                await streamTask.ExecuteAsync(cancellationToken);

                LogStreamTaskEnded(streamTask.ConnectionId);
            }
            catch (CommNotReachableError ex)
            {
                // Known ways for the task to end are logged and swallowed here, so the background
                // run completes without an exception.
                LogStreamTaskEndedBecauseConnectionCouldNotBeEstablished(ex, streamTask.ConnectionId);
            }
            catch (System.Threading.Channels.ChannelClosedException ex)
            {
                LogStreamTaskEndedBecauseChannelWasClosed(ex, streamTask.ConnectionId);
            }
            catch (OperationCanceledException ex)
            {
                // Cancellation is an expected way to stop and is logged at Information rather than
                // Error, through _logger directly instead of a generated method.
                _logger.LogInformation(ex, "WebSerial stream task for connection {webSerialConnectionId} was cancelled.", streamTask.ConnectionId);
            }
            catch (Exception ex)
            {
                LogStreamTaskEndedWithException(ex, streamTask.ConnectionId);
                // Unexpected exceptions are rethrown to the Task.Run wrapper, which logs them a
                // second time under its own message.
                throw;
            }
        }

        /// <summary>
        /// Each {{{nameof(...)}}} expands to a placeholder such as {webSerialConnectionId}, which
        /// the generator binds to the parameter of the same name; an Exception parameter is
        /// attached to the log entry rather than formatted into the text.
        /// </summary>
        [Microsoft.Extensions.Logging.LoggerMessage(Microsoft.Extensions.Logging.LogLevel.Information, $"Starting WebSerial stream task for connection {{{nameof(webSerialConnectionId)}}}")]
        private partial void LogStartingStreamTask(string webSerialConnectionId);

        [Microsoft.Extensions.Logging.LoggerMessage(Microsoft.Extensions.Logging.LogLevel.Information, $"WebSerial stream task for connection {{{nameof(webSerialConnectionId)}}} ended.")]
        private partial void LogStreamTaskEnded(string webSerialConnectionId);

        [Microsoft.Extensions.Logging.LoggerMessage(Microsoft.Extensions.Logging.LogLevel.Error, $"WebSerial stream task for connection {{{nameof(webSerialConnectionId)}}} ended because connection couldn't be established.")]
        private partial void LogStreamTaskEndedBecauseConnectionCouldNotBeEstablished(Exception ex, string webSerialConnectionId);

        [Microsoft.Extensions.Logging.LoggerMessage(Microsoft.Extensions.Logging.LogLevel.Error, $"WebSerial stream task for connection {{{nameof(webSerialConnectionId)}}} ended because the channel was closed.")]
        private partial void LogStreamTaskEndedBecauseChannelWasClosed(Exception ex, string webSerialConnectionId);

        [Microsoft.Extensions.Logging.LoggerMessage(Microsoft.Extensions.Logging.LogLevel.Error, $"WebSerial stream task for connection {{{nameof(webSerialConnectionId)}}} ended with exception.")]
        private partial void LogStreamTaskEndedWithException(Exception ex, string webSerialConnectionId);

        /// <summary>
        /// Used only by the catch around the background run, after the stream task has already been
        /// disposed.
        /// </summary>
        [Microsoft.Extensions.Logging.LoggerMessage(Microsoft.Extensions.Logging.LogLevel.Error, $"Awaiting WebSerial stream task for connection {{{nameof(webSerialConnectionId)}}} threw exception.")]
        private partial void LogAwaitingStreamTaskThrewException(Exception ex, string webSerialConnectionId);

        [Microsoft.Extensions.Logging.LoggerMessage(Microsoft.Extensions.Logging.LogLevel.Information, $"WebSerial stream task opening streaming connection {{{nameof(webSerialConnectionId)}}} to WhCommServer...")]
        private partial void LogOpeningWebSerialStreamingConnection(string webSerialConnectionId);

        /// <summary>
        /// Called from OnRetry, so it appears once for each failed attempt that will be retried and
        /// not for the final failure, whose exception goes to the caller instead.
        /// </summary>
        [Microsoft.Extensions.Logging.LoggerMessage(Microsoft.Extensions.Logging.LogLevel.Error, $"WebSerial stream task failed to establish streaming connection {{{nameof(webSerialConnectionId)}}} to WhCommServer. Trying again...")]
        private partial void LogFailedToEstablishWebSerialStreamingConnection(Exception ex, string webSerialConnectionId);
    }
}
