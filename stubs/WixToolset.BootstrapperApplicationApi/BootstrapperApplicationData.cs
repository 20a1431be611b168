// Stand-in for the WiX Burn engine API, which is a host program not served here.
namespace WixToolset.BootstrapperApplicationApi;

/// <summary>
/// What the bundle tells its bootstrapper application about itself. Burn hands this data over when
/// it starts the application; without Burn there is none, and reading it fails like the rest of the
/// engine API.
/// </summary>
public class BootstrapperApplicationData
{
    public BootstrapperApplicationData()
    {
        throw new PlatformNotSupportedException(
            "No WiX Burn engine is hosting this process: the bundle's data is handed over only when Burn starts the bootstrapper application on Windows.");
    }

    public BootstrapperApplicationData(BundleInfo bundle)
    {
        Bundle = bundle ?? throw new ArgumentNullException(nameof(bundle));
    }

    public BundleInfo Bundle { get; }
}

public class BundleInfo(IDictionary<string, PackageInfo> packages)
{
    /// <summary>Packages of the bundle by package id.</summary>
    public IDictionary<string, PackageInfo> Packages { get; } = packages;
}

public class PackageInfo(string id, string displayName)
{
    public string Id { get; } = id;
    public string DisplayName { get; } = displayName;
}
