/*
 * Exposes Tuer records from ITuerenManager as DoorDto on the doors route by deriving all request
 * handling from FilteredCollectionControllerBase and supplying only its dependencies, one required
 * permission id and the JSON type metadata for single and collection responses.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Middleware.V1.DTOs;
using Microsoft.AspNetCore.Mvc;
using System.Text.Json.Serialization.Metadata;

namespace blueControlAPI.Middleware.V1.Controllers;

/// <summary>
/// Provides CRUD and bulk operations for <see cref="DoorDto"/> resources under the middleware V1 namespace.
/// </summary>
[ApiController]
[Route("middleware/V1/doors")]
public sealed class DoorController : FilteredCollectionControllerBase<ITuerenManager, Tuer, DoorDto>
{
    /// <summary>
    /// Unlike the value-collection controllers, this one also takes an
    /// IFiltrationProvider&lt;Tuer&gt; and hands it to the base, along with the single permission
    /// id TuerenAnzeigen.
    /// </summary>
    public DoorController(IApiEnvironment apiEnvironment, ITuerenManager dataManager,
        IBenutzergruppeBerechtigungenManager berechtigungsManager, IFiltrationProvider<Tuer> filtrationProvider) :
        base(apiEnvironment, dataManager, berechtigungsManager, filtrationProvider,
            [BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerenAnzeigen])
    {
    }

    /// <summary>
    /// Both overrides return fixed metadata from SerializerContext, so the base is given ready-made
    /// type information for DoorDto and its collection wrapper.
    /// </summary>
    protected override JsonTypeInfo<DoorDto> TypeInfoSingleResult => SerializerContext.DoorDto;

    protected override JsonTypeInfo<CollectionOf<DoorDto>> TypeInfoCollectionResult => SerializerContext.CollectionOfDoorDto;
}
