/*
 * Holds process-wide Sentry settings. Release is fixed once in the static constructor as
 * "blueControl@" plus the display version. Environment and SampleRate stay null until
 * FillFromConfigurationOptions copies them from the ASP.NET Core Sentry options.
 */
using blueControlAPI.WhComm.Common;
using Sentry.AspNetCore;

namespace blueControlAPI.Helper.ErrorMonitoring.Sentry;

public static class SentryConfiguration
{
    public static string? Environment { get; private set; }
    public static string? Release { get; private set; }
    public static float? SampleRate { get; private set; }

    private const string ReleaseVersionProductName = "blueControl";

    public const string BackendSentryDsn = "https://YOUR_BACKEND_DSN_KEY@monitoring.example/1";
    public const string WhCommServiceSentryDsn = "https://YOUR_COMMSERVICE_DSN_KEY@monitoring.example/3";

    static SentryConfiguration()
    {
        Release = GetSemanticReleaseVersion();
    }

    /// <summary>
    /// Each call overwrites both values, including with null, and readers such as GetConfiguration
    /// then substitute "" and 0.
    /// </summary>
    public static void FillFromConfigurationOptions(SentryAspNetCoreOptions options)
    {
        Environment = options.Environment;
        SampleRate = options.SampleRate;
    }

    private static string? GetSemanticReleaseVersion()
    {
        return $"{ReleaseVersionProductName}@{SoftwareVersions.DisplayVersion}";
    }
}
