/*
 * Returns current pre-cache counter data for a client-supplied list of counters. All the work is
 * delegated to the pre-cache counter manager, together with the calling user's principal, and
 * access requires the Dashboard permission.
 */
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Mvc;

namespace blueControlAPI.ApiControllers;

[ApiController]
[Route("api/preCacheCounter")]
public sealed class PreCacheCounterController : FrontendControllerBase
{
  /// <summary>
  /// The manager is injected through the constructor and used by the single action.
  /// </summary>
  private readonly IPreCacheCounterManager preCacheCounterManager;

  public PreCacheCounterController(IApiEnvironment apiEnv, IPreCacheCounterManager manager) : base(apiEnv)
  {
    preCacheCounterManager = manager;
  }

  [HttpPost]
  [CheckBerechtigung(BerechtigungsobjektId.Dashboard)]
  [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, "application/json")]
  [ProducesResponseType<StandardErrorDto>(StatusCodes.Status404NotFound, "application/json")]
  public async Task<JsonOkResult<List<PreCacheCounterDTO>>> GetCurrentPreCacheCounterDataAsync([FromBody] List<PreCacheCounterDTO> counterList)
  {
    // The manager receives the posted list and the caller's principal. Its returned list is
    // serialized with source-generated metadata.
    List<PreCacheCounterDTO> res = await preCacheCounterManager.GetCurrentPreCacheCounterDataAsync(counterList, ApiEnvironment.GetUserPrincipal());
    return TypedResults.Ok(res, SerializerContext.ListPreCacheCounterDTO);
  }
}
