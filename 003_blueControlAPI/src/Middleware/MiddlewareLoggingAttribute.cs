/*
 * Records each request that passes through this action filter as an access log row, and offers two
 * static entry points that write security log rows for unmapped paths and failed authentication.
 * The filter inserts the row before the action runs, then updates that same tracked row with the
 * finish time, a short description of the result or the exception chain, and the status code.
 * Security entries first pass a shared sliding-window rate limiter, so a burst of failures drops
 * rows instead of writing every one. Each path resolves the time provider, environment and manager
 * from the request services and builds its own database context for the current Anlage.
 */
using blueControlAPI.ApiControllers;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Middleware.V1.DTOs;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Extensions.DependencyInjection;
using System.Buffers.Binary;
using System.Net.Sockets;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Text;
using System.Threading.RateLimiting;

namespace blueControlAPI.Middleware;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
internal sealed class MiddlewareLoggingAttribute : Attribute, IAsyncActionFilter, IOrderedFilter
{
    /// <summary>
    /// Claim whose value is parsed as the access id; a missing or non-numeric value leaves the id
    /// null in every log row.
    /// </summary>
    private const string MiddlewareZugangClaimType = "urn.cytanex.middlewarezugangid";

    /// <summary>
    /// Limits how many security log entries are written.
    /// </summary>
    private static readonly SlidingWindowRateLimiter SecurityLogRateLimiter = new(new()
    {
        PermitLimit = 50,
        Window = TimeSpan.FromSeconds(15),
        SegmentsPerWindow = 3,
        QueueLimit = 1
    });


    /// <summary>
    /// Execute this filter before the other action filters.
    /// </summary>
    public int Order => -1000;

    /// <summary>
    /// Inserts and saves the row before calling next, so the row is already stored and tracked when
    /// the later Update calls mark it modified on the same context.
    /// </summary>
    public async Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
    {
        var timeProvider = context.HttpContext.RequestServices.GetRequiredService<TimeProvider>();
        // Taken before the context is built, so the span from Start to Fertig includes this
        // filter's own database work as well as the action.
        var startTime = timeProvider.GetUtcNow().UtcDateTime;

        var env = context.HttpContext.RequestServices.GetRequiredService<IApiEnvironment>();
        var manager = context.HttpContext.RequestServices.GetRequiredService<IAnlagenManager>();

        // One context serves the insert and the final update and is disposed when the method
        // returns or throws.
        await using var db = manager.BuildApiDbContext(env.GetAnlage());

        // "42" parses to 42, while an absent claim or text such as "abc" yields null.
        long? middlewareZugangsId = long.TryParse(context.HttpContext.User.FindFirst(MiddlewareZugangClaimType)?.Value, out var idZugriff) ? idZugriff : null;
        long? benutzerId = long.TryParse(context.HttpContext.User.FindFirst(ClaimTypes.NameIdentifier)?.Value, out var idBenutzer) ? idBenutzer : null;

        // The loaded user is passed to every SaveChangesAsync call below; with no numeric id claim
        // the row with key 1 is looked up, while BenutzerId on the log row stays null.
        var benutzer = await db.Benutzer.FindAsync(benutzerId ?? 1);

        // Create a new log entry
        var middlewareZugriffsProtokoll = new MiddlewareZugriffsProtokoll
        {
            Start = startTime,
            MiddlewareZugangId = middlewareZugangsId,
            BenutzerId = benutzerId,
            RequestMethod = context.HttpContext.Request.Method,
            Route = context.HttpContext.Request.Path.Value ?? string.Empty,
        };

        // Log client IP (truncated)
        var remoteIp = context.HttpContext.Connection.RemoteIpAddress;
        // Only IPv4 and IPv6 addresses are stored; any other family leaves ClientIp unset.
        if (remoteIp is { AddressFamily: AddressFamily.InterNetwork or AddressFamily.InterNetworkV6 })
        {
            Span<byte> ipBytes = remoteIp.GetAddressBytes().AsSpan();

            middlewareZugriffsProtokoll.ClientIp = ipBytes.Length switch
            {
                // First 24 bits of IPv4 /24
                4 => $"{ipBytes[0]}.{ipBytes[1]}.{ipBytes[2]}.0/24",
                // First 96 bits of IPv6 /96
                16 =>
                    $"{BinaryPrimitives.ReadUInt16BigEndian(ipBytes[..2]):x}:" +
                    $"{BinaryPrimitives.ReadUInt16BigEndian(ipBytes.Slice(2, 2)):x}:" +
                    $"{BinaryPrimitives.ReadUInt16BigEndian(ipBytes.Slice(4, 2)):x}:" +
                    $"{BinaryPrimitives.ReadUInt16BigEndian(ipBytes.Slice(6, 2)):x}:" +
                    $"{BinaryPrimitives.ReadUInt16BigEndian(ipBytes.Slice(8, 2)):x}:" +
                    $"{BinaryPrimitives.ReadUInt16BigEndian(ipBytes.Slice(10, 2)):x}::/96",
                _ => null
            };
        }

        // Add request info for all requests
        await db.MiddlewareZugriffsProtokoll.AddAsync(middlewareZugriffsProtokoll);
        // The inserted row still lacks Fertig, Response and StatusCode; they are filled in after
        // the action.
        await db.SaveChangesAsync(benutzer!);

        ActionExecutedContext actionExecutedContext;
        try
        {
            // Runs the remaining filters and the action; only an exception that nothing below
            // handled lands in the catch.
            actionExecutedContext = await next();
        }
        catch (Exception ex)
        {
            // The row is completed and saved before rethrowing, and the bare throw keeps the
            // original stack trace for outer handlers.
            middlewareZugriffsProtokoll.Fertig = timeProvider.GetUtcNow().UtcDateTime;

            StoreException(middlewareZugriffsProtokoll, ex);

            db.MiddlewareZugriffsProtokoll.Update(middlewareZugriffsProtokoll);
            await db.SaveChangesAsync(benutzer!);

            throw;
        }

        middlewareZugriffsProtokoll.Fertig = timeProvider.GetUtcNow().UtcDateTime;
        // Always store the exception, even if handled by another filter.
        if (actionExecutedContext.Exception is not null)
            StoreException(middlewareZugriffsProtokoll, actionExecutedContext.Exception);

        // Log result
        // MVC wraps an IResult returned by an action in its internal HttpActionResult.
        if (actionExecutedContext.Result?.GetType() is { Name: "HttpActionResult" } wrapperType && wrapperType.GetProperty("Result")?.GetValue(actionExecutedContext.Result) is IResult innerResult)
        {
            // Unwrap nested results
            object? resultToLog = innerResult;
            while (resultToLog is INestedHttpResult nested) resultToLog = nested.Result;
            
            // Reduced result content
            var replaceResultWithContents = new StringBuilder(resultToLog!.GetType().ShortDisplayName());
            // Only metadata about the result is logged, never the response body; the first
            // matching case wins, so more specific types must stay above broader ones.
            switch (resultToLog)
            {
                // Listed before the content-type case because this result also carries a content
                // type, and only here is the byte length recorded.
                case Microsoft.AspNetCore.Http.HttpResults.Utf8ContentHttpResult contentResult:
                    replaceResultWithContents.Append($"{{{nameof(contentResult.ContentType)}: {contentResult.ContentType}, {nameof(contentResult.ResponseContent)}.{nameof(contentResult.ResponseContent.Length)}: {contentResult.ResponseContent.Length}}}");
                    break;
                // A null Value does not match this pattern, so such results fall on to the later
                // cases.
                case Microsoft.AspNetCore.Http.IValueHttpResult { Value: { } value }:
                    switch (value)
                    {
                        case ICollectionOf dto:
                            // For a collection DTO with TotalCount 120 and 20 items, this appends
                            // "{Value: {<type>, TotalCount: 120, Data.Count: 20}}" after the
                            // result's type name.
                            replaceResultWithContents.Append($"{{{nameof(Microsoft.AspNetCore.Http.IValueHttpResult.Value)}: {{{value.GetType().ShortDisplayName()}, {nameof(dto.TotalCount)}: {dto.TotalCount}, {nameof(dto.Data)}.{nameof(dto.Data.Count)}: {dto.Data.Count}}}}}");
                            break;
                        default:
                            replaceResultWithContents.Append($"{{{nameof(Microsoft.AspNetCore.Http.IValueHttpResult.Value)}: {value.GetType().ShortDisplayName()}}}");
                            break;
                    }
                    break;
                // File results are matched before the general content-type case.
                case Microsoft.AspNetCore.Http.IFileHttpResult fileHttpResult:
                    replaceResultWithContents.Append($"{{{nameof(Microsoft.AspNetCore.Http.IFileHttpResult.ContentType)}: {fileHttpResult.ContentType}}}");
                    break;
                case Microsoft.AspNetCore.Http.IContentTypeHttpResult contentTypeHttpResult:
                    replaceResultWithContents.Append($"{{{nameof(Microsoft.AspNetCore.Http.IContentTypeHttpResult.ContentType)}: {contentTypeHttpResult.ContentType}}}");
                    break;
            }

            // A result type matching no case is logged by its type name alone.
            middlewareZugriffsProtokoll.Response = replaceResultWithContents.ToString();

            // A status code carried by the result is preferred; otherwise the code already set on
            // the response is used.
            if (resultToLog is Microsoft.AspNetCore.Http.IStatusCodeHttpResult statusCodeHttpResult)
                middlewareZugriffsProtokoll.StatusCode = statusCodeHttpResult.StatusCode;
            else
                middlewareZugriffsProtokoll.StatusCode = context.HttpContext.Response.StatusCode;
        }
        else if (actionExecutedContext.Result is { } result)
        {
            // Branch for MVC action results, which use the same reduced format as the branch
            // above.
            var replaceResultWithContents = new StringBuilder(result.GetType().ShortDisplayName());
            switch (result)
            {
                // Only the type of the value is logged, not its contents; a null Value matches
                // none of these cases.
                case ObjectResult o when o.Value is { } value:
                    replaceResultWithContents.Append($"{{{nameof(ObjectResult.Value)}: {value.GetType().ShortDisplayName()}}}");
                    break;
                case JsonResult j when j.Value is { } value:
                    replaceResultWithContents.Append($"{{{nameof(JsonResult.Value)}: {value.GetType().ShortDisplayName()}}}");
                    break;
                // Length counts characters of the content string, not encoded bytes.
                case ContentResult c when c.Content is { } content:
                    replaceResultWithContents.Append($"{{{nameof(ContentResult.Content)}.{nameof(ContentResult.Content.Length)}: {content.Length}}}");
                    break;
                case FileResult f when f.ContentType is { } value:
                    replaceResultWithContents.Append($"{{{nameof(FileResult.ContentType)}: {value}}}");
                    break;
            }

            middlewareZugriffsProtokoll.Response = replaceResultWithContents.ToString();

            // ObjectResult and similar results expose their own status code; other results fall
            // back to the response.
            if (result is IStatusCodeActionResult statusCodeActionResult)
                middlewareZugriffsProtokoll.StatusCode = statusCodeActionResult.StatusCode;
            else
                middlewareZugriffsProtokoll.StatusCode = context.HttpContext.Response.StatusCode;
        }

        // If the action left neither a result nor an exception, Response and StatusCode remain
        // unset on the stored row.
        db.MiddlewareZugriffsProtokoll.Update(middlewareZugriffsProtokoll);
        await db.SaveChangesAsync(benutzer!);
    }

    /// <summary>
    /// Builds one line per exception along the InnerException chain, outermost first;
    /// "InvalidOperationException: A" wrapping "IOException: B" yields two lines with full type
    /// names and messages.
    /// </summary>
    private static void StoreException(MiddlewareZugriffsProtokoll middlewareZugriffsProtokoll, Exception ex)
    {
        static void AppendExceptionTypeAndMessage(StringBuilder sb, Exception exception)
        {
            var message = exception.Message;
            // A blank or whitespace message writes the type name alone.
            if (!string.IsNullOrWhiteSpace(message))
                sb.Append($"{exception.GetType()}: {message}");
            else
                sb.Append(exception.GetType());
        }

        var error = new StringBuilder();
        var innerEx = ex;
        while (true)
        {
            // An AggregateException with two or more inner exceptions ends the walk, written as a
            // bracketed list; one with a single inner falls through and is followed like any other
            // wrapper.
            if (innerEx is AggregateException { InnerExceptions.Count: > 1 } aggregateException)
            {
                error.Append('[');
                // Each inner exception is written by the same helper, with the separator callback
                // putting ", " between entries; nested inner chains of those exceptions are not
                // followed.
                aggregateException.InnerExceptions.ForEachWithSeparator(error, AppendExceptionTypeAndMessage, sb => sb.Append(", "));
                error.Append(']');
                break;
            }

            AppendExceptionTypeAndMessage(error, innerEx);

            if (innerEx.InnerException is null)
                break;

            error.AppendLine();
            innerEx = innerEx.InnerException;
        }

        middlewareZugriffsProtokoll.Response = error.ToString();
        // The status code is mapped from the outermost exception, not from the innermost one.
        middlewareZugriffsProtokoll.StatusCode = ErrorController.MapToHttpStatusCode(ex);
    }

    /// <summary>
    /// Use when there is a 404 error, because of an unmapped endpoint.
    /// </summary>
    /// <param name="context"></param>
    /// <returns></returns>
    public static async Task OnUnmappedMiddlewareRequestAsync(HttpContext context)
    {
        // The request is answered 404 even when the security log is limited; then nothing is
        // written.
        context.Response.StatusCode = StatusCodes.Status404NotFound;
        // When limited, the method returns before any database work, yet the response has already
        // been set to 404.
        if (await RateLimitSecurityLogAsync())
            return;

        // Log 404 responses
        var timeProvider = context.RequestServices.GetRequiredService<TimeProvider>();
        // Start is taken after the limiter check, so time spent waiting for a permit is not part
        // of the logged span.
        var startTime = timeProvider.GetUtcNow().UtcDateTime;

        var env = context.RequestServices.GetRequiredService<IApiEnvironment>();
        var manager = context.RequestServices.GetRequiredService<IAnlagenManager>();

        await using var db = manager.BuildApiDbContext(env.GetAnlage());

        long? middlewareZugangsId = long.TryParse(context.User.FindFirst(MiddlewareZugangClaimType)?.Value, out var idZugriff) ? idZugriff : null;
        long? benutzerId = long.TryParse(context.User.FindFirst(ClaimTypes.NameIdentifier)?.Value, out var idBenutzer) ? idBenutzer : null;

        // Same user lookup as in the filter, falling back to key 1 when no numeric id claim
        // exists.
        var benutzer = await db.Benutzer.FindAsync(benutzerId ?? 1);
        var middlewareLog = new MiddlewareSecurityProtokoll
        {
            Start = startTime,
            MiddlewareZugangId = middlewareZugangsId,
            BenutzerId = benutzerId,
            RequestMethod = context.Request.Method,
            Route = context.Request.Path.Value ?? string.Empty,
            EventType = "Unmapped path"
        };

        // Log client IP (hashed)
        var remoteIp = context.Connection.RemoteIpAddress;
        // Unlike the filter, any address family is stored, as the SHA-256 of the raw address bytes
        // written as 64 uppercase hex characters; the same address always yields the same hash, so
        // repeated sources can be grouped.
        if (remoteIp is not null)
        {
            // Hash of IP
            var hashBytes = SHA256.HashData(remoteIp.GetAddressBytes());
            middlewareLog.ClientIp = Convert.ToHexString(hashBytes);
        }

        // Log response code
        context.Response.StatusCode = StatusCodes.Status404NotFound;
        // Read back from the response, so the row records 404.
        middlewareLog.StatusCode = context.Response.StatusCode;

        middlewareLog.Fertig = timeProvider.GetUtcNow().UtcDateTime;

        await db.MiddlewareSecurityProtokoll.AddAsync(middlewareLog);
        // A single insert with no later update, so Start and Fertig span only this method's own
        // work.
        await db.SaveChangesAsync(benutzer!);
    }

    /// <summary>
    /// Special events, like recorded when a bearer or API key could not be authorized/authenticated.
    /// </summary>
    /// <param name="context">Request info</param>
    /// <param name="eventType">Log string which identifies what was blocked</param>
    /// <param name="responseStatusCode">Response code</param>
    /// <returns></returns>
    public static async Task OnFailedMiddlewareAuthenticationAsync(HttpContext context, string eventType, int? responseStatusCode)
    {
        // Shares the same limiter as the unmapped-path logging, so both event kinds draw on one
        // budget.
        if (await RateLimitSecurityLogAsync())
            return;

        var timeProvider = context.RequestServices.GetRequiredService<TimeProvider>();
        var startTime = timeProvider.GetUtcNow().UtcDateTime;

        var env = context.RequestServices.GetRequiredService<IApiEnvironment>();
        var manager = context.RequestServices.GetRequiredService<IAnlagenManager>();

        await using var db = manager.BuildApiDbContext(env.GetAnlage());

        long? middlewareZugangsId = long.TryParse(context.User.FindFirst(MiddlewareZugangClaimType)?.Value, out var idZugriff) ? idZugriff : null;
        long? benutzerId = long.TryParse(context.User.FindFirst(ClaimTypes.NameIdentifier)?.Value, out var idBenutzer) ? idBenutzer : null;

        var benutzer = await db.Benutzer.FindAsync(benutzerId ?? 1);

        var middlewareLog = new MiddlewareSecurityProtokoll
        {
            Start = startTime,
            MiddlewareZugangId = middlewareZugangsId,
            BenutzerId = benutzerId,
            RequestMethod = context.Request.Method,
            Route = context.Request.Path.Value ?? string.Empty,
            EventType = eventType
        };

        // Log client IP (hashed)
        var remoteIp = context.Connection.RemoteIpAddress;
        if (remoteIp is not null)
        {
            // Hash of IP
            var hashBytes = SHA256.HashData(remoteIp.GetAddressBytes());
            middlewareLog.ClientIp = Convert.ToHexString(hashBytes);
        }

        // Log response code
        middlewareLog.StatusCode = responseStatusCode;

        // The caller's status code is stored as given, including null.
        middlewareLog.Fertig = timeProvider.GetUtcNow().UtcDateTime;

        // Add request info for all requests
        await db.MiddlewareSecurityProtokoll.AddAsync(middlewareLog);
        // The entry is written once, complete, without a later update.
        await db.SaveChangesAsync(benutzer!);
    }


    /// <summary>
    /// Returns <see langword="true"/> when the log entry should get rate-limited. <see langword="false"/> when it
    /// may be written.
    /// </summary>
    /// <returns></returns>
    private static async Task<bool> RateLimitSecurityLogAsync()
    {
        // A free permit means the entry may be written without waiting; 50 permits per 15 seconds
        // are spread over three 5-second segments, and permits spent in one segment return when it
        // leaves the window.
        if (SecurityLogRateLimiter.AttemptAcquire().IsAcquired)
            return false;

        SecurityLogRateLimiter.TryReplenish();
        // Otherwise the caller waits in the single queue slot; after 50 entries in one burst, the
        // 51st waits for a segment to expire while a concurrent 52nd finds the queue full, gets a
        // failed lease at once and its entry is dropped.
        return await SecurityLogRateLimiter.AcquireAsync() is { IsAcquired: false };
    }
}
