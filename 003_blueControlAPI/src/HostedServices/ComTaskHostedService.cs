namespace blueControlAPI.HostedServices;

using ComTask;

/// <inheritdoc />
public class ComTaskHostedService : BackgroundService
{
    /// <summary>
    /// The service owns the task lifetime; this host only starts and stops it.
    /// </summary>
    private readonly IComTasksService comTasksService;

    /// <summary>
    /// Initializes a new instance of the <see cref="ComTaskHostedService" /> class.
    /// </summary>
    /// <param name="comTasksService">The com tasks service.</param>
    public ComTaskHostedService(IComTasksService comTasksService)
        => this.comTasksService = comTasksService;

    /// <inheritdoc />
    protected override async Task ExecuteAsync(CancellationToken stoppingToken)
        => await comTasksService.ExecuteAsync(stoppingToken);

    /// <inheritdoc />
    public override async Task StopAsync(CancellationToken cancellationToken)
    {
        try
        {
            await base.StopAsync(cancellationToken);
        }
        finally
        {
            await comTasksService.StopAllAsync(cancellationToken);
        }
    }
}
