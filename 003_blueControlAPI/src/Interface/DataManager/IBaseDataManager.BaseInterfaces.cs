/*
 * Defines the layered base contract for data managers. A non-generic interface holds members that
 * work with ids, bezeichnung strings and untyped item lists. A generic interface adds entity-typed
 * lookups, queries and writes over an EF Core DbSet. The other manager interfaces build on these,
 * mostly through variants that also carry a DTO type.
 */
using System.Linq.Expressions;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// Being non-generic, this interface lets code hold any manager and call these members without
/// knowing its entity type.
/// </summary>
public interface IBaseDataManager
{   
    bool WriteAenderungsprotokoll { get; }

    bool UsePreCacheCounter { get; }

    Task<bool> HasAnyItemAsync();

    /// <summary>
    /// Returns dynamic items, so their members are resolved at run time and the compiler checks
    /// nothing about them.
    /// </summary>
    Task<IReadOnlyList<dynamic>> GetItemListAsync();

    Task AddSperreAsync(List<long> idList, IBlueControlPrincipal principal);

    Task UpdateSperreAsync(List<long> idList, IBlueControlPrincipal principal);

    Task DeleteSperreAsync(List<long> idList, IBlueControlPrincipal principal);

    Task<string?> GetBezeichnungForIdAsync(long id);

    /// <summary>
    /// withTransaction is true unless passed, as in every write method of the generic interface
    /// below.
    /// </summary>
    Task<long?> GetOrAddIdForBezeichnungAsync(string bezeichnung, IBlueControlPrincipal principal, bool withTransaction = true);
}

public interface IBaseDataManager<TEntity> : IBaseDataManager where TEntity : class
{
    Expression<Func<TEntity, string>> SearchFieldTyp { get; }
    
    DbSet<TEntity> EntityDbSet { get; }
    
    IQueryable<TEntity> EntityQueryBase { get; }

    TEntity? GetById(long id);

    Task<TEntity?> GetByIdAsync(long id);
    
    /// <summary>
    /// The by-ids lookups, internal and external, return a SortedList keyed by long, so results
    /// come back ordered by that key.
    /// </summary>
    Task<SortedList<long, TEntity>> GetByIdsAsync(IReadOnlyCollection<long> ids);
    
    TEntity? GetByIdExternal(long id);
    
    Task<TEntity?> GetByIdExternalAsync(long id);
    
    Task<SortedList<long, TEntity>> GetByIdsExternalAsync(IReadOnlyCollection<long> ids);
    
    Task<List<TEntity>> GetEntityListAsync();
    
    IQueryable<TEntity> Find(IReadOnlyDictionary<string, string> findParams);

    Task AddAsync(TEntity entity, IBlueControlPrincipal principal, bool withTransaction = true);

    Task AddRangeAsync(IReadOnlyList<TEntity> entityList, IBlueControlPrincipal principal, bool withTransaction = true);

    // @formatter:wrap_before_first_method_call false
    Task UpdateAsync(long id, TEntity entity, bool specialFlag, IBlueControlPrincipal principal,
        bool withTransaction = true);

    // @formatter:wrap_before_first_method_call false
    Task UpdateRangeAsync(IReadOnlyCollection<TEntity> entityList, bool specialFlag, IBlueControlPrincipal principal,
        bool withTransaction = true);

    // @formatter:wrap_before_first_method_call false
    Task DeleteAsync(TEntity entity, IBlueControlPrincipal principal,
        GlobalEnums.AktionsTyp aktionstyp = GlobalEnums.AktionsTyp.Geloescht,
        bool withTransaction = true);

    // @formatter:wrap_before_first_method_call false
    Task DeleteRangeAsync(IReadOnlyList<TEntity> entityList, IBlueControlPrincipal principal,
            GlobalEnums.AktionsTyp aktionstyp = GlobalEnums.AktionsTyp.Geloescht,
        bool withTransaction = true, bool? writeAenderungsprotokollOverride = null);
}
