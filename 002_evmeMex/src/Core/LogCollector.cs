using System.IO;
using WixToolset.BootstrapperApplicationApi;

namespace evmeMex.Core;

internal class LogCollector : IDisposable, ILogCollector
{
    private readonly IBootstrapperControl _baControl;
    private readonly List<FileInfo> _logFiles;
    private readonly List<string> _plannedPackageIds;

    /// <summary>
    ///     Initializes the collector and automatically registers itself to receive package planning events.
    ///     This allows the collector to pre-emptively determine exactly which package and rollback log paths
    ///     WiX intends to write to for all packages in the bundle.
    /// </summary>
    /// <param name="baControl">The bootstrapper application control interface for querying engine state.</param>
    /// <exception cref="ArgumentNullException">
    ///     Thrown when the <paramref name="baControl" /> parameter is <see langword="null" />.
    /// </exception>
    public LogCollector(IBootstrapperControl baControl)
    {
        _logFiles = [];
        _plannedPackageIds = [];

        // The event handlers keep this collector reachable until Dispose unsubscribes them.
        _baControl = baControl ?? throw new ArgumentNullException(nameof(baControl));
        _baControl.PlanPackageComplete += OnPlanPackageComplete;
        _baControl.PlanComplete += OnPlanComplete;
    }

    public IEnumerable<FileInfo> LogFiles => _logFiles;

    /// <summary>
    ///     Records the id of each package included in the installation plan.
    /// </summary>
    private void OnPlanPackageComplete(object? sender, PlanPackageCompleteEventArgs e) => _plannedPackageIds.Add(e.PackageId);

    /// <summary>
    /// The per-package events arrive before PlanComplete, so the id list is complete by the time
    /// this runs. The list is never cleared, so each completed plan registers every id gathered so
    /// far.
    /// </summary>
    private void OnPlanComplete(object? sender, PlanCompleteEventArgs e)
    {
        // Only proceed if the planning phase completed successfully
        if (e.Status < 0)
        {
            // A negative status means planning failed, and then no paths are registered.
            return;
        }

        // Populate the metadata for every package processed during planning
        foreach (var pkgId in _plannedPackageIds)
        {
            // Derive standard variables WiX sets up for packages
            TryRegisterLogVariable($"WixBundleLog_{pkgId}");
            // A package may have no rollback log, in which case this lookup has nothing to add.
            TryRegisterLogVariable($"WixBundleRollbackLog_{pkgId}");
        }
    }

    private void TryRegisterLogVariable(string variableName)
    {
        try
        {
            // A missing variable throws instead of returning empty, and the catch turns that into
            // a debug log line.
            var path = _baControl.Engine.GetVariableString(variableName);
            if (!string.IsNullOrEmpty(path))
            {
                // The file may not exist yet; FileInfo only records the path.
                RegisterLogFile(new FileInfo(path));
            }
        }
        catch
        {
            // Variables might not exist if specific packages were skipped or conditioned out
            _baControl.Engine.Log(LogLevel.Debug, $"Failed to get variable {variableName}");
        }
    }


    /// <summary>
    /// Paths are not deduplicated.
    /// </summary>
    public void RegisterLogFile(FileInfo logFile) => _logFiles.Add(logFile);

    public void Dispose()
    {
        // This removes the subscriptions so the engine no longer calls into a disposed collector.
        _baControl.PlanPackageComplete -= OnPlanPackageComplete;
        _baControl.PlanComplete -= OnPlanComplete;
    }
}
