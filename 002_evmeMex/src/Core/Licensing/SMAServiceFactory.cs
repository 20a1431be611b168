using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.Data.SqlClient;
using Microsoft.VisualStudio.Threading;
using WixToolset.BootstrapperApplicationApi;

namespace evmeMex.Core.Licensing;

/// <summary>
/// Finds the database of an existing installation and hands out an <see cref="SMAService"/> for it.
/// A database that cannot be reached gives null: then there is no installation whose licence could
/// be checked.
/// </summary>
internal class SMAServiceFactory : ISMAServiceFactory
{
    private readonly IBootstrapperControl _baControl;
    private readonly JoinableTaskFactory _joinableTaskFactory;

    public SMAServiceFactory(IBootstrapperControl baControl, JoinableTaskFactory joinableTaskFactory)
    {
        _baControl = baControl ?? throw new ArgumentNullException(nameof(baControl));
        _joinableTaskFactory = joinableTaskFactory ?? throw new ArgumentNullException(nameof(joinableTaskFactory));
    }

    /// <summary>
    /// The installed settings come first; the default instance is tried only when they give no
    /// connection.
    /// </summary>
    public async Task<ISMAService?> TryConnectFromAllMethodsAsync()
    {
        return await TryConnectFromAppSettingsAsync() ?? await TryConnectFromDefaultsAsync();
    }

    public ISMAService? TryConnectFromAllMethods()
    {
        return _joinableTaskFactory.Run(TryConnectFromAllMethodsAsync);
    }

    /// <summary>
    /// Uses AppSettings:ConnectionString of the appsettings.json in the install folder, the string
    /// the installed API itself connects with.
    /// </summary>
    public async Task<ISMAService?> TryConnectFromAppSettingsAsync()
    {
        string? connectionString;
        try
        {
            var installFolder = _baControl.Engine.FormatString(_baControl.Engine.GetVariableString("InstallFolder"));
            await using var stream = File.OpenRead(Path.Combine(installFolder, "appsettings.json"));
            var readerOptions = new JsonDocumentOptions
            {
                AllowTrailingCommas = true,
                CommentHandling = JsonCommentHandling.Skip
            };
            JsonNode? documentRoot = await JsonNode.ParseAsync(stream, documentOptions: readerOptions);
            connectionString = documentRoot?["AppSettings"]?["ConnectionString"]?.GetValue<string>();
        }
        catch (Exception ex)
        {
            _baControl.Engine.Log(LogLevel.Standard, $"No connection string read from the installed appsettings.json: {ex.Message}");
            return null;
        }

        return string.IsNullOrWhiteSpace(connectionString) ? null : await TryConnectAsync(connectionString);
    }

    public Task<ISMAService?> TryConnectFromDefaultsAsync()
    {
        return TryConnectAsync(ISMAServiceFactory.DEFAULT_ROOT_CONNECTIONSTRING);
    }

    /// <summary>
    /// The given string names the server only; the primary database is chosen here.
    /// </summary>
    public async Task<ISMAService?> TryConnectFromExplicitConnectionStringAsync(string? rootConnectionString)
    {
        if (rootConnectionString is null)
        {
            return null;
        }

        SqlConnectionStringBuilder builder;
        try
        {
            builder = new SqlConnectionStringBuilder(rootConnectionString)
            {
                InitialCatalog = ISMAServiceFactory.DEFAULT_PRIMARY_DBNAME
            };
        }
        catch (Exception ex)
        {
            _baControl.Engine.Log(LogLevel.Standard, $"Connection string for the licence check could not be read: {ex.Message}");
            return null;
        }

        return await TryConnectAsync(builder.ConnectionString);
    }

    private async Task<ISMAService?> TryConnectAsync(string connectionString)
    {
        try
        {
            await using var connection = new SqlConnection(connectionString);
            await connection.OpenAsync();
        }
        catch (Exception ex)
        {
            _baControl.Engine.Log(LogLevel.Standard, $"No database of an existing installation reached for the licence check: {ex.Message}");
            return null;
        }

        return new SMAService(connectionString, _baControl);
    }
}
