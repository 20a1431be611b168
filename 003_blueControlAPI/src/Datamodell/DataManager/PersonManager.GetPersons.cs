/*
 * Reads persons and enforces the rules around adding, updating and deleting them, as one part of
 * PersonManager. The listing overload that takes many lists starts from AddSimpleTextFilter on
 * EntityQueryBase and adds one Where clause for each filter list that has entries. It then hands
 * the query to ToPagedDtosAsync. That method applies special sort orders through
 * HandleSpecialSortBy, projects to PersonDTO, loads one page and fills the assignment fields of
 * each DTO. Personalnummer sorting is done in memory. The overridden base hooks check the Mandant
 * filter before add, update and delete, fill the Personalnummer on add and update, and clear data
 * tied to a person before it is deleted.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Authentication;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.EntityFrameworkCore;
using static blueControlAPI.Helper.GlobalEnums;

#endregion

namespace blueControlAPI.Datamodell.DataManager;

public partial class PersonManager : BaseDataManager<Person, PersonDTO>, IPersonManager
{
    #region Get

    /// <summary>
    /// No ordering is applied, so if several persons share the identifier, the database decides
    /// which one is returned; null when none matches.
    /// </summary>
    public async Task<Person?> GetPersonByExternalIdentifierAsync(string externalIdentifier)
    {
        return await EntityQueryBase.FirstOrDefaultAsync(p => 
            p.ExternalIdentifier == externalIdentifier);
    }

    /// <summary>
    /// Persons whose ExternalIdentifier is null are excluded, which makes the null-forgiving
    /// operator in Select hold. Duplicate identifiers are not removed.
    /// </summary>
    public async Task<List<string>> GetExternalIdentifiersForSourceAsync(string externalSource)
    {
        return await EntityQueryBase
            .Where(e => e.ExternalSource != null && e.ExternalSource == externalSource && e.ExternalIdentifier != null)
            .Select(e => e.ExternalIdentifier!)
            .ToListAsync();
    }

    /// <summary>
    /// Unpacks the query parameters one to one into the overload below, so any filter added there
    /// must also be mapped here.
    /// </summary>
    public async Task<PagedResult<PersonDTO>> GetPersonsAsync(PersonDTO.ListQueryParameters queryParameters)
    {
        return await GetPersonsAsync
        (
            page: queryParameters.Page,
            pageSize: queryParameters.PageSize,
            abteilungen: queryParameters.Abteilungen,
            firmen: queryParameters.Firmen,
            kostenstellen: queryParameters.Kostenstellen,
            standorte: queryParameters.Standorte,
            regionen: queryParameters.Regionen,
            schliessgruppen: queryParameters.Schliessgruppen,
            verwaltungsstellen: queryParameters.Verwaltungsstellen,
            personenarten: queryParameters.Personenarten,
            personReserveWm1: queryParameters.PersonReserveWm1,
            personReserveWm2: queryParameters.PersonReserveWm2,
            personReserveWm3: queryParameters.PersonReserveWm3,
            personReserveWm4: queryParameters.PersonReserveWm4,
            personReserveWm5: queryParameters.PersonReserveWm5,
            personReserveStr1: queryParameters.PersonReserveStr1,
            personReserveStr2: queryParameters.PersonReserveStr2,
            personReserveStr3: queryParameters.PersonReserveStr3,
            personReserveStr4: queryParameters.PersonReserveStr4,
            personReserveStr5: queryParameters.PersonReserveStr5,
            loeschkennzeichen: queryParameters.Loeschkennzeichen,
            anreden: queryParameters.Anreden,
            staatsangehoerigkeiten: queryParameters.Staatsangehoerigkeiten,
            taetigkeiten: queryParameters.Taetigkeiten,
            withAssignment: queryParameters.WithAssignment,
            sortBy: queryParameters.SortBy,
            sort: queryParameters.Sort,
            filterText: queryParameters.FilterText
        );
    }

    /// <summary>
    /// A filter list that is null or empty puts no restriction on the result. Separate filters
    /// combine with AND, and values inside one list combine with OR. Example: abteilungen [3, 7]
    /// with firmen [2] keeps persons in department 3 or 7 whose FirmaId is 2. The query is only
    /// composed here; it runs when ToPagedDtosAsync loads the page.
    /// </summary>
    public async Task<PagedResult<PersonDTO>> GetPersonsAsync
    (
        int page,
        int pageSize,
        List<long>? abteilungen,
        List<long>? firmen,
        List<long>? kostenstellen,
        List<long>? standorte,
        List<long>? regionen,
        List<long>? schliessgruppen,
        List<long>? verwaltungsstellen,
        List<PersonDTO.Personenarten>? personenarten,
        List<long>? personReserveWm1,
        List<long>? personReserveWm2,
        List<long>? personReserveWm3,
        List<long>? personReserveWm4,
        List<long>? personReserveWm5,
        List<string>? personReserveStr1,
        List<string>? personReserveStr2,
        List<string>? personReserveStr3,
        List<string>? personReserveStr4,
        List<string>? personReserveStr5,
        List<long>? loeschkennzeichen,
        List<string>? anreden,
        List<string>? staatsangehoerigkeiten,
        List<string>? taetigkeiten,
        bool? withAssignment,
        string sortBy,
        SortType sort,
        string filterText
    )
    {
        var persons = AddSimpleTextFilter(EntityQueryBase, filterText);

        if (abteilungen is { Count: > 0 })
        {
            // The null check means that persons without a department are dropped as soon as this
            // filter is set. The same pattern is used for every id and string filter below.
            persons = persons.Where(p => p.AbteilungId != null && abteilungen.Contains(p.AbteilungId.Value));
        }

        if (firmen is { Count: > 0 })
        {
            persons = persons.Where(p => p.FirmaId != null && firmen.Contains(p.FirmaId.Value));
        }

        if (kostenstellen is { Count: > 0 })
        {
            persons = persons.Where(p => p.KostenstelleId != null && kostenstellen.Contains(p.KostenstelleId.Value));
        }

        if (standorte is { Count: > 0 })
        {
            persons = persons.Where(p => p.StandortId != null && standorte.Contains(p.StandortId.Value));
        }

        if (regionen is { Count: > 0 })
        {
            persons = persons.Where(p => p.RegionId != null && regionen.Contains(p.RegionId.Value));
        }

        if (schliessgruppen is { Count: > 0 })
        {
            persons = persons.Where(p => p.SchliessgruppeId != null && schliessgruppen.Contains(p.SchliessgruppeId.Value));
        }

        if (verwaltungsstellen is { Count: > 0 })
        {
            persons = persons.Where(p => p.VerwaltungsstelleId != null && verwaltungsstellen.Contains(p.VerwaltungsstelleId.Value));
        }

        if (personenarten is { Count: > 0 })
        {
            persons = persons.Where(p => personenarten.Contains(p.Personenart));
        }

        if (personReserveWm1 is { Count: > 0 })
        {
            persons = persons.Where(p => p.PersonReserveWm1Id != null && personReserveWm1.Contains(p.PersonReserveWm1Id.Value));
        }

        if (personReserveWm2 is { Count: > 0 })
        {
            persons = persons.Where(p => p.PersonReserveWm2Id != null && personReserveWm2.Contains(p.PersonReserveWm2Id.Value));
        }

        if (personReserveWm3 is { Count: > 0 })
        {
            persons = persons.Where(p => p.PersonReserveWm3Id != null && personReserveWm3.Contains(p.PersonReserveWm3Id.Value));
        }

        if (personReserveWm4 is { Count: > 0 })
        {
            persons = persons.Where(p => p.PersonReserveWm4Id != null && personReserveWm4.Contains(p.PersonReserveWm4Id.Value));
        }

        if (personReserveWm5 is { Count: > 0 })
        {
            persons = persons.Where(p => p.PersonReserveWm5Id != null && personReserveWm5.Contains(p.PersonReserveWm5Id.Value));
        }

        if (personReserveStr1 is { Count: > 0 })
        {
            persons = persons.Where(p => p.PersonReserveStr1 != null && personReserveStr1.Contains(p.PersonReserveStr1));
        }

        if (personReserveStr2 is { Count: > 0 })
        {
            persons = persons.Where(p => p.PersonReserveStr2 != null && personReserveStr2.Contains(p.PersonReserveStr2));
        }

        if (personReserveStr3 is { Count: > 0 })
        {
            persons = persons.Where(p => p.PersonReserveStr3 != null && personReserveStr3.Contains(p.PersonReserveStr3));
        }

        if (personReserveStr4 is { Count: > 0 })
        {
            persons = persons.Where(p => p.PersonReserveStr4 != null && personReserveStr4.Contains(p.PersonReserveStr4));
        }

        if (personReserveStr5 is { Count: > 0 })
        {
            persons = persons.Where(p => p.PersonReserveStr5 != null && personReserveStr5.Contains(p.PersonReserveStr5));
        }

        if (loeschkennzeichen is { Count: > 0 })
        {
            // Value 1 selects rows flagged true; any other value, as the -1 used by the assignment
            // lookup, selects rows where the flag is false or null.
            // Example: [1, -1] returns flagged rows plus rows flagged false or with no flag set.
            var loeschkennzeichenBools = loeschkennzeichen.Select(x => x == 1).ToList();
            var containsNull = loeschkennzeichen.Any(x => x!=1);

            // && binds tighter than ||, so this reads as (flag set and in the list) or (a non-1
            // value was given and the flag is null). Example [-1]: the list is [false] and
            // containsNull is true, so rows flagged false or null remain.
            persons = persons.Where(p => p.Loeschkennzeichen != null && loeschkennzeichenBools.Contains(p.Loeschkennzeichen.Value) || containsNull && p.Loeschkennzeichen == null );
        }

        if (anreden is { Count: > 0 })
        {
            persons = persons.Where(p => p.Anrede != null && anreden.Contains(p.Anrede));
        }

        if (staatsangehoerigkeiten is { Count: > 0 })
        {
            persons = persons.Where(p => p.Staatsangehoerigkeit != null && staatsangehoerigkeiten.Contains(p.Staatsangehoerigkeit));
        }

        if (taetigkeiten is { Count: > 0 })
        {
            persons = persons.Where(p => p.Taetigkeit != null && taetigkeiten.Contains(p.Taetigkeit));
        }

        // Null applies no assignment filter. True keeps persons with at least one Identmedium that
        // passes the Mandant filter, and false keeps persons with none. Without a Mandant filter,
        // the fallback s => true counts every Identmedium.
        if (withAssignment is not null)
        {
            // Only Identmedien passing the Mandant filter of the locking media count as an assignment.
            var schliessmedienFilter = ApiEnvironment.ResolveService<ISchliessmedienManager>().GetMandantFilter()?.filter ?? (s => true);
            // The two branches exclude each other, so exactly one side can match for a given
            // withAssignment value.
            persons = persons.Where
            (
                p => !withAssignment.Value && !p.Identmedien.AsQueryable().Any(schliessmedienFilter) || withAssignment.Value && p.Identmedien.AsQueryable().Any(schliessmedienFilter)
            );
        }

        return await ToPagedDtosAsync(persons, page, pageSize, sortBy, sort);
    }

    /// <summary>
    /// Public, so callers can pass their own prefiltered query. HandleSpecialSortBy runs first, and
    /// the sortBy it returns, which may be emptied, is what ApplySortingParameters receives.
    /// </summary>
    public async Task<PagedResult<PersonDTO>> ToPagedDtosAsync(IQueryable<Person> persons, int page, int pageSize, string sortBy, SortType sort)
    {
        (persons, sortBy, var specialPersNrSort) = HandleSpecialSortBy(persons, sortBy, sort);

        // AsNoTracking suits this read-only listing. SchliessmedienList is named as a member to
        // expand in the projection, because the assignment fields are filled from it after paging.
        // The three Zuordnung fields are given null here.
        var resultPersons = persons
            .ApplySortingParameters(sortBy, sort)
            .AsNoTracking()
            .ProjectTo<PersonDTO>(Mapper.ConfigurationProvider, p => p.SchliessmedienList)
            .OverrideProperties
            (
                p => new PersonDTO
                {
                    Zuordnung = null,
                    ZuordnungZusatzkennungen = null,
                    ZuordnungBauformen = null
                }
            );

        // SliceAsync runs the query, so only the rows of the requested page are loaded and mapped.
        var pagedResult = (await resultPersons.SliceAsync(page, pageSize)).FromSliceResult(page, pageSize);

        foreach (var person in pagedResult.Data)
        {
            // Null entries in the page are skipped rather than mapped.
            if (person == null)
                continue;

            // Handled SchliessmedienList differently as it can contain 'null'-entries, so it can't be handled
            // inside 'ProjectTo' the ProjectTo would throw exception once it encounters such a record
            var schliessmedienList = person.SchliessmedienList;
            if (schliessmedienList != null)
                ZuordnungsfelderSetzen(person, schliessmedienList);
        }

        // The Personalnummer order is applied with PersNrSort after paging. It reorders the rows
        // of the loaded page only, while the database order decides which rows land on that page.
        if (specialPersNrSort)
        {
            if (pagedResult.Data.Count > 0)
            {
                pagedResult.Data.Sort(new PersNrSort(sort));
            }
        }

        return pagedResult;
    }

    /// <summary>
    /// Returns the query, possibly already ordered, the sortBy to pass on, and a flag for the
    /// in-memory Personalnummer sort. sortBy is returned empty whenever the order was set here.
    /// </summary>
    private (IQueryable<Person> persons, string sortBy, bool specialPersNrSort) HandleSpecialSortBy(IQueryable<Person> persons, string sortBy, SortType sort)
    {
        // An empty sortBy or a sort value outside the SortType enum gets no special handling.
        if (string.IsNullOrEmpty(sortBy) || !Enum.IsDefined(sort))
            return (persons, sortBy, false);

        if (sortBy.Equals("Zuordnung", StringComparison.OrdinalIgnoreCase))
        {
            // Orders by the number of Identmedien. Example ascending: persons holding 0, 2 and 1
            // media come out as 0, 1, 2.
            return (persons.OrderBy(i => i.Identmedien.Count, sort), string.Empty, false);
        }

        if (sortBy.Equals("ZuordnungBauformen", StringComparison.OrdinalIgnoreCase))
        {
            // Persons with more Identmedien sort after those with fewer before the lowest
            // Bauform is compared.
            return (
                persons.OrderBy(i => i.Identmedien.Count, sort).ThenBy(i => i.Identmedien.Min(im => im.Bauform), sort),
                string.Empty, false);
        }

        if (sortBy.Equals("ZuordnungZusatzkennungen", StringComparison.OrdinalIgnoreCase))
        {
            // Same pattern as ZuordnungBauformen: the number of media first, then the smallest
            // Zusatzkennung.
            return (persons.OrderBy(i => i.Identmedien.Count, sort).ThenBy(i => i.Identmedien.Min(im => im.Zusatzkennung), sort), string.Empty, false);
        }
            

        if (sortBy.Equals("ErstelltDatenquelle", StringComparison.OrdinalIgnoreCase))
        {
            // The key selector maps each Datenquelle value to its label through
            // DatenquelleUebersetzen with ApiEnvironment.Loc, and OrderByLocalizedEnum orders by
            // that.
            return (persons.OrderByLocalizedEnum(p => p.ErstelltDatenquelle,
                datenquelle => DatenquelleUebersetzen(datenquelle, ApiEnvironment.Loc), sort), string.Empty, false);
        }

        if (sortBy.Equals("GeaendertDatenquelle", StringComparison.OrdinalIgnoreCase))
        {
            return (persons.OrderByLocalizedEnum(p => p.GeaendertDatenquelle,
                datenquelle => DatenquelleUebersetzen(datenquelle, ApiEnvironment.Loc), sort), string.Empty, false);
        }

        if (sortBy.Equals("Personenart", StringComparison.OrdinalIgnoreCase))
        {
            // Personenart uses the same localized ordering, with PersonDTO.PersonenartUebersetzen
            // as the translation.
            return (persons.OrderByLocalizedEnum(p => p.Personenart,
                    e => PersonDTO.PersonenartUebersetzen(e, ApiEnvironment.Loc), sort), string.Empty,
                false);
        }
        
        // Any other name is returned unchanged for ApplySortingParameters. The flag is true only
        // for Personalnummer, which keeps its sortBy and is additionally sorted in memory after
        // paging.
        return (persons, sortBy, sortBy.Equals("Personalnummer", StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Applies no filter lists except loeschkennzeichen [-1], which keeps rows flagged false or
    /// null. The assignment filter and text filter pass through, and a null sortBy becomes an empty
    /// string.
    /// </summary>
    public async Task<PagedResult<PersonDTO>> GetPersonsForSchliessmedienAssignmentAsync(int page, int pageSize, string? sortBy, SortType sort, string? filterText, bool? withAssignment)
    {
        var persons = await GetPersonsAsync(
            page: page,
            pageSize: pageSize,
            abteilungen: null,
            firmen: null,
            kostenstellen: null,
            standorte: null,
            regionen: null,
            schliessgruppen: null,
            verwaltungsstellen: null,
            personenarten: null,
            personReserveWm1: null,
            personReserveWm2: null,
            personReserveWm3: null,
            personReserveWm4: null,
            personReserveWm5: null,
            personReserveStr1: null,
            personReserveStr2: null,
            personReserveStr3: null,
            personReserveStr4: null,
            personReserveStr5: null,
            loeschkennzeichen: [-1], // 0 und undefined, d.h. nicht gelöschte Personen
            anreden: null,
            staatsangehoerigkeiten: null,
            taetigkeiten: null,
            withAssignment: withAssignment,
            sortBy: sortBy ?? "",
            sort: sort,
            filterText: filterText
        );

        return persons;
    }

    #endregion

    /// <summary>
    /// A new PreCacheCounterManager is created on each call. It bumps the counters for Anrede,
    /// Staatsangehoerigkeit and Taetigkeit, the three string lookup fields of a person.
    /// </summary>
    protected override void InkrementAdditionalPreCacheCounter(IBlueControlPrincipal principal)
    {
        var preCacheCounterManager = new PreCacheCounterManager(ApiEnvironment);
        preCacheCounterManager.InkrementPreCacheCounter(FeldsteuerungDTO.FeldsteuerungObjektId.Anrede, principal);
        preCacheCounterManager.InkrementPreCacheCounter(FeldsteuerungDTO.FeldsteuerungObjektId.Staatsangehoerigkeit, principal);
        preCacheCounterManager.InkrementPreCacheCounter(FeldsteuerungDTO.FeldsteuerungObjektId.Taetigkeit, principal);
    }

    /// <summary>
    /// When no Mandant filter exists, every entity may be added. Otherwise the new entity must pass
    /// it, or ObjectIsInvalid is thrown.
    /// </summary>
    protected override Task CheckEntityBeforeAddingAsync(Person entity)
    {
        var filter = GetMandantFilterForModification();
        if (filter != null)
        {
            if (!filter.Value.filterFunc.Value(entity))
                throw new ObjectIsInvalid();
        }
        return Task.CompletedTask;
    }

    /// <summary>
    /// The base hook runs first. The current system settings then decide how the Personalnummer is
    /// counted and filled, with true marking the add case.
    /// </summary>
    protected override async Task ChangeEntityBeforeAddingAsync(Person entity, IBlueControlPrincipal principal)
    {
        await base.ChangeEntityBeforeAddingAsync(entity, principal);

        var settings = await _systemeinstellungenManager.GetSystemeinstellungenAsync();
        CountAndFillUpPersonalnummerIfNeeded(entity, settings, true);
    }

    /// <summary>
    /// Update from a DTO. The Mandant check on the stored entity runs only when specialFlag is set.
    /// The Loeschkennzeichen check runs always, and a null or false flag passes.
    /// </summary>
    protected override Task CheckEntityBeforeUpdateAsync(PersonDTO entity, Person entityDb, bool specialFlag,
        IBlueControlPrincipal principal)
    {
        // Da DataManager unwissend über kein Schliessledger sind, sind Schliessanlagen immer änderbar, es sei denn optimisticLocking false
        // Daher hier nur diese Option
        if (specialFlag)
        {
            var filter = GetMandantFilterForModification();
            if (filter != null)
            {
                if (!filter.Value.filterFunc.Value(entityDb))
                    throw new UpdateNotAllowed();
            }
        }

        // A stored person flagged for deletion cannot be updated.
        if (entityDb.Loeschkennzeichen == true)
            throw new RecordMarkedForDelete();

        return Task.CompletedTask;
    }

    /// <summary>
    /// The check runs on entityToDB, the entity to be written, so the values after the change must
    /// also pass the Mandant filter when specialFlag is set.
    /// </summary>
    protected override async Task ChangeEntityBeforeUpdateAsync(Person entityToDB, PersonDTO newEntityData, Person oldEntityDB, bool specialFlag, IBlueControlPrincipal principal)
    {
        if (specialFlag)
        {
            var filter = GetMandantFilterForModification();
            if (filter != null)
            {
                if (!filter.Value.filterFunc.Value(entityToDB))
                    throw new UpdateNotAllowed();
            }
        }

        var settings = await _systemeinstellungenManager.GetSystemeinstellungenAsync();
        // false marks the update case for the Personalnummer handling.
        CountAndFillUpPersonalnummerIfNeeded(entityToDB, settings, false);
    }

    /// <summary>
    /// Entity-to-entity update. With specialFlag set, both the stored and the new version must pass
    /// the Mandant filter. Unlike the DTO overload, there is no Loeschkennzeichen check here.
    /// </summary>
    protected override Task CheckEntityBeforeUpdateAsync(Person entity, Person entityDb, bool specialFlag, IBlueControlPrincipal principal)
    {
        // Da DataManager unwissend über kein Schliessledger sind, sind Schliessanlagen immer änderbar, es sei denn optimisticLocking false
        // Daher hier nur diese Option
        if (specialFlag)
        {
            var filter = GetMandantFilterForModification();
            if (filter != null)
            {
                if (!filter.Value.filterFunc.Value(entityDb) || !filter.Value.filterFunc.Value(entity))
                    throw new UpdateNotAllowed();
            }
        }

        return Task.CompletedTask;
    }

    /// <summary>
    /// The Mandant check runs before the base check. A failed Mandant check throws DeleteNotAllowed
    /// instead of returning false.
    /// </summary>
    protected override async Task<bool> CheckEntityBeforeDeleteAsync(Person entity, IBlueControlPrincipal principal)
    {
        var filter = GetMandantFilterForModification();
        if (filter != null)
        {
            if (!filter.Value.filterFunc.Value(entity))
                throw new DeleteNotAllowed();
        }

        return await base.CheckEntityBeforeDeleteAsync(entity, principal);
    }

    /// <summary>
    /// Before the person row is removed, the lock-media change history for this id is anonymized,
    /// the person is removed from events, and protocol archive entries for the person are deleted,
    /// in that order. The anonymize call is not awaited, since it is synchronous.
    /// </summary>
    protected override async Task BeforeDeleteAsync(Person entity, IBlueControlPrincipal principal)
    {
        var schliessmedienwechselHistorieManager = ApiEnvironment.ResolveService<ISchliessmedienwechselHistorieManager>();
        schliessmedienwechselHistorieManager.AnonymizeSchliessmedienwechselHistorie(entity.Id);
        var eventManager = ApiEnvironment.ResolveService<IEventManager>();
        await eventManager.DeletePersonFromEventsAsync(entity.Id);
        var protokollArchivManager = ApiEnvironment.ResolveService<IProtokollArchivManager>();
        await protokollArchivManager.DeleteByPersonIdAsync(entity.Id, principal);
    }

}
