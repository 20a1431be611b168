/*
 * Checks that every Anlage returned by the manager can reach its database. Each Anlage gets a
 * freshly built context, which runs a trivial query and is disposed before the next one is built.
 * The first Anlage whose query throws ends the check as Unhealthy, so later ones are not tried. An
 * empty list yields Healthy.
 */
using blueControlAPI.Interface.DataManager;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Diagnostics.HealthChecks;
using Microsoft.Extensions.Logging;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace blueControlAPI.Helper.HealthChecks;

public class AnlagenDbConnectionHealthCheck : IHealthCheck
{
    private readonly IAnlagenManager _anlagenManager;
    private readonly ILogger<AnlagenDbConnectionHealthCheck> _logger;

    public AnlagenDbConnectionHealthCheck(IAnlagenManager anlagenManager, ILogger<AnlagenDbConnectionHealthCheck> logger)
    {
        _anlagenManager = anlagenManager;
        _logger = logger;
    }

    public async Task<HealthCheckResult> CheckHealthAsync(HealthCheckContext context, CancellationToken cancellationToken = default)
    {
        var anlagen = await _anlagenManager.GetListAsync();
        foreach (var anlage in anlagen)
        {
            try
            {
                await using var anlagenDbConnection = _anlagenManager.BuildApiDbContext(anlage);
                // The query's result is discarded; all that matters is whether the round trip to
                // the database completes without an exception.
                _ = await anlagenDbConnection.Database.ExecuteSqlRawAsync("select 1;", cancellationToken);
            }
            catch (Exception e)
            {
                _logger.LogCritical(e, "HealthCheck for Anlage {anlagennummer} failed. Database Error.", anlage.Anlagennummer);
                return HealthCheckResult.Unhealthy("Failed to connect to AnlagenDb " + anlage.Anlagennummer);
            }
        }
        return HealthCheckResult.Healthy();
    }
}
