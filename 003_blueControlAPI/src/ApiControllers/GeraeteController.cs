/*
 * Provides read-only endpoints for Geraete under api/geraete, both gated by GeraeteAnzeigen. One
 * returns a page straight from the manager's list query driven by the query-string parameters. The
 * other looks up a single device from filter text and returns the hit shaped as a page.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;

namespace blueControlAPI.ApiControllers;

[ApiController]
[Route("api/geraete")]
public sealed class GeraeteController : FrontendControllerBase
{
    private readonly IGeraeteManager geraeteManager;

    public GeraeteController(IApiEnvironment apiEnv, IGeraeteManager manager) : base(apiEnv)
    {
        geraeteManager = manager;
    }

    [HttpGet]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.GeraeteAnzeigen)]
    public async Task<JsonOkResult<PagedResult<GeraeteDTO>>> GetGeraeteAsync([FromQuery] GeraeteDTO.ListQueryParameters queryParameters)
    {
        var pagedResult = await geraeteManager.ListAllGeraeteAsync(queryParameters);
        return pagedResult.Ok(SerializerContext.PagedResultGeraeteDTO);
    }

    [HttpGet("ipLookup")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.GeraeteAnzeigen)]
    public async Task<Results<JsonOkResult<PagedResult<GeraeteDTO>>, NotFound>> GetGeraeteByIp(string filterText)
    {
        // Null or empty text answers 404 directly without a lookup, while a lookup that finds
        // nothing throws GeraetNotFound instead.
        if (string.IsNullOrEmpty(filterText))
            return TypedResults.NotFound();

        var singleGeraetOrDefault = await geraeteManager.SearchForGeraeteAsync(filterText);
        if (singleGeraetOrDefault == null)
            throw new GeraetNotFound();

        // The single hit is wrapped in a PagedResult of one item, so callers receive the same
        // shape as the list endpoint.
        PagedResult<GeraeteDTO> pagedResult = new([singleGeraetOrDefault], 1, 1, 1);
        return TypedResultsMethods.Ok(pagedResult, SerializerContext.PagedResultGeraeteDTO);
    }
}
