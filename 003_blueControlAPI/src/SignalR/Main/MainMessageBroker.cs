using Microsoft.AspNetCore.SignalR;
using Microsoft.EntityFrameworkCore;

using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.General;
using blueControlAPI.SignalR.ComTask;
using blueControlAPI.SignalR.Progress;

namespace blueControlAPI.SignalR.Main;

/// <summary>
/// Sends hub messages from outside the hub, targeting connections chosen from the static list in
/// MainHub.
/// </summary>
public class MainMessageBroker
{
    private readonly IHubContext<MainHub, IMainHubClient> _mainHubContext;
    private readonly IApiEnvironment _apiEnvironment;

    public MainMessageBroker(IHubContext<MainHub, IMainHubClient> mainHubContext, IApiEnvironment apiEnvironment)
    {
        _mainHubContext = mainHubContext;
        _apiEnvironment = apiEnvironment;
    }

    /// <summary>
    /// Sends only to the given connection ids; an empty sequence reaches no client.
    /// </summary>
    public async Task SendComTaskStatusChangedAsync(IEnumerable<string> connectionIds,
        ComTaskStatusMessage comTaskStatusMessage)
    {
        await _mainHubContext.Clients.Clients(connectionIds)
            .OnComTaskStatusChanged(comTaskStatusMessage);
    }

    /// <summary>
    /// Callers are expected to pass connections already filtered by alarm permission.
    /// </summary>
    public async Task SendAlarmStatusChangedAsync(IEnumerable<string> connectionIds,
        AlarmStatusMessage alarmStatusMessage)
    {
        await _mainHubContext.Clients.Clients(connectionIds)
            .OnAlarmStatusChanged(alarmStatusMessage);
    }
    
    /// <summary>
    /// Callers are expected to pass connections already filtered by change permission.
    /// </summary>
    public async Task SendTransactionStatusChangedAsync(IEnumerable<string> connectionIds,
        TransactionStatusMessage transactionStatusMessage)
    {
        await _mainHubContext.Clients.Clients(connectionIds)
            .OnTransactionStatusChanged(transactionStatusMessage);
    }

    /// <summary>
    /// Ermittelt alle aktiven Hub-Verbindungen einer Anlage, die:
    /// - der angegebenen Anlage zugeordnet sind
    /// - und deren Benutzer die angegebene Berechtigung besitzt.
    /// 
    /// Die Anlagen- und User-Connections liegen in einer statischen Verbindungsliste
    /// (ConnectionsById) im MainHub. Hub-Instanzen sind transient – die statische
    /// Verbindungsliste ist die einzige Quelle für aktive Verbindungen.
    /// </summary>
    /// <param name="anlageId">Die Anlage, auf die connections gefiltert werden.</param>
    /// <param name="berechtigungsobjektId">Die benötigte Berechtigung der Benutzer.</param>
    /// <returns>(benutzerId, mandantId, connectionId)</returns>
    internal async Task<IEnumerable<(long benutzerId, long? mandantId, string connectionId)>>
        GetConnectionsByAnlageAndPermissionAsync(
            long anlageId,
            BenutzergruppeBerechtigungDTO.BerechtigungsobjektId berechtigungsobjektId
        )
    {
        // Alle aktiven Connections der Anlage
        var verbundeneConnections = MainHub
            .GetConnectionsOnAnlage(anlageId)
            .ToList();

        // Benutzer-Ids aus den Connections
        var benutzerIds = verbundeneConnections
            .Select(c => c.benutzerId)
            .ToHashSet();

        // Benutzergruppen der betroffenen Benutzer ermitteln
        // und auf die Users matchen
        var berechtigteBenutzerIds = await _apiEnvironment.DbContext.Benutzer
            .Where(b => _apiEnvironment.DbContext.BenutzergruppeBerechtigungen
                .Any(bgb => bgb.BenutzergruppeId == b.BenutzergruppeId
                            && (int)bgb.Berechtigungsobjekt == (int)berechtigungsobjektId)
                        && benutzerIds.Contains(b.Id))
            .Select(b => b.Id)
            .ToHashSetAsync();

        //Liste der Connections erstellen für Benutzer mit Berechtigung
        return verbundeneConnections
            .Where(c => berechtigteBenutzerIds.Contains(c.benutzerId));
    }

    /// <summary>
    /// Sendet Informationen zum Fortschritt einer Aktion an den Auftraggeber
    /// </summary>
    public async Task SendProgress(ProgressStep step)
    {
        // Progress goes to every connection of the user session, not one connection; without a
        // session id nothing is sent.
        var userSessionId = _apiEnvironment.GetUserSessionId();
        if (userSessionId != null)
        {
            await _mainHubContext.Clients.Users(userSessionId)
                .OnProgressChanged(step);
        }
    }

    /// <summary>
    /// Goes to every connected client regardless of plant or permission, just as every client
    /// receives the service mode status on connect.
    /// </summary>
    public async Task SendServiceModeStatusChanged(bool active)
    {
        await _mainHubContext.Clients.All.OnServiceModeStatusChanged(active);
    }
}
