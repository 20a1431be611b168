using System.ComponentModel;
using System.IO;
using System.Security.Cryptography;
using CommunityToolkit.Mvvm.Messaging;
using evmeMex.Core;
using Semver;
using WixToolset.BootstrapperApplicationApi;

namespace evmeMex.DesignTime;

/// <summary>
/// Design-time controller whose members return canned data. Its event accessors are empty, so view
/// models can subscribe and unsubscribe freely without keeping any handler alive.
/// </summary>
class DesigntimeBAControllerDummy : IBootstrapperControl, INotifyPropertyChanged
{
    /// <summary>
    /// A zero handle means there is no native window behind the previewed UI.
    /// </summary>
    public nint WindowHandle => nint.Zero;

    /// <summary>
    /// Created once per controller by the initializer, so every read of Engine returns the same
    /// DummyEngine instance.
    /// </summary>
    public IEngine Engine { get; } = new DummyEngine();

    public IBootstrapperCommand Command { get; } = new DummyCommand();

    /// <summary>
    /// Settable so previews can switch intents. The change is not announced, because
    /// PropertyChanged keeps no subscribers.
    /// </summary>
    public Intent Intent { get; set; } = Intent.VersionChange;
    /// <summary>
    /// Compared with System.Version rules, 2.3.433 is greater than InstalledVersion 2.2.431: the
    /// majors match at 2 and the minor 3 beats 2. Previews therefore see a newer bundle over an
    /// installed one.
    /// </summary>
    public Version BundleVersion { get; } = new Version(2,3,433);
    public Version InstalledVersion { get; } = new Version(2,2,431);

    public SemVersion BundleDisplayVersion =>  SemVersion.Parse("");
    public SemVersion InstalledDisplayVersion => SemVersion.Parse("");
    public SemVersion DisplayVersion { get; } = SemVersion.Parse("");
    /// <summary>
    /// Defaults to true. A bound view reads the value once and is not refreshed when it is set
    /// later.
    /// </summary>
    public bool IsExpertMode { get; set; } = true;
    /// <summary>
    /// Both accessors are empty, so a subscription has no effect and no property change is ever
    /// reported to bindings.
    /// </summary>
    public event PropertyChangedEventHandler? PropertyChanged { add { } remove {} }
    /// <summary>
    /// The same empty add/remove pattern applies to every engine event from here to the end of the
    /// list. Handlers attached by pages are dropped and never invoked, so a preview stays on
    /// whatever state it was built with.
    /// </summary>
    public event EventHandler<DestroyEventArgs>? Destroy { add { } remove {} }
    public event EventHandler<StartupEventArgs>? Startup { add { } remove {} }
    public event EventHandler<ShutdownEventArgs>? Shutdown { add { } remove {} }
    public event EventHandler<DetectBeginEventArgs>? DetectBegin { add { } remove {} }
    public event EventHandler<DetectForwardCompatibleBundleEventArgs>? DetectForwardCompatibleBundle { add { } remove {} }
    public event EventHandler<DetectUpdateBeginEventArgs>? DetectUpdateBegin { add { } remove {} }
    public event EventHandler<DetectUpdateEventArgs>? DetectUpdate { add { } remove {} }
    public event EventHandler<DetectUpdateCompleteEventArgs>? DetectUpdateComplete { add { } remove {} }
    public event EventHandler<DetectRelatedBundleEventArgs>? DetectRelatedBundle { add { } remove {} }
    public event EventHandler<DetectPackageBeginEventArgs>? DetectPackageBegin { add { } remove {} }
    public event EventHandler<DetectCompatibleMsiPackageEventArgs>? DetectCompatibleMsiPackage { add { } remove {} }
    public event EventHandler<DetectRelatedMsiPackageEventArgs>? DetectRelatedMsiPackage { add { } remove {} }
    public event EventHandler<DetectPatchTargetEventArgs>? DetectPatchTarget { add { } remove {} }
    public event EventHandler<DetectMsiFeatureEventArgs>? DetectMsiFeature { add { } remove {} }
    public event EventHandler<DetectPackageCompleteEventArgs>? DetectPackageComplete { add { } remove {} }
    public event EventHandler<DetectCompleteEventArgs>? DetectComplete { add { } remove {} }
    public event EventHandler<PlanBeginEventArgs>? PlanBegin { add { } remove {} }
    public event EventHandler<PlanRelatedBundleEventArgs>? PlanRelatedBundle { add { } remove {} }
    public event EventHandler<PlanRelatedBundleTypeEventArgs>? PlanRelatedBundleType { add { } remove {} }
    public event EventHandler<PlanRollbackBoundaryEventArgs>? PlanRollbackBoundary { add { } remove {} }
    public event EventHandler<PlanPackageBeginEventArgs>? PlanPackageBegin { add { } remove {} }
    public event EventHandler<PlanCompatibleMsiPackageBeginEventArgs>? PlanCompatibleMsiPackageBegin { add { } remove {} }
    public event EventHandler<PlanCompatibleMsiPackageCompleteEventArgs>? PlanCompatibleMsiPackageComplete { add { } remove {} }
    public event EventHandler<PlanPatchTargetEventArgs>? PlanPatchTarget { add { } remove {} }
    public event EventHandler<PlanMsiFeatureEventArgs>? PlanMsiFeature { add { } remove {} }
    public event EventHandler<PlanMsiPackageEventArgs>? PlanMsiPackage { add { } remove {} }
    public event EventHandler<PlanPackageCompleteEventArgs>? PlanPackageComplete { add { } remove {} }
    public event EventHandler<PlannedCompatiblePackageEventArgs>? PlannedCompatiblePackage { add { } remove {} }
    public event EventHandler<PlannedPackageEventArgs>? PlannedPackage { add { } remove {} }
    public event EventHandler<PlanCompleteEventArgs>? PlanComplete { add { } remove {} }
    public event EventHandler<ApplyBeginEventArgs>? ApplyBegin { add { } remove {} }
    public event EventHandler<ElevateBeginEventArgs>? ElevateBegin { add { } remove {} }
    public event EventHandler<ElevateCompleteEventArgs>? ElevateComplete { add { } remove {} }
    public event EventHandler<ProgressEventArgs>? Progress { add { } remove {} }
    public event EventHandler<WixToolset.BootstrapperApplicationApi.ErrorEventArgs>? Error { add { } remove {} }
    public event EventHandler<RegisterBeginEventArgs>? RegisterBegin { add { } remove {} }
    public event EventHandler<RegisterCompleteEventArgs>? RegisterComplete { add { } remove {} }
    public event EventHandler<UnregisterBeginEventArgs>? UnregisterBegin { add { } remove {} }
    public event EventHandler<UnregisterCompleteEventArgs>? UnregisterComplete { add { } remove {} }
    public event EventHandler<CacheBeginEventArgs>? CacheBegin { add { } remove {} }
    public event EventHandler<CachePackageBeginEventArgs>? CachePackageBegin { add { } remove {} }
    public event EventHandler<CacheAcquireBeginEventArgs>? CacheAcquireBegin { add { } remove {} }
    public event EventHandler<CacheAcquireProgressEventArgs>? CacheAcquireProgress { add { } remove {} }
    public event EventHandler<CacheAcquireResolvingEventArgs>? CacheAcquireResolving { add { } remove {} }
    public event EventHandler<CacheAcquireCompleteEventArgs>? CacheAcquireComplete { add { } remove {} }
    public event EventHandler<CacheVerifyBeginEventArgs>? CacheVerifyBegin { add { } remove {} }
    public event EventHandler<CacheVerifyProgressEventArgs>? CacheVerifyProgress { add { } remove {} }
    public event EventHandler<CacheVerifyCompleteEventArgs>? CacheVerifyComplete { add { } remove {} }
    public event EventHandler<CachePackageCompleteEventArgs>? CachePackageComplete { add { } remove {} }
    public event EventHandler<CacheCompleteEventArgs>? CacheComplete { add { } remove {} }
    public event EventHandler<ExecuteBeginEventArgs>? ExecuteBegin { add { } remove {} }
    public event EventHandler<ExecutePackageBeginEventArgs>? ExecutePackageBegin { add { } remove {} }
    public event EventHandler<ExecutePatchTargetEventArgs>? ExecutePatchTarget { add { } remove {} }
    public event EventHandler<ExecuteMsiMessageEventArgs>? ExecuteMsiMessage { add { } remove {} }
    public event EventHandler<ExecuteFilesInUseEventArgs>? ExecuteFilesInUse { add { } remove {} }
    public event EventHandler<ExecutePackageCompleteEventArgs>? ExecutePackageComplete { add { } remove {} }
    public event EventHandler<ExecuteCompleteEventArgs>? ExecuteComplete { add { } remove {} }
    public event EventHandler<ApplyCompleteEventArgs>? ApplyComplete { add { } remove {} }
    public event EventHandler<ApplyDowngradeEventArgs>? ApplyDowngrade { add { } remove {} }
    public event EventHandler<ExecuteProgressEventArgs>? ExecuteProgress { add { } remove {} }
    public event EventHandler<LaunchApprovedExeBeginEventArgs>? LaunchApprovedExeBegin { add { } remove {} }
    public event EventHandler<LaunchApprovedExeCompleteEventArgs>? LaunchApprovedExeComplete { add { } remove {} }
    public event EventHandler<BeginMsiTransactionBeginEventArgs>? BeginMsiTransactionBegin { add { } remove {} }
    public event EventHandler<BeginMsiTransactionCompleteEventArgs>? BeginMsiTransactionComplete { add { } remove {} }
    public event EventHandler<CommitMsiTransactionBeginEventArgs>? CommitMsiTransactionBegin { add { } remove {} }
    public event EventHandler<CommitMsiTransactionCompleteEventArgs>? CommitMsiTransactionComplete { add { } remove {} }
    public event EventHandler<RollbackMsiTransactionBeginEventArgs>? RollbackMsiTransactionBegin { add { } remove {} }
    public event EventHandler<RollbackMsiTransactionCompleteEventArgs>? RollbackMsiTransactionComplete { add { } remove {} }
    public event EventHandler<PauseAutomaticUpdatesBeginEventArgs>? PauseAutomaticUpdatesBegin { add { } remove {} }
    public event EventHandler<PauseAutomaticUpdatesCompleteEventArgs>? PauseAutomaticUpdatesComplete { add { } remove {} }
    public event EventHandler<SystemRestorePointBeginEventArgs>? SystemRestorePointBegin { add { } remove {} }
    public event EventHandler<SystemRestorePointCompleteEventArgs>? SystemRestorePointComplete { add { } remove {} }
    public event EventHandler<PlanForwardCompatibleBundleEventArgs>? PlanForwardCompatibleBundle { add { } remove {} }
    public event EventHandler<CacheContainerOrPayloadVerifyBeginEventArgs>? CacheContainerOrPayloadVerifyBegin { add { } remove {} }
    public event EventHandler<CacheContainerOrPayloadVerifyProgressEventArgs>? CacheContainerOrPayloadVerifyProgress { add { } remove {} }
    public event EventHandler<CacheContainerOrPayloadVerifyCompleteEventArgs>? CacheContainerOrPayloadVerifyComplete { add { } remove {} }
    public event EventHandler<CachePayloadExtractBeginEventArgs>? CachePayloadExtractBegin { add { } remove {} }
    public event EventHandler<CachePayloadExtractProgressEventArgs>? CachePayloadExtractProgress { add { } remove {} }
    public event EventHandler<CachePayloadExtractCompleteEventArgs>? CachePayloadExtractComplete { add { } remove {} }
    public event EventHandler<PlanRestoreRelatedBundleEventArgs>? PlanRestoreRelatedBundle { add { } remove {} }
    public event EventHandler<ExecuteProcessCancelEventArgs>? ExecuteProcessCancel { add { } remove {} }
    public event EventHandler<DetectRelatedBundlePackageEventArgs>? DetectRelatedBundlePackage { add { } remove {} }
    public event EventHandler<CachePackageNonVitalValidationFailureEventArgs>? CachePackageNonVitalValidationFailure { add { } remove {} }

    /// <summary>
    /// Returns an already completed task, so an awaiting caller resumes at once and no window is
    /// closed.
    /// </summary>
    public Task CloseMainWindowAsync()
    {
        return Task.CompletedTask;
    }

    public void RequestAttention()
    {
    }

    public void RequestRestart()
    {
    }

    /// <summary>
    /// Always succeeds and builds the name from the id. For example, "Pkg1" gives "TestName_Pkg1".
    /// A null id gives "TestName_", because string concatenation treats null as empty.
    /// </summary>
    public bool TryGetPackageName(string packageId, out string packageName)
    {
        packageName = "TestName_" +  packageId;
        return true;
    }

    /// <summary>
    /// Constant id, so any code that looks up the primary package at design time always sees this
    /// same value.
    /// </summary>
    public string PrimaryPackageID { get => "DesignTimeDummyBundle";}
    /// <summary>
    /// Has no initializer, so it starts at the enum's default value until set.
    /// </summary>
    public RelatedOperation PrimaryPackageOperation { get; set; }
    public IServiceProvider Services { get; set; }
}

/// <summary>
/// Fixed launch command describing a full-UI install with no resume, no related-bundle relation and
/// no passthrough. Its path properties are empty strings.
/// </summary>
class DummyCommand : IBootstrapperCommand
{
    public LaunchAction Action => LaunchAction.Install;

    public Display Display => Display.Full;

    public string CommandLine => string.Empty;

    public int CmdShow => 0;

    public ResumeType Resume => ResumeType.None;

    public nint SplashScreen => nint.Zero;

    public RelationType Relation => RelationType.None;

    public bool Passthrough => false;

    public string LayoutDirectory => string.Empty;

    public string BootstrapperWorkingFolder => string.Empty;

    public string BootstrapperApplicationDataPath => string.Empty;

    public IMbaCommand ParseCommandLine()
    {
        throw new NotImplementedException();
    }
}

class DummyEngine : IEngine
{
    public int PackageCount => throw new NotImplementedException();

    public void Apply(nint hwndParent)
    {
    }

    public void CloseSplashScreen()
    {
    }

    /// <summary>
    /// Returns 0 for every pair, so any two versions compare as equal and version-ordering branches
    /// take their "same version" path.
    /// </summary>
    public int CompareVersions(string version1, string version2)
    {
        return 0;
    }

    /// <summary>
    /// Reports every name as present, even though no variable store exists behind it.
    /// </summary>
    public bool ContainsVariable(string name)
    {
        return true;
    }

    public void Detect()
    {
    }

    public void Detect(nint hwndParent)
    {
    }

    /// <summary>
    /// Reports success without elevating anything, so callers continue as if elevation was granted.
    /// </summary>
    public bool Elevate(nint hwndParent)
    {
        return true;
    }

    /// <summary>
    /// Returns an empty string for any input rather than an escaped copy.
    /// </summary>
    public string EscapeString(string input)
    {
        return string.Empty;
    }

    /// <summary>
    /// Every condition evaluates to false, so any UI gated on a condition takes its false branch.
    /// </summary>
    public bool EvaluateCondition(string condition)
    {
        return false;
    }

    /// <summary>
    /// Returns an empty string whatever the format, so formatted text in previews is blank.
    /// </summary>
    public string FormatString(string format)
    {
        return string.Empty;
    }

    public string GetRelatedBundleVariable(string bundleId, string name)
    {
        return string.Empty;
    }

    /// <summary>
    /// Every numeric variable reads as 0.
    /// </summary>
    public long GetVariableNumeric(string name)
    {
        return 0;
    }

    /// <summary>
    /// Builds a fresh one-character SecureString on each call and does not make it read-only. The
    /// caller receives a new object each time and is responsible for disposing it.
    /// </summary>
    public System.Security.SecureString GetVariableSecureString(string name)
    {
        var s = new System.Security.SecureString();
        s.AppendChar('0');
        return s;
    }

    public string GetVariableString(string name)
    {
        // GetInt32(n) returns a value from 0 up to n - 1, so results look like "WixVar4071". The
        // same name can give a different string on each call, and bindings that read twice may
        // show different text.
        return "WixVar" + RandomNumberGenerator.GetInt32(12312);
    }

    public string GetVariableVersion(string name)
    {
        return string.Empty;
    }

    public void LaunchApprovedExe(nint hwndParent, string approvedExeForElevationId, string arguments)
    {
    }

    public void LaunchApprovedExe(nint hwndParent, string approvedExeForElevationId, string arguments, int waitForInputIdleTimeout)
    {
    }

    public void Log(LogLevel level, string message)
    {
    }

    public void Plan(LaunchAction action)
    {
    }

    public void Quit(int exitCode)
    {
    }

    /// <summary>
    /// Returns 0 without sending anything to a parent engine.
    /// </summary>
    public int SendEmbeddedError(int errorCode, string message, int uiHint)
    {
        return 0;
    }

    public int SendEmbeddedProgress(int progressPercentage, int overallPercentage)
    {
        return 0;
    }

    public void SetDownloadSource(string packageOrContainerId, string payloadId, string url, string user, string password)
    {
    }

    public void SetLocalSource(string packageOrContainerId, string payloadId, string path)
    {
    }

    public void SetUpdate(string localSource, string downloadSource, long size, UpdateHashType hashType, string hash, string updatePackageId)
    {
    }

    public void SetUpdateSource(string url)
    {
    }

    /// <summary>
    /// The value is discarded, so GetVariableNumeric still returns 0 afterwards.
    /// </summary>
    public void SetVariableNumeric(string name, long value)
    {
    }

    public void SetVariableString(string name, System.Security.SecureString value, bool formatted)
    {
    }

    /// <summary>
    /// Discarded as well. GetVariableString keeps returning its random "WixVar" strings regardless
    /// of what was set.
    /// </summary>
    public void SetVariableString(string name, string? value, bool formatted)
    {
    }

    public void SetVariableVersion(string name, string? value)
    {
    }
}

/// <summary>
/// The log list is always empty. RegisterLogFile drops the file it is given, so registered logs
/// never appear in LogFiles.
/// </summary>
class DummyLogCollector : ILogCollector
{
    public IEnumerable<FileInfo> LogFiles => Array.Empty<FileInfo>();

    public void RegisterLogFile(FileInfo logFile)
    {
    }
}
