using blueControlAPI.Datamodell.DataManager;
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

/// <summary>
/// Controller
/// Hier werden die Aufrufe von außen ausgelesen (Frontend (blueControl), Fingerprint-Leser, ...)
/// </summary>
[Route("api/protokoll/archiv")]
[ApiController]
public sealed class ProtokollArchivController : ReadController<ProtokollArchiv, ProtokollArchivDTO>
{
    #region Constructor

    private readonly IProtokollArchivManager _manager;

    /// <summary>
    /// Archive access is guarded by the show right of organisational unit settings, not by a
    /// protocol-specific right.
    /// </summary>
    public ProtokollArchivController(IApiEnvironment apiEnv, IProtokollArchivManager manager) : base(apiEnv, manager, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen)
    {
        _manager = manager;
    }

    #endregion


    #region Base Methods Override

    protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<ProtokollArchivDTO> TypeInfoSingleResult => SerializerContext.ProtokollArchivDTO;

    protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<PagedResult<ProtokollArchivDTO>> TypeInfoPagedResult => SerializerContext.PagedResultProtokollArchivDTO;


    /// <summary>
    /// Gibt immer Forbidden zurück
    /// Der Get-Zugriff ist nicht möglich, stattdessen GetItemsAsync aufrufen
    /// </summary>
    /// <param name="filterText"></param>
    /// <param name="sortBy"></param>
    /// <param name="sort"></param>
    /// <param name="page"></param>
    /// <param name="pageSize"></param>
    /// <returns></returns>
    [NonAction]
    public override Task<Results<JsonOkResult<PagedResult<ProtokollArchivDTO>>, ForbidHttpResult>> GetItems(string filterText, string sortBy, string? sort = null, int page = 0, int pageSize = 0)
    {
        // The inherited list action is hidden from routing by NonAction and answers Forbid if
        // called directly, so the only list route is GetItemsAsync with its query parameter
        // object.
        return Task.FromResult<Results<JsonOkResult<PagedResult<ProtokollArchivDTO>>, ForbidHttpResult>>(TypedResults.Forbid());
    }

    #endregion


    #region Controller Extensions

    /// <summary>
    /// Gibt eine formartierte Liste der Protokolle aus dem Archiv zurück (GET: api/protokoll/archiv)
    /// </summary>
    /// <param name="queryParameters"></param>
    /// <returns></returns>
    [HttpGet(Order = 1)]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen)]
    public async Task<JsonOkResult<PagedResult<ProtokollArchivDTO>>> GetItemsAsync([FromQuery] BaseDataListQueryParameters queryParameters)
    {
        // Paging, sorting and filtering all come bundled in queryParameters and are interpreted by
        // the manager.
        var result = await _manager.GetItemsAsync(queryParameters);

        return result.Ok(SerializerContext.PagedResultProtokollArchivDTO);
    }

    #endregion
}
