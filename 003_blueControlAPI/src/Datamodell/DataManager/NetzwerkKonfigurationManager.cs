/*
 * Stores, checks and reads the network configuration rows (IP, FQDN, port, LAN or Wi-Fi type) that
 * belong to one device id. Before a row is added or updated, its address and port are checked
 * against the Kommunikationsgeraete and Zkz tables, and a match throws GeraetWithIpAlreadyExist.
 * Sets of rows can be added, updated one by one, or replaced per network type within one
 * transaction. The replace path first sorts rows into add, update and remove lists. It then
 * deletes, checks and updates, checks and adds, and after the commit copies the stored base fields
 * back onto the caller's DTOs.
 */
using System.Linq.Expressions;
using AutoMapper.QueryableExtensions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.Datamodell.DataManager;

/// <summary>
/// Manager for network-configuration entries.
/// </summary>
public partial class NetzwerkKonfigurationManager(IApiEnvironment apiEnvironment)
    : BaseDataManager<NetzwerkKonfiguration, NetzwerkKonfigurationDTO>(apiEnvironment), INetzwerkKonfigurationManager
{
    /// <summary>
    /// Reject persistence when an equivalent non-BXP endpoint already exists.
    /// </summary>
    protected override async Task CheckEntityBeforeAddingAsync(NetzwerkKonfiguration entity)
        => await CheckIfKonfigIsUniqueAsync(entity.Ip, entity.Port, entity.Fqdn);

    /// <summary>
    /// Reject DTO-based updates when an equivalent non-BXP endpoint already exists.
    /// </summary>
    protected override async Task CheckEntityBeforeUpdateAsync(
        NetzwerkKonfigurationDTO entity,
        NetzwerkKonfiguration entityDb,
        bool specialFlag,
        IBlueControlPrincipal principal)
        => await CheckIfKonfigIsUniqueAsync(entity.Ip, entity.Port, entity.Fqdn);

    /// <summary>
    /// Reject entity updates when an equivalent non-BXP endpoint already exists.
    /// </summary>
    protected override async Task CheckEntityBeforeUpdateAsync(
        NetzwerkKonfiguration entity,
        NetzwerkKonfiguration entityDb,
        bool specialFlag,
        IBlueControlPrincipal principal)
        => await CheckIfKonfigIsUniqueAsync(entity.Ip, entity.Port, entity.Fqdn);

    /// <summary>
    /// Add Ethernet and Wi-Fi configuration rows for one BXP device.
    /// </summary>
    public async Task<List<TKonfigDTO>> AddKonfigsToBxpIdAsync<TKonfigDTO>(
        long geraeteFkId,
        IEnumerable<TKonfigDTO> konfigs,
        bool withTransaction = true)
        where TKonfigDTO : NetzwerkKonfigurationDTO
    {
        // Each DTO gets Id 0, so it is inserted as a new row, and the device id from the argument
        // replaces whatever the caller sent. These assignments change the caller's own DTO
        // objects. ToList runs the projection once, so the same objects later receive their new
        // ids.
        var konfigsList = konfigs.Select(konfig =>
        {
            konfig.GeraeteId = geraeteFkId;
            konfig.Id = 0;
            return konfig;
        }).ToList();
        var entities = ApiEnvironment.Mapper.Map<List<NetzwerkKonfiguration>>(konfigsList);
        // Every mapped entity is checked before anything is written, so a conflict in any of them
        // throws before the first insert.
        await CheckIfKonfigIsUniqueAsync(entities);

        await AddRangeAsync(entities, ApiEnvironment.GetUserPrincipal(), withTransaction);

        // Mapping a list keeps element order, so index i refers to the same configuration in both
        // lists. This copies each entity's Id, read after the add, back onto the matching caller
        // DTO.
        for (var i = 0; i < entities.Count; i++)
        {
            konfigsList[i].Id = entities[i].Id;
        }

        // The result holds every row of the device, not only the ones just added, projected
        // straight to the requested DTO type.
        var list = await EntityQueryBase.Where(konfig => konfig.GeraeteId == geraeteFkId)
            .ProjectTo<TKonfigDTO>(ApiEnvironment.Mapper.ConfigurationProvider)
            .ToListAsync();

        return list;
    }

    /// <summary>
    /// Update existing configuration rows for one BXP device.
    /// </summary>
    public async Task<List<TKonfigDTO>> UpdateKonfigsOfBxpIdAsync<TKonfigDTO>(
        long geraeteFkId,
        IEnumerable<TKonfigDTO> configs,
        bool withTransaction = true)
        where TKonfigDTO : NetzwerkKonfigurationDTO
    {
        // Only the device id is forced here. Each DTO keeps its own Id, which selects the row that
        // UpdateAsync changes.
        var configList = configs.Select(konfig =>
        {
            konfig.GeraeteId = geraeteFkId;
            return konfig;
        }).ToList();
        // Uniqueness is checked for the whole set on mapped copies first, so one conflicting DTO
        // stops the batch before any row is updated.
        await CheckIfKonfigIsUniqueAsync(ApiEnvironment.Mapper.Map<List<NetzwerkKonfiguration>>(configList));
        foreach (var kommunikationsgeraet in configList)
        {
            await UpdateAsync(kommunikationsgeraet.Id, kommunikationsgeraet, false, ApiEnvironment.GetUserPrincipal(), withTransaction);
        }

        // As in the add path, the result is every row of the device, reloaded after the updates.
        var list = await EntityQueryBase.Where(konfig => konfig.GeraeteId == geraeteFkId)
            .ProjectTo<TKonfigDTO>(ApiEnvironment.Mapper.ConfigurationProvider)
            .ToListAsync();

        return list;
    }

    /// <summary>
    /// Pairs the stored rows of one network type, which arrive in ascending Id order, with the
    /// incoming DTOs by position. Positions below configCount reuse a stored row (update) or create
    /// one (add), and stored rows at later positions are removed. Nothing is saved here: entities
    /// are only changed and sorted into the three caller-owned lists.
    /// </summary>
    private void ReplaceBxpKonfigs<T>(long geraeteFkId,
        NetworkType networkType,
        int configCount,
        ILookup<NetworkType, NetzwerkKonfiguration> entities,
        IEnumerable<T> dtos,
        List<NetzwerkKonfiguration> listToAdd,
        List<NetzwerkKonfiguration> listToUpdate,
        List<NetzwerkKonfiguration> listToRemove)
        where T : NetzwerkKonfigurationDTO
    {
        var counter = -1;
        // Position is counted in counter. For example, with configCount 5 and a stored row at
        // position 6, the stored row is removed, and any DTO paired with it is dropped.
        foreach (var (storedKonfiguration, konfigDto) in entities[networkType].TakeAtLeastWithFallback(configCount, _ => (NetzwerkKonfiguration?)null).ZipToGreaterLength(dtos))
        {
            counter++;
            var konfiguration = storedKonfiguration;
            if (counter >= configCount)
            {
                if (konfiguration is null)
                {
                    // A position past the limit with no stored row means nothing remains to
                    // remove. DTOs beyond configCount that have no stored row are therefore
                    // ignored.
                    break;
                }

                LogRemovingSuperfluousBxpConfiguration(konfiguration.Id, geraeteFkId, networkType);
                listToRemove.Add(konfiguration);
                continue;
            }

            if (konfiguration is null)
            {
                // A missing stored row at a position within the limit becomes a new entity bound
                // to this device and type, even when no DTO is paired with it.
                konfiguration = new NetzwerkKonfiguration { GeraeteId = geraeteFkId, NetworkAccessType = networkType };
                listToAdd.Add(konfiguration);
            }
            else
            {
                listToUpdate.Add(konfiguration);
            }

            if (konfigDto is not null)
            {
                // The DTO first takes over the entity's base fields, device id and type. The map
                // back therefore changes only the configuration values and cannot move the row to
                // another device, id or network type.
                konfigDto.CopyBaseFieldsFrom(konfiguration);
                konfigDto.GeraeteId = konfiguration.GeraeteId;
                konfigDto.NetworkAccessType = konfiguration.NetworkAccessType;
                Mapper.Map(konfigDto, konfiguration);
            }

            // A port that is unset after mapping is stored as 8000. For example, a new row with no
            // DTO gets port 8000.
            if (konfiguration.Port <= 0)
            {
                konfiguration.Port = 8000;
            }
        }
    }

    /// <summary>
    /// Replace all persisted BXP configurations with the provided Ethernet and Wi-Fi sets.
    /// </summary>
    public async Task ReplaceBxpKonfigsOfBxpIdAsync(
        long geraeteFkId,
        IReadOnlyCollection<EthernetKonfigurationDTO> ethernetKonfigs,
        IReadOnlyCollection<WifiNetzwerkKonfigurationDTO> wifiKonfig,
        IBlueControlPrincipal principal,
        bool withTransaction = true)
    {
        IDbContextTransaction? transaction = null;
        try
        {
            // The transaction is null when the caller runs its own transaction. Commit and
            // rollback are then skipped, and the inner add and update calls get false so that they
            // do not open their own.
            transaction = await BeginTransactionIfNeededAsync(withTransaction);
            // Ordering by Id before grouping keeps each type's rows in ascending Id order, which
            // is the positional pairing that ReplaceBxpKonfigs relies on.
            var konfigurationen = await EntityQueryBase.Where(netzwerkKonfiguration => netzwerkKonfiguration.GeraeteId == geraeteFkId)
                .OrderBy(netzwerkKonfiguration => netzwerkKonfiguration.Id)
                .AsAsyncEnumerable().ToLookupAsync(konfiguration => konfiguration.NetworkAccessType);

            var configsToAdd = new List<NetzwerkKonfiguration>();
            var configsToUpdate = new List<NetzwerkKonfiguration>();
            var configsToRemove = new List<NetzwerkKonfiguration>();

            // Each network type keeps at most 5 rows. For example, 7 stored LAN rows and 2 DTOs
            // give 2 updated rows, 3 rows updated without a DTO, and 2 rows removed.
            ReplaceBxpKonfigs(geraeteFkId, NetworkType.Lan, 5, konfigurationen, ethernetKonfigs, configsToAdd,
                configsToUpdate, configsToRemove);

            ReplaceBxpKonfigs(geraeteFkId, NetworkType.Wifi, 5, konfigurationen, wifiKonfig, configsToAdd, configsToUpdate,
                configsToRemove);

            // Stored rows of any other network type have no place in the replaced set, so all of
            // them are removed.
            foreach (var grouping in konfigurationen)
            {
                if (grouping.Key is not NetworkType.Lan and not NetworkType.Wifi)
                {
                    configsToRemove.AddRange(grouping);
                }
            }

            await DeleteRangeAsync(configsToRemove, principal);

            // The check runs right before each write. A conflict in the updates throws before any
            // row is added, and the rollback then also undoes the delete.
            await CheckIfKonfigIsUniqueAsync(configsToUpdate);
            await UpdateRangeAsync(configsToUpdate, false, principal, false);
            await CheckIfKonfigIsUniqueAsync(configsToAdd);
            await AddRangeAsync(configsToAdd, principal, false);

            if (transaction is not null)
            {
                await transaction.CommitAsync();
            }

            // Updates precede adds in this concatenation, and within one type both follow position
            // order, so the n-th LAN entity lines up with the n-th Ethernet DTO. Zip stops at the
            // shorter side, so padded rows without a DTO are skipped. Running this after the
            // commit gives the DTOs their stored base fields.
            foreach (var (entity, dto) in configsToUpdate.Concat(configsToAdd).Where(konfiguration => konfiguration.NetworkAccessType == NetworkType.Lan).Zip(ethernetKonfigs))
            {
                dto.CopyBaseFieldsFrom(entity);
            }

            foreach (var (entity, dto) in configsToUpdate.Concat(configsToAdd).Where(konfiguration => konfiguration.NetworkAccessType == NetworkType.Wifi)
                         .Zip(wifiKonfig))
            {
                dto.CopyBaseFieldsFrom(entity);
            }
        }
        catch (Exception e)
        {
            // On any failure, the transaction opened here is rolled back. The exception is passed
            // to ExceptionHandler and then rethrown unchanged.
            if (transaction is not null)
            {
                await transaction.RollbackAsync();
            }

            ExceptionHandler.HandleException(e);
            throw;
        }
        finally
        {
            if (transaction is not null)
            {
                await transaction.DisposeAsync();
            }
        }
    }

    /// <summary>
    /// Get all persisted network configurations for one communication device as DTO.
    /// </summary>
    public async Task<List<NetzwerkKonfigurationDTO>> GetAllKonfigDtosForBxpIdAsync(long id)
    {
        // Sorts by network type first and Id second, so rows of one type stay together in creation
        // order.
        return await EntityDtoQueryBase
            .Where(k => k.GeraeteId == id)
            .OrderBy(k => k.NetworkAccessType)
            .ThenBy(k => k.Id)
            .SafeToListAsync();
    }

    /// <summary>
    /// Get all persisted Ethernet configurations for one communication device as DTO.
    /// </summary>
    public async Task<List<EthernetKonfigurationDTO>> GetEthernetKonfigDtosForBxpIdAsync(long deviceId)
    {
        return await DbContext.NetzwerkKonfigurationen.Where(k =>
                k.GeraeteId == deviceId && k.NetworkAccessType == NetworkType.Lan)
            .OrderBy(k => k.Id)
            .ProjectTo<EthernetKonfigurationDTO>(ApiEnvironment.Mapper.ConfigurationProvider)
            .SafeToListAsync();
    }

    /// <summary>
    /// Get all persisted Ethernet configurations for one communication device as DTO.
    /// </summary>
    public List<EthernetKonfigurationDTO> GetEthernetKonfigDtosForBxpId(long deviceId)
    {
        return DbContext.NetzwerkKonfigurationen.Where(k =>
                k.GeraeteId == deviceId && k.NetworkAccessType == NetworkType.Lan)
            .OrderBy(k => k.Id)
            .ProjectTo<EthernetKonfigurationDTO>(ApiEnvironment.Mapper.ConfigurationProvider)
            .ToList();
    }

    /// <summary>
    /// Get all persisted Wi-Fi configurations for one communication device as DTO.
    /// </summary>
    public async Task<List<WifiNetzwerkKonfigurationDTO>> GetWifiKonfigDtosForBxpIdAsync(long deviceId)
    {
        return await DbContext.NetzwerkKonfigurationen.Where(k => k.GeraeteId == deviceId && k.NetworkAccessType == NetworkType.Wifi)
            .OrderBy(k => k.Id)
            .ProjectTo<WifiNetzwerkKonfigurationDTO>(ApiEnvironment.Mapper.ConfigurationProvider)
            .SafeToListAsync();
    }

    /// <summary>
    /// Get all persisted Wi-Fi configurations for one communication device as DTO.
    /// </summary>
    public List<WifiNetzwerkKonfigurationDTO> GetWifiKonfigDtosForBxpId(long deviceId)
    {
        return DbContext.NetzwerkKonfigurationen.Where(k => k.GeraeteId == deviceId && k.NetworkAccessType == NetworkType.Wifi)
            .OrderBy(k => k.Id)
            .ProjectTo<WifiNetzwerkKonfigurationDTO>(ApiEnvironment.Mapper.ConfigurationProvider)
            .ToList();
    }

    /// <summary>
    /// Check whether a non-BXP communication endpoint already uses the same host/IP and port.
    /// This is used to prevent BXP configurations from addressing the same target as normal devices.
    /// </summary>
    public async Task<bool> HasNonBxpKonfigForHostAndPort(string ipOrHost, int port)
        => await HasNonBxpKonfigForHostAndPort(ipOrHost, port, GeraeteType.Unbekannt, 0);

    /// <summary>
    /// Check whether a non-BXP communication endpoint already uses the same host/IP and port.
    /// </summary>
    public async Task<bool> HasNonBxpKonfigForHostAndPort(string ipOrHost, int port, GeraeteType exceptType, long exceptId)
    {
        // IfWhere adds the Id exclusion only when exceptType is ComServer. For Unbekannt with id
        // 0, as in the two-argument overload, no row is excluded.
        var kommunikationsgeraetFound = await DbContext.Kommunikationsgeraete
            .IfWhere(exceptType == GeraeteType.ComServer, () => (Kommunikationsgeraet k) => k.Id != exceptId)
            .AnyAsync(k => k.IpOrHost == ipOrHost && k.Port == port);
        // The Zkz table is queried only when no Kommunikationsgeraet matched, because the || stops
        // early. The Zkz exclusion applies only for exceptType Zkz.
        return kommunikationsgeraetFound || await DbContext.Zkz.IfWhere(exceptType == GeraeteType.Zkz, () => (Zkz z) => z.Id != exceptId).AnyAsync(z => z.IpOrHost == ipOrHost && z.Port == port);
    }

    /// <summary>
    /// Check whether a non-BXP communication endpoint already uses the same IP or host and port.
    /// </summary>
    public async Task<bool> HasNonBxpKonfigForHostAndPort(string ip, string host, int port)
    {
        // A row matches when its IpOrHost equals either the IP or the host and its port is the
        // same. This lets one query cover a configuration that has both values set.
        var kommunikationsgeraetFound = await DbContext.Kommunikationsgeraete.AnyAsync(k => (k.IpOrHost == ip || k.IpOrHost == host) && k.Port == port);
        return kommunikationsgeraetFound || await DbContext.Zkz.AnyAsync(z => (z.IpOrHost == ip || z.IpOrHost == host) && z.Port == port);
    }

    /// <summary>
    /// Check whether a BXP configuration already uses the same host and port.
    /// </summary>
    public async Task<bool> HasBxpKonfigForHostAndPort(string host, int port)
        => await EntityDtoQueryBase.AnyAsync(k => k.Ip == host && k.Port == port);

    /// <summary>
    /// Remove all stored network configurations for one communication device.
    /// </summary>
    public async Task DeleteKonfigurationByBxpIdAsync(long geraeteId, bool withTransaction = true)
    {
        // Loads every configuration row of the device, of any network type, and deletes it with
        // the current user's principal.
        var konfigurationen = await DbContext.NetzwerkKonfigurationen
            .Where(e => e.GeraeteId == geraeteId)
            .ToListAsync();
        await DeleteRangeAsync(konfigurationen, ApiEnvironment.GetUserPrincipal());
    }

    /// <summary>
    /// Checks the configurations one after another, and the first conflict throws. An empty list
    /// passes without a query.
    /// </summary>
    internal async Task CheckIfKonfigIsUniqueAsync(List<NetzwerkKonfiguration> konfigs)
    {
        foreach (var konfig in konfigs)
        {
            await CheckIfKonfigIsUniqueAsync(konfig);
        }
    }

    private async Task CheckIfKonfigIsUniqueAsync(NetzwerkKonfiguration konfig) =>
        await CheckIfKonfigIsUniqueAsync(konfig.Ip, konfig.Port, konfig.Fqdn);

    private async Task CheckIfKonfigIsUniqueAsync(string? ip, int? port, string? fqdn)
    {
        if (port is null)
        {
            return;
        }

        if (!string.IsNullOrEmpty(ip) && ip != "0.0.0.0")
        {
            if (!string.IsNullOrEmpty(fqdn) && fqdn != "0.0.0.0")
            {
                var exist = await HasNonBxpKonfigForHostAndPort(ip, fqdn, port.Value);
                if (exist)
                {
                    throw new GeraetWithIpAlreadyExist();
                }
            }
            else
            {
                var exist = await HasNonBxpKonfigForHostAndPort(ip, port.Value);
                if (exist)
                {
                    throw new GeraetWithIpAlreadyExist();
                }
            }
        }
        else if (!string.IsNullOrEmpty(fqdn) && fqdn != "0.0.0.0")
        {
            var exists = await HasNonBxpKonfigForHostAndPort(fqdn, port.Value);
            if (exists)
            {
                throw new GeraetWithIpAlreadyExist();
            }
        }
    }

    /// <summary>
    /// Return the current bezeichnung for the configuration ID, or null when not found.
    /// </summary>
    public override async Task<string?> GetBezeichnungForIdAsync(long id)
    {
        var entity = await GetByIdAsync(id);
        return entity?.Bezeichnung;
    }

    /// <summary>
    /// Return ID for bezeichnung if unique, otherwise null and do not add.
    /// </summary>
    public override async Task<long?> GetOrAddIdForBezeichnungAsync(string bezeichnung, IBlueControlPrincipal principal,
        bool withTransaction = true)
    {
        // Taking two rows is enough to tell a unique name from an ambiguous one without loading
        // all matches. No row is ever added: zero or two matches give null.
        var matches = await EntityQueryBase
            .Where(e => e.Bezeichnung == bezeichnung)
            .Select(e => (long?)e.Id)
            .Take(2)
            .ToListAsync();
        return matches.Count == 1 ? matches.First() : null;
    }
    
    /// <summary>
    /// The source generator creates this method's body from the attribute, which is why the class
    /// is partial. The placeholders bind by position to id, bxpId and type.
    /// </summary>
    [LoggerMessage(
        Level = Microsoft.Extensions.Logging.LogLevel.Information,
        Message = "Removing superfluous configuration {id} for BXP with id {bxpId} for network-type {type}")]
    private partial void LogRemovingSuperfluousBxpConfiguration(long id, long bxpId, NetworkType type);
}
