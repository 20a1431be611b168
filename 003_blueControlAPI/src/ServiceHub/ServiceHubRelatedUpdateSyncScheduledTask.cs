/*
 * Once a day, and also at startup, asks ServiceHub for the details of the running product version
 * and brings each required related product up to date. For each one it compares the stored
 * installed version with the offered version, downloads and imports the firmware bundle when
 * needed, then records the offered version. Network failures while fetching the details end the
 * run quietly. Failures for a single related product are logged and the loop moves on.
 */
namespace blueControlAPI.ServiceHub;

using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Google.Protobuf;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Semver;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

internal sealed partial class ServiceHubRelatedUpdateSyncScheduledTask : blueControlAPI.HostedServices.SchedulingTaskQueue.AnlagenScheduledTask
{
    public override bool RunOnStartup => true;
    /// <summary>
    /// Read as a five-field cron expression, this fires at 03:10 every day.
    /// </summary>
    protected override String Schedule => "10 3 * * *";

    public override async Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken cancellationToken = default)
    {
        var logger = apiEnvironment.ResolveService<ILogger<ServiceHubRelatedUpdateSyncScheduledTask>>();
        var options = apiEnvironment.ResolveService<IOptions<ServiceHubOptions>>();
        var serviceHubClient = apiEnvironment.ResolveService<ServiceHubClient>();
        var timeProvider = apiEnvironment.ResolveService<TimeProvider>();

        var mainProductCode = options.Value.ProductCode;
        var currentVersion = SoftwareVersions.DisplayVersion.ToString();

        // Reachable separates two cases: the hub could not be contacted, or it answered without
        // details for this version.
        var (reachable, versionDetails) = await FetchCurrentVersionDetailsAsync(serviceHubClient, logger, mainProductCode, currentVersion, cancellationToken);
        if (versionDetails is null)
        {
            // An unreachable hub has already been logged inside the fetch helper, so only the
            // reachable-but-unknown case is logged here.
            if (reachable)
            {
                LogVersionNotFoundInRegistry(logger, mainProductCode, currentVersion);
            }
            return;
        }

        var productDataManager = apiEnvironment.ResolveService<IServiceHubProductDataManager>();
        var firmwareupdatesManager = apiEnvironment.ResolveService<IFirmwareupdatesManager>();

        var imported = 0;
        // Only updates of kind Required are processed. Other kinds are skipped but still counted
        // in the final summary.
        foreach (var related in versionDetails.RelatedUpdates.Where(u => u.Kind == ServiceHubRelatedUpdateKind.Required))
        {
            // Each related product has its own try block, so one failed download or import does
            // not stop the rest.
            try
            {
                var stored = await productDataManager.GetByProductCodeAsync(related.ProductCode, cancellationToken);
                // The download is skipped only when a stored record exists, both versions parse as
                // strict SemVer, and the offered version is not newer. For example, installed
                // 1.2.0 and offered 1.2.0 compare as 0 and are skipped, while offered 1.3.0
                // compares above 0 and is fetched. A missing record or an unparsable version such
                // as "1.2" always leads to a download.
                if (stored is not null && SemVersion.TryParse(stored.InstalledVersion, SemVersionStyles.Strict, out var installed)
                                       && SemVersion.TryParse(related.Version, SemVersionStyles.Strict, out var repoVersion)
                                       && repoVersion.ComparePrecedenceTo(installed) <= 0)
                {
                    LogRelatedProductAlreadyUpToDate(logger, related.ProductCode, related.Version, stored.InstalledVersion);
                    continue;
                }

                var bundle = await DownloadFirmwareBundleAsync(logger, serviceHubClient, related, cancellationToken);
                // Null means the download helper caught a network error, and an empty array means
                // nothing was delivered. Neither case writes a record, so the product is retried
                // on the next run.
                if (bundle is null || bundle.Length == 0)
                {
                    LogVersionNotFoundInRegistry(logger, related.ProductCode, related.Version);
                    continue;
                }

                // The import runs as the system user principal, and the bundle bytes are copied
                // into a protobuf ByteString.
                var importResult = await firmwareupdatesManager.ImportFirmwareupdateBundleAsync(ByteString.CopyFrom(bundle), apiEnvironment.GetSystemUserPrincipal());
                if (importResult is { Count: > 0 })
                {
                    LogRelatedProductImported(logger, related.ProductCode, related.Version, importResult.Count);
                    imported += importResult.Count;
                }
                else
                {
                    LogRelatedProductNoUpdatesImported(logger, related.ProductCode, related.Version);
                }

                // The version is recorded even when the import added no updates. Once both
                // versions parse, the same bundle is not downloaded again on later runs.
                await productDataManager.UpsertAsync(new Datamodell.DbModell.ServiceHubProduct
                {
                    ProductCode = related.ProductCode,
                    InstalledVersion = related.Version,
                    InstalledDate = timeProvider.GetUtcNow().UtcDateTime,
                }, cancellationToken);
            }
            catch (Exception ex)
            {
                LogImportFailed(logger, ex, related.ProductCode, related.Version);
            }
        }

        // The first count is every related update, of any kind. The second is the total number of
        // firmware updates imported, not the number of products.
        LogSyncCompleted(logger, versionDetails.RelatedUpdates.Count, imported);
    }

    /// <summary>
    /// Only HttpRequestException and TaskCanceledException are turned into an unreachable result.
    /// Any other exception propagates out of ExecuteAsync.
    /// </summary>
    private async Task<(bool Reachable, ServiceHubVersionDetails? Details)> FetchCurrentVersionDetailsAsync(ServiceHubClient serviceHubClient, ILogger logger, String mainProductCode, String currentVersion, CancellationToken cancellationToken)
    {
        try
        {
            var details = await serviceHubClient.GetVersionDetailsAsync(mainProductCode, currentVersion, cancellationToken);
            return (true, details);
        }
        catch (Exception ex) when (ex is HttpRequestException or TaskCanceledException)
        {
            LogServiceHubUnreachable(logger, ex, mainProductCode, currentVersion);
            return (false, null);
        }
    }

    /// <summary>
    /// Returns null after logging when the download fails with one of the two network-style
    /// exceptions. Other exceptions reach the caller's per-product catch.
    /// </summary>
    private async Task<byte[]?> DownloadFirmwareBundleAsync(ILogger logger, ServiceHubClient serviceHubClient, ServiceHubRelatedUpdate related, CancellationToken cancellationToken)
    {
        try
        {
            return await serviceHubClient.DownloadVersionAsync(related.ProductCode, related.Version, cancellationToken);
        }
        catch (Exception ex) when (ex is HttpRequestException or TaskCanceledException)
        {
            LogDownloadFailed(logger, ex, related.ProductCode, related.Version);
            return null;
        }
    }

    /// <summary>
    /// These are LoggerMessage source-generated partial methods, which supply the bodies.
    /// Parameters whose names match the placeholders fill the message template, and an Exception
    /// parameter is attached as the logged exception.
    /// </summary>
    [LoggerMessage(Level = LogLevel.Warning, Message = "ServiceHub for product '{ProductCode}' v{Version} is unreachable.")]
    private static partial void LogServiceHubUnreachable(ILogger logger, Exception ex, String productCode, String version);

    [LoggerMessage(Level = LogLevel.Information, Message = "Version '{Version}' of '{ProductCode}' not found in ServiceHub registry.")]
    private static partial void LogVersionNotFoundInRegistry(ILogger logger, String productCode, String version);

    [LoggerMessage(Level = LogLevel.Information, Message = "Related product '{ProductCode}' v{Version} is already up to date (installed: v'{InstalledVersion}').")]
    private static partial void LogRelatedProductAlreadyUpToDate(ILogger logger, String productCode, String version, String installedVersion);

    [LoggerMessage(Level = LogLevel.Warning, Message = "Download of '{ProductCode}' v{Version} failed.")]
    private static partial void LogDownloadFailed(ILogger logger, Exception ex, String productCode, String version);

    [LoggerMessage(Level = LogLevel.Information, Message = "'{ProductCode}' v{Version} imported ({Count} firmware updates).")]
    private static partial void LogRelatedProductImported(ILogger logger, String productCode, String version, Int32 count);

    [LoggerMessage(Level = LogLevel.Information, Message = "'{ProductCode}' v{Version} contained no new firmware updates.")]
    private static partial void LogRelatedProductNoUpdatesImported(ILogger logger, String productCode, String version);

    [LoggerMessage(Level = LogLevel.Error, Message = "Import of '{ProductCode}' v{Version} failed.")]
    private static partial void LogImportFailed(ILogger logger, Exception ex, String productCode, String version);

    /// <summary>
    /// Written once at the end of a run that obtained version details. It is not written when the
    /// hub was unreachable or did not know the version.
    /// </summary>
    [LoggerMessage(Level = LogLevel.Information, Message = "Sync completed. {RelatedCount} related products checked, {ImportedCount} imported.")]
    private static partial void LogSyncCompleted(ILogger logger, Int32 relatedCount, Int32 importedCount);
}
