/*
 * Provides tenant-scoped data access for permission group components
 * (Berechtigungsgruppenbausteine). When the API environment has a current tenant (Mandant), every
 * query is narrowed by a cached tenant filter expression, and add and update hooks stamp that
 * tenant onto written entities. Reading a record of another tenant fails the same way as a missing
 * record. Further methods copy a group together with its actor assignments and work out which
 * kinds of components (online or offline) are assigned to a group, so that an actor can be checked
 * before it is assigned.
 */
using blueControlAPI.WhComm;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.DependencyInjection;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.General;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace blueControlAPI.Datamodell.DataManager;

public class BerechtigungsgruppenbausteineManager(
  IApiEnvironment apiEnvironment
) : BaseDataManager<Berechtigungsgruppenbaustein, BerechtigungsgruppenbausteinDTO>(apiEnvironment), IBerechtigungsgruppenbausteineManager
{
  /// <summary>
  /// Resolved once at construction and used only to look up the door component behind an actor.
  /// </summary>
  private readonly ITuerkomponentenManager _tuerkomponentenManager = apiEnvironment.ResolveService<ITuerkomponentenManager>();
  /// <summary>
  /// Single-slot cache for the current tenant's filter pair. The weak reference keeps the cache
  /// from holding a tenant object alive, and a hit requires the very same object instance, not just
  /// an equal Id.
  /// </summary>
  private (WeakReference<Mandant> Mandant, (
    Expression<Func<Berechtigungsgruppenbaustein, bool>> Expression,
    Lazy<Func<Berechtigungsgruppenbaustein, bool>> CompiledFunction
  ) FilterPair)? _mandantFilterCache;

  public override bool WriteAenderungsprotokoll => true;

  public override Expression<Func<Berechtigungsgruppenbaustein, string>> SearchFieldTyp => e => e.Gruppenbausteinbezeichnung;

  #region Queryable Helpers

  /// <summary>
  /// For each group with at least one actor assignment of the kind ZuordnungAktorZuGruppenbaustein,
  /// sums the distinct online flags of the assigned door components: online counts 1 and offline
  /// counts 2. A group with only online actors gives 1, only offline gives 2, and both give 3. The
  /// sum is then cast to the enum. Groups without such assignments produce no row at all.
  /// </summary>
  private IQueryable<AssignedComponentType> AssignedComponentTypeQuery
  {
    get
    {
      return DbContext
        .AktorZuBerechtigungsgruppenbausteinen
        .Where(azbgb => azbgb.Berechtigungsart == BerechtigungsArtAktorZuBerechtigungsgruppenbaustein.ZuordnungAktorZuGruppenbaustein)
        .GroupBy(azbgb => azbgb.BerechtigungsgruppenbausteinId, (berechtigungsgruppenbausteinId, aktoren) => new AssignedComponentType
        {
          Id = berechtigungsgruppenbausteinId,
          AssignedComponentTypes =
            (AssignedComponentTypes?)aktoren.Select(a => a.Aktor.Tuerkomponente.OnlineKomponente)
            .Distinct()
            .Sum(onlineKomponente => onlineKomponente ? (int?)1 : 2)
            ?? blueControlAPI.Helper.GlobalEnums.AssignedComponentTypes.None
        });
    }
  }

  private class AssignedComponentType
  {
    public long Id { get; set; }
    public blueControlAPI.Helper.GlobalEnums.AssignedComponentTypes AssignedComponentTypes { get; set; }
  }

  /// <summary>
  /// Every query built from this base is limited to the current tenant when one is set; without a
  /// tenant the base query is returned unfiltered.
  /// </summary>
  public override IQueryable<Berechtigungsgruppenbaustein> EntityQueryBase
  {
    get
    {
      var mandantPair = GetMandantFilter();
      return mandantPair != null
        ? base.EntityQueryBase.Where(mandantPair.Value.filter)
        : base.EntityQueryBase;
    }
  }

  #endregion

  #region Public methods

  public override Berechtigungsgruppenbaustein GetByIdExternal(long id)
  {
    var filterPair = GetMandantFilter();
    // The filter pair may be null when there is no tenant, in which case the lookup is not
    // tenant-restricted.
    return EntityDbSet.GetByIdWithFilter(id, filterPair);
  }

  public override async Task<Berechtigungsgruppenbaustein> GetByIdExternalAsync(long id)
  {
    var filterPair = GetMandantFilter();
    return await EntityDbSet.GetByIdWithFilterAsync(id, filterPair);
  }

  public override async Task<SortedList<long, Berechtigungsgruppenbaustein>> GetByIdsExternalAsync(IReadOnlyCollection<long> ids)
  {
    var filterPair = GetMandantFilter();
    return await EntityDbSet.GetByIdsWithFilterAsync(ids, filterPair);
  }

  protected override string SetProtokollIndexBezeichnung(Berechtigungsgruppenbaustein entity, AktionsTyp aktionsTyp)
  {
    if (entity == null)
    {
      return "";
    }

    // Falls back to the database Id when the name is null, e.g. Id 42 gives "DB-ID:42".
    return entity.Gruppenbausteinbezeichnung ?? "DB-ID:" + entity.Id;
  }

  protected override BerechtigungsgruppenbausteinDTO HydrateDto(BerechtigungsgruppenbausteinDTO gruppeDto)
  {
    // Runs two separate database queries per DTO, so hydrating a page of n items issues 2n extra
    // queries.
    gruppeDto.IsAssigned = PruefeZuordnung(gruppeDto.Id);
    gruppeDto.AssignedComponentTypes = GetAssignedComponentTypes(gruppeDto.Id);
    return gruppeDto;
  }

  protected override Task ChangeEntityBeforeAddingAsync(Berechtigungsgruppenbaustein entity, blueControlAPI.Interface.Helper.Authentication.IBlueControlPrincipal principal)
  {
    var mandant = ApiEnvironment.GetMandant();
    // Server erstellt neue Daten also Mandant zuordnen sonst Fehler.
    if (mandant != null)
    {
      // Without a current tenant the entity keeps the MandantId it already carries.
      entity.MandantId = mandant.Id;
      entity.Mandant = mandant;
    }
    return Task.CompletedTask;
  }

  protected override Task CheckEntityBeforeUpdateAsync(BerechtigungsgruppenbausteinDTO entity, Berechtigungsgruppenbaustein entityDb, bool specialFlag, IBlueControlPrincipal principal)
  {
    var mandant = ApiEnvironment.GetMandant();
    if (mandant != null && entityDb.MandantId != mandant.Id)
    {
      // A record of another tenant raises the same exception as a missing record, so its existence
      // is not revealed.
      throw new ObjectIsNull();
    }
    return Task.CompletedTask;
  }

  protected override Task CheckEntityBeforeUpdateAsync(Berechtigungsgruppenbaustein entity, Berechtigungsgruppenbaustein entityDb, bool specialFlag, IBlueControlPrincipal principal)
  {
    var mandant = ApiEnvironment.GetMandant();
    if (mandant != null && entityDb.MandantId != mandant.Id)
    {
      throw new ObjectIsNull();
    }
    return Task.CompletedTask;
  }

  protected override Task ChangeEntityBeforeUpdateAsync(Berechtigungsgruppenbaustein entityToDB, BerechtigungsgruppenbausteinDTO newEntityData, Berechtigungsgruppenbaustein oldEntityDB, bool specialFlag, blueControlAPI.Interface.Helper.Authentication.IBlueControlPrincipal principal)
  {
    var mandant = ApiEnvironment.GetMandant();
    // Mandant muss angelegt werden, sonst nicht abrufbar. Muss sicherstellen, das er sich nicht ändert.
    if (mandant != null)
    {
      // Overwrites whatever tenant the incoming data carries, so an update cannot move a record to
      // another tenant.
      entityToDB.MandantId = mandant.Id;
      entityToDB.Mandant = mandant;
    }
    return Task.CompletedTask;
  }

  protected override Task ChangeEntityBeforeUpdateAsync(Berechtigungsgruppenbaustein entityToDB, Berechtigungsgruppenbaustein newEntityData, Berechtigungsgruppenbaustein oldEntityDB, bool specialFlag, blueControlAPI.Interface.Helper.Authentication.IBlueControlPrincipal principal)
  {
    var mandant = ApiEnvironment.GetMandant();
    // Mandant muss angelegt werden, sonst nicht abrufbar. Muss sicherstellen, das er sich nicht ändert.
    if (mandant != null)
    {
      entityToDB.MandantId = mandant.Id;
      entityToDB.Mandant = mandant;
    }
    return Task.CompletedTask;
  }

  /// <summary>
  /// Gibt Einträge per Paging zurück.
  /// </summary>
  /// <param name="page">Zahl der wievielten Seite.</param>
  /// <param name="pageSize">Einträge pro Seite die zurückgegeben werden sollen.</param>
  /// <param name="sortBy">Nach welche Spalte Sortiert.</param>
  /// <param name="sort">Suchrichtung Aufwärts (ASC) Abwärts (DESC).</param>
  /// <param name="gruppenbausteinbezeichnungen">Nach bestimmten Buchstaben suchen.</param>
  /// <param name="mandanten">Zeigt nur die Daten an die den gesetztn Mandanten bekommen.</param>
  public async Task<PagedResult<BerechtigungsgruppenbausteinDTO>> GetItemsAsync(int page, int pageSize, List<string> gruppenbausteinbezeichnungen, List<long> mandanten, string sortBy = "", SortType sort = SortType.ASC)
  {

    // Globale Filter anwenden.
    var query = EntityQueryBase;


    // Weitere Queryfilter anwenden
    if (gruppenbausteinbezeichnungen != null && gruppenbausteinbezeichnungen.Count != 0)
    {
      // The name filter matches whole names exactly, not substrings, and it is combined with the
      // tenant filter from EntityQueryBase.
      query = query.Where(e => gruppenbausteinbezeichnungen.Contains(e.Gruppenbausteinbezeichnung));
    }

    if (mandanten != null && mandanten.Count != 0)
    {
      // Can only narrow the results further: with a current tenant set, listing another tenant
      // here yields an empty result, not that tenant's data.
      query = query.Where(e => mandanten.Contains((long)e.MandantId));
    }

    // Sortieren, paginieren und direkt in DTO Objekte projizieren.
    var res = await PagedResult<BerechtigungsgruppenbausteinDTO>.SliceAsync(Mapper, query, page, pageSize, sortBy, sort);
    return PagedResult.FromSliceResult(res, page, pageSize);
  }

  /// <summary>
  /// Only the tenant check guards access here. The copy gets the new name, the original's tenant
  /// and copies of its actor assignments.
  /// </summary>
  public async Task<Berechtigungsgruppenbaustein> GruppeKopierenAsync(long dbId, string neueBezeichnung, IBlueControlPrincipal principal)
  {
    // The tenant check is done by hand here because the query goes to the DbSet directly, not
    // through EntityQueryBase.
    var orginalgruppe = DbContext.Berechtigungsgruppenbausteine
    .Include(bgb => bgb.Mandant)
    .FirstOrDefault(bb => bb.Id == dbId);

    var mandat = ApiEnvironment.GetMandant();

    if (orginalgruppe == null || (mandat != null && orginalgruppe.MandantId != mandat.Id))
    {
      throw new ObjectIsNull();
    }

    var neueGruppe = new Berechtigungsgruppenbaustein
    {
      Gruppenbausteinbezeichnung = neueBezeichnung,
      MandantId = orginalgruppe.MandantId
    };
    // The assignment query below is built from neueGruppe.Id and runs only after this call, so it
    // uses whatever Id the new group has at that point.
    await AddAsync(neueGruppe, principal);

    // Holt die Zuordnung von Aktoren und legt sie für die neue Gruppe neu an (neue Zeilen, die
    // Zuordnungen der Originalgruppe bleiben unverändert).
    var neueZuordnungen = await DbContext.AktorZuBerechtigungsgruppenbausteinen
        .AsNoTracking()
        .Where(azbgb => azbgb.BerechtigungsgruppenbausteinId == dbId)
        .Select(azbgb => new AktorZuBerechtigungsgruppenbaustein
        {
          AktorId = azbgb.AktorId,
          BerechtigungsgruppenbausteinId = neueGruppe.Id,
          Berechtigungsart = azbgb.Berechtigungsart,
          Status = azbgb.Status,
          Sperrstatus = azbgb.Sperrstatus
        })
        .ToListAsync();

    DbContext.AktorZuBerechtigungsgruppenbausteinen.AddRange(neueZuordnungen);
    // The copied assignments are saved in one SaveChangesAsync call, separate from the save of the
    // group itself.
    await DbContext.SaveChangesAsync(await GetBenutzerAsync(principal));

    return neueGruppe;
  }

  public bool PruefeAktorZuordnungErlaubt(AktorZuBerechtigungsgruppenbausteinDTO zuordnungAktor)
  {
    // Decision order: an unknown actor is refused, an online actor is always allowed, and an
    // offline actor is allowed on a group with no assignments or on a group whose assignments are
    // not exclusively online. For example, an offline actor joining a group that holds only online
    // actors returns false.
    var tkAktor = _tuerkomponentenManager.GetKomponenteByAktorId(zuordnungAktor.AktorId);
    if (tkAktor == null)
    {
      return false;
    }
    if (tkAktor.OnlineKomponente)
    {
      return true;
    }

    var hatZuordnung = PruefeZuordnung(zuordnungAktor.BerechtigungsgruppenbausteinId);
    if (!hatZuordnung)
    {
      return true;
    }

    var nurOnlineZuordnung = PruefeNurOnlineZuordnungVorhanden(zuordnungAktor.BerechtigungsgruppenbausteinId);
    return !nurOnlineZuordnung;
  }

  /// <summary>
  /// Whether any actor is assigned to the group component, counting the same assignments as
  /// AssignedComponentTypeQuery, but without its grouping.
  /// </summary>
  public bool PruefeZuordnung(long dbId)
  {
    // Uses the same Berechtigungsart condition as AssignedComponentTypeQuery, so true here means
    // that query has a row for dbId.
    return DbContext.AktorZuBerechtigungsgruppenbausteinen.Any(azbgb => azbgb.BerechtigungsgruppenbausteinId == dbId
      && azbgb.Berechtigungsart == BerechtigungsArtAktorZuBerechtigungsgruppenbaustein.ZuordnungAktorZuGruppenbaustein);
  }

  public bool PruefeNurOnlineZuordnungVorhanden(long dbId)
  {
    return GetAssignedComponentTypes(dbId) == AssignedComponentTypes.OnlineOnly;
  }

  public AssignedComponentTypes GetAssignedComponentTypes(long dbId)
  {
    // A group without a row in the grouped query, meaning it has no assignment of the counted
    // kind, yields None.
    return AssignedComponentTypeQuery
      .FirstOrDefault(ac => ac.Id == dbId)?.AssignedComponentTypes ?? AssignedComponentTypes.None;
  }

  #endregion

  #region Private methods

  /// <summary>
  /// Returns null rather than a pass-everything filter when no tenant is set. Callers pass that
  /// null on as "no restriction".
  /// </summary>
  public (Expression<Func<Berechtigungsgruppenbaustein, bool>> filter, Lazy<Func<Berechtigungsgruppenbaustein, bool>> filterFunc)? GetMandantFilter()
  {
    var mandant = ApiEnvironment.GetMandant();
    return mandant == null ? null : BuildMandantFilterWithCache(mandant);
  }

  public (Expression<Func<Berechtigungsgruppenbaustein, bool>> filter, Lazy<Func<Berechtigungsgruppenbaustein, bool>> filterFunc) GetMandantFilter(Mandant mandant)
  {
    // Builds a fresh, uncached filter for any tenant other than the current one, so filtering for
    // another tenant never replaces the cached entry.
    var apiMandant = ApiEnvironment.GetMandant();
    // If the passed mandant matches the current mandant, reuse the cache.
    if (apiMandant != null && apiMandant.Id == mandant.Id)
    {
      return BuildMandantFilterWithCache(apiMandant);
    }
    return BuildMandantFilter(mandant);
  }

  private (Expression<Func<Berechtigungsgruppenbaustein, bool>> Expression, Lazy<Func<Berechtigungsgruppenbaustein, bool>> CompiledFunction) BuildMandantFilterWithCache(Mandant mandant)
  {
    // A miss happens when the cache is empty, the cached tenant object has been collected, or a
    // different instance is passed; the new pair then replaces the single slot.
    if (_mandantFilterCache != null && _mandantFilterCache.Value.Mandant.TryGetTarget(out var cachedMandant) && cachedMandant == mandant)
    {
      return _mandantFilterCache.Value.FilterPair;
    }

    var filterPair = BuildMandantFilter(mandant);
    _mandantFilterCache = (new WeakReference<Mandant>(mandant), filterPair);
    return filterPair;
  }

  private static (Expression<Func<Berechtigungsgruppenbaustein, bool>> Expression, Lazy<Func<Berechtigungsgruppenbaustein, bool>> CompiledFunction) BuildMandantFilter(Mandant mandant)
  {
    // The lambda captures the tenant object, so its Id is read whenever the filter runs, not when
    // it is built.
    var filterExpression = (Expression<Func<Berechtigungsgruppenbaustein, bool>>)(bgb => bgb.MandantId == mandant.Id);
    return (
      filterExpression,
      new Lazy<Func<Berechtigungsgruppenbaustein, bool>>(() => filterExpression.Compile())
    );
  }

  #endregion
}
