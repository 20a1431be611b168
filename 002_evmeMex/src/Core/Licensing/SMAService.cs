using System.Globalization;
using System.Security.Cryptography;
using Microsoft.Data.SqlClient;
using WixToolset.BootstrapperApplicationApi;

namespace evmeMex.Core.Licensing;

/// <summary>
/// Reads the software maintenance agreement (SMA) of an existing installation from its primary
/// database. The SMA key gives the end of the maintenance period; a system without one has the free
/// year after its installation. An update is licensed only while that period runs.
/// </summary>
internal class SMAService : ISMAService
{
    private const string SMASignUpUrl = "https://www.vendor.example/maintenance-contract";

    private readonly string _connectionString;
    private readonly IBootstrapperControl _baControl;

    public SMAService(string connectionString, IBootstrapperControl baControl)
    {
        _connectionString = connectionString ?? throw new ArgumentNullException(nameof(connectionString));
        _baControl = baControl ?? throw new ArgumentNullException(nameof(baControl));
    }

    public async Task<bool> IsUnlicensedUpdateAsync()
    {
        using var client = await OpenClientAsync();
        var (validUntil, _) = await GetSmaValidUntilAsync(client, await client.GetSystemDataAsync());
        _baControl.Engine.Log(LogLevel.Standard, $"Software maintenance agreement valid until: {validUntil?.ToString("O", CultureInfo.InvariantCulture) ?? "unknown"}");
        // No known end of the period (no readable SMA key, no installation time) counts as unlicensed.
        return !(validUntil > DateTime.UtcNow);
    }

    /// <summary>
    /// The sign-up page of the SMA, with the system number, the version being installed and the
    /// default company's address filled in.
    /// </summary>
    public async Task<Uri> GetSMAUrlAsync()
    {
        using var client = await OpenClientAsync();
        var systemInfo = await client.GetSystemDataAsync();
        var (validUntil, isFreeYear) = await GetSmaValidUntilAsync(client, systemInfo);
        var company = await client.GetDefaultCompanyAsync();
        var country = await client.GetSystemCountryAsync();

        KeyValuePair<string, string?>[] parameters =
        [
            new("systemNumber", systemInfo.SystemNumber),
            new("softwareVersionNumber", _baControl.BundleDisplayVersion.ToString()),
            new("warrantyEndDate", isFreeYear ? validUntil?.ToString("ddMMyyyy", CultureInfo.InvariantCulture) : null),
            new("contractEmail", company.MailAddress),
            new("company", company.Name),
            new("street", company.StreetAddress),
            new("postalCode", company.PostalCode),
            new("city", company.City),
            new("country", country),
        ];

        var query = string.Join("&", parameters
            .Where(p => !string.IsNullOrWhiteSpace(p.Value))
            .Select(p => $"{Uri.EscapeDataString(p.Key)}={Uri.EscapeDataString(p.Value!)}"));

        return new UriBuilder(SMASignUpUrl) { Query = query }.Uri;
    }

    /// <summary>
    /// With an SMA key its expiry month decides; only without one the free year after installation
    /// applies. An SMA key that cannot be read for this system gives no period at all.
    /// </summary>
    private async Task<(DateTime? ValidUntil, bool IsFreeYear)> GetSmaValidUntilAsync(PrimaryDBClient client, PrimaryDBClient.SystemInfo systemInfo)
    {
        string? obfuscatedSmaKey;
        try
        {
            obfuscatedSmaKey = await client.GetObfuscatedLicenseStringAsync(PrimaryDBClient.ModuleNumber.SoftwareMaintenanceAgreement);
        }
        catch (InvalidOperationException)
        {
            // No SMA row in tblLizenzen.
            obfuscatedSmaKey = null;
        }

        if (!string.IsNullOrEmpty(obfuscatedSmaKey))
        {
            try
            {
                var smaKey = LicenseKey.ParseFromObfuscatedString<ModuleKey>(obfuscatedSmaKey, systemInfo.SystemNumber ?? string.Empty);
                if (int.Parse(smaKey.Segments[1], CultureInfo.InvariantCulture) != (int)PrimaryDBClient.ModuleNumber.SoftwareMaintenanceAgreement)
                {
                    _baControl.Engine.Log(LogLevel.Standard, "The SMA licence holds the key of another module.");
                    return (null, false);
                }

                return (smaKey.ExpiryDate, false);
            }
            catch (Exception ex) when (ex is CryptographicException or InvalidOperationException or ArgumentException or FormatException)
            {
                _baControl.Engine.Log(LogLevel.Standard, $"The SMA licence could not be read: {ex.Message}");
                return (null, false);
            }
        }

        // The stored installation time is encrypted with the database key, which the installer does
        // not hold; such a system gets no free year here.
        if (!string.IsNullOrEmpty(systemInfo.EncryptedInstallationTime))
        {
            _baControl.Engine.Log(LogLevel.Standard, "No SMA licence; the installation time is stored encrypted and is not read by the installer.");
            return (null, false);
        }

        // Systems from before the installation time was stored: the first change log entry stands for it.
        var firstChange = await client.GetMinSatzAenderungsprotokollAsync();
        return (firstChange?.AddYears(1), firstChange is not null);
    }

    private async Task<PrimaryDBClient> OpenClientAsync()
    {
        var connection = new SqlConnection(_connectionString);
        try
        {
            await connection.OpenAsync();
        }
        catch
        {
            await connection.DisposeAsync();
            throw;
        }

        return new PrimaryDBClient(connection);
    }
}
