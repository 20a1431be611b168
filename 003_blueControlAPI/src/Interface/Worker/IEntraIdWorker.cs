using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;

namespace blueControlAPI.Interface.Worker;

/// <summary>
/// Kümmert sich darum die Daten aus Microsoft Entra-ID (Azure AD) abzurufen
/// </summary>
public interface IEntraIdWorker
{
    /// <summary>
    /// Returns a string rather than a boolean, so the caller gets textual feedback about the check.
    /// </summary>
    Task<string> CheckConnectionAsync(IEntraIdVerbindung entraIdVerbindung);

    /// <summary>
    /// May return null. groupIdentifierAttribute is optional.
    /// </summary>
    Task<EntraIdDetailsDTO?> GetDetailsAsync(EntraIdVerbindung entraIdVerbindung, string? groupIdentifierAttribute = null);

    /// <summary>
    /// Ruft eine eindeutige Gruppenliste aus der Datenbank ab, wobei für jede Gruppe der Anzeigename und eine Liste
    /// der globalen Rollennamen, denen die Gruppe angehört, enthalten sind.
    /// </summary>
    Task<List<EntraIdGroupDTO>> GetGroupsAsync(EntraIdVerbindung entraIdVerbindung, string? groupIdentifierAttribute = null,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Runs the import for one connection and can be cancelled.
    /// </summary>
    Task PerformImportAsync(EntraIdVerbindung entraIdVerbindung, CancellationToken cancellationToken = default);

    /// <summary>
    /// Takes the new user identifier attribute separately from the connection, so the stored
    /// connection need not already hold it.
    /// </summary>
    Task PerformUserIdentifierChangeAsync(EntraIdVerbindung entraIdVerbindung, string newUserIdentifierAttribute, CancellationToken cancellationToken = default);
}
