/*
 * Wires Sentry error monitoring into the web host. AddSentryErrorMonitoring registers two event
 * processors in DI only when Sentry:Enabled is true. UseSentryErrorMonitoring routes SDK setup
 * through ConfigureSentry, which fills the options and sets a null DSN when the flag is off. When
 * enabled, every event and transaction is checked against ErrorMonitoringService.IsActive, so
 * reporting can be switched off at runtime while the SDK keeps running. Exceptions also pass
 * through filters for type, custom exceptions and recurrence.
 */
namespace blueControlAPI.Helper.ErrorMonitoring.Sentry;

using global::Sentry;
using global::Sentry.AspNetCore;
using global::Sentry.Extensibility;
using global::Sentry.Extensions.Logging;
using ExceptionFilters;
using EventProcessors;
using Interface.Helper.DependencyInjection;
using Interface.General;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

public static class SentryServiceExtensions
{
    public static IServiceCollection AddSentryErrorMonitoring(this IServiceCollection services, IConfiguration configuration)
    {
        // Without the flag, no processor is registered.
        if (!IsSentryEnabledByConfiguration(configuration))
        {
            return services;
        }

        // The installation-info processor is registered as transient, and the scrub processor as a
        // single shared instance.
        services.AddTransient<ISentryEventProcessor, AddAnlagenInfoSentryEventProcessor>();
        services.AddSingleton<ISentryEventProcessor, ScrubRequestBodyForControllerActionsSentryEventProcessor>();

        return services;
    }

    public static IWebHostBuilder UseSentryErrorMonitoring(this IWebHostBuilder builder)
    {
        return builder.UseSentry(ConfigureSentry);
    }

    public static void EnforceConfiguration(IApiEnvironment apiEnvironment)
    {
        if (!SentrySdk.IsEnabled)
        {
            apiEnvironment.ResolveService<ISentryClient>();
        }
    }

    private static bool IsSentryEnabledByConfiguration(IConfiguration configuration)
    {
        // A missing section or value reads as false.
        return configuration.GetSection("Sentry").GetValue("Enabled", defaultValue: false);
    }

    private static void ConfigureSentry(WebHostBuilderContext context, SentryAspNetCoreOptions options)
    {
        // Filled first, so the values set below override anything it provides.
        SentryConfiguration.FillFromConfigurationOptions(options);

        // The flag is checked here too, because this callback runs apart from the service
        // registration.
        if (!IsSentryEnabledByConfiguration(context.Configuration))
        {
            // A null DSN keeps the SDK from starting at all.
            options.Dsn = null;
            return;
        }

        options.Dsn = "https://PUBLIC_KEY_PLACEHOLDER@bemonitoring.example/1";
        // Tracing is fully off: automatic tracing registration is disabled and the sample rate is
        // zero.
        options.AutoRegisterTracing = false;
        options.TracesSampleRate = 0.0d;
        options.StackTraceMode = StackTraceMode.Enhanced;
        options.IsGlobalModeEnabled = false;
        options.Release = SentryConfiguration.Release;
        // Request data is sent with events, which is why the scrub processor removes login request
        // bodies.
        options.SendDefaultPii = true;
        options.IncludeActivityData = true;

        // The IsActive check is repeated in this processor, in the exception filter and in both
        // BeforeSend hooks, so events and transactions are dropped at each stage while monitoring
        // is inactive.
        options.AddEventProcessor(new DiscardIfErrorMonitoringIsInactiveSentryEventProcessor());
        options.AddExceptionFilter(new DiscardIfErrorMonitoringIsInactiveExceptionFilter());

        options.SetBeforeSend((@event, hint) =>
        {
            if (!ErrorMonitoringService.IsActive)
            {
                return null;
            }

            return @event;
        });

        options.SetBeforeSendTransaction((transaction, hint) =>
        {
            if (!ErrorMonitoringService.IsActive)
            {
                return null;
            }

            return transaction;
        });

        AddExceptionFilters(options);
    }

    private static void AddExceptionFilters(SentryAspNetCoreOptions options)
    {
        // UnauthorizedAccessException is never reported.
        options.AddExceptionFilterForType<UnauthorizedAccessException>();

        options.AddExceptionFilter(new DiscardCustomExceptionsWithoutInnerExceptionFilter());
        // One recurring-exception filter, with its own cache, is created each time the options are
        // configured.
        options.AddExceptionFilter(new DiscardRecurringExceptionsFilter());
    }

    private class DiscardIfErrorMonitoringIsInactiveExceptionFilter : IExceptionFilter
    {
        #region IExceptionFilter implementations

        public bool Filter(Exception ex)
        {
            // Returning true discards the exception.
            return !ErrorMonitoringService.IsActive;
        }

        #endregion
    }

    private class DiscardIfErrorMonitoringIsInactiveSentryEventProcessor : ISentryEventProcessor
    {
        #region ISentryEventProcessor implementations

        public SentryEvent Process(SentryEvent @event)
        {
            if (!ErrorMonitoringService.IsActive)
            {
                // Returning null drops the event.
                return null;
            }

            return @event;
        }

        #endregion
    }
}
