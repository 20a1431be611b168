/*
 * Calls the WhCommServer's gRPC Health service once and turns its serving status into an ASP.NET
 * Core health result. Serving, or any status not listed, is Healthy; Degraded stays Degraded;
 * NotServing and Unknown are Unhealthy.
 */
using blueControlAPI.WhComm.Health;
using Grpc.Core;
using Microsoft.Extensions.Diagnostics.HealthChecks;
using System.Threading;
using System.Threading.Tasks;

namespace blueControlAPI.Helper.HealthChecks;

public class WhCommServerHealthCheck : IHealthCheck
{
    private readonly Health.HealthClient _healthClient;
    public WhCommServerHealthCheck(Health.HealthClient healthClient)
    {
        _healthClient = healthClient;
    }

    public async Task<HealthCheckResult> CheckHealthAsync(HealthCheckContext context, CancellationToken cancellationToken = default)
    {
        try
        {
            var request = new HealthCheckRequest();
            // Sends an empty request with no extra headers and passes on the caller's cancellation
            // token.
            var response = await _healthClient.CheckAsync(request, Metadata.Empty, cancellationToken: cancellationToken);
            switch (response.Status)
            {
                case HealthCheckResponse.Types.ServingStatus.Degraded:
                    return HealthCheckResult.Degraded("WhCommServer is running, but does not handle any requests");
                case HealthCheckResponse.Types.ServingStatus.NotServing:
                    return HealthCheckResult.Unhealthy("WhCommServer is running, but does not contain crypto keys");
                case HealthCheckResponse.Types.ServingStatus.Unknown:
                    return HealthCheckResult.Unhealthy();
                case HealthCheckResponse.Types.ServingStatus.Serving:
                default:
                    return HealthCheckResult.Healthy();
            }
        }
        catch (RpcException rpcException)
        {
            // Only RpcException is caught; an unreachable server, for example, yields a
            // description of the form WhCommServer Unavailable: followed by the detail text. Any
            // other exception leaves the method.
            return HealthCheckResult.Unhealthy($"WhCommServer {rpcException.StatusCode}: {rpcException.Status.Detail}");
        };
    }
}
