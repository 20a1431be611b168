/*
 * Manages Zkz entities on top of BaseDataManager: lookups limited by a per-mandant Standort
 * filter, creation with connection and LanbeNex checks, and overridden add, update and delete
 * hooks of the base class. Most changes that affect a device become Transaktion objects built by
 * TransaktionenWorker, released with TransaktionFreigeben and stored through
 * ITransaktionenManager. The private update check sets an instance flag that AfterUpdateAsync
 * reads later, so that check must run before the after-update hook of the same update. ComTask
 * refreshes after add and update are deferred until the DbContext has persisted its changes, while
 * deactivating service mode refreshes directly after its own commit. The mandant filter is cached
 * per Mandant instance through a weak reference.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using blueControlAPI.ComTask.Helper;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Converter;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Resources.Localization;
using blueControlAPI.Worker;
using blueControlAPI.WhComm.Common;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using System.Collections.Immutable;
using System.Linq.Expressions;
using DateTime = System.DateTime;

namespace blueControlAPI.Datamodell.DataManager;

public partial class ZkzManager : BaseDataManager<Zkz, ZkzDTO>, IZkzManager, ILanbenexResolver
{
    #region Properties und Felder

    /// <summary>
    /// Source of the current UTC time for the service-mode deadline and the start year of the DST
    /// intervals, resolved from the environment instead of reading the system clock.
    /// </summary>
    private readonly TimeProvider _timeProvider;
    /// <summary>
    /// Supplies the global time profiles and single profiles by number to GetTimeProfilesAsync and
    /// GetTimeProfileByNr.
    /// </summary>
    private readonly ICommTuerkomponentenWorker _commTuerkomponentenWorker;
    /// <summary>
    /// Used to check that a communication device exists when adding or updating, and to fill the
    /// device into DTOs.
    /// </summary>
    private readonly IKommunikationsgeraeteManager _kommunikationsgeraeteManager;
    /// <summary>
    /// Queried for existing network configurations on a host and port, so a Zkz cannot take an
    /// address that is already configured elsewhere.
    /// </summary>
    private readonly INetzwerkKonfigurationManager _netzwerkKonfigurationManager;
    /// <summary>
    /// Resolves Standort DTOs for validation and DTO hydration, and provides GetDefaultStandort as
    /// the fallback for the region lookup.
    /// </summary>
    private readonly IStandorteManager _standorteManager;

    /// <summary>
    /// Flag to indicate if the ComTask connections should be refreshed after updating the entity.
    /// This flag is used in <see cref="AfterUpdateAsync"/> after
    /// <see cref="CheckEntityBeforeUpdateAsync(Zkz, Zkz, bool, IBlueControlPrincipal)"/> or
    /// <see cref="CheckEntityBeforeUpdateAsync(ZkzDTO, Zkz, bool, IBlueControlPrincipal)"/>
    /// has been called.
    /// </summary>
    private bool _refreshComTaskConnectionsInAfterUpdate;

    /// <summary>
    /// Cached mandant filter for the last used mandant.
    /// </summary>
    private (WeakReference<Mandant>, (Expression<Func<Zkz, bool>>, Lazy<Func<Zkz, bool>>))? _mandantFilterCache;

    #endregion Properties und Felder

    #region Konstruktor

    /// <summary>
    /// The collaborators used in many places are resolved once here; the other services are
    /// resolved on demand inside the methods that need them.
    /// </summary>
    public ZkzManager(IApiEnvironment apiEnvironment) : base(apiEnvironment)
    {
        _timeProvider = ApiEnvironment.ResolveService<TimeProvider>();
        _commTuerkomponentenWorker = ApiEnvironment.ResolveService<ICommTuerkomponentenWorker>();
        _kommunikationsgeraeteManager = ApiEnvironment.ResolveService<IKommunikationsgeraeteManager>();
        _netzwerkKonfigurationManager = ApiEnvironment.ResolveService<INetzwerkKonfigurationManager>();
        _standorteManager = ApiEnvironment.ResolveService<IStandorteManager>();
    }

    #endregion Konstruktor

    #region Overrides

    /// <summary>
    /// Returning true turns on the base class's WriteAenderungsprotokoll handling for Zkz;
    /// SetProtokollIndexBezeichnung supplies the label for each entity.
    /// </summary>
    public override bool WriteAenderungsprotokoll => true;

    /// <inheritdoc/>
    public override IQueryable<Zkz> EntityQueryBase
    {
        get
        {
            // With no current mandant the unfiltered base query is returned. Otherwise only Zkz
            // whose StandortId is among the mandant's Standorte remain. Item1 is the expression
            // form that EF Core can translate to SQL, unlike the compiled delegate in Item2.
            var mandantFilter = GetMandantFilter();
            if (!mandantFilter.HasValue)
            {
                return base.EntityQueryBase;
            }

            return base.EntityQueryBase.Where(mandantFilter.Value.Item1);
        }
    }

    #endregion Overrides

    #region Public-Methoden

    /// <summary>
    /// Builds the label from name and main LanbeNex, for example a Zkz named Entrance with LanbeNex
    /// 4711 gives "Entrance, 4711".
    /// </summary>
    protected override string SetProtokollIndexBezeichnung(Zkz entity, AktionsTyp aktionsTyp)
    {
        return $"{entity.Bezeichnung}, {entity.LanbeNex}";
    }

    /// <summary>
    /// Hands the current mandant filter, or null when no mandant is set, to GetByIdWithFilter, so
    /// the lookup is limited the same way as EntityQueryBase.
    /// </summary>
    public override Zkz? GetByIdExternal(long id)
    {
        return EntityDbSet.GetByIdWithFilter(id, GetMandantFilter());
    }

    /// <inheritdoc/>
    public override async Task<Zkz?> GetByIdExternalAsync(long id)
    {
        // Async form of the filtered id lookup above.
        return await EntityDbSet.GetByIdWithFilterAsync(id, GetMandantFilter());
    }

    /// <inheritdoc/>
    public override async Task<SortedList<long, Zkz>> GetByIdsExternalAsync(IReadOnlyCollection<long> ids)
    {
        // Batch form of the filtered lookup, returning the found entities keyed by id in a
        // SortedList.
        return await EntityDbSet.GetByIdsWithFilterAsync(ids, GetMandantFilter());
    }

    /// <summary>
    /// Check if a <see cref="Zkz"/> with the specified <paramref name="id"/> exist
    /// </summary>
    /// <param name="id"></param>
    /// <returns><c>true</c> if a <see cref="Zkz"/> exist. <c>false</c> otherwise</returns>
    public async Task<bool> ExistsByIdAsync(long id)
    {
        // Runs against EntityQueryBase, so it also answers false for an id outside the current
        // mandant's Standorte. The synchronisation and permission methods rely on this to throw
        // ObjectNotFound.
        return await EntityQueryBase.AnyAsync(entity => entity.Id == id);
    }

    /// <summary>
    /// Get a <see cref="Zkz"/> instance from database
    /// </summary>
    /// <param name="id">The identifier</param>
    /// <param name="includeConfigBackup">The config backup will be included in the result.</param>
    /// <returns></returns>
    public async Task<Zkz?> GetByIdAsync(long id, bool includeConfigBackup)
    {
        // Without the backup the base lookup is used. With it, the entity is read from EntityDbSet
        // directly, so EntityQueryBase and its mandant filter are not involved in this branch.
        // SingleOrDefaultAsync throws if more than one row has the id.
        if (!includeConfigBackup)
            return await GetByIdAsync(id);

        var result = await EntityDbSet
            .Include(e => e.ConfigBackup) // 1:1
            .SingleOrDefaultAsync(e => e.Id == id)
            .ConfigureAwait(false);

        return result;
    }

    /// <summary>
    /// All validation runs before any write: Standort, connection parameters, LanbeNex uniqueness,
    /// then either host/port conflicts or the device's existence. Only after that is a transaction
    /// opened. The returned DTO is mapped from the saved entity and reuses the Standort and device
    /// DTOs loaded during validation instead of hydrating again.
    /// </summary>
    public async Task<ZkzDTO> AddAsync(ZkzAddDTO zkzAddDto, IBlueControlPrincipal principal, bool withTransaction = true)
    {
        var entity = new Zkz
        {
            Bezeichnung = zkzAddDto.Bezeichnung,
            LanbeNex = zkzAddDto.LanbeNex,
            Aktiv = zkzAddDto.Aktiv
        };

        // The Standort must exist; its id is taken from the loaded DTO, and the DTO itself is
        // attached to the result at the end.
        var standortDto = await _standorteManager.GetByIdDtoAsync(zkzAddDto.StandortId).ConfigureAwait(false) ??
                          throw new StandortNotFound($"{nameof(Standort)} with id {zkzAddDto.StandortId}");
        entity.StandortId = standortDto.Id;

        // Communication
        var connectionCase = CheckConnectionParameters(zkzAddDto.Host, zkzAddDto.Port, zkzAddDto.KommunikationsgeraetId);
        // Invalid covers mixed or missing parameters; CheckConnectionParameters defines which
        // combinations are accepted.
        if (connectionCase == ZkzCheckConnectionResult.Invalid)
        {
            throw new ZkzInvalidConnectionParameters();
        }

        // The new LanbeNex must not appear as the main or a module LanbeNex of any Zkz.
        // DbContext.Zkz is queried instead of EntityQueryBase, so Zkz of every mandant count.
        if (await DbContext.Zkz.AnyAsync(it =>
                it.LanbeNex == zkzAddDto.LanbeNex ||
                it.Modul1.LanbeNex == zkzAddDto.LanbeNex ||
                it.Modul2.LanbeNex == zkzAddDto.LanbeNex ||
                it.Modul3.LanbeNex == zkzAddDto.LanbeNex
            ).ConfigureAwait(false))
        {
            throw new GeraetWithLanbeNexAlreadyExist();
        }

        // Communication
        KommunikationsgeraetDTO? kommunikationsgeraetDto = null;
        // HostPort implies a non-blank host and a port in 0..65535, so GetValueOrDefault never
        // falls back to 0 here. A configuration of either kind on the same host and port rejects
        // the add.
        if (connectionCase == ZkzCheckConnectionResult.HostPort)
        {
            if (await _netzwerkKonfigurationManager.HasNonBxpKonfigForHostAndPort(zkzAddDto.Host, zkzAddDto.Port.GetValueOrDefault())
                    .ConfigureAwait(false) ||
                await _netzwerkKonfigurationManager.HasBxpKonfigForHostAndPort(zkzAddDto.Host, zkzAddDto.Port.GetValueOrDefault())
                    .ConfigureAwait(false))
            {
                throw new GeraetWithIpAlreadyExist();
            }

            entity.IpOrHost = zkzAddDto.Host;
            entity.Port = zkzAddDto.Port;
        }
        else
        {
            // In this branch CheckConnectionParameters has already ensured the device id is set;
            // an unknown id raises GeraetNotFound.
            kommunikationsgeraetDto =
                await _kommunikationsgeraeteManager
                    .GetByIdDtoAsync(zkzAddDto.KommunikationsgeraetId!.GetValueOrDefault())
                    .ConfigureAwait(false) ??
                throw new GeraetNotFound($"{nameof(Kommunikationsgeraet)} with id {zkzAddDto.KommunikationsgeraetId}");
            entity.KommunikationsgeraetId = kommunikationsgeraetDto.Id;
        }

        // BeginTransactionIfNeededAsync yields null when no transaction is to be started here,
        // which is why commit and rollback are guarded. The base AddAsync gets false as its third
        // argument because the transaction is handled at this level. On failure the rollback
        // happens first and the exception is rethrown unchanged.
        await using var transaction = await BeginTransactionIfNeededAsync(withTransaction).ConfigureAwait(false);
        try
        {
            await AddAsync(entity, principal, false)
                .ConfigureAwait(false);

            if (transaction != null)
            {
                await transaction.CommitAsync()
                    .ConfigureAwait(false);
            }
        }
        catch
        {
            if (transaction != null)
            {
                await transaction.RollbackAsync()
                    .ConfigureAwait(false);
            }

            throw;
        }

        // Mapped only after the commit, so the DTO carries the id assigned on insert.
        var result = ApiEnvironment.Mapper.Map<ZkzDTO>(entity);
        result.Kommunikationsgeraet = kommunikationsgeraetDto;
        result.Standort = standortDto;
        return result;
    }


    #endregion Public-Methoden

    #region Private-Methoden

    #region overrides

    /// <inheritdoc/>
    protected override async Task ChangeEntityBeforeAddingAsync(Zkz entity, IBlueControlPrincipal principal)
    {
        // The base preparation runs first; the Zkz-specific defaults below are applied on top of
        // it.
        await base.ChangeEntityBeforeAddingAsync(entity, principal)
            .ConfigureAwait(false);

        // Every added Zkz gets this fixed Produktname, replacing whatever the caller supplied.
        entity.Produktname = "BE ZKZ";
        // Lets the entity refresh its parsed version fields through IZkzVersionInfos before it is
        // stored.
        UpdateParsedVersions(entity);

        // An empty MAC address is stored as null; a whitespace-only value is kept as given.
        if (entity.MacAdresse == string.Empty) entity.MacAdresse = null;
    }

    protected override async Task AfterAddingAsync(Zkz entity, IBlueControlPrincipal principal)
    {
        await base.AfterAddingAsync(entity, principal)
            .ConfigureAwait(false);

        var tw = new TransaktionenWorker(ApiEnvironment);

        // A new Zkz is queued for a full initial synchronisation with ensure-on-system and event
        // list initialisation both on, followed by a config backup. All transactions are released
        // and stored together in one AddRangeAsync call.
        var transactions = await GetZkzSynchronisationTransactions(entity.Id, tw, true, true).ConfigureAwait(false);

        transactions.AddRange(await tw.BuildBackupZkzConfigTransactionsAsync(
            new[] { entity.Id }
        ).ConfigureAwait(false));

        TransaktionenWorker.TransaktionFreigeben(transactions);
        var tm = ApiEnvironment.ResolveService<ITransaktionenManager>();
        await tm.AddRangeAsync(transactions, principal, true)
            .ConfigureAwait(false);

        // A ComTask refresh is only queued when the new Zkz is active and reachable through
        // host/port or a communication device, and it runs only after the add is persisted.
        if (IsActiveZkzWithConfiguredConnection(entity))
        {
            RefreshComTaskConnectionsAfterChangesArePersisted();
        }
    }

    protected override async Task AfterAddingRangeAsync(IReadOnlyList<Zkz> entityList, IBlueControlPrincipal principal)
    {
        // Entities are handled one after another, so each gets its own set of transactions and,
        // when applicable, its own queued ComTask refresh.
        foreach (var _ in entityList)
        {
            await AfterAddingAsync(_, principal)
                .ConfigureAwait(false);
        }
    }

    protected override async Task<bool> CheckEntityBeforeDeleteAsync(Zkz entity, IBlueControlPrincipal principal)
    {
        var tuerkomponentenManager = ApiEnvironment.ResolveService<ITuerkomponentenManager>();
        // Deletion is refused while any door component is still assigned to the Zkz; this check
        // runs before the base checks.
        if (await tuerkomponentenManager.GetTuerkomponentenForZkzQueryable(entity.Id).AnyAsync().ConfigureAwait(false))
        {
            throw new ZkzDeleteNotAllowedBecauseOfAssignedDoorComponents();
        }

        return await base.CheckEntityBeforeDeleteAsync(entity, principal).ConfigureAwait(false);
    }

    protected override async Task BeforeDeleteAsync(Zkz entity, IBlueControlPrincipal principal)
    {
        // Events and stored transactions that reference the Zkz are removed before the entity
        // itself, events first.
        var eventManager = ApiEnvironment.ResolveService<IEventManager>();
        await eventManager.DeleteZkzFromEventsAsync(entity.Id)
            .ConfigureAwait(false);
        var transactionsManager = ApiEnvironment.ResolveService<ITransaktionenManager>();
        await transactionsManager.DeleteTransaktionenForZkzAsync(entity.Id)
            .ConfigureAwait(false);
    }

    protected override ZkzDTO HydrateDto(ZkzDTO item)
    {
        // Synchronous counterpart of HydrateDtoAsync: fills Standort, module address count and
        // free addresses, and the communication device when one is linked. The module values come
        // from FillAdditionalDtoValuesAsync, which is waited on with Wait.
        item.Standort = _standorteManager.GetByIdDtoInternal(item.StandortId);
        FillAdditionalDtoValuesAsync(new[] { item }).Wait();
        if (item.KommunikationsgeraetId.HasValue)
        {
            item.Kommunikationsgeraet =
                _kommunikationsgeraeteManager.GetByIdDtoInternal(item.KommunikationsgeraetId.Value);
        }

        return item;
    }

    protected override async Task<ZkzDTO> HydrateDtoAsync(ZkzDTO item)
    {
        // Same steps as HydrateDto, awaited one after another.
        item.Standort = await _standorteManager.GetByIdDtoInternalAsync(item.StandortId)
            .ConfigureAwait(false);
        await FillAdditionalDtoValuesAsync(new[] { item })
            .ConfigureAwait(false);
        if (item.KommunikationsgeraetId.HasValue)
        {
            item.Kommunikationsgeraet =
                await _kommunikationsgeraeteManager.GetByIdDtoInternalAsync(item.KommunikationsgeraetId.Value)
                    .ConfigureAwait(false);
        }

        return item;
    }

    #endregion overrides

    /// <summary>
    /// Gets all active ZKZ IDs.
    /// </summary>
    /// <returns>A set of all active ZKZ IDs.</returns>
    public async Task<IReadOnlySet<long>> GetActiveZkzIdsAsync()
    {
        // Reads EntityDbSet directly, so the set covers active Zkz regardless of the current
        // mandant.
        return await EntityDbSet
            .Where(zkz => zkz.Aktiv)
            .Select(zkz => zkz.Id)
            .ToHashSetAsync()
            .ConfigureAwait(false);
    }

    /// <summary>
    /// Gibt die Aktorenzuordnung eines ZKZ-Geräts zurück.
    /// </summary>
    /// <param name="zkzId">Id des ZKZ-Geräts</param>
    /// <returns>Zuordnung von Schlüsseln "&lt;ModulAdresse&gt;-1" für den Leser oder "&lt;ModulAdresse&gt;-2" für Schaltausgang an Aktoren, null wenn kein Aktor an der Funktion zugeordnet ist.
    /// Liste enthält Einträge für jede mögliche Schlüssel des ZKZs, die nicht zugeordneten haben null als Wert</returns>
    public async Task<Dictionary<int, Aktor>> GetAktorenAsync(long zkzId)
    {
        var erg = new Dictionary<int, Aktor>();
        var zkz = await EntityDbSet.FirstOrDefaultAsync(zkz => zkz.Id == zkzId).ConfigureAwait(false) ??
                  throw new ObjectNotFound($"{nameof(Zkz)} {zkzId}");
        var ausfuehrung = zkz.AusfuehrungCbNr;

        // Keys 1..2n are pre-filled with null, n being the number of module addresses:
        // NurHauptmodul gives keys 1 to 4, DreiZusatzmodule keys 1 to 16.
        for (var i = 1; i <= GetAnzahlModulAdressen(ausfuehrung) * 2; i++)
        {
            erg[i] = null!;
        }

        // Only door components with a module address contribute. Rows are ordered by Aktornummer,
        // so the lower-numbered actor of a component reaches the reader key first.
        var aktoren = await EntityDbSet
            .Where(zkz => zkz.Id == zkzId)
            .Join(DbContext.Tuerkomponenten, zkz => zkz.Id, tk => tk.ZkzId, (zkz, tk) => tk)
            .Where(tk => tk.ZkzModulAdresse != null)
            .Join(DbContext.Aktoren, tk => tk.Id, aktor => aktor.TuerkomponenteId,
                (tk, aktor) => new { Aktor = aktor, Tuerkomponente = tk })
            .OrderBy(it => it.Aktor.Aktornummer)
            .ToListAsync()
            .ConfigureAwait(false);
        foreach (var it in aktoren)
        {
            // Aktor am Leser des Moduls
            var zuordnung = it.Tuerkomponente.ZkzModulAdresse!.Value * 2 - 1;
            // Module address 3 maps to key 5; a second actor on that address then goes to key 6.
            // An address beyond the pre-filled range has no key, and its actors are left out of
            // the result.
            if (erg.TryGetValue(zuordnung, out var a))
            {
                if (a != null)
                {
                    // Leser bereits belegt: Aktor am Schaltausgang des Moduls
                    zuordnung++;
                }

                erg[zuordnung] = it.Aktor;
            }
        }

        return erg;
    }

    /// <summary>
    /// Get a <see cref="Zkz"/> instance from Database
    /// </summary>
    /// <param name="lanbeNex">lanbeNex of this Zkz</param>
    public async Task<Zkz?> GetByLanbeNexAsync(uint lanbeNex)
    {
        // Matches only the main LanbeNex, not module LanbeNex, within the mandant filter, and
        // loads the Standort with the entity.
        var result = await EntityQueryBase.Include(it => it.Standort)
                         .FirstOrDefaultAsync(it => it.LanbeNex == lanbeNex)
                         .ConfigureAwait(false);

        return result;
    }

    public string GetDefaultBezeichnung()
    {
        // The default name is the localized text for L10n.Zutrittskontrollzentrale in the
        // environment's current culture.
        return ApiEnvironment.Loc[L10n.Zutrittskontrollzentrale];
    }

    public override async Task<string?> GetBezeichnungForIdAsync(long id)
    {
        // Uses the base id lookup; an unknown id gives null rather than an exception.
        var entity = await GetByIdAsync(id).ConfigureAwait(false);
        return entity?.Bezeichnung;
    }

    public override async Task<long?> GetOrAddIdForBezeichnungAsync(string bezeichnung, IBlueControlPrincipal principal,
        bool withTransaction = true)
    {
        // This override only looks up and never creates. Take(2) is enough to tell a unique match
        // from an ambiguous one: zero matches or two and more give null, exactly one gives its id.
        var result = await EntityQueryBase
            .Where(e => e.Bezeichnung == bezeichnung)
            .Select(e => (long?)e.Id)
            .Take(2)
            .ToListAsync()
            .ConfigureAwait(false);
        return result.Count != 1 ? null : result.First();
    }

    public async Task<List<DayChanging>> GetDayChangingsAsync(Zkz entity, int numberOfYears, int listSize)
    {
        // Region and time zone both come from the Zkz's Standort and feed the worker's sorted list
        // of day changes.
        var regionId = await GetRelatedRegionIdAsync(entity).ConfigureAwait(false);
        var timeZone = await GetRelatedTimeZoneAsync(entity)
            .ConfigureAwait(false);
        var whCommManager = ApiEnvironment.ResolveService<ICommTuerkomponentenWorker>();
        var dayChangings = whCommManager.GetDayChangingsSorted(regionId, timeZone, numberOfYears, listSize);

        // As a side effect the entity's LetzteFeiertagZeit is set to the end time of the last
        // entry of the sorted list. Nothing is saved here, so the caller must persist it. A null
        // or empty list leaves the field untouched and is returned as it is.
        if (dayChangings?.Count >= 1)
        {
            var lastDayChange = dayChangings[dayChangings.Count - 1];
            entity.LetzteFeiertagZeit = lastDayChange.EndTime.ToDateTime();
        }

        return dayChangings!;
    }

    /// <summary>
    /// Get DST-Intervals for <paramref name="entity"/>
    /// </summary>
    /// <param name="entity"></param>
    /// <returns></returns>
    public async Task<List<DstInterval>> GetDstIntervalsAsync(Zkz entity)
    {
        var timeZone = await GetRelatedTimeZoneAsync(entity)
            .ConfigureAwait(false);

        // Intervals start from the current UTC year; the 10 is passed through unchanged to
        // TimeZoneHelper.GetDstIntervalList.
        var dstIntervals = TimeZoneHelper.GetDstIntervalList(_timeProvider.GetUtcNow().Year, timeZone, 10);

        // LetzteSwZeit becomes the end of the last interval, cast to uint and converted with
        // WhCommHelper.GetDateTimeFromSeconds2019, or DateTime.MaxValue when no interval exists.
        // As with day changes, the entity is not saved here.
        entity.LetzteSwZeit = dstIntervals?.Count >= 1
            ? WhCommHelper.GetDateTimeFromSeconds2019((uint)dstIntervals[dstIntervals.Count - 1].End)
            : DateTime.MaxValue;

        return dstIntervals;
    }

    public override async Task<PagedResult<ZkzDTO>> GetItemsAsync(int page, int pageSize, string sortBy,
        SortType sort,
        string filter)
    {
        // Special case, because search is supposed to use the ip host and not the extra column for kommunikationsgeraet ip
        if (sortBy.Equals("Ip", StringComparison.InvariantCultureIgnoreCase))
        {
            sortBy = "IpOrHost";
        }

        // Base paging runs first; only the returned page is then enriched with module count and
        // free addresses, so the extra query covers just the ids on that page.
        var result = await base.GetItemsAsync(page, pageSize, sortBy, sort, filter)
            .ConfigureAwait(false);
        await FillAdditionalDtoValuesAsync(result.Data)
            .ConfigureAwait(false);
        return result;
    }

    public override async Task<PagedResult<ZkzDTO>> GetItemsAsync(
        BaseDataListQueryParameters queryParameters)
    {
        // Forwards to the overload above, so the Ip-to-IpOrHost sort mapping and the DTO
        // enrichment apply here as well.
        var result = await GetItemsAsync(
            queryParameters.Page,
            queryParameters.PageSize,
            queryParameters.SortBy,
            queryParameters.Sort,
            queryParameters.FilterText).ConfigureAwait(false);
        return result;
    }

    /// <summary>
    /// Get identifier of region, which is related to this ZKZ
    /// </summary>
    /// <param name="entity"></param>
    /// <returns></returns>
    public async Task<long> GetRelatedRegionIdAsync(Zkz entity)
    {
        // When the Zkz's Standort cannot be resolved, the region of the default Standort is used,
        // so a missing Standort does not stop the lookup.
        var standortDTO = await _standorteManager
            .GetByIdDtoInternalAsync(entity.StandortId)
            .ConfigureAwait(false);
        if (standortDTO != null)
        {
            return standortDTO.RegionId;
        }

        return _standorteManager
            .GetDefaultStandort()
            .RegionId;
    }

    /// <summary>
    /// Get TimeZone, which related via <c>Standort&lt;-&gt;Region</c> to ZKZ <paramref name="entity"/>, or the default TimeZone, if standort or region cannot be found
    /// </summary>
    /// <param name="entity"></param>
    /// <returns></returns>
    public async Task<TimeZoneInfo> GetRelatedTimeZoneAsync(Zkz entity)
    {
        var timeZoneHelper = ApiEnvironment.ResolveService<ITimeZoneHelper>();
        // Delegates to ITimeZoneHelper, which resolves the time zone from the Standort id.
        var timeZoneInfo = await timeZoneHelper
            .GetRelatedTimeZoneAsync(entity.StandortId)
            .ConfigureAwait(false);

        return timeZoneInfo;
    }


    /// <summary>
    /// Holt die globalen Zeitprofile und ergänzt/überschreibt sie mit den spezifischen Zeitprofilen des ZKZ.
    /// </summary>
    /// <param name="entity">Das ZKZ-Entity</param>
    /// <returns>Liste der Zeitprofile passend für ihre Laufrichtung</returns>
    public async Task<List<TimeProfile>> GetTimeProfilesAsync(Zkz entity)
    {
        // Starts from the global list and overlays the profiles assigned to this Zkz's door
        // components, indexed by profile number.
        var timeProfileList = _commTuerkomponentenWorker.GetGlobalTimeProfiles();

        var tkMan = ApiEnvironment.ResolveService<ITuerkomponentenManager>();
        var tkIds = await tkMan.GetTuerkomponentenForZkzQueryable(entity.Id).Select(tk => tk.Id).ToHashSetAsync().ConfigureAwait(false);

        var tzpMan = ApiEnvironment.ResolveService<ITuerkomponentenZeitprofileManager>();
        // The result maps each door component to its profiles, keyed by profile number; only the
        // profile maps are used below.
        var komponentenProfile = await tzpMan.GetByTuerkomponentenIdsWithTageslistenAsync(tkIds).ConfigureAwait(false);

        // Create a Dictionary to collect all specific Profiles
        Dictionary<int, ZeitprofilHeaderDTO> specificProfilesDict = new();
        foreach (var (_, profilesPerTk) in komponentenProfile)
        {
            foreach (var (profilNr, profilHeaderDto) in profilesPerTk)
            {
                // The same profile number may appear on several door components only if it refers
                // to the same profile header. Two different headers under one number raise
                // ZkzMultipleSpecificTimeProfilesWithSameOffset.
                if (specificProfilesDict.TryGetValue(profilNr, out var existingHeader))
                {
                    if (existingHeader.Id != profilHeaderDto.Id)
                    {
                        throw new ZkzMultipleSpecificTimeProfilesWithSameOffset();
                    }
                }
                else
                {
                    specificProfilesDict.Add(profilNr, profilHeaderDto);
                }
            }
        }

        // Add specific or default profiles to the list
        foreach (var profile in specificProfilesDict.OrderBy(p => p.Key))
        {
            // The global list is padded with empty profiles until index Key exists, and the
            // profile at index Key is then replaced. With 3 global profiles and key 5, three empty
            // profiles are added and the specific one sits at index 5. A key below the global
            // count replaces the global profile at that index.
            while (timeProfileList.Count <= profile.Key)
            {
                timeProfileList.Add(TimeProfilConverter.CreateEmptyZeitprofil());
            }

            // A header without ZPTageslisten blanks the slot, so the global profile at that number
            // is replaced by an empty profile rather than kept.
            if (specificProfilesDict.TryGetValue(profile.Key, out var profileHeaderDto) && profileHeaderDto.ZPTageslisten != null)
            {
                var specificProfile =
                    TimeProfilConverter.ConvertZeitprofilTageslisteToStruct(profileHeaderDto
                        .ZPTageslisten); // Replace tageslisten with specific ones
                timeProfileList[profile.Key] = specificProfile;
            }
            else
            {
                timeProfileList[profile.Key] = TimeProfilConverter.CreateEmptyZeitprofil();
            }
        }

        return timeProfileList;
    }

    /// <summary>
    /// Get specific time profiles for a TimeManager or type specific time ICComponent
    /// </summary>
    /// <param name="zeitprofilNr"></param>
    /// <returns>found time profiles</returns>
    public TimeProfile GetTimeProfileByNr(int zeitprofilNr)
    {
        // Delegates to the worker; no Zkz-specific profiles are merged in.
        return _commTuerkomponentenWorker.GetTimeProfileByNr(zeitprofilNr);
    }

    /// <summary>
    /// Prüft, ob das angegebene ZKZ-Gerät Türkomponenten mit zwei Aktoren hat,
    /// deren zweiter Aktor berechtigt ist oder für die ein allgemeines Schließmedium existiert.
    /// </summary>
    /// <param name="id">Die ID des ZKZ-Geräts.</param>
    /// <returns>Gibt <c>true</c> zurück, falls der zweite Aktor genutzt wird, sonst <c>false</c>.</returns>
    public async Task<bool> HasSecondActorPermissionAsync(long id)
    {
        // Throws ObjectNotFound both for unknown ids and for ids outside the mandant filter.
        if (!await ExistsByIdAsync(id).ConfigureAwait(false))
        {
            throw new ObjectNotFound();
        }

        // Step 1: Get the second actor (highest actor number) of each door component with two actors
        var secondAktorByTuerkomponente = new Dictionary<long, long>(8);
        var tuerkomponentenManager = ApiEnvironment.ResolveService<ITuerkomponentenManager>();
        // Only door components that are not defective (Defekt null or false), not in Depot and
        // with exactly two actors count. With rows in descending Aktornummer, TryAdd keeps the
        // first row per component, so a component with actors 1 and 2 maps to the id of actor 2.
        var aktorenQuery = tuerkomponentenManager.GetTuerkomponentenForZkzQueryable(id)
            .Where(tk => tk.Defekt != true && !tk.Depot &&
                         DbContext.Aktoren.Count(aktor => aktor.TuerkomponenteId == tk.Id) == 2)
            .Join(DbContext.Aktoren, tuerkomponente => tuerkomponente.Id, aktor => aktor.TuerkomponenteId,
                (tk, aktor) => new { aktor.TuerkomponenteId, AktorId = aktor.Id, AktorNr = aktor.Aktornummer })
            .OrderByDescending(it => it.AktorNr);
        foreach (var it in aktorenQuery)
        {
            secondAktorByTuerkomponente.TryAdd(it.TuerkomponenteId, it.AktorId);
        }

        // Without such components there is no second actor to check, and no further queries run.
        if (secondAktorByTuerkomponente.Count < 1)
        {
            return false;
        }

        // Step 2: General identification media are permitted on all actors
        var schliessmedienManager = ApiEnvironment.ResolveService<ISchliessmedienManager>();
        // An existing general medium that is neither defective nor in Depot answers true without
        // looking at individual permissions.
        if (await schliessmedienManager.EntityQueryBase
                .AnyAsync(im => im.General && !im.Defekt && !im.Depot)
                .ConfigureAwait(false))
        {
            return true;
        }

        // Step 3: Check permissions for the second actors
        var aktorIds = secondAktorByTuerkomponente.Values.ToHashSet();
        var berechtigungenManager = ApiEnvironment.ResolveService<IBerechtigungenManager>();
        // The three permission sources are checked in order and stop at the first hit through
        // short-circuit ||: Einzelschliessung, AktorZuBerechtigungsgruppe and
        // AktorZuBerechtigungsgruppenbaustein.
        var hasPermission =
            await berechtigungenManager.EinzelschliessungQueryBase
                .AnyAsync(ber => aktorIds.Contains(ber.AktorId))
                .ConfigureAwait(false) ||
            await berechtigungenManager.AktorZuBerechtigungsgruppeQueryBase
                .AnyAsync(ber => aktorIds.Contains(ber.AktorId))
                .ConfigureAwait(false) ||
            await berechtigungenManager.AktorZuBerechtigungsgruppenbausteinDtoQueryBase
                .AnyAsync(ber => aktorIds.Contains(ber.AktorId))
                .ConfigureAwait(false);

        return hasPermission;
    }


    /// <summary>
    /// Check if a zkz has an active state and hat been provisioned (has at least a hostname/IP and port)
    /// </summary>
    /// <param name="zkz">zkz entity to be check</param>
    /// <returns></returns>
    public bool IsActiveZkzWithConfiguredConnection(Zkz zkz)
    {
        // An assigned communication device counts as configured by itself; without one, a
        // non-empty IpOrHost and a Port above 0 are both required.
        if (!zkz.Aktiv) return false;

        if (zkz.KommunikationsgeraetId.HasValue) return true;

        return zkz is { IpOrHost.Length: > 0, Port: > 0 };
    }

    /// <summary>
    /// Synchronize the zkz from database to device
    /// </summary>
    /// <param name="id">The identifier</param>
    /// <param name="principal">Security principal of currently logged in user</param>
    /// <param name="ensureComponentIsOnSystem">Decides whether the zkz should be set to on system after synchronization or not</param>
    /// <param name="withTransaction">Decides whether the method should start a transaction internally or not</param>
    public async Task SynchronizeZkzFromDatabaseAsync(long id, IBlueControlPrincipal principal,
        bool ensureComponentIsOnSystem = true, bool withTransaction = true)
    {
        // The existence check goes through the mandant filter before any transaction is built.
        if (!await ExistsByIdAsync(id).ConfigureAwait(false))
        {
            throw new ObjectNotFound();
        }

        var whTransactions = new TransaktionenWorker(ApiEnvironment);

        // Unlike the add path, event lists are not initialised here, and ensure-on-system follows
        // the caller's flag.
        var transactions =
            await GetZkzSynchronisationTransactions(id, whTransactions, ensureComponentIsOnSystem, false)
                .ConfigureAwait(false);

        // Event configuration and door component parameters are optional; AddIfNotNull skips
        // either builder result when it is null.
        transactions.AddIfNotNull(
            await whTransactions.BuildDownZkzEventKonfigTransactionAsync(id)
                .ConfigureAwait(false));
        transactions.AddIfNotNull(await whTransactions.BuildDownZkzTuerkomponentenParameterTransactionAsync(id)
            .ConfigureAwait(false));
        var schliessmedienManager = ApiEnvironment.ResolveService<ISchliessmedienManager>();
        // One full download is built per Schliessmedium of EntityQueryBase, so every
        // identification medium visible to the current mandant is sent, each through its own
        // builder call.
        var allElements = await schliessmedienManager.EntityQueryBase
            .ToListAsync()
            .ConfigureAwait(false);
        foreach (var item in allElements)
        {
            transactions.AddRange(await whTransactions
                .BuildDownSchliessmediumKomplettTransactionsForZkzsAsync(new[] { id }, item)
                .ConfigureAwait(false));
        }

        // The config backup is appended last, after all downloads.
        transactions.AddRange(await whTransactions
            .BuildBackupZkzConfigTransactionsAsync(new[] { id })
            .ConfigureAwait(false));

        // Transactions are released before storing and stored in one call that follows the
        // caller's withTransaction choice.
        TransaktionenWorker.TransaktionFreigeben(transactions);
        var tm = ApiEnvironment.ResolveService<ITransaktionenManager>();
        await tm.AddRangeAsync(transactions, principal, withTransaction)
            .ConfigureAwait(false);
    }

    /// <summary>
    /// Synchronize the zkz from device to database
    /// </summary>
    /// <param name="id">The identifier</param>
    /// <param name="principal">Security principal of currently logged in user</param>
    /// <param name="withTransaction">Decides whether the method should start a transaction internally or not</param>
    public async Task SynchronizeDatabaseFromZkzAsync(long id, IBlueControlPrincipal principal, bool withTransaction = true)
    {
        if (!await ExistsByIdAsync(id).ConfigureAwait(false))
        {
            throw new ObjectNotFound();
        }

        var whTransactions = new TransaktionenWorker(ApiEnvironment);
        List<Transaktion> transactions = new();

        // This direction only reads: door component parameters when the builder returns a
        // transaction, followed by a config backup.
        transactions.AddIfNotNull(await whTransactions
            .BuildReadZkzTuerkomponentenParameterTransactionAsync(id)
            .ConfigureAwait(false));

        transactions.AddRange(await whTransactions.BuildBackupZkzConfigTransactionsAsync(new[] { id })
            .ConfigureAwait(false));

        TransaktionenWorker.TransaktionFreigeben(transactions);
        var tm = ApiEnvironment.ResolveService<ITransaktionenManager>();
        await tm.AddRangeAsync(transactions, principal, withTransaction)
            .ConfigureAwait(false);
    }

    /// <summary>
    /// A main-module replacement is in progress while a replacement transaction of the control unit
    /// is still open (neither unset nor completed).
    /// </summary>
    public async Task<bool> IsMainModuleReplacementInProgressAsync(long id) =>
        await DbContext.Transaktionen.AnyAsync(t => t.ZkzId == id
                                                  && t.Transaktionstyp == TransaktionsTyp.ZkzReplaceMainModule
                                                  && t.Transaktionsstatus != TransaktionsStatus.Default
                                                  && t.Transaktionsstatus != TransaktionsStatus.Abgeschlossen);

    /// <summary>
    /// Replace the main module lanbenex.
    /// </summary>
    /// <param name="id">The identifier of the zkz.</param>
    /// <param name="newLanbeNex">The new lanbenex of the module.</param>
    /// <param name="principal">Security principal of currently logged in user</param>
    public async Task ReplaceMainModuleAsync(long id, uint newLanbeNex, IBlueControlPrincipal principal)
    {
        // The config backup is loaded with the entity because the replacement refuses to run
        // without backup data.
        var zkz = await GetByIdAsync(id, true)
                      .ConfigureAwait(false)
                  ?? throw new ObjectNotFound($"{nameof(Zkz)} {id}");

        // Only a Zkz that is on the system can have its main module replaced.
        if (!zkz.IstAufAnlage)
        {
            throw new ZkzIsNotOnSystem();
        }

        var oldLanbeNex = zkz.LanbeNex;

        // Collects every LanbeNex this Zkz currently uses, main and modules.
        var whuids = new HashSet<uint>(5)
        {
            oldLanbeNex
        };
        if (zkz.Modul1.LanbeNex != null)
        {
            whuids.Add(zkz.Modul1.LanbeNex.Value);
        }

        if (zkz.Modul2.LanbeNex != null)
        {
            whuids.Add(zkz.Modul2.LanbeNex.Value);
        }

        if (zkz.Modul3.LanbeNex != null)
        {
            whuids.Add(zkz.Modul3.LanbeNex.Value);
        }

        // HashSet.Add returns false when the new LanbeNex equals one of the Zkz's own current ids,
        // including the old main one, so replacing with the same value is rejected.
        if (!whuids.Add(newLanbeNex))
        {
            throw new GeraetWithLanbeNexAlreadyExist();
        }

        // No other Zkz may use the new id or any of this Zkz's current ids as main or module
        // LanbeNex; DbContext.Zkz spans all mandants.
        if (await DbContext.Zkz.AnyAsync(it =>
                    it.Id != zkz.Id && (whuids.Contains(it.LanbeNex)
                                        || (it.Modul1.LanbeNex != null && whuids.Contains(it.Modul1.LanbeNex.Value))
                                        || (it.Modul2.LanbeNex != null && whuids.Contains(it.Modul2.LanbeNex.Value))
                                        || (it.Modul3.LanbeNex != null && whuids.Contains(it.Modul3.LanbeNex.Value)))
                )
                .ConfigureAwait(false))
        {
            throw new GeraetWithLanbeNexAlreadyExist();
        }

        if (string.IsNullOrWhiteSpace(zkz.ConfigBackup.Data))
        {
            throw new ZkzHasNoConfigBackup();
        }

        // A second replacement cannot start while an earlier one is still open.
        if (await IsMainModuleReplacementInProgressAsync(id).ConfigureAwait(false))
        {
            throw new ZkzMainModuleReplacementInProgress();
        }

        var whTransactions = new TransaktionenWorker(ApiEnvironment);
        // Open transactions of this Zkz are closed before the replacement transaction is built.
        // The entity is then reloaded so its tracked values match the database after that step;
        // the reload overwrites in-memory values with the stored ones.
        await whTransactions.CloseAllZkzTransactionsAsync(zkz.Id)
            .ConfigureAwait(false);

        await DbContext.Entry(zkz).ReloadAsync().ConfigureAwait(false);

        // Built with the old LanbeNex captured before the entity changes, so the transaction
        // carries both ids.
        var transaktion = await whTransactions
            .BuildZkzReplaceMainModuleTransaktionAsync(id, oldLanbeNex, newLanbeNex)
            .ConfigureAwait(false);
        TransaktionenWorker.TransaktionFreigeben(transaktion);
        var tm = ApiEnvironment.ResolveService<ITransaktionenManager>();

        // The entity change and the replacement transaction are written in one database
        // transaction. Aktiv is set true and IstAufAnlage false together with the new LanbeNex.
        // Any failure is passed to ExceptionHandler after the rollback and then rethrown.
        await using var transaction = await DbContext.Database.BeginTransactionAsync().ConfigureAwait(false);
        try
        {
            zkz.Aktiv = true;
            zkz.IstAufAnlage = false;
            zkz.LanbeNex = newLanbeNex;

            // The update runs before the replacement transaction is added, so
            // IsMainModuleReplacementInProgressAsync does not yet see it during the update's
            // checks.
            await UpdateAsync(id, zkz, false, principal, true).ConfigureAwait(false);
            await tm.AddAsync(transaktion, principal, true).ConfigureAwait(false);

            await transaction.CommitAsync().ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            await transaction.RollbackAsync().ConfigureAwait(false);
            ExceptionHandler.HandleException(ex);
            throw;
        }
    }

    /// <summary>
    /// Trigger ZKZ to activate service mode for 8 hours, until one of the WH readers are read.
    /// </summary>
    /// <param name="id">The identifier of the ZKZ entity</param>
    /// <param name="activeUntil">
    /// Optional: Service-mode will be activated until this <see cref="System.DateTime"/>, if the param
    /// was not set, service-mode will be activated for 8 hours
    /// </param>
    /// <param name="principal"></param>
    /// <returns><see cref="Task"/></returns>
    /// <exception cref="ObjectNotFound"></exception>
    public async Task ActivateServiceModeAsync(long id, DateTime? activeUntil, IBlueControlPrincipal principal)
    {
        var entity = await GetByIdAsync(id).ConfigureAwait(false) ?? throw new ObjectNotFound($"{nameof(Zkz)} {id}");
        // Inactive Zkz are refused before any date is checked.
        if (!entity.Aktiv)
        {
            throw new ZkzCommunicationInactive();
        }

        // The conversion to DateTimeOffset uses the DateTime's Kind; a value of Kind Unspecified
        // is read as local time, which decides how it compares with the UTC now below.
        DateTimeOffset? futureDateTimeOffset = activeUntil.HasValue
            ? (DateTimeOffset?)activeUntil.Value
            : null;

        if (futureDateTimeOffset.HasValue && futureDateTimeOffset.Value < _timeProvider.GetUtcNow())
        {
            throw new ZkzRequestedServiceModeDateInThePast();
        }

        // Without activeUntil the end is now plus 8 hours: a call at 10:00 UTC ends service mode
        // at 18:00 UTC.
        var deactivateServiceModeTimeStamp = activeUntil ?? _timeProvider.GetUtcNow().AddHours(8);
        var whTransactions = new TransaktionenWorker(ApiEnvironment);
        var activateServiceModeTransaction = await whTransactions
            .BuildZkzActivateServiceModeTransaktionAsync(entity, deactivateServiceModeTimeStamp)
            .ConfigureAwait(false);

        // The transaction is released before it is stored, as in the other transaction builders of
        // this manager.
        TransaktionenWorker.TransaktionFreigeben(activateServiceModeTransaction);

        var tm = ApiEnvironment.ResolveService<ITransaktionenManager>();
        await tm.AddAsync(activateServiceModeTransaction, principal, true)
            .ConfigureAwait(false);
    }

    /// <summary>
    /// Trigger ZKZ to deactivate service mode
    /// </summary>
    /// <param name="id">The identifier of the ZKZ entity</param>
    /// <param name="principal"></param>
    /// <returns></returns>
    public async Task DeactivateServiceModeAsync(long id, IBlueControlPrincipal principal)
    {
        // Deactivation, config backup and, when needed, reactivation of the Zkz are committed
        // together; the ComTask refresh runs only after a successful commit.
        var zkz = await GetByIdAsync(id).ConfigureAwait(false) ?? throw new ObjectNotFound($"{nameof(Zkz)} {id}");

        await using var transaction = await DbContext.Database.BeginTransactionAsync().ConfigureAwait(false);
        try
        {
            var whTransactions = new TransaktionenWorker(ApiEnvironment);
            List<Transaktion> transaktionen = new();

            var deactivateServiceModeTransaction = await whTransactions
                .BuildZkzDeactivateServiceModeTransaktionAsync(zkz);
            transaktionen.Add(deactivateServiceModeTransaction);

            transaktionen.AddRange(await whTransactions
                .BuildBackupZkzConfigTransactionsAsync(new[] { zkz.Id })
                .ConfigureAwait(false));

            TransaktionenWorker.TransaktionFreigeben(transaktionen);

            var transactionManager = ApiEnvironment.ResolveService<ITransaktionenManager>();
            await transactionManager.AddRangeAsync(transaktionen, principal, true)
                .ConfigureAwait(false);

            // An inactive Zkz is made active again as part of deactivating service mode, under the
            // principal returned by ApiEnvironment.GetUserPrincipal.
            if (!zkz.Aktiv)
            {
                zkz.Aktiv = true;
                await UpdateAsync(id, zkz, false, ApiEnvironment.GetUserPrincipal(), true).ConfigureAwait(false);
            }

            await transaction.CommitAsync().ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            await transaction.RollbackAsync().ConfigureAwait(false);
            ExceptionHandler.HandleException(ex);
            throw;
        }

        // Refreshed directly after the commit rather than through the persisted-changes hook used
        // after add and update.
        var coordinator = ApiEnvironment.ResolveService<IComTaskCoordinator>();
        await coordinator.RefreshComTaskConnectionsAsync(false)
            .ConfigureAwait(false);
    }

    #region Update

    /// <inheritdoc/>
    protected override async Task CheckEntityBeforeUpdateAsync(ZkzDTO entityDto, Zkz entityDb, bool specialFlag, IBlueControlPrincipal principal)
    {
        // Base checks run first, then the shared Zkz checks of the private overload.
        await base.CheckEntityBeforeUpdateAsync(entityDto, entityDb, specialFlag, principal)
            .ConfigureAwait(false);

        await CheckEntityBeforeUpdateAsync(entityDto, entityDb, specialFlag).ConfigureAwait(false);
    }

    /// <inheritdoc/>
    protected override async Task CheckEntityBeforeUpdateAsync(Zkz entity, Zkz entityDb, bool specialFlag, IBlueControlPrincipal principal)
    {
        await base.CheckEntityBeforeUpdateAsync(entity, entityDb, specialFlag, principal)
            .ConfigureAwait(false);

        //HACK: Workaround to have less duplicate code for the checks
        var entityDto = ApiEnvironment.Mapper.Map<ZkzDTO>(entity);
        // The mapped DTO only carries values into the shared checks; nothing is copied back to the
        // entity.
        await CheckEntityBeforeUpdateAsync(entityDto, entityDb, specialFlag).ConfigureAwait(false);
    }

    /// <summary>
    /// Shared validation for both update paths. Besides throwing on invalid changes, it decides
    /// _refreshComTaskConnectionsInAfterUpdate, which AfterUpdateAsync reads afterwards.
    /// </summary>
    private async Task CheckEntityBeforeUpdateAsync(ZkzDTO entity, Zkz entityDb, bool specialFlag)
    {
        {
            var isSpecial = specialFlag;
            if (isSpecial)
            {
                // With specialFlag set, updates are refused while a main-module replacement is
                // still open.
                var inMiddleOfReplacement = await IsMainModuleReplacementInProgressAsync(entityDb.Id).ConfigureAwait(false);
                if (inMiddleOfReplacement)
                {
                    throw new ZkzMainModuleReplacementInProgress();
                }
            }
        }

        //Access Type First
        if (entity.AusfuehrungCbNr < entityDb.AusfuehrungCbNr)
        {
            // Reducing the Ausfuehrung is only allowed while no door component sits on an address
            // the smaller variant lacks: going from DreiZusatzmodule (8 addresses) to
            // EinZusatzmodul (4) fails if a component uses address 5 or higher.
            var tuerkomponentenManager = ApiEnvironment.ResolveService<ITuerkomponentenManager>();
            var maxModulAdresse = GetAnzahlModulAdressen(
                entity.AusfuehrungCbNr);
            var assignedModuleAddresses = await tuerkomponentenManager.GetTuerkomponentenForZkzQueryable(entityDb.Id)
                .Select(tk => tk.ZkzModulAdresse!.Value)
                .ToListAsync()
                .ConfigureAwait(false);
            if (assignedModuleAddresses.Any(it => it > maxModulAdresse))
            {
                throw new ZkzAusfuehrungChangeNotAllowedBecauseOfAssignedDoorComponent();
            }
        }

        // The Standort is only looked up when it changed; an unchanged id passes without a query.
        if (entity.StandortId != entityDb.StandortId &&
            await _standorteManager.GetByIdDtoInternalAsync(entity.StandortId).ConfigureAwait(false) == null)
        {
            throw new StandortNotFound($"{nameof(Standort)} with id {entity.StandortId}");
        }

        // A module LanbeNex of 0 is treated as null on both sides, so switching between 0 and null
        // counts as no change.
        var lanbenexModule1New = entity.Modul1.LanbeNex == 0 ? null : entity.Modul1.LanbeNex;
        var lanbenexModule2New = entity.Modul2.LanbeNex == 0 ? null : entity.Modul2.LanbeNex;
        var lanbenexModule3New = entity.Modul3.LanbeNex == 0 ? null : entity.Modul3.LanbeNex;

        var lanbenexModule1Db = entityDb.Modul1.LanbeNex == 0 ? null : entityDb.Modul1.LanbeNex;
        var lanbenexModule2Db = entityDb.Modul2.LanbeNex == 0 ? null : entityDb.Modul2.LanbeNex;
        var lanbenexModule3Db = entityDb.Modul3.LanbeNex == 0 ? null : entityDb.Modul3.LanbeNex;

        var modulesChanged = lanbenexModule1New != lanbenexModule1Db || lanbenexModule2New != lanbenexModule2Db ||
                             lanbenexModule3New != lanbenexModule3Db;
        if (modulesChanged)
        {
            // Module ids may only change when the submitted data has IstAufAnlage set.
            if (!entity.IstAufAnlage)
            {
                throw new ZkzModuleLanbeNexChangeNotAllowed();
            }
        }

        // For a Zkz on the system the Ausfuehrung must be backed by module ids: EinZusatzmodul
        // needs Modul1, ZweiZusatzmodule also Modul2, DreiZusatzmodule all three.
        if (entity.IstAufAnlage)
        {
            // has minimum modules for selected execution
            if ((entity.AusfuehrungCbNr >= ZkzDTO.Ausfuehrung.EinZusatzmodul && lanbenexModule1New == null) ||
                (entity.AusfuehrungCbNr >= ZkzDTO.Ausfuehrung.ZweiZusatzmodule && lanbenexModule2New == null) ||
                (entity.AusfuehrungCbNr >= ZkzDTO.Ausfuehrung.DreiZusatzmodule && lanbenexModule3New == null))
            {
                throw new ZkzAusfuehrungDoesNotMatchIoModuleCount();
            }
        }

        // get correct execution for IO module list
        var ioModuleCount = (lanbenexModule1New != null ? 1 : 0) +
                            (lanbenexModule2New != null ? 1 : 0) +
                            (lanbenexModule3New != null ? 1 : 0);
        // The Ausfuehrung must also equal the one derived from the number of set module ids, so
        // extra ids are rejected too: Modul1 and Modul3 set with EinZusatzmodul gives a count of
        // 2, hence ZweiZusatzmodule, and fails.
        var ausfuehrung = GetAusfuehrungByAnzahlZusatzmodule(ioModuleCount);
        if (entity.IstAufAnlage &&
            entity.AusfuehrungCbNr != ausfuehrung)
        {
            throw new ZkzAusfuehrungDoesNotMatchIoModuleCount();
        }

        if (modulesChanged)
        {
            // Module WHUIDs changed
            // Check, that the whuids are unique and do not exist elsewhere in the database.
            var whuids = new HashSet<uint>(4) { entityDb.LanbeNex };

            // The set is seeded with the stored main LanbeNex; Add returning false means a module
            // id repeats the main id or another module id of this same Zkz.
            if ((lanbenexModule1New != null && !whuids.Add(lanbenexModule1New.Value)) ||
                (lanbenexModule2New != null && !whuids.Add(lanbenexModule2New.Value)) ||
                (lanbenexModule3New != null && !whuids.Add(lanbenexModule3New.Value)))
            {
                throw new GeraetWithLanbeNexAlreadyExist();
            }

            // No other Zkz, of any mandant, may use the main id or one of the new module ids.
            if (await DbContext.Zkz.AnyAsync(it => it.Id != entityDb.Id &&
                                                   (whuids.Contains(it.LanbeNex)
                                                    || (it.Modul1.LanbeNex != null && whuids.Contains(it.Modul1.LanbeNex.Value))
                                                    || (it.Modul2.LanbeNex != null && whuids.Contains(it.Modul2.LanbeNex.Value))
                                                    || (it.Modul3.LanbeNex != null && whuids.Contains(it.Modul3.LanbeNex.Value)))
                ).ConfigureAwait(false)) throw new GeraetWithLanbeNexAlreadyExist();
        }

        // Reset on every check, so a value from an earlier update on this manager instance cannot
        // reach this update's AfterUpdateAsync.
        _refreshComTaskConnectionsInAfterUpdate = false;
        // Connection parameters are only re-validated when host, port or device id differ from the
        // stored values.
        if (entity.IpOrHost != entityDb.IpOrHost || entity.Port != entityDb.Port ||
            entity.KommunikationsgeraetId != entityDb.KommunikationsgeraetId)
        {
            var connectionCase = CheckConnectionParameters(entity.IpOrHost, entity.Port, entity.KommunikationsgeraetId);
            if (connectionCase == ZkzCheckConnectionResult.Invalid)
            {
                throw new ZkzInvalidConnectionParameters();
            }

            // A newly set device id must refer to an existing communication device.
            if (entity.KommunikationsgeraetId.HasValue &&
                (await _kommunikationsgeraeteManager.GetByIdAsync(entity.KommunikationsgeraetId.Value)
                    .ConfigureAwait(false)) ==
                null)
            {
                throw new GeraetNotFound(
                    $"{nameof(Kommunikationsgeraet)} with id {entity.KommunikationsgeraetId}");
            }

            if (connectionCase == ZkzCheckConnectionResult.HostPort)
            {
                // Either kind of network configuration on the new host and port rejects the
                // update; the non-Bxp check also receives GeraeteType.Zkz and the entity id.
                var hasKommAdapterConfigForHostAndPort = await _netzwerkKonfigurationManager
                    .HasNonBxpKonfigForHostAndPort(entity.IpOrHost!, entity.Port!.Value, GeraeteType.Zkz, entity.Id)
                    .ConfigureAwait(false);

                if (hasKommAdapterConfigForHostAndPort ||
                    await _netzwerkKonfigurationManager
                        .HasBxpKonfigForHostAndPort(entity.IpOrHost!, entity.Port!.Value)
                        .ConfigureAwait(false))
                {
                    throw new GeraetWithIpAlreadyExist();
                }
            }

            // A refresh is needed when the connection changed and the Zkz is or was active;
            // without a connection change only a change of Aktiv itself triggers it.
            if (entity.Aktiv || entityDb.Aktiv)
            {
                // Communication parameter changed
                _refreshComTaskConnectionsInAfterUpdate = true;
            }
        }
        else if (entity.Aktiv != entityDb.Aktiv)
        {
            // Aktiv state changed
            _refreshComTaskConnectionsInAfterUpdate = true;
        }
    }

    protected override void CopyFromDTO(ZkzDTO source, Zkz destination)
    {
        base.CopyFromDTO(source, destination);

        // The three module parts are mapped into new ZkzModul1..3 objects after the base copy,
        // replacing the destination's module instances.
        destination.Modul1 = Mapper.Map<ZkzModul1>(source.Modul1);
        destination.Modul2 = Mapper.Map<ZkzModul2>(source.Modul2);
        destination.Modul3 = Mapper.Map<ZkzModul3>(source.Modul3);
    }

    protected override async Task ChangeEntityBeforeUpdateAsync(Zkz entityToDb, ZkzDTO newEntityData, Zkz oldEntityDb,
        bool specialFlag, IBlueControlPrincipal principal)
    {
        await base.ChangeEntityBeforeUpdateAsync(entityToDb, newEntityData, oldEntityDb, specialFlag, principal)
            .ConfigureAwait(false);
        // Parsed versions are refreshed first, before the module data below may be cleared.
        ChangeEntityBeforeUpdate(entityToDb);

        // With specialFlag the two on-system flags keep their stored values, whatever the DTO
        // carries.
        if (specialFlag)
        {
            entityToDb.IstAufAnlage = oldEntityDb.IstAufAnlage;
            entityToDb.InitialsynchronisierungErfolgt = oldEntityDb.InitialsynchronisierungErfolgt;
        }

        // Enum values are compared by order: going from DreiZusatzmodule to EinZusatzmodul clears
        // Modul3 and Modul2 and keeps Modul1, while going to NurHauptmodul clears all three.
        if (newEntityData.AusfuehrungCbNr < oldEntityDb.AusfuehrungCbNr)
        {
            // Decrement value change so module infos were removed
            if (entityToDb.AusfuehrungCbNr < ZkzDTO.Ausfuehrung.DreiZusatzmodule)
            {
                entityToDb.Modul3.Bootloaderversion = null;
                entityToDb.Modul3.Firmwareversion = null;
                entityToDb.Modul3.FirmwareversionMajor = null;
                entityToDb.Modul3.FirmwareversionMinor = null;
                entityToDb.Modul3.FirmwareversionPatch = null;
                entityToDb.Modul3.Hardwareversion = null;
                entityToDb.Modul3.HardwareversionIteration = null;
                entityToDb.Modul3.HardwareversionSystemId = null;
                entityToDb.Modul3.HardwareversionTypId = null;
                entityToDb.Modul3.LanbeNex = null;
            }

            if (entityToDb.AusfuehrungCbNr < ZkzDTO.Ausfuehrung.ZweiZusatzmodule)
            {
                entityToDb.Modul2.Bootloaderversion = null;
                entityToDb.Modul2.Firmwareversion = null;
                entityToDb.Modul2.FirmwareversionMajor = null;
                entityToDb.Modul2.FirmwareversionMinor = null;
                entityToDb.Modul2.FirmwareversionPatch = null;
                entityToDb.Modul2.Hardwareversion = null;
                entityToDb.Modul2.HardwareversionIteration = null;
                entityToDb.Modul2.HardwareversionSystemId = null;
                entityToDb.Modul2.HardwareversionTypId = null;
                entityToDb.Modul2.LanbeNex = null;
            }

            if (entityToDb.AusfuehrungCbNr < ZkzDTO.Ausfuehrung.EinZusatzmodul)
            {
                entityToDb.Modul1.Bootloaderversion = null;
                entityToDb.Modul1.Firmwareversion = null;
                entityToDb.Modul1.FirmwareversionMajor = null;
                entityToDb.Modul1.FirmwareversionMinor = null;
                entityToDb.Modul1.FirmwareversionPatch = null;
                entityToDb.Modul1.Hardwareversion = null;
                entityToDb.Modul1.HardwareversionIteration = null;
                entityToDb.Modul1.HardwareversionSystemId = null;
                entityToDb.Modul1.HardwareversionTypId = null;
                entityToDb.Modul1.LanbeNex = null;
            }

            // If the entity is flagged with an available firmware update, that flag is reassessed
            // through IFirmwareupdatesManager now that module data may have been removed.
            if (entityToDb.FirmwareupdateAvailable)
            {
                var firmwareupdatesManager = ApiEnvironment.ResolveService<IFirmwareupdatesManager>();
                await firmwareupdatesManager.UpdateZkzFirmwareupdateAvailableAsync(entityToDb)
                    .ConfigureAwait(false);
            }
        }

        //Validate input 
        if (newEntityData.Modul1.LanbeNex == 0)
        {
            // Zero module ids on the incoming DTO are turned into null, the same meaning the
            // checks give them.
            newEntityData.Modul1.LanbeNex = null;
        }

        if (newEntityData.Modul2.LanbeNex == 0)
        {
            newEntityData.Modul2.LanbeNex = null;
        }

        if (newEntityData.Modul3.LanbeNex == 0)
        {
            newEntityData.Modul3.LanbeNex = null;
        }

        // When host, port and a device are all set, host and port win and the device link is
        // dropped, including the navigation property.
        if (entityToDb != null && entityToDb.IpOrHost != null && entityToDb.Port != null &&
            entityToDb.KommunikationsgeraetId != null)
        {
            entityToDb.KommunikationsgeraetId = null;
            entityToDb.Kommunikationsgeraet = null;
        }

        // An empty MAC address is stored as null, as when adding.
        if (entityToDb.MacAdresse == string.Empty) entityToDb.MacAdresse = null;
    }

    /// <inheritdoc/>
    protected override async Task ChangeEntityBeforeUpdateAsync(Zkz entityToDb, Zkz newEntityData, Zkz oldEntityDb, bool specialFlag, IBlueControlPrincipal principal)
    {
        await base.ChangeEntityBeforeUpdateAsync(entityToDb, newEntityData, oldEntityDb, specialFlag, principal)
            .ConfigureAwait(false);
        // The entity path only refreshes parsed versions; none of the DTO path's module clearing
        // or connection adjustments apply here.
        ChangeEntityBeforeUpdate(entityToDb);
    }

    private void ChangeEntityBeforeUpdate(Zkz entityToDb)
    {
        UpdateParsedVersions(entityToDb);
    }

    /// <inheritdoc/>
    protected override async Task AfterUpdateAsync(Zkz entityToDb, Zkz oldEntityDb,
        IBlueControlPrincipal principal)
    {
        // Transactions from all branches below are collected and stored together at the end.
        await base.AfterUpdateAsync(entityToDb, oldEntityDb, principal).ConfigureAwait(false);

        var transactions = new List<Transaktion>();
        var whTransactions = new TransaktionenWorker(ApiEnvironment);

        if (entityToDb.StandortId != oldEntityDb.StandortId)
        {
            var tuerkomponentenManager = ApiEnvironment.ResolveService<ITuerkomponentenManager>();
            // Doors reached through this Zkz's door components follow the Zkz to its new Standort;
            // Distinct keeps each door once even when several components share it.
            var tuerDtosForZkz = await tuerkomponentenManager.GetTuerkomponentenForZkzQueryable(entityToDb.Id)
                .Where(it => it.Tuer != null)
                .Select(it => it.Tuer!)
                .Distinct()
                .ProjectTo<TuerDTO>(Mapper.ConfigurationProvider)
                .ToListAsync()
                .ConfigureAwait(false);

            if (tuerDtosForZkz.Count > 0)
            {
                foreach (var tuerDto in tuerDtosForZkz)
                {
                    tuerDto.StandortId = entityToDb.StandortId;
                }

                var tuerenManager = ApiEnvironment.ResolveService<ITuerenManager>();
                await tuerenManager.UpdateRangeAsync(tuerDtosForZkz, false, principal, true)
                    .ConfigureAwait(false);
            }

            // Region and time zone are resolved for both the new and the old Standort; unchanged
            // values produce no transactions.
            var newRegionId = await GetRelatedRegionIdAsync(entityToDb)
                .ConfigureAwait(false);
            var oldRegionId = await GetRelatedRegionIdAsync(oldEntityDb)
                .ConfigureAwait(false);
            var newTimeZone = await GetRelatedTimeZoneAsync(entityToDb)
                .ConfigureAwait(false);
            var oldTimeZone = await GetRelatedTimeZoneAsync(oldEntityDb)
                .ConfigureAwait(false);

            if (newRegionId != oldRegionId || !newTimeZone.Equals(oldTimeZone))
            {
                if (!newTimeZone.Equals(oldTimeZone))
                {
                    // A new time zone always resends the DST switch days, but the Zkz parameters
                    // only when the UTC offset in minutes differs: two zones with the same offset
                    // but different DST rules resend only the switch days.
                    if (newTimeZone.GetUtcOffsetInMinutes() != oldTimeZone.GetUtcOffsetInMinutes())
                    {
                        transactions.Add(
                            await whTransactions.BuildDownZkzParameterTransaktionAsync(entityToDb.Id)
                                .ConfigureAwait(false));
                    }

                    transactions.AddRange(
                        await whTransactions.BuildSwUmschalttageTransactionsForZkzsAsync(new[] { entityToDb.Id })
                            .ConfigureAwait(false));
                }

                if (newRegionId != oldRegionId)
                {
                    // A changed region resends the holiday and special-day data, which depend on
                    // the region.
                    transactions.AddRange(
                        await whTransactions
                            .BuildFeiertagAllgemeinSondertagTransactionsForZkzsAsync(new[] { entityToDb.Id },
                                "")
                            .ConfigureAwait(false));
                }
            }
        }

        // LANBENEX(s) changed and module is on system
        if (oldEntityDb.IstAufAnlage &&
            (entityToDb.Modul1.LanbeNex.GetValueOrDefault() != oldEntityDb.Modul1.LanbeNex.GetValueOrDefault() ||
             entityToDb.Modul2.LanbeNex.GetValueOrDefault() != oldEntityDb.Modul2.LanbeNex.GetValueOrDefault() ||
             entityToDb.Modul3.LanbeNex.GetValueOrDefault() != oldEntityDb.Modul3.LanbeNex.GetValueOrDefault()))
        {
            // Only the first transaction returned by the builder is taken for this single Zkz.
            transactions.Add((await whTransactions
                .BuildZkzEnsureComponentIsOnSystemTransaktionAsync(new[] { entityToDb.Id })
                .ConfigureAwait(false))[0]);
        }

        // Only reconnect, if entity is active
        if (_refreshComTaskConnectionsInAfterUpdate && entityToDb.Aktiv)
        {
            // Permissions are resent only when a last contact time exists, for the single lockings
            // returned for the Zkz's door components at that time. Each resulting transaction is
            // marked OnlineFreigegeben before the common release step.
            var letzterKontakt = oldEntityDb.LetzterKontakt;
            if (letzterKontakt != null)
            {
                var tuerkomponentenManager = ApiEnvironment.ResolveService<ITuerkomponentenManager>();
                var tkIds = await tuerkomponentenManager
                    .GetTuerkomponentenForZkzQueryable(oldEntityDb.Id)
                    .Select(tk => tk.Id)
                    .ToListAsync()
                    .ConfigureAwait(false);
                if (tkIds.Count > 0)
                {
                    var berechtigungsManager = ApiEnvironment.ResolveService<IBerechtigungenManager>();
                    var schliessmedien = await berechtigungsManager
                        .GetTuerkomponentenEinzelschliessungen(tkIds, letzterKontakt.Value)
                        .Select(ber => ber.Schliessmedium)
                        .Distinct()
                        .ToListAsync()
                        .ConfigureAwait(false);
                    if (schliessmedien.Count > 0)
                    {
                        var tr = await whTransactions
                            .BuildDownBerechtigungIdentmediumTransactionsForZkzsAsync(new[] { oldEntityDb.Id },
                                schliessmedien)
                            .ConfigureAwait(false);
                        foreach (var t in tr)
                        {
                            t.Transaktionsstatus = TransaktionsStatus.OnlineFreigegeben;
                        }

                        transactions.AddRange(tr);
                    }
                }
            }
        }

        // Nothing is released or stored when no branch produced a transaction.
        if (transactions.Count > 0)
        {
            TransaktionenWorker.TransaktionFreigeben(transactions);
            var tm = ApiEnvironment.ResolveService<ITransaktionenManager>();
            await tm.AddRangeAsync(transactions, principal, true).ConfigureAwait(false);
        }

        if (_refreshComTaskConnectionsInAfterUpdate)
        {
            // The refresh is queued whenever the flag is set, also when the Zkz was just
            // deactivated, whereas resending permissions above required Aktiv.
            RefreshComTaskConnectionsAfterChangesArePersisted();
        }
    }

    #endregion Update

    protected override async Task AfterDeleteAsync(Zkz entity, IBlueControlPrincipal principal)
    {
        // Cancels the running ComTask only for a Zkz that was active with a configured connection;
        // others are left alone.
        if (IsActiveZkzWithConfiguredConnection(entity))
        {
            var comTaskCoordinator = ApiEnvironment.ResolveService<IComTaskCoordinator>();
            await comTaskCoordinator.CancelRunningZkzComTaskAsync(entity.Id).ConfigureAwait(false);
        }
    }

    /// <summary>
    /// Gibt die Anzahl der Adressen auf dem Modulbus aus der Ausführung zurück
    /// </summary>
    /// <param name="ausfuehrung"></param>
    /// <returns>Anzahl der Adressen auf dem Modulbus</returns>
    public static int GetAnzahlModulAdressen(ZkzDTO.Ausfuehrung ausfuehrung)
    {
        // Two addresses per module including the main one: NurHauptmodul 2, then 4, 6 and 8; any
        // unlisted value falls back to 2.
        return ausfuehrung switch
        {
            ZkzDTO.Ausfuehrung.EinZusatzmodul => 4,
            ZkzDTO.Ausfuehrung.ZweiZusatzmodule => 6,
            ZkzDTO.Ausfuehrung.DreiZusatzmodule => 8,
            _ => 2
        };
    }

    /// <summary>
    /// Gibt die Anzahl der Zusatzmodule aus der Ausführung zurück
    /// </summary>
    /// <param name="ausfuehrung"></param>
    /// <returns>Anzahl der Zusatzmodule</returns>
    public static int GetAnzahlZusatzmodule(ZkzDTO.Ausfuehrung ausfuehrung)
    {
        // Any value not listed, including NurHauptmodul, gives 0.
        return ausfuehrung switch
        {
            ZkzDTO.Ausfuehrung.EinZusatzmodul => 1,
            ZkzDTO.Ausfuehrung.ZweiZusatzmodule => 2,
            ZkzDTO.Ausfuehrung.DreiZusatzmodule => 3,
            _ => 0
        };
    }

    /// <summary>
    /// Gibt die Ausführung aus der Anzahl der Zusatzmodule zurück
    /// </summary>
    /// <param name="anzahlZusatzmodule"></param>
    /// <returns>Ermittelte Ausführung</returns>
    public static ZkzDTO.Ausfuehrung GetAusfuehrungByAnzahlZusatzmodule(int anzahlZusatzmodule)
    {
        // Counts below 1, negatives included, give NurHauptmodul and counts of 3 or more give
        // DreiZusatzmodule; for 0 to 3 this is the inverse of GetAnzahlZusatzmodule.
        return anzahlZusatzmodule switch
        {
            < 1 => ZkzDTO.Ausfuehrung.NurHauptmodul,
            < 2 => ZkzDTO.Ausfuehrung.EinZusatzmodul,
            < 3 => ZkzDTO.Ausfuehrung.ZweiZusatzmodule,
            _ => ZkzDTO.Ausfuehrung.DreiZusatzmodule
        };
    }

    /// <summary>
    /// Updates the zkz with the latest version infos in the zkz object
    /// </summary>
    /// <param name="zkz">The zkz instance.</param>
    public static void UpdateParsedVersions(IZkzVersionInfos zkz)
    {
        // Delegates to the entity through IZkzVersionInfos, so any type implementing that
        // interface can be passed.
        zkz.UpdateParsedVersions();
    }

    public static Expression<Func<Zkz, bool>> BuildFilterPredicateByText(string filterText, bool defaultExpression)
    {
        if (string.IsNullOrWhiteSpace(filterText))
        {
            // A blank filter yields a constant predicate that returns defaultExpression for every
            // Zkz, matching all or none.
            return _ => defaultExpression;
        }

        var lowerFilterText = filterText.ToLower().Trim();
        // The lowercased, trimmed text is matched as a substring of Bezeichnung, the MAC address
        // and the decimal text of the main and module LanbeNex: the filter 12 matches LanbeNex
        // 4123.
        return tk => tk.Bezeichnung.ToLower().Contains(lowerFilterText) ||
                     tk.LanbeNex.ToString().Contains(lowerFilterText) ||
                     (tk.MacAdresse != null && tk.MacAdresse.ToLower().Contains(lowerFilterText)) ||
                     (tk.Modul1.LanbeNex != null && tk.Modul1.LanbeNex.Value.ToString().Contains(lowerFilterText)) ||
                     (tk.Modul2.LanbeNex != null && tk.Modul2.LanbeNex.Value.ToString().Contains(lowerFilterText)) ||
                     (tk.Modul3.LanbeNex != null && tk.Modul3.LanbeNex.Value.ToString().Contains(lowerFilterText));
    }

    /// <summary>
    /// Checks the connecting parameters for valid settings.
    /// If settings are invalid, the <see cref="ZkzCheckConnectionResult"/> <see cref="ZkzCheckConnectionResult.Invalid"/>
    /// will be returned.
    /// </summary>
    /// <remarks>
    /// This method centralizes all connection parameter checks, which will be performed for the ZKZ instance.
    /// </remarks>
    /// <param name="host">The IP or host name of the ZKZ</param>
    /// <param name="port">The port of the ZKZ</param>
    /// <param name="kommunikationsgeraetId">The communication component identifier of the component</param>
    /// <returns>The result shows, which type of connection was detected via the connection parameters</returns>
    private ZkzCheckConnectionResult CheckConnectionParameters(string? host, int? port, long? kommunikationsgeraetId)
    {
        // A non-blank host counts as client style and a port in 0..65535 as server style. Valid
        // are host and port without a device, giving HostPort, or a device with neither host nor
        // an in-range port, giving Kommunikationsgeraet. Host without port, port without host, a
        // device together with either, and nothing at all are Invalid; a port such as 70000 counts
        // as no port.
        var isTcpClientConnection = !string.IsNullOrWhiteSpace(host);
        var isTcpServerConnection = port is >= 0 and <= 65535;

        if ((isTcpClientConnection && !isTcpServerConnection) ||
            !isTcpClientConnection && isTcpServerConnection ||
            kommunikationsgeraetId != null && (isTcpClientConnection || isTcpServerConnection) ||
            kommunikationsgeraetId == null && !isTcpClientConnection && !isTcpServerConnection)
        {
            return ZkzCheckConnectionResult.Invalid;
        }

        return isTcpServerConnection ? ZkzCheckConnectionResult.HostPort : ZkzCheckConnectionResult.Kommunikationsgeraet;
    }

    /// <summary>
    /// Fills the additional DTO values <see cref="ZkzDTO.Modulanzahl"/> and
    /// <see cref="ZkzDTO.AvailableModuleAddresses"/> with the corresponding data.
    /// </summary>
    /// <param name="items">Collection with ZkzDTOs, to which the additional values should be added.</param>
    private async Task FillAdditionalDtoValuesAsync(IReadOnlyList<ZkzDTO> items)
    {
        // Speedup! No DTOs, no processing needed
        if (items.Count == 0)
            return;

        var tkMan = ApiEnvironment.ResolveService<ITuerkomponentenManager>();
        // One query collects the used (ZkzId, ModulAdresse) pairs for all given Zkz; anonymous
        // types compare by value, so the Contains lookup below matches on both members.
        var usedModuleAddressesList = await tkMan.GetTuerkomponentenForZkzQueryable(items.Select(it => it.Id).ToHashSet())
            .Select(tk => new { ZkzId = tk.ZkzId!.Value, ModulAdresse = tk.ZkzModulAdresse!.Value })
            .ToHashSetAsync()
            .ConfigureAwait(false);

        foreach (var zkzDto in items)
        {
            // Modulanzahl holds the number of module addresses: with EinZusatzmodul (4 addresses)
            // and address 2 used, AvailableModuleAddresses becomes 1, 3, 4.
            zkzDto.Modulanzahl = GetAnzahlModulAdressen(zkzDto.AusfuehrungCbNr);

            zkzDto.AvailableModuleAddresses = new List<int>(zkzDto.Modulanzahl);
            for (var moduleAdress = 1;
                 moduleAdress <= zkzDto.Modulanzahl;
                 moduleAdress++)
            {
                if (!usedModuleAddressesList.Contains(new { ZkzId = zkzDto.Id, ModulAdresse = moduleAdress }))
                {
                    zkzDto.AvailableModuleAddresses.Add(moduleAdress);
                }
            }
        }
    }

    /// <summary>
    /// Updates LetzterKontakt for the ZKZ if the given timestamp is newer than the existing one.
    /// </summary>
    /// <param name="zkzId">The identifier of the zkz</param>
    /// <param name="letzterKontakt">The new timestamp for the last contact (in UTC)</param>
    public async Task TryUpdateLetzterKontaktByIdAsync(long zkzId, DateTime letzterKontakt)
    {
        // An unknown id is ignored. The timestamp only moves forward, and it is saved at once
        // through DbContext.SaveChangesAsync, which also writes any other pending changes tracked
        // by this context.
        var entity = await GetByIdAsync(zkzId).ConfigureAwait(false);
        if (entity == null)
            return;

        if (entity.LetzterKontakt == null || entity.LetzterKontakt < letzterKontakt)
        {
            entity.LetzterKontakt = letzterKontakt;
            await DbContext.SaveChangesAsync().ConfigureAwait(false);
        }
    }

    /// <summary>
    /// Get synchronization transactions for ZKZ
    /// </summary>
    /// <param name="zkzId">Zkz identifier</param>
    /// <param name="transaktionenWorker">TransaktionenWorker instance</param>
    /// <param name="ensureComponentIsOnSystem">Decides whether the zkz should be set to on system after synchronization or not</param>
    /// <param name="initEventLists">Decides whether the event lists should be initialized or not</param>
    /// <returns>List of transactions</returns>
    private async Task<List<Transaktion>> GetZkzSynchronisationTransactions(long zkzId, TransaktionenWorker transaktionenWorker,
        bool ensureComponentIsOnSystem, bool initEventLists)
    {
        List<Transaktion> transactions = new();

        // Transactions are appended in a fixed order: optional ensure-on-system first, then
        // component init, info read, parameter download, time profiles, holidays and DST switch
        // days.
        if (ensureComponentIsOnSystem)
        {
            transactions.AddRange(await transaktionenWorker.BuildZkzEnsureComponentIsOnSystemTransaktionAsync(new[] { zkzId })
                .ConfigureAwait(false));
        }

        transactions.AddRange(await transaktionenWorker.BuildInitComponentTransactionsForZkzsAsync(new[] { zkzId }, true, initEventLists)
            .ConfigureAwait(false));
        transactions.AddRange(await transaktionenWorker.BuildReadZkzInfoTransactionsAsync(new[] { zkzId })
            .ConfigureAwait(false));
        transactions.Add(await transaktionenWorker.BuildDownZkzParameterTransaktionAsync(zkzId)
            .ConfigureAwait(false));
        transactions.AddRange(await transaktionenWorker.BuildZeitprofileTransactionsForZkzsAsync(new[] { zkzId }, false, "")
            .ConfigureAwait(false));
        transactions.AddRange(await transaktionenWorker
            .BuildFeiertagAllgemeinSondertagTransactionsForZkzsAsync(new[] { zkzId }, "")
            .ConfigureAwait(false));
        transactions.AddRange(await transaktionenWorker.BuildSwUmschalttageTransactionsForZkzsAsync(new[] { zkzId })
            .ConfigureAwait(false));

        return transactions;
    }
    /// <summary>
    /// Get mandant specific query/filter
    /// </summary>
    /// <returns>The query, or <c>null</c>, when no mandant is set.</returns>
    public (Expression<Func<Zkz, bool>>, Lazy<Func<Zkz, bool>>)? GetMandantFilter()
    {
        // Null means no mandant is active, which EntityQueryBase treats as unfiltered.
        var mandant = ApiEnvironment.GetMandant();
        if (mandant == null)
        {
            return null;
        }

        return BuildMandantFilterWithCache(mandant);
    }

    /// <inheritdoc/>
    public (Expression<Func<Zkz, bool>>, Lazy<Func<Zkz, bool>>) GetMandantFilter(Mandant mandant)
    {
        // The cache is used only when the requested mandant has the same Id as the current one,
        // and it is then keyed by the current instance. Any other mandant gets a freshly built
        // filter that is not cached, so asking for it leaves the cached entry in place.
        var currentMandant = ApiEnvironment.GetMandant();
        if (currentMandant != null && currentMandant.Id == mandant.Id)
        {
            return BuildMandantFilterWithCache(currentMandant);
        }

        return BuildMandantFilter(mandant);
    }

    /// <summary>
    /// Builds the mandant filter and caches it for the given mandant instance.
    /// </summary>
    /// <param name="mandant">The mandant</param>
    /// <returns>The (cached) mandant filter</returns>
    private (Expression<Func<Zkz, bool>>, Lazy<Func<Zkz, bool>>) BuildMandantFilterWithCache(Mandant mandant)
    {
        // A hit needs the very same Mandant instance, still alive; another instance with an equal
        // Id, or a collected one, rebuilds the filter and replaces the single cache entry.
        if (_mandantFilterCache.HasValue)
        {
            var cache = _mandantFilterCache.Value;
            if (cache.Item1.TryGetTarget(out var cachedMandant) && ReferenceEquals(cachedMandant, mandant))
            {
                return cache.Item2;
            }
        }

        var filter = BuildMandantFilter(mandant);
        // The mandant is held weakly, so the cache by itself does not keep a Mandant alive.
        _mandantFilterCache = (new WeakReference<Mandant>(mandant), filter);
        return filter;
    }

    /// <summary>
    /// A ZKZ belongs to the tenant whose Standorte contain the ZKZ's Standort.
    /// </summary>
    private (Expression<Func<Zkz, bool>>, Lazy<Func<Zkz, bool>>) BuildMandantFilter(Mandant mandant)
    {
        // The Standort ids are copied into a list when the filter is built, so later changes to
        // mandant.Standorte do not reach a cached filter. EF Core translates Contains on the list
        // into an IN query, and an empty list matches no Zkz. The delegate is compiled only on
        // first use of the Lazy.
        var standortIds = mandant.Standorte.Select(s => s.StandortId).ToList();
        Expression<Func<Zkz, bool>> filter = z => standortIds.Contains(z.StandortId);
        return (filter, new Lazy<Func<Zkz, bool>>(filter.Compile));
    }

    public async Task<(LanbenexUniqueCheckResultDTO.Objekt objekt, OptionalResult<long?> objektID)> CheckLanbenexIsInUseAsync(uint lanbenex, CancellationToken cancellationToken)
    {
        // Checks the main and module LanbeNex within the mandant filter and reports the result as
        // Objekt.Zkz together with the OptionalResult from GetIdWithFilterAsync.
        var existingIdsResult = await EntityDbSet.GetIdWithFilterAsync(e =>
            e.LanbeNex == lanbenex ||
            (e.Modul1.LanbeNex != null && e.Modul1.LanbeNex.Value == lanbenex) ||
            (e.Modul2.LanbeNex != null && e.Modul2.LanbeNex.Value == lanbenex) ||
            (e.Modul3.LanbeNex != null && e.Modul3.LanbeNex.Value == lanbenex), GetMandantFilter(), cancellationToken).ConfigureAwait(false);
        return (objectType: LanbenexUniqueCheckResultDTO.Objekt.Zkz, id: existingIdsResult);
    }

    private void RefreshComTaskConnectionsAfterChangesArePersisted()
    {
        // Two-step deferral: once the DbContext has persisted its changes, the refresh is queued
        // on the current Anlage instead of running inline. The queued action resolves the
        // coordinator from the environment it is handed, and the string names the action. The hook
        // returns a completed task at once, so saving does not wait for the refresh.
        DbContext.EnqueueAfterChangesPersistedAction(() =>
        {
            ApiEnvironment.EnqueueActionOnCurrentAnlage(async (apiEnv, ct) =>
            {
               var comTaskCoordinator = apiEnv.ResolveService<IComTaskCoordinator>();
               await comTaskCoordinator.RefreshComTaskConnectionsAsync(false).ConfigureAwait(false);
            }, $"{nameof(IComTaskCoordinator.RefreshComTaskConnectionsAsync)}()");

            return Task.CompletedTask;
        });
    }
    #endregion Private-Methoden

    /// <summary>
    /// Outcome of CheckConnectionParameters; AddAsync and the private update check both reject
    /// Invalid and branch on the other two.
    /// </summary>
    private enum ZkzCheckConnectionResult
    {
        Invalid,
        HostPort,
        Kommunikationsgeraet
    }
}
