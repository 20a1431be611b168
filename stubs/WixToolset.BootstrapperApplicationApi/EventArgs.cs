// Stand-in for the WiX Burn engine API, which is a host program not served here.
namespace WixToolset.BootstrapperApplicationApi;

/// <summary>Arguments that carry the engine's HRESULT for the step.</summary>
public class HResultEventArgs : EventArgs
{
    public int HResult { get; set; }
}

/// <summary>Arguments through which the application can ask the engine to cancel.</summary>
public class CancellableHResultEventArgs : HResultEventArgs
{
    public bool Cancel { get; set; }
}

public class CreateEventArgs(IBootstrapperCommand command) : EventArgs
{
    public IBootstrapperCommand Command { get; } = command;
}

/// <summary>
/// This and the other empty argument classes carry none of the data the same-named WiX classes
/// have. A handler can read nothing from them and hand no answer back.
/// </summary>
public class DestroyEventArgs : EventArgs
{
}

public class StartupEventArgs : EventArgs
{
}

public class ShutdownEventArgs : EventArgs
{
    /// <summary>What the engine does once the application has shut down, e.g. restart the machine.</summary>
    public BOOTSTRAPPER_SHUTDOWN_ACTION Action { get; set; }
}

public class DetectBeginEventArgs : EventArgs
{
}

public class DetectForwardCompatibleBundleEventArgs : EventArgs
{
}

public class DetectUpdateBeginEventArgs : EventArgs
{
}

public class DetectUpdateEventArgs : EventArgs
{
}

public class DetectUpdateCompleteEventArgs : EventArgs
{
}

public class DetectRelatedBundleEventArgs(string productCode) : EventArgs
{
    public string ProductCode { get; } = productCode;
}

public class DetectPackageBeginEventArgs : EventArgs
{
}

public class DetectCompatibleMsiPackageEventArgs : EventArgs
{
}

public class DetectRelatedMsiPackageEventArgs(string packageId, RelatedOperation operation, string version) : EventArgs
{
    public string PackageId { get; } = packageId;
    public RelatedOperation Operation { get; } = operation;
    /// <summary>Version of the related package that is installed.</summary>
    public string Version { get; } = version;
}

public class DetectPatchTargetEventArgs : EventArgs
{
}

public class DetectMsiFeatureEventArgs : EventArgs
{
}

public class DetectPackageCompleteEventArgs(string packageId, PackageState state) : HResultEventArgs
{
    public string PackageId { get; } = packageId;
    public PackageState State { get; } = state;
}

public class DetectCompleteEventArgs(int status) : EventArgs
{
    /// <summary>An HRESULT: negative when detection failed.</summary>
    public int Status { get; } = status;
}

public class PlanBeginEventArgs : EventArgs
{
}

public class PlanRelatedBundleEventArgs : EventArgs
{
}

public class PlanRelatedBundleTypeEventArgs : EventArgs
{
}

public class PlanRollbackBoundaryEventArgs : EventArgs
{
}

public class PlanPackageBeginEventArgs(string packageId, RequestState state) : EventArgs
{
    public string PackageId { get; } = packageId;
    /// <summary>The state the package is planned to reach; the application may change it.</summary>
    public RequestState State { get; set; } = state;
}

public class PlanCompatibleMsiPackageBeginEventArgs : EventArgs
{
}

public class PlanCompatibleMsiPackageCompleteEventArgs : EventArgs
{
}

public class PlanPatchTargetEventArgs : EventArgs
{
}

public class PlanMsiFeatureEventArgs : EventArgs
{
}

public class PlanMsiPackageEventArgs(string packageId) : EventArgs
{
    public string PackageId { get; } = packageId;
    public BOOTSTRAPPER_MSI_FILE_VERSIONING FileVersioning { get; set; }
}

public class PlanPackageCompleteEventArgs(string packageId, int status, RequestState requested) : HResultEventArgs
{
    public string PackageId { get; } = packageId;
    /// <summary>An HRESULT: negative when planning the package failed.</summary>
    public int Status { get; } = status;
    public RequestState Requested { get; } = requested;
}

public class PlannedCompatiblePackageEventArgs : EventArgs
{
}

public class PlannedPackageEventArgs : EventArgs
{
}

public class PlanCompleteEventArgs(int status) : EventArgs
{
    /// <summary>An HRESULT: negative when planning failed.</summary>
    public int Status { get; } = status;
}

public class ApplyBeginEventArgs : EventArgs
{
}

public class ElevateBeginEventArgs : EventArgs
{
}

public class ElevateCompleteEventArgs : EventArgs
{
}

/// <summary>
/// Holds only HResult and Cancel here, whereas in WiX it also reports the progress and overall
/// percentages.
/// </summary>
public class ProgressEventArgs : CancellableHResultEventArgs
{
}

public class ErrorEventArgs(ErrorType errorType, string packageId, int errorCode, string errorMessage, int uiHint, string[] data, Result recommendation, Result result) : EventArgs
{
    public ErrorType ErrorType { get; } = errorType;
    public string PackageId { get; } = packageId;
    public int ErrorCode { get; } = errorCode;
    public string ErrorMessage { get; } = errorMessage;
    public int UIHint { get; } = uiHint;
    public IReadOnlyList<string> Data { get; } = data;
    public Result Recommendation { get; } = recommendation;
    public Result Result { get; set; } = result;
}

public class RegisterBeginEventArgs : EventArgs
{
}

public class RegisterCompleteEventArgs : EventArgs
{
}

public class UnregisterBeginEventArgs : EventArgs
{
}

public class UnregisterCompleteEventArgs : EventArgs
{
}

public class CacheBeginEventArgs : EventArgs
{
}

public class CachePackageBeginEventArgs : EventArgs
{
}

public class CacheAcquireBeginEventArgs : EventArgs
{
}

public class CacheAcquireProgressEventArgs(int overallPercentage) : CancellableHResultEventArgs
{
    public int OverallPercentage { get; } = overallPercentage;
}

public class CacheAcquireResolvingEventArgs : EventArgs
{
}

public class CacheAcquireCompleteEventArgs : EventArgs
{
}

public class CacheVerifyBeginEventArgs : EventArgs
{
}

public class CacheVerifyProgressEventArgs(int overallPercentage) : CancellableHResultEventArgs
{
    public int OverallPercentage { get; } = overallPercentage;
}

public class CacheVerifyCompleteEventArgs : EventArgs
{
}

public class CachePackageCompleteEventArgs : EventArgs
{
}

public class CacheCompleteEventArgs : EventArgs
{
}

public class ExecuteBeginEventArgs : EventArgs
{
}

public class ExecutePackageBeginEventArgs(string packageId, ActionState action) : EventArgs
{
    public string PackageId { get; } = packageId;
    public ActionState Action { get; } = action;
}

public class ExecutePatchTargetEventArgs : EventArgs
{
}

public class ExecuteMsiMessageEventArgs(InstallMessage messageType, string message, IList<string> data) : CancellableHResultEventArgs
{
    public InstallMessage MessageType { get; } = messageType;
    public string Message { get; } = message;
    /// <summary>Values for the placeholders of <see cref="Message"/>.</summary>
    public IList<string> Data { get; } = data;
}

public class ExecuteFilesInUseEventArgs : EventArgs
{
}

public class ExecutePackageCompleteEventArgs(string packageId, int status) : EventArgs
{
    public string PackageId { get; } = packageId;
    /// <summary>An HRESULT: negative when the package failed.</summary>
    public int Status { get; } = status;
}

public class ExecuteCompleteEventArgs : EventArgs
{
}

public class ApplyCompleteEventArgs(int status, ApplyRestart restart, ApplyCompleteAction action) : EventArgs
{
    /// <summary>An HRESULT: negative when applying failed.</summary>
    public int Status { get; } = status;
    public ApplyRestart Restart { get; } = restart;
    public ApplyCompleteAction Action { get; set; } = action;
}

public class ApplyDowngradeEventArgs : EventArgs
{
}

public class ExecuteProgressEventArgs(string packageId, int progressPercentage, int overallPercentage) : CancellableHResultEventArgs
{
    public string PackageId { get; } = packageId;
    public int ProgressPercentage { get; } = progressPercentage;
    public int OverallPercentage { get; } = overallPercentage;
}

public class LaunchApprovedExeBeginEventArgs : EventArgs
{
}

public class LaunchApprovedExeCompleteEventArgs : EventArgs
{
}

public class BeginMsiTransactionBeginEventArgs : EventArgs
{
}

public class BeginMsiTransactionCompleteEventArgs : EventArgs
{
}

public class CommitMsiTransactionBeginEventArgs : EventArgs
{
}

public class CommitMsiTransactionCompleteEventArgs : EventArgs
{
}

public class RollbackMsiTransactionBeginEventArgs : EventArgs
{
}

public class RollbackMsiTransactionCompleteEventArgs : EventArgs
{
}

public class PauseAutomaticUpdatesBeginEventArgs : EventArgs
{
}

public class PauseAutomaticUpdatesCompleteEventArgs : EventArgs
{
}

public class SystemRestorePointBeginEventArgs : EventArgs
{
}

public class SystemRestorePointCompleteEventArgs : EventArgs
{
}

public class PlanForwardCompatibleBundleEventArgs : EventArgs
{
}

public class CacheContainerOrPayloadVerifyBeginEventArgs : EventArgs
{
}

public class CacheContainerOrPayloadVerifyProgressEventArgs : EventArgs
{
}

public class CacheContainerOrPayloadVerifyCompleteEventArgs : EventArgs
{
}

public class CachePayloadExtractBeginEventArgs : EventArgs
{
}

public class CachePayloadExtractProgressEventArgs : EventArgs
{
}

public class CachePayloadExtractCompleteEventArgs : EventArgs
{
}

public class PlanRestoreRelatedBundleEventArgs : EventArgs
{
}

public class ExecuteProcessCancelEventArgs : EventArgs
{
}

public class DetectRelatedBundlePackageEventArgs : EventArgs
{
}

public class CachePackageNonVitalValidationFailureEventArgs : EventArgs
{
}
