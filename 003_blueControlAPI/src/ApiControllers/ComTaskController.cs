/*
 * Gives system-level access to the communication task subsystem: one action reports its status as
 * plain text, the other asks the coordinator to refresh its connections. The class-level
 * CheckBerechtigung with the System permission applies to both actions.
 */
using blueControlAPI.ComTask;
using blueControlAPI.ComTask.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;

namespace blueControlAPI.ApiControllers;

[ApiController]
[Route("api/com-task")]
[CheckBerechtigung(BerechtigungsobjektId.System)]
public sealed class ComTaskController(IApiEnvironment apiEnvironment) : FrontendControllerBase(apiEnvironment)
{

  [HttpGet("status")]
  [ProducesResponseType<string>(StatusCodes.Status200OK, "text/plain")]
  public ContentHttpResult GetStatus()
  {
    // Each service is resolved from ApiEnvironment on every request rather than injected through
    // the constructor.
    IComTasksService commTasksservice = ApiEnvironment.ResolveService<IComTasksService>();
    string result = commTasksservice.GetStatus();
    return TypedResults.Text(result, "text/plain");
  }

  [HttpGet("refreshConnections")]
  public async Task<NoContent> RefreshConnectionsAsync()
  {
    IComTaskCoordinator comTaskCoordinator =
      ApiEnvironment.ResolveService<IComTaskCoordinator>();
    // The refresh is awaited before replying, so the 204 is sent only after the call completes.
    await comTaskCoordinator.RefreshComTaskConnectionsAsync(true);

    return TypedResults.NoContent();
  }
}
