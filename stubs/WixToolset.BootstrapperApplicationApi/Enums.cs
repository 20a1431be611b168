// Stand-in for the WiX Burn engine API, which is a host program not served here.
namespace WixToolset.BootstrapperApplicationApi;

public enum LogLevel
{
    Standard,
    Debug,
    Error,
}

public enum Display
{
    Quiet,
    Passive,
    Full,
}

public enum LaunchAction
{
    Unknown,
    Install,
    Modify,
    Uninstall,
    UnsafeUninstall,
    Repair,
}

public enum ResumeType
{
    None,
    Reboot,
}

/// <summary>
/// RelationType, RelatedOperation and UpdateHashType hold only None here, unlike WiX, where each
/// has further members.
/// </summary>
public enum RelationType
{
    None,
}

public enum RelatedOperation
{
    None,
}

public enum PackageState
{
    Unknown,
    Present,
}

public enum RequestState
{
    None,
    Repair,
}

public enum ActionState
{
    None,
    Install,
    Uninstall,
    Mend,
    Modify,
}

public enum ApplyRestart
{
    None,
    RestartRequired,
    RestartInitiated,
}

public enum ApplyCompleteAction
{
    None,
    Restart,
}

public enum InstallMessage
{
    FatalExit,
    Error,
    ActionData,
    CommonData,
}

public enum ErrorType
{
    WindowsInstaller,
}

public enum Result
{
    None,
    Error,
}

public enum UpdateHashType
{
    None,
}

public enum BOOTSTRAPPER_SHUTDOWN_ACTION
{
    BOOTSTRAPPER_SHUTDOWN_ACTION_NONE,
    BOOTSTRAPPER_SHUTDOWN_ACTION_RESTART,
}

public enum BOOTSTRAPPER_MSI_FILE_VERSIONING
{
    BOOTSTRAPPER_MSI_FILE_VERSIONING_MISSING_OR_OLDER,
    BOOTSTRAPPER_MSI_FILE_VERSIONING_ALL,
}
