using System.Diagnostics;
using System.Linq.Expressions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;

namespace blueControlAPI.Helper;

/// <summary>
/// Helper methods to implement <see cref="PagedResult"/> with all queryable parameters.
/// </summary>
public static class PagedResult
{
    /// <summary>
    /// Gets a <see cref="SliceResult"/> of the given <paramref name="items"/> with all queryable parameters included such as <paramref name="page"/> and <paramref name="pageSize"/> and perform sorting and applies all <c>Including(..)</c> or <c>ThenInclude(...)</c> needed for the given DTO.
    /// </summary>
    /// <inheritdoc cref="Slice{T}(IQueryable{T}, int, int, bool)"/>
    public static SliceResult<T> Slice<T>(this IQueryable<T> items, int page, int pageSize, bool skipTotal)
    {
        List<T> itemsList;
        // A negative page or a non-positive page size turns paging off: the whole query is loaded
        // and its length is the total.
        if (page < 0 || pageSize <= 0)
        {
            itemsList = items.ToList();
            return new SliceResult<T>(itemsList, itemsList.Count);
        }

        itemsList = items.Skip(page * pageSize).Take(pageSize).ToList();
        int totalCount;
        // A short page is the last one, so the total follows without a count query: page 3, size
        // 20, 7 items gives 67. An empty page past page 0 says nothing about where the data ends,
        // so it falls through to counting.
        if ((page == 0 || itemsList.Count > 0) && itemsList.Count < pageSize)
        {
            // page really exists or could be TotalCount
            totalCount = page * pageSize + itemsList.Count;
        }
        else if (!skipTotal)
        {
            // The page is full and more rows may follow, so the unpaged query is counted.
            totalCount = items.Count();
        }
        else
        {
            // With skipTotal, a full page or an empty later page reports 0, which GetPageCount
            // turns into 0 pages.
            totalCount = 0;
        }

        return new SliceResult<T>(itemsList, totalCount);
    }

    /// <summary>
    /// Gets a <see cref="SliceResult"/> of the given <paramref name="items"/> with all queryable parameters included such as <paramref name="page"/> and <paramref name="pageSize"/> and perform sorting and applies all <c>Including(..)</c> or <c>ThenInclude(...)</c> needed for the given DTO.
    /// </summary>
    /// <inheritdoc cref="Slice{T}(IEnumerable{T}, int, int)"/>
    public static SliceResult<T> Slice<T>(IEnumerable<T> items, int page, int pageSize)
    {
        List<T> itemsList;
        if (page < 0 || pageSize <= 0)
        {
            itemsList = items.ToList();
            return new SliceResult<T>(itemsList, itemsList.Count);
        }

        // Without a cheap count, the source is replaced by readOnlyItems, so the total and the
        // page both come from that one list. This overload always reports the real total and has
        // no skipTotal.
        if (!items.TryGetNonEnumeratedCount(out var totalCount))
        {
            var readOnlyItems = items.AsReadOnlyList();
            totalCount = readOnlyItems.Count;
            items = readOnlyItems;
        }
        itemsList = items.Skip(page * pageSize).Take(pageSize).ToList();
        return new SliceResult<T>(itemsList, totalCount);
    }

    /// <inheritdoc cref="Slice{T}(IQueryable{T}, int, int, bool)"/>
    public static async Task<SliceResult<T>> SliceAsync<T>(this IQueryable<T> items, int page, int pageSize, bool skipTotal = false)
    {
        List<T> itemsList;
        if (page < 0 || pageSize <= 0)
        {
            itemsList = await items.SafeToListAsync();
            return new SliceResult<T>(itemsList, itemsList.Count);
        }

        itemsList = await items.Skip(page * pageSize).Take(pageSize).SafeToListAsync();
        int totalCount;
        // Same total rule as the synchronous IQueryable Slice.
        if ((page == 0 || itemsList.Count > 0) && itemsList.Count < pageSize)
        {
            // page really exists or could be TotalCount
            totalCount = page * pageSize + itemsList.Count;
        }
        else if (!skipTotal)
        {
            totalCount = await items.SafeCountAsync();
        }
        else
        {
            totalCount = 0;
        }

        return new SliceResult<T>(itemsList, totalCount);
    }

    /// <inheritdoc cref="Slice{TEntity}(AutoMapper.IMapper, IQueryable{TEntity}, int, int, string, SortType, Expression{Func{TEntityDTO, object}}[])"/>
    public static SliceResult<T> Slice<T>(IQueryable<T> items, int page, int pageSize, string? sortBy, SortType sort, bool skipTotal)
    {
        // Sorting comes before Skip/Take so each page is cut from the same order.
        items = ApplySortingParameters(items, sortBy, sort);

        return Slice(items, page, pageSize, skipTotal);
    }

    /// <inheritdoc cref="Slice{TEntity}(AutoMapper.IMapper, IQueryable{TEntity}, int, int, string, SortType, Expression{Func{TEntityDTO, object}}[])"/>
    public static SliceResult<T> Slice<T>(IEnumerable<T> items, int page, int pageSize, string? sortBy, SortType sort)
    {
        items = ApplySortingParameters(items, sortBy, sort);

        return Slice(items, page, pageSize);
    }

    /// <inheritdoc cref="Slice{TEntity}(AutoMapper.IMapper, IQueryable{TEntity}, int, int, string, SortType, Expression{Func{TEntityDTO, object}}[])"/>
    [DebuggerStepThrough]
    public static async Task<SliceResult<T>> SliceAsync<T>(this IQueryable<T> items, int page, int pageSize, string? sortBy, SortType sort, bool skipTotal)
    {
        items = ApplySortingParameters(items, sortBy, sort);

        return await SliceAsync(items, page, pageSize, skipTotal);
    }

    /// <summary>
    /// Gets a paged result of the given <paramref name="items"/> with all queryable parameters included such as <paramref name="page"/> and <paramref name="pageSize"/> and perform sorting and applies all <c>Including(..)</c> or <c>ThenInclude(...)</c> needed for the given DTO.
    /// </summary>
    /// <inheritdoc cref="Slice{T}(IQueryable{T}, int, int, string?, SortType, bool)"/>
    /// <inheritdoc cref="GetPagedResult{TEntity}(AutoMapper.IMapper, IQueryable{TEntity}, int, int, string, SortType, Expression{Func{TEntityDTO, object}}[])"/>
    public static PagedResult<T> GetPagedResult<T>(IQueryable<T> items, int page, int pageSize, string? sortBy, SortType sort, bool skipTotal)
    {
        var result = Slice(items, page, pageSize, sortBy, sort, skipTotal);
        return FromSliceResult(result, page, pageSize);
    }

    /// <inheritdoc cref="GetPagedResult{T}(IQueryable{T}, int, int, string?, SortType, bool)"/>
    public static PagedResult<T> GetPagedResult<T>(IEnumerable<T> items, int page, int pageSize, string? sortBy, SortType sort)
    {
        var result = Slice(items, page, pageSize, sortBy, sort);
        return FromSliceResult(result, page, pageSize);
    }

    /// <inheritdoc cref="GetPagedResult{TEntity}(AutoMapper.IMapper, IQueryable{TEntity}, int, int, string, SortType, Expression{Func{TEntityDTO, object}}[])"/>
    [DebuggerStepThrough]
    public static async Task<PagedResult<T>> GetPagedResultAsync<T>(this IQueryable<T> items, int page, int pageSize, string? sortBy, SortType sort, bool skipTotal = false)
    {
        var result = await SliceAsync(items, page, pageSize, sortBy, sort, skipTotal);
        return FromSliceResult(result, page, pageSize);
    }

    /// <summary>
    /// Creates the related <see cref="PagedResult{T}"/> with its inner data from <paramref name="sliceResult"/>.
    /// </summary>
    public static PagedResult<T> FromSliceResult<T>(this SliceResult<T> sliceResult, int page, int pageSize)
    {
        // page and pageSize go in as requested. With paging turned off (pageSize 0), PageCount is
        // 0 even though Data holds every row.
        return new PagedResult<T>(sliceResult.list, page, pageSize, sliceResult.totalCount);
    }

    /// <inheritdoc cref="GetPagedResult{TEntity}(AutoMapper.IMapper, IQueryable{TEntity}, int, int, string, SortType, Expression{Func{TEntityDTO, object}}[])"/>
    public static async Task<PagedResult<T>> GetPagedResultAsync<T>(this IQueryable<T> items, PagingQueryParameters pagingParameters)
    {
        var result = await GetPagedResultAsync(items, pagingParameters.Page, pagingParameters.PageSize, pagingParameters.SortBy, pagingParameters.Sort, pagingParameters.SkipTotal);
        return result;
    }

    #region Helper

    internal static IQueryable<T> ApplySortingParameters<T>(this IQueryable<T> items, string? sortBy, SortType sort)
    {
        // Id is added as a tie-breaker when T carries the base Id fields and the sort is not
        // already by Id (compared case-insensitively). Rows with equal keys then keep one order
        // across pages, so Skip/Take neither repeats nor drops them.
        bool useThenById = !string.Equals(nameof(BaseDataFields.Id), sortBy, StringComparison.OrdinalIgnoreCase) && (typeof(T).IsAssignableTo(typeof(BaseDataFields)) || typeof(T).IsAssignableTo(typeof(BaseDataFieldsDTO)));
        if (!string.IsNullOrEmpty(sortBy))
        {
            IOrderedQueryable<T> sortedItems;
            try
            {
                sortedItems = items.OrderBy(sortBy, sort);
            }
            catch (Exception)
            {
                // Any failure to build the ordering from the name becomes InvalidSortParameter
                // carrying "sortBy sort".
                throw new InvalidSortParameter($"{sortBy} {sort}");
            }

            if (!useThenById) return sortedItems;
            // The tie-breaker uses the same direction as the main sort.
            return sortedItems.ThenBy(nameof(BaseDataFields.Id), sort);
        }
        else
        {
            // Without sortBy, Id is appended only to a query that is already ordered. An unordered
            // one is returned untouched.
            if (useThenById && items.TryGetAsOrdered() is IOrderedQueryable<T> orderedItems)
            {
                return orderedItems.ThenBy(nameof(BaseDataFields.Id), sort);
            }
        }

        return items;
    }

    internal static IEnumerable<T> ApplySortingParameters<T>(IEnumerable<T> items, string? sortBy, SortType sort)
    {
        // Same rules as the IQueryable overload, applied in memory.
        bool useThenById = !string.Equals(nameof(BaseDataFields.Id), sortBy, StringComparison.OrdinalIgnoreCase) && (typeof(T).IsAssignableTo(typeof(BaseDataFields)) || typeof(T).IsAssignableTo(typeof(BaseDataFieldsDTO)));
        if (!string.IsNullOrEmpty(sortBy))
        {
            IOrderedEnumerable<T> sortedItems;
            try
            {
                sortedItems = items.OrderBy(sortBy, sort);
            }
            catch (Exception)
            {
                throw new InvalidSortParameter($"{sortBy} {sort}");
            }

            if (!useThenById) return sortedItems;
            return sortedItems.ThenBy(nameof(BaseDataFields.Id), sort);
        }
        else
        {
            if (useThenById && items.TryGetAsOrdered() is IOrderedEnumerable<T> orderedItems)
            {
                return orderedItems.ThenBy(nameof(BaseDataFields.Id), sort);
            }
        }

        return items;
    }
    #endregion
}

/// <summary>
/// Note <paramref name="TEntityDTO"/> is the class of the DTO not the entity.
/// </summary>
/// <typeparam name="TEntityDTO"></typeparam>
public class PagedResult<TEntityDTO>
{
    /// <summary>
    /// Starts with an empty Data list and a default PagingInfo rather than nulls.
    /// </summary>
    public PagedResult()
    {
        Data = new List<TEntityDTO>();
        Paging = new PagingInfo();
    }

    public PagedResult(IEnumerable<TEntityDTO> items, int pageNo, int pageSize, long totalRecordCount)
    {
        // A List is kept as the same instance, not copied.
        Data = items as List<TEntityDTO> ?? items.ToList();
        Paging = PagingInfo.Create(pageNo, pageSize, totalRecordCount);
    }

    public PagedResult(IEnumerable<TEntityDTO> items, PagingInfo pagingInfo)
    {
        Data = items as List<TEntityDTO> ?? items.ToList();
        Paging = pagingInfo;
    }

    public PagedResult(IEnumerable<TEntityDTO> items, PagingQueryParameters pagingQueryParameters, long totalRecordCount)
        : this(items, pagingQueryParameters.Page, pagingQueryParameters.PageSize, totalRecordCount)
    { }

    /// <summary>
    /// Newtonsoft writes $type for items whose runtime type differs from TEntityDTO, so derived
    /// DTOs keep their type.
    /// </summary>
    [JsonProperty(ItemTypeNameHandling = TypeNameHandling.Auto)]
    public List<TEntityDTO> Data { get; set; }

    public PagingInfo Paging { get; set; }


    /// <summary>
    /// Gets a paged result of the given <paramref name="items"/> with all queryable parameters included such as <paramref name="page"/> and <paramref name="pageSize"/> and perform sorting and applies all <c>Including(..)</c> or <c>ThenInclude(...)</c> needed for the given DTO.
    /// </summary>
    /// <inheritdoc cref="Slice{TEntity}(AutoMapper.IMapper, IQueryable{TEntity}, int, int, string, SortType, Expression{Func{TEntityDTO, object}}[])"/>
    public static PagedResult<TEntityDTO> GetPagedResult<TEntity>(AutoMapper.IMapper mapper, IQueryable<TEntity> items, int page, int pageSize, string? sortBy, SortType sort, params Expression<Func<TEntityDTO, object>>[] membersToExpand)
        where TEntity : class
    {
        var result = Slice(mapper, items, page, pageSize, sortBy, sort, membersToExpand);
        return PagedResult.FromSliceResult(result, page, pageSize);
    }

    /// <inheritdoc cref="GetPagedResult{TEntity}(AutoMapper.IMapper, IQueryable{TEntity}, int, int, string, SortType, Expression{Func{TEntityDTO, object}}[])"/>
    [DebuggerStepThrough]
    public static async Task<PagedResult<TEntityDTO>> GetPagedResultAsync<TEntity>(AutoMapper.IMapper mapper, IQueryable<TEntity> items, int page, int pageSize, string? sortBy, SortType sort, params Expression<Func<TEntityDTO, object>>[] membersToExpand)
        where TEntity : class
    {
        var result = await SliceAsync(mapper, items, page, pageSize, sortBy, sort, membersToExpand);
        return PagedResult.FromSliceResult(result, page, pageSize);
    }

    /// <inheritdoc cref="PagedResult{TEntityDTO}.GetPagedResult{TEntity}(AutoMapper.IMapper, IQueryable{TEntity}, int, int, string, SortType, Expression{Func{TEntityDTO, object}}[])"/>
    public static PagedResult<TEntityDTO> GetPagedResult<TEntity>(AutoMapper.IMapper mapper, IQueryable<TEntity> items, PagingQueryParameters pagingParameters, params Expression<Func<TEntityDTO, object>>[] membersToExpand)
        where TEntity : class
    {
        return GetPagedResult(mapper, items, pagingParameters.Page, pagingParameters.PageSize, pagingParameters.SortBy, pagingParameters.Sort, membersToExpand);
    }

    public static async Task<PagedResult<TEntityDTO>> GetPagedResultAsync<TEntity>(AutoMapper.IMapper mapper, IQueryable<TEntity> items, PagingQueryParameters pagingParameters, params Expression<Func<TEntityDTO, object>>[] membersToExpand)
        where TEntity : class
    {
        var result = await GetPagedResultAsync(mapper, items, pagingParameters.Page, pagingParameters.PageSize, pagingParameters.SortBy, pagingParameters.Sort, membersToExpand);
        return result;
    }

    /// <summary>
    /// Gets a <see cref="SliceResult"/> of the given <paramref name="items"/> with all queryable parameters included such as <paramref name="page"/> and <paramref name="pageSize"/> and perform sorting and applies all <c>Including(..)</c> or <c>ThenInclude(...)</c> needed for the given DTO.
    /// </summary>
    /// <typeparam name="TEntity">The type of DataEntity this DTO is generated from. This is used for sorting and include inner classes.</typeparam>
    /// <param name="mapper"><see cref="AutoMapper.IMapper"/> used to create DTOs from data entities.</param>
    /// <param name="items"><see cref="IQueryable{T}"/> of data entities the paged result is based on.</param>
    /// <param name="page">The queryable parameter page.</param>
    /// <param name="pageSize">The queryable parameter pageSize.</param>
    /// <param name="sortBy">The queryable parameter sortBy.</param>
    /// <param name="sort">The queryable parameter sort.</param>
    /// <param name="membersToExpand">Provide getter lambdas like <c>d => d.Appzuordnung.Anlage</c> to include these members in the mapping</param>
    /// <exception cref="InvalidSortParameter"></exception>
    public static SliceResult<TEntityDTO> Slice<TEntity>(AutoMapper.IMapper mapper, IQueryable<TEntity> items, int page, int pageSize, string? sortBy, SortType sort, params Expression<Func<TEntityDTO, object>>[] membersToExpand)
        where TEntity : class
    {
        // Sorting runs on the entity query, so sortBy names TEntity members and the Id tie-break
        // checks TEntity.
        items = PagedResult.ApplySortingParameters(items, sortBy, sort);

        // Projection happens inside the query, without change tracking. skipTotal is fixed to
        // false, so a full page always costs a count query.
        return PagedResult.Slice(mapper.ProjectTo<TEntityDTO>(items.AsNoTracking(), null, membersToExpand), page, pageSize, false);
    }

    /// <inheritdoc cref="Slice{TEntity}(AutoMapper.IMapper, IQueryable{TEntity}, int, int, string, SortType, Expression{Func{TEntityDTO, object}}[])"/>
    [DebuggerStepThrough]
    public static async Task<SliceResult<TEntityDTO>> SliceAsync<TEntity>(AutoMapper.IMapper mapper, IQueryable<TEntity> items, int page, int pageSize, string? sortBy, SortType sort, params Expression<Func<TEntityDTO, object>>[] membersToExpand)
        where TEntity : class
    {
        items = PagedResult.ApplySortingParameters(items, sortBy, sort);

        var result = await PagedResult.SliceAsync(mapper.ProjectTo<TEntityDTO>(items.AsNoTracking(), null, membersToExpand), page, pageSize, false);
        return result;
    }

    /// <summary>
    /// Gets a <see cref="SliceResult"/> of the given <paramref name="items"/> with all queryable parameters included such as <paramref name="page"/> and <paramref name="pageSize"/> and perform sorting and applies all <c>Including(..)</c> or <c>ThenInclude(...)</c> needed for the given DTO.
    /// </summary>
    /// <inheritdoc cref="Slice{TEntity}(AutoMapper.IMapper, IQueryable{TEntity}, int, int, string, SortType, Expression{Func{TEntityDTO, object}}[])"/>
    public static SliceResult<TEntityDTO> Slice<TEntity>(AutoMapper.IMapper mapper, IQueryable<TEntity> items, int page, int pageSize, params Expression<Func<TEntityDTO, object>>[] membersToExpand)
        where TEntity : class
    {
        // No sorting here, so the page order is whatever items already has.
        return PagedResult.Slice(mapper.ProjectTo<TEntityDTO>(items.AsNoTracking(), null, membersToExpand), page, pageSize, false);
    }

    /// <inheritdoc cref="Slice{TEntity}(AutoMapper.IMapper, IQueryable{TEntity}, int, int, Expression{Func{TEntityDTO, object}}[])"/>
    [DebuggerStepThrough]
    public static async Task<SliceResult<TEntityDTO>> SliceAsync<TEntity>(AutoMapper.IMapper mapper, IQueryable<TEntity> items, int page, int pageSize, params Expression<Func<TEntityDTO, object>>[] membersToExpand)
        where TEntity : class
    {
        var result = await PagedResult.SliceAsync(mapper.ProjectTo<TEntityDTO>(items.AsNoTracking(), null, membersToExpand), page, pageSize, false);
        return result;
    }
}

/// <inheritdoc cref="PagingQueryParameters"/>
public class PagingInfo
{
    public int PageNo { get; set; }
    public int PageSize { get; set; }
    public int PageCount { get; set; }
    public long TotalRecordCount { get; set; }

    internal static PagingInfo Create(int pageNo, int pageSize, long totalRecordCount)
    {
        return new PagingInfo()
        {
            PageNo = pageNo,
            PageSize = pageSize,
            TotalRecordCount = totalRecordCount,
            PageCount = GetPageCount(pageSize, totalRecordCount),
        };
    }

    internal static int GetPageCount(int pageSize, long totalRecordCount)
    {
        // No records or no page size gives 0 pages.
        if (totalRecordCount <= 0 || pageSize <= 0)
        {
            return 0;
        }

        var result = Math.DivRem(totalRecordCount, pageSize, out var remainder);
        // Ceiling division: 45 records at 20 per page is 2 remainder 5, so 3 pages, while 40
        // records give exactly 2.
        return (int)result + Math.Sign(remainder);
    }
}

/// <summary>
/// <see cref="PagingQueryParameters"/> is a helper class to get all parameters in the request url in a structured way.
/// For example the url "https://localhost/myList?PageSize=20&Page=0&SortBy=name&Sort=ASC&SkipTotal=false" the object is populated with the url values.
/// You can use this directly or inherit it in your own class and add your own parameters as well.
/// </summary>
public abstract class PagingQueryParameters
{
    /// <summary>
    /// Zero-based: page 0 skips nothing.
    /// </summary>
    public int Page { get; set; }

    private int _PageSize = 20;
    public int PageSize
    {
        get => _PageSize;
        // Only the upper bound is clamped, so 100 becomes 50. Zero or negative values pass
        // through, and Slice then returns every row.
        set => _PageSize = value > MaxPageSize ? MaxPageSize : value;
    }
    /// <summary>
    /// The clamp uses MaxPageSize at the moment PageSize is set. Changing MaxPageSize later leaves
    /// a stored PageSize as it was.
    /// </summary>
    protected int MaxPageSize { get; set; } = 50;

    public abstract string? SortBy { get; set; }
    public SortType Sort { get; set; } = SortType.ASC;

    /// <summary>
    /// When true, a full page skips the count query and TotalRecordCount is 0.
    /// </summary>
    public bool SkipTotal { get; set; }
}
