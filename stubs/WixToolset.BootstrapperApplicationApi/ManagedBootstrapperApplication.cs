// Stand-in for the WiX Burn engine API, which is a host program not served here.
namespace WixToolset.BootstrapperApplicationApi;

/// <summary>
/// Entry point of a managed bootstrapper application. Under Burn it connects the application to the
/// running engine; here there is no engine to connect to.
/// </summary>
public static class ManagedBootstrapperApplication
{
    public static void Run(BootstrapperApplication application)
    {
        ArgumentNullException.ThrowIfNull(application);
        throw new PlatformNotSupportedException(
            "No WiX Burn engine is hosting this process: the bootstrapper application runs only when Burn starts it on Windows.");
    }
}
