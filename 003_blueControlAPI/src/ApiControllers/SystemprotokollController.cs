using System.Text.Json.Serialization.Metadata;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Results = Microsoft.AspNetCore.Http.HttpResults.Results<blueControlAPI.Helper.HttpResults.JsonOkResult<blueControlAPI.Helper.PagedResult<blueControlAPI.Datamodell.DTO.SystemprotokollDTO>>, Microsoft.AspNetCore.Http.HttpResults.ForbidHttpResult>;
// ReSharper disable UnusedType.Global

namespace blueControlAPI.ApiControllers;

/// <summary>
/// API controller for managing access to protocols, such as detailed operation logs for user events.
/// </summary>
[ApiController]
[Route("api/systemprotokoll")]
public sealed class SystemprotokollController : ReadController<Systemprotokoll, SystemprotokollDTO>
{
    /// <summary>
    /// Kept separately from the base class's manager reference so that the type-specific
    /// GetSystemprotokoll query is available without a cast.
    /// </summary>
    private readonly ISystemprotokollManager _manager;

    /// <summary>
    /// The permission passed to the base is the same one Get checks, so read access through the
    /// base and through Get follows one right.
    /// </summary>
    public SystemprotokollController(IApiEnvironment apiEnv, ISystemprotokollManager manager) : base(apiEnv, manager,
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SystemprotokolleAnzeigen) =>
        _manager = manager;

    /// <summary>
    ///     Gets the JSON type information for <see cref="SystemprotokollDTO" />.
    /// </summary>
    protected override JsonTypeInfo<SystemprotokollDTO> TypeInfoSingleResult =>
        SerializerContext.SystemprotokollDTO;

    /// <summary>
    /// Used for paged responses from the base class; Get passes the same serializer entry directly.
    /// </summary>
    protected override JsonTypeInfo<PagedResult<SystemprotokollDTO>> TypeInfoPagedResult =>
        SerializerContext.PagedResultSystemprotokollDTO;

    /// <summary>
    /// Retrieves a list of protocol entries based on the specified query parameters.
    /// </summary>
    /// <param name="queryParameters">
    /// An object containing filtering, sorting, and pagination parameters for the query.
    /// </param>
    /// <return>
    /// A paged list of protocol entries matching the query parameters, or a forbidden result
    /// if the user lacks the required permission.
    /// </return>
    [HttpGet(Order = 1)]
    public Results Get([FromQuery] SystemprotokollDTO.ListQueryParameters queryParameters)
    {
        // The permission check runs before the manager is called, so a user without the right
        // never causes a query; the result is a 403, not an empty page.
        return CheckBenutzergruppenBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SystemprotokolleAnzeigen) ? TypedResultsMethods.Ok(_manager.GetSystemprotokoll(queryParameters), SerializerContext.PagedResultSystemprotokollDTO) : TypedResults.Forbid();
    }

    /// <summary>
    /// Not available for protocol entries; always returns a forbidden result.
    /// </summary>
    /// <param name="filterText">Ignored.</param>
    /// <param name="sortBy">Ignored.</param>
    /// <param name="sort">Ignored.</param>
    /// <param name="page">Ignored.</param>
    /// <param name="pageSize">Ignored.</param>
    /// <return>A completed task containing a forbidden result.</return>
    [NonAction]
    public override Task<Results> GetItems(string filterText, string sortBy, string? sort = null, int page = 0,
        int pageSize = 0)
    {
        // GetItems is overridden and marked NonAction so the base list route does not show up as
        // an endpoint, and any direct call is refused. Listing goes only through Get with its
        // typed query parameters.
        return Task.FromResult<Results>(TypedResults.Forbid());
    }
}
