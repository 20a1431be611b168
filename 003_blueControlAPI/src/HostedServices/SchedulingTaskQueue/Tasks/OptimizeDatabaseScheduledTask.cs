/*
 * Runs a database optimization pass on the main AvDbContext and then on each Anlage database, at
 * startup and daily at 03:30. For each Anlage, a separate system environment is created from the
 * scope factory and its DbContext is set as ApiDbContextInterceptor.Current. That environment is
 * used for the optimization and disposed afterwards. OptimizeDatabaseAsync asks for an index
 * rebuild only when the local day is Saturday.
 */
using System.Diagnostics;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using blueControlAPI.Datamodell.Conventions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Observability;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue.Tasks;

public sealed class OptimizeDatabaseScheduledTask : SystemScheduledTask
{
    public override bool RunOnStartup => true;
    protected override string Schedule => "30 3 * * *";  // jeden Tag um 03:30 Uhr

    public override async Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken cancellationToken)
    {
        var logger = apiEnvironment.ResolveService<ILogger<OptimizeDatabaseScheduledTask>>();
        var timeProvider = apiEnvironment.ResolveService<TimeProvider>();
        // The scope factory lets ForAnlageAsync build a separate environment, and so a separate
        // DbContext, for each Anlage.
        var serviceScopeFactory = apiEnvironment.ResolveService<IServiceScopeFactory>();

        // Avdb
        using (var avActivity = OpenTelemetryExtensions.ActivitySource.StartActivity("OptimizeDatabaseAsync: AvDbContext", ActivityKind.Internal))
        {
            await OptimizeDatabaseAsync(apiEnvironment, apiEnvironment.AvDbContext, logger, timeProvider, cancellationToken);
        }

        // Anlagendatenbanken
        var anlagenManager = apiEnvironment.ResolveService<IAnlagenManager>();
        var anlagen = await anlagenManager.GetListAsync();
        foreach (var anlage in anlagen)
        {
            using var activity = OpenTelemetryExtensions.ActivitySource.StartActivity($"{nameof(OptimizeDatabaseAsync)}: Anlage {anlage.Id} - {anlage.Anlagennummer}", ActivityKind.Internal);
            var apiEnv = await SystemApiEnvironment.ForAnlageAsync(serviceScopeFactory, anlage);
            // The finally disposes the per-Anlage environment even when optimization throws.
            // Nothing is caught here, so an exception ends the loop and the remaining Anlagen are
            // not processed.
            try
            {
                // This is assigned before each optimization, so Current refers to the DbContext
                // being optimized.
                ApiDbContextInterceptor.Current = apiEnv.DbContext;
                await OptimizeDatabaseAsync(apiEnv, apiEnv.DbContext, logger, timeProvider, cancellationToken);
            }
            finally
            {
                await apiEnv.DisposeAsync();
            }
        }
    }

    private static async Task OptimizeDatabaseAsync(IApiEnvironment apiEnvironment, DbContext dbContext, ILogger<OptimizeDatabaseScheduledTask> logger, TimeProvider timeProvider, CancellationToken cancellationToken)
    {
        // Local time decides the rebuild: a Saturday run passes withIndexRebuild true, and any
        // other day passes false. The system user principal is passed as the acting user.
        await dbContext.OptimizeDatabaseAsync(apiEnvironment, logger, apiEnvironment.GetSystemUserPrincipal(), withIndexRebuild: timeProvider.GetLocalNow().DayOfWeek == DayOfWeek.Saturday, cancellationToken: cancellationToken);
    }
}
