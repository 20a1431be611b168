/*
 * Builds the Serilog configuration shared by the application: Verbose console output, one Seq sink
 * per settings entry, quieter Microsoft namespaces, and Application and Version properties on
 * every event. The caller creates the logger from the returned configuration.
 */
using Serilog;
using Serilog.Events;
using Serilog.Sinks.SystemConsole.Themes;

namespace blueControlAPI.Helper.Logging
{
    public static class LoggingConfigurationBuilder
    {
        public static LoggerConfiguration BuildLoggerConfiguration(IEnumerable<SeqSettings> seqSettings)
        {
            var config = new LoggerConfiguration()
                .MinimumLevel.Override("Microsoft", LogEventLevel.Warning)
                .MinimumLevel.Override("System.Net.Http", LogEventLevel.Warning)
                .MinimumLevel.Override("LuckyPennySoftware.AutoMapper.License", LevelAlias.Off)
                .WriteTo.Console(LogEventLevel.Verbose, "[{Timestamp:HH:mm:ss} {Level:u3}] {Message:lj}{NewLine}{Exception}", null, null, null, AnsiConsoleTheme.Literate);

            // An empty sequence leaves the console as the only sink. Each Seq sink posts batches
            // of up to 1000 events.
            foreach (var settings in seqSettings)
                config.WriteTo.Seq(settings.ServerUrl, LogEventLevel.Verbose, 1000, null, settings.ApiKey);

            config = config.MinimumLevel.Override("Microsoft.EntityFrameworkCore", LogEventLevel.Warning)
                .Enrich.FromLogContext()
                .Enrich.WithProperty("Application", "WhBackend")
                .Enrich.WithProperty("Version", SoftwareVersions.Version);
            return config;
        }
    }
}
