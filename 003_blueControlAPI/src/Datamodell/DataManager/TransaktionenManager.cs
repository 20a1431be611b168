/*
 * Builds and runs tenant-scoped database queries for transactions and checks, notifies and deletes
 * them. A tenant filter is derived from the current Mandant's Standorte as an Expression paired
 * with a lazily compiled delegate. It is kept in a single-entry cache and applied through
 * EntityQueryBase and the by-id lookups. Listing methods chain optional Where clauses whose
 * helpers add a condition only when a value is given; paging, counting or materialising then runs
 * the query. Add, update and delete hooks validate the three enum fields first and afterwards
 * notify the IAenderungenWorker.
 */
using System.Globalization;
using System.Linq.Expressions;
using AutoMapper.QueryableExtensions;
using blueControlAPI.Interface.Worker;
using LinqKit;

namespace blueControlAPI.Datamodell.DataManager;

public sealed partial class TransaktionenManager(IApiEnvironment apiEnvironment) : BaseDataManager<Transaktion, TransaktionDTO>(apiEnvironment), ITransaktionenManager
{
    /// <summary>
    /// Holds the most recently built filter for the current tenant. The Mandant is held weakly, so
    /// the cache never keeps it alive, and a hit needs the very same instance, not only the same
    /// Id.
    /// </summary>
    private (WeakReference<Mandant> Mandant, (Expression<Func<Transaktion, bool>> Expression, Lazy<Func<Transaktion, bool>> CompiledFunc)
        FilterResult)? _mandantFilterCache;

    public override IQueryable<Transaktion> EntityQueryBase
    {
        get
        {
            var mFilter = GetMandantFilter();
            // When no tenant is set the base query goes out unfiltered; otherwise only the
            // Expression half (Item1) is used, because the database can translate it and the
            // compiled delegate is not needed here.
            return mFilter is null ? base.EntityQueryBase : base.EntityQueryBase.Where(mFilter.Value.Item1);
        }
    }

    /// <summary>
    /// The current tenant filter is passed along and may be null, in which case the lookup runs
    /// without tenant restriction.
    /// </summary>
    public override Transaktion? GetByIdExternal(long id) => EntityDbSet.GetByIdWithFilter(id, GetMandantFilter());

    public override async Task<Transaktion?> GetByIdExternalAsync(long id) =>
        await EntityDbSet.GetByIdWithFilterAsync(id, GetMandantFilter());

    public override async Task<SortedList<long, Transaktion>> GetByIdsExternalAsync(IReadOnlyCollection<long> ids) =>
        await EntityDbSet.GetByIdsWithFilterAsync(ids, GetMandantFilter());

    /// <summary>
    /// The DTO is read through EntityDtoQueryBase, so any restriction that query carries also
    /// applies to this lookup.
    /// </summary>
    public override TransaktionDTO? GetByIdDto(long id) => EntityDtoQueryBase.FirstOrDefault(p => p.Id == id);

    public override async Task<TransaktionDTO?> GetByIdDtoAsync(long id) =>
        await EntityDtoQueryBase.FirstOrDefaultAsync(p => p.Id == id);

    /// <summary>
    /// The Internal variants project straight from EntityDbSet and skip the tenant filter that
    /// EntityQueryBase applies.
    /// </summary>
    public override TransaktionDTO? GetByIdDtoInternal(long id) =>
        EntityDbSet.ProjectTo<TransaktionDTO>(Mapper.ConfigurationProvider).FirstOrDefault(p => p.Id == id);

    public override async Task<TransaktionDTO?> GetByIdDtoInternalAsync(long id) =>
        await EntityDbSet.ProjectTo<TransaktionDTO>(Mapper.ConfigurationProvider).FirstOrDefaultAsync(p => p.Id == id);

    /// <summary>
    /// Eager-loads the authorization, locking medium and actor in one query with no tenant filter;
    /// First throws InvalidOperationException when the id does not exist.
    /// </summary>
    public Transaktion GetByIdWithAllFkReferences(long id) =>
        DbContext.Transaktionen
            .Include(t => t.Berechtigung)
            .Include(t => t.Schliessmedium)
            .Include(t => t.Aktor).First(t => t.Id == id);

    protected override Task CheckEntityBeforeAddingAsync(Transaktion entity)
    {
        // Each enum must hold a defined value. The checks run in this order, so an entity with
        // both an invalid type and an invalid status reports the type exception.
        if (!entity.Transaktionstyp.IsDefined())
            throw new TransaktionsTypNotAllowed();
        if (!entity.Transaktionsstatus.IsDefined())
            throw new TransaktionsStatusNotAllowed();
        if (!entity.Transport.IsDefined())
            throw new TransaktionsTransportNotAllowed();
        return Task.CompletedTask;
    }

    /// <summary>
    /// The DTO is mapped to an entity so that the same three enum checks run for both update paths.
    /// </summary>
    protected override async Task CheckEntityBeforeUpdateAsync(TransaktionDTO entity, Transaktion entityDb,
        bool specialFlag,
        IBlueControlPrincipal principal) =>
        await CheckEntityBeforeUpdateAsync(Mapper.Map<Transaktion>(entity), entityDb,
            specialFlag, principal);

    protected override Task CheckEntityBeforeUpdateAsync(Transaktion entity, Transaktion entityDb, bool specialFlag,
        IBlueControlPrincipal principal)
    {
        if (!entity.Transaktionstyp.IsDefined())
            throw new TransaktionsTypNotAllowed();
        if (!entity.Transaktionsstatus.IsDefined())
            throw new TransaktionsStatusNotAllowed();
        if (!entity.Transport.IsDefined())
            throw new TransaktionsTransportNotAllowed();
        return Task.CompletedTask;
    }

    /// <summary>
    /// The worker is resolved per call and notified after every single or range add, update and
    /// delete, with no information about which rows changed.
    /// </summary>
    protected override async Task AfterAddingAsync(Transaktion entity, IBlueControlPrincipal principal) =>
        await ApiEnvironment.ResolveService<IAenderungenWorker>().SendTransactionStatusChangedAsync();

    protected override async Task AfterAddingRangeAsync(IReadOnlyList<Transaktion> entityList,
        IBlueControlPrincipal principal) =>
        await ApiEnvironment.ResolveService<IAenderungenWorker>().SendTransactionStatusChangedAsync();


    protected override async Task AfterUpdateAsync(Transaktion entityToDB, Transaktion oldEntityDB,
        IBlueControlPrincipal principal) =>
        await ApiEnvironment.ResolveService<IAenderungenWorker>().SendTransactionStatusChangedAsync();

    protected override async Task AfterDeleteAsync(Transaktion entity, IBlueControlPrincipal principal) =>
        await ApiEnvironment.ResolveService<IAenderungenWorker>().SendTransactionStatusChangedAsync();

    protected override async Task AfterDeleteRangeAsync(IReadOnlyList<Transaktion> entityList,
        IBlueControlPrincipal principal) =>
        await ApiEnvironment.ResolveService<IAenderungenWorker>().SendTransactionStatusChangedAsync();

    public IQueryable<Transaktion> GetTransaktionenBaseQuery(bool ohneBerechtigungsTrans,
        IReadOnlyCollection<TransaktionsStatus> status, Mandant? mandant)
    {
        // A foreign Mandant gets a freshly built, uncached filter through
        // GetMandantFilter(Mandant); a null Mandant adds no tenant restriction at all.
        var items = EntityDbSet
            .IfNotNullThenWhere(mandant, a =>
                { return GetMandantFilter(a).Item1; })
            .Where(transaktion =>
                transaktion.BerechtigungId != null && transaktion.Transaktionstyp == TransaktionsTyp.DownBerechtigung ||
                (transaktion.BerechtigungId == null && transaktion.Daten != "") ||
                (transaktion.BerechtigungId == null && transaktion.Transaktionstyp !=
                    TransaktionsTyp.DownBerechtigung)).IfWhere(ohneBerechtigungsTrans,
                () => transaktion => transaktion.Transaktionstyp != TransaktionsTyp.DownBerechtigung &&
                                     transaktion.Transaktionstyp != TransaktionsTyp.DownBerechtigungIdentmedium);

        // An empty status list adds no status filter. A listed OhneWert also admits Default rows:
        // [OhneWert, Offen] keeps OhneWert, Offen and Default. Without OhneWert, Default is
        // excluded even when it is listed.
        if (status.Count > 0)
        {
            if (status.Contains(TransaktionsStatus.OhneWert))
                items = items.Where(transaktion =>
                    status.Contains(transaktion.Transaktionsstatus) ||
                    transaktion.Transaktionsstatus == TransaktionsStatus.Default);
            else
                items = items.Where(transaktion =>
                    transaktion.Transaktionsstatus != TransaktionsStatus.Default &&
                    status.Contains(transaktion.Transaktionsstatus));
        }

        return items;
    }

    public async Task<PagedResult<TransaktionDTO>> GetItemsAsync(int page, int pageSize,
        List<long>? transaktionen, List<long>? aktoren,
        List<long>? tuerkomponenten, List<long>? tueren,
        List<long>? standorte, List<long>? benutzer, List<long>? schliessmedien,
        IReadOnlyList<TransaktionsStatus> status, bool ohneBerechtigungsTrans,
        IReadOnlyList<long> programmiergeraete, IReadOnlyList<long> personen,
        string tuerNrVon = "", string tuerNrBis = "", string sortBy = "",
        SortType sort = SortType.ASC, DateTime? erzeugtVon = null, DateTime? erzeugtBis = null, bool nurCount = false)
    {
        // Guards against a null list so the IfNotEmptyThenWhere call below can treat it as empty.
        personen ??= [];

        // The ordering by descending Id is set before the remaining Where clauses; adding Where
        // after OrderBy keeps that ordering in the composed query.
        var items = GetTransaktionenBaseQuery(ohneBerechtigungsTrans, status,
                ApiEnvironment.GetMandant())
            .IfNotEmptyThenWhere(transaktionen,
            transaktionen => { return transaktion => transaktionen.Contains(transaktion.Id); })
            .OrderByDescending(transaktion => transaktion.Id)
            .IfNotEmptyThenWhere(personen,
            personen => transaction => personen.Contains(transaction.Schliessmedium.PersonId ?? 0))
            .IfNotEmptyThenWhere(tuerkomponenten,
            tuerkomponenten => transaction => tuerkomponenten.Contains(transaction.Aktor.TuerkomponenteId))
            .IfNotEmptyThenWhere(tueren,
            tueren => { return transaction => transaction.Aktor.Tuerkomponente.TuerId != null && tueren.Contains(transaction.Aktor.Tuerkomponente.TuerId.Value); })
            .IfNotEmptyThenWhere(tuerNrVon,
            tuerNrVon =>
            {
                // The bounds arrive as strings and are parsed with Convert.ToInt32 in the current
                // culture, so a non-numeric value throws FormatException. Both bounds are
                // inclusive and doors without a number are dropped: "10" and "20" keep door
                // numbers 10 through 20.
                return transaktion => transaktion.Aktor.Tuerkomponente.Tuer.Tuernummer != null &&
                                      transaktion.Aktor.Tuerkomponente.Tuer.Tuernummer >=
                                      Convert.ToInt32(tuerNrVon, CultureInfo.CurrentCulture);
            })
            .IfNotEmptyThenWhere(tuerNrBis,
            tuerNrBis =>
            {
                return transaktion => transaktion.Aktor.Tuerkomponente.Tuer.Tuernummer != null &&
                                      transaktion.Aktor.Tuerkomponente.Tuer.Tuernummer <=
                                      Convert.ToInt32(tuerNrBis, CultureInfo.CurrentCulture);
            })
            .IfNotEmptyThenWhere(standorte,
            standorte => { return transaction => transaction.Aktor.Tuerkomponente.Tuer != null && standorte.Contains(transaction.Aktor.Tuerkomponente.Tuer.StandortId); })
            .ChainSpecialLogic((programmiergeraete, DbContext.Programmiergeraete),
                (items, context) =>
                {
                    // A programming device is matched through its LanbeNex against TransportiertId,
                    // not through its Id. Only transactions carried by a programming device
                    // qualify.
                    if (context.Item1 is { Count: > 0 })
                        return items.Where(t => 
                            t.Transport == TransaktionsTransport.Programmiergeraet &&
                            t.TransportiertId != null &&
                            context.Item2.Any(pg =>
                                pg.LanbeNex == t.TransportiertId.Value && context.Item1.Contains(pg.Id)));

                    // An empty or null device list leaves the query unchanged.
                    return items;
                })
            .ChainSpecialLogic(benutzer, (items, benutzer) =>
            {
                // A null or empty user list means no user filter.
                if (benutzer is not { Count: > 0 })
                    return items;

                // -1 in the list selects transactions with neither BenutzerId nor
                // ErstelltBenutzerId set; any other id is compared with BenutzerId, or with
                // ErstelltBenutzerId when BenutzerId is null.
                switch (benutzer.Contains(-1))
                {
                    // The list is only [-1]: only transactions without any user are returned.
                    case true when benutzer.Count == 1:
                        return items.Where(p => p.BenutzerId == null && p.ErstelltBenutzerId == null);
                    // Mixed list such as [-1, 5]: rows without a user, plus rows whose effective
                    // user id is 5.
                    case true:
                        return items.Where(p =>
                            (p.BenutzerId == null && p.ErstelltBenutzerId == null) ||
                            benutzer.Contains(p.BenutzerId ?? p.ErstelltBenutzerId!.Value));
                    // No -1: at least one user id must be set. A row with BenutzerId null and
                    // ErstelltBenutzerId 7 matches [7].
                    default:
                        return items.Where(p =>
                            (p.BenutzerId != null || p.ErstelltBenutzerId != null) &&
                            benutzer.Contains(p.BenutzerId ?? p.ErstelltBenutzerId!.Value));
                }
            })
            .IsOneOfIfSet(p => p.AktorId, aktoren)
            .IsOneOfIfSet(p => p.TransportiertId, schliessmedien)
            .IfHasValueThenWhere(erzeugtVon,
                erzeugtVon =>
                {
                    // DateTime.MinValue acts as no lower bound. Otherwise two seconds of tolerance
                    // apply: 12:00:00 keeps rows created from 11:59:58 on.
                    if (erzeugtVon == DateTime.MinValue)
                        return _ => true;
                    return p => p.Erstellt >= erzeugtVon.AddSeconds(-2);
                })
            .IfHasValueThenWhere(erzeugtBis,
                erzeugtBis =>
                {
                    // Same rule for the upper bound: 12:00:00 keeps rows created up to 12:00:02.
                    if (erzeugtBis == DateTime.MinValue)
                        return _ => true;
                    return p => p.Erstellt <= erzeugtBis.AddSeconds(2);
                })
            .ProjectTo<TransaktionDTO>(Mapper.ConfigurationProvider);

        // Count-only requests skip paging and return an empty item list that carries only the
        // total.
        if (nurCount)
        {
            var count = await items.CountAsync();
            return new PagedResult<TransaktionDTO>([], page, pageSize, count);
        }

        return await items.GetPagedResultAsync(page, pageSize, sortBy, sort);
    }


    public PagedResult<TransaktionDTO> GetTransaktionenStatus(List<long> transaktionen, List<long> berechtigungen,
        List<long> schliessmedien, bool nurOffene)
    {
        // Uses the tenant-filtered base query, so all three lookups below stay within the current
        // tenant.
        var items = EntityQueryBase;

        // Open means the status is neither Default nor Abgeschlossen.
        if (nurOffene)
        {
            items = items.Where(p =>
                p.Transaktionsstatus != TransaktionsStatus.Default &&
                p.Transaktionsstatus != TransaktionsStatus.Abgeschlossen);
        }

        // Each non-empty id list runs its own query and appends its rows, so a transaction
        // matching two lists appears twice, and all lists empty give an empty result.
        var result = new List<TransaktionDTO>();

        if (transaktionen is { Count: > 0 })
        {
            var items2 = items.Where(p => transaktionen.Contains(p.Id))
                .SafeProjectTo<Transaktion, TransaktionDTO>(Mapper)
                .ToList();
            result.AddRange(items2);
        }

        if (berechtigungen is { Count: > 0 })
        {
            // Authorizations only count for DownBerechtigung transactions.
            var items2 = items.Where(p =>
                    (p.BerechtigungId != null && berechtigungen.Contains(p.BerechtigungId.Value) &&
                     (p.Transaktionstyp == TransaktionsTyp.DownBerechtigung)))
                .SafeProjectTo<Transaktion, TransaktionDTO>(Mapper)
                .ToList();
            result.AddRange(items2);
        }

        if (schliessmedien is { Count: > 0 })
        {
            // A locking medium is reached through the authorization's SchliessmediumId for
            // DownBerechtigung, and through the transaction's own SchliessmediumId for
            // DownBerechtigungIdentmedium.
            var items2 = items.Where(t =>
                    (t.Transaktionstyp == TransaktionsTyp.DownBerechtigung &&
                     t.Berechtigung != null && schliessmedien.Contains(t.Berechtigung.SchliessmediumId)) ||
                    t.Transaktionstyp == TransaktionsTyp.DownBerechtigungIdentmedium &&
                    t.SchliessmediumId != null && schliessmedien.Contains(t.SchliessmediumId.Value))
                .SafeProjectTo<Transaktion, TransaktionDTO>(Mapper)
                .ToList();
            result.AddRange(items2);
        }

        var c = result.Count;
        // Page and page size are 0 because the result is not paged; the count is the number of
        // appended rows, duplicates included.
        return new PagedResult<TransaktionDTO>(result, 0, 0, c);
    }

    public bool CheckForNewOpenTransaktions(TuerkomponenteDTO entity)
    {
        // aktorIds stays an IQueryable, so it is sent as a subquery inside the single Any query
        // below; there is no tenant filter here.
        var aktorIds = DbContext.Aktoren.Where(e => e.TuerkomponenteId == entity.Id).Select(e => e.Id);
        // A transaction counts as new when it has no transporter, has Transport 0, and was created
        // within one second of the component's Geaendert. For Geaendert 10:00:00 that means
        // Erstellt from 09:59:59 to 10:00:01.
        var queryNewTransaktionen = DbContext.Transaktionen.Where(e => aktorIds.Contains(e.AktorId ?? 0) &&
                                                                       e.TransportiertId == null && e.Transport == 0 &&
                                                                       e.Erstellt != null &&
                                                                       (e.Erstellt!.Value.AddSeconds(1) >= entity.Geaendert &&
                                                                        e.Erstellt!.Value.AddSeconds(-1) <= entity.Geaendert));

        // With a ZKZ the transaction must belong to that ZKZ and may be OnlineFreigegeben or
        // Offen; without one, only Offen counts.
        if (entity.ZkzId != null)
        {
            queryNewTransaktionen =
                queryNewTransaktionen.Where(e => e.ZkzId == entity.ZkzId
                                                 && (e.Transaktionsstatus == TransaktionsStatus.OnlineFreigegeben ||
                                                     e.Transaktionsstatus == TransaktionsStatus.Offen));
        }
        else
        {
            queryNewTransaktionen = queryNewTransaktionen.Where(e => e.Transaktionsstatus == TransaktionsStatus.Offen);
        }

        return queryNewTransaktionen.Any();
    }

    public async Task<List<TransaktionDTO>> GetDtoByTuerkomponenteIdAsync(long id)
    {
        var aktorManager = ApiEnvironment.ResolveService<IAktorenManager>();
        // Actor ids are loaded through the actor manager and materialised, then sent as a list; a
        // null AktorId becomes 0 in the comparison.
        var aktoren = await aktorManager.GetDtoByTuerkomponenteIdAsync(id);
        var aktorIds = aktoren.Select(aktor => aktor.Id).ToList();


        var items = EntityDtoQueryBase.Where(tr => aktorIds.Contains(tr.AktorId ?? 0));
        var transaktionen = await items.ToListAsync();
        return transaktionen;
    }

    public async Task<long> DeleteTransaktionenOlderThanAsync(DateTime deleteDate)
    {
        // Only completed transactions created strictly before deleteDate are deleted.
        var items = EntityDbSet.Where(tr => tr.Erstellt < deleteDate && tr.Transaktionsstatus == TransaktionsStatus.Abgeschlossen);

        // Deletes in batches of 1000 rows in the current user's name and returns the number of
        // deleted rows.
        var result = await DbContext.ExecuteDeleteBatchedAsync(items, 1000, ApiEnvironment.GetUser());
        return result;
    }

    public async Task<long> DeleteTransaktionenForAktorAsync(long aktorId)
    {
        // Removes every transaction of the actor, regardless of status.
        var items = EntityDbSet.Where(t => t.AktorId == aktorId);

        var result = await DbContext.ExecuteDeleteBatchedAsync(items, 1000, ApiEnvironment.GetUser());
        return result;
    }

    public async Task<long> DeleteTransaktionenForZkzAsync(long zkzId)
    {
        // Removes every transaction of the ZKZ, regardless of status.
        var items = DbContext.Transaktionen.Where(t => t.ZkzId == zkzId);

        var result = await DbContext.ExecuteDeleteBatchedAsync(items, 1000, ApiEnvironment.GetUser());
        return result;
    }

    public IQueryable<Transaktion> GetOpenTransactionsForTuerkomponenteQuery(long tuerkomponenteId,
        bool mitBerechtigungen = true, bool mitParameter = true,
        params TransaktionsStatus[] statusParams)
    {
        // The flags and statuses are passed to UpdatePredicateForOpenTransactions together with xp
        // before xp is used in Where.
        var xp = PredicateBuilder.New<Transaktion>(t => t.Aktor != null && t.Aktor.TuerkomponenteId == tuerkomponenteId);
        UpdatePredicateForOpenTransactions(xp, mitBerechtigungen, mitParameter, statusParams);
        return DbContext.Transaktionen.Where(xp);
    }

    public async Task<List<Transaktion>> GetOpenTransactionsForTuerkomponenteAsync(long tuerkomponenteId,
        bool mitBerechtigungen = true, bool mitParameter = true,
        params TransaktionsStatus[] statusParams)
    {
        var transaktionen = GetOpenTransactionsForTuerkomponenteQuery(tuerkomponenteId, mitBerechtigungen, mitParameter,
            statusParams);
        return await transaktionen.ToListAsync();
    }

    public IQueryable<Transaktion> GetOpenTransactionsForAktorenQuery(IEnumerable<long> aktorIds,
        bool mitBerechtigungen = true,
        bool mitParameter = true, bool ausserVnIdentmedienTransaktionen = false,
        params TransaktionsStatus[] statusParams)
    {
        // LinqKit's ExpressionStarter.And changes xp itself, which is why the returned value is
        // not assigned.
        var xp = PredicateBuilder.New<Transaktion>(t => t.AktorId != null && aktorIds.Contains(t.AktorId.Value));
        if (ausserVnIdentmedienTransaktionen)
            xp.And(t => t.Aid == 0);
        UpdatePredicateForOpenTransactions(xp, mitBerechtigungen, mitParameter, statusParams);
        return DbContext.Transaktionen.Where(xp);
    }

    public async Task<List<Transaktion>> GetOpenTransactionsForAktorenAsync(IEnumerable<long> aktorIds,
        bool mitBerechtigungen = true,
        bool mitParameter = true, bool ausserVnIdentmedienTransaktionen = false,
        params TransaktionsStatus[] statusParams)
    {
        // The async variants only materialise the corresponding query.
        var transaktionen = GetOpenTransactionsForAktorenQuery(aktorIds, mitBerechtigungen, mitParameter,
            ausserVnIdentmedienTransaktionen, statusParams);
        return await transaktionen.ToListAsync();
    }

    public IQueryable<Transaktion> GetOpenTransactionsForZkzsQuery(IEnumerable<long> zkzIds, bool aktorIdHasToBeNull,
        bool mitBerechtigungen = true,
        bool mitParameter = true, params TransaktionsStatus[] statusParams)
    {
        var xp = PredicateBuilder.New<Transaktion>(t => t.ZkzId != null && zkzIds.Contains(t.ZkzId.Value));
        // Keeps only ZKZ transactions that are not tied to an actor.
        if (aktorIdHasToBeNull)
            xp.And(t => t.AktorId == null);
        UpdatePredicateForOpenTransactions(xp, mitBerechtigungen, mitParameter, statusParams);
        return DbContext.Transaktionen.Where(xp);
    }

    public async Task<List<Transaktion>> GetOpenTransactionsForZkzsAsync(IEnumerable<long> zkzIds,
        bool aktorIdHasToBeNull,
        bool mitBerechtigungen = true,
        bool mitParameter = true, params TransaktionsStatus[] statusParams)
    {
        var transaktionen =
            GetOpenTransactionsForZkzsQuery(zkzIds, aktorIdHasToBeNull, mitBerechtigungen, mitParameter,
                statusParams);
        return await transaktionen.ToListAsync();
    }

    public List<Transaktion> GetByBxpLanbeNex(long bxpLanbeNex, IEnumerable<TransaktionsStatus> statusList)
    {
        // Matches the device value against TransportiertId for transactions carried by a
        // programming device; actor and door component are loaded with them.
        var query = DbContext.Transaktionen.Include(t => t.Aktor)
            .ThenInclude(a => a.Tuerkomponente)
            .Where(e => e.TransportiertId == bxpLanbeNex && e.Transport == TransaktionsTransport.Programmiergeraet);

        var statusList2 = statusList.AsReadOnlyList();
        // An empty status list returns every status.
        if (statusList2.Count > 0)
            query = query.Where(t => statusList2.Contains(t.Transaktionsstatus));

        // The spread runs the query synchronously and copies the rows into a list.
        return [.. query];
    }

    /// <summary>
    /// Returns the locking medium's transactions that are being transferred online or whose
    /// transfer has finished, up to and including the given Aid.
    /// </summary>
    public IQueryable<Transaktion> GetTransaktionenInStatusInUebertragungOrUebertragen(long identmediumId,
        long maxAenderungsIndex) =>
        DbContext.Transaktionen.Where(t => t.SchliessmediumId == identmediumId)
            .Where(t =>
                t.Transaktionsstatus == TransaktionsStatus.OnlineInUebertragung ||
                t.Transaktionsstatus == TransaktionsStatus.OnlineUebertragungAbgeschlossen)
            .Where(t => t.Aid <= maxAenderungsIndex);

    /// <summary>
    /// Firmware update transactions of actors (door components, or with TouchTerminal their touch
    /// terminals) that are still open, i.e. neither unset nor completed; any tenant.
    /// </summary>
    public IQueryable<Transaktion> GetActiveVnFirmwareupdateTransaktionen(FirmwareupdateVnTransaktionsArt transaktionsArt) =>
        GetActiveFirmwareupdateTransaktionen().Where(t => t.AktorId != null && t.TransaktionsArt == (int)transaktionsArt);

    /// <summary>
    /// Firmware update transactions of control units (a control unit and no actor) that are still open.
    /// </summary>
    public IQueryable<Transaktion> GetActiveZkzFirmwareupdateTransaktionen() =>
        GetActiveFirmwareupdateTransaktionen().Where(t => t.AktorId == null && t.ZkzId != null);

    /// <summary>
    /// Shared base of both firmware queries: type FirmwareupdateVn and status neither Default nor
    /// Abgeschlossen, read from DbContext without a tenant filter.
    /// </summary>
    private IQueryable<Transaktion> GetActiveFirmwareupdateTransaktionen() =>
        DbContext.Transaktionen.Where(t => t.Transaktionstyp == TransaktionsTyp.FirmwareupdateVn
                                           && t.Transaktionsstatus != TransaktionsStatus.Default
                                           && t.Transaktionsstatus != TransaktionsStatus.Abgeschlossen);

    /// <summary>
    /// Both bounds are inclusive of their values: actors in the list, the exact type, created at or
    /// after minErstelltDatum. The result is materialised before returning.
    /// </summary>
    public IEnumerable<TransaktionDTO> GetItemsByAktorAndType(List<long> aktorIds, TransaktionsTyp typ,
        DateTime minErstelltDatum) =>
        EntityDtoQueryBase
            .Where(transaktion => transaktion.AktorId != null && aktorIds.Contains(transaktion.AktorId.Value))
            .Where(transaktion => transaktion.Transaktionstyp == typ && transaktion.Erstellt >= minErstelltDatum)
            .ToList();

    /// <summary>
    /// No tenant or status filter is applied; the query stays deferred, so the ids are enumerated
    /// only when the caller runs it.
    /// </summary>
    public IQueryable<Transaktion> GetByBerechtigungIds(IEnumerable<long> berechtigungIds)
    {
        var bids = berechtigungIds;
        return
            DbContext.Transaktionen
                .Where(t => t.BerechtigungId != null && bids.Contains(t.BerechtigungId.Value));
    }

    /// <summary>
    /// Unfinished here means any status other than Abgeschlossen and
    /// OnlineUebertragungAbgeschlossen, so Default counts as unfinished. Only online components of
    /// Bauform Aufbuchleser are considered.
    /// </summary>
    public async Task<bool> ExistsUnfinishedTransactionForAufbuchleserAsync(long tuerkomponenteId) =>
        await DbContext.Transaktionen.AnyAsync(t => t.Aktor != null 
                                                    && t.Aktor.Tuerkomponente.Id == tuerkomponenteId &&
                                                    t.Aktor.Tuerkomponente.Bauform ==
                                                    TuerkomponenteDTO.Bauformen.Aufbuchleser &&
                                                    t.Aktor.Tuerkomponente.OnlineKomponente &&
                                                    t.Transaktionsstatus != TransaktionsStatus.Abgeschlossen &&
                                                    t.Transaktionsstatus != TransaktionsStatus.OnlineUebertragungAbgeschlossen);

    public async Task<bool> ExistsUnfinishedTransactionForZkzAsync(long zkzId)
    {
        // Same notion of unfinished as for Aufbuchleser, applied to every transaction of the ZKZ.
        var res = await DbContext.Transaktionen.AnyAsync(t => t.ZkzId == zkzId
                                                              && t.Transaktionsstatus !=
                                                              TransaktionsStatus.Abgeschlossen &&
                                                              t.Transaktionsstatus !=
                                                              TransaktionsStatus.OnlineUebertragungAbgeschlossen);

        return res;
    }

    public (Expression<Func<Transaktion, bool>>, Lazy<Func<Transaktion, bool>>)? GetMandantFilter()
    {
        // Without a current tenant it returns null, and callers then leave their queries
        // unfiltered.
        var mandant = ApiEnvironment.GetMandant();
        return mandant is null ? null : BuildMandantFilterWithCache(mandant);
    }

    public (Expression<Func<Transaktion, bool>> filter, Lazy<Func<Transaktion, bool>> filterFunc) GetMandantFilter(
        Mandant mandant)
    {
        var ownMandant = ApiEnvironment.GetMandant();
        // Only the current tenant's filter goes through the cache. Any other Mandant is built
        // fresh each time, so a foreign filter never replaces the cached one.
        return ownMandant is not null && ownMandant.Id == mandant.Id
            ? BuildMandantFilterWithCache(ownMandant)
            : BuildMandantFilter(mandant);
    }

    private (Expression<Func<Transaktion, bool>> Expression, Lazy<Func<Transaktion, bool>> CompiledFunc)
        BuildMandantFilterWithCache(Mandant mandant)
    {
        // A hit needs a cache entry, a target that is still alive, and reference equality. A
        // different instance with the same Id rebuilds the filter and replaces the entry.
        if (_mandantFilterCache.HasValue &&
            _mandantFilterCache.Value.Mandant.TryGetTarget(out var cachedMandant) &&
            ReferenceEquals(cachedMandant, mandant))
            return _mandantFilterCache.Value.FilterResult;

        var filter = BuildMandantFilter(mandant);
        _mandantFilterCache = (new WeakReference<Mandant>(mandant), filter);
        return filter;
    }

    /// <summary>
    /// A transaction belongs to the tenant whose Standorte contain the Standort of its door
    /// (through its actor's door component) or of its ZKZ.
    /// </summary>
    private (Expression<Func<Transaktion, bool>>, Lazy<Func<Transaktion, bool>>) BuildMandantFilter(Mandant mandant)
    {
        // The Standort ids are copied once when the filter is built, so a cached filter does not
        // see later changes to mandant.Standorte for the same instance.
        var standortIds = mandant.Standorte.Select(s => s.StandortId).ToList();
        Expression<Func<Transaktion, bool>> filter = t =>
            (t.Aktor != null && t.Aktor.Tuerkomponente.Tuer != null && standortIds.Contains(t.Aktor.Tuerkomponente.Tuer.StandortId))
            || (t.ZkZ != null && standortIds.Contains(t.ZkZ.StandortId));
        // The Expression serves database queries, while the delegate is compiled only on the first
        // access to Value, for checks in memory.
        return (filter, new Lazy<Func<Transaktion, bool>>(filter.Compile));
    }
}
