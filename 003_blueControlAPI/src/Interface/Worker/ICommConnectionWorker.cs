using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.Worker;
using blueControlAPI.WhComm.Connection;
using System.Diagnostics.CodeAnalysis;

namespace blueControlAPI.Interface.Worker;

/// <summary>
/// Kümmert sich um alle Kommunikations-Aktionen, welche auf der Komponenten-Seite "Verbindungen" getätigt werden sollen.<br/>
/// Dieser Worker wird ebenfalls benutzt um Read/Write-Verbindungsaufbauten abseits einer laufenden Programmierung zu realisieren.<br/>
/// Einzige Ausnahme: Die Programmierung selbst. Selbst beim Aufruf einer entsprechenden Methode über die API-Endpunkte, wird eine deutliche Fehlermeldung zurückgegeben.
/// </summary>
public interface ICommConnectionWorker : ICommBaseWorker
{
    /// <summary>
    /// Addresses the device by host and port directly. expectedResponseOrError may stay null when
    /// no particular answer is expected.
    /// </summary>
    Task<GeraeteDTO> GetConnectedDeviceTypeAsync(string host, int port, GetConnectedDeviceTypeResponseOrError? expectedResponseOrError = null);

    /// <summary>
    /// Prüft den Verbindungsaufbau von der API multiplex-fähigen Schnittstelle zur angebundeenn Projektierungsschnittstelle Programmiergerät bzw. Türkomponente.
    /// </summary>
    Task<(CommInfoDTO? eKernV2Info, CommInfoDTO? bxpInfo, CommInfoDTO? etbInfo)> CheckProgrammabilityConnectionPathsAsync(Benutzer benutzer, string? userSessionId = null);

    /// <summary>
    /// Returns the same three path results as the user overload, but starts from a WebSerial stream
    /// id.
    /// </summary>
    Task<(CommInfoDTO? eKernV2Info, CommInfoDTO? bxpInfo, CommInfoDTO? etbInfo)> CheckProgrammabilityConnectionPathsAsync(string streamConnectionId);

    /// <summary>
    /// Reuses an existing BxpConnection instead of opening a new one.
    /// </summary>
    Task<(CommInfoDTO? eKernV2Info, CommInfoDTO? bxpInfo, CommInfoDTO? etbInfo)> CheckProgrammabilityConnectionPathsAsync(BxpConnection bxpConnection);

    /// <summary>
    /// Prüft den Verbindungsaufbau von der API multiplex-fähigen Schnittstelle zum angebundenen herkömmlichen Programmieradapter.
    /// </summary>
    Task<CommInfoDTO> CheckProgrammieradapterConnectionPathAsync(Benutzer benutzer, string? userSessionId = null);

    /// <summary>
    /// Returns the same result as the user overload, starting from a WebSerial stream id.
    /// </summary>
    Task<CommInfoDTO> CheckProgrammieradapterConnectionPathAsync(string streamConnectionId);

    /// <summary>
    /// Reuses an open ProgadaptConnection.
    /// </summary>
    Task<CommInfoDTO> CheckProgrammieradapterConnectionPathAsync(ProgadaptConnection progadaptConnection);

    /// <summary>
    /// Prüft den Verbindungsaufbau von der API multiplex-fähigen Schnittstelle zur Türkomponenten-Komponentenschnittstelle.
    /// </summary>
    Task<CommInfoDTO> CheckDoorConnectionPathAsync(Benutzer benutzer, string? userSessionId = null);

    /// <summary>
    /// Prüft den Verbindungsaufbau von der API multiplex-fähigen Schnittstelle zur angebundenen Türkomponente.
    /// </summary>
    Task<(CommInfoDTO? DoorInfo, CommInfoDTO? CommUnitInfo)> CheckDoorWithControlOrEtbMotorUnitConnectionPathAsync(Benutzer benutzer, string? userSessionId = null);
}
