using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.Helper.Authentication;
using System;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// System-wide data stored as one record for the whole installation.
/// </summary>
public interface ISystemdatenManager : IBaseDataManager<Systemdaten, SystemdatenDTO>
{
    SystemdatenDTO GetSystemdaten();
    Task<SystemdatenDTO> GetSystemdatenAsync();
    Task<SystemAnlagenInfoDTO> GetSystemAnlagenInfoAsync();
    Task<SystemExtendedAnlagenInfoDTO> GetSystemExtendedAnlagenInfoAsync();
    /// <summary>
    /// Records backend data such as versions on behalf of the principal.
    /// </summary>
    Task SetBackendDatenAsync(IBlueControlPrincipal principal);
    SystemdatenDatenschutzDTO GetSystemdatenDatenschutz();

    /// <summary>
    /// Setzt das tatsächliche Installationsdatum einmalig auf den übergebenen Wert. Ist der Wert in den aktuellen
    /// Systemdaten bereits gesetzt, so wird der bestehende Wert beibehalten und retourniert.
    /// </summary>
    /// <param name="installationTime">Der tatsächliche Installationszeitpunkt des Systems, welche noch keinen hat.</param>
    /// <param name="principal">Identität, welche die Änderung ausführt.</param>
    /// <param name="withTransaction">Flag, ob der Vorgang in einer DB-Transaktion ablaufen soll. Kann 'false' sein, falls bereits eine solche aktiv vorhanden ist.</param>
    /// <remarks>Zeiten des Backend ist in UTC zu interpretieren.</remarks>
    /// <returns>Den aktuell zu verwendeten Installationszeitpunkt.</returns>
    Task<DateTime> TrySetInstallationTimeAsync(DateTime installationTime, IBlueControlPrincipal principal, bool withTransaction);

    /// <summary>
    /// Erhöht den Counter für die aktuelle FremdidentmedienId (Wert auf Systemdaten instanzübergreifend eindeutig)
    /// atomar. Falls noch keine vorhanden, wird auf auf den spezifizierten Minimumswert gesetzt.
    /// </summary>
    /// <param name="principal">Der Nutzer, welcher diese Aktion ausgelöst hat, kann null sein.</param>
    /// <param name="withTransaction">Wahrheitswert, ob der Datenbankvorgang eine Transaktion nutzen soll.</param>
    Task<int> IncrementFremdidentmedienIdCounterAsync(IBlueControlPrincipal principal, bool withTransaction);

    /// <summary>
    /// Returns the address of the backend documentation as text.
    /// </summary>
    Task<string> GetBeDocumentationUriAsync();
}
