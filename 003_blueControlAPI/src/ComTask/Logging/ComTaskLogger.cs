/*
 * Wraps an ILogger so each ComTask message carries structured context. The context is the module
 * name, then, when a connection is known, its case and either the ComServer or host:port, the ZKZ
 * id when there is exactly one, and an optional LANBENEX number. Log builds the message template
 * and a matching argument list in step, and the level helpers only forward to it.
 * FormatTransaktionIds shortens long id lists for log text.
 */
using blueControlAPI.ComTask.Connection;
using blueControlAPI.Helper.Extensions;
using System.Text;

namespace blueControlAPI.ComTask.Logging;

public class ComTaskLogger(ILogger logger)
{
    public IComTaskConnection? ComTaskConnection { get; set; }
    private const string ModuleName = "ComTask";

    public void Log(LogLevel logLevel, Exception? exception, string message, long? lanbenex = null, IComTaskConnection? connection = null)
    {
        // An explicit connection wins over the one set on the property; with neither, only module
        // and LANBENEX are logged.
        connection ??= ComTaskConnection;
        // Each placeholder appended to sb gets exactly one entry here, in the same order, because
        // the logger binds arguments to placeholders by position.
        var parameters = new List<object>();
        var sb = new StringBuilder("{Module} ");
        parameters.Add(ModuleName);
        if(connection is not null)
        {
            sb.Append("{ComTaskCase} ");
            parameters.Add(connection.Case);
            if(connection.ComServerConnection != null)
            {
                sb.Append("ComServer {ComServer} ");
                parameters.Add(connection.ComServerConnection);
            }
            else
            {
                sb.Append("{ZkzAddress} ");
                parameters.Add($"{connection.Host}:{connection.Port}");
            }
            // True only for a Zkz connection holding a single ZKZ id; with several ids, none is
            // logged.
            if(connection is { Case: ComTaskCase.Zkz, ZkzIds.Count: 1 })
            {
                sb.Append("ZKZ {ZkzId} ");
                parameters.Add(connection.ZkzIds.First());
            }
        }
        if(lanbenex != null)
        {
            sb.Append("LANBENEX {LANBENEX} ");
            parameters.Add(lanbenex);
        }

        // Drops the trailing space, of which there is always at least one from "{Module} ". With a
        // ComServer connection and a LANBENEX the template becomes "{Module} {ComTaskCase}
        // ComServer {ComServer} LANBENEX {LANBENEX}: {message}".
        sb.Length -= 1;
        sb.Append(": {message}");
        // The message goes in as an argument, not as template text, so braces inside it are not
        // read as placeholders.
        parameters.Add(message);
        logger.Log(logLevel, exception, sb.ToString(), parameters.ToArray());
    }

    public void Debug(string message, long? lanbenex = null, IComTaskConnection? connection = null)
    {
        Log(LogLevel.Debug, null, message, lanbenex, connection);
    }

    public void Error(Exception? exception, string message, long? lanbenex = null, IComTaskConnection? connection = null)
    {
        Log(LogLevel.Error, exception, message, lanbenex, connection);
    }

    public void Info(string message, long? lanbenex = null, IComTaskConnection? connection = null)
    {
        Log(LogLevel.Information, null, message, lanbenex, connection);
    }

    public void Info(Exception ex, string message, long? lanbenex = null, IComTaskConnection? connection = null)
    {
        Log(LogLevel.Information, ex, message, lanbenex, connection);
    }

    public void Warning(Exception ex, string message, long? lanbenex = null, IComTaskConnection? connection = null)
    {
        Log(LogLevel.Warning, ex, message, lanbenex, connection);
    }

    internal static string FormatTransaktionIds(IReadOnlyCollection<long> transaktionIds)
    {
        var result = new StringBuilder();
        // Writes up to the first ten ids, with ", " added between them by the separator callback.
        transaktionIds.Take(10).ForEachWithSeparator(result, (sb,transaktionId) => sb.Append(transaktionId), sb => sb.Append(", "));
        // For the 12 ids 1 to 12, the result is "1, 2, ..., 10, ... , 12 (12 total)"; Last() is
        // the last id in enumeration order.
        if(transaktionIds.Count > 10)
        {
            result.Append($", ... , {transaktionIds.Last()} ({transaktionIds.Count} total)");
        }

        return result.ToString();
    }
}
