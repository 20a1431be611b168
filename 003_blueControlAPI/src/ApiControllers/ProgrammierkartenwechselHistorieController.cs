/*
 * Serves a paged, sortable list of programming-card change history, optionally narrowed to a
 * single card. The one action is guarded by the view permission through an attribute. It passes
 * paging, sorting and the card filter to the history manager and serializes the page with the
 * source-generated metadata.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Mvc;

namespace blueControlAPI.ApiControllers;

/// <summary>
/// Controller
/// Hier werden die Aufrufe von außen ausgelesen (Frontend (blueControl), Fingerprint-Leser, ...)
/// Der Controller wir nur für Programmierkartenwechsel-Historie verwendet
/// </summary>
[Route("api/programmierkartenwechselhistorie")]
[ApiController]
public sealed class ProgrammierkartenwechselHistorieController : FrontendControllerBase
{
    #region Constructor

    /// <summary>
    /// Assigned only in the constructor.
    /// </summary>
    private IProgrammierkartenwechselHistorieManager _manager;

    public ProgrammierkartenwechselHistorieController(IApiEnvironment apiEnv, IProgrammierkartenwechselHistorieManager manager) : base(apiEnv)
    {
        _manager = manager;
    }

    #endregion

    /// <summary>
    /// Liste der Wechsel von Programmierkarten (GET: api/programmierkartenwechselhistorie)
    /// </summary>
    /// <returns></returns>
    [HttpGet]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.ProgrammierkartenAnzeigen)]
    public async Task<JsonOkResult<PagedResult<ProgrammierkartewechselHistorieDTO>>> GetAsync(long? programmierkarteId, string sortBy, string? sort = null, int page = 0, int pageSize = 10)
    {
        // Unlike the card list, pageSize defaults to 10 here. A null programmierkarteId is passed
        // through as is, and a null sortBy becomes an empty string.
        var result = await _manager.GetItemsAsync(page, pageSize, sortBy ?? "", SortHelper.ToSortType(sort), programmierkarteId);

        return result.Ok(SerializerContext.PagedResultProgrammierkartewechselHistorieDTO);
    }
}
