/*
 * Keeps the latest ComTaskStatus for each pair of plant id and connection object, and counts
 * failed connection attempts for each plant and ComServerConnection. The report methods update
 * that shared dictionary and the connection's component journal, then push a SignalR message. That
 * push opens its own scoped environment, builds the component list and sends per mandant group of
 * clients, filtering components by visible door components and Zkz ids and recomputing the plant's
 * overall status from all stored connections. GetAnlagenStatus builds the same kind of message on
 * demand for one caller. A connection must first be registered through
 * ReportConnectionStatusAsync, or component reports for it are ignored.
 */
using blueControlAPI.ComTask.Component;
using blueControlAPI.ComTask.Connection;
using blueControlAPI.Datamodell.Conventions;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using blueControlAPI.HostedServices;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.SignalR.ComTask;
using blueControlAPI.SignalR.Main;
using Microsoft.AspNetCore.SignalR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using System.Collections.Concurrent;
using System.Collections.Frozen;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
namespace blueControlAPI.ComTask.Monitoring;
/// <summary>
/// State lives only in the instance's two dictionaries, so every reporter and reader of a
/// connection has to use the same instance for component reports to find the registered connection.
/// </summary>
public class ComTaskMonitor
{
    /// <summary>
    /// Erstellt eine neue Instanz der Klasse.
    /// </summary>
    /// <param name="serviceScopeFactory">Dienst, um einen neuen Service-Scope zu erstellen.</param>
    public ComTaskMonitor(IServiceScopeFactory serviceScopeFactory)
    {
        // The factory is kept instead of scoped services because each SignalR send opens and
        // disposes its own environment through SystemApiEnvironment.ForAnlageAsync.
        _serviceScopeFactory = serviceScopeFactory;
        _comTaskStatusInfos = [];
        _failedConnectionAttempts = [];
    }

    /// <summary>
    /// Meldet den Status der gegebenen <paramref name="comTaskConnection"/>.
    /// </summary>
    /// <param name="comTaskConnection">Die Verbindung.</param>
    /// <param name="connectionStatus">Der Status der Verbindung.</param>
    public async Task ReportConnectionStatusAsync(IComTaskConnection comTaskConnection,
                                                  ComTaskStatus connectionStatus)
    {
        long anlageId = comTaskConnection.Anlage.Id;
        // Finds a stored entry for the same plant whose connection is Equals to the given one,
        // possibly a different instance; with no match the default KeyValuePair has a default
        // tuple, so Item2 and thus alreadyAddedConnection are null.
        object? alreadyAddedConnection = _comTaskStatusInfos.FirstOrDefault(it => it.Key.Item1 == anlageId && it.Key.Item2.Equals(comTaskConnection)).Key.Item2;
        if (alreadyAddedConnection != null && !ReferenceEquals(alreadyAddedConnection, comTaskConnection))
        {
            // The entry is removed first because setting a ConcurrentDictionary value for an equal
            // key keeps the stored key instance; removal also marks the new instance's components
            // Inactive and sends that before the real status is written below.
            await RemoveStatusAsync(comTaskConnection); //Wird benötigt, da die gleiche Verbindung mit unterschiedlichen IComTaskConnection-Instanzen hinzugefügt werden kann. Ersetzte die alte Instanz mit der Neuen.
        }
        _comTaskStatusInfos[(anlageId, comTaskConnection)] = connectionStatus;
        // For these four types the connection status is copied onto every component in the
        // journal; other types, such as InTransmission, leave component statuses to
        // ReportComponentConnectionStatusAsync.
        if (connectionStatus.Status is ComTaskStatusType.Unbekannt or ComTaskStatusType.Inactive or ComTaskStatusType.Idle or ComTaskStatusType.Error)
        {
            comTaskConnection.ComponentsConnectionStatusJournal.SetComTaskStatusForAll(connectionStatus);
        }
        // Sends on every call, even when the status equals the stored one.
        await SendComTaskStatusChangeViaSignalRAsync(comTaskConnection, connectionStatus);
    }

    /// <summary>
    /// Setzt den Verbindungsversuch-Zähler für gegebene <paramref name="comTaskConnection"/> zurück.
    /// </summary>
    /// <param name="comTaskConnection">Die <see cref="IComTaskConnection"/>.</param>
    public void ReportSuccessfulConnection(IComTaskConnection comTaskConnection)
    {
        // Connections without a ComServerConnection have no counter, so there is nothing to reset.
        if (comTaskConnection.ComServerConnection is { } comServerConnection)
        {
            // Removing the entry makes the next failure start counting at 1 again.
            _failedConnectionAttempts.TryRemove((comTaskConnection.Anlage.Id, comServerConnection), out _);
        }
    }

    /// <summary>
    /// Inkrementiert den Verbindungsversuchszähler für gegebene <paramref name="comTaskConnection"/> und gibt
    /// die aktuelle Anzahl der Verbindungsversuche zurück.
    /// </summary>
    /// <param name="comTaskConnection">Die <see cref="IComTaskConnection"/>.</param>
    /// <returns>Die aktuelle Anzahl der Verbindungsversuche für gegebene <paramref name="comTaskConnection"/>.</returns>
    public uint ReportFailedConnection(IComTaskConnection comTaskConnection)
    {
        if (comTaskConnection.ComServerConnection is { } comServerConnection)
        {
            // The first failure inserts 1 and later ones increment the stored value, giving 1, 2,
            // 3; under contention the update delegate may run more than once, but only the stored
            // result is returned.
            return _failedConnectionAttempts.AddOrUpdate(
                (comTaskConnection.Anlage.Id, comServerConnection),
                1,
                (_, oldValue) => ++oldValue
            );
        }
        // Without a ComServerConnection nothing is counted, so every failure reports as the first
        // attempt.
        return 1;
    }

    /// <summary>
    /// Meldet den Status der angegebenen <paramref name="lanbeNex"/> an der gegebenen
    /// <paramref name="comTaskConnection"/>.
    /// </summary>
    /// <param name="comTaskConnection">Die Verbindung.</param>
    /// <param name="lanbeNex">Die LANBENEX der zu meldenden Komponente.</param>
    /// <param name="componentStatus">Der neue Status der Komponente.</param>
    public async Task ReportComponentConnectionStatusAsync(IComTaskConnection comTaskConnection,
                                                           long lanbeNex,
                                                           ComTaskStatus componentStatus)
    {
        long anlageId = comTaskConnection.Anlage.Id;
        // Reports are dropped for connections not yet registered in _comTaskStatusInfos and for
        // lanbeNex values the journal does not know.
        if (!_comTaskStatusInfos.ContainsKey((anlageId, comTaskConnection))
            || comTaskConnection.ComponentsConnectionStatusJournal.GetComponentConnectionStatus(lanbeNex) is not { } comComponentConnectionStatus)
        {
            return;
        }
        // An unchanged status type and message leave everything as is and send nothing.
        if (comComponentConnectionStatus.Status.Status == componentStatus.Status &&
            comComponentConnectionStatus.Status.Message.Equals(componentStatus.Message))
        {
            return;
        }
        // The journal entry is updated before the recomputation so that ComputeSingleStatusType
        // sees the new component status.
        comComponentConnectionStatus.Status = componentStatus;
        ComTaskStatusType comTaskStatusType = ComputeSingleStatusType(comTaskConnection.ComponentsConnectionStatusJournal.GetJournal());
        // The stored connection status takes the reporting component's message but the computed
        // type; with online flags {true, false} and no InTransmission component it becomes
        // PartialError carrying that message.
        ComTaskStatus aktualisierterComTaskStatus = componentStatus with { Status = comTaskStatusType };
        _comTaskStatusInfos[(anlageId, comTaskConnection)] = aktualisierterComTaskStatus;
        await SendComTaskStatusChangeViaSignalRAsync(comTaskConnection, aktualisierterComTaskStatus);
    }

    /// <summary>
    /// Meldet die Anzahl anstehender Anfragen der angegebenen <paramref name="lanbeNex"/> an der gegebenen
    /// <paramref name="comTaskConnection"/>.
    /// </summary>
    /// <param name="comTaskConnection">Die Verbindung.</param>
    /// <param name="lanbeNex">Die LANBENEX der zu meldenden Komponente.</param>
    /// <param name="pendingRequests">Die Anzahl der anstehenden Anfragen.</param>
    public async Task ReportComponentPendingRequestCountAsync(IComTaskConnection comTaskConnection,
                                                              long lanbeNex,
                                                              int pendingRequests)
    {
        long anlageId = comTaskConnection.Anlage.Id;
        // The stored connection status is sent unchanged; only the journal's pending count
        // changes.
        if (!_comTaskStatusInfos.TryGetValue((anlageId, comTaskConnection), out ComTaskStatus? comTaskStatus)
            || comTaskConnection.ComponentsConnectionStatusJournal.GetComponentConnectionStatus(lanbeNex) is not { } comComponentConnectionStatus)
        {
            return;
        }
        // An unchanged count sends nothing.
        if (comComponentConnectionStatus.PendingRequestCount == pendingRequests)
        {
            return;
        }
        comComponentConnectionStatus.PendingRequestCount = pendingRequests;
        await SendComTaskStatusChangeViaSignalRAsync(comTaskConnection, comTaskStatus);
    }

    /// <summary>
    /// Berechnet den aktuellen Gesamt-<see cref="ComTaskStatusType"/> aus angegebenen Komponenten-Status.
    /// </summary>
    /// <param name="komponentenStatus">Die zu benutzenden Komponenten-Status.</param>
    /// <returns>Der aktuell berechnete Gesamt-<see cref="ComTaskStatusType"/>.</returns>
    private static ComTaskStatusType ComputeSingleStatusType(IReadOnlyCollection<ComTaskComponentConnectionStatus> komponentenStatus)
    {
        // Two sets of distinct values are built, one of status types and one of online flags, so
        // only which values occur matters, not how often.
        HashSet<ComTaskStatusType> komponentenStatusTypes = komponentenStatus.Select(it => it.Status.Status).ToHashSet();
        HashSet<bool> komponentenOnlineStatusTypes = komponentenStatus.Select(it => it.IsComponentOnline()).ToHashSet();
        // An empty journal yields no online flags and counts as Inactive.
        if (komponentenOnlineStatusTypes.Count == 0)
        {
            return ComTaskStatusType.Inactive;
        }
        // Every component offline gives Error.
        if (komponentenOnlineStatusTypes.Count == 1 && !komponentenOnlineStatusTypes.First())
        {
            return ComTaskStatusType.Error;
        }
        // True only when every component is online; a mixed set {true, false} leads to the partial
        // variants below.
        bool oneOrMoreComponentsAreOnline = komponentenOnlineStatusTypes.Count == 1 && komponentenOnlineStatusTypes.First();
        if (komponentenStatusTypes.Contains(ComTaskStatusType.InTransmission))
        {
            // Any InTransmission component makes the connection InTransmission when all are
            // online, or PartialErrorInTransmission when some are offline.
            return oneOrMoreComponentsAreOnline ? ComTaskStatusType.InTransmission : ComTaskStatusType.PartialErrorInTransmission;
        }
        return oneOrMoreComponentsAreOnline ? ComTaskStatusType.Idle : ComTaskStatusType.PartialError;
    }

    /// <summary>
    /// Berechnet den aktuellen Gesamt-<see cref="ComTaskStatusType"/> aus angegebenen
    /// <see cref="ComTaskStatusType"/>-Objekten.
    /// </summary>
    /// <param name="statusTypes"><see cref="IEnumerable{T}"/> an zu benutzenden <see cref="ComTaskStatusType"/>-Objekten.</param>
    /// <returns>Der aktuell berechnete Gesamt-<see cref="ComTaskStatusType"/>.</returns>
    internal static ComTaskStatusType ComputeGesamtStatusType(IEnumerable<ComTaskStatusType> statusTypes)
    {
        // Unbekannt statuses are dropped before merging, so they never affect the result.
        HashSet<ComTaskStatusType> comTaskStatusTypes = statusTypes
            .Where(it => it is not ComTaskStatusType.Unbekannt)
            .ToHashSet();
        // No statuses left gives Inactive, and a single distinct type is returned as is, so {Idle,
        // Idle} gives Idle.
        if (comTaskStatusTypes.Count is 0 or 1)
        {
            return comTaskStatusTypes.FirstOrDefault(ComTaskStatusType.Inactive);
        }
        // A partial status on any connection dominates, with the transmitting variant taking
        // precedence.
        if (comTaskStatusTypes.Contains(ComTaskStatusType.PartialErrorInTransmission))
        {
            return ComTaskStatusType.PartialErrorInTransmission;
        }
        if (comTaskStatusTypes.Contains(ComTaskStatusType.PartialError))
        {
            return ComTaskStatusType.PartialError;
        }
        // Starting, Idle and InTransmission count as working; only Error counts as offline here.
        bool containsNonOfflineStatuses = comTaskStatusTypes.Contains(ComTaskStatusType.Starting)
                                          || comTaskStatusTypes.Contains(ComTaskStatusType.Idle)
                                          || comTaskStatusTypes.Contains(ComTaskStatusType.InTransmission);
        bool containsOfflineStatuses = comTaskStatusTypes.Contains(ComTaskStatusType.Error);
        // Working connections mixed with failed ones give a partial status, e.g. {Idle, Error}
        // gives PartialError and {InTransmission, Error} gives PartialErrorInTransmission.
        if (containsNonOfflineStatuses && containsOfflineStatuses)
        {
            return comTaskStatusTypes.Contains(ComTaskStatusType.InTransmission)
                ? ComTaskStatusType.PartialErrorInTransmission
                : ComTaskStatusType.PartialError;
        }
        // Every other mix takes the highest value in the enum's declared order, so the result
        // depends on that ordering.
        return comTaskStatusTypes.Max();
    }

    /// <summary>
    /// Sendet an alle offenen SignalR-Verbindungen und deren a
    /// ngemeldeten Anlagen für angegebene Anlage die aktuellen Verbindungsdaten.
    /// </summary>
    /// <param name="comTaskConnection">Die <see cref="IComTaskConnection"/>.</param>
    /// <param name="comTaskConnectionStatus">Der aktuelle <see cref="ComTaskStatus"/>.</param>
    private async Task SendComTaskStatusChangeViaSignalRAsync(IComTaskConnection comTaskConnection,
                                                              ComTaskStatus comTaskConnectionStatus)
    {
        // The environment is created before the try block and disposed in finally once the send
        // has finished or failed.
        SystemApiEnvironment apiEnvironment = await SystemApiEnvironment.ForAnlageAsync(_serviceScopeFactory, comTaskConnection.Anlage.Id);
        try
        {
            // The environment's DbContext is assigned to ApiDbContextInterceptor.Current before
            // the queries of this send run.
            ApiDbContextInterceptor.Current = apiEnvironment.DbContext;
            long anlageId = comTaskConnection.Anlage.Id;
            List<ComTaskComponentStatus> comTaskComponentStatuses = comTaskConnection.ComponentsConnectionStatusJournal
                .GetJournal()
                .Select(it =>
                {
                    // The component in transmission is counted on top of the queued requests: 2
                    // pending while InTransmission reports 3.
                    return new ComTaskComponentStatus(
                        it.Component.Type,
                        it.Component.Id,
                        it.Component.LanbeNex,
                        it.Status,
                        it.PendingRequestCount + (it.Status.Status is ComTaskStatusType.InTransmission ? 1 : 0)
                    );
                })
                .ToList();
            ComTaskConnectionStatus comTaskConnectionStatusSignalR = new(
                SignalR.ComTask.ComTaskConnection.FromComTaskConnection(comTaskConnection),
                comTaskConnectionStatus,
                comTaskComponentStatuses
            );
            // The message carries only this connection; its GesamtStatus starts as this
            // connection's status and is replaced for each group of clients in the overload.
            ComTaskStatusMessage comTaskStatusMessage = new(
                anlageId,
                comTaskConnectionStatus,
                [comTaskConnectionStatusSignalR]
            );
            await SendComTaskStatusChangeViaSignalRAsync(apiEnvironment, comTaskStatusMessage);
        }
        finally
        {
            if (apiEnvironment is not null)
            {
                await apiEnvironment.DisposeAsync();
            }
        }
    }

    /// <summary>
    /// Sendet an alle offenen SignalR-Verbindungen und deren angemeldeten Anlagen für angegebene Anlage die
    /// aktuellen Verbindungsdaten.
    /// </summary>
    /// <param name="apiEnvironment">Die benutzte <see cref="IApiEnvironment"/>.</param>
    /// <param name="comTaskStatusMessage">Die Verbindungsdaten als <see cref="ComTaskStatusMessage"/>.</param>
    /// <returns><see cref="Task"/>.</returns>
    private async Task SendComTaskStatusChangeViaSignalRAsync(IApiEnvironment apiEnvironment,
                                                              ComTaskStatusMessage comTaskStatusMessage)
    {
        MainMessageBroker messageBroker = apiEnvironment.ResolveService<MainMessageBroker>();
        // Only clients with the SystemStatusAnzeigen permission for this plant receive the
        // message.
        IEnumerable<(long AnlageId, long? MandantId, string ConnectionId)> connections =
            await messageBroker.GetConnectionsByAnlageAndPermissionAsync(
                comTaskStatusMessage.AnlageId,
                BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SystemStatusAnzeigen
            );
        // Grouping by MandantId runs the visibility queries once per mandant instead of once per
        // client connection.
        ILookup<long?, (long AnlageId, long? MandantId, string ConnectionId)> connectionsGroupedByMandantId = connections.ToLookup(c => c.MandantId);
        IMandantenManager mandantenManager = apiEnvironment.ResolveService<IMandantenManager>();
        ITuerkomponentenManager tuerkomponentenManager = apiEnvironment.ResolveService<ITuerkomponentenManager>();
        IZkzManager zkzManager = apiEnvironment.ResolveService<IZkzManager>();
        foreach (IGrouping<long?, (long AnlageId, long? MandantId, string ConnectionId)> group in connectionsGroupedByMandantId)
        {
            IEnumerable<string> connectionIds = group.Select(c => c.ConnectionId);
            // Clients with a mandant see only that mandant's components; clients without one get
            // the whole plant below.
            if (group.Key is { } mandantId)
            {
                // If the mandant id does not resolve, its group receives nothing.
                if (await mandantenManager.GetByIdAsync(mandantId) is { } mandant)
                {
                    // Door components count as visible only when they are inside the mandant
                    // filter, online, not marked defective (null counts as not defective) and not
                    // in the depot.
                    List<long> tuerkomponenten = await tuerkomponentenManager.EntityDbSet
                        .Where(tuerkomponentenManager.GetMandantFilter(mandant).filter)
                        .Where(tuerkomponente => tuerkomponente.OnlineKomponente && tuerkomponente.Defekt != true && tuerkomponente.Depot == false)
                        .Select(tuerkomponente => tuerkomponente.Id)
                        .ToListAsync();
                    IdFilter visibleDoorComponents = IdFilter.FromList(tuerkomponenten);
                    List<long> zkzs = await zkzManager.EntityDbSet
                        .Where(zkzManager.GetMandantFilter(mandant).filter)
                        .Select(zkzs => zkzs.Id)
                        .ToListAsync();
                    IdFilter visibleZkzs = IdFilter.FromList(zkzs);
                    // With-expressions build filtered copies, so the shared message stays whole
                    // for the other groups; connections left without visible components are
                    // dropped.
                    ComTaskStatusMessage gefilterteStatusMessage = comTaskStatusMessage with
                    {
                        Connections = comTaskStatusMessage.Connections
                            .Select(conStatus => conStatus with
                            {
                                Components = conStatus.Components.Where(comp => IsComponentVisible(comp, visibleDoorComponents, visibleZkzs)).ToList()
                            })
                            .Where(conStatus => conStatus.Components.Count > 0)
                            .ToList()
                    };
                    // When none of this connection's components is visible to the mandant, the
                    // group gets no message.
                    if (gefilterteStatusMessage.Connections.Count > 0)
                    {
                        // The overall status covers every stored connection of the plant with at
                        // least one visible component, not only the connection that triggered the
                        // send.
                        IEnumerable<ComTaskStatusType> verbindungStatusTypen = _comTaskStatusInfos
                            .Where(it => it.Key.Item1 == comTaskStatusMessage.AnlageId && it.Key.Item2.ComponentsConnectionStatusJournal.GetComponents().Any(comp => IsComponentVisible(comp, visibleDoorComponents, visibleZkzs)))
                            .Select(it => it.Value.Status);
                        ComTaskStatusType gefilterterComTaskStatusType = ComputeGesamtStatusType(verbindungStatusTypen);
                        // The overall status is sent with an empty message text.
                        ComTaskStatusMessage aktualisierteStatusMessage = gefilterteStatusMessage with { GesamtStatus = new(gefilterterComTaskStatusType, "") };
                        await messageBroker.SendComTaskStatusChangedAsync(connectionIds, aktualisierteStatusMessage);
                    }
                }
            }
            else
            {
                // Without a mandant the overall status covers every stored connection of the
                // plant.
                IEnumerable<ComTaskStatusType> verbindungStatusTypen = _comTaskStatusInfos.Where(it => it.Key.Item1 == comTaskStatusMessage.AnlageId)
                    .Select(it => it.Value.Status);
                ComTaskStatusType gefilterterComTaskStatusType = ComputeGesamtStatusType(verbindungStatusTypen);
                ComTaskStatusMessage aktualisierteStatusMessage = comTaskStatusMessage with { GesamtStatus = new(gefilterterComTaskStatusType, "") };
                await messageBroker.SendComTaskStatusChangedAsync(connectionIds, aktualisierteStatusMessage);
            }
        }
    }

    /// <summary>
    /// Liefert den Gesamt-Status für die angegebene Anlage.
    /// </summary>
    /// <param name="apiEnvironment">Die verwendete API-Umgebung.</param>
    /// <returns>Der Gesamt-Status für die angegebene Anlage.</returns>
    public ComTaskStatusMessage GetAnlagenStatus(IApiEnvironment apiEnvironment)
    {
        // Builds the same kind of message as the broadcast path, but synchronously and for the
        // calling environment's plant and mandant.
        long anlageId = apiEnvironment.GetAnlagenId();
        List<ComTaskConnectionStatus> comTaskConnectionStatuses = [];
        IdFilter visibleDoorComponents;
        IdFilter visibleZkzs;
        if (apiEnvironment.GetMandant() is { } mandant)
        {
            ITuerkomponentenManager tuerkomponentenManager = apiEnvironment.ResolveService<ITuerkomponentenManager>();
            // Visible door components come from the environment's EntityQueryBase with the same
            // online, defect and depot conditions as the broadcast path.
            visibleDoorComponents = IdFilter.FromList(
                tuerkomponentenManager.EntityQueryBase
                    .Where(tuerkomponente => tuerkomponente.OnlineKomponente && tuerkomponente.Defekt != true && tuerkomponente.Depot == false)
                    .Select(tuerkomponente => tuerkomponente.Id)
                    .ToImmutableHashSet()
            );
            IZkzManager zkzManager = apiEnvironment.ResolveService<IZkzManager>();
            visibleZkzs = IdFilter.FromList(
                zkzManager.EntityQueryBase
                    .Select(zkz => zkz.Id)
                    .ToImmutableHashSet()
            );
        }
        else
        {
            // Without a mandant the filters match all ids, but IsComponentVisible still hides
            // components of other types.
            visibleDoorComponents = IdFilter.All;
            visibleZkzs = IdFilter.All;
        }
        List<ComTaskStatusType> verbindungStatusTypen = [];
        foreach ((ValueTuple<long, IComTaskConnection> key, ComTaskStatus status) in _comTaskStatusInfos.Where(it => it.Key.Item1 == anlageId))
        {
            (_, IComTaskConnection connection) = key;
            ComTaskStatus comTaskStatus = status;
            List<ComTaskComponentStatus> komponentenStatuses = connection.ComponentsConnectionStatusJournal
                .GetJournal()
                .Where(it => IsComponentVisible(it.Component, visibleDoorComponents, visibleZkzs))
                .Select(it =>
                {
                    return new ComTaskComponentStatus(
                        it.Component.Type,
                        it.Component.Id,
                        it.Component.LanbeNex,
                        it.Status,
                        it.PendingRequestCount + (it.Status.Status is ComTaskStatusType.InTransmission ? 1 : 0)
                    );
                })
                .ToList();
            // With the All filter a connection is listed even when it has no components; with a
            // mandant only connections that show at least one component are listed and count
            // toward the overall status.
            if (visibleDoorComponents.FilterType is IdFilter.Type.All || komponentenStatuses.Count > 0)
            {
                verbindungStatusTypen.Add(comTaskStatus.Status);
                comTaskConnectionStatuses.Add(new(
                    SignalR.ComTask.ComTaskConnection.FromComTaskConnection(connection),
                    comTaskStatus,
                    komponentenStatuses
                ));
            }
        }
        // The overall status is merged only from the connections added to the message.
        ComTaskStatus gesamtStatus = new(ComputeGesamtStatusType(verbindungStatusTypen), "");
        ComTaskStatusMessage comTaskStatusMessage = new(
            anlageId,
            gesamtStatus,
            comTaskConnectionStatuses
        );
        return comTaskStatusMessage;
    }

    /// <summary>
    /// Liefert alle bislang verarbeiteten Status in einer <see cref="FrozenDictionary{TKey,TValue}"/>. Wird vor allem
    /// für Debug-Zwecke benutzt.
    /// </summary>
    /// <returns>FrozenDictionary mit den bislang verarbeiten Status.</returns>
    public IReadOnlyDictionary<(long AnlageId, IComTaskConnection ComTaskConnection), ComTaskStatus> GetStatusReport()
    {
        // Returns a snapshot copy, so later reports do not change the returned dictionary.
        return _comTaskStatusInfos.ToFrozenDictionary(
            kvp => kvp.Key,
            kvp => kvp.Value
        );
    }

    /// <summary>
    /// Liefert, falls für angegebene Anlage ein Statuswert vorhanden ist, denjenigen Statuswert mit einem
    /// <see langword="true"/> zurück, ansonsten ein <see langword="false"/> ohne Statuswert.
    /// </summary>
    /// <param name="comTaskConnection">Die <see cref="IComTaskConnection"/> deren Status man haben will.</param>
    /// <param name="comTaskStatus">Der gefundenen Status oder <see langword="null"/>, falls nicht vorhanden.</param>
    /// <returns><see langword="true"/>, falls ein Statuswert gefunden wurde, ansonsten <see langword="false"/>.</returns>
    public bool TryGetConnectionStatus(IComTaskConnection comTaskConnection,
                                       [MaybeNullWhen(false)] out ComTaskStatus comTaskStatus,
                                       out IEnumerable<ComTaskComponentConnectionStatus> komponentenStatus)
    {
        long anlageId = comTaskConnection.Anlage.Id;
        // A linear scan with Equals instead of a key lookup; on a match the journal comes from the
        // stored instance, which may differ from the given one.
        foreach (((long AnlageId, IComTaskConnection ComTaskConnection) key, ComTaskStatus value) in _comTaskStatusInfos)
        {
            if (key.AnlageId == anlageId && key.ComTaskConnection.Equals(comTaskConnection))
            {
                comTaskStatus = value;
                komponentenStatus = key.ComTaskConnection.ComponentsConnectionStatusJournal.GetJournal();
                return true;
            }
        }
        comTaskStatus = null;
        // On a miss the component list is empty, not null.
        komponentenStatus = [];
        return false;
    }

    /// <summary>
    /// Löscht die interne gespeicherten Informationen zum Status für angegebene Anlage und
    /// <paramref name="comTaskConnection"/>.
    /// </summary>
    /// <param name="comTaskConnection">Die <see cref="IComTaskConnection"/>, dessen Informationen gelöscht
    /// werden sollen.</param>
    /// <returns><see cref="Task"/>.</returns>
    public async Task RemoveStatusAsync(IComTaskConnection comTaskConnection)
    {
        // Nothing happens if the connection was never registered; otherwise its components are
        // marked Inactive and a message is sent.
        if (_comTaskStatusInfos.TryRemove((comTaskConnection.Anlage.Id, comTaskConnection), out _))
        {
            ComTaskStatus comTaskStatus = ComTaskStatus.Inactive();
            comTaskConnection.ComponentsConnectionStatusJournal.SetComTaskStatusForAll(comTaskStatus);
            // The entry is already removed, so the overall status sent here is merged from the
            // plant's remaining connections only.
            await SendComTaskStatusChangeViaSignalRAsync(comTaskConnection, comTaskStatus);
        }
    }

    /// <summary>
    /// Used for component entries of an outgoing message; components of any type other than door
    /// component or Zkz are never visible, even under IdFilter.All.
    /// </summary>
    private static bool IsComponentVisible(ComTaskComponentStatus comp, IdFilter visibleDoorComponents, IdFilter visibleZkzs) =>
        comp.Type switch
        {
            ComTaskComponentType.Tuerkomponente => visibleDoorComponents.Matches(comp.Id),
            ComTaskComponentType.Zkz => visibleZkzs.Matches(comp.Id),
            _ => false
        };

    /// <summary>
    /// Same rule for the journal's components, so the overall status and the message's component
    /// lists use the same filter.
    /// </summary>
    private static bool IsComponentVisible(ComTaskComponent comp, IdFilter visibleDoorComponents, IdFilter visibleZkzs) =>
        comp.Type switch
        {
            ComTaskComponentType.Tuerkomponente => visibleDoorComponents.Matches(comp.Id),
            ComTaskComponentType.Zkz => visibleZkzs.Matches(comp.Id),
            _ => false
        };

    private IServiceScopeFactory _serviceScopeFactory;
    /// <summary>
    /// Keyed by plant id and connection object, so two connection instances count as one entry when
    /// their Equals and GetHashCode agree.
    /// </summary>
    private readonly ConcurrentDictionary<(long AnlageId, IComTaskConnection ComTaskConnection), ComTaskStatus> _comTaskStatusInfos;
    /// <summary>
    /// Keyed by ComServerConnection rather than the task connection, so all task connections of one
    /// plant that share a server connection share one counter.
    /// </summary>
    private readonly ConcurrentDictionary<(long AnlageId, ComServerConnection ComTaskConnection), uint> _failedConnectionAttempts;
}
