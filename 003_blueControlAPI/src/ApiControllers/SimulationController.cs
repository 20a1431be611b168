/*
 * Replays a caller-supplied list of progress steps to SignalR clients through MainMessageBroker.
 * It pauses between steps to imitate a running operation, then answers 204.
 */
using System.ComponentModel.DataAnnotations;
using System.Security.Cryptography;

using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.SignalR.Main;
using blueControlAPI.SignalR.Progress;

using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;

namespace blueControlAPI.ApiControllers;

[ApiController]
[Route("api/simulation")]
public sealed class SimulationController: FrontendControllerBase
{
  public SimulationController(IApiEnvironment apiEnvironment) : base(apiEnvironment)
  {
  }
  
  [HttpPut("signalr")]
  [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, "application/json")]
  public async Task<NoContent> SignalRProgressTest([Required] List<ProgressStep> progressSteps)
  {
    var messageBroker = ApiEnvironment.ResolveService<MainMessageBroker>();

    foreach (var progressStep in progressSteps)
    {
      await messageBroker.SendProgress(progressStep);
      // GetInt32 excludes its upper bound, so each pause lies between 400 and 1000 milliseconds.
      // Five steps, for example, hold the request open for about 2 to 5 seconds plus send time.
      var delay = RandomNumberGenerator.GetInt32(400, 1001);
      await Task.Delay(delay);
    }

    return TypedResults.NoContent();
  }
}
