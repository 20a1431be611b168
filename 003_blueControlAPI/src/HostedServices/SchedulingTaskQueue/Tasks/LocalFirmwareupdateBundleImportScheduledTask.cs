/*
 * Imports firmware update bundle files from two local folders into the firmware update store, once
 * at startup and then daily. ExecuteAsync resolves the logger, settings, firmware manager and
 * system principal from the environment. It builds the same subfolder path under the application
 * base directory and under the configured application data folder, and passes each in turn to
 * ImportBundlesFromFolderAsync. That helper reads each *.blueevoupdate file into a ByteString,
 * hands it to the manager and logs every returned update, or notes that none came back. Any
 * exception ends the run and is logged once as a task failure.
 */
using System.IO;
using Google.Protobuf;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Logging;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue.Tasks;

internal sealed partial class LocalFirmwareupdateBundleImportScheduledTask : AnlagenScheduledTask
{
    /// <summary>
    /// The same subfolder name is appended to both the base directory and the application data
    /// folder.
    /// </summary>
    internal const string FirmwareupdatesFolderName = "firmwareupdates";

    public override bool RunOnStartup => true;

    /// <summary>
    /// The next run is exactly one day after baseTime; for example, a base of 08:15 gives 08:15 on
    /// the following day. Together with RunOnStartup, the import runs at start and then daily.
    /// </summary>
    public override DateTime? GetNextOccurrence(DateTime baseTime)
    {
        return baseTime.AddDays(1);
    }

    public override async Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken cancellationToken)
    {
        var logger = apiEnvironment.ResolveService<ILogger<LocalFirmwareupdateBundleImportScheduledTask>>();
        // A single try covers both folders, so an exception while importing from the first folder
        // also skips the second. The failure is logged and not rethrown.
        try
        {
            var appSettings = apiEnvironment.ResolveService<IOptions<AppSettings>>();
            var firmwareupdatesManager = apiEnvironment.ResolveService<IFirmwareupdatesManager>();
            var principal = apiEnvironment.GetSystemUserPrincipal();

            var firmwareupdatesFolder = Path.Combine(AppContext.BaseDirectory, FirmwareupdatesFolderName);
            var applicationDataFirmwareupdatesFolder = Path.Combine(appSettings.Value.ApplicationDataFolder, FirmwareupdatesFolderName);

            // The base directory folder is processed before the application data folder.
            await ImportBundlesFromFolderAsync(firmwareupdatesFolder, firmwareupdatesManager, principal, logger, cancellationToken);
            await ImportBundlesFromFolderAsync(applicationDataFirmwareupdatesFolder, firmwareupdatesManager, principal, logger, cancellationToken);
        }
        catch (Exception ex)
        {
            logger.LogExecutionOfTaskFailed(ex, nameof(LocalFirmwareupdateBundleImportScheduledTask));
        }
    }

    private static async Task ImportBundlesFromFolderAsync(string firmwareupdatesFolder, IFirmwareupdatesManager firmwareupdatesManager, Interface.Helper.Authentication.IBlueControlPrincipal principal, ILogger logger, CancellationToken cancellationToken)
    {
        // A missing folder is only logged at Debug level. Returning lets the caller go on to the
        // other folder.
        if (!Directory.Exists(firmwareupdatesFolder))
        {
            LogFirmwareupdatesFolderNotFound(logger, firmwareupdatesFolder);
            return;
        }

        // No SearchOption is given, so only files directly in the folder are read and subfolders
        // are not searched.
        foreach (var bundleFile in Directory.EnumerateFiles(firmwareupdatesFolder, "*.blueevoupdate"))
        {
            // Cancellation is checked between files, so a requested stop ends the loop before the
            // next bundle is opened. The exception then reaches the catch in ExecuteAsync.
            cancellationToken.ThrowIfCancellationRequested();
            LogImportingLocalFirmwareupdateBundle(logger, bundleFile);

            // await using disposes the stream at the end of each iteration, so each file handle is
            // released before the next bundle is opened.
            await using var stream = File.OpenRead(bundleFile);
            // The whole file is read into memory as one ByteString, the form the manager's import
            // method takes.
            var data = await ByteString.FromStreamAsync(stream, cancellationToken);
            var importedFirmwareupdates = await firmwareupdatesManager.ImportFirmwareupdateBundleAsync(data, principal);
            foreach (var importedFirmwareupdate in importedFirmwareupdates)
            {
                LogImportedFirmwareupdate(logger, importedFirmwareupdate.FwVersion, importedFirmwareupdate.Dateiname);
            }

            // The loop above logs nothing when no updates come back, so an empty result gets its
            // own Information entry.
            if (importedFirmwareupdates.Count == 0)
            {
                LogNoFirmwareupdatesImported(logger, bundleFile);
            }
        }
    }

    /// <summary>
    /// These are source-generated log methods. Module defaults to the scheduler service name and
    /// fills the {Module} placeholder, so callers pass only the logger and the values.
    /// </summary>
    [LoggerMessage(
        Level = LogLevel.Debug,
        Message = "{Module} Firmwareupdates folder {folder} does not exist, skipping import")]
    private static partial void LogFirmwareupdatesFolderNotFound(ILogger logger, string folder, string Module = "SchedulerHostedService");

    [LoggerMessage(
        Level = LogLevel.Debug,
        Message = "{Module} Importing local firmwareupdate bundle {file}")]
    private static partial void LogImportingLocalFirmwareupdateBundle(ILogger logger, string file, string Module = "SchedulerHostedService");

    [LoggerMessage(
        Level = LogLevel.Information,
        Message = "{Module} Imported firmwareupdate {version} ({file})")]
    private static partial void LogImportedFirmwareupdate(ILogger logger, string version, string file, string Module = "SchedulerHostedService");

    [LoggerMessage(
        Level = LogLevel.Information,
        Message = "{Module} No new firmwareupdates found in local firmwareupdate bundle {file}")]
    private static partial void LogNoFirmwareupdatesImported(ILogger logger, string file, string Module = "SchedulerHostedService");
}
