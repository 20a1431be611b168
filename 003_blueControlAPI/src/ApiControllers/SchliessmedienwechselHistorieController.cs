/*
 * Serves a paged, sortable read of the change history for one Schliessmedium through a single GET
 * endpoint. The query is delegated to ISchliessmedienwechselHistorieManager, and the page is
 * serialized through a matching SerializerContext entry.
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
using Microsoft.Net.Http.Headers;

namespace blueControlAPI.ApiControllers;

[ApiController]
[Route("api/schliessmedienwechselhistorie")]
public sealed class SchliessmedienwechselHistorieController
  : FrontendControllerBase
{
  private ISchliessmedienwechselHistorieManager _manager;

  public SchliessmedienwechselHistorieController(IApiEnvironment apiEnv, ISchliessmedienwechselHistorieManager manager) : base(apiEnv)
  {
    _manager = manager;
  }

  [HttpGet]
  [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SchliessmedienAnzeigen)]
  public JsonOkResult<PagedResult<SchliessmediumwechselHistorieDTO>> Get(long? schliessmediumId, string sortBy, string? sort = null, int page = 0, int pageSize = 10)
  {
    // A missing sortBy is passed on as an empty string, and the textual sort direction is
    // converted by SortHelper.ToSortType. A null schliessmediumId becomes 0 through
    // GetValueOrDefault, so the manager always gets a concrete id. Without query values the caller
    // gets page 0 with 10 items.
    var pagedResult = _manager.GetItems(page, pageSize, sortBy ?? "", SortHelper.ToSortType(sort),
      schliessmediumId.GetValueOrDefault());
    return TypedResultsMethods.Ok(pagedResult, SerializerContext.PagedResultSchliessmediumwechselHistorieDTO);
  }
}
