/*
 * Keeps a static map from each live SignalR connection id to the Anlage, Benutzer and optional
 * Mandant ids of the user who opened it, for this bearer-authenticated hub. On connect the entry
 * is written, the user is logged, and the current service mode and com task status are pushed to
 * the new client. Alarm and transaction status are pushed too, but only if the user has the
 * matching permission. On disconnect the entry is removed in a finally block, so it goes even if
 * logging or the base call throws. GetConnectionsOnAnlage lets other code read that shared map to
 * find the connections of one Anlage.
 */
using System.Collections.Concurrent;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.SignalR;

using blueControlAPI.ComTask.Monitoring;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Logging;
using blueControlAPI.Interface.Worker;

namespace blueControlAPI.SignalR.Main;

[Authorize(AuthenticationSchemes = "Bearer")]
public sealed partial class MainHub : Hub<IMainHubClient>
{
    //Statische Verbindungs liste. Muss static sein, damit sie nicht von anderen Instanzen des Hubs überschrieben wird
    private static readonly ConcurrentDictionary<string, (
        long anlageId
        , long benutzerId
        , long? mandantId)> ConnectionsById = [];

    private readonly ILogger<MainHub> _logger;
    private readonly ComTaskMonitor _comTaskMonitor;
    private readonly IRemoteLoggingService _remoteLoggingService;
    private readonly IApiEnvironment _apiEnvironment;
    private readonly IBenutzergruppeBerechtigungenManager _benutzergruppeBerechtigungenManager;
    private readonly IAlarmeManager _alarmeManager;
    private readonly IAenderungenWorker _aenderungenWorker;

    public MainHub(ILogger<MainHub> logger
        , ComTaskMonitor comTaskMonitor
        , IRemoteLoggingService remoteLoggingService
        , IApiEnvironment apiEnvironment
        , IBenutzergruppeBerechtigungenManager benutzergruppeBerechtigungenManager
        , IAlarmeManager alarmeManager
        , IAenderungenWorker aenderungenWorker)
    {
        _logger = logger;
        _comTaskMonitor = comTaskMonitor;
        _remoteLoggingService = remoteLoggingService;
        _apiEnvironment = apiEnvironment;
        _benutzergruppeBerechtigungenManager = benutzergruppeBerechtigungenManager;
        _alarmeManager = alarmeManager;
        _aenderungenWorker = aenderungenWorker;
    }

    /// <summary>
    /// The LoggerMessage attribute lets the source generator implement these partial methods,
    /// writing through the class's ILogger field at Information level.
    /// </summary>
    [LoggerMessage(LogLevel.Information,
        Message = "MainHub: UserId {userId} with ConnectionId {connectionId} has connected")]
    private partial void UserConnected(string userId, string connectionId);

    [LoggerMessage(LogLevel.Information,
        Message = "MainHub: UserId {userId} with ConnectionId {connectionId} has disconnected")]
    private partial void UserDisconnected(string userId, string connectionId);

    /// <summary>
    /// Writing through the indexer replaces any entry already stored under this connection id
    /// instead of failing.
    /// </summary>
    public override async Task OnConnectedAsync()
    {
        //Verbindung hinzufügen und einmal die Daten an den Client senden
        ConnectionsById[Context.ConnectionId] =
            (_apiEnvironment.GetAnlage().Id, _apiEnvironment.GetUser().Id, _apiEnvironment.GetMandant()?.Id);

        // First throws InvalidOperationException when the user has claims but none of the
        // nameidentifier type, so userId is null only when Context.User is null.
        var userId = Context.User?.Claims
            .First(t => t.Type == "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/nameidentifier").Value;
        if (userId != null)
        {
            UserConnected(userId, Context.ConnectionId);
        }

        // The base call runs before the initial push, so the connection is fully set up in SignalR
        // before the first messages go out.
        await base.OnConnectedAsync();

        //Message senden
        await SendMessagesOnConnect();
    }

    private async Task SendMessagesOnConnect()
    {
        // Caller targets only this connection, so the initial state is never broadcast to other
        // clients.
        var client = Clients.Caller;

        await client.OnServiceModeStatusChanged(_remoteLoggingService.GetStatus().Active);

        //Anlagenstatus
        await client.OnComTaskStatusChanged(_comTaskMonitor.GetAnlagenStatus(_apiEnvironment));

        // Alarmstatus
        var hatAlarmberechtigungI = await _benutzergruppeBerechtigungenManager
            .IsBenutzerBerechtigtAsync(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId
                .AlarmmeldungenAnzeigen);

        // Without AlarmmeldungenAnzeigen the client gets no alarm message at all, not an empty
        // one.
        if (hatAlarmberechtigungI)
        {
            await client.OnAlarmStatusChanged(
                await AlarmeManager.GetAlarmStatusMessageAsync(_alarmeManager.GetOffeneAlarme(true)));
        }

        // Transaktionsstatus
        var hatAenderungsberechtigungI = await _benutzergruppeBerechtigungenManager
            .IsBenutzerBerechtigtAsync(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId
                .AenderungenAnzeigen);

        if (hatAenderungsberechtigungI)
        {
            // Status is built for the current Mandant, which may be null.
            await client.OnTransactionStatusChanged(
                await _aenderungenWorker.GetTransactionStatusMessageAsync(_apiEnvironment.GetMandant()));
        }
    }

    public override async Task OnDisconnectedAsync(Exception? exception)
    {
        try
        {
            var userId = Context.User?.Claims
                .First(t => t.Type == "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/nameidentifier").Value;
            if (userId != null)
                UserDisconnected(userId, Context.ConnectionId);
            await base.OnDisconnectedAsync(exception);
        }
        finally
        {
            // TryRemove does nothing if the key is already gone, so removing a missing entry is
            // harmless.
            ConnectionsById.TryRemove(Context.ConnectionId, out _);
        }
    }

    internal static IEnumerable<(long benutzerId, long? mandantId, string connectionId)> GetConnectionsOnAnlage(
        long anlageId)
    {
        // The query is lazy and runs over the live concurrent dictionary, so it is not a snapshot.
        // Calling ToList fixes the set of connections at that moment.
        return ConnectionsById
            .Where(kvp => kvp.Value.anlageId == anlageId)
            .Select(kvp => (kvp.Value.benutzerId, kvp.Value.mandantId, connectionId: kvp.Key));
    }
}
