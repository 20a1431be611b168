// Stand-in for the WiX Burn engine API, which is a host program not served here.
namespace WixToolset.BootstrapperApplicationApi;

/// <summary>
/// What the bundle tells its bootstrapper application about itself. Burn hands this data over when
/// it starts the application; without Burn the bundle lists no packages.
/// </summary>
public class BootstrapperApplicationData
{
    public BootstrapperApplicationData()
        : this(new BundleInfo(new Dictionary<string, PackageInfo>(StringComparer.OrdinalIgnoreCase)))
    {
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
