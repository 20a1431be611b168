using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.WhComm.Bxp;
using blueControlAPI.WhComm.Connection;
using blueControlAPI.Worker.Comm;
using Google.Protobuf;

namespace blueControlAPI.Interface.Worker;

/// <summary>
/// Kümmert sich um alle Kommunikations-Aktionen, welche auf der Komponenten-Seite "Programmiergeräte" getätigt werden sollen.<br/>
/// Dieser Worker wird ebenfalls benutzt um Read/Write-Verbindungsaufbauten abseits einer laufenden Programmierung zu realisieren.<br/>
/// Einzige Ausnahme: Die Programmierung selbst. Selbst beim Aufruf einer entsprechenden Methode über die API-Endpunkte, wird eine deutliche Fehlermeldung zurückgegeben.
/// </summary>
public interface ICommProgrammiergeraeteWorker : ICommBaseWorker
{
    /// <summary>
    /// Liest Name, Seriennummer, UID, sowie Produktnummer vom angegebenen BxpConnection aus. 
    /// </summary>
    /// <exception cref="ApiServiceException"/>
    Task<ProgrammiergeraetDTO> ReadBxpAsync(ProgrammiergeraetConnectionDTO connection);

    /// <summary>
    /// The overloads differ only in how the connection is obtained: principal, WebSerial id, stored
    /// device configuration, connection DTO or an open BxpConnection.
    /// </summary>
    Task<IdentifyResponse> IdentifyBxpAsync(Benutzer benutzer, IBlueControlPrincipal principal);

    Task<IdentifyResponse> IdentifyBxpAsync(Benutzer benutzer, string? webSerialConnectionId = null);

    /// <summary>
    /// The only overload that takes a cancellation token besides the one for an open connection.
    /// zuErstVersuchen picks the access tried first.
    /// </summary>
    Task<IdentifyResponse> IdentifyBxpAsync(ProgrammiergeraetDTO programmiergeraetDto, string userSessionId, blueControlAPI.Helper.GlobalEnums.ProgrammiergeraetKonfigZugriff zuErstVersuchen, CancellationToken cancellationToken = default);

    Task<IdentifyResponse> IdentifyBxpAsync(ProgrammiergeraetConnectionDTO connection, string? userSessionId = null);

    /// <summary>
    /// Uses the given open connection. The user is passed in addition.
    /// </summary>
    Task<IdentifyResponse> IdentifyBxpAsync(BxpConnection bxpConnection, Benutzer benutzer, CancellationToken cancellationToken = default);

    /// <summary>
    /// lanbenex is a long here, while BxpConnection overloads use uint. Values must fit in uint when
    /// converted back.
    /// </summary>
    ProgrammiergeraetConnectionDTO BxpConnectionToDto(BxpConnection.Types.Connection connection, long lanbenex);

    /// <summary>
    /// Sets just the event-not-active flag. UpdateSystemConfigAsync can carry it together with the
    /// PIN setting.
    /// </summary>
    Task SetSystemdatenEventNotActiveAsync(ProgrammiergeraetDTO programmiergeraetDto, string userSessionId, SystemConfig.Types.EventNotActiveFlag value, blueControlAPI.Helper.GlobalEnums.ProgrammiergeraetKonfigZugriff zuErstVersuchen);

    /// <summary>
    /// Both the flag and pinConfig are nullable, so one call may carry either, both or neither.
    /// </summary>
    Task UpdateSystemConfigAsync(ProgrammiergeraetDTO connection, string userSessionId, SystemConfig.Types.EventNotActiveFlag? eventNotActiveFlag, (bool mitPinSichern, string pin)? pinConfig, blueControlAPI.Helper.GlobalEnums.ProgrammiergeraetKonfigZugriff zuErstVersuchen);

    /// <summary>
    /// Time configuration can be pushed via user and principal, a connection DTO, or an open
    /// connection.
    /// </summary>
    Task UpdateBxpTimeConfigAsync(Benutzer benutzer, IBlueControlPrincipal principal);

    Task UpdateBxpTimeConfigAsync(ProgrammiergeraetConnectionDTO connection);

    Task UpdateBxpTimeConfigAsync(BxpConnection bxpConnection);

    /// <summary>
    /// Ethernet and WiFi settings are always sent together in one call.
    /// </summary>
    Task UpdateBxpNetworkConfigAsync(ProgrammiergeraetDTO programmiergeraetDto, string userSessionId, EthernetBxp ethConfigs, WifiBxp wifiConfigs, blueControlAPI.Helper.GlobalEnums.ProgrammiergeraetKonfigZugriff zuErstVersuchen);

    /// <summary>
    /// userSessionId is optional here, whereas the stored-configuration overload requires it
    /// together with zuErstVersuchen.
    /// </summary>
    Task<ProgrammiergeraetDTO> InitBxpOnAnlageAsync(ProgrammiergeraetConnectionDTO connection, ProgrammiergeraetDTO bxpDto, string? userSessionId = null);

    Task<ProgrammiergeraetDTO> InitBxpOnAnlageAsync(ProgrammiergeraetDTO bxpDto, string userSessionId, blueControlAPI.Helper.GlobalEnums.ProgrammiergeraetKonfigZugriff zuErstVersuchen);

    /// <summary>
    /// Gibt eine Liste von angebundenen Programmiergeräteanschlüsse mit diversen (USB-)Informationen zurück.
    /// </summary>
    Task<List<GeraeteDTO>> DiscoverUsbBxpsAsync();

    /// <summary>
    /// Startet den weblogin-Prozess im BxP und erstellt einen WebSerial-Stream für den gewünschten Seriennummer-UID Tupel.
    /// </summary>
    Task<GeraeteDTO> DiscoverWebSerialBxpAsync(Benutzer benutzer, IBlueControlPrincipal principal);

    /// <summary>
    /// Prüft ob die aktuelle angebundene Anlage der WH übeerein stimmt, mit der im System hinterlegt ist.
    /// </summary>
    Task CheckIfAnlageDiffersAsync(Benutzer benutzer, string? webSerialConnectionId = null);

    /// <returns>
    /// Wenn <c>null</c> dann gibt es nichts zu tun. Wenn nicht, wird der returnte <see cref="Helper.Grpc.StreamingCallAutomaton.StepFactory{TRequest, TResponse, TContext}"/> zur fortlaufenden Ausführung benötigt.
    /// </returns>
    Task<blueControlAPI.Helper.Grpc.StreamingCallAutomaton.StepFactory<SyncBxpRequest, SyncBxpResponse, TContext>> QueueUpdateComponentBatteryParametersIfNeededAsync<TContext>(
        blueControlAPI.Helper.Grpc.StreamingCallAutomaton.StepFactory<SyncBxpRequest, SyncBxpResponse, TContext> stepFactory,
        TContext context,
        long? bxpLanbeNex,
        WhComm.Info.VersionInfoResponse versionInfoResponse)
        where TContext : CommTransaktionenWorker.ISyncBxpContext;

    /// <summary>
    /// Führt ein Update der aktuell angebundenen Frontend-Firmware (gp1.dd) durch.
    /// </summary>
    /// <remarks>
    /// Das BxP rebootet daraufhin. blueControlAPI muss neu starten, damit Verbindung wieder aufgebaut werden kann.<br/>
    /// Deshalb wird der Profilwert <see cref="VariablenAnwendung.UpdateBxpFrontendFirmware"/> verwendet.
    /// </remarks>
    Task UpdateBxpFrontendFirmwareAsync(BxpConnection bxpConnection, uint lanbeNex, ByteString updateFile, Func<WhComm.Common.FirmwareUpdateProgress, Task> onUpdateProgress);

    /// <summary>
    /// Führt ein Update der aktuell angebundenen Linux-Firmware (gp1.bb) durch.
    /// </summary>
    /// <remarks>
    /// Das BxP rebootet daraufhin. blueControlAPI muss neu starten, damit Verbindung wieder aufgebaut werden kann.<br/>
    /// Deshalb wird der Profilwert <see cref="VariablenAnwendung.UpdateBxpLinuxFirmware"/> verwendet.
    /// </remarks>
    Task UpdateBxpLinuxFirmwareAsync(BxpConnection bxpConnection, uint lanbeNex, ByteString updateFile, Func<WhComm.Common.FirmwareUpdateProgress, Task> onUpdateProgress);

    /// <summary>
    /// Gibt Version aller Frontend-Komponenten des BxP zurück.
    /// </summary>
    Task<WhComm.Info.VersionInfoResponse> GetVersionInfoAsync();

    /// <returns>
    /// <inheritdoc cref="QueueUpdateComponentBatteryParametersIfNeededAsync"/>
    /// </returns>
    Task<blueControlAPI.Helper.Grpc.StreamingCallAutomaton.StepFactory<SyncBxpRequest, SyncBxpResponse, TContext>> QueueChangeSystemIfNeededAsync<TContext>(
        blueControlAPI.Helper.Grpc.StreamingCallAutomaton.StepFactory<SyncBxpRequest, SyncBxpResponse, TContext> stepFactory, TContext context)
        where TContext : CommTransaktionenWorker.ISyncBxpContext;
}
