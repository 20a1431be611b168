/*
 * Serves the global search and a uniqueness check for a Lanbenex value. The search action has no
 * permission filter. Instead it asks the permissions manager once per entity kind and hands the
 * five resulting flags, together with page size and search text, to the power search manager. The
 * uniqueness check requires the ProgrammierkartenAnzeigen permission. It resolves the Lanbenex
 * service from the API environment on each request rather than through the constructor.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using Microsoft.AspNetCore.Mvc;

namespace blueControlAPI.ApiControllers;

[ApiController]
[Route("api/powersuche")]
public sealed class SearchController : FrontendControllerBase
{
  private IPowerSearchManager _powerSearchManager;
  private IBenutzergruppeBerechtigungenManager _berechtigungenManager;
  
  public SearchController(IApiEnvironment apiEnvironment, IPowerSearchManager manager, IBenutzergruppeBerechtigungenManager berechtigungenManager) : base(apiEnvironment)
  {
    _powerSearchManager = manager;
    _berechtigungenManager = berechtigungenManager;
  }

  [HttpPost]
  public JsonOkResult<PagedResult<PowerSearchResultDTO>> Search([FromBody] SearchDTO searchDTO)
  {
    // The flags are positional: persons, Schliessmedien, general Schliessmedien, doors and door
    // components, in that order. Swapping two arguments would show one category under another
    // category's permission. Only PageSize is forwarded and no page index, so callers always get a
    // single page.
    var pagedResult = _powerSearchManager.GetItems(searchDTO.PageSize, searchDTO.SearchText,
      _berechtigungenManager.IsBenutzerBerechtigt(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId
        .PersonenAnzeigen),
      _berechtigungenManager.IsBenutzerBerechtigt(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId
        .SchliessmedienAnzeigen),
      _berechtigungenManager.IsBenutzerBerechtigt(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId
        .GeneralschliessmedienAnzeigen),
      _berechtigungenManager.IsBenutzerBerechtigt(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId
        .TuerenAnzeigen),
      _berechtigungenManager.IsBenutzerBerechtigt(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId
        .TuerkomponentenAnzeigen));
    return TypedResultsMethods.Ok(pagedResult, SerializerContext.PagedResultPowerSearchResultDTO);
  }

  [HttpPost("exists/lanbenex")]
  [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.ProgrammierkartenAnzeigen)]
  public async Task<JsonOkResult<LanbenexUniqueCheckResultDTO>> IsLanbeNexInUseAsync(UniqueCheckRequestDTO<uint> query,
    CancellationToken cancellationToken)
  {
    // The service is resolved on demand rather than injected. The request's cancellation token is
    // passed through to the check together with the queried uint value.
    var lanbenexService = ApiEnvironment.ResolveService<Interface.Helper.ILanbenexService>();
    var usageInfo = await lanbenexService.CheckLanbenexIsInUseAsync(query.QueriedValue, cancellationToken);
    return TypedResultsMethods.Ok(usageInfo, SerializerContext.LanbenexUniqueCheckResultDTO);
  }
}
