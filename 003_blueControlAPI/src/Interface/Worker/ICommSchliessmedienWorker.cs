using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Resources.ApiStructs.Door.CmdList;
using blueControlAPI.WhComm.Transponder;
using static blueControlAPI.Datamodell.DTO.SchliessmediumDTO;

namespace blueControlAPI.Interface.Worker;

/// <summary>
/// Operations on the locking medium attached to the programming device. Most of them need a user
/// and a session id.
/// </summary>
public interface ICommSchliessmedienWorker : ICommBaseWorker
{
    /// <summary>
    /// Identifiziert am Programmiergerät angebundenes Schließmedium (nur NXP-Id und Bauform werden zurückgegeben)
    /// </summary>
    Task<(uint lanbenex, string? nxpId, Bauformen bauform)> IdentifyIdentmediumAsync(Benutzer benutzer, string userSessionId);

    /// <summary>
    /// Liest komplettes am Programmiergerät angebundenes Schließmedium aus
    /// </summary>
    Task<(Schliessmedium identmedium, AktivschluesselAkkuzustand akkuzustand)> ReadSchliessmediumAsync(Benutzer benutzer, string userSessionId, bool expectProgCard, bool readVnEventsAndRVnTransactions, uint? expectedLanbenex);

    /// <summary>
    /// Returns the bauform actually read together with a comment, so the caller can compare it with
    /// expectedBauform.
    /// </summary>
    Task<(Bauformen bauform, string? nxpId, uint lanbenex, string comment)> ReadBauformAsync(Benutzer benutzer, string userSessionId, Bauformen expectedBauform);

    /// <summary>
    /// Same result as ReadBauformAsync, but it works before login through a WebSerial connection id
    /// instead of a session id.
    /// </summary>
    Task<(Bauformen bauform, string? nxpId, uint lanbenex, string comment)> ReadBauformPreLoginAsync(Benutzer benutzer, string webSerialConnectionId, Bauformen expectedBauform);

    /// <summary>
    /// Löscht und programmiert am Programmiergerät angebundenes Schließmedium
    /// </summary>
    Task<AktivschluesselAkkuzustand> WriteSchliessmediumAsync(Benutzer benutzer, string userSessionId, Schliessmedium identmedium, bool initializeIdentmedium, bool neutralizeIdentmedium = false, bool readVnEventsAndRVnTransactions = true);

    /// <summary>
    /// Synchronous, so it only maps already-read transponder data and does no device I/O.
    /// </summary>
    Schliessmedium MapTransponderDataIntoIdentmedium(TransponderIdentifyData identifyData, TransponderFileData transponderFileData);

    /// <summary>
    /// Lädt die Bx1-Umgebung mit dem hochgeladene-zu-importiernde-Xml-AktivierungskartenInformations-File (ein am Backend lokal gespeichertes archiviertes)
    /// Im Anschluss kann mit einem angebundenen Aktivierungsschlüssel oder einer angebundenen Aktivierungskarte programmiert werden.
    /// </summary>
    Task<(DateTime actFileCreationDatetime, IReadOnlyList<ReadActivationCardAndImportActFileResponse.Types.ActKeyData> actFileKeys, string errorMessage)> ReadAktivierungskarteAndImportActFileAsync(Benutzer benutzer, string userSessionId, Stream actFileStream, byte[]? divAllgAActKey = null);

    /// <summary>
    /// Liest die angebundene Aktivierungskarte aus und importiert die Daten in die Datenbank.
    /// </summary>
    /// <exception cref="ApiException"/>
    Task AuthenticateWithCardAsync(Benutzer benutzer, Programmierkarte karte, DateTime anmeldeDatum, string? webSerialConnectionId = null);

    /// <summary>
    /// Führt ein Update der aktuell angebundenen Schließmedium-FW durch.
    /// </summary>
    /// <returns>
    /// Die neue Firmware-Version des Schließmediums
    /// </returns>
    Task<VersionTriplet> UpdateFirmwareAsync(Benutzer benutzer, string userSessionId, uint lanbeNex, Google.Protobuf.ByteString updateFile, Func<WhComm.Common.FirmwareUpdateProgress, Task> onUpdateProgress);

    /// <summary>
    /// Berechnet die Größe (in Chunks, nicht in Bytes) der Befehlsliste
    /// </summary>
    Task<CalculateCommandListSizeResponse> CalculateCommandListSizeAsync(IEnumerable<IApiDoorCmdData> commands);

    /// <summary>
    /// Löscht Transponder, welches unter der alten WhNummer und Zusatzkennung verwaltet wird
    /// und erzeugt neue Transponderinstanz unter der neuen WhNummer und Zusatzkennung
    /// </summary>
    /// <exception cref="ApiException"/>
    Task ReprogramIdentmediumAsync(Benutzer benutzer, string userSessionId, string nxpId, long lanbeNex, Bauformen bauform, int currentWhSchliessmediumId, string? currentZusatzkennung, int newWhSchliessmediumId, string? newZusatzkennung);
}
