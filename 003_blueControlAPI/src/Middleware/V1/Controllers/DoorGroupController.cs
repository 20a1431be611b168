/*
 * Serves Tuergruppe entries from ITuergruppenManager as LabeledValueDto on the doorGroups route,
 * inheriting all request handling from ValueCollectionControllerBase. Unlike the door controller
 * it takes no filtration provider, and it supplies two permission ids plus the shared
 * LabeledValueDto serializer metadata.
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
/// that represent a selectable subset of <see cref="Tuergruppe"/>.
/// </summary>
[ApiController]
[Route("middleware/V1/doorGroups")]
public sealed class DoorGroupController : ValueCollectionControllerBase<ITuergruppenManager, Tuergruppe, LabeledValueDto>
{
    /// <summary>
    /// The permission array lists TuerenAnzeigen and EinstellungenOrgEinheitenAnzeigen, the same
    /// pair DoorTypeController passes.
    /// </summary>
    public DoorGroupController(IApiEnvironment apiEnvironment, ITuergruppenManager dataManager,
        IBenutzergruppeBerechtigungenManager berechtigungsManager) : base(apiEnvironment, dataManager,
        berechtigungsManager,
        [BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerenAnzeigen,
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen])
    {
    }

    /// <summary>
    /// Uses the same SerializerContext entries as DoorTypeController, since both emit
    /// LabeledValueDto.
    /// </summary>
    protected override JsonTypeInfo<LabeledValueDto> TypeInfoSingleResult => SerializerContext.LabeledValueDto;

    protected override JsonTypeInfo<CollectionOf<LabeledValueDto>> TypeInfoCollectionResult =>
        SerializerContext.CollectionOfLabeledValueDto;
}
