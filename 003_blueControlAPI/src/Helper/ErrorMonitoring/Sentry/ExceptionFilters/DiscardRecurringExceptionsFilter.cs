/*
 * Sentry exception filter that reports an exception the first time and discards identical ones for
 * a short window. Identity is the exception type plus a normalized message: cut at the first line
 * break, at most 500 characters scanned, digits removed. Messages that differ only in ids or
 * counts therefore collapse into one key. The window is 5 seconds, or one minute when a SQL login
 * or timeout error, or a gRPC Unavailable status, appears anywhere in the inner-exception chain.
 * The instance owns its cache and releases it in Dispose.
 */
namespace blueControlAPI.Helper.ErrorMonitoring.Sentry.ExceptionFilters;

using System.Collections.Frozen;
using global::Grpc.Core;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.Caching.Memory;
using global::Sentry.Extensibility;

public sealed class DiscardRecurringExceptionsFilter : IExceptionFilter, IDisposable
{
    /// <summary>
    /// DefaultExpiration is static, so it is already set when this instance field is initialized,
    /// and expired entries are scanned for every 5 seconds.
    /// </summary>
    private readonly MemoryCache _occuredExceptionCache = new(new MemoryCacheOptions
    {
        ExpirationScanFrequency = DefaultExpiration
    });

    private static readonly TimeSpan DefaultExpiration = TimeSpan.FromSeconds(5);
    private static readonly TimeSpan ConnectionErrorExpiration = TimeSpan.FromMinutes(1);

    private const int SqlExceptionLoginErrorNumberStart = 18456;
    private const int SqlExceptionLoginErrorNumberEnd = 18468;
    private const int SqlExceptionTimeoutErrorNumber = -2;

    public bool Filter(Exception exception)
    {
        var exceptionInfo = GetExceptionInfo(exception);

        // Returning true makes Sentry drop the exception. Finding an entry does not extend it, so
        // a steady stream of the same error is reported once per window.
        if (_occuredExceptionCache.TryGetValue(exceptionInfo, out _))
        {
            return true;
        }

        var expirationTimeSpan = GetExpirationTimeSpan(exception);

        _occuredExceptionCache.Set(exceptionInfo, true, expirationTimeSpan);
        return false;
    }

    private static ExceptionInfo GetExceptionInfo(Exception exception)
    {
        // For example, "Timeout after 30000 ms\r\nat ..." becomes "Timeout after  ms", which
        // matches any other timeout value.
        var detailInfo = new string(ShortenExceptionMessage(exception.Message, 500, ShortenExceptionMessageEndChars, ShortenExceptionMessageDiscardChars).ToArray());
        return new ExceptionInfo(exception.GetType(), detailInfo);
    }

    private static readonly FrozenSet<char> ShortenExceptionMessageEndChars = new[] { '\r', '\n' }.ToFrozenSet();
    private static readonly FrozenSet<char> ShortenExceptionMessageDiscardChars = new[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' }.ToFrozenSet();

    private static IEnumerable<char> ShortenExceptionMessage(string exceptionMessage, int maxLength, ISet<char> endChars, ISet<char> discardChars)
    {
        // Scans at most the first 500 characters, so a key is never longer than that and is
        // shorter once digits are removed.
        var maxCharactersToIterate = Math.Min(exceptionMessage.Length, maxLength);
        for (var i = 0; i < maxCharactersToIterate; i++)
        {
            if (endChars.Contains(exceptionMessage[i]))
            {
                yield break;
            }

            if (discardChars.Contains(exceptionMessage[i]))
            {
                continue;
            }

            yield return exceptionMessage[i];
        }
    }

    private static TimeSpan GetExpirationTimeSpan(Exception exception)
    {
        // Connection failures get the one-minute window, and any other exception gets 5 seconds.
        if (IsOrContainsMatchingException(exception, IsSqlConnectionErrorException) || IsOrContainsMatchingException(exception, IsRpcConnectionErrorException))
        {
            return ConnectionErrorExpiration;
        }

        return DefaultExpiration;
    }

    private static bool IsOrContainsMatchingException(Exception exception, Predicate<Exception> predicate, int exceptionNestingLevel = 0)
    {
        // Depth is capped at 10 levels, and the level is carried into the recursion for aggregate
        // exceptions, so deep or cyclic chains stop.
        while (exceptionNestingLevel < 10)
        {
            if (predicate(exception))
            {
                return true;
            }

            if (exception is AggregateException aggregateException)
            {
                // For an AggregateException, each inner exception is searched one level deeper and
                // the result is returned at once.
                return aggregateException.InnerExceptions.Any(innerException => IsOrContainsMatchingException(innerException, predicate, exceptionNestingLevel + 1));
            }

            if (exception.InnerException == null)
            {
                break;
            }

            exception = exception.InnerException;
            exceptionNestingLevel++;
        }

        return false;
    }

    private static bool IsRpcConnectionErrorException(Exception exception)
    {
        return exception is RpcException
        {
            StatusCode: StatusCode.Unavailable
        };
    }

    private static bool IsSqlConnectionErrorException(Exception exception)
    {
        return exception is SqlException
        {
            // Matches the timeout number -2 or any login error number from 18456 to 18468
            // inclusive.
            Number: SqlExceptionTimeoutErrorNumber or >= SqlExceptionLoginErrorNumberStart and <= SqlExceptionLoginErrorNumberEnd
        };
    }

    public void Dispose()
    {
        _occuredExceptionCache.Dispose();
    }

    /// <summary>
    /// A record compares by value, so two exceptions with the same type and normalized text map to
    /// the same cache key.
    /// </summary>
    private record ExceptionInfo(Type Type, string? DetailInfo);
}
