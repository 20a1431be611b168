/*
 * Restricts Person queries to a Mandant and handles a person's identification media and
 * Personalnummer. A Mandant's stored PersonenFilter groups are mapped to DTOs. The first group is
 * forced to carry the Unternehmen and Standort predicates. BuildPredicate then turns the groups
 * into one expression that ORs the groups and ANDs the predicates inside each group. The public
 * getters return that expression together with a lazily compiled delegate. They reuse a
 * single-entry, weakly referenced cache when the Mandant is the current request's Mandant. The
 * modification variants build only the Unternehmen/Standort group and ignore the stored filters.
 */
#nullable enable
using System.Data;
using System.Linq.Expressions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Worker;
using LinqKit;
using Microsoft.AspNetCore.Http;
using IMandantenFilterGroup = blueControlAPI.Datamodell.Interface.IFilterGroup<blueControlAPI.Datamodell.DTO.PersonDTO.MandantenFilterFeldId>;
using AutoMapper;
using blueControlAPI.Helper.Extensions;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager;

public partial class PersonManager :
  BaseDataManager<Person, PersonDTO>,
  IPersonManager
{
  public async Task<IQueryable<Person>> GetQueryableByFilterAsync(long mandantenId, List<FilterGroupDTO<PersonDTO.MandantenFilterFeldId>> filter)
  {
    // The filter list is adjusted before the predicate is built, so BuildPredicate sees the groups
    // after AdjustFilterForMandantAsync has run.
    await AdjustFilterForMandantAsync(mandantenId, filter);
    var queryFilter = BuildPredicate(filter);
    // Nothing is executed here; the expression is applied when the returned query is enumerated.
    return EntityDbSet.Where(queryFilter);
  }

  /// <summary>
  /// Adjusts a filter for Mandant based on the <paramref name="unternehmenId" /> and <paramref name="standortIds" />.
  /// In case the first filter group does not have the expected predefined predicates, it will be overridden with these
  /// predicates.
  /// All following filter groups will have these predicates removed, if they exist.
  /// In other words we combine the first filter group with the Unternehmen and standort groups, and the rest are mainly
  /// unchanged.
  /// 
  /// If used in normal usage, the <paramref name="filterGroups" /> will always contain at least on item from the
  /// Mandant.PersonenFilter.
  /// </summary>
  private static void AdjustFilterForMandantCore(List<FilterGroupDTO<PersonDTO.MandantenFilterFeldId>> filterGroups, long unternehmenId, List<long> standortIds)
  {
    // An empty list gets one empty group so index 0 exists; BuildMandantFilterForModification
    // relies on this because it passes an empty list.
    if (filterGroups.Count < 1)
      filterGroups.Add(new FilterGroupDTO<PersonDTO.MandantenFilterFeldId>([]));

    var mainFilterGroup = filterGroups[0];

    // first group always goes with OR to the Mandant filter
    // and the Unternehmen filter with AND to the account and Standorte filter
    // Unternehmen
    mainFilterGroup.Filter.EnsurePredefinedFilterAt(0, new FilterPredicateDTO<PersonDTO.MandantenFilterFeldId>(PersonDTO.MandantenFilterFeldId.Unternehmen, [unternehmenId], true));
    // Standort
    mainFilterGroup.Filter.EnsurePredefinedFilterAt(1, new FilterPredicateDTO<PersonDTO.MandantenFilterFeldId>(PersonDTO.MandantenFilterFeldId.Standort, standortIds, true));

    // clear all unused filters
    mainFilterGroup.Filter.RemovePredefinedFilters(2);

    // the rest of the groups are mandant/customer speciffic filters
    for (var i = 1; i < filterGroups.Count; ++i)
    {
      // These groups keep their own predicates but lose the predefined ones. Because
      // BuildPredicate ORs groups, a person matching any of these groups passes without the
      // Unternehmen and Standort predicates of group 0.
      var filterGroup = filterGroups[i];

      filterGroup.Filter.RemovePredefinedFilters(0);
    }
  }

  public (Expression<Func<Person, bool>> filter, Lazy<Func<Person, bool>> filterFunc)? GetMandantFilter()
  {
    // Without a Mandant in the current request context there is no filter, and the caller gets
    // null.
    var mandant = ApiEnvironment.GetMandant();
    if (mandant is null)
      return null;

    return BuildMandantFilterWithCache(mandant);
  }

  /// <summary>
  /// Gets the mandant filter, but also for different mandanten.
  /// Used for soap or in cases where the filter must be used without being affected by an active request.
  /// </summary>
  /// <param name="mandant"></param>
  /// <returns></returns>
  public (Expression<Func<Person, bool>> filter, Lazy<Func<Person, bool>> filterFunc) GetMandantFilter(Mandant mandant)
  {
    // in Soap requests, this will always be null !!!
    var mandantContextMandant = ApiEnvironment.GetMandant();
    // The cached path is taken only when the given Mandant has the same Id as the request's
    // Mandant. The cache itself compares by reference, so a different instance with the same Id
    // rebuilds and replaces the cache entry.
    if (mandantContextMandant != null && mandantContextMandant.Id == mandant.Id)
      return BuildMandantFilterWithCache(mandant);

    // Other Mandanten are built fresh on every call and never touch the cache.
    return BuildMandantFilter(mandant);
  }

  private (Expression<Func<Person, bool>> Filter, Lazy<Func<Person, bool>> CompiledFilter) BuildMandantFilterWithCache(Mandant mandant)
  {
    // The cache holds a weak reference to the Mandant together with its result, so it does not
    // keep the Mandant object alive.
    if (_mandantFilterCache.HasValue)
    {
      var (weakMandant, cache) = _mandantFilterCache.Value;
      if (weakMandant.TryGetTarget(out var cachedMandant))
      {
        if (ReferenceEquals(cachedMandant, mandant))
          return cache;
      }
    }
    // A miss happens when nothing is cached, the Mandant was collected, or a different instance is
    // passed; the new result replaces the single cached entry.
    var filter = BuildMandantFilter(mandant);
    _mandantFilterCache = (new(mandant), filter);
    return filter;
  }

  private (Expression<Func<Person, bool>> Filter, Lazy<Func<Person, bool>> CompiledFilter) BuildMandantFilter(Mandant mandant)
  {
    var filterGroups = Mapper.Map<List<FilterGroupDTO<PersonDTO.MandantenFilterFeldId>>>(mandant.PersonenFilter);
    // AdjustFilterForMandantCore changes the mapped list, not mandant.PersonenFilter itself.
    AdjustFilterForMandantCore(filterGroups, mandant.UnternehmenId, mandant.Standorte.Select(s => s.StandortId).ToList());
    var queryFilter = BuildPredicate(filterGroups);
    // Compilation is deferred until Value is first read, so callers that only hand the expression
    // to the database never pay for it.
    var compiled = new Lazy<Func<Person, bool>>(queryFilter.Compile);
    return (queryFilter, compiled);
  }

  public (Expression<Func<Person, bool>> filter, Lazy<Func<Person, bool>> filterFunc)? GetMandantFilterForModification()
  {
    var mandant = ApiEnvironment.GetMandant();
    if (mandant is null)
      return null;

    return BuildMandantFilterWithCacheForModification(mandant);
  }

  /// <summary>
  /// Gets the mandant filter, but also for different mandanten.
  /// Used for soap or in cases where the filter must be used without being affected by an active request.
  /// </summary>
  /// <param name="mandant"></param>
  /// <returns></returns>
  public (Expression<Func<Person, bool>> filter, Lazy<Func<Person, bool>> filterFunc) GetMandantFilterForModification(Mandant mandant)
  {
    // in Soap requests, this will always be null !!!
    var mandantContextMandant = ApiEnvironment.GetMandant();
    // Same Id check as in GetMandantFilter, but the result is kept in the separate modification
    // cache.
    if (mandantContextMandant != null && mandantContextMandant.Id == mandant.Id)
      return BuildMandantFilterWithCacheForModification(mandant);

    return BuildMandantFilterForModification(mandant);
  }

  private (Expression<Func<Person, bool>>, Lazy<Func<Person, bool>>) BuildMandantFilterWithCacheForModification(Mandant mandant)
  {
    if (_mandantFilterCacheForModification.HasValue)
    {
      var (weakMandant, cache) = _mandantFilterCacheForModification.Value;
      if (weakMandant.TryGetTarget(out var cachedMandant))
      {
        if (ReferenceEquals(cachedMandant, mandant))
          return cache;
      }
    }
    var filter = BuildMandantFilterForModification(mandant);
    // The modification cache is a separate field, so read and modification filters for the same
    // Mandant do not overwrite each other.
    _mandantFilterCacheForModification = (new(mandant), filter);
    return filter;
  }

  private (Expression<Func<Person, bool>>, Lazy<Func<Person, bool>>) BuildMandantFilterForModification(Mandant mandant)
  {
    // Starting empty makes AdjustFilterForMandantCore create one group holding only the
    // Unternehmen and Standort predicates.
    var filterGroups = new List<FilterGroupDTO<PersonDTO.MandantenFilterFeldId>>(1);
    AdjustFilterForMandantCore(filterGroups, mandant.UnternehmenId, mandant.Standorte.Select(s => s.StandortId).ToList());
    var queryFilter = BuildPredicate(filterGroups);
    return (queryFilter, new Lazy<Func<Person, bool>>(queryFilter.Compile));
  }

  private static Expression<Func<Person, bool>> BuildPredicate(IReadOnlyList<IMandantenFilterGroup> filterGroups)
  {
    // Example: groups [{Unternehmen=[5], Standort=[1,2]}, {Abteilung=[7]}] give (FirmaId in [5]
    // AND StandortId in [1,2]) OR (AbteilungId in [7]).
    var mainPredicate = PredicateBuilder.New<Person>(true);
    foreach (var filterGroup in filterGroups)
    {
      var subPredicate = PredicateBuilder.New<Person>(false);
      foreach (var filter in filterGroup.Filter)
      {
        // Each lambda captures the current filter. Nullable foreign keys are checked for null
        // before .Value, so persons without that key never match. Id is compared directly, and an
        // unknown field throws.
        Expression<Func<Person, bool>> predicate = filter.Feld switch
        {
          PersonDTO.MandantenFilterFeldId.Abteilung => p => p.AbteilungId != null && filter.Values.Contains(p.AbteilungId.Value),
          PersonDTO.MandantenFilterFeldId.Unternehmen => p => p.FirmaId != null && filter.Values.Contains(p.FirmaId.Value),
          PersonDTO.MandantenFilterFeldId.Kostenstelle => p => p.KostenstelleId != null && filter.Values.Contains(p.KostenstelleId.Value),
          PersonDTO.MandantenFilterFeldId.Region => p => p.RegionId != null && filter.Values.Contains(p.RegionId.Value),
          PersonDTO.MandantenFilterFeldId.Schliessgruppe => p => p.SchliessgruppeId != null && filter.Values.Contains(p.SchliessgruppeId.Value),
          PersonDTO.MandantenFilterFeldId.Standort => p => p.StandortId != null && filter.Values.Contains(p.StandortId.Value),
          PersonDTO.MandantenFilterFeldId.Verwaltungsstelle => p => p.VerwaltungsstelleId != null && filter.Values.Contains(p.VerwaltungsstelleId.Value),
          PersonDTO.MandantenFilterFeldId.PersonReserveWm1Id => p => p.PersonReserveWm1Id != null && filter.Values.Contains(p.PersonReserveWm1Id.Value),
          PersonDTO.MandantenFilterFeldId.PersonReserveWm2Id => p => p.PersonReserveWm2Id != null && filter.Values.Contains(p.PersonReserveWm2Id.Value),
          PersonDTO.MandantenFilterFeldId.PersonReserveWm3Id => p => p.PersonReserveWm3Id != null && filter.Values.Contains(p.PersonReserveWm3Id.Value),
          PersonDTO.MandantenFilterFeldId.PersonReserveWm4Id => p => p.PersonReserveWm4Id != null && filter.Values.Contains(p.PersonReserveWm4Id.Value),
          PersonDTO.MandantenFilterFeldId.PersonReserveWm5Id => p => p.PersonReserveWm5Id != null && filter.Values.Contains(p.PersonReserveWm5Id.Value),
          PersonDTO.MandantenFilterFeldId.Id => p => filter.Values.Contains(p.Id),
          _ => throw new ArgumentOutOfRangeException(),
        };

        // Predicates inside one group must all hold.
        subPredicate = subPredicate.And(predicate);
      }
      // A person passes if any group matches.
      mainPredicate = mainPredicate.Or(subPredicate);
    }
    return mainPredicate;
  }

  private async Task HandleSchliessmedienForDeleteAsync(long personId, PersonDTO.IdentificationMediaHandlingOnDelete schliessmedienHandling, long? newPersonId, IBlueControlPrincipal principal)
  {
    // Compares a long with a long?, so this is true only when newPersonId has a value equal to
    // personId. It runs before any media are read.
    if (personId == newPersonId)
      throw new PersonDeleteSchliessmediumNotSamePerson();

    var schliessmedien = await DbContext.Schliessmedien.Where(e => e.PersonId == personId).ToListAsync();

    // Neutralizing is allowed only for at most one medium. The check runs before the loop, so
    // nothing has been changed when it throws.
    if (schliessmedien.Count > 1 && schliessmedienHandling == PersonDTO.IdentificationMediaHandlingOnDelete.MoveToDepotAndNeutralize)
      throw new PersonDeleteSchliessmediumNeutralNotPossible();

    var schliessmedienManager = ApiEnvironment.ResolveService<blueControlAPI.Interface.DataManager.ISchliessmedienManager>();
    foreach (var schliessmedium in schliessmedien)
    {
      // Defective media always go to the depot without neutralizing, whatever handling was
      // requested. They are never reassigned or locked.
      if (schliessmedium.Defekt)
      {
        await schliessmedienManager.SchliessmediumToDepotAsync(schliessmedium, false, principal, ApiEnvironment.GetMandant()?.Id, true);
        continue;
      }

      switch (schliessmedienHandling)
      {
        case PersonDTO.IdentificationMediaHandlingOnDelete.AssignToOtherPerson:
          var schliessmediumDTO = Mapper.Map<SchliessmediumDTO>(schliessmedium);
          // AssignToOtherPerson needs newPersonId; .Value throws InvalidOperationException when it
          // is null.
          schliessmediumDTO.PersonId = newPersonId.Value;
          await schliessmedienManager.UpdateAsync(schliessmedium.Id, schliessmediumDTO, false, principal, false);
          break;

        case PersonDTO.IdentificationMediaHandlingOnDelete.LockAndMoveToDepot:
          var identmediumSperrungWorker = ApiEnvironment.ResolveService<IIdentmediumSperrungWorker>();
          // The medium is locked first and only then moved to the depot.
          await identmediumSperrungWorker.SperrenAsync(schliessmedium, [], false, principal, true, true);
          await schliessmedienManager.SchliessmediumToDepotAsync(schliessmedium, false, principal, ApiEnvironment.GetMandant()?.Id, true);
          break;

        case PersonDTO.IdentificationMediaHandlingOnDelete.MoveToDepot:
          await schliessmedienManager.SchliessmediumToDepotAsync(schliessmedium, false, principal, ApiEnvironment.GetMandant()?.Id, true);
          break;

        case PersonDTO.IdentificationMediaHandlingOnDelete.MoveToDepotAndNeutralize:
          // Differs from MoveToDepot only by passing true as the second argument.
          await schliessmedienManager.SchliessmediumToDepotAsync(schliessmedium, true, principal, ApiEnvironment.GetMandant()?.Id, true);
          break;

        default:
          // Any other handling value throws ForeignKeyViolation.
          throw new ForeignKeyViolation();
      }
    }
  }

  protected virtual void CountAndFillUpPersonalnummerIfNeeded(Person person, Systemeinstellungen? systemeinstellungen, bool isCreate)
  {
    // Nothing happens without settings or when both auto-increment and leading zeros are off.
    if (systemeinstellungen is null or { PersonalnummerAutoIncrement: false, PersonalnummerLeadingZeros: false })
      return;

    if (systemeinstellungen.PersonalnummerAutoIncrement)
    {
      // All Personalnummer values are loaded into memory, because the numeric parsing below runs
      // client side.
      var personalnummers = EntityDbSet
        .Select(p => p.Personalnummer)
        .ToList();

      // Starting at 0 makes the first number 1 when no numeric Personalnummer exists. Example:
      // "0005", "12" and "A7" give a maximum of 12, so the next number is 13.
      var maxPersonalnummer = 0L;
      foreach (var personNr in personalnummers)
      {
        // A non-numeric Personalnummer is skipped and does not count towards the maximum.
        if (!long.TryParse(personNr, out var intPersonNr))
          continue;

        if (maxPersonalnummer < intPersonNr)
          maxPersonalnummer = intPersonNr;
      }

      // if it is a create operation we always need a personalnummer
      if (isCreate || string.IsNullOrEmpty(person.Personalnummer))
      {
        // Returning here skips the padding below; the new number is already formatted by
        // PersonalnummerToString.
        person.Personalnummer = PersonalnummerToString(maxPersonalnummer + 1, systemeinstellungen.PersonalnummerLeadingZeros);
        return;
      }
    }

    // Reached on updates that keep an existing number, or when auto-increment is off. Example:
    // "123" becomes "0000000123". Values of ten or more characters are unchanged, and null stays
    // null.
    if (systemeinstellungen.PersonalnummerLeadingZeros)
      person.Personalnummer = person.Personalnummer?.PadLeft(10, '0');
  }

  /// <summary>
  /// Without leading zeros the number is written plainly, e.g. 13 becomes "13"; otherwise
  /// ApiConst.PaddedPersonalnummerFormat is used.
  /// </summary>
  internal protected static string PersonalnummerToString(long personalnummer, bool personalnummerLeadingZeros)
  {
    if (!personalnummerLeadingZeros)
      return personalnummer.ToString();

    return personalnummer.ToString(ApiConst.PaddedPersonalnummerFormat);
  }
}
