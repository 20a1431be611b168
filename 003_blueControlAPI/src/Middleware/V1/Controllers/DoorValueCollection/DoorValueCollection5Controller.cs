/*
 * Serves door value collection 5 by binding the generic value-collection base to the
 * TuerReserveWm5 manager and entity, with results shaped as LabeledValueDto. Only the route number
 * and these types set it apart from the other door controllers.
 */
using System.Text.Json.Serialization.Metadata;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Middleware.V1.DTOs;
using Microsoft.AspNetCore.Mvc;

namespace blueControlAPI.Middleware.V1.Controllers.DoorValueCollection;

[ApiController]
[Route("middleware/V1/doors/valueCollections/5/values")]
public sealed class DoorValueCollection5Controller(
    IApiEnvironment apiEnvironment,
    ITuerReserveWm5Manager dataManager,
    IBenutzergruppeBerechtigungenManager benutzergruppeBerechtigungenManager)
    : ValueCollectionControllerBase<
        ITuerReserveWm5Manager,
        Datamodell.DbModell.TuerReserveWm5,
        LabeledValueDto>(apiEnvironment, dataManager, benutzergruppeBerechtigungenManager, [
            BerechtigungsobjektId.TuerenAnzeigen,
            BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen
        ])
{
    /// <summary>
    /// Single-value and collection responses are serialized with LabeledValueDto metadata taken
    /// from SerializerContext.
    /// </summary>
    protected override JsonTypeInfo<LabeledValueDto> TypeInfoSingleResult
        => SerializerContext.LabeledValueDto;

    protected override JsonTypeInfo<CollectionOf<LabeledValueDto>> TypeInfoCollectionResult
        => SerializerContext.CollectionOfLabeledValueDto;
}
