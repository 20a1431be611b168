/*
 * Serves update information for this installation by asking the service hub about two channels:
 * "latest" and the channel named after the running major.minor version. It also lets users
 * acknowledge the open new-version alarm. GetUpdatesAsync first gets a temporary token through
 * RequestTokenAsync, and returns an empty summary if that fails. Each channel is then fetched and
 * kept only if its strict SemVer version is newer than the running one. AppendToken adds the token
 * to every link, and GetUpdateKind decides whether a download link or a sign-up link is offered.
 * Errors are handled per channel, so one unreachable channel does not hide the other.
 */
using AutoMapper;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.ServiceHub;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Semver;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;
using blueControlAPI.Helper.HttpResults;

namespace blueControlAPI.ApiControllers;

[ApiController]
[Route("api/updates")]
public partial class UpdatesController(
    IApiEnvironment apiEnv,
    ILogger<UpdatesController> logger,
    ILizenzenManager lizenzenManager,
    ServiceHubClient serviceHubClient,
    IOptions<ServiceHubOptions> options,
    IAlarmeManager alarmeManager
    ) : FrontendControllerBase(apiEnv)
{
    private readonly ILogger<UpdatesController> _logger = logger;
    private readonly ILizenzenManager lizenzenManager = lizenzenManager;
    private readonly ServiceHubClient serviceHubClient = serviceHubClient;
    private readonly IOptions<ServiceHubOptions> options = options;
    private readonly IAlarmeManager alarmeManager = alarmeManager;

    [HttpGet]
    [CheckBerechtigung(BerechtigungsobjektId.EinstellungenFirmwareupdates)]
    public async Task<JsonOkResult<ChannelSummaryDTO>> GetUpdatesAsync(CancellationToken cancellationToken)
    {
        string productCode = options.Value.ProductCode;
        // The user's two-letter language code is passed only to the release-notes link so that
        // translated notes can be served.
        string userCulture = ApiEnvironment.GetUser().SpracheCbNr.GetIso2();

        // Entitlement controls two things: whether minor and major updates get a download link,
        // and whether only the "latest" channel is kept at the end.
        bool entitledToLatest = await lizenzenManager.IsEntitledToMajorMinorUpdatesAsync();
        SemVersion currentVersion = SoftwareVersions.DisplayVersion;
        var currentMajorMinor = $"{currentVersion.Major}.{currentVersion.Minor}";
        // For example, a running 2.3.1 queries the channels "latest" and "2.3".
        var channelNames = new string[] { "latest", currentMajorMinor };

        // Every link built below needs this token; null means issuing failed or timed out.
        string token = await RequestTokenAsync(ApiEnvironment.GetAnlage().Anlagennummer, cancellationToken);
        if (token is null)
        {
            // this is a non-fatal error: we just show an empty version list anyway.
            return TypedResults.Ok(new ChannelSummaryDTO([]), SerializerContext.ChannelSummaryDTO);
        }

        var channelUpdates = new List<AvailableUpdateSummaryDTO>(channelNames.Length);

        foreach (var requestedChannelName in channelNames)
        {
            try
            {
                var channel = await serviceHubClient.GetChannelAsync(productCode, requestedChannelName, cancellationToken);

                // A channel counts as an update only if it has a version and that version has
                // strictly higher precedence than the running version; an equal version is logged
                // as no update.
                if (channel is { Version: not null and var versionString } && SemVersion.Parse(versionString, SemVersionStyles.Strict) is { } updateVersion &&
                    updateVersion.ComparePrecedenceTo(SoftwareVersions.DisplayVersion) > 0)
                {
                    // With current 2.3.1, an update of 3.0.0 is Major, 2.4.0 is Minor and 2.3.5 is
                    // Patch.
                    UpdateKindDTO kind = GetUpdateKind(currentVersion, updateVersion);
                    Uri changelogUri = AppendToken(serviceHubClient.BuildVersionReleaseNotesUrl(productCode, channel.Version), token, userCulture);

                    Uri? downloadUri = null;
                    Uri? smaReadOtherVersionsUri = null;
                    // Patches can always be downloaded, but minor and major updates only when
                    // entitled; otherwise the download link stays null and the SMA sign-up link is
                    // offered instead.
                    if (kind == UpdateKindDTO.Patch || entitledToLatest)
                    {
                        downloadUri = AppendToken(serviceHubClient.BuildVersionDownloadUrl(productCode, channel.Version), token);
                    }
                    else
                    {
                        SmaSignUpDTO smaSignUp = await lizenzenManager.GetSmaSignUpDetailsAsync();
                        smaReadOtherVersionsUri = new Uri(smaSignUp.Url);
                    }

                    channelUpdates.Add(new AvailableUpdateSummaryDTO(
                        channel.Channel, channel.Version, downloadUri, changelogUri, smaReadOtherVersionsUri, kind
                    ));
                }
                else
                {
                    LogNoUpdate(requestedChannelName);
                }
            }
            catch (HttpRequestException)
            {
                LogCouldNotFetchChannelInfo(requestedChannelName);
            }
            catch (TaskCanceledException) when (!cancellationToken.IsCancellationRequested)
            {
                LogCouldNotFetchChannelInfoTimedOut(requestedChannelName);
            }
        }

        // entitled users are offered the "latest" channel only.
        if (entitledToLatest)
        {
            // Non-entitled users keep both channel entries, while entitled users keep only
            // "latest".
            channelUpdates = [.. channelUpdates.Where(update => update.Channel == "latest")];
        }

        return TypedResults.Ok(new ChannelSummaryDTO(channelUpdates), SerializerContext.ChannelSummaryDTO);
    }

    [HttpPost("dismiss-alarms")]
    [CheckBerechtigung(BerechtigungsobjektId.EinstellungenFirmwareupdates)]
    public async Task<NoContent> DismissUpdateAlarmsAsync()
    {
        // Loads the open alarms of type NewVersionAvailable.
        var openAlarms = await alarmeManager.GetAlarmeAsync([Alarmtypen.NewVersionAvailable], null, null, false);
        // More than one such alarm is unexpected and gets logged, but all of them are still
        // acknowledged below.
        if (openAlarms.Count > 1)
        {
            LogMultipleOpenUpdateAlarms(openAlarms.Count);
        }

        // An empty list skips the acknowledgement call.
        if (openAlarms.Count > 0)
        {
            await alarmeManager.AlarmQuittierungAsync(openAlarms);
        }

        return TypedResults.NoContent();
    }

    private static Uri AppendToken(Uri uri, string token, string? culture = null)
    {
        // Setting Query on the UriBuilder below replaces any query already on the URI, so the
        // result is, for example, "?token=abc&culture=de" for token "abc" and culture "de".
        QueryString query = QueryString.Create("token", token);

        // important for translated release notes
        if (!string.IsNullOrWhiteSpace(culture))
        {
            query = query.Add("culture", culture);
        }

        UriBuilder builder = new(uri) { Query = query.ToUriComponent() };

        return builder.Uri;
    }

    /// <summary>
    /// Only major and minor are compared, so a difference only in patch or prerelease counts as
    /// Patch.
    /// </summary>
    private static UpdateKindDTO GetUpdateKind(SemVersion currentVersion, SemVersion updateVersion)
    {
        if (updateVersion.Major != currentVersion.Major)
        {
            return UpdateKindDTO.Major;
        }
        if (updateVersion.Minor != currentVersion.Minor)
        {
            return UpdateKindDTO.Minor;
        }
        return UpdateKindDTO.Patch;
    }

    private async Task<string?> RequestTokenAsync(string systemId, CancellationToken cancellationToken)
    {
        // A blank system id throws before the try block, so this exception is not turned into a
        // null token.
        ArgumentException.ThrowIfNullOrWhiteSpace(systemId);
        try
        {
            var token = await serviceHubClient.IssueTemporaryTokenAsync(systemId, cancellationToken);
            return token.Token;
        }
        catch (TaskCanceledException)
        {
            // A cancellation requested by the caller is rethrown; any other cancellation is
            // treated as a timeout.
            if (cancellationToken.IsCancellationRequested)
            {
                throw;
            }
            LogIssuingTokenTimedOut();
            return null;
        }
        catch (Exception ex)
        {
            // Every other failure is logged and swallowed, so the caller falls back to an empty
            // update list.
            LogCouldNotIssueToken(ex);
            return null;
        }
    }

    /// <summary>
    /// These logging methods are generated from their LoggerMessage attributes, and all of them log
    /// at Warning level.
    /// </summary>
    [LoggerMessage(Level = LogLevel.Warning, Message = "ServiceHub channel {Channel} does not contain any update.")]
    private partial void LogNoUpdate(string channel);

    [LoggerMessage(Level = LogLevel.Warning, Message = "Could not fetch ServiceHub info for channel {Channel}.")]
    private partial void LogCouldNotFetchChannelInfo(string channel);

    [LoggerMessage(Level = LogLevel.Warning, Message = "Could not fetch ServiceHub info for channel {Channel} due to timeout.")]
    private partial void LogCouldNotFetchChannelInfoTimedOut(string channel);

    [LoggerMessage(Level = LogLevel.Warning, Message = "Could not issue a temporary ServiceHub token. Will have no information on available updates.")]
    private partial void LogCouldNotIssueToken(Exception e);

    [LoggerMessage(Level = LogLevel.Warning, Message = "Issuing a temporary ServiceHub token timed out. Will have no information on available updates.")]
    private partial void LogIssuingTokenTimedOut();

    [LoggerMessage(Level = LogLevel.Warning, Message = "Expected at most one open NewVersionAvailable alarm, but found {Count}.")]
    private partial void LogMultipleOpenUpdateAlarms(int count);
}
