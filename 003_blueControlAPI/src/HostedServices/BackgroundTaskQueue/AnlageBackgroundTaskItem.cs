using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.Datamodell.Conventions;
using blueControlAPI.Helper.ErrorMonitoring;
using blueControlAPI.Interface.General;

namespace blueControlAPI.HostedServices.BackgroundTaskQueue;

/// <summary>
/// Background task, that is associated with an Anlage.
/// </summary>
public abstract class AnlageBackgroundTaskItem(Anlage anlage) : BackgroundTaskItem
{
    /// <summary>
    /// Task to execute in background within system user's API environment of associated Anlage.
    /// </summary>
    /// <param name="apiEnvironment">Api environment that allows to use the API within system user's API environment of associated Anlage.</param>
    /// <param name="ct">Cancellation token.</param>
    /// <returns>An awaitable task.</returns>
    public abstract Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken ct);

    /// <summary>
    /// Associated Anlage.
    /// </summary>
    protected Anlage Anlage { get; } = anlage;

    /// <inheritdoc />
    public sealed override async Task ExecuteAsync(IServiceScopeFactory serviceScopeFactory, CancellationToken ct)
    {
        // The environment outlives the whole try/catch, so the logging and error reporting below
        // still run inside it before it is disposed.
        await using var apiEnvironment = await SystemApiEnvironment.ForAnlageAsync(serviceScopeFactory, Anlage);

        try
        {
            // Set before the task runs so it is in place for the entire task.
            ApiDbContextInterceptor.Current = apiEnvironment.DbContext;

            await ExecuteAsync(apiEnvironment, ct);
        }
        catch (Exception e)
        {
            // A failure of the task is logged and reported, then swallowed, so the caller sees
            // normal completion. The original exception is rethrown only when logging or reporting
            // itself fails.
            try
            {
                // An error occurred while executing a background task. Log and monitor.
                var loggerFactory = apiEnvironment.ResolveService<ILoggerFactory>();
                var logger = loggerFactory.CreateLogger(GetType());

                logger.LogInformation(e, "Error occurred while executing {$backgroundTask}.", this);

                ErrorMonitoringService.CaptureException(apiEnvironment, e);

                return;
            }
            catch (Exception ex)
            {
                ErrorMonitoringService.CaptureException(apiEnvironment, ex);
            }

            throw;
        }
    }
}
