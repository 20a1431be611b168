/*
 * Serves Tuerart entries from ITuerartenManager as LabeledValueDto on the doorTypes route through
 * ValueCollectionControllerBase, with the same two permission ids as the door-group controller.
 * Its one addition is an override of FinalizeDtoContents that passes a DTO's Label and Description
 * through OptionallyTranslate.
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
/// Provides CRUD and bulk operations for <see cref="LabeledValueDto"/> resources under the middleware V1 namespace
/// that represent a selectable subset of <see cref="Tuerart"/>.
/// </summary>
[ApiController]
[Route("middleware/V1/doorTypes")]
public sealed class DoorTypeController : ValueCollectionControllerBase<ITuerartenManager, Tuerart, LabeledValueDto>
{
    public DoorTypeController(IApiEnvironment apiEnvironment, ITuerartenManager dataManager,
        IBenutzergruppeBerechtigungenManager berechtigungsManager) : base(apiEnvironment, dataManager,
        berechtigungsManager,
        [BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerenAnzeigen,
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen])
    {
    }

    protected override JsonTypeInfo<LabeledValueDto> TypeInfoSingleResult => SerializerContext.LabeledValueDto;

    protected override JsonTypeInfo<CollectionOf<LabeledValueDto>> TypeInfoCollectionResult =>
        SerializerContext.CollectionOfLabeledValueDto;

    /// <summary>
    /// Works in place on the given DTO and returns nothing; only Label and Description are
    /// reassigned, and every other property is left as it was.
    /// </summary>
    protected override void FinalizeDtoContents(LabeledValueDto dto)
    {
        dto.Label = OptionallyTranslate(dto.Label);
        dto.Description = OptionallyTranslate(dto.Description);
    }
}
