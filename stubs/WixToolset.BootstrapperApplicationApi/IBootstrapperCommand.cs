// Stand-in for the WiX Burn engine API, which is a host program not served here.
namespace WixToolset.BootstrapperApplicationApi;

/// <summary>
/// How the engine was started: the requested action, the display level and the resume state.
/// </summary>
public interface IBootstrapperCommand
{
    LaunchAction Action { get; }
    Display Display { get; }
    string CommandLine { get; }
    int CmdShow { get; }
    ResumeType Resume { get; }
    nint SplashScreen { get; }
    RelationType Relation { get; }
    bool Passthrough { get; }
    string LayoutDirectory { get; }
    string BootstrapperWorkingFolder { get; }
    string BootstrapperApplicationDataPath { get; }

    IMbaCommand ParseCommandLine();
}

/// <summary>
/// The command line as parsed for the bootstrapper application.
/// </summary>
public interface IMbaCommand
{
}
