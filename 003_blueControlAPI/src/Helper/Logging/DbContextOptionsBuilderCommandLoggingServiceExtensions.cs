/*
 * Registers an EF Core log callback that writes each executed SQL command message to a Serilog
 * file logger at bin/Logs/efcore_commands.log. The file logger is kept in a static field, so every
 * context configured through this extension shares one file. The file rolls daily or at 512 MB,
 * and only one file is retained.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Serilog;
using Serilog.Events;

namespace blueControlAPI.Helper.Logging
{
    public static class DbContextOptionsBuilderCommandLoggingServiceExtensions
    {
        static Serilog.ILogger? _fileLogger;
        
        /// <summary>
        /// Built on first use through ??=. The size limit 1024 * 1024 * 512 is 536,870,912 bytes,
        /// and retainedFileCountLimit 1 deletes older files after each roll.
        /// </summary>
        static Serilog.ILogger? FileLogger => _fileLogger ??= new LoggerConfiguration().WriteTo.File(
                path: "bin/Logs/efcore_commands.log",
                restrictedToMinimumLevel: LogEventLevel.Verbose,
                outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message:lj}{NewLine}{Exception}",
                fileSizeLimitBytes: 1024 * 1024 * 512,
                rollOnFileSizeLimit: true,
                shared: true,
                flushToDiskInterval: null,
                rollingInterval: RollingInterval.Day,
                retainedFileCountLimit: 1,
                encoding: null,
                hooks: null,
                levelSwitch: null,
                formatProvider: null)
            .CreateLogger();


        public static DbContextOptionsBuilder UseDatabaseCommandLogging(
            this DbContextOptionsBuilder optionsBuilder, bool logToDebugOutput, bool logToFile)
        {
            if (logToDebugOutput || logToFile)
            {
                // The event filter and Debug level mean only completed CommandExecuted events
                // reach the callback, not other EF Core diagnostics.
                optionsBuilder.LogTo((message) =>
                    {
                        if (logToFile)
                        {
                            FileLogger?.Information(message);
                        }
                    },
                    new[] { RelationalEventId.CommandExecuted },
                    Microsoft.Extensions.Logging.LogLevel.Debug);
            }

            return optionsBuilder;
        }
    }
}
