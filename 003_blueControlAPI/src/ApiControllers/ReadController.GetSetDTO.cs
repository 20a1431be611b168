using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Text.Json.Serialization.Metadata;
using System.Threading.Tasks;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;

namespace blueControlAPI.ApiControllers;

public abstract class ReadController<TEntity, TEntityGetDTO, TEntitySetDTO>(
    IApiEnvironment apiEnvironment,
    IBaseDataManager<TEntity, TEntityGetDTO, TEntitySetDTO> dataManager,
    BerechtigungsobjektId berechtigungsobjektIdAnzeigen
) : FrontendControllerBase(apiEnvironment)
    where TEntity : BaseDataFields
    where TEntityGetDTO : TEntitySetDTO
    where TEntitySetDTO : BaseDataFieldsDTO
{
    protected IBenutzergruppeBerechtigungenManager BerechtigungsManager { get; } =
        apiEnvironment.ResolveService<IBenutzergruppeBerechtigungenManager>();
    protected IBaseDataManager<TEntity, TEntityGetDTO, TEntitySetDTO> DataManager { get; } = dataManager;
    protected BerechtigungsobjektId BerechtigungsobjektIdAnzeigen { get; } = berechtigungsobjektIdAnzeigen;
    protected abstract JsonTypeInfo<TEntityGetDTO> TypeInfoSingleResult { get; }
    protected abstract JsonTypeInfo<PagedResult<TEntityGetDTO>> TypeInfoPagedResult { get; }

    /// <summary>
    /// Gets an element using its Id
    /// </summary>
    /// <param name="id">Id of wanted element</param>
    /// <response code="200">Returns the specified resource</response>
    /// <response code="404">Resource not found</response>
    [HttpGet("{id}")]
    [ProducesResponseType<StandardErrorDto>(404, "application/json")]
    public virtual async Task<Results<JsonOkResult<TEntityGetDTO>, ForbidHttpResult>> GetById(long id)
    {
        var entityDto = await DataManager.GetByIdDtoAsync(id);

        if (!CheckBenutzergruppenBerechtigungGetById(entityDto))
        {
            return TypedResults.Forbid();
        }
        if (entityDto == null)
        {
            throw new ObjectIsNull();
        }

        return TypedResults.Ok(entityDto, TypeInfoSingleResult);
    }

    protected virtual bool CheckBenutzergruppenBerechtigungGetById(TEntityGetDTO entityDto) =>
        BerechtigungsobjektIdAnzeigen == ApiConst.JederDarf
        || BerechtigungsManager.IsBenutzerBerechtigt(BerechtigungsobjektIdAnzeigen);

    /// <summary>
    /// Gets all elements filtered by a filter text and sorted
    /// </summary>
    /// <param name="filterText">Text used to filter the result list, each row containing this string at least once will not be removed</param>
    /// <param name="sortBy">Defines by property the result should be sorted</param>
    /// <param name="sort">
    /// <para>Specifies if the result should be ascending or descending</para>
    /// <para>Ascending: asc, ascending or 0</para>
    /// <para>Descending: desc, descending or 1</para>
    /// </param>
    /// <param name="page">Selects the subpage in the result</param>
    /// <param name="pageSize">Specifies how many elements each subpage should contain. If pageSize is set to 0 no subpages will be calculated</param>
    [HttpGet(Order = 10)]
    public virtual async Task<Results<JsonOkResult<PagedResult<TEntityGetDTO>>, ForbidHttpResult>> GetItems(
        string filterText,
        string sortBy,
        string? sort = null,
        int page = 0,
        int pageSize = 0
    )
    {
        if (!CheckBenutzergruppenBerechtigung(BerechtigungsobjektIdAnzeigen))
        {
            return TypedResults.Forbid();
        }

        var pagedResult = await DataManager.GetItemsAsync(
            page,
            pageSize,
            sortBy ?? "",
            sort.ToSortType(),
            filterText ?? ""
        );
        return TypedResults.Ok(pagedResult, TypeInfoPagedResult);
    }

    /// <summary>
    /// Searches according to all given parameters.
    /// Special datetime parameters are:
    ///     > 2017-12-31T23:59:59
    ///     >= 2017-12-31T23:59:59
    ///     < 2017-12-31T23:59:59
    ///     <= 2017-12-31T23:59:59
    /// </summary>
    /// <param name="findRequestParams">Key Value Pairs; the propertyName(capital, i.e. BenutzerName, or of a relation CountryLand.Land) and the filtervalue</param>
    /// <response code="200">Success!</response>
    [HttpGet("find")]
    [Obsolete("Please use Filter instead")]
    public virtual async Task<Results<JsonOkResult<PagedResult<TEntityGetDTO>>, ForbidHttpResult>> Find(
        [FromQuery] Dictionary<string, string> findRequestParams
    )
    {
        if (!CheckBenutzergruppenBerechtigung(BerechtigungsobjektIdAnzeigen))
        {
            return TypedResults.Forbid();
        }

        var (pagingParameters, findParameters) = ExtractFindParameters(findRequestParams);

        var queryableResultList = DataManager.Find(findParameters);
        var pagedResult = await PagedResult<TEntityGetDTO>.GetPagedResultAsync<TEntity>(
            ApiEnvironment.Mapper,
            queryableResultList,
            pagingParameters
        );
        return TypedResults.Ok(pagedResult, TypeInfoPagedResult);
    }

    protected static (PagingQueryParameters, Dictionary<string, string>) ExtractFindParameters(
        Dictionary<string, string> findParams
    )
    {
        findParams = new Dictionary<string, string>(findParams, StringComparer.OrdinalIgnoreCase);
        var queryParameters = new FindPagingQueryParameters();
        try
        {
            if (findParams.Remove(nameof(FindPagingQueryParameters.Sort), out var sortQueryParam))
            {
                if (sortQueryParam != null)
                {
                    queryParameters.Sort = Enum.Parse<SortType>(sortQueryParam, true);
                }
            }

            if (findParams.Remove(nameof(FindPagingQueryParameters.SortBy), out sortQueryParam))
            {
                if (sortQueryParam != null)
                {
                    queryParameters.SortBy = sortQueryParam;
                }
            }

            if (findParams.Remove(nameof(FindPagingQueryParameters.Page), out sortQueryParam))
            {
                if (sortQueryParam != null)
                {
                    queryParameters.Page = Convert.ToInt32(sortQueryParam);
                }
            }

            if (findParams.Remove(nameof(FindPagingQueryParameters.PageSize), out sortQueryParam))
            {
                if (sortQueryParam != null)
                {
                    queryParameters.PageSize = Convert.ToInt32(sortQueryParam);
                }
            }
        }
        catch { }

        return (queryParameters, findParams);
    }

    /// <summary>
    /// Searches according to all given parameters. Values are classic string: e.g active = false
    /// </summary>
    /// <param name="filter">Key Value Pairs; the propertyName(capital, i.e. BenutzerName, or of a relation CountryLand.Land) and the filtervalue</param>
    /// <param name="paging">Paging query params like pageSize, page etc..</param>
    [HttpGet("filter")]
    public virtual async Task<Results<JsonOkResult<PagedResult<TEntityGetDTO>>, ForbidHttpResult>> Filter(
        [FromQuery][Bind(Prefix = "filter")] Dictionary<string, string> filter,
        [FromQuery] FindPagingQueryParameters paging
    )
    {
        if (!CheckBenutzergruppenBerechtigung(BerechtigungsobjektIdAnzeigen))
        {
            return TypedResults.Forbid();
        }

        var queryableResultList = DataManager.Filter(filter);
        var pagedResult = await PagedResult.GetPagedResultAsync(queryableResultList, paging);
        return TypedResults.Ok(pagedResult, TypeInfoPagedResult);
    }

    protected bool CheckBenutzergruppenBerechtigung(BerechtigungsobjektId objectId) =>
        objectId == ApiConst.JederDarf || BerechtigungsManager.IsBenutzerBerechtigt(objectId);
}
