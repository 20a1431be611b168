/*
 * Defines what the installer UI uses to drive a WiX bundle. It exposes the engine and launch
 * command, the user's chosen intent, version data for the bundle and for any installed copy, and a
 * service provider. It also re-raises the engine callbacks as .NET events, grouped into the
 * detect, plan and apply phases, so pages subscribe here rather than to the engine. Because it
 * extends INotifyPropertyChanged, bound views can watch the settable values such as Intent and
 * IsExpertMode.
 */
using System;
using System.Threading.Tasks;
using System.ComponentModel;
using WixToolset.BootstrapperApplicationApi;
using Semver;

namespace evmeMex.Core;

internal interface IBootstrapperControl : INotifyPropertyChanged
{
	/// <summary>
	/// Engine handle from the WiX bootstrapper API, used to start detection, planning and applying.
	/// </summary>
	IEngine Engine { get; }
	/// <summary>
	/// The command the bundle was launched with, which in the WiX API carries the requested action
	/// and display level.
	/// </summary>
	IBootstrapperCommand Command { get; }
	/// <summary>
	/// Settable so pages can record the user's choice; an unassigned Intent equals Unknown, the
	/// enum's first member and default value.
	/// </summary>
	Intent Intent { get; set; }

	/// <summary>
	/// Identifies the main package, while PrimaryPackageOperation gives its WiX RelatedOperation
	/// relative to an existing install, for example an upgrade or a downgrade.
	/// </summary>
	string PrimaryPackageID { get; }
	RelatedOperation PrimaryPackageOperation { get; }

	IServiceProvider Services { get; }

	/// <summary>
	/// Each version is given twice: as System.Version for numeric comparison, and as a SemVersion
	/// for display, which can carry prerelease and build metadata that System.Version cannot hold.
	/// </summary>
	Version BundleVersion { get; }
	SemVersion BundleDisplayVersion { get; }

	/// <summary>
	/// The same pair for the copy already installed, so it can be compared against the bundle pair.
	/// </summary>
	Version InstalledVersion { get; }
	SemVersion InstalledDisplayVersion { get; }

	bool IsExpertMode { get; set; }

	/// <summary>
	/// Follows the Try pattern: a false result means no name was found for the id, and packageName
	/// should then be ignored.
	/// </summary>
	bool TryGetPackageName(string packageId, out string packageName);
	Task CloseMainWindowAsync();
	void RequestAttention();
	void RequestRestart();

	event EventHandler<DestroyEventArgs>? Destroy;

	event EventHandler<StartupEventArgs>? Startup;
	event EventHandler<ShutdownEventArgs>? Shutdown;

	/// <summary>
	/// Detect phase: DetectBegin comes first, then per-item events for updates, related bundles,
	/// packages, patches and features, and DetectComplete comes last, once the machine state is
	/// known.
	/// </summary>
	event EventHandler<DetectBeginEventArgs>? DetectBegin;
	event EventHandler<DetectForwardCompatibleBundleEventArgs>? DetectForwardCompatibleBundle;
	event EventHandler<DetectUpdateBeginEventArgs>? DetectUpdateBegin;
	event EventHandler<DetectUpdateEventArgs>? DetectUpdate;
	event EventHandler<DetectUpdateCompleteEventArgs>? DetectUpdateComplete;
	event EventHandler<DetectRelatedBundleEventArgs>? DetectRelatedBundle;
	event EventHandler<DetectPackageBeginEventArgs>? DetectPackageBegin;
	event EventHandler<DetectCompatibleMsiPackageEventArgs>? DetectCompatibleMsiPackage;
	event EventHandler<DetectRelatedMsiPackageEventArgs>? DetectRelatedMsiPackage;
	event EventHandler<DetectPatchTargetEventArgs>? DetectPatchTarget;
	event EventHandler<DetectMsiFeatureEventArgs>? DetectMsiFeature;
	event EventHandler<DetectPackageCompleteEventArgs>? DetectPackageComplete;
	event EventHandler<DetectCompleteEventArgs>? DetectComplete;

	/// <summary>
	/// Plan phase: a handler of the per-item Plan events can change the requested state of bundles,
	/// packages and features before PlanComplete closes the plan.
	/// </summary>
	event EventHandler<PlanBeginEventArgs>? PlanBegin;
	event EventHandler<PlanRelatedBundleEventArgs>? PlanRelatedBundle;
	event EventHandler<PlanRelatedBundleTypeEventArgs>? PlanRelatedBundleType;
	event EventHandler<PlanRollbackBoundaryEventArgs>? PlanRollbackBoundary;
	event EventHandler<PlanPackageBeginEventArgs>? PlanPackageBegin;
	event EventHandler<PlanCompatibleMsiPackageBeginEventArgs>? PlanCompatibleMsiPackageBegin;
	event EventHandler<PlanCompatibleMsiPackageCompleteEventArgs>? PlanCompatibleMsiPackageComplete;
	event EventHandler<PlanPatchTargetEventArgs>? PlanPatchTarget;
	event EventHandler<PlanMsiFeatureEventArgs>? PlanMsiFeature;
	event EventHandler<PlanMsiPackageEventArgs>? PlanMsiPackage;
	event EventHandler<PlanPackageCompleteEventArgs>? PlanPackageComplete;
	event EventHandler<PlannedCompatiblePackageEventArgs>? PlannedCompatiblePackage;
	event EventHandler<PlannedPackageEventArgs>? PlannedPackage;
	event EventHandler<PlanCompleteEventArgs>? PlanComplete;

	/// <summary>
	/// Apply phase: covers elevation, registration, caching (acquire, verify, extract) and package
	/// execution, and ends with ApplyComplete; Progress and Error can fire at any point in between.
	/// </summary>
	event EventHandler<ApplyBeginEventArgs>? ApplyBegin;
	event EventHandler<ElevateBeginEventArgs>? ElevateBegin;
	event EventHandler<ElevateCompleteEventArgs>? ElevateComplete;
	event EventHandler<ProgressEventArgs>? Progress;
	event EventHandler<ErrorEventArgs>? Error;
	event EventHandler<RegisterBeginEventArgs>? RegisterBegin;
	event EventHandler<RegisterCompleteEventArgs>? RegisterComplete;
	event EventHandler<UnregisterBeginEventArgs>? UnregisterBegin;
	event EventHandler<UnregisterCompleteEventArgs>? UnregisterComplete;
	event EventHandler<CacheBeginEventArgs>? CacheBegin;
	event EventHandler<CachePackageBeginEventArgs>? CachePackageBegin;
	event EventHandler<CacheAcquireBeginEventArgs>? CacheAcquireBegin;
	event EventHandler<CacheAcquireProgressEventArgs>? CacheAcquireProgress;
	event EventHandler<CacheAcquireResolvingEventArgs>? CacheAcquireResolving;
	event EventHandler<CacheAcquireCompleteEventArgs>? CacheAcquireComplete;
	event EventHandler<CacheVerifyBeginEventArgs>? CacheVerifyBegin;
	event EventHandler<CacheVerifyProgressEventArgs>? CacheVerifyProgress;
	event EventHandler<CacheVerifyCompleteEventArgs>? CacheVerifyComplete;
	event EventHandler<CachePackageCompleteEventArgs>? CachePackageComplete;
	event EventHandler<CacheCompleteEventArgs>? CacheComplete;
	event EventHandler<ExecuteBeginEventArgs>? ExecuteBegin;
	event EventHandler<ExecutePackageBeginEventArgs>? ExecutePackageBegin;
	event EventHandler<ExecutePatchTargetEventArgs>? ExecutePatchTarget;
	event EventHandler<ExecuteMsiMessageEventArgs>? ExecuteMsiMessage;
	event EventHandler<ExecuteFilesInUseEventArgs>? ExecuteFilesInUse;
	event EventHandler<ExecutePackageCompleteEventArgs>? ExecutePackageComplete;
	event EventHandler<ExecuteCompleteEventArgs>? ExecuteComplete;
	event EventHandler<ApplyCompleteEventArgs>? ApplyComplete;
	event EventHandler<ApplyDowngradeEventArgs>? ApplyDowngrade;

	/// <summary>
	/// Further engine callbacks, mostly finer steps within plan and apply, such as MSI
	/// transactions, restore points and process cancellation.
	/// </summary>
	event EventHandler<ExecuteProgressEventArgs>? ExecuteProgress;
	event EventHandler<LaunchApprovedExeBeginEventArgs>? LaunchApprovedExeBegin;
	event EventHandler<LaunchApprovedExeCompleteEventArgs>? LaunchApprovedExeComplete;
	event EventHandler<BeginMsiTransactionBeginEventArgs>? BeginMsiTransactionBegin;
	event EventHandler<BeginMsiTransactionCompleteEventArgs>? BeginMsiTransactionComplete;
	event EventHandler<CommitMsiTransactionBeginEventArgs>? CommitMsiTransactionBegin;
	event EventHandler<CommitMsiTransactionCompleteEventArgs>? CommitMsiTransactionComplete;
	event EventHandler<RollbackMsiTransactionBeginEventArgs>? RollbackMsiTransactionBegin;
	event EventHandler<RollbackMsiTransactionCompleteEventArgs>? RollbackMsiTransactionComplete;
	event EventHandler<PauseAutomaticUpdatesBeginEventArgs>? PauseAutomaticUpdatesBegin;
	event EventHandler<PauseAutomaticUpdatesCompleteEventArgs>? PauseAutomaticUpdatesComplete;
	event EventHandler<SystemRestorePointBeginEventArgs>? SystemRestorePointBegin;
	event EventHandler<SystemRestorePointCompleteEventArgs>? SystemRestorePointComplete;
	event EventHandler<PlanForwardCompatibleBundleEventArgs>? PlanForwardCompatibleBundle;
	event EventHandler<CacheContainerOrPayloadVerifyBeginEventArgs>? CacheContainerOrPayloadVerifyBegin;
	event EventHandler<CacheContainerOrPayloadVerifyProgressEventArgs>? CacheContainerOrPayloadVerifyProgress;
	event EventHandler<CacheContainerOrPayloadVerifyCompleteEventArgs>? CacheContainerOrPayloadVerifyComplete;
	event EventHandler<CachePayloadExtractBeginEventArgs>? CachePayloadExtractBegin;
	event EventHandler<CachePayloadExtractProgressEventArgs>? CachePayloadExtractProgress;
	event EventHandler<CachePayloadExtractCompleteEventArgs>? CachePayloadExtractComplete;
	event EventHandler<PlanRestoreRelatedBundleEventArgs>? PlanRestoreRelatedBundle;
	event EventHandler<ExecuteProcessCancelEventArgs>? ExecuteProcessCancel;
	event EventHandler<DetectRelatedBundlePackageEventArgs>? DetectRelatedBundlePackage;
	event EventHandler<CachePackageNonVitalValidationFailureEventArgs>? CachePackageNonVitalValidationFailure;
}
