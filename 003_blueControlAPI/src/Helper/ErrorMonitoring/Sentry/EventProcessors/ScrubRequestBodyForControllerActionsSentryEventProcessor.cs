/*
 * Removes the captured request body from Sentry events raised by the listed controller actions,
 * here the login and one-time-password actions of the authentication controller. An event matches
 * through its route.controller and route.action tags. The table stores names without their
 * "Controller" and "Async" suffixes, and the action tag is stripped of "Async" before lookup.
 */
using System.Diagnostics.CodeAnalysis;
using Sentry.Extensibility;

namespace blueControlAPI.Helper.ErrorMonitoring.Sentry.EventProcessors;

public class ScrubRequestBodyForControllerActionsSentryEventProcessor : ISentryEventProcessor
{
    private const string AsyncSuffix = "Async";

    /// <summary>
    /// Keys are controller names without "Controller", such as "Authentication". Values are action
    /// names without "Async", such as "Authenticate". The table is built once for the type.
    /// </summary>
    private static readonly Dictionary<string, HashSet<string>> ControllerActions = new()
    {
        {
            RemoveControllerSuffix("AuthenticationController"),
            [
                RemoveAsyncSuffix("AuthenticateAsync"),
                RemoveAsyncSuffix("EnterOneTimePasswordAsync")
            ]
        }
    };

    public global::Sentry.SentryEvent Process(global::Sentry.SentryEvent @event)
    {
        // All four checks must pass, and a missing tag leaves the event untouched. The action tag
        // is stripped, so "Authenticate" and "AuthenticateAsync" both match. The controller tag is
        // looked up as it stands.
        if (@event.Tags.TryGetValue("route.controller", out var controller)
            && ControllerActions.TryGetValue(controller, out var actions)
            && @event.Tags.TryGetValue("route.action", out var action)
            && actions.Contains(RemoveAsyncSuffix(action)))
        {
            @event.Request.Data = null;
        }

        return @event;
    }

    private static string RemoveControllerSuffix(string controllerName)
    {
        const string controllerSuffix = "Controller";
        if (!controllerName.EndsWith(controllerSuffix, StringComparison.Ordinal))
        {
            return controllerName;
        }

        // Only an exact, case-sensitive suffix is cut, so "AuthenticationController" becomes
        // "Authentication".
        return controllerName[..^controllerSuffix.Length];
    }

    [return: NotNullIfNotNull(nameof(actionName))]
    private static string? RemoveAsyncSuffix(string? actionName)
    {
        // Null passes through unchanged, matching the NotNullIfNotNull contract. A name without
        // the suffix is also returned as is.
        if (actionName is null || !actionName.EndsWith(AsyncSuffix, StringComparison.Ordinal))
        {
            return actionName;
        }

        return actionName[..^AsyncSuffix.Length];
    }
}
