using System.Data;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Data.SqlClient;

namespace evmeMex.Core.Licensing;

/// <summary>
/// Provides client functionality for interacting with a primary database used for
/// system, license, and company data retrieval.
/// </summary>
/// <remarks>
/// The <see cref="PrimaryDBClient"/> class encapsulates a <see cref="SqlConnection"/> and exposes
/// a set of asynchronous methods to retrieve system configuration, license information,
/// and company data from the database.
///
/// This class assumes exclusive ownership of
/// the provided database connection. It implements <see cref="IDisposable"/> to ensure proper
/// resource management of the underlying database connection.
///
/// The methods retrieve sensitive data such as encrypted installation times, license
/// strings, and various identifiers. The methods are designed to throw an <see cref="InvalidOperationException"/>
/// if required data cannot be found in the database.
/// </remarks>
internal class PrimaryDBClient(SqlConnection connection) : IDisposable
{
    /// <summary>
    /// The client owns this connection and closes it in Dispose.
    /// </summary>
    private readonly SqlConnection _connection = connection ?? throw new ArgumentNullException(nameof(connection));

    /// <summary>
    /// Fetches the current system data
    /// </summary>
    /// <returns>A task object that when awaited returns the system data with the encrypted installation time and the system
    /// number from the database. Either value can be null if it was not found</returns>
    /// <exception cref="InvalidOperationException">The data could not be retrieved from the DB.</exception>
    public async Task<SystemInfo> GetSystemDataAsync()
    {
        // Both branches go through EXEC so that the batch compiles on schemas without the column.
        // Both branches return the same two-column shape.
        const string sql = """
                           IF EXISTS(SELECT 1
                                     FROM sys.columns C
                                     WHERE C.object_id = OBJECT_ID('tblSystemDaten')
                                       AND C.name = 'installation_time_protected')
                               EXEC (N'SELECT SD.installation_time_protected, SD.systemnummer FROM tblSystemDaten SD;');
                           ELSE
                               -- Altes System ohne installation_time_protected-Spalte!
                               EXEC (N'SELECT installation_time_protected = CAST(NULL AS NVARCHAR(MAX)), SD.systemnummer FROM tblSystemDaten SD;');
                           """;
        await using var command = new SqlCommand(sql, _connection);
        await using var reader = await command.ExecuteReaderAsync();

        // Only the first row is read, and any further rows are ignored.
        if (!await reader.ReadAsync()) throw new InvalidOperationException("Could not retrieve system data.");

        return new SystemInfo(reader.SafeGetString(0), reader.SafeGetString(1));
    }

    public async Task<DateTime?> GetMinSatzAenderungsprotokollAsync()
    {
        // MIN over an empty table still returns one row holding NULL, so the throw below is not
        // reached and the method returns null.
        const string sql = "SELECT MIN(tSA.erstellt) FROM dbo.tblSatzAenderungsprotokoll tSA";
        await using var command = new SqlCommand(sql, _connection);
        await using var reader = await command.ExecuteReaderAsync();

        if (!await reader.ReadAsync()) throw new InvalidOperationException("Could not retrieve system data.");

        // The value is stored as UTC, so it is only relabelled here, not converted.
        return reader.SafeGetDateTime(0)?.AssumeUtcKind();
    }

    public async Task<string?> GetObfuscatedLicenseStringAsync(ModuleNumber moduleNumber)
    {
        const string sql =
            """
            Select lizenzkey FROM tblLizenzen WHERE modulnummer = @modulnummer;
            """;
        await using var command = new SqlCommand(sql, _connection);
        // The enum value is what gets stored in modulnummer, so renumbering a member changes which
        // license row is found.
        command.Parameters.Add("@modulnummer", SqlDbType.Int).Value = (int)moduleNumber;
        await using var reader = await command.ExecuteReaderAsync();

        // A missing row throws, while a row with a NULL key returns null.
        if (!await reader.ReadAsync()) throw new InvalidOperationException("Could not retrieve license data");

        return reader.SafeGetString(0);
    }

    public async Task<CompanyInfo> GetDefaultCompanyAsync()
    {
        const string sql =
            """
            Select bezeichnung, ort, plz, strasse, email FROM tblFirmen;
            """;
        await using var command = new SqlCommand(sql, _connection);
        await using var reader = await command.ExecuteReaderAsync();

        if (!await reader.ReadAsync()) throw new InvalidOperationException("Could not retrieve system data.");

        // Name is read without a NULL check, so a NULL bezeichnung throws. Only the first company
        // row is used.
        return new CompanyInfo(reader.GetString(0), reader.SafeGetString(1), reader.SafeGetString(2),
            reader.SafeGetString(3), reader.SafeGetString(4));
    }

    public async Task<string> GetSystemCountryAsync()
    {
        const string sql = """
                           SELECT laender.iso2
                           FROM tblSystemeinstellungen settings
                                    JOIN tblLaender laender ON settings.land_id = laender.id;
                           """;
        await using var command = new SqlCommand(sql, _connection);
        await using var reader = await command.ExecuteReaderAsync();

        // If no settings row exists or land_id matches no country, the inner join is empty and
        // this throws.
        if (!await reader.ReadAsync()) throw new InvalidOperationException("Could not retrieve system data.");

        return reader.GetString(0);
    }

    [ExcludeFromCodeCoverage]
    public void Dispose() => _connection.Dispose();

    public enum ModuleNumber
    {
        /// <summary>
        /// These numbers are matched against tblLizenzen.modulnummer.
        /// </summary>
        BaseLicense = 0,
        SoftwareMaintenanceAgreement = 100
    }

    public record SystemInfo(string? EncryptedInstallationTime, string? SystemNumber);

    public record CompanyInfo(string Name, string? City, string? PostalCode, string? StreetAddress, string? MailAddress);
}
