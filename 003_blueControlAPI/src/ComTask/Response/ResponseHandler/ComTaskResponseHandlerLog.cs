/*
 * Logging is source-generated: each LoggerMessage attribute makes the compiler emit the body of
 * its partial extension method, filling each placeholder from the parameter of the same name.
 */
using blueControlAPI.ComTask.Request;
using blueControlAPI.WhComm;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.ComTask.Response.ResponseHandler;

/// <summary>
/// Log messages shared by the response handlers.
/// </summary>
internal static partial class ComTaskResponseHandlerLog
{
    [LoggerMessage(Level = LogLevel.Error, Message = "Invalid response for {responseHandlerName}. Request: {request}. Response: {response}")]
    public static partial void LogInvalidResponseForHandler(this ILogger logger, string responseHandlerName, ComTaskSyncRequest? request, ICommSyncResponse response);

    /// <summary>
    /// Also logs the expected comTaskCase, so a request and response of mismatched cases can be
    /// told apart.
    /// </summary>
    [LoggerMessage(Level = LogLevel.Error, Message = "Invalid request or response for {responseHandlerName}, expected a {comTaskCase} request. Request: {request}. Response: {response}")]
    public static partial void LogInvalidRequestOrResponseForHandler(this ILogger logger, string responseHandlerName, ComTaskCase comTaskCase, ComTaskSyncRequest? request, ICommSyncResponse response);
}
