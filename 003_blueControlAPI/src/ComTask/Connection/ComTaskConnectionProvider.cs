/*
 * Builds the list of communication task connections from the database, for comparison with running
 * tasks. Each communication server becomes one connection. That connection carries the server's
 * own door components if it has any; otherwise the door components of its active controllers;
 * otherwise an empty component list. Active controllers with no server but a usable host and port
 * each become a direct connection. All queries run without change tracking, and
 * `HasComTaskConfigChanged` compares a freshly built connection against a running task's
 * connection.
 */
using System.Linq.Expressions;
using blueControlAPI.ComTask.Component;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Helper;
using Microsoft.EntityFrameworkCore;
using LinqKit;

namespace blueControlAPI.ComTask.Connection;

public static partial class ComTaskConnectionProvider
{
    /// <summary>
    /// Loads the servers and the active controllers once, then issues further door-component
    /// queries per server and per direct controller. Each server yields exactly one connection,
    /// whichever branch it takes.
    /// </summary>
    public static async Task<List<IComTaskConnection>> FetchComTaskConnectionsAsync(IApiEnvironment apiEnvironment)
    {
        List<IComTaskConnection> comTaskConnections = [];
        // Only id, host and port are read; every server row is fetched, with no filter.
        var comServerQueryable = GetComServerQueryable(apiEnvironment, kommunikationsgeraet => new { kommunikationsgeraet.Id, kommunikationsgeraet.IpOrHost, kommunikationsgeraet.Port });
        var comServers = await comServerQueryable.ToListAsync();
        var zkzQueryable = GetZkzsQueryable(apiEnvironment, (zkz, ipOrHost, port) => new { zkz.Id, LanbeNex = zkz.LanbeNex, zkz.Aktiv, zkz.KommunikationsgeraetId, Host = ipOrHost, Port = port, zkz.MacAdresse, zkz.ReadEventsPollingDelayMilliseconds });
        // The active filter is part of the query, so inactive controllers never reach memory and
        // can appear in neither the server branch nor the direct-connect pass.
        var activeZkzQueryable = zkzQueryable.Where(zkz => zkz.Aktiv);
        var zkzs = await activeZkzQueryable.ToListAsync();

        foreach (var comServer in comServers)
        {
            // This is one query per server, plus a join in `GetTuerkomponentenCollectionAsync`.
            IQueryable<Tuerkomponente> comServerTuerkomponentenQueryable = GetTuerkomponentenNichtDefektNichtImDepotForComServerQueryable(apiEnvironment, comServer.Id);
            ComTaskTuerkomponentenCollection tuerkomponenten = await GetTuerkomponentenCollectionAsync(apiEnvironment, comServerTuerkomponentenQueryable);

            // A server's own door components take priority. When it has any, its controllers are
            // not used for this server's connection.
            if (tuerkomponenten.Count > 0)
            {
                ComServerTapComTaskConnection comServerComTaskConnection = new(apiEnvironment, new ComServerConnection(comServer.IpOrHost, (uint)comServer.Port, comServer.Id), tuerkomponenten);
                comTaskConnections.Add(comServerComTaskConnection);

                continue;
            }

            // Matching runs in memory against the list already loaded, so no extra query is made
            // here.
            var comServerZkzs = zkzs.Where(zkz => zkz.KommunikationsgeraetId == comServer.Id).ToList();

            if (comServerZkzs.Count > 0)
            {
                // Door components are found through the set of this server's controller ids, not
                // through the server id.
                IQueryable<Tuerkomponente> comServerZkzTuerkomponentenQueryable = GetTuerkomponentenNichtDefektNichtImDepotForZkzQueryable(apiEnvironment, comServerZkzs.Select(zkz => zkz.Id).ToHashSet());
                ComTaskTuerkomponentenCollection comServerZkzTuerkomponentenCollection = await GetTuerkomponentenCollectionAsync(apiEnvironment, comServerZkzTuerkomponentenQueryable);

                // A controller with no polling delay gets 500 milliseconds.
                ComServerZkzComTaskConnection comServerZkzComTaskConnection = new(
                    apiEnvironment,
                    new ComServerConnection(comServer.IpOrHost, (uint)comServer.Port, comServer.Id),
                    comServerZkzs.Select(zkz => new ComTaskZkzComponent(zkz.Id, zkz.LanbeNex, zkz.ReadEventsPollingDelayMilliseconds ?? 500)),
                    comServerZkzTuerkomponentenCollection);
                comTaskConnections.Add(comServerZkzComTaskConnection);

                continue;
            }

            // A server with neither door components nor active controllers still gets a
            // connection, with an empty component collection.
            ComServerTapComTaskConnection comServerZkzEventHubComTaskConnection = new(apiEnvironment, new ComServerConnection(comServer.IpOrHost, (uint)comServer.Port, comServer.Id), new ComTaskTuerkomponentenCollection([]));
            comTaskConnections.Add(comServerZkzEventHubComTaskConnection);
        }

        var directConnectZkzs = zkzs.Where(zkz => zkz.KommunikationsgeraetId is null && zkz.Port > 0 && !string.IsNullOrWhiteSpace(zkz.Host) && zkz.Host != "0.0.0.0").ToList();

        foreach (var zkz in directConnectZkzs)
        {
            IQueryable<Tuerkomponente> directConnectZkzTuerkomponentenQueryable = GetTuerkomponentenNichtDefektNichtImDepotForZkzQueryable(apiEnvironment, new[] { zkz.Id });
            ComTaskTuerkomponentenCollection comTaskTuerkomponentenCollection = await GetTuerkomponentenCollectionAsync(apiEnvironment, directConnectZkzTuerkomponentenQueryable);
            // Port is greater than zero at this point, so the uint cast keeps its value.
            ZkzComTaskConnection zkzComTaskConnection = new(apiEnvironment, new ComTaskZkzComponentWithNetworkConnection(zkz.Id, zkz.LanbeNex, new NetworkConnection(zkz.Host, (uint)zkz.Port), zkz.MacAdresse, zkz.ReadEventsPollingDelayMilliseconds ?? 500), comTaskTuerkomponentenCollection);
            comTaskConnections.Add(zkzComTaskConnection);
        }

        return comTaskConnections;
    }

    /// <summary>
    /// The selector is applied inside the query, so only the projected columns are read.
    /// </summary>
    public static IQueryable<T> GetComServerQueryable<T>(this IApiEnvironment apiEnvironment, Expression<Func<Kommunikationsgeraet, T>> selector)
    {
        IKommunikationsgeraeteManager kommunikationsgeraeteManager = apiEnvironment.ResolveService<IKommunikationsgeraeteManager>();

        return kommunikationsgeraeteManager.EntityQueryBase.AsNoTracking().Select(selector);
    }

    /// <summary>
    /// The selector gets each controller with its own host and port; a controller without them gets an
    /// empty host and port 0.
    /// </summary>
    public static IQueryable<T> GetZkzsQueryable<T>(this IApiEnvironment apiEnvironment, Expression<Func<Zkz, string, int, T>> selector)
    {
        IZkzManager zkzManager = apiEnvironment.ResolveService<IZkzManager>();

        // `AsExpandable` with `Invoke` lets LinqKit inline the three-argument selector into the
        // expression tree, so the whole projection, null fallbacks included, can be translated by
        // Entity Framework.
        return zkzManager.EntityQueryBase.AsNoTracking().AsExpandable().Select(zkz => selector.Invoke(zkz, zkz.IpOrHost ?? "", zkz.Port ?? 0));
    }

    public static IQueryable<Tuerkomponente> GetTuerkomponentenNichtDefektNichtImDepotForComServerQueryable(this IApiEnvironment apiEnvironment, long kommunikationsgeraetId)
    {
        // Only components of this server that are neither defective nor in the depot are kept; the
        // active check comes later in `GetTuerkomponentenCollectionAsync`.
        return apiEnvironment.DbContext.Tuerkomponenten
            .AsNoTracking()
            .Where(t => t.KommunikationsgeraetId == kommunikationsgeraetId && t.Defekt == false && t.Depot == false);
    }

    public static IQueryable<Tuerkomponente> GetTuerkomponentenNichtDefektNichtImDepotForZkzQueryable(this IApiEnvironment apiEnvironment, IEnumerable<long> zkzIds)
    {
        // Components without a controller are excluded before the id-set test; the test is meant
        // to become a set-membership condition in the query.
        return apiEnvironment.DbContext.Tuerkomponenten
            .AsNoTracking()
            .Where(t => t.ZkzId != null && zkzIds.Contains(t.ZkzId.Value) && t.Defekt == false && t.Depot == false);
    }

    /// <summary>
    /// Returns true when anything compared here differs. Cheap checks come first: equality of the
    /// connections themselves, component count, door component count and controller id count. Only
    /// then does it sort and compare the id sequences.
    /// </summary>
    public static bool HasComTaskConfigChanged(IComTaskConnection connection, IComTask comTask)
    {
        if (connection.Equals(comTask.Connection) == false
            || connection.ComponentCount.Equals(comTask.Connection.ComponentCount) == false
            || connection.Tuerkomponenten.Count.Equals(comTask.Connection.Tuerkomponenten.Count) == false
            || connection.ZkzIds.Count.Equals(comTask.Connection.ZkzIds.Count) == false)
        {
            return true;
        }

        // Sorting makes the comparison ignore order. For example, controller ids {3,1} and {1,3}
        // count as unchanged; after the count check, equal sorted sequences mean the same ids.
        IOrderedEnumerable<long> currentZkzIds = comTask.Connection.ZkzIds.OrderBy(t => t);
        IOrderedEnumerable<long> previousZkzIds = connection.ZkzIds.OrderBy(t => t);

        if (currentZkzIds.SequenceEqual(previousZkzIds) == false)
        {
            return true;
        }

        // Only id and session support are compared; anonymous types compare field by field, so a
        // change to any other component field does not count as a change here.
        var currentTuerkomponenten = comTask.Connection.Tuerkomponenten.Select(t => new { t.Id, t.SupportsSession }).OrderBy(t => t.Id);
        var connectionTuerkomponenten = connection.Tuerkomponenten.Select(t => new { t.Id, t.SupportsSession }).OrderBy(t => t.Id);

        return currentTuerkomponenten.SequenceEqual(connectionTuerkomponenten) == false;
    }

    /// <summary>
    /// Turns a door component query into the collection used by the connections, with each
    /// component carrying the ids of its actuators.
    /// </summary>
    private static async Task<ComTaskTuerkomponentenCollection> GetTuerkomponentenCollectionAsync(IApiEnvironment apiEnvironment, IQueryable<Tuerkomponente> tuerkomponentenQueryable)
    {
        // Inactive components are dropped before the join.
        IQueryable<Tuerkomponente> activeTuerkomponentenQueryable = tuerkomponentenQueryable.Where(t => t.Aktiv == true);

        // The inner join returns one row per component and actuator pair. A component with no
        // actuator drops out entirely, and one with three actuators gives three rows.
        var tuerkomponentenWithAktorIds = await activeTuerkomponentenQueryable
            .Join(
                apiEnvironment.DbContext.Aktoren,
                tuerkomponente => tuerkomponente.Id,
                aktor => aktor.TuerkomponenteId,
                (tuerkomponente, aktor) => new
                {
                    tuerkomponente.Id,
                    tuerkomponente.LanbeNex,
                    tuerkomponente.ZkzId,
                    tuerkomponente.ReadEventsPollingDelayMilliseconds,
                    tuerkomponente.Bauform,
                    tuerkomponente.SessionInactivityTimeoutSeconds,
                    tuerkomponente.FirmwareversionMajor,
                    tuerkomponente.FirmwareversionMinor,
                    tuerkomponente.FirmwareversionPatch,
                    AktorId = aktor.Id
                })
            .ToListAsync();

        // Grouping runs in memory on the joined rows. Because the key holds every component field,
        // each component forms one group, and its actuator ids are collected into a set. Missing
        // firmware parts count as 0, so a component with no firmware data has version 0.0.0.
        // Session support is true only for the `Aufbuchleser` build with firmware at or above the
        // manager's minimum, and the polling delay falls back to 500 milliseconds.
        var comTaskTuerkomponenten = tuerkomponentenWithAktorIds
            .GroupBy(t => new
            {
                t.Id,
                t.LanbeNex,
                t.ZkzId,
                t.ReadEventsPollingDelayMilliseconds,
                t.Bauform,
                t.SessionInactivityTimeoutSeconds,
                t.FirmwareversionMajor,
                t.FirmwareversionMinor,
                t.FirmwareversionPatch
            })
            .Select(t => new
            {
                t.Key.Id,
                t.Key.LanbeNex,
                AktorIds = t.Select(tk => tk.AktorId).ToHashSet(),
                t.Key.ZkzId,
                t.Key.ReadEventsPollingDelayMilliseconds,
                t.Key.Bauform,
                t.Key.SessionInactivityTimeoutSeconds,
                Firmwareversion = new VersionTriplet(t.Key.FirmwareversionMajor ?? 0, t.Key.FirmwareversionMinor ?? 0, t.Key.FirmwareversionPatch ?? 0)
            })
            .Select(t => new ComTaskTuerkomponente(t.Id, t.LanbeNex, t.AktorIds, t.ZkzId, t.ReadEventsPollingDelayMilliseconds ?? 500, t.Bauform == Datamodell.DTO.TuerkomponenteDTO.Bauformen.Aufbuchleser && t.Firmwareversion >= TuerkomponentenManager.MinimumAufbuchleserFirmwareversionForReadWriteSessions, t.SessionInactivityTimeoutSeconds));

        // An empty query result gives an empty collection.
        return new ComTaskTuerkomponentenCollection(comTaskTuerkomponenten);
    }
}
