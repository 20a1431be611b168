// Stand-in for the WiX Burn engine API, which is a host program not served here.
namespace WixToolset.BootstrapperApplicationApi;

/// <summary>
/// Base of a managed bootstrapper application. The engine calls the On... methods for its callbacks;
/// each raises the event of the same name. This stand-in holds only the On... methods that evmeMex
/// overrides.
/// </summary>
public abstract class BootstrapperApplication
{
    /// <summary>The engine that hosts this application; set by the engine when it starts the application.</summary>
    protected IEngine engine = null!;

    /// <summary>Runs the application; the engine waits for it to return.</summary>
    protected abstract void Run();

    /// <summary>Called first, with the command the engine was started with.</summary>
    protected virtual void OnCreate(CreateEventArgs args)
    {
    }

    /// <summary>
    /// Nothing in this stub calls these On... methods or assigns engine, so engine stays null
    /// unless a subclass sets it.
    /// </summary>
    protected virtual void OnShutdown(ShutdownEventArgs args) => Shutdown?.Invoke(this, args);

    protected virtual void OnDetectRelatedBundle(DetectRelatedBundleEventArgs args) => DetectRelatedBundle?.Invoke(this, args);

    protected virtual void OnDetectRelatedMsiPackage(DetectRelatedMsiPackageEventArgs args) => DetectRelatedMsiPackage?.Invoke(this, args);

    protected virtual void OnDetectPackageComplete(DetectPackageCompleteEventArgs args) => DetectPackageComplete?.Invoke(this, args);

    protected virtual void OnDetectComplete(DetectCompleteEventArgs args) => DetectComplete?.Invoke(this, args);

    protected virtual void OnPlanBegin(PlanBeginEventArgs args) => PlanBegin?.Invoke(this, args);

    protected virtual void OnPlanPackageBegin(PlanPackageBeginEventArgs args) => PlanPackageBegin?.Invoke(this, args);

    protected virtual void OnPlanMsiPackage(PlanMsiPackageEventArgs args) => PlanMsiPackage?.Invoke(this, args);

    protected virtual void OnError(ErrorEventArgs args) => Error?.Invoke(this, args);

    protected virtual void OnApplyComplete(ApplyCompleteEventArgs args) => ApplyComplete?.Invoke(this, args);

    protected virtual void OnExecuteProgress(ExecuteProgressEventArgs args) => ExecuteProgress?.Invoke(this, args);

#pragma warning disable CS0067 // The remaining events are raised by the engine, which is not here.
    /// <summary>
    /// Only the eleven events that have an On... method above can fire here, and only when a
    /// subclass calls that method. In WiX each of these events has its own protected virtual On...
    /// method that the engine's callback runs. Handlers on Destroy, Startup, Progress and the rest
    /// therefore never run in this stub.
    /// </summary>
    public event EventHandler<DestroyEventArgs>? Destroy;
    public event EventHandler<StartupEventArgs>? Startup;
    public event EventHandler<ShutdownEventArgs>? Shutdown;
    public event EventHandler<DetectBeginEventArgs>? DetectBegin;
    public event EventHandler<DetectForwardCompatibleBundleEventArgs>? DetectForwardCompatibleBundle;
    public event EventHandler<DetectUpdateBeginEventArgs>? DetectUpdateBegin;
    public event EventHandler<DetectUpdateEventArgs>? DetectUpdate;
    public event EventHandler<DetectUpdateCompleteEventArgs>? DetectUpdateComplete;
    public event EventHandler<DetectRelatedBundleEventArgs>? DetectRelatedBundle;
    public event EventHandler<DetectPackageBeginEventArgs>? DetectPackageBegin;
    public event EventHandler<DetectCompatibleMsiPackageEventArgs>? DetectCompatibleMsiPackage;
    public event EventHandler<DetectRelatedMsiPackageEventArgs>? DetectRelatedMsiPackage;
    public event EventHandler<DetectPatchTargetEventArgs>? DetectPatchTarget;
    public event EventHandler<DetectMsiFeatureEventArgs>? DetectMsiFeature;
    public event EventHandler<DetectPackageCompleteEventArgs>? DetectPackageComplete;
    public event EventHandler<DetectCompleteEventArgs>? DetectComplete;
    public event EventHandler<PlanBeginEventArgs>? PlanBegin;
    public event EventHandler<PlanRelatedBundleEventArgs>? PlanRelatedBundle;
    public event EventHandler<PlanRelatedBundleTypeEventArgs>? PlanRelatedBundleType;
    public event EventHandler<PlanRollbackBoundaryEventArgs>? PlanRollbackBoundary;
    public event EventHandler<PlanPackageBeginEventArgs>? PlanPackageBegin;
    public event EventHandler<PlanCompatibleMsiPackageBeginEventArgs>? PlanCompatibleMsiPackageBegin;
    public event EventHandler<PlanCompatibleMsiPackageCompleteEventArgs>? PlanCompatibleMsiPackageComplete;
    public event EventHandler<PlanPatchTargetEventArgs>? PlanPatchTarget;
    public event EventHandler<PlanMsiFeatureEventArgs>? PlanMsiFeature;
    public event EventHandler<PlanMsiPackageEventArgs>? PlanMsiPackage;
    public event EventHandler<PlanPackageCompleteEventArgs>? PlanPackageComplete;
    public event EventHandler<PlannedCompatiblePackageEventArgs>? PlannedCompatiblePackage;
    public event EventHandler<PlannedPackageEventArgs>? PlannedPackage;
    public event EventHandler<PlanCompleteEventArgs>? PlanComplete;
    public event EventHandler<ApplyBeginEventArgs>? ApplyBegin;
    public event EventHandler<ElevateBeginEventArgs>? ElevateBegin;
    public event EventHandler<ElevateCompleteEventArgs>? ElevateComplete;
    public event EventHandler<ProgressEventArgs>? Progress;
    public event EventHandler<ErrorEventArgs>? Error;
    public event EventHandler<RegisterBeginEventArgs>? RegisterBegin;
    public event EventHandler<RegisterCompleteEventArgs>? RegisterComplete;
    public event EventHandler<UnregisterBeginEventArgs>? UnregisterBegin;
    public event EventHandler<UnregisterCompleteEventArgs>? UnregisterComplete;
    public event EventHandler<CacheBeginEventArgs>? CacheBegin;
    public event EventHandler<CachePackageBeginEventArgs>? CachePackageBegin;
    public event EventHandler<CacheAcquireBeginEventArgs>? CacheAcquireBegin;
    public event EventHandler<CacheAcquireProgressEventArgs>? CacheAcquireProgress;
    public event EventHandler<CacheAcquireResolvingEventArgs>? CacheAcquireResolving;
    public event EventHandler<CacheAcquireCompleteEventArgs>? CacheAcquireComplete;
    public event EventHandler<CacheVerifyBeginEventArgs>? CacheVerifyBegin;
    public event EventHandler<CacheVerifyProgressEventArgs>? CacheVerifyProgress;
    public event EventHandler<CacheVerifyCompleteEventArgs>? CacheVerifyComplete;
    public event EventHandler<CachePackageCompleteEventArgs>? CachePackageComplete;
    public event EventHandler<CacheCompleteEventArgs>? CacheComplete;
    public event EventHandler<ExecuteBeginEventArgs>? ExecuteBegin;
    public event EventHandler<ExecutePackageBeginEventArgs>? ExecutePackageBegin;
    public event EventHandler<ExecutePatchTargetEventArgs>? ExecutePatchTarget;
    public event EventHandler<ExecuteMsiMessageEventArgs>? ExecuteMsiMessage;
    public event EventHandler<ExecuteFilesInUseEventArgs>? ExecuteFilesInUse;
    public event EventHandler<ExecutePackageCompleteEventArgs>? ExecutePackageComplete;
    public event EventHandler<ExecuteCompleteEventArgs>? ExecuteComplete;
    public event EventHandler<ApplyCompleteEventArgs>? ApplyComplete;
    public event EventHandler<ApplyDowngradeEventArgs>? ApplyDowngrade;
    public event EventHandler<ExecuteProgressEventArgs>? ExecuteProgress;
    public event EventHandler<LaunchApprovedExeBeginEventArgs>? LaunchApprovedExeBegin;
    public event EventHandler<LaunchApprovedExeCompleteEventArgs>? LaunchApprovedExeComplete;
    public event EventHandler<BeginMsiTransactionBeginEventArgs>? BeginMsiTransactionBegin;
    public event EventHandler<BeginMsiTransactionCompleteEventArgs>? BeginMsiTransactionComplete;
    public event EventHandler<CommitMsiTransactionBeginEventArgs>? CommitMsiTransactionBegin;
    public event EventHandler<CommitMsiTransactionCompleteEventArgs>? CommitMsiTransactionComplete;
    public event EventHandler<RollbackMsiTransactionBeginEventArgs>? RollbackMsiTransactionBegin;
    public event EventHandler<RollbackMsiTransactionCompleteEventArgs>? RollbackMsiTransactionComplete;
    public event EventHandler<PauseAutomaticUpdatesBeginEventArgs>? PauseAutomaticUpdatesBegin;
    public event EventHandler<PauseAutomaticUpdatesCompleteEventArgs>? PauseAutomaticUpdatesComplete;
    public event EventHandler<SystemRestorePointBeginEventArgs>? SystemRestorePointBegin;
    public event EventHandler<SystemRestorePointCompleteEventArgs>? SystemRestorePointComplete;
    public event EventHandler<PlanForwardCompatibleBundleEventArgs>? PlanForwardCompatibleBundle;
    public event EventHandler<CacheContainerOrPayloadVerifyBeginEventArgs>? CacheContainerOrPayloadVerifyBegin;
    public event EventHandler<CacheContainerOrPayloadVerifyProgressEventArgs>? CacheContainerOrPayloadVerifyProgress;
    public event EventHandler<CacheContainerOrPayloadVerifyCompleteEventArgs>? CacheContainerOrPayloadVerifyComplete;
    public event EventHandler<CachePayloadExtractBeginEventArgs>? CachePayloadExtractBegin;
    public event EventHandler<CachePayloadExtractProgressEventArgs>? CachePayloadExtractProgress;
    public event EventHandler<CachePayloadExtractCompleteEventArgs>? CachePayloadExtractComplete;
    public event EventHandler<PlanRestoreRelatedBundleEventArgs>? PlanRestoreRelatedBundle;
    public event EventHandler<ExecuteProcessCancelEventArgs>? ExecuteProcessCancel;
    public event EventHandler<DetectRelatedBundlePackageEventArgs>? DetectRelatedBundlePackage;
    public event EventHandler<CachePackageNonVitalValidationFailureEventArgs>? CachePackageNonVitalValidationFailure;
#pragma warning restore CS0067
}
