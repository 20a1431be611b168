using System.Text.Json.Serialization.Metadata;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Worker;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace blueControlAPI.ApiControllers;

/// <summary>
///     Provides endpoints for obtaining system-wide status information.
/// </summary>
/// <param name="apiEnvironment">Application environment to resolve database context and services.</param>
[ApiController]
[Route("api/systemstatus")]
public sealed class SystemstatusController(IApiEnvironment apiEnvironment) : FrontendControllerBase(apiEnvironment)
{
    /// <summary>
    /// Kept as a field because the endpoints below switch the database and resolve workers through
    /// this environment.
    /// </summary>
    private readonly IApiEnvironment _apiEnvironment = apiEnvironment;

    /// <summary>
    /// Asynchronously retrieves basic system status information, including database configuration ID, response time, and product version.
    /// </summary>
    /// <param name="datenbankId">Optional database configuration ID.</param>
    /// <returns>
    /// A task result containing an ActionResult wrapping a <see cref="SystemstatusBasicDTO"/> object.
    /// </returns>
    [HttpGet("basic")]
    [AllowAnonymous]
    public async Task<JsonOkResult<SystemstatusBasicDTO>> GetBasicAsync(long? datenbankId = null)
    {
        // The database id has to be set before the worker is resolved so that the worker runs
        // against the chosen installation. When no id is given, the environment's current setting
        // applies. This endpoint allows anonymous calls, so any caller can choose the id.
        if (datenbankId != null) _apiEnvironment.SetAnlagenId((long)datenbankId);
        // Resolved per call and not injected, so the worker is built after the database id has
        // been applied.
        var systemstatuswWorker = _apiEnvironment.ResolveService<ISystemstatusWorker>();
        // No cancellation token is passed here, unlike the connection variant, so the status query
        // runs to the end even if the client aborts.
        SystemstatusBasicDTO statusResult = await systemstatuswWorker.GetBasicSystemstatusAsync();
        return TypedResultsMethods.Ok(statusResult, SerializerContext.SystemstatusBasicDTO);
    }

    
    /// <summary>
    /// Asynchronously retrieves basic system status information, including database configuration ID, response time, product version and connection status.
    /// </summary>
    /// <param name="datenbankId">Optional database configuration ID.</param>
    /// <param name="cancellationToken">Token to cancel in-flight operations if needed.</param>
    /// <returns>A task representing the asynchronous operation, with a JSON-formatted OK result containing basic system status information and connection status.</returns>
    [HttpGet("basicWithConnection")]
    [AllowAnonymous]
    public async Task<JsonOkResult<SystemstatusBasicWithConnectionDTO>> GetBasicWithConnectionAsync(CancellationToken cancellationToken, long? datenbankId = null)
    {
        // Same order as in GetBasicAsync: set the database id first, then resolve the worker.
        if (datenbankId != null) _apiEnvironment.SetAnlagenId((long)datenbankId);
        var systemstatuswWorker = _apiEnvironment.ResolveService<ISystemstatusWorker>();
        // The token is passed on because connection checks can take a while, and an aborted
        // request can stop them.
        SystemstatusBasicWithConnectionDTO statusResult = await systemstatuswWorker.GetBasicSystemstatusWithConnectionsAsync(cancellationToken);
        return TypedResultsMethods.Ok(statusResult, SerializerContext.SystemstatusBasicWithConnectionDTO);
    }

    /// <summary>
    /// Asynchronously retrieves the status details of components currently online based on the provided query parameters.
    /// </summary>
    /// <param name="queryParameters">The parameters used to filter the list of components based on various properties such as filter text, sorting, and pagination details.</param>
    /// <param name="cancellationToken">Token to cancel in-flight operations if needed.</param>
    /// <returns>
    /// A task that represents the asynchronous operation. The result contains a paginated list of components that are online together with their status information
    /// </returns>
    [HttpGet("online")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SystemStatusAnzeigen)]
    public async Task<JsonOkResult<PagedResult<SystemstatusOnlineKomponentenDTO>>> GetOnlineKomponentenStatusAsync([FromQuery] SystemstatusOnlineKomponentenDTO.ListQueryParameters queryParameters, CancellationToken cancellationToken)
    {
        // Access is checked by the CheckBerechtigung filter before this method runs, so no inline
        // check is needed here.
        var onlineKomponentenSystemstatusWorker = _apiEnvironment.ResolveService<IOnlineKomponentenSystemstatusWorker>();
        // The cancellation token is not passed to the worker, so paging through the components is
        // not cancelled when the client disconnects.
        PagedResult<SystemstatusOnlineKomponentenDTO> systemstatuses =
            await onlineKomponentenSystemstatusWorker.GetOnlineKomponentenStatusAsync(queryParameters);

        return TypedResultsMethods.Ok(systemstatuses, SerializerContext.PagedResultSystemstatusOnlineKomponentenDTO);
    }
}
