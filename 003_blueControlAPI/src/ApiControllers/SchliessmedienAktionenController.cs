/*
 * Serves a paged, filterable list of the actions recorded for locking media, guarded by the view
 * permission for locking media. The controller holds no logic of its own. Query parameters bound
 * from the query string go to the actions manager unchanged, and its paged result is serialized
 * with source-generated metadata.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.StaticFiles;
using blueControlAPI.Interface.DataManager;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.ApiControllers;

/// <summary>
/// API controller which lists the actions recorded for locking media
/// </summary>
[ApiController]
[Route("api/schliessmedienaktionen")]
public sealed class SchliessmedienAktionenController : FrontendControllerBase
{
    private ISchliessmedienAktionenManager _aktionenManager;

    /// <summary>
    /// The manager is injected directly, while the environment goes to the base.
    /// </summary>
    public SchliessmedienAktionenController(ISchliessmedienAktionenManager aktionenManager, IApiEnvironment apiEnvironment) : base (apiEnvironment)
        => _aktionenManager = aktionenManager;

    [HttpGet]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SchliessmedienAnzeigen)]
    public async Task<JsonOkResult<PagedResult<SchliessmediumAktionDTO>>> ListAktionenAsync([FromQuery] SchliessmediumAktionDTO.ListQueryParameters queryParameters)
    {
        // Paging, filtering and sorting all happen in the manager, and an empty page is returned
        // as it comes.
        PagedResult<SchliessmediumAktionDTO> pagedDtos = await _aktionenManager.ListAktionenAsync(queryParameters);

        return Ok(pagedDtos, SerializerContext.PagedResultSchliessmediumAktionDTO);
    }
}
