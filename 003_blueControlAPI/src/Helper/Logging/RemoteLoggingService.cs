/*
 * Switches shipping of logs to a remote Seq server on and off, both for this process and for a
 * separate communication service reached through a monitoring client. The activation window and
 * token are kept in system settings. ActivateAsync sets the expiry and token, rebuilds the global
 * Serilog logger with the local and remote sinks, pushes the same server settings to the
 * monitoring client and broadcasts the new status. DeactivateAsync clears the expiry and undoes
 * those steps in reverse order. The getters derive status and configuration from the stored
 * settings, and the connection test posts one CLEF event over HTTP and maps the response to a
 * result value.
 */
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Helper.Logging;
using blueControlAPI.SignalR.Main;
using blueControlAPI.WhComm.Monitoring;
using static blueControlAPI.WhComm.Monitoring.Monitoring;

using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

using Serilog;
using Serilog.Formatting.Json;

namespace blueControlAPI.Helper.Logging;

public partial class RemoteLoggingService : IRemoteLoggingService
{
    private IApiEnvironment _apiEnvironment;
    private ISystemeinstellungenManager _systemeinstellungenManager;
    private TimeProvider _timeProvider;
    private ILogger<RemoteLoggingService> _logger;
    /// <summary>
    /// Snapshots of the named options taken once in the constructor, so values reloaded later
    /// through the options monitor are not seen by this instance.
    /// </summary>
    private readonly SeqSettings _localLoggingConfiguration;
    private readonly SeqSettings _remoteLoggingConfiguration;

    public RemoteLoggingService(
        IOptionsMonitor<SeqSettings> loggingOptionsMonitor,
        IApiEnvironment apiEnvironment,
        ISystemeinstellungenManager systemeinstellungenManager,
        TimeProvider timeProvider,
        ILogger<RemoteLoggingService> logger)
    {
        _apiEnvironment = apiEnvironment;
        _systemeinstellungenManager = systemeinstellungenManager;
        _timeProvider = timeProvider;
        _logger = logger;
        _localLoggingConfiguration = loggingOptionsMonitor.Get("Local");
        // The remote sink's server URL comes from this named section, while the API key always
        // comes from the stored system settings.
        _remoteLoggingConfiguration = loggingOptionsMonitor.Get("CytanexService");
    }

    public async Task<bool> ActivateAsync(string apiKey)
    {
        var needUpdate = false;
        var systemeinstellungen = await _systemeinstellungenManager.GetSystemeinstellungenDtoAsync();
        // The expiry is only set when it is missing or already past, so an active window is not
        // extended by activating again. With an expiry of yesterday, it becomes now plus seven
        // days, with its time of day set by AtTime(TimeOnly.MaxValue); with an expiry of tomorrow
        // it stays as it is.
        if (systemeinstellungen.RemoteLoggingAktivBis is null
            || (systemeinstellungen.RemoteLoggingAktivBis < _timeProvider.GetUtcNow().UtcDateTime))
        {
            var activeUntil = _timeProvider.GetUtcNow().UtcDateTime.AddDays(7);
            systemeinstellungen.RemoteLoggingAktivBis = activeUntil.AtTime(TimeOnly.MaxValue);
            needUpdate = true;
        }

        // string.Equals compares ordinally, and two nulls count as equal, so an unchanged token
        // does not trigger a write.
        if (!string.Equals(systemeinstellungen.RemoteLoggingToken, apiKey))
        {
            systemeinstellungen.RemoteLoggingToken = apiKey;
            needUpdate = true;
        }

        // Settings are persisted only when the expiry or the token actually changed.
        if (needUpdate)
        {
            await _systemeinstellungenManager.UpdateAsync(systemeinstellungen.Id, systemeinstellungen, false,
                _apiEnvironment.GetUserPrincipal(), true);
        }

        // The key is read back from the settings object rather than from the parameter; after the
        // step above, both hold the same value.
        var remoteLoggingSeqSettings = new SeqSettings
        {
            ServerUrl = _remoteLoggingConfiguration.ServerUrl,
            ApiKey = systemeinstellungen.RemoteLoggingToken ?? string.Empty
        };
        // The local logger is rebuilt first. If the comm-service call then throws, the settings
        // are already saved, this process already logs remotely, and no status notification is
        // sent.
        ReplaceApplicationLogger(remoteLoggingSeqSettings);
        await ReplaceWhCommLogger(remoteLoggingSeqSettings);
        await NotifyServiceModeStatusChanged(true);
        return true;
    }

    private async Task NotifyServiceModeStatusChanged(bool active)
    {
        // The message broker is optional. If it cannot be resolved, the status change is simply
        // not broadcast.
        var messageBroker = ((IServiceResolver)_apiEnvironment)?.ResolveService<MainMessageBroker>();
        if (messageBroker is not null)
        {
            await messageBroker.SendServiceModeStatusChanged(active);
        }
    }

    /// <summary>
    /// Deactivation always writes the settings and stores the given key as the token, while only
    /// the expiry is cleared.
    /// </summary>
    public async Task<bool> DeactivateAsync(string apiKey)
    {
        var systemeinstellungen = await _systemeinstellungenManager.GetSystemeinstellungenDtoAsync();
        systemeinstellungen.RemoteLoggingAktivBis = null;
        systemeinstellungen.RemoteLoggingToken = apiKey;
        await _systemeinstellungenManager.UpdateAsync(systemeinstellungen.Id, systemeinstellungen, false,
            _apiEnvironment.GetUserPrincipal(), true);
        // The comm service is reconfigured before the local logger, so if that call throws, this
        // process keeps logging remotely.
        await ReplaceWhCommLogger(null);
        ReplaceApplicationLogger(null);
        await NotifyServiceModeStatusChanged(false);
        return true;
    }

    /// <summary>
    /// Returns the remote URL and the stored token even when the activation window has expired.
    /// Callers that need the active state use GetStatus.
    /// </summary>
    public SeqSettings GetRemoteLoggingConfiguration()
    {
        var systemeinstellungen = _systemeinstellungenManager.GetSystemeinstellungenDto();
        var remoteLoggingSeqSettings = new SeqSettings
        {
            ServerUrl = _remoteLoggingConfiguration.ServerUrl,
            ApiKey = systemeinstellungen.RemoteLoggingToken ?? string.Empty
        };
        return remoteLoggingSeqSettings;
    }

    public RemoteLoggingStatusDTO GetStatus()
    {
        var systemeinstellungen = _systemeinstellungenManager.GetSystemeinstellungenDto();
        var remoteLoggingStatus = GetStatus(_timeProvider, systemeinstellungen);
        return remoteLoggingStatus;
    }

    /// <summary>
    /// Static so callers without a service instance can compute the status. Null settings or a null
    /// expiry make every lifted comparison false, so the status is inactive.
    /// </summary>
    public static RemoteLoggingStatusDTO GetStatus(TimeProvider timeProvider,
        SystemeinstellungenDTO? systemeinstellungen)
    {
        var remoteLoggingActiveUntil = systemeinstellungen?.RemoteLoggingAktivBis?.AssumeUtcKind();
        //Database stores timestamps without timezone information, so we need to make sure the datetime is treated as UTC
        var remoteLoggingActiveUntilDateTimeOffset = (DateTimeOffset?)remoteLoggingActiveUntil;
        var systemTimeUtc = timeProvider.GetUtcNow();
        // An expiry exactly equal to the current time already counts as inactive.
        var isRemoteLoggingActive = remoteLoggingActiveUntilDateTimeOffset > systemTimeUtc;
        // The expiry is only reported while active, but the stored token is returned in either
        // case.
        var remoteLoggingStatus = new RemoteLoggingStatusDTO(
            isRemoteLoggingActive,
            isRemoteLoggingActive ? remoteLoggingActiveUntil : null,
            systemeinstellungen?.RemoteLoggingToken
        );
        return remoteLoggingStatus;
    }

    public async Task<RemoteLoggingConnectionTestResult> TestConnectionAsync(string apiKey,
        TimeSpan? connectionTimeout = null)
    {
        // A missing configured URL is reported as NotConfigured, unlike a blank URL passed
        // directly to the overload, which yields ConfigurationInvalid.
        if (string.IsNullOrWhiteSpace(_remoteLoggingConfiguration.ServerUrl))
        {
            return RemoteLoggingConnectionTestResult.NotConfigured;
        }
        var testResult =
            await TestConnectionAsync(_remoteLoggingConfiguration.ServerUrl, apiKey, connectionTimeout);
        return testResult;
    }

    public async Task UpdateCommServiceRemoteLoggingConfigurationAsync()
    {
        var whCommMonitoringClient = _apiEnvironment.ResolveService<MonitoringClient>();
        var systemeinstellungen = await _systemeinstellungenManager.GetSystemeinstellungenDtoAsync();
        var configureRemoteLoggingRequest = new ConfigureRemoteLoggingRequest { ServerUrl = string.Empty, ApiKey = string.Empty };
        // When the expiry is null or past, the comparison is false and the empty request switches
        // remote logging off on the comm service. Unlike ReplaceWhCommLogger, failures here are
        // not caught.
        if (systemeinstellungen.RemoteLoggingAktivBis > _timeProvider.GetUtcNow().UtcDateTime)
        {
            configureRemoteLoggingRequest.ServerUrl = _remoteLoggingConfiguration.ServerUrl;
            configureRemoteLoggingRequest.ApiKey = systemeinstellungen.RemoteLoggingToken ?? string.Empty;
        }
        await whCommMonitoringClient.ConfigureRemoteLoggingAsync(configureRemoteLoggingRequest);
    }

    /// <summary>
    /// Used to test the connection to the remote logging server without changing any configuration.<br/>
    /// Posts a single log entry to the server's log endpoint.<br/>
    /// The configured remote logging server is not overwritten.
    /// </summary>
    /// <param name="serverUrl">The given server URL on which the connection attempt shall be made.</param>
    /// <param name="apiKey">The API key to authenticate with the remote logging server.</param>
    /// <param name="connectionTimeout">Optional request timeout; five seconds if not given.</param>
    /// <returns>A enumeration value representing the result of the connection test.</returns>
    public async Task<RemoteLoggingConnectionTestResult> TestConnectionAsync(string serverUrl, string apiKey, TimeSpan? connectionTimeout = null)
    {
        if (string.IsNullOrWhiteSpace(serverUrl))
        {
            return RemoteLoggingConnectionTestResult.ConfigurationInvalid;
        }
        var serverUrlBuilder = new StringBuilder();
        serverUrlBuilder.Append(serverUrl.AsSpan().Trim());
        // The trimmed URL is non-empty here because whitespace-only input returned above, so
        // indexing the last character is in range. A URL without a trailing slash gets one before
        // the endpoint path.
        if (serverUrlBuilder[^1] != '/')
        {
            serverUrlBuilder.Append('/');
        }
        serverUrlBuilder.Append("api/events/raw?clef"); // CLEF was chosen because it efficiently represents a log event as a single line of JSON
        // A blank key leaves the query with only the clef flag, testing an unauthenticated post.
        if (!string.IsNullOrWhiteSpace(apiKey))
        {
            serverUrlBuilder.Append("&apiKey=").Append(apiKey.AsSpan().Trim());
        }

        // Any string that does not form an absolute URI after assembly is reported as
        // ConfigurationInvalid rather than attempted.
        if (!Uri.TryCreate(serverUrlBuilder.ToString(), UriKind.Absolute, out var seqServerUri))
        {
            return RemoteLoggingConnectionTestResult.ConfigurationInvalid;
        }
        try
        {
            using var httpClient = new HttpClient();
            // The timeout defaults to five seconds. A timeout surfaces as an exception and ends in
            // ConnectionFailed.
            httpClient.Timeout = connectionTimeout ?? TimeSpan.FromSeconds(5);
            var seqLogEntry = new SeqLogEntry(_timeProvider.GetUtcNow().UtcDateTime, "Connection test log entry",
                "WhBackend");
            using var httpResponseMessage =
                await httpClient.PostAsJsonAsync(seqServerUri, seqLogEntry, SerializerContext.Default.SeqLogEntry);
            // Only 201 Created counts as success; any other status, including 200, is not treated
            // as success.
            if (httpResponseMessage.StatusCode == System.Net.HttpStatusCode.Created)
            {
                return RemoteLoggingConnectionTestResult.Success;
            }
            _logger.LogInformation(
                httpResponseMessage.StatusCode == System.Net.HttpStatusCode.Forbidden
                    ? "Remote logging connection test to {ServerUrl} returned status code {ResponseStatusCode}. Please check if the token is valid."
                    : "Remote logging connection test to {ServerUrl} returned unexpected status code {ResponseStatusCode}.",
                serverUrl,
                httpResponseMessage.StatusCode);
            // 403 is reported as Unauthorized, while every other status falls through to
            // ConnectionFailed.
            if (httpResponseMessage.StatusCode == System.Net.HttpStatusCode.Forbidden)
            {
                return RemoteLoggingConnectionTestResult.Unauthorized;
            }
        }
        catch (Exception e)
        {
            // Exceptions are logged at information level and never propagate, so a test never
            // throws for network problems.
            _logger.LogInformation(e,
                "Remote logging connection test to {ServerUrl} failed.",
                serverUrl);
        }
        return RemoteLoggingConnectionTestResult.ConnectionFailed;
    }

    /// <summary>
    ///     Attention: This record is used to serialize the log entries for Seq.<br />
    ///     It cannot be refactored to have a more convenient usage in C# code, because the property names must match the
    ///     expected format of Seq.
    /// </summary>
    private record SeqLogEntry(
        [property: JsonPropertyName("@t")] DateTime Time,
        [property: JsonPropertyName("@m")] string Message,
        [property: JsonPropertyName("Application")] string Application);

    [JsonSerializable(typeof(SeqLogEntry))]
    [JsonSourceGenerationOptions(JsonSerializerDefaults.Web, WriteIndented = false)]
    private partial class SerializerContext : JsonSerializerContext
    {
    }


    /// <summary>
    /// Builds the sink list with the local server first and the remote server second; blank URLs
    /// are skipped, so a null argument leaves at most the local sink and an empty list is possible.
    /// </summary>
    private void ReplaceApplicationLogger(SeqSettings? remoteLoggingSeqSettings)
    {
        var sinkSettingsList = new List<SeqSettings>(2);
        var remoteLoggingEnabled = false;
        if (!string.IsNullOrWhiteSpace(_localLoggingConfiguration.ServerUrl))
        {
            sinkSettingsList.Add(_localLoggingConfiguration);
        }
        if (!string.IsNullOrWhiteSpace(remoteLoggingSeqSettings?.ServerUrl))
        {
            sinkSettingsList.Add(remoteLoggingSeqSettings);
            remoteLoggingEnabled = true;
        }
        var loggerConfiguration = LoggingConfigurationBuilder.BuildLoggerConfiguration(sinkSettingsList);
        _logger.LogInformation("Replacing logging configuration. Remote logging will become {newStatus}.", remoteLoggingEnabled ? "active" : "inactive");
        var newLoggerConfiguration = loggerConfiguration.CreateLogger();
        // The new logger is installed before the old one is disposed, so the global logger is
        // never left pointing at a disposed instance while it is being replaced.
        var previousLogger = Log.Logger;
        Log.Logger = newLoggerConfiguration;
        if (previousLogger is IDisposable disposableLogger)
        {
            disposableLogger.Dispose();
        }
        _logger.LogInformation("Logging configuration has been replaced. Remote logging is {newStatus} now.", remoteLoggingEnabled ? "active" : "inactive");
    }

    /// <summary>
    /// A null argument or blank URL sends a request with its properties left at their defaults,
    /// which switches remote logging off on the comm service.
    /// </summary>
    private async Task ReplaceWhCommLogger(SeqSettings? remoteLoggingSeqSettings)
    {
        var whCommMonitoringClient = _apiEnvironment.ResolveService<MonitoringClient>();
        var remoteLoggingActivated = false;
        var configureRemoteLoggingRequest = new ConfigureRemoteLoggingRequest();
        if (!string.IsNullOrWhiteSpace(remoteLoggingSeqSettings?.ServerUrl))
        {
            configureRemoteLoggingRequest.ServerUrl = remoteLoggingSeqSettings.ServerUrl;
            configureRemoteLoggingRequest.ApiKey = remoteLoggingSeqSettings.ApiKey;
            remoteLoggingActivated = true;
        }
        _logger.LogInformation("Replacing WhCommService logging configuration. WhCommService Remote logging will become {newStatus}.",  remoteLoggingActivated ? "active" : "inactive");
        try
        {
            await whCommMonitoringClient.ConfigureRemoteLoggingAsync(configureRemoteLoggingRequest);
        }
        catch (Exception e)
        {
            // The failure is logged and rethrown so that callers stop before notifying clients of
            // a status that was not applied.
            _logger.LogError(e, "Error while trying to replace WhCommService logging configuration.");
            throw;
        }
        _logger.LogInformation("WhCommService Logging configuration has been replaced. WhCommService Remote logging should be {newStatus} now.", remoteLoggingActivated ? "active" : "inactive");
    }
}
