/*
 * Defines error-level logging extension methods for scheduled task failures, with bodies generated
 * from the LoggerMessage attributes; each attaches the exception, and Module defaults to
 * "SchedulerHostedService" unless a caller passes another value.
 */
using System;
using Microsoft.Extensions.Logging;
using System.Reflection;

namespace blueControlAPI.Helper.Logging
{
    public static partial class ScheduledTaskLoggerExtensions
    {
        [LoggerMessage(Level = LogLevel.Error, Message = "{Module} Execution of {task} failed")]
        public static partial void LogExecutionOfTaskFailed(this ILogger logger, Exception ex, string task, string Module = "SchedulerHostedService");

        /// <summary>
        /// Like the method above, but also fills the {anlagennummer} placeholder with the given
        /// value.
        /// </summary>
        [LoggerMessage(Level = LogLevel.Error, Message = "{Module} {task} failed for anlage {anlagennummer}")]
        public static partial void LogExecutionOfTaskFailedForAnlage(this ILogger logger, Exception ex, string task, string anlagennummer, string Module = "SchedulerHostedService");
    }
}
