/*
 * Exposes the record change log read-only through a filtered, paged listing that passes its query
 * parameters straight to the change-log manager. The base class's generic GetItems listing is kept
 * off routing and answers Forbid, so listing goes through the custom Get.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using System.Text.Json.Serialization.Metadata;
using blueControlAPI.Helper.HttpResults;

namespace blueControlAPI.ApiControllers;

[ApiController]
[Route("api/satzaenderungsprot")]
public sealed class SatzAenderungsprotokollController : ReadController<SatzAenderungsprotokoll, SatzAenderungsprotokollDTO>
{
    /// <summary>
    /// This is the same manager instance passed to the base, kept here as the change-log interface
    /// so GetSatzAenderungenAsync can be reached.
    /// </summary>
    private ISatzAenderungsprotokollManager _kopfEntry;

    public SatzAenderungsprotokollController(IApiEnvironment apiEnv, ISatzAenderungsprotokollManager manager)
        : base(apiEnv, manager, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AenderungsprotokolleAnzeigen)
    {
        _kopfEntry = manager;
    }

    protected override JsonTypeInfo<SatzAenderungsprotokollDTO> TypeInfoSingleResult => SerializerContext.SatzAenderungsprotokollDTO;

    protected override JsonTypeInfo<PagedResult<SatzAenderungsprotokollDTO>> TypeInfoPagedResult => SerializerContext.PagedResultSatzAenderungsprotokollDTO;

    /// <summary>
    /// Order = 1 ranks this route after routes on the same template that keep the default order 0.
    /// </summary>
    [HttpGet(Order = 1)]
    public async Task<Results<JsonOkResult<PagedResult<SatzAenderungsprotokollDTO>>, ForbidHttpResult>> Get([FromQuery] SatzAenderungsprotokollDTO.ListQueryParameters queryParameters)
    {
        // The permission is checked in code, so a missing right returns the Forbid case of the
        // result union and the query never runs.
        if (!CheckBenutzergruppenBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AenderungsprotokolleAnzeigen))
        {
            return TypedResults.Forbid();
        }

        PagedResult<SatzAenderungsprotokollDTO> pagedDTO = await _kopfEntry.GetSatzAenderungenAsync(queryParameters);

        return Ok(pagedDTO, SerializerContext.PagedResultSatzAenderungsprotokollDTO);
    }

    /// <summary>
    /// NonAction keeps the inherited GetItems off routing. If it is still called directly, it
    /// answers Forbid without touching the manager.
    /// </summary>
    [NonAction()]
    public override Task<Results<JsonOkResult<PagedResult<SatzAenderungsprotokollDTO>>, ForbidHttpResult>> GetItems(string? filterText, string? sortBy, string? sort = null, int page = 0, int pageSize = 0)
    {
        return Task.FromResult<Results<JsonOkResult<PagedResult<SatzAenderungsprotokollDTO>>, ForbidHttpResult>>(TypedResults.Forbid());
    }
}
