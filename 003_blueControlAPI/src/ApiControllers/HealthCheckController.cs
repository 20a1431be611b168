/*
 * Anonymous health endpoint at api/healthz that runs every registered health check and returns the
 * report as JSON. It derives from Controller rather than FrontendControllerBase, so the Bearer
 * requirement does not apply.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Diagnostics.HealthChecks;
using Microsoft.Extensions.Primitives;
using Microsoft.AspNetCore.Http.HttpResults;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;

namespace blueControlAPI.ApiControllers;

[Route("api/healthz")]
[AllowAnonymous]
public sealed class HealthCheckController : Controller
{
    private readonly HealthCheckService healthCheckService;

    public HealthCheckController(HealthCheckService healthCheckService)
    {
        this.healthCheckService = healthCheckService;
    }

    private static FrontendControllerSerializerContext SerializerContext => FrontendControllerSerializerContext.Default;

    [HttpGet]
    [ProducesResponseType<HealthReport>(StatusCodes.Status503ServiceUnavailable)]
    public async Task<Results<JsonOkResult<HealthReport>, JsonHttpResult<HealthReport>>> Get()
    {
        var report = await this.healthCheckService.CheckHealthAsync();

        // Only Healthy gives 200. Degraded and Unhealthy both send the same report body with
        // status 503.
        return report.Status == HealthStatus.Healthy
            ? report.Ok(SerializerContext.HealthReport)
            : TypedResults.Json(report, SerializerContext.HealthReport, null, StatusCodes.Status503ServiceUnavailable);
    }
}
