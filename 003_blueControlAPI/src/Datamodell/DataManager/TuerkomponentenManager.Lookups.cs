/*
 * Looks up and updates door components (Tuerkomponente) through the base manager's
 * EntityQueryBase, DbContext and Mapper. Some methods return tracked entities, some map to DTOs
 * with Mapper.ProjectTo, and the IQueryable methods stay unexecuted so callers can add more to the
 * query. Lookups by actor go through DbContext.Aktoren and the actor's TuerkomponenteId. The text
 * filter builds a LinqKit predicate that EF Core can translate. The two update methods write the
 * component first, then read it back or log a history entry.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Worker;
using blueControlAPI.WhComm.Info;

using LinqKit;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;

using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace blueControlAPI.Datamodell.DataManager;

public partial class TuerkomponentenManager : BaseDataManager<Tuerkomponente, TuerkomponenteDTO>, ITuerkomponentenManager
{
    public Tuerkomponente GetByIdWithAktorlist(long id)
    {
        // If GetById finds nothing, null is returned as it is and no actor query runs.
        Tuerkomponente tuerkomponente = GetById(id);

        if (tuerkomponente == null)
        {
            return tuerkomponente;
        }

        // The actors come from a separate query on Aktoren, not from a navigation, so AktorenList
        // is in Aktornummer order.
        tuerkomponente.AktorenList = [.. Mapper.ProjectTo<AktorDTO>(DbContext.Aktoren.Where(e => e.TuerkomponenteId == tuerkomponente.Id).OrderBy(e => e.Aktornummer))];
        return tuerkomponente;
    }

    /// <summary>
    /// FirstOrDefault gives null when no actor has this id, so the result is nullable.
    /// </summary>
    public TuerkomponenteDTO? GetByAktorId(long aktorId) => Mapper.ProjectTo<TuerkomponenteDTO>(DbContext.Aktoren.Where(a => a.Id == aktorId).Select(a => a.Tuerkomponente)).FirstOrDefault();

    public Tuerkomponente? GetKomponenteByAktorId(long aktorId) => DbContext.Aktoren.Where(a => a.Id == aktorId).Select(a => a.Tuerkomponente).FirstOrDefault();
    public async Task<Tuerkomponente?> GetKomponenteByAktorIdAsync(long aktorId) => await DbContext.Aktoren.Where(a => a.Id == aktorId).Select(a => a.Tuerkomponente).FirstOrDefaultAsync();

    public List<Tuerkomponente> GetByAktorenList(IEnumerable<long> aktorenList) => [.. GetByAktorenListQuery(aktorenList)];

    /// <summary>
    /// A component is included when any of its actors has an id in the list, so it appears once
    /// even if several of its actors match; an empty list yields no rows.
    /// </summary>
    public IQueryable<Tuerkomponente> GetByAktorenListQuery(IEnumerable<long> aktorenList) => EntityQueryBase.Where(
                    tk => DbContext.Aktoren.Any(a => aktorenList.Contains(a.Id) && a.TuerkomponenteId == tk.Id));

    public async Task<Tuerkomponente?> GetByKomponentenIdAsync(uint komponentenId) => await EntityQueryBase.FirstOrDefaultAsync(tk => tk.KomponentenId == komponentenId);

    public async Task<Tuerkomponente?> GetByLanbeNexAsync(long lanbeNex) => await EntityQueryBase.FirstOrDefaultAsync(tk => tk.LanbeNex == lanbeNex);

    public IQueryable<Tuerkomponente> GetTuerkomponentenForZkzQueryable(long zkzId)
        => EntityQueryBase.Where(tk => tk.ZkzId == zkzId);

    public IQueryable<Tuerkomponente> GetTuerkomponentenForZkzQueryable(ICollection<long> zkzIds)
    {
        // A single id uses the plain equality query; any other count goes to IsOneOfIfSet.
        if (zkzIds.Count == 1)
        {
            IQueryable<Tuerkomponente> res = GetTuerkomponentenForZkzQueryable(zkzIds.First());
            return res;
        }
        return EntityQueryBase.IsOneOfIfSet(tk => tk.ZkzId, zkzIds);
    }

    /// <summary>
    /// The list of door components with the filters, sorting and paging of the query parameters,
    /// as the filtered paged list query builds it.
    /// </summary>
    public Task<PagedResult<TuerkomponenteDTO>> GetItemsAsync(TuerkomponenteDTO.ListQueryParameters queryParameters)
        => GetFilteredPagedTuerkomponentenListAsync(queryParameters);

    /// <summary>
    /// One page of the sort matrix of the given tenant (all tenants without one).
    /// </summary>
    public Task<PagedResult<TuerkomponenteMatrixDTO>> GetMatrixItemsAsync(long? mandant, int page, int pageSize, bool skipTotal)
        => GetAllSortMatrixDtos(mandant, page, pageSize, skipTotal);

    /// <summary>
    /// The text filter with the reserve fields the given environment shows in its list.
    /// </summary>
    public Expression<Func<Tuerkomponente, bool>> BuildFilterPredicateByText(IApiEnvironment apiEnvironment, string filterText, bool defaultExpression)
        => BuildFilterPredicateByText(filterText, defaultExpression, GetReserveFelderForTextFilter(apiEnvironment));

    public static IReadOnlySet<TuerkomponenteDTO.FeldId> GetReserveFelderForTextFilter(IApiEnvironment apiEnvironment)
        => ImmutableHashSet<TuerkomponenteDTO.FeldId>.Empty;

    public static Expression<Func<Tuerkomponente, bool>> BuildFilterPredicateByText(string? filterText, bool defaultExpression, IReadOnlySet<TuerkomponenteDTO.FeldId> reserveFelder)
        => BuildFilterPredicateByText(filterText, defaultExpression);

    public static Expression<Func<Tuerkomponente, bool>> BuildFilterPredicateByText(string? filterText, bool defaultExpression)
    {
        // defaultExpression only decides the result when the text is blank: true lets every row
        // through, false lets none. Once a condition is added with And, the default no longer
        // takes part.
        ExpressionStarter<Tuerkomponente> predicate = PredicateBuilder.New<Tuerkomponente>(defaultExpression);
        if (string.IsNullOrWhiteSpace(filterText))
        {
            return predicate;
        }

        // The text is lowercased and trimmed once. Each field is lowercased in the predicate, so
        // the match ignores case. LanbeNex is matched as its text form, e.g. "12" matches 3120.
        string lowerFilterText = filterText.ToLower().Trim();

        // A row matches when any of the four fields contains the text. The null checks keep a row
        // with a missing door, product name or extra ID from failing the whole OR. Example: "tür"
        // matches a door named "Tür 12".
        predicate.And(tk => (tk.Tuer != null && tk.Tuer.Tuername.ToLower().Contains(lowerFilterText)) ||
                            (tk.Produktname != null && tk.Produktname.ToLower().Contains(lowerFilterText)) ||
                            tk.LanbeNex.ToString().Contains(lowerFilterText) ||
                            (tk.Zusatzkennung != null && tk.Zusatzkennung.ToLower().Contains(lowerFilterText)));

        return predicate;
    }

    public IReadOnlyCollection<TuerkomponenteDTO> GetItemsByAktorIdsIdWithAktorList(IEnumerable<long> aktorIds)
    {
        // This subquery is not run on its own; EF Core embeds it in dbQuery. Each component that
        // owns at least one given actor then returns all of its actors, not only the requested
        // ones.
        IQueryable<long> tuerkomponentenIds = DbContext.Aktoren
            .Where(aktor => aktorIds.Contains(aktor.Id))
            .Select(aktor => aktor.TuerkomponenteId);

        IOrderedQueryable<Aktor> dbQuery = DbContext.Aktoren
            .Where(aktor => tuerkomponentenIds.Contains(aktor.TuerkomponenteId))
            .Include(aktor => aktor.Tuerkomponente).ThenInclude(tuerkomponente => tuerkomponente.Tuer)
            .Include(aktor => aktor.Tuerkomponente).ThenInclude(tuerkomponente => tuerkomponente.TouchTerminal)
            .OrderBy(t => t.Aktornummer);

        // Keyed by component id so that each component gets exactly one DTO, however many of its
        // actors the query returns.
        Dictionary<long, TuerkomponenteDTO> items = [];

        foreach (Aktor aktor in dbQuery)
        {
            // The factory runs only the first time a component id is seen. It maps that actor's
            // included component, with its door and touch terminal, and starts an empty actor list
            // that the loop then fills.
            TuerkomponenteDTO item = items.GetOrAdd(aktor.TuerkomponenteId, (_, t) =>
            {
                TuerkomponenteDTO item = t.Item1.Map<TuerkomponenteDTO>(t.Item2);
                item.AktorenList = [];
                return item;
            }, (Mapper, aktor.Tuerkomponente));

            // Actors are added in the query's Aktornummer order, so each component's AktorenList
            // is sorted by actor number.
            item.AktorenList.Add(Mapper.Map<AktorDTO>(aktor));
        }

        return items.Values;
    }

    public async Task<bool> UpdateAndDetectChangesAsync(long id, TuerkomponenteDTO entity, bool specialFlag, IBlueControlPrincipal principal, bool withTransaction = true)
    {
        // The base update runs first. The DTO is then read back from the database, so the checks
        // below see the stored state.
        await base.UpdateAsync(id, entity, specialFlag, principal, withTransaction);
        TuerkomponenteDTO? tuerkomponenteEntry = await GetByIdDtoInternalAsync(id);

        if (tuerkomponenteEntry == null)
        {
            throw new ObjectNotFound();
        }

        // A door assignment that differs from the one passed in counts as a change right away.
        // Example: stored TuerId 5 and entity.TuerId 7 return true without asking the transactions
        // manager. A stored TuerId of null always goes on to the transaction check.
        if (tuerkomponenteEntry.TuerId != null)
        {
            if (tuerkomponenteEntry.TuerId != entity.TuerId)
            {
                return true;
            }
        }

        ITransaktionenManager transaktionenManager = ApiEnvironment.ResolveService<ITransaktionenManager>();
        bool changes = transaktionenManager.CheckForNewOpenTransaktions(tuerkomponenteEntry);
        return changes;
    }

    public async Task<bool> UpdateSchliessungenUndBatterieNutzungAsync(uint komponentenId, TuerkomponenteDTO.SchliessungenUndBatterieNutzung dto)
    {
        // Returns false when no component has this component id, and nothing is saved.
        Tuerkomponente? tk = await GetByKomponentenIdAsync(komponentenId);

        if (tk == null)
        {
            return false;
        }

        // The total access count is always written. The battery fields below are written only for
        // components that are not passive cylinders and have battery management.
        tk.Anzahlschliessungen = dto.NumberOfAccessAttempts;

        if (tk is { PassivZylinder: false, MitBatteriemanagement: true })
        {
            tk.Batterieanzahlschliessungen = dto.NumberOfAccessAttemptsSinceLastBatteryChange;
            tk.BatterieRestkapazitaet = dto.Restkapazitaet;

            if (dto.BatteryChangeInfo != null)
            {
                // The change time is set before the mapping below, so the CommTuerkomponenteDTO
                // passed to the battery table lookup already has the new date.
                tk.BatterieLetzterWechsel = dto.EventTime;

                CommTuerkomponenteDTO commTk = Mapper.Map<CommTuerkomponenteDTO>(tk);

                // The battery table entry is found from the reported battery type id and table
                // version. The result is written onto the component by
                // SetBatteryTypeInTuerkomponente.
                BatteryTableEntry? currentEntry =
                    await _commTuerkomponentenWorker.FindBatteryTableEntryAsync((uint)dto.BatteryChangeInfo.BatteryTypeId, dto.BatteryChangeInfo.TableVersion, commTk);

                _commTuerkomponentenWorker.SetBatteryTypeInTuerkomponente(currentEntry, tk);
            }
        }

        // The component is saved before the history entry is added, so its updated counters are
        // already stored.
        await DbContext.SaveChangesAsync();

        // The history entry records the event time, event type and both access counts as they were
        // sent.
        await _tuerkomponentenSchliessungenHistorieManager.AddAsync(new TuerkomponentenSchliessungenHistorie
        {
            TuerkomponenteId = tk.Id,
            Tuerkomponente = tk,
            EventErzeugt = dto.EventTime,
            EventTyp = dto.EventType,
            Anzahlschliessungen = dto.NumberOfAccessAttempts,
            Batterieanzahlschliessungen = dto.NumberOfAccessAttemptsSinceLastBatteryChange,
        }, true);

        // A second save stores the history entry added above.
        await DbContext.SaveChangesAsync();


        return true;
    }
}
