using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;

namespace blueControlAPI.Interface.Worker;

/// <summary>
/// Interface für die LDAP-Worker Klasse
/// </summary>
public interface ILdapWorker
{
    /// <summary>
    /// Prüft die Verbindung zu einer LDAP-Verbindung
    /// </summary>
    /// <param name="ldapVerbindung">Die zu prüfende Verbindung</param>
    /// <returns>Human-readable Fehlermeldung der Verbindungstestung oder NULL wenn Verbindung erfolgreich</returns>
    Task<string?> CheckConnectionAsync(ILdapVerbindung ldapVerbindung);

    /// <summary>
    /// Interne Methode, um anhand der übergebenen LDAP-Verbindung, aber auch weitere LDAP-Informationen abzufragen
    /// </summary>
    /// <param name="ldapVerbindung">LDAP-Verbindung</param>
    /// <param name="groupIdentifierAttribute">Eigenschaft, welche für Gruppenschlüssel verwendet wird. Wenn nicht angegeben, dann wird die Eigenschaft genommen, welche die Verbindung gespeichert hat.</param>
    Task<LdapDetailsDTO> GetDetailsAsync(LdapVerbindung ldapVerbindung, string? groupIdentifierAttribute = null);

    /// <summary>
    /// Gibt die LDAP-Gruppen zurück
    /// </summary>
    /// <param name="ldapVerbindung">LDAP-Verbindung</param>
    /// <param name="groupIdentifierAttribute">Eigenschaft, welche für Gruppenschlüssel verwendet wird. Wenn nicht angegeben, dann wird die Eigenschaft genommen, welche die Verbindung gespeichert hat.</param>
    /// <exception cref="ApplicationException">
    /// Wenn beim Laden etwas schief geht (ungültiger AD-Eigenschaft oder ungültige Client-Credentials), dann wird eine Fehlermeldung mit den verfügbaren Eigenschaftsnamen eines AD-Eintrags erstellt. Der erste AD-Eintrag wird verwendet
    /// </exception>
    /// <returns>Die LDAP-Gruppen</returns>
    Task<List<LdapGroupDTO>> GetGroupsAsync(LdapVerbindung ldapVerbindung, string? groupIdentifierAttribute = null);

    /// <summary>
    /// Führt den LDAP-Import aus
    /// </summary>
    /// <param name="ldapVerbindung">LDAP-Verbindung</param>
    Task PerformImportAsync(LdapVerbindung ldapVerbindung, CancellationToken cancellationToken = default);

    /// <summary>
    /// Führt den Wechsel der Benutzeridentifikation aus
    /// </summary>
    /// <param name="ldapVerbindung">LDAP-Verbindung</param>
    /// <param name="newUserIdentifierAttribute">Neue Benutzeridentifikation</param>
    Task PerformUserIdentifierChangeAsync(LdapVerbindung ldapVerbindung, string newUserIdentifierAttribute, CancellationToken cancellationToken = default);
}
