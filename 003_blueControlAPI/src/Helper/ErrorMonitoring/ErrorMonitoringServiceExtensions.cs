/*
 * Two extension methods that pass error-monitoring registration on the service collection and the
 * web host builder straight to the Sentry-specific AddSentryErrorMonitoring and
 * UseSentryErrorMonitoring.
 */
using blueControlAPI.Helper.ErrorMonitoring.Sentry;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Sentry.AspNetCore;

namespace blueControlAPI.Helper.ErrorMonitoring;

public static class ErrorMonitoringServiceExtensions
{
    public static IServiceCollection AddErrorMonitoring(
        this IServiceCollection services,
        IConfiguration configuration)
    {
        return services.AddSentryErrorMonitoring(configuration);
    }

    public static IWebHostBuilder UseErrorMonitoring(
        this IWebHostBuilder builder)
    {
        return builder.UseSentryErrorMonitoring();
    }
}
