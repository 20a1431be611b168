/*
 * Registers the ServiceHub settings, a typed HTTP client and two scoped services, and defines a
 * scheduled task that keeps the "new version available" alarm in step with ServiceHub. The task
 * runs at startup and then hourly. It first acknowledges update alarms whose version the installed
 * build already reaches, then asks ServiceHub for the version on a channel chosen by the license.
 * A strictly newer version raises an alarm unless one for that exact version is open or was
 * acknowledged before; otherwise the remaining open alarms are acknowledged. If ServiceHub is
 * unreachable, existing alarms stay untouched.
 */
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DataManager.NotificationProvider;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.HostedServices.SchedulingTaskQueue;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using Microsoft.Extensions.Options;
using System.Net.Http.Headers;

namespace blueControlAPI.ServiceHub;

public static class ServiceHubExtensions
{
    /// <summary>
    /// Options are read inside the client factory, so each created ServiceHubClient uses the bound
    /// Url and Token; Url must be absolute or the Uri constructor throws.
    /// </summary>
    public static IServiceCollection AddServiceHubClient(this IServiceCollection services, IConfiguration configuration)
    {
        services.Configure<ServiceHubOptions>(configuration.GetSection(ServiceHubOptions.SectionName));
        services.AddHttpClient<ServiceHubClient>((serviceProvider, client) =>
        {
            var options = serviceProvider.GetRequiredService<IOptions<ServiceHubOptions>>().Value;
            // The trailing slash makes relative request paths append to the base path instead of
            // replacing its last segment: base "hub/api" plus "x" gives "hub/api/x" rather than
            // "hub/x".
            var baseAddress = options.Url.EndsWith('/') ? options.Url : options.Url + "/";
            client.BaseAddress = new Uri(baseAddress, UriKind.Absolute);
            // When this limit expires the request fails with TaskCanceledException, which the
            // scheduled task treats as ServiceHub being unreachable.
            client.Timeout = TimeSpan.FromSeconds(30);
            client.DefaultRequestHeaders.UserAgent.Add(SystemdatenManager.GetProductInfoHeaderValue());
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", options.Token);
        });
        services.AddScoped<INotificationProvider, NewVersionAvailableNotificationProvider>();
        services.AddScoped<IServiceHubProductDataManager, Datamodell.DataManager.ServiceHubProductDataManager>();
        return services;
    }
}

/// <summary>Periodically checks ServiceHub for a newer version of blueControl and manages the corresponding update-available alarm.</summary>
internal sealed partial class ServiceHubNewVersionAvailableScheduledTask : AnlagenScheduledTask
{
    public override bool RunOnStartup => true;

    // Every hour.
    protected override string Schedule => "0 * * * *";

    public override async Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken cancellationToken)
    {
        var logger = apiEnvironment.ResolveService<ILogger<ServiceHubNewVersionAvailableScheduledTask>>();
        var alarmeManager = apiEnvironment.ResolveService<IAlarmeManager>();
        var timeProvider = apiEnvironment.ResolveService<TimeProvider>();
        var currentVersion = Helper.SoftwareVersions.DisplayVersion;

        // Outdated alarms are acknowledged first, so openAlerts only holds alarms for versions
        // above the installed one or with unparseable text.
        IReadOnlyCollection<Alarm> openAlerts = await RetrieveAndHandleOutdatedAlarmsAsync(alarmeManager, currentVersion);
        var availableVersion = await GetAvailableVersionAndDismissEverythingElseAsync(apiEnvironment, currentVersion, openAlerts, cancellationToken);

        if (availableVersion != null)
        {
            // The match is an exact string comparison on the alarm's extra info, so an hourly
            // rerun that finds the same newer version does nothing.
            var alarmAlreadyExistInDatabase = await DoesAlarmAlreadyExistAsync(openAlerts, availableVersion);
            if (!alarmAlreadyExistInDatabase)
            {
                // dismiss all other alerts first, then check if the available version was already dismissed
                await alarmeManager.AlarmQuittierungAsync(openAlerts);
                var alreadyDismissed = await CheckIfAlreadyDismissed(alarmeManager, availableVersion);
                // create alarm only if the check was not already dismissed
                if (!alreadyDismissed)
                {
                    await alarmeManager.AlarmEventAsync(Helper.GlobalEnums.Alarmtypen.NewVersionAvailable, null, null, null, availableVersion, timeProvider.GetUtcNow().UtcDateTime);
                    LogNewVersionAlarmCreated(logger, availableVersion);
                }
            }
        }
    }

    private static async Task<IReadOnlyCollection<Alarm>> RetrieveAndHandleOutdatedAlarmsAsync(IAlarmeManager alarmeManager, Semver.SemVersion currentVersion)
    {
        var currentOpenAlerts = await alarmeManager.GetAlarmeAsync([Helper.GlobalEnums.Alarmtypen.NewVersionAvailable], null, null, false);
        // Example with 2.3.0 installed: alarms for "2.3.0" or "2.2.1" are outdated and
        // acknowledged, one for "2.4.0" stays; text that fails strict SemVer parsing is never
        // counted as outdated.
        var (outdatedAlerts, currentAlerts) = currentOpenAlerts.Split(alarm => IsOutdatedUpdateAlert(alarm, currentVersion));
        if (outdatedAlerts?.Count > 0)
        {
            // remove all alerts that are outdated
            await alarmeManager.AlarmQuittierungAsync(outdatedAlerts);
        }
        return currentAlerts;
    }

    private static async Task<string?> GetAvailableVersionAndDismissEverythingElseAsync(IApiEnvironment apiEnvironment, Semver.SemVersion currentVersion, IReadOnlyCollection<Alarm> openAlerts, CancellationToken cancellationToken)
    {
        var options = apiEnvironment.ResolveService<IOptions<ServiceHubOptions>>();
        var serviceHubClient = apiEnvironment.ResolveService<ServiceHubClient>();
        var lizenzenManager = apiEnvironment.ResolveService<Interface.DataManager.ILizenzenManager>();
        var alarmeManager = apiEnvironment.ResolveService<IAlarmeManager>();
        var logger = apiEnvironment.ResolveService<ILogger<ServiceHubNewVersionAvailableScheduledTask>>();

        // get ServiceHub channel (latest if the license allows it and the same as the current installed version if not)
        var isEntitledToMajorMinorUpdates = await lizenzenManager.IsEntitledToMajorMinorUpdatesAsync();
        var channel = isEntitledToMajorMinorUpdates == true
            ? "latest"
            : $"{currentVersion.Major}.{currentVersion.Minor}";
        try
        {
            var channels = await serviceHubClient.GetChannelAsync(options.Value.ProductCode, channel, cancellationToken);
            var latestChannel = channels;
            if (latestChannel?.Version != null)
            {
                var latestVersion = Semver.SemVersion.Parse(latestChannel.Version, Semver.SemVersionStyles.Strict);
                // Only strictly higher precedence counts, and precedence ignores build metadata,
                // so "2.3.0+abc" is not newer than "2.3.0".
                if (latestVersion != null && latestVersion.ComparePrecedenceTo(currentVersion) > 0)
                {
                    return latestVersion.ToString();
                }
            }
        }
        catch (Exception e) when (e is HttpRequestException or TaskCanceledException)
        {
            // ServiceHub is currently not reachable. We don't want to create an alarm only because of this.
            // The user could be offline only for a short time or ServiceHub is temporarily down.
            LogServiceHubUnreachable(logger, e, channel);
            return null;
        }

        // no new version available, dismiss everything else
        await alarmeManager.AlarmQuittierungAsync(openAlerts);
        return null;
    }

    private static async Task<bool> DoesAlarmAlreadyExistAsync(IReadOnlyCollection<Alarm> openAlerts, string availableVersion)
    {
        if (openAlerts.Any(alarm => alarm.AlarmZusatzInfo == availableVersion))
        {
            return true;
        }
        return false;
    }

    private static bool IsOutdatedUpdateAlert(Alarm alarm, Semver.SemVersion currentVersion)
    {
        if (Semver.SemVersion.TryParse(alarm.AlarmZusatzInfo, Semver.SemVersionStyles.Strict, out var version))
        {
            return currentVersion.ComparePrecedenceTo(version) >= 0;
        }

        return false;
    }

    private static async Task<bool> CheckIfAlreadyDismissed(IAlarmeManager alarmeManager, string availableVersion)
    {
        // Unlike the open-alarm query, the last filter here is null rather than false, so
        // previously acknowledged alarms also count and a dismissed version is not raised again.
        var alerts = await alarmeManager.GetAlarmeAsync([Helper.GlobalEnums.Alarmtypen.NewVersionAvailable], null, null, null);
        if (alerts.Exists(alarm => alarm.AlarmZusatzInfo == availableVersion))
        {
            return true;
        }

        return false;
    }

    [LoggerMessage(Level = LogLevel.Warning, Message = "ServiceHub unreachable while checking channel '{Channel}' for a new version.")]
    private static partial void LogServiceHubUnreachable(ILogger logger, Exception ex, string channel);

    [LoggerMessage(Level = LogLevel.Information, Message = "Created alarm for new available version {Version}.")]
    private static partial void LogNewVersionAlarmCreated(ILogger logger, string version);
}
