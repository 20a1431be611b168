// Stand-in for the WiX Burn engine API, which is a host program not served here.
using System.Security;

namespace WixToolset.BootstrapperApplicationApi;

/// <summary>
/// The engine's side of the conversation: variables, logging and the detect, plan and apply phases.
/// </summary>
public interface IEngine
{
    int PackageCount { get; }

    void Apply(nint hwndParent);
    void CloseSplashScreen();
    int CompareVersions(string version1, string version2);
    bool ContainsVariable(string name);
    void Detect();
    void Detect(nint hwndParent);
    bool Elevate(nint hwndParent);
    string EscapeString(string input);
    bool EvaluateCondition(string condition);
    string FormatString(string format);
    string GetRelatedBundleVariable(string bundleId, string name);
    long GetVariableNumeric(string name);
    SecureString GetVariableSecureString(string name);
    string GetVariableString(string name);
    string GetVariableVersion(string name);
    void LaunchApprovedExe(nint hwndParent, string approvedExeForElevationId, string arguments);
    void LaunchApprovedExe(nint hwndParent, string approvedExeForElevationId, string arguments, int waitForInputIdleTimeout);
    void Log(LogLevel level, string message);
    void Plan(LaunchAction action);
    void Quit(int exitCode);
    int SendEmbeddedError(int errorCode, string message, int uiHint);
    int SendEmbeddedProgress(int progressPercentage, int overallPercentage);
    void SetDownloadSource(string packageOrContainerId, string payloadId, string url, string user, string password);
    void SetLocalSource(string packageOrContainerId, string payloadId, string path);
    void SetUpdate(string localSource, string downloadSource, long size, UpdateHashType hashType, string hash, string updatePackageId);
    void SetUpdateSource(string url);
    void SetVariableNumeric(string name, long value);
    void SetVariableString(string name, SecureString value, bool escape);
    void SetVariableString(string name, string? value, bool escape);
    void SetVariableVersion(string name, string? value);
}
