/*
 * Offers autocomplete lists of salutations, nationalities and activities. Each GET endpoint
 * forwards an optional filter to ISmartFillManager and returns the resulting string list as JSON.
 * None of these actions carries a permission filter.
 */
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Mvc;

namespace blueControlAPI.ApiControllers;

[ApiController]
[Route("api/smartfill")]
public sealed class SmartFillController
  : FrontendControllerBase
{
  private ISmartFillManager _manager;

  public SmartFillController(IApiEnvironment apiEnv, ISmartFillManager manager) : base(apiEnv)
  {
    _manager = manager;
  }

  [HttpGet("anreden")]
  public async Task<JsonOkResult<List<string>>> GetAnrede(string? filter)
  {
    // A missing filter becomes an empty string, so the manager never gets null. The two endpoints
    // below use the same mapping.
    var anreden = await _manager.GetAnredenAsync(filter ?? "");
    return TypedResultsMethods.Ok(anreden, SerializerContext.ListString);
  }

  [HttpGet("staatsangehoerigkeiten")]
  public async Task<JsonOkResult<List<string>>> GetStaatsangehoerigkeiten(string? filter)
  {
    var staatsangehoerigkeiten = await _manager.GetStaatsangehoerigkeitenAsync(filter ?? "");
    return TypedResultsMethods.Ok(staatsangehoerigkeiten, SerializerContext.ListString);
  }

  [HttpGet("taetigkeiten")]
  public async Task<JsonOkResult<List<string>>> GetTaetigkeit(string? filter)
  {
    var taetigkeiten = await _manager.GetTaetigkeitAsync(filter ?? "");
    return TypedResultsMethods.Ok(taetigkeiten, SerializerContext.ListString);
  }
}
