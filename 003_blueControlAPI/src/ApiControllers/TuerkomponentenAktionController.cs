/*
 * Offers a read-only, paged listing of door component actions. GET binds filter and paging values
 * from the query string into ListQueryParameters and passes them to the injected action manager.
 * The resulting PagedResult is serialized with source-generated metadata. Callers need the
 * TuerkomponentenAnzeigen permission.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;

namespace blueControlAPI.ApiControllers;

[ApiController]
[Route("api/tuerkomponentenaktionen")]
public sealed class TuerkomponentenAktionController : FrontendControllerBase
{
    private readonly ITuerkomponentenAktionManager aktionManager;

    public TuerkomponentenAktionController(
        ITuerkomponentenAktionManager aktionenManager,
        IApiEnvironment apiEnvironment)
        : base(apiEnvironment)
    {
        this.aktionManager = aktionenManager;
    }

    [HttpGet]
    [CheckBerechtigung(BerechtigungsobjektId.TuerkomponentenAnzeigen)]
    public async Task<JsonOkResult<PagedResult<TuerkomponentenAktionDTO>>> ListAktionenAsync([FromQuery] TuerkomponentenAktionDTO.ListQueryParameters queryParameters)
    {
        var result = await aktionManager.ListAktionenAsync(queryParameters);

        // The type info from SerializerContext lets serialization run without runtime reflection.
        return TypedResults.Ok(result, SerializerContext.PagedResultTuerkomponentenAktionDTO);
    }
}
