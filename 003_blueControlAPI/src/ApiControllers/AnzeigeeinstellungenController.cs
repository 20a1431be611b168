/*
 * Serves display-setting records over HTTP. Create, read, update and delete come from the
 * inherited legacy base, which gets the Dashboard permission object in all four of its permission
 * positions. One extra GET returns the settings of a single user. Responses are serialized with
 * generated JSON metadata from the shared serializer context.
 */
using System.Collections.Generic;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace blueControlAPI.ApiControllers;

[ApiController]
[Route("api/anzeigeeinstellungen")]
public sealed class AnzeigeeinstellungenController(
    IApiEnvironment apiEnvironment, IAnzeigeeinstellungenManager manager) :
    LegacyCRUDController<Anzeigeeinstellung, AnzeigeeinstellungDTO>(apiEnvironment, manager,
    BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.Dashboard, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.Dashboard,
    BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.Dashboard, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.Dashboard
    )
{
    /// <summary>
    /// Keeps the manager typed as IAnzeigeeinstellungenManager so the user lookup below can call
    /// it.
    /// </summary>
    private readonly IAnzeigeeinstellungenManager _manager = manager;
    /// <summary>
    /// Gives the base class the JSON metadata for its single, paged and list responses.
    /// </summary>
    protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<AnzeigeeinstellungDTO> TypeInfoSingleResult => FrontendControllerBase.SerializerContext.AnzeigeeinstellungDTO;
    protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<PagedResult<AnzeigeeinstellungDTO>> TypeInfoPagedResult => FrontendControllerBase.SerializerContext.PagedResultAnzeigeeinstellungDTO;
    protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<List<AnzeigeeinstellungDTO>?> TypeInfoListResult => FrontendControllerBase.SerializerContext.ListAnzeigeeinstellungDTO;

    /// <summary>
    /// benutzerId is bound from the query string, as in getByBenutzerId?benutzerId=5.
    /// </summary>
    [HttpGet("getByBenutzerId")]
    public JsonOkResult<List<AnzeigeeinstellungDTO>> GetAnzeigeeinstellungenToBenutzerId(long benutzerId)
    {
        var results = _manager.GetAnzeigeeinstellungenToBenutzerId(benutzerId);
        // Returns 200 with the list, using the same list metadata as TypeInfoListResult.
        return TypedResults.Ok(results, SerializerContext.ListAnzeigeeinstellungDTO);
    }
}
