/*
 * Registers OpenTelemetry logging, metrics and tracing with an OTLP exporter, but only when the
 * configuration holds a non-blank OTEL_EXPORTER_OTLP_ENDPOINT value; otherwise the services are
 * returned untouched. Resource detectors attach operating system, runtime, host and container
 * attributes to all exported data. Tracing covers incoming ASP.NET Core requests and outgoing gRPC
 * and HTTP client calls, renaming spans to method plus path and tagging incoming spans with an id
 * claim from the user. A shared ActivitySource is exposed for spans created elsewhere in the code.
 */
using blueControlAPI.Helper;
using System.Diagnostics;
using System.Security.Claims;
using OpenTelemetry;
using OpenTelemetry.Instrumentation.AspNetCore;
using OpenTelemetry.Resources;
using OpenTelemetry.Trace;

namespace blueControlAPI.Observability
{
    public static class OpenTelemetryExtensions
    {
        public static IServiceCollection AddOpenTelemetryExport(this IServiceCollection services,
            IConfiguration configuration)
        {
            // A whitespace-only endpoint counts as unset, so no telemetry pipeline is registered
            // at all.
            if (!string.IsNullOrWhiteSpace(configuration["OTEL_EXPORTER_OTLP_ENDPOINT"]))
            {
                services
                    .AddOpenTelemetry()
                    .ConfigureResource(resource =>
                        {
                            resource.AddOperatingSystemDetector()
                                .AddProcessRuntimeDetector()
                                .AddHostDetector()
                                .AddContainerDetector();
                        }
                    )
                    .WithLogging(c =>
                    {
                    }, o =>
                    {
                        o.IncludeScopes = true;
                        o.IncludeFormattedMessage = true;
                    })
                    .WithMetrics(c =>
                    {
                    })
                    .WithTracing(c =>
                    {
                        c.AddAspNetCoreInstrumentation(options =>
                        {
                            options.RecordException = true;
                            // An empty path keeps the default span name.
                            options.EnrichWithHttpRequest = (activity, request) =>
                            {
                                var httpPath = request.Path.Value;
                                if (httpPath != null && httpPath.Length > 0)
                                {
                                    // Only the leading slash is dropped: "/api/devices" gives "GET
                                    // api/devices", while a bare "/" stays "GET /" because a
                                    // one-character path is used whole.
                                    var httpPathSpan = httpPath.Length > 1
                                        ? httpPath.AsSpan(1)
                                        : httpPath.AsSpan();
                                    activity.DisplayName = $"{request.Method} {httpPathSpan}";
                                }
                            };
                            options.EnrichWithHttpResponse = (activity, response) =>
                            {
                                // The tag is added only for a ClaimsIdentity holding the claim; if
                                // the claim appears twice, the first value wins.
                                if (response.HttpContext?.User is not ClaimsPrincipal principal) return;
                                if (principal.Identity is not ClaimsIdentity identity) return;
                                var customerIdClaim =
                                    identity
                                        .Claims.FirstOrDefault(i =>
                                            i.Type == "urn.cytanex.anlagenid");
                                if (customerIdClaim is not null)
                                    activity.AddTag("anlage.id", customerIdClaim.Value);
                            };
                        });
                        c.AddGrpcClientInstrumentation(options =>
                        {
                            options.EnrichWithHttpRequestMessage = (activity, message) =>
                            {
                                var requestUri = message.RequestUri;
                                if (requestUri is not null)
                                    activity.DisplayName =
                                        $"GRPC {message.Method} {requestUri.GetLeftPart(UriPartial.Path)}";
                            };
                        });
                        c.AddHttpClientInstrumentation(options =>
                        {
                            // Same naming as the gRPC spans, without the prefix, which keeps query
                            // values out of span names.
                            options.EnrichWithHttpRequestMessage = (activity, message) =>
                            {
                                var requestUri = message.RequestUri;
                                if (requestUri is not null)
                                    activity.DisplayName =
                                        $"{message.Method} {requestUri.GetLeftPart(UriPartial.Path)}";
                            };
                            options.RecordException = true;
                        });
                    })
                    .UseOtlpExporter();
            }

            // Returned for chaining, whether or not telemetry was added.
            return services;
        }

        /// <summary>
        /// Created once when the class is first used; the version comes from
        /// SoftwareVersions.DisplayVersion.
        /// </summary>
        public static ActivitySource ActivitySource { get; } =
            new ActivitySource("blueControlAPI", SoftwareVersions.DisplayVersion.ToString());
    }
}
