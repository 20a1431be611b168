/*
 * Adds DTO-based reads and writes on top of the entity-only data manager. Reads either project
 * queries to get-DTOs in the database or map loaded entities, then pass results through the
 * HydrateDto hooks. Adds clear the base fields of set-DTOs before mapping them. Updates load the
 * tracked entity, run the check hook, check record locks, copy DTO values, run the change hook and
 * save. After saving, they run the after-update, change-log and pre-cache steps. Updates can share
 * one transaction, reset entity state to Unchanged on failure and release record locks in a
 * finally block.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Storage;
using System.Linq.Expressions;

namespace blueControlAPI.Datamodell.DataManager;

/// <summary>
/// Because TEntityGetDTO derives from TEntitySetDTO, a get-DTO can be passed anywhere a set-DTO is
/// expected.
/// </summary>
public abstract class BaseDataManager<TEntity, TEntityGetDTO, TEntitySetDTO> : BaseDataManager<TEntity>, IBaseDataManager<TEntity, TEntityGetDTO, TEntitySetDTO>
  where TEntity : BaseDataFields, IHasDataManager<TEntity>
  where TEntityGetDTO : BaseDataFieldsDTO, TEntitySetDTO
  where TEntitySetDTO : BaseDataFieldsDTO
{
  protected BaseDataManager(IApiEnvironment apiEnvironment) : base(apiEnvironment) { }

  /// <summary>
  /// ProjectTo builds the mapping into the query itself, and AsNoTracking keeps the rows untracked.
  /// HydrateDto is not applied here, so callers needing hydrated items use GetItemListAsync.
  /// </summary>
  public virtual IQueryable<TEntityGetDTO> EntityDtoQueryBase =>
        Mapper.ProjectTo<TEntityGetDTO>(EntityQueryBase.AsNoTracking());

  /// <summary>
  /// The default returns the DTO unchanged. The async default calls this one, so overriding only
  /// the sync hook affects both paths.
  /// </summary>
  protected virtual TEntityGetDTO HydrateDto(TEntityGetDTO dto) => dto;

  protected virtual Task<TEntityGetDTO> HydrateDtoAsync(TEntityGetDTO dto) =>
      Task.FromResult(HydrateDto(dto));

  /// <summary>
  /// Uses GetById, while GetByIdDto uses GetByIdExternal. Returns null when no entity is found,
  /// without hydrating.
  /// </summary>
  public virtual TEntityGetDTO? GetByIdDtoInternal(long id)
  {
    var entity = GetById(id);
    return entity is null ? default : HydrateDto(Mapper.Map<TEntityGetDTO>(entity));
  }

  public virtual async Task<TEntityGetDTO?> GetByIdDtoInternalAsync(long id)
  {
    var entity = await GetByIdAsync(id);
    return entity is not null ? await HydrateDtoAsync(Mapper.Map<TEntityGetDTO>(entity)) : default;
  }

  public virtual TEntityGetDTO? GetByIdDto(long id)
  {
    var entity = GetByIdExternal(id);
    return entity is null ? default : HydrateDto(Mapper.Map<TEntityGetDTO>(entity));
  }

  public virtual async Task<TEntityGetDTO?> GetByIdDtoAsync(long id)
  {
    var entity = await GetByIdExternalAsync(id);
    return entity is not null ? await HydrateDtoAsync(Mapper.Map<TEntityGetDTO>(entity)) : default;
  }

  /// <summary>
  /// Supplies the base class's untyped list, reusing the hydrated DTO list.
  /// </summary>
  protected override async Task<IReadOnlyList<object>> GetItemListCoreAsync()
  {
    return await GetItemListAsync();
  }

  public virtual async Task<List<TEntityGetDTO>> GetItemListAsync()
  {
    var entityDtoList = await EntityDtoQueryBase.ToListAsync();
    return await entityDtoList.ApplyAsync<List<TEntityGetDTO>, TEntityGetDTO>(HydrateDtoAsync);
  }

  /// <summary>
  /// Both lists are read by the same index, so geaendertList must be at least as long as idList.
  /// Each id costs its own GetByIdDto lookup. A DTO is returned only if it changed after the given
  /// date: stored 10:05 against given 10:00 is included, but equal times are not. A null given date
  /// makes the lifted comparison false.
  /// </summary>
  public virtual List<TEntityGetDTO> GetByIdAndChangeDate(List<long> idList, List<DateTime?> geaendertList)
  {
    var result = new List<TEntityGetDTO>();
    for (var i = 0; i < idList.Count; i++)
    {
      var id = idList[i];
      var geaendert = geaendertList[i];

      var dto = GetByIdDto(id);
      if (dto is not null && dto.Geaendert > geaendert)
        result.Add(dto);
    }

    return result;
  }

  /// <summary>
  /// The keys must name get-DTO properties, because filtering runs on the projected query.
  /// </summary>
  public IQueryable<TEntityGetDTO> Filter(IReadOnlyDictionary<string, string> findParams) =>
        EntityDtoQueryBase.WherePropertiesEqual(findParams);

  /// <summary>
  /// The text filter narrows the entity query before paging, on the fields chosen by
  /// SearchFieldTyp. Only the items of the returned page are hydrated.
  /// </summary>
  public virtual async Task<PagedResult<TEntityGetDTO>> GetItemsAsync(int page, int pageSize, string? sortBy, SortType sort, string? filter)
  {
    var query = EntityQueryBase;
    if (!string.IsNullOrEmpty(filter))
    {
      query = query.ContainsByField(SearchFieldTyp, filter);
    }

    var result = await PagedResult<TEntityGetDTO>.GetPagedResultAsync(Mapper, query, page, pageSize, sortBy, sort);
    return await result.ApplyAsync(HydrateDtoAsync);
  }

  /// <summary>
  /// Same flow as the overload above, with the values taken from a parameter object.
  /// </summary>
  public virtual async Task<PagedResult<TEntityGetDTO>> GetItemsAsync(BaseDataListQueryParameters queryParameters)
  {
    var query = EntityQueryBase;
    if (!string.IsNullOrEmpty(queryParameters.FilterText))
    {
      query = query.ContainsByField(SearchFieldTyp, queryParameters.FilterText);
    }

    var result = await PagedResult<TEntityGetDTO>.GetPagedResultAsync(Mapper, query, queryParameters.Page, queryParameters.PageSize, queryParameters.SortBy, queryParameters.Sort);
    return await result.ApplyAsync(HydrateDtoAsync);
  }

  public virtual async Task<TEntity> AddAsync(TEntitySetDTO entityDTO, IBlueControlPrincipal principal, bool withTransaction = true)
  {
    // Mutates the caller's DTO so that base fields it carries are not mapped into the new entity.
    entityDTO.ClearBaseFields();
    var entity = Mapper.Map<TEntity>(entityDTO);
    await AddAsync(entity, principal, withTransaction);
    return entity;
  }

  public virtual async Task<IReadOnlyList<TEntity>> AddRangeAsync(IReadOnlyList<TEntitySetDTO> entityDtoList, IBlueControlPrincipal principal,
      bool withTransaction = true)
  {
    // The Select lambda clears each DTO in place, and ToList forces that to happen before mapping.
    var entityList = entityDtoList.Select(e => { e.ClearBaseFields(); return e; }).ToList();
    var entities = Mapper.Map<List<TEntity>>(entityList);
    await AddRangeAsync(entities, principal, withTransaction: withTransaction);
    return entities;
  }

  public virtual async Task UpdateAsync(long id, TEntitySetDTO entityDTO, bool specialFlag, IBlueControlPrincipal principal, bool withTransaction = true)
  {
    // Null checks below show this can yield no transaction, in which case commit, rollback and
    // dispose are skipped.
    var transaction = await BeginTransactionIfNeededAsync(withTransaction);

    try
    {
      var datensatzSperre = new DatensatzsperrenHelper<TEntity>(ApiEnvironment);
      // Loaded outside the inner try so its catch and finally can test whether an entity exists.
      var entityDb = await GetByIdAsync(id);

      try
      {
        _ = entityDb ?? throw new ObjectNotFound($"Object with ID: {id} not found");

        // The id argument wins over any Id in the DTO.
        entityDTO.Id = id;

        await CheckEntityBeforeUpdateAsync(entityDTO, entityDb, specialFlag, principal);

        await datensatzSperre.CheckForDatensatzsperreAsync(entityDb, await GetBenutzerAsync(principal));
        CopyFromDTO(entityDTO, entityDb);

        // Called after the copy. Its result is the prior state handed to the change hook, the
        // after-update hook and the change log.
        var oldEntityDB = await GetOldDbEntityAsync(entityDb);

        await ChangeEntityBeforeUpdateAsync(entityDb, entityDTO, oldEntityDB, specialFlag, principal);

        // Marks the tracked entity as modified so SaveChangesAsync writes it.
        _ = DbContext.Update(entityDb);
        _ = await DbContext.SaveChangesAsync(await GetBenutzerAsync(principal));

        await AfterUpdateAsync(entityDb, oldEntityDB, principal);

        if (WriteAenderungsprotokoll)
          DoWriteAenderungsprotokoll(entityDb, oldEntityDB, GlobalEnums.AktionsTyp.Geaendert, principal);

        if (UsePreCacheCounter)
          InkrementPreCacheCounter(entityDb, principal);

        if (transaction is not null)
          await transaction.CommitAsync();
      }
      catch (Exception e)
      {
        if (transaction is not null)
          await transaction.RollbackAsync();

        // Resetting to Unchanged keeps failed edits from being saved by a later SaveChanges on the
        // same context.
        if (entityDb is not null)
          _ = EntityDbSet.Entry(entityDb).State = EntityState.Unchanged;

        // The handler runs first, then the bare throw rethrows with the original stack.
        ExceptionHandler.HandleException(e);
        throw;
      }
      finally
      {
        // Releases the lock on success and failure alike, but only when the entity was loaded.
        if (entityDb is not null)
          await datensatzSperre.DeleteDatensatzsperreAsync(entityDb, await GetBenutzerAsync(principal));
      }
    }
    finally
    {
      if (transaction is not null)
        await transaction.DisposeAsync();
    }
  }

  public virtual async Task UpdateRangeAsync(IReadOnlyCollection<TEntitySetDTO> entityList, bool specialFlag, IBlueControlPrincipal principal, bool withTransaction = true)
  {
    // An empty input returns before any transaction is opened.
    if (entityList.Count < 1)
      return;

    var transaction = await BeginTransactionIfNeededAsync(withTransaction);

    try
    {
      var entitiesDb = new SortedList<long, TEntity>();
      var tuples = new List<(TEntitySetDTO EntityDto, TEntity OldEntityDb, TEntity entityDb)>(entityList.TryGetNonEnumeratedCount(out var c) ? c : 0);
      var datensatzSperre = new DatensatzsperrenHelper<TEntity>(ApiEnvironment);

      try
      {
        // DTOs with Id 0 are skipped here and in both loops, and duplicates collapse: [5, 0, 5, 7]
        // gives {5, 7}.
        var ids = entityList.Select(entityDto => entityDto.Id).Where(id => id != 0).ToUniqueHashSet();
        entitiesDb = await GetByIdsAsync(ids);

        // Fewer loaded entities than ids means at least one is missing, and the first missing id
        // is reported.
        if (entitiesDb.Count < ids.Count)
        {
          foreach (var id in ids.Where(id => !entitiesDb.ContainsKey(id)))
            throw new ObjectNotFound($"Object with ID: {id} not found");
        }

        // Every DTO is checked before any lock check or copy, so a failed check leaves all
        // entities unchanged.
        foreach (var entityDto in entityList)
        {
          if (entityDto.Id != 0)
          {
            var entityDb = entitiesDb[entityDto.Id];
            try
            {
              await CheckEntityBeforeUpdateAsync(entityDto, entityDb, specialFlag, principal);
            }
            catch
            {
              _ = EntityDbSet.Entry(entityDb).State = EntityState.Unchanged;
              throw;
            }
          }
        }

        // Locks are checked once for all loaded entities.
        await datensatzSperre.CheckForDatensatzsperreRangeAsync(entitiesDb.Values.AsReadOnlyList(), await GetBenutzerAsync(principal));

        foreach (var entityDto in entityList)
        {
          if (entityDto.Id != 0)
          {
            var entityDb = entitiesDb[entityDto.Id];
            TEntity oldEntityDb;
            try
            {
              CopyFromDTO(entityDto, entityDb);
              oldEntityDb = await GetOldDbEntityAsync(entityDb);
              await ChangeEntityBeforeUpdateAsync(entityDb, entityDto, oldEntityDb, specialFlag, principal);
              _ = DbContext.Update(entityDb);
            }
            catch
            {
              _ = EntityDbSet.Entry(entityDb).State = EntityState.Unchanged;
              throw;
            }

            // Added only after a successful copy, so the outer catch resets just entities that
            // were modified. Failures inside the loop reset their own entity first.
            tuples.Add((entityDto, oldEntityDb, entityDb));
          }
        }

        // One save writes every updated entity.
        _ = await DbContext.SaveChangesAsync(await GetBenutzerAsync(principal));

        // Post-save steps run per updated DTO, in input order.
        foreach (var (_, oldEntityDb, entityDb) in tuples)
        {
          await AfterUpdateAsync(entityDb, oldEntityDb, principal);

          if (WriteAenderungsprotokoll)
            DoWriteAenderungsprotokoll(entityDb, oldEntityDb, GlobalEnums.AktionsTyp.Geaendert, principal);

          if (UsePreCacheCounter)
            InkrementPreCacheCounter(entityDb, principal);
        }

        if (transaction is not null)
          await transaction.CommitAsync();
      }
      catch (Exception e)
      {
        if (transaction is not null)
          await transaction.RollbackAsync();

        foreach (var (_, _, entityDb) in tuples)
          _ = EntityDbSet.Entry(entityDb).State = EntityState.Unchanged;

        ExceptionHandler.HandleException(e);
        throw;
      }
      finally
      {
        // If loading failed, entitiesDb is still the empty initial list, so no locks are released.
        await datensatzSperre.DeleteDatensatzsperreRangeAsync(entitiesDb.Values.AsReadOnlyList(), await GetBenutzerAsync(principal));
      }
    }
    finally
    {
      if (transaction is not null)
        await transaction.DisposeAsync();
    }
  }

  /// <summary>
  /// Both hooks default to doing nothing. The check hook runs before lock checks, the change hook
  /// after the copy.
  /// </summary>
  protected virtual Task CheckEntityBeforeUpdateAsync(TEntitySetDTO entity, TEntity entityDb, bool specialFlag, IBlueControlPrincipal principal) => Task.CompletedTask;

  protected virtual Task ChangeEntityBeforeUpdateAsync(TEntity entityToDB, TEntitySetDTO newEntityData, TEntity oldEntityDB, bool specialFlag, IBlueControlPrincipal principal) =>
      Task.CompletedTask;

  /// <summary>
  /// The default delegates to the entity's own CopyFromDTO.
  /// </summary>
  protected virtual void CopyFromDTO(TEntitySetDTO source, TEntity destination) => destination.CopyFromDTO(source);
}
