using AutoMapper;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.EntityFrameworkCore;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace blueControlAPI.Datamodell.DataManager;

/// <summary>
/// Records each move of a door component between doors and the depot, and lists that history per
/// component.
/// </summary>
public class TuerkomponentenwechselHistorieManager : ITuerkomponentenwechselHistorieManager
{
  private readonly TimeProvider _timeProvider;
  private readonly ApiDbContext _dbContext;
  private readonly IMapper _mapper;
  private readonly ITuerenManager _tuerenManager;

  public TuerkomponentenwechselHistorieManager(IApiEnvironment apiEnv)
  {
    _timeProvider = apiEnv.ResolveService<TimeProvider>();
    _dbContext = apiEnv.DbContext;
    _mapper = apiEnv.Mapper;
    _tuerenManager = apiEnv.ResolveService<ITuerenManager>();
  }

  /// <summary>
  /// Holt alle TuerkomponentewechselHistorie Einträge aus der Datenbank die zu diesem TuerkomponenteId gehören.
  /// </summary>
  /// <param name="page">Die Startposition</param>
  /// <param name="pageSize">Anzahl der auszugebenden Items </param>
  /// <param name="sortBy">Element nach dem wir sortieren möchten</param>
  /// <param name="sort">Die Richtung der Sortierung</param>
  /// <param name="TuerkomponenteId"></param>
  /// <returns><see cref="PagedResult{TuerkomponentewechselHistorieDTO}"/></returns>
  public PagedResult<TuerkomponentewechselHistorieDTO> GetItems(int page, int pageSize, string sortBy, SortType sort, long TuerkomponenteId)
  {
    // Left join so that depot entries, which have no door, still appear, with a null door name.
    var query = _dbContext.TuerkomponentewechselHistorie
       .LeftJoin(_tuerenManager.EntityQueryBase, s => s.TuerId, p => p.Id, (s, p) => new
       {
         TuerkomponentewechselHistorie = s,
         Tuername = p != null ? p.Tuername : null
       });

    // A component id of zero or less returns the history of all components.
    if (TuerkomponenteId > 0)
    {
      query = query.Where(p => p.TuerkomponentewechselHistorie.TuerkomponenteId == TuerkomponenteId);
    }

    // An empty sort field or an undefined sort direction leaves the query unsorted, so the order
    // of rows in a page is not fixed.
    if (!string.IsNullOrEmpty(sortBy) && SortType.IsDefined(sort))
    {
      // The door name lives on the anonymous join row itself, while every other field is reached
      // through the history entity.
      if (sortBy.Equals("tuername", StringComparison.OrdinalIgnoreCase))
      {
        query = query.OrderBy(sortBy, sort);
      }
      else
      {
        // The sort field is passed into a property path, so a name that is not a member of the
        // history entity fails when the query is built.
        query = query.OrderBy($"TuerkomponentewechselHistorie.{sortBy}", sort);
      }
    }

    List<TuerkomponentewechselHistorieDTO> result = new List<TuerkomponentewechselHistorieDTO>();

    // Slice returns the rows of the requested page together with the total count before paging.
    var tmp = PagedResult.Slice(query, page, pageSize);

    foreach (var record in tmp.list)
    {
      TuerkomponentewechselHistorieDTO tuerkomponentewechselHistorieDto = new();

      tuerkomponentewechselHistorieDto = _mapper.Map<TuerkomponentewechselHistorieDTO>(record.TuerkomponentewechselHistorie);
      // The door name is not on the history entity, so it is copied from the join after mapping.
      tuerkomponentewechselHistorieDto.Tuername = record.Tuername;
      result.Add(tuerkomponentewechselHistorieDto);
    }


    return new PagedResult<TuerkomponentewechselHistorieDTO>(
        result,
        page,
        pageSize,
        tmp.totalCount);
  }

  /// <summary>
  /// Fügt den initialen Komponentenwechsel für neu angelegte Türkomponenten hinzu.
  /// </summary>
  /// <param name="tuerkomponenten">Liste der zu erstellenden Türkomponenten</param>
  /// <param name="principal"></param>
  /// <exception cref="ObjectNotFound"></exception>
  public async Task AddInitialTuerkomponenteWechselAsync(IReadOnlyCollection<Tuerkomponente> tuerkomponenten, IBlueControlPrincipal principal)
  {
    var list = new List<TuerkomponentewechselHistorie>(tuerkomponenten.Count);

    foreach (var tuerkomponente in tuerkomponenten)
    {
      var tuerkomponenteWechsel = new TuerkomponentewechselHistorie
      {
        TuerkomponenteId = tuerkomponente.Id,
        ZuordnungBis = null,
      };

      // A depot entry never carries a door, and a non-depot entry must have one, otherwise
      // ObjectNotFound is thrown.
      if (tuerkomponente.Depot)
      {
        tuerkomponenteWechsel.Depot = true;
        tuerkomponenteWechsel.TuerId = null;
      }
      else
      {
        tuerkomponenteWechsel.Depot = false;
        tuerkomponenteWechsel.TuerId = tuerkomponente.TuerId ?? throw new ObjectNotFound();
      }

      list.Add(tuerkomponenteWechsel);
    }

    // All entries are saved together in one call, so one component without a door stops the whole
    // batch before anything is written.
    await _dbContext.TuerkomponentewechselHistorie.AddRangeAsync(list);
    await _dbContext.SaveChangesAsync(GetBenutzer(principal));
  }

  /// <summary>
  /// Fügt einen Komponentenwechsel hinzu
  /// Die tuerkomponenteId wird als identifier genutzt. Sollte die Türkomponente keine Dazugehörige Tür haben, muss stattdessen der depot flag gesetzt werden.
  /// </summary>
  /// <param name="tuerkomponenteId"></param>
  /// <param name="depot">True wenn Tuerkomponente im Depot ist.</param>
  /// <param name="principal"></param>
  /// <exception cref="ObjectNotFound"></exception>
  public void AddTuerkomponenteWechsel(long tuerkomponenteId, long? tuerId, bool depot, IBlueControlPrincipal principal)
  {
    var tuerkomponenteWechsel = new TuerkomponentewechselHistorie
    {
      TuerkomponenteId = tuerkomponenteId,
      ZuordnungBis = null,
    };

    if (depot)
    {
      tuerkomponenteWechsel.Depot = true;
      tuerkomponenteWechsel.TuerId = null;
    }
    else
    {
      // A null tuerId and an unknown door both raise ObjectNotFound.
      var tuer = _tuerenManager.GetById(tuerId ?? throw new ObjectNotFound()) ?? throw new ObjectNotFound();
      tuerkomponenteWechsel.Depot = false;
      tuerkomponenteWechsel.TuerId = tuer.Id;
    }

    _dbContext.TuerkomponentewechselHistorie.Add(tuerkomponenteWechsel);
    _dbContext.SaveChanges(GetBenutzer(principal));
  }

  /// <summary>
  /// Setzt Komponentenwechsel auf abgeschlossen wenn ZuordnungBis null ist.
  /// Die tuerkomponenteId wird als identifier genutzt. Sollte die Türkomponente keine Dazugehörige Tür haben, muss stattdessen der depot flag gesetzt werden.
  /// </summary>
  /// <param name="tuerkomponenteId"></param>
  /// <param name="depot">True wenn Tuerkomponente im Depot ist.</param>
  /// <param name="principal"></param>
  /// <exception cref="ObjectNotFound"></exception>
  public void MarkTuerkomponenteWechsel(long tuerkomponenteId, long? tuerId, bool depot, IBlueControlPrincipal principal)
  {
    // Every open entry of the component is closed, not only the latest, so an earlier duplicate
    // open entry is also ended here.
    var unfinishedEntries = _dbContext.TuerkomponentewechselHistorie
        .Where(e => e.TuerkomponenteId == tuerkomponenteId && e.ZuordnungBis == null)
        .ToList();

    foreach (var entry in unfinishedEntries)
    {
      // Closing entries use UTC from the injected TimeProvider, so tests can fix the time.
      entry.ZuordnungBis = _timeProvider.GetUtcNow().UtcDateTime;
    }

    _dbContext.TuerkomponentewechselHistorie.UpdateRange(unfinishedEntries);

    // The old entries are closed and the new one is added in the same SaveChanges, so a missing
    // door leaves nothing half done.
    var tuerkomponenteWechsel = new TuerkomponentewechselHistorie
    {
      TuerkomponenteId = tuerkomponenteId,
      ZuordnungBis = null,
    };

    if (depot)
    {
      tuerkomponenteWechsel.Depot = true;
      tuerkomponenteWechsel.TuerId = null;
    }
    else
    {
      var tuer = _tuerenManager.GetById(tuerId ?? throw new ObjectNotFound()) ?? throw new ObjectNotFound();
      tuerkomponenteWechsel.Depot = false;
      tuerkomponenteWechsel.TuerId = tuer.Id;
    }

    _dbContext.TuerkomponentewechselHistorie.Add(tuerkomponenteWechsel);
    _dbContext.SaveChanges(GetBenutzer(principal));
  }

  protected Benutzer GetBenutzer(IBlueControlPrincipal principal)
  {
    // Assumes the principal's user exists; Find returns null otherwise, and the null-forgiving
    // operator hides that.
    return _dbContext.Benutzer.Find(principal.UserId)!;
  }
}
