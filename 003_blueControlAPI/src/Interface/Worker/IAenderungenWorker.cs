using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.SignalR;
using blueControlAPI.Worker.Aenderungen;
using static blueControlAPI.Datamodell.DTO.AenderungDTO;

namespace blueControlAPI.Interface.Worker;

/// <summary>
/// Central contract for pending lock changes: counting, listing, transmitting to and receiving from
/// programming devices, and reverting them. The list and history queries both return
/// AenderungsResult, so callers can handle either the same way.
/// </summary>
public interface IAenderungenWorker
{
    /// <summary>
    /// Gibt die Anzahl ausstehender Änderungen zurück.
    /// </summary>
    Task<AnzahlAenderungenDTO> GetAnzahlAenderungenAsync(bool includeTransmittedChanges);

    /// <summary>
    /// Gibt eine Liste mit Änderungen für Komponenten und Schließmedien zurück.
    /// Diese beinhalten u.a. Batterie-, Clockdeviation-, Status-, Collectivemode-Updates.
    /// </summary>
    /// <remarks>
    /// WhSchliessmediumId kann null sein, falls separaterTransponder = true und nur der Schließmedium-Computer angebunden ist.
    /// Diese Änderungen sollten separat nach den normalen Änderungen behandelt werden.
    /// </remarks>
    Task<AenderungsResult> GetItemsAsync(ListManagerParameters managerParameters, ListQueryParameters queryParameters);

    (IReadOnlyList<TransaktionsStatus> TransaktionsStatus, bool OhneBerechtigungen) GetTransaktionStatusFilter(TransaktionsFilter filter, bool nurOfflineSchliessmedien = false);

    /// <summary>
    /// Gibt eine Liste mit allen Transaktionen mit Stati nach dem Übertragen zurück.
    /// (vergangene Transaktionen)
    /// </summary>
    Task<AenderungsResult> GetTransaktionenAsync(HistorieListManagerParameters managerParameters, HistorieListQueryParameters queryParameters);

    /// <summary>
    /// Each id list narrows the dashboard to entries of that kind. The optional parameters default
    /// to ascending sort and no creation-date bounds. Door numbers are bounded as strings, not as
    /// numbers.
    /// </summary>
    Task<AenderungDashboardDTO> GetDashboardDtoAsync(
            int maxAenderungen,
            // Filter
            List<long> schliessmedien,
            List<long> standorte,
            List<long> aktoren,
            List<long> tuerkomponenten,
            List<long> tueren,
            List<long> tuerarten,
            List<long> tuergruppen,
            List<long> benutzer,
            string tuerNrVon = "",
            string tuerNrBis = "",
            string sortBy = "",
            SortType sort = SortType.ASC,
            DateTime? angelegtVon = null,
            DateTime? angelegtBis = null
            );

    /// <summary>
    /// Takes no arguments, so what is sent is decided entirely inside the implementation.
    /// </summary>
    Task SendTransactionStatusChangedAsync();

    /// <summary>
    /// The message is built for one Mandant, so callers must pass the tenant whose status they
    /// want.
    /// </summary>
    Task<TransactionStatusMessage> GetTransactionStatusMessageAsync(Mandant mandant);

    /// <summary>
    /// The boolean result reports success. withTransaction defaults to true, so the revert runs in
    /// a transaction unless the caller turns it off.
    /// </summary>
    Task<bool> AenderungenRueckAsync(List<AenderungDTO> listAenderungRueck, IBlueControlPrincipal principal, bool withTransaction = true);

    /// <summary>
    /// Keyed by a single bxpId rather than a list of changes, so it acts on everything tied to that
    /// programming device.
    /// </summary>
    Task AenderungenOffenSetzenAsync(long bxpId);

    /// <summary>
    /// Gibt offene Änderungen an angebundene Schließmedien, ggf. Programmiergeräte gerichtet heraus.
    /// </summary>
    Task<(bool Uebertragen, TransaktionVerarbeitungResponse Response)> AenderungenUebertragenAsync(List<AenderungDTO> listAenderungen, IBlueControlPrincipal principal);

    /// <summary>
    /// Empfängt Änderungen von angebundenen Schließmedien, ggf. Programmiergeräten.
    /// </summary>
    Task<AenderungEmpfangenDTO> AenderungenEmpfangenAsync(bool skipProgTransaktionen = false, bool skipUpdateTransaktionen = false);

    /// <summary>
    /// Ruft den Wert des QueryParameters IncludeTransmittedChanges aus den Anzeigeeinstellungen des Nutzers ab oder aus dem QueryParameter
    /// </summary>
    bool GetIncludeTransmittedChangesFromAnzeigeeinstellungen(long userId, string queryParamName);
}
