/*
 * Sets up application logging by reading Seq settings from configuration, building the global
 * Serilog logger and registering the remote logging service. Unhandled AppDomain exceptions and
 * unobserved task exceptions are routed into the same logger. The handlers write through the
 * static Log.Logger, so events raised before AddLogging runs go to Serilog's default silent
 * logger.
 */
using blueControlAPI.Interface.Helper.Logging;
using Serilog;
using Serilog.Configuration;
using Serilog.Events;
using Serilog.Sinks.OpenTelemetry;

namespace blueControlAPI.Helper.Logging
{
    public static class LoggingServiceExtensions
    {
        /// <summary>
        /// These are names for named options, which consumers can resolve with IOptionsMonitor or
        /// IOptionsSnapshot Get.
        /// </summary>
        public const string LocalSeqLoggingOptionsName = "Local";
        public const string RemoteSeqLoggingOptionsName = "CytanexService";

        public static IServiceCollection AddLogging(this IServiceCollection services, IConfiguration configuration)
        {
            var loggerConfigurations = new List<SeqSettings>(1);
           

            var seqSection = configuration.GetSection("Seq");
            // Get returns null when the section is absent, in which case neither a Seq sink nor
            // the "Local" options are added.
            var seqSettings = seqSection.Get<SeqSettings>();
            if (seqSettings != null)
            {
                loggerConfigurations.Add(seqSettings);
                services.Configure<SeqSettings>(LocalSeqLoggingOptionsName, seqSection);
            }


            // These settings are only registered as named options and are never added to
            // loggerConfigurations, so no Serilog sink is created for them here.
            seqSection = configuration.GetSection("Logging:Sinks:CytanexService");
            var seqServiceLoggingSettings = seqSection.Get<SeqSettings>();
            if (seqServiceLoggingSettings != null)
            {
                services.Configure<SeqSettings>(RemoteSeqLoggingOptionsName, seqSection);
            }


            var loggerConfig = LoggingConfigurationBuilder.BuildLoggerConfiguration(loggerConfigurations);
            // Only whether this setting is non-blank matters; the sink always targets
            // localhost:4317 over gRPC.
            if (!String.IsNullOrWhiteSpace(configuration["OTEL_EXPORTER_OTLP_ENDPOINT"]))
                loggerConfig = loggerConfig.WriteTo.OpenTelemetry("http://localhost:4317", OtlpProtocol.Grpc);

            // Replaces the process-wide static logger used by Serilog.Log.
            Log.Logger = loggerConfig.CreateLogger();

            services.AddScoped<IRemoteLoggingService, RemoteLoggingService>();
            return services;
        }

        public static IApplicationBuilder UseUnhandledExceptionLogging(this IApplicationBuilder app)
        {
            // Each call adds another subscription, so calling this twice logs every exception
            // twice.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException!;
            TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException!;
            return app;
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // This logs Fatal when the runtime is about to terminate and Error otherwise. A
            // non-Exception ExceptionObject becomes null through the as cast.
            Serilog.Log.Write(
                e.IsTerminating ? LogEventLevel.Fatal : LogEventLevel.Error,
                e.ExceptionObject as Exception,
                $"Caught {nameof(AppDomain)}.{nameof(AppDomain.UnhandledException)}. {nameof(e.IsTerminating)}: {e.IsTerminating}"
            );
        }

        private static void TaskScheduler_UnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            Serilog.Log.Write(
                e.Observed ? LogEventLevel.Error : LogEventLevel.Fatal,
                e.Exception,
                $"Caught {nameof(TaskScheduler)}.{nameof(TaskScheduler.UnobservedTaskException)}. {nameof(e.Observed)}: {e.Observed}"
            );
        }
    }
}
