namespace blueControlAPI.Interface.DataManager;

using Datamodell.DataManager;
using Datamodell.DbModell;
using Datamodell.DTO;
using blueControlAPI.Helper;
using Helper.Authentication;
using JetBrains.Annotations;
using Microsoft.EntityFrameworkCore;

public interface IBaseDataManager<TEntity, TEntityGetDTO, TEntitySetDTO> : IBaseDataManager<TEntity>
    where TEntity : class
    where TEntityGetDTO : class, TEntitySetDTO
    where TEntitySetDTO : class
{
    IQueryable<TEntityGetDTO> EntityDtoQueryBase { get; }

    #region Get
    /// <summary>
    /// Gets an object of Type <typeparam name="TEntityGetDTO"/> by its Id.
    /// This does NOT use use the EntityDtoQueryBase, as any Queryfilter applied there could interfere with Validation for EntityModification.
    /// This should only be used internaly by a Manager for User Validation or Entity Modification.
    /// </summary>
    /// <exception cref="T:System.InvalidOperationException"><paramref name="id"/> is not found.</exception>
    TEntityGetDTO GetByIdDtoInternal(long id);

    /// <inheritdoc cref="GetByIdDtoInternal"/>
    Task<TEntityGetDTO> GetByIdDtoInternalAsync(long id);

    /// <summary>
    /// Gets an object of Type <typeparam name="TEntityGetDTO"/> by its Id.
    /// This uses use the EntityDtoQueryBase.
    /// If you need access to filtered entities, use this method here (e.g.: In RequestHandlers).
    /// </summary>
    /// <exception cref="T:System.InvalidOperationException"><paramref name="id"/> is not found (according to the EntityDtoQueryBase)</exception>
    TEntityGetDTO GetByIdDto(long id);

    /// <inheritdoc cref="GetByIdDto"/>
    Task<TEntityGetDTO> GetByIdDtoAsync(long id);

    /// <inheritdoc cref="IBaseDataManager.GetItemListAsync"/>
    new Task<List<TEntityGetDTO>> GetItemListAsync();

    /// <summary>
    /// Explicit implementation lets non-generic callers get the typed list as objects without a
    /// second query.
    /// </summary>
    async Task<IReadOnlyList<object>> IBaseDataManager.GetItemListAsync() => await GetItemListAsync();

    /// <summary>
    /// Used for ShortPooling. This Method checks for changed items by comparing the provided change dates with the current change date of the item.
    /// NOTE: It does NOT calculate any DateTime offset (which may be applicable depending on how the client caches the changed date).
    /// All updated and needed items are returned.
    /// </summary>
    List<TEntityGetDTO> GetByIdAndChangeDate(List<long> idList, List<DateTime?> geaendertList);

    /// <summary>
    /// Gets items in a paginated manner
    /// </summary>
    /// <exception cref="T:blueControlAPI.Datamodell.Exceptions.InvalidFilterException">
    /// The filter being passed to Filter has no string after the first '='
    /// </exception>
    /// <exception cref="T:blueControlAPI.Datamodell.Exceptions.InvalidFilterException">
    /// A filter parameter was unknown
    /// </exception>
    /// <exception cref="T:blueControlAPI.Datamodell.Exceptions.InvalidFilterValueException">
    /// The value of a filter has an unsupported format for the given parameter
    /// </exception>
    Task<PagedResult<TEntityGetDTO>> GetItemsAsync(int page, int pageSize, string sortBy, SortType sort, string filter);

    /// <inheritdoc cref="GetItemsAsync(int,int,string,blueControlAPI.Helper.SortType,string)"/>
    Task<PagedResult<TEntityGetDTO>> GetItemsAsync(BaseDataListQueryParameters queryParameters);

    /// <summary>
    /// Filters the Base Query with given filters.
    /// </summary>
    /// <param name="filterParams">
    /// The Filters;
    /// if multiple filters are supplied, they will be combined associatively;
    /// A filter without any arguments will reset all previously applied filters.
    /// (e.g.: "namefilter=" will only apply the "DisplayName=John" criteria if that was the only filter previously applied)
    /// </param>
    /// <returns>
    /// The IQueryable after applying all filters to the Base Query.
    /// </returns>
    IQueryable<TEntityGetDTO> Filter(IReadOnlyDictionary<string, string> filterParams);
    #endregion Get

    #region Change
    /// <summary>
    /// With withTransaction false, the caller must supply the surrounding transaction, so several
    /// changes can commit or roll back together.
    /// </summary>
    Task<TEntity> AddAsync(TEntitySetDTO entity, IBlueControlPrincipal principal, bool withTransaction = true);

    /// <summary>
    /// The returned entities are in the same order as the input list.
    /// </summary>
    Task<IReadOnlyList<TEntity>> AddRangeAsync(IReadOnlyList<TEntitySetDTO> entityList, IBlueControlPrincipal principal, bool withTransaction = true);

    /// <exception cref="T:System.InvalidOperationException">The id was not found.</exception>
    /// <exception cref="T:blueControlAPI.Datamodell.Exceptions.InsufficientRightsException">The <paramref name="principal"/>'s right's are insufficient for this operation</exception>
    /// <exception cref="T:System.InvalidOperationException">The <paramref name="principal"/> does not have any right's</exception>
    /// <exception cref="T:blueControlAPI.Datamodell.Exceptions.ItemNotFoundException"><paramref name="entityDTO"/> was not found by its Id. (This should be considered a concurrency issue)</exception>
    Task UpdateAsync(long id, TEntitySetDTO entityDTO, bool specialFlag, IBlueControlPrincipal principal, bool withTransaction = true);

    /// <summary>
    /// specialFlag is passed through unchanged, as in UpdateAsync.
    /// </summary>
    Task UpdateRangeAsync(IReadOnlyCollection<TEntitySetDTO> entityList, bool specialFlag, IBlueControlPrincipal principal, bool withTransaction = true);
    #endregion Change
}

/// <summary>
/// A manager whose DTO serves for reading and writing alike.
/// </summary>
public interface IBaseDataManager<TEntity, TEntityDTO> : IBaseDataManager<TEntity, TEntityDTO, TEntityDTO>
    where TEntity : class
    where TEntityDTO : class
{
}

/// <summary>
/// Implementations are picked up by reflection, so they may look unused.
/// </summary>
[UsedImplicitly(ImplicitUseKindFlags.Access, ImplicitUseTargetFlags.WithInheritors)]
public interface IMandantFilteredDataManager<TEntity> : IBaseDataManager<TEntity> where TEntity : class
{
    (System.Linq.Expressions.Expression<Func<TEntity, bool>> filter, Lazy<Func<TEntity, bool>> filterFunc)? GetMandantFilter();
    (System.Linq.Expressions.Expression<Func<TEntity, bool>> filter, Lazy<Func<TEntity, bool>> filterFunc) GetMandantFilter(Mandant mandant);

    /// <summary>
    /// By default modification uses the same client-filtered query as reading; implementations can
    /// override it to widen or narrow what may be changed.
    /// </summary>
    public IQueryable<TEntity> EntityQueryBaseForModification => EntityQueryBase;

    /// <summary>
    /// This bypasses the client filter entirely and reads the raw set, so use it only where
    /// cross-client access is meant.
    /// </summary>
    public IQueryable<TEntity> UnfilteredEntityQueryBase => EntityDbSet;

    (System.Linq.Expressions.Expression<Func<TEntity, bool>> filter, Lazy<Func<TEntity, bool>> filterFunc)? GetMandantFilterForModification() => GetMandantFilter();

    (System.Linq.Expressions.Expression<Func<TEntity, bool>> filter, Lazy<Func<TEntity, bool>> filterFunc) GetMandantFilterForModification(Mandant mandant) => GetMandantFilter(mandant);
}
