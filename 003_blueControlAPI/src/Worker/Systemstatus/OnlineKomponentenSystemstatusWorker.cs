/*
 * Builds a paged status overview of the communication servers and ZKZ devices, each with its door
 * components. Each device's live status comes from ComTaskMonitor, and each door component's
 * status starts from its Aktiv flag in the database and is then overwritten from the monitor's
 * per-component journal. Devices are dropped by the site filter (when a device has no matching
 * components) and by the status filter, and each remaining one becomes a DTO. Both device lists
 * are joined and only then paged and sorted in memory, so totals and order span both device types.
 */
using AutoMapper;
using blueControlAPI.ComTask.Component;
using blueControlAPI.ComTask.Connection;
using blueControlAPI.ComTask.Monitoring;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.Logging;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Worker;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace blueControlAPI.Worker.Systemstatus
{
    public class OnlineKomponentenSystemstatusWorker : IOnlineKomponentenSystemstatusWorker
    {
        /// <summary>
        /// Source of the device queryables and of service resolution; the monitor is queried per
        /// device for its connection state and component journal.
        /// </summary>
        private readonly IApiEnvironment apiEnvironment;
        private readonly ComTaskMonitor comTaskMonitor;

        private readonly IBenutzerManager _benutzerManager;
        private readonly ITuerkomponentenManager _tuerkomponentenManager;

        /// <summary>
        /// Both managers are resolved once from the environment here rather than injected, so they
        /// share whatever lifetime ResolveService hands out.
        /// </summary>
        public OnlineKomponentenSystemstatusWorker(IApiEnvironment apiEnvironment, ComTaskMonitor comTaskMonitor)
        {
            this.apiEnvironment = apiEnvironment;
            this.comTaskMonitor = comTaskMonitor;

            _benutzerManager = apiEnvironment.ResolveService<IBenutzerManager>();
            _tuerkomponentenManager = apiEnvironment.ResolveService<ITuerkomponentenManager>();
        }

        /// <summary>
        /// Both device lists are fully built before paging, so every device is loaded, checked
        /// against the monitor and mapped on each call, whatever the page size.
        /// </summary>
        public async Task<PagedResult<SystemstatusOnlineKomponentenDTO>> GetOnlineKomponentenStatusAsync(SystemstatusOnlineKomponentenDTO.ListQueryParameters queryParameters)
        {
            List<SystemstatusOnlineKomponentenDTO> statusDtos = await GetComServerStatusDtosAsync(queryParameters);
            List<SystemstatusOnlineKomponentenDTO> zkzStatusDtos = await GetZkzStatusDtosAsync(queryParameters);

            // ComServer entries come first in the combined list; the final order is whatever
            // SortBy and Sort produce over both kinds.
            statusDtos.AddRange(zkzStatusDtos);

            // The in-memory list is wrapped as an async queryable so the shared paging helper can
            // sort and slice it; SkipTotal is passed through to that helper.
            return await PagedResult.GetPagedResultAsync(
                statusDtos.AsAsyncQueryable(), queryParameters.Page, queryParameters.PageSize,
                    queryParameters.SortBy, queryParameters.Sort, skipTotal: queryParameters.SkipTotal);
        }

        /// <summary>
        /// Produces one DTO per communication server that survives the site and status filters,
        /// with its door components loaded by a separate query for each server.
        /// </summary>
        private async Task<List<SystemstatusOnlineKomponentenDTO>> GetComServerStatusDtosAsync(SystemstatusOnlineKomponentenDTO.ListQueryParameters queryParameters)
        {
            // The same editor id and change date are passed for both the connection-root and
            // network-config slots, so the later comparison in
            // CreateSystemstatusOnlineKomponentenDtoAsync always ends up with these values.
            // LetzterKontakt is null, so the DTO's last contact comes from the components.
            var compServerConnections = await apiEnvironment.GetComServerQueryable<SystemstatusComTaskConnection>(
                kommunikationsgeraet =>
                    new SystemstatusComTaskConnection(
                        kommunikationsgeraet.Id,
                        kommunikationsgeraet.Bezeichnung,
                        kommunikationsgeraet.GeaendertBenutzerId ?? kommunikationsgeraet.ErstelltBenutzerId,
                        kommunikationsgeraet.Geaendert ?? kommunikationsgeraet.Erstellt,
                        new NetworkConnection(kommunikationsgeraet.IpOrHost, (uint)kommunikationsgeraet.Port),
                        kommunikationsgeraet.GeaendertBenutzerId ?? kommunikationsgeraet.ErstelltBenutzerId,
                        kommunikationsgeraet.Geaendert ?? kommunikationsgeraet.Erstellt,
                        LetzterKontakt: null)).ToListAsync();
            // No servers means no component queries and no monitor lookups.
            if (compServerConnections.Count < 1)
            {
                return [];
            }
            List<SystemstatusOnlineKomponentenDTO> statusDtos = new(compServerConnections.Count);

            foreach (SystemstatusComTaskConnection systemstatusComTaskConnectionRoot in compServerConnections)
            {
                // This runs one component query per server, after the tenant and site filters in
                // GetComTaskTuerkomponenten.
                var tuerkomponenten = GetComTaskTuerkomponenten(apiEnvironment.GetTuerkomponentenNichtDefektNichtImDepotForComServerQueryable(systemstatusComTaskConnectionRoot.Id), queryParameters);

                // With a site filter set, a server with no component at those sites is hidden.
                // Without one, servers with no components are still listed.
                if (queryParameters.Standorte.Count > 0 &&
                    tuerkomponenten.Count < 1)
                {
                    continue;
                }

                // This connection object is built only as the lookup key for the monitor. Its
                // component collection is empty, and it is never started.
                ComServerTapComTaskConnection comServerTapComTaskConnection = new ComServerTapComTaskConnection(apiEnvironment,
                                                                                                                new ComServerConnection(
                                                                                                                    systemstatusComTaskConnectionRoot.Connection.Host,
                                                                                                                    systemstatusComTaskConnectionRoot.Connection.Port,
                                                                                                                    systemstatusComTaskConnectionRoot.Id),
                                                                                                                new ComTaskTuerkomponentenCollection());
                // The return value is ignored. When the monitor has no entry, connectionRoot is
                // null and the next line treats the server as Inactive.
                comTaskMonitor.TryGetConnectionStatus(comServerTapComTaskConnection, out var connectionRoot, out var journal);

                ComTaskStatusType status = connectionRoot?.Status ?? ComTaskStatusType.Inactive;

                // Must run before the status filter, because the filter also matches on component
                // statuses after the journal is applied.
                UpdateComTaskTuerkomponentenStatusFromJournal(tuerkomponenten, journal, status);

                if (!IsStatusFilterMatched(queryParameters, status, tuerkomponenten))
                {
                    continue;
                }

                // The connection string shown is rebuilt from the host and port held in the lookup
                // connection.
                SystemstatusOnlineKomponentenDTO statusDto = await CreateSystemstatusOnlineKomponentenDtoAsync(systemstatusComTaskConnectionRoot, GeraeteType.ComServer, new NetworkConnection(comServerTapComTaskConnection.ComServerConnection.Host, comServerTapComTaskConnection.ComServerConnection.Port), status, tuerkomponenten);

                statusDtos.Add(statusDto);
            }

            return statusDtos;
        }

        /// <summary>
        /// Same flow as the ComServer path, except that components for all ZKZ devices are loaded
        /// in one query and then split per device.
        /// </summary>
        private async Task<List<SystemstatusOnlineKomponentenDTO>> GetZkzStatusDtosAsync(SystemstatusOnlineKomponentenDTO.ListQueryParameters queryParameters)
        {
            // The queryable supplies the ZKZ's network host and port as separate lambda arguments.
            // Editor id and change date again fill both slots, but LetzterKontakt comes from the
            // ZKZ itself.
            List<SystemstatusComTaskZkzConnection> zkzs = apiEnvironment.GetZkzsQueryable<SystemstatusComTaskZkzConnection>(
                                                            (zkz, ipOrHost, port) => new SystemstatusComTaskZkzConnection(
                                                                                        zkz.Id,
                                                                                        zkz.Bezeichnung,
                                                                                        zkz.LanbeNex,
                                                                                        zkz.MacAdresse,
                                                                                        zkz.ReadEventsPollingDelayMilliseconds,
                                                                                        zkz.GeaendertBenutzerId ?? zkz.ErstelltBenutzerId,
                                                                                        zkz.Geaendert ?? zkz.Erstellt,
                                                                                        new NetworkConnection(ipOrHost, (uint)port),
                                                                                        zkz.GeaendertBenutzerId ?? zkz.ErstelltBenutzerId,
                                                                                        zkz.Geaendert ?? zkz.Erstellt,
                                                                                        zkz.LetzterKontakt)).ToList();
            if (zkzs.Count < 1)
            {
                return [];
            }

            List<SystemstatusOnlineKomponentenDTO> statusDtos = new List<SystemstatusOnlineKomponentenDTO>(zkzs.Count);

            // One query covers every ZKZ id. The set removes duplicate ids before they reach the
            // query.
            List<SystemstatusComTaskTuerkomponente> tuerkomponenten =
                GetComTaskTuerkomponenten(
                    apiEnvironment.GetTuerkomponentenNichtDefektNichtImDepotForZkzQueryable(
                        zkzs.Select(it => it.Id).ToHashSet()),
                    queryParameters);

            foreach (SystemstatusComTaskZkzConnection zkz in zkzs)
            {
                // Splits the shared result per device by ZkzId. This is a linear scan per ZKZ, so
                // the cost grows with devices times components.
                List<SystemstatusComTaskTuerkomponente> zkzTuerkomponenten =
                    tuerkomponenten
                        .Where(tk => tk.ZkzId == zkz.Id)
                        .ToList();

                // Same site rule as for servers: with a site filter set, a ZKZ with no matching
                // component is hidden.
                if (queryParameters.Standorte.Count > 0 &&
                    zkzTuerkomponenten.Count < 1)
                {
                    continue;
                }

                // Built only as the monitor lookup key. A missing polling delay becomes 500, the
                // only default applied here.
                var zkzComTaskConnection = new ZkzComTaskConnection(apiEnvironment,
                                                                    new ComTaskZkzComponentWithNetworkConnection(
                                                                        zkz.Id,
                                                                        zkz.LanbeNex,
                                                                        zkz.Connection,
                                                                        zkz.MacAddresse,
                                                                        zkz.ReadEventsPollingDelayMilliseconds ?? 500),
                                                                    new ComTaskTuerkomponentenCollection());

                // The result is ignored as on the server path, and a missing entry leaves
                // connectionRoot null, which means Inactive.
                comTaskMonitor.TryGetConnectionStatus(zkzComTaskConnection, out var connectionRoot, out var journal);

                ComTaskStatusType status = connectionRoot?.Status ?? ComTaskStatusType.Inactive;

                UpdateComTaskTuerkomponentenStatusFromJournal(zkzTuerkomponenten, journal, status);

                if (!IsStatusFilterMatched(queryParameters, status, zkzTuerkomponenten))
                {
                    continue;
                }

                // The ZKZ record is passed where the base connection type is expected, and the
                // host and port shown are read back from the lookup connection.
                SystemstatusOnlineKomponentenDTO statusDto = await CreateSystemstatusOnlineKomponentenDtoAsync(zkz, GeraeteType.Zkz, new NetworkConnection(zkzComTaskConnection.Host, zkzComTaskConnection.Port), status, zkzTuerkomponenten);

                statusDtos.Add(statusDto);
            }

            return statusDtos;
        }

        /// <summary>
        /// Runs the component query and returns materialised status records. The initial status is
        /// Idle only when Aktiv is true, so false or null gives Inactive until the journal says
        /// otherwise.
        /// </summary>
        private List<SystemstatusComTaskTuerkomponente> GetComTaskTuerkomponenten(IQueryable<Tuerkomponente> tuerkomponentenQueryable, SystemstatusOnlineKomponentenDTO.ListQueryParameters queryParameters)
        {
            // When the manager supplies a tenant filter, its first tuple item is applied as a
            // Where clause before the site filter.
            if(_tuerkomponentenManager.GetMandantFilter() is {} mandantFilter)
            {
                tuerkomponentenQueryable = tuerkomponentenQueryable.Where(mandantFilter.Item1);
            }

            // The site filter applies only when Standorte is non-empty, and it drops components
            // without a door. The null checks keep the projection valid for doors without a site.
            return tuerkomponentenQueryable.IfNotEmptyThenWhere(queryParameters.Standorte,
                                                                standorte => t => t.Tuer != null && standorte.Contains(t.Tuer.StandortId))
                                            .Select(tk => new SystemstatusComTaskTuerkomponente(
                                                    tk.Id,
                                                    tk.Aktiv == true ? ComTaskStatusType.Idle : ComTaskStatusType.Inactive,
                                                    tk.Bauform,
                                                    tk.Tuer != null && tk.Tuer.Standort != null ? tk.Tuer.Standort.Id : null,
                                                    tk.Tuer != null && tk.Tuer.Standort != null ? tk.Tuer.Standort.Bezeichnung : null,
                                                    tk.Tuer != null ? tk.Tuer.Tuername : null,
                                                    tk.LanbeNex,
                                                    tk.LetzterKontakt,
                                                    tk.Aktiv,
                                                    tk.GeaendertBenutzerId ?? tk.ErstelltBenutzerId,
                                                    tk.Geaendert ?? tk.Erstellt,
                                                    null,
                                                    tk.ZkzId)).ToList();
        }

        /// <summary>
        /// Records are immutable, so each change replaces the list element with a copy made by
        /// with. The caller's list is changed in place.
        /// </summary>
        private static void UpdateComTaskTuerkomponentenStatusFromJournal(List<SystemstatusComTaskTuerkomponente> tuerkomponenten,
                                                                          IEnumerable<ComTaskComponentConnectionStatus>? journal,
                                                                          ComTaskStatusType connectionRootStatus)
        {
            // An inactive or unknown device forces every component to Inactive, and the journal is
            // not read at all.
            if (connectionRootStatus == ComTaskStatusType.Inactive)
            {
                for (int i = 0; i < tuerkomponenten.Count; i++)
                {
                    tuerkomponenten[i] = tuerkomponenten[i] with { Status = ComTaskStatusType.Inactive };
                }
                return;
            }
            // A null journal is treated as empty, so components keep their Aktiv-based Idle or
            // Inactive status.
            foreach (var tuerkomponentenStatus in journal ?? [])
            {
                // Journal entries whose component was filtered out (by tenant or site) find no
                // index and are ignored. If ids repeat, only the first match is updated.
                int tk_index = tuerkomponenten.FindIndex(tk => tk.Id == tuerkomponentenStatus.Component.Id);
                if (tk_index >= 0)
                {
                    // Takes the pending count and the status from the journal, then may override
                    // that status by the connection history below.
                    var tk = tuerkomponenten[tk_index] with
                    {
                        PendingRequestCount = tuerkomponentenStatus.PendingRequestCount,
                        Status = tuerkomponentenStatus.Status.Status
                    };
                    tuerkomponenten[tk_index] = tk;
                    // A failed last connection wins over any reported status. For example, a
                    // journal status of Idle with LastConnectionFailed true ends as Error.
                    if (tuerkomponentenStatus.LastConnectionFailed)
                    {
                        if (tk.Status != ComTaskStatusType.Error)
                        {
                            tuerkomponenten[tk_index] = tk with { Status = ComTaskStatusType.Error };
                        }
                    }
                    else if (tuerkomponentenStatus.LastSuccessfulConnection == null &&
                            tk.Status != ComTaskStatusType.Starting)
                    {
                        // Without a failure and with no successful connection yet, the component
                        // shows as Starting, whatever the journal reported.
                        tuerkomponenten[tk_index] = tk with { Status = ComTaskStatusType.Starting };
                    }
                }
            }
        }

        /// <summary>
        /// A device passes when no status filter is set, when its own status matches, or when any
        /// of its components matches.
        /// </summary>
        private static bool IsStatusFilterMatched(SystemstatusOnlineKomponentenDTO.ListQueryParameters queryParameters, ComTaskStatusType status, List<SystemstatusComTaskTuerkomponente> tuerkomponenten)
        {
            // Matching components do not filter the list: with filter {Error}, a Running device
            // with one Error component is returned with all its components.
            return queryParameters.ComTaskStatusTypes.Count == 0 ||
                   queryParameters.ComTaskStatusTypes.Contains(status) ||
                   tuerkomponenten.Any(tk => queryParameters.ComTaskStatusTypes.Contains(tk.Status));
        }

        /// <summary>
        /// Maps one device and its components to the output DTO. Each editor name comes from a
        /// separate awaited lookup, one after another.
        /// </summary>
        private async Task<SystemstatusOnlineKomponentenDTO> CreateSystemstatusOnlineKomponentenDtoAsync(SystemstatusComTaskConnection systemstatusComTaskConnectionRoot, GeraeteType geraeteType, NetworkConnection connection, ComTaskStatusType status, List<SystemstatusComTaskTuerkomponente> tuerkomponenten)
        {
            // The connection-root date is used only when both dates exist and it is strictly
            // later; otherwise the network-config date is used, even when that one is null.
            DateTime? letzteAenderung = systemstatusComTaskConnectionRoot.ConnectionRootLetzteAenderung is not null &&
                                        systemstatusComTaskConnectionRoot.NetworkConfigLetzteAenderung is not null &&
                                        systemstatusComTaskConnectionRoot.ConnectionRootLetzteAenderung > systemstatusComTaskConnectionRoot.NetworkConfigLetzteAenderung
                                       ? systemstatusComTaskConnectionRoot.ConnectionRootLetzteAenderung
                                       : systemstatusComTaskConnectionRoot.NetworkConfigLetzteAenderung;
            // Same choice as for the date, so the editor id always belongs to the slot whose date
            // was picked.
            long? letzterUser = systemstatusComTaskConnectionRoot.ConnectionRootLetzteAenderung is not null &&
                                       systemstatusComTaskConnectionRoot.NetworkConfigLetzteAenderung is not null &&
                                       systemstatusComTaskConnectionRoot.ConnectionRootLetzteAenderung > systemstatusComTaskConnectionRoot.NetworkConfigLetzteAenderung
                                       ? systemstatusComTaskConnectionRoot.ConnectionRootLetzterBearbeiterId
                                       : systemstatusComTaskConnectionRoot.NetworkConfigLetzterBearbeiterId;

            // LetzterKontakt uses the device's own value and falls back to the latest component
            // contact, which is always the case for servers because theirs is null.
            var resDTO = new SystemstatusOnlineKomponentenDTO
            {
                Id = systemstatusComTaskConnectionRoot.Id,
                Bezeichnung = systemstatusComTaskConnectionRoot.Bezeichnung,
                Connection = connection.ToString(),
                GeraeteType = geraeteType,
                Status = status,
                LetzterKontakt = systemstatusComTaskConnectionRoot.LetzterKontakt ?? tuerkomponenten.Max(tk => tk.LetzterKontakt),
                LetzteAenderung = letzteAenderung,
                LetzterBearbeiterId = letzterUser,
                LetzterBearbeiterBezeichnung = letzterUser.HasValue ? await _benutzerManager.GetBezeichnungForIdAsync(letzterUser.Value) : null
            };

            // Components are mapped in order, one at a time, awaiting the editor name lookup for
            // each one that has an editor id.
            resDTO.Komponenten = await tuerkomponenten.ToAsyncEnumerable().SelectAwait<SystemstatusComTaskTuerkomponente, SystemstatusOnlineKomponentenDTO.SystemstatusOnlineKomponenteDTO>(async (tk, ct) => new SystemstatusOnlineKomponentenDTO.SystemstatusOnlineKomponenteDTO
            {
                Id = tk.Id,
                Status = tk.Status,
                PendingRequestCount = tk.PendingRequestCount,
                Bauform = tk.Bauform,
                StandortBezeichnung = tk.StandortBezeichnung,
                Tuername = tk.Tuername,
                LanbeNex = tk.LanbeNex,
                LetzterKontakt = tk.LetzterKontakt,
                LetzteAenderung = tk.LetzteAenderung,
                LetzterBearbeiterId = tk.LetzterBearbeiterId,
                LetzterBearbeiterBezeichnung = tk.LetzterBearbeiterId.HasValue ? await _benutzerManager.GetBezeichnungForIdAsync(tk.LetzterBearbeiterId.Value) : null
            }).ToListAsync();

            return resDTO;
        }
    }
}
