using System.Collections.Generic;
using System.Text.Json.Serialization.Metadata;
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

[ApiController]
[Route("api/regionen")]
public sealed class RegionenController : CRUDController<Region, RegionDTO>
{
    /// <summary>
    /// Kept as IRegionenManager because GetItemsAll is called on this type, not through the base
    /// DataManager.
    /// </summary>
    private readonly IRegionenManager _manager;

    /// <summary>
    /// The four permission ids are positional and must stay in the order of the base constructor's
    /// parameters. Swapping two would check one right in place of another.
    /// </summary>
    public RegionenController(IApiEnvironment apiEnv, IRegionenManager manager)
        : base(
            apiEnv,
            manager,
            BerechtigungsobjektId.EinstellungenOrgEinheitenHinzufuegen,
            BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen,
            BerechtigungsobjektId.EinstellungenOrgEinheitenBearbeiten,
            BerechtigungsobjektId.EinstellungenOrgEinheitenLoeschen
        ) => _manager = manager;

    /// <summary>
    /// Source-generated serializer metadata for single, paged and list results.
    /// </summary>
    protected override JsonTypeInfo<RegionDTO> TypeInfoSingleResult => SerializerContext.RegionDTO;
    protected override JsonTypeInfo<PagedResult<RegionDTO>> TypeInfoPagedResult => SerializerContext.PagedResultRegionDTO;
    protected override JsonTypeInfo<List<RegionDTO>> TypeInfoListResult => SerializerContext.ListRegionDTO;

    /// <summary>
    /// Gets all elements filtered by a filter text and sorted even if entities are disabled
    /// </summary>
    /// <param name="filterText">
    /// <para>Text used to filter the result list, each row containing this string at least once will not be removed</para>
    /// </param>
    /// <param name="laender">
    /// <para>Only entities of countries specified in this filter are returned</para>
    /// <para>Valid for all entities with country as a related property</para>
    /// <para>Not all Ids of the desired countries need to be given</para>
    /// </param>
    /// <param name="sortBy">
    /// <para>Defines by property the result should be sorted</para>
    /// </param>
    /// <param name="sort">
    /// <para>Specifies if the result should be ascending or descending</para>
    /// <para>Ascending: asc, ascending or 0</para>
    /// <para>Descending: desc, descending or 1</para>
    /// </param>
    /// <param name="page">
    /// <para>Selects the subpage in the result.</para>
    /// <para>Is 0 based</para>
    /// </param>
    /// <param name="pageSize">
    /// <para>Specifies how many elements each subpage should contain</para>
    /// <para>If pageSize is set to 0 no subpages will be calculated</para>
    /// </param>
    [HttpGet("getAll")]
    public Results<JsonOkResult<PagedResult<RegionDTO>>, ForbidHttpResult> GetItemsAll(
        string? filterText,
        [FromQuery(Name = "laender")] List<long>? laender,
        string sortBy,
        string? sort = null,
        int page = 0,
        int pageSize = 0
    )
    {
        // Uses the same view permission as the regular list, although disabled entities are
        // returned as well.
        if (!CheckBenutzergruppenBerechtigung(BerechtigungsobjektIdAnzeigen))
        {
            return TypedResults.Forbid();
        }

        // sortBy is passed as an empty string if it arrives null.
        var pagedResult = _manager.GetItemsAll(page, pageSize, laender, sortBy ?? "", sort.ToSortType(), filterText);
        return TypedResults.Ok(pagedResult, SerializerContext.PagedResultRegionDTO);
    }

    /// <summary>
    /// Returns a list with all public holidays for hardware
    /// </summary>
    /// <param name="numberOfYearFrowNow">Number of years, which should be pregenerated</param>
    /// <param name="regionId">Id of region, which holidays should be read out</param>
    [HttpGet("feiertage")]
    public JsonOkResult<RegionenFeiertageDTO> GetFeiertage(int numberOfYearFrowNow, long regionId)
    {
        // The holiday and special-day managers are resolved from the service container on each
        // call.
        var managerFtAll = ApiEnvironment.ResolveService<IFeiertageAllgemeinManager>();
        var holidaysAll = managerFtAll.GetFeiertagslisteForHardware(numberOfYearFrowNow);

        var managerFtReg = ApiEnvironment.ResolveService<IFeiertageRegionalManager>();
        // Regional holidays and special days are limited to regionId. The general list is not.
        var holidaysReg = managerFtReg.GetFeiertagslisteForHardware(numberOfYearFrowNow, regionId);

        var managerSt = ApiEnvironment.ResolveService<ISondertageManager>();
        var specialdays = managerSt.GetSondertagslisteForHardware(numberOfYearFrowNow, regionId, false);

        // Combines general holidays, regional holidays and special days, all generated for the
        // same number of years ahead.
        return TypedResults.Ok(new RegionenFeiertageDTO(holidaysAll, holidaysReg, specialdays), SerializerContext.RegionenFeiertageDTO);
    }
}
