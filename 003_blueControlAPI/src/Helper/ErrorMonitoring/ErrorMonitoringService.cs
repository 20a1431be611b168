/*
 * Reports exceptions and messages to Sentry and tags them with "lizenz" and "anlage" values from
 * IAnlagenInfo when that service can be resolved. A failed service resolution surfaces as
 * ArgumentException, which is treated as "service not available" rather than as an error. The
 * three CaptureMessage overloads all end in the IHub overload, which builds a SentryEvent from a
 * FormattableString. The IsActive flag does not gate capturing. It only changes what
 * GetConfiguration reports and what UpdateCommServiceErrorMonitoringConfigurationAsync sends: a
 * sample rate of 0, plus an empty DSN in the request, while inactive.
 */
using System.Collections.Immutable;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.ErrorMonitoring.Sentry;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.WhComm.Monitoring;
using static blueControlAPI.WhComm.Monitoring.Monitoring;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Sentry;

namespace blueControlAPI.Helper.ErrorMonitoring;

public static class ErrorMonitoringService
{
    /// <summary>
    /// Independent of SentrySdk.IsEnabled: the Capture methods never read this flag, so it only
    /// shapes the reported and forwarded configuration.
    /// </summary>
    public static bool IsActive { get; private set; }

    public static void Activate()
    {
        if (IsActive)
        {
            return;
        }

        // Activation requires the SDK to be initialized already; otherwise it throws and IsActive
        // stays false.
        if (!SentrySdk.IsEnabled)
        {
            throw new ErrorMonitoringNotConfigured();
        }

        IsActive = true;
    }

    public static void Deactivate()
    {
        if (!IsActive)
        {
            return;
        }

        IsActive = false;
    }

    public static void EnforceConfiguration(IApiEnvironment apiEnvironment)
    {
        SentryServiceExtensions.EnforceConfiguration(apiEnvironment);
    }

    public static void CaptureException(Exception exception)
    {
        if (SentrySdk.IsEnabled)
        {
            SentrySdk.CaptureException(exception);
        }
    }

    public static void CaptureException(IApiEnvironment apiEnvironment, Exception exception)
    {
        // Tags are resolved before the hub so that both the fallback path and the hub path attach
        // the same tags; they are empty when IAnlagenInfo cannot be resolved.
        IReadOnlyDictionary<string, string> anlagenTags = TryGetAnlagenTags(apiEnvironment);
        IHub hub;
        try
        {
            hub = apiEnvironment.ResolveService<IHub>();
        }
        catch (ArgumentException)
        {
            // With no IHub registered, the exception falls back to the static SentrySdk, but only
            // if the SDK is enabled; otherwise it is dropped.
            if (SentrySdk.IsEnabled)
            {
                SentrySdk.CaptureException(exception, scope =>
                        scope
                            .SetTags(anlagenTags)
                    );
            }

            return;
        }

        hub.CaptureException(exception, scope =>
                scope
                    .SetTags(anlagenTags)
            );
    }

    public static ErrorMonitoringConfigurationDTO GetConfiguration()
    {
        return new ErrorMonitoringConfigurationDTO
        {
            Active = IsActive,
            Environment = SentryConfiguration.Environment ?? string.Empty,
            Release = SentryConfiguration.Release,
            SampleRate = IsActive
                ? SentryConfiguration.SampleRate ?? 0f
                : 0f
        };
    }

    public static async Task UpdateCommServiceErrorMonitoringConfigurationAsync(IApiEnvironment apiEnvironment)
    {
        MonitoringClient monitoring = apiEnvironment.ResolveService<MonitoringClient>();
        // Inactive sends an empty DSN and a sample rate of 0, while Environment and Release are
        // always forwarded.
        ConfigureErrorMonitoringRequest request = new()
        {
            Dsn = IsActive
                ? SentryConfiguration.WhCommServiceSentryDsn
                : string.Empty,
            Environment = SentryConfiguration.Environment ?? string.Empty,
            Release = SentryConfiguration.Release,
            SampleRate = IsActive
                ? SentryConfiguration.SampleRate ?? 0f
                : 0f
        };
        await monitoring.ConfigureErrorMonitoringAsync(request);
    }

    public static void CaptureMessage(
        IApiEnvironment apiEnvironment,
        FormattableString message,
        LogLevel? level = LogLevel.Information,
        IEnumerable<KeyValuePair<string, object>>? extras = null)
    {
        IHub hub;
        try
        {
            hub = apiEnvironment.ResolveService<IHub>();
        }
        catch (ArgumentException)
        {
            // Unlike CaptureException, a missing hub drops the message with no fallback to
            // SentrySdk.
            return;
        }

        IReadOnlyDictionary<string, string> tags = TryGetAnlagenTags(apiEnvironment);
        CaptureMessage(hub, message, level, tags, extras);
    }

    /// <summary>
    /// Captures a message in Sentry. The event will be enriched by application-specific tags.
    /// </summary>
    /// <param name="serviceProvider">The dependency injection container.</param>
    /// <param name="message">A formattable message that can be formatted into message template.</param>
    /// <param name="level">Severity level of the event.</param>
    /// <param name="extras">Extra data to attach to the event.</param>
    public static void CaptureMessage(
        IServiceProvider serviceProvider,
        FormattableString message,
        LogLevel? level = LogLevel.Information,
        IEnumerable<KeyValuePair<string, object>>? extras = null)
    {
        IHub? hub = serviceProvider.GetService<IHub>();
        if (hub is null)
        {
            return;
        }

        // Stays null when IAnlagenInfo is not registered, so the event carries no tags at all
        // instead of an empty set.
        IReadOnlyDictionary<string, string>? tags = null;
        IAnlagenInfo? anlagenInfo = serviceProvider.GetService<IAnlagenInfo>();
        if (anlagenInfo is not null)
        {
            tags = GetAnlagenTags(anlagenInfo);
        }

        CaptureMessage(hub, message, level, tags, extras);
    }

    /// <summary>
    /// Captures a message in Sentry.
    /// </summary>
    /// <param name="hub">The Sentry hub to capture message on.</param>
    /// <param name="message">A formattable message that can be formatted into message template.</param>
    /// <param name="level">Severity level of the event.</param>
    /// <param name="tags">Tags to attach to the event.</param>
    /// <param name="extras">Extra data to attach to the event.</param>
    public static void CaptureMessage(
        IHub hub,
        FormattableString message,
        LogLevel? level = LogLevel.Information,
        IEnumerable<KeyValuePair<string, string>>? tags = null,
        IEnumerable<KeyValuePair<string, object>>? extras = null)
    {
        // When the hub is disabled, nothing is built or sent.
        if (!hub.IsEnabled)
        {
            return;
        }

        // Template and arguments are kept separately next to the formatted text: $"Unit {3}
        // failed" gives Format "Unit {0} failed", Params [3], Formatted "Unit 3 failed". A null
        // level leaves Level unset.
        SentryEvent sentryEvent = new()
        {
            Message = new SentryMessage
            {
                Message = message.Format,
                Params = message.GetArguments(),
                Formatted = message.ToString()
            },
            Level = ToSentryLevel(level)
        };

        if (tags is not null)
        {
            sentryEvent.SetTags(tags);
        }

        if (extras is not null)
        {
            sentryEvent.SetExtras(extras);
        }

        hub.CaptureEvent(sentryEvent);
    }

    /// <summary>
    /// The catch also covers an ArgumentException thrown inside GetAnlagenTags; in both cases it
    /// returns a shared empty dictionary.
    /// </summary>
    private static IReadOnlyDictionary<string, string> TryGetAnlagenTags(IApiEnvironment apiEnvironment)
    {
        try
        {
            IAnlagenInfo anlagenInfo = apiEnvironment.ResolveService<IAnlagenInfo>();
            return GetAnlagenTags(anlagenInfo);
        }
        catch (ArgumentException)
        {
        }

        return ImmutableDictionary<string, string>.Empty;
    }

    private static IReadOnlyDictionary<string, string> GetAnlagenTags(IAnlagenInfo anlagenInfo)
    {
        // "lizenz" is always set, and interpolation turns a null Basislizenz into "". "anlage" is
        // added only for a non-empty Anlagennummer, so the capacity of 2 is the maximum.
        Dictionary<string, string> tags = new(capacity: 2)
        {
            ["lizenz"] = $"{anlagenInfo.Basislizenz}"
        };

        if (!string.IsNullOrEmpty(anlagenInfo.Anlagennummer))
        {
            tags["anlage"] = anlagenInfo.Anlagennummer ?? "";
        }

        return tags;
    }

    /// <summary>
    /// None, Trace, Debug and any undefined value map to Debug, and Critical maps to Fatal; null
    /// stays null.
    /// </summary>
    private static SentryLevel? ToSentryLevel(LogLevel? level)
    {
        return level switch
        {
            null => null,
            LogLevel.None => SentryLevel.Debug,
            LogLevel.Trace => SentryLevel.Debug,
            LogLevel.Debug => SentryLevel.Debug,
            LogLevel.Information => SentryLevel.Info,
            LogLevel.Warning => SentryLevel.Warning,
            LogLevel.Error => SentryLevel.Error,
            LogLevel.Critical => SentryLevel.Fatal,
            _ => SentryLevel.Debug
        };
    }
}
