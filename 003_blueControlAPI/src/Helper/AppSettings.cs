namespace blueControlAPI.Helper;

public class AppSettings
{
    public string ConnectionString { get; set; }

    public string ConnectionStringAvDb { get; set; }

    /// <summary>
    /// With no folder configured, falls back to the common application data folder plus
    /// Cytanex/blueControl_BE. A configured path is made absolute.
    /// </summary>
    public string ApplicationDataFolder
    {
        get => !String.IsNullOrEmpty(_applicationDataFolder) ?
            Path.GetFullPath(_applicationDataFolder)
            : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Cytanex", "blueControl_BE");
        set => _applicationDataFolder = value;
    }

    public Uri BeDocumentationUri
    {
        // A fallback documentation address is used when none is configured.
        get => _beDocumentationUri ?? new Uri("https://www.vendor.example/de/apps/beDocumentation");
        set => _beDocumentationUri = value;
    }

    public string Secret { get; set; }

    /// <summary>
    /// Detailed errors are on unless settings turn them off.
    /// </summary>
    public bool DetailedErrors { get; set; } = true;

    public bool DeveloperMode { get; set; } = false;

    private string _applicationDataFolder;

    private Uri _beDocumentationUri = null;

    /// <summary>
    /// Defaults to 3600 seconds, which is one hour.
    /// </summary>
    public int ReconnectComTaskAfterSeconds { get; set; } = 3600;
}
