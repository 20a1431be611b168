using System.Diagnostics;

using blueControlAPI.Helper.ErrorMonitoring;
using blueControlAPI.Observability;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.VisualStudio.Threading;

namespace blueControlAPI.HostedServices.BackgroundTaskQueue;

/// <summary>
///     Implements an <see cref="AsyncQueue{T}" /> which represents an asynchronous producer/consumer queue for
///     <see cref="BackgroundTaskItem" />
/// </summary>
public sealed class BackgroundTaskQueueService : BackgroundService, IBackgroundTaskQueue
{
    private IServiceScopeFactory _serviceScopeFactory;
    private readonly CancellationTokenSource _cancellationTokenSource;
    private readonly AsyncQueue<BackgroundTaskItem> _taskQueue;
    private bool _isDisposed;
    private bool _isRunning;
    private readonly ILogger<BackgroundTaskQueueService> _logger;

    /// <summary>
    ///     Constructor for <see cref="BackgroundTaskQueueService" />
    /// </summary>
    /// <param name="serviceScopeFactory"></param>
    /// <param name="logger"></param>
    public BackgroundTaskQueueService(IServiceScopeFactory serviceScopeFactory, ILogger<BackgroundTaskQueueService> logger)
    {
        _serviceScopeFactory = serviceScopeFactory;
        _logger = logger;
        _cancellationTokenSource = new CancellationTokenSource();
        _taskQueue = new AsyncQueue<BackgroundTaskItem>();
    }

    /// <summary>
    ///     Returns true if the service is running, false otherwise
    /// </summary>
    public bool IsRunning => _isRunning;

    /// <summary>
    ///     Adds the provided <paramref name="backgroundTaskItem" /> to the <see cref="AsyncQueue{T}" />
    /// </summary>
    /// <param name="backgroundTaskItem"></param>
    public CancellationToken Enqueue(BackgroundTaskItem backgroundTaskItem)
    {
        _taskQueue.Enqueue(backgroundTaskItem);
        return _cancellationTokenSource.Token;
    }

    /// <summary>
    ///     Dequeues the topmost <see cref="BackgroundTaskItem" /> from the <see cref="AsyncQueue{T}" />, waiting asynchronously
    ///     until one is available
    /// </summary>
    /// <param name="ct"></param>
    /// <returns></returns>
    public async Task<BackgroundTaskItem> DequeueAsync(CancellationToken ct)
    {
        var backgroundTaskItem = await _taskQueue.DequeueAsync(ct);
        return backgroundTaskItem;
    }

    protected override async Task ExecuteAsync(CancellationToken ct)
    {
        // Runs once per host start; items are processed strictly one at a time in enqueue order.
        _logger.LogInformation($"Background Service {nameof(BackgroundTaskQueueService)} is running.");
        try
        {
            _isRunning = true;
            while (ct.IsCancellationRequested == false)
            {
                try
                {
                    // Waiting for an item is cancelled by host shutdown, which throws
                    // OperationCanceledException and ends the loop.
                    BackgroundTaskItem backgroundTask = await DequeueAsync(ct);
                    using Activity activity = OpenTelemetryExtensions.ActivitySource.StartActivity($"{nameof(BackgroundTaskQueueService)}: {backgroundTask}", ActivityKind.Internal);
                    // Any failure of a single item is logged and reported here, so one failing job
                    // never stops the queue.
                    try
                    {
                        _logger.LogInformation("Background Service executing {$backgroundTask}", backgroundTask);
                        // The same shutdown token is passed on, so a running job can observe host
                        // shutdown.
                        await backgroundTask.ExecuteAsync(_serviceScopeFactory, ct);
                    }
                    catch (Exception e)
                    {
                        _logger.LogInformation(e, "Error occurred while executing {$backgroundTask}.", backgroundTask);
                        ErrorMonitoringService.CaptureException(e);
                    }
                }
                catch (OperationCanceledException)
                {
                    // A cancellation thrown from inside a job is caught by the inner handler and
                    // does not end the loop; only cancellation while dequeuing does.
                    break; // Exit the loop if the token is cancelled
                }
            }
        }

        finally
        {
            // Reset even on unexpected exceptions so IsRunning never reports a loop that has
            // ended.
            _isRunning = false;
        }
        _logger.LogInformation($"Background Service {nameof(BackgroundTaskQueueService)} stopped.");
    }

    /// <summary>
    ///     Disposes the <see cref="BackgroundTaskQueueService" />
    /// </summary>
    public override void Dispose()
    {
        // Guarded so repeated Dispose calls do not cancel or dispose the token source twice.
        if (!_isDisposed)
        {
            // Completing the queue first stops further items from being accepted before the token
            // is cancelled.
            _taskQueue.Complete();
            _cancellationTokenSource.Cancel();
            _cancellationTokenSource.Dispose();
            _isDisposed = true;
        }
        base.Dispose();
    }
}
