/*
 * Serves Abteilung records under middleware/V1/departments using the shared LabeledValueDto. It
 * supplies the department manager, two BerechtigungsobjectId values and the LabeledValueDto JSON
 * metadata to ValueCollectionControllerBase, and overrides nothing else.
 */
using System.Text.Json.Serialization.Metadata;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Middleware.V1.DTOs;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;

namespace blueControlAPI.Middleware.V1.Controllers;

/// <summary>
/// The id list matches CostCenterController's: PersonenAnzeigen and
/// EinstellungenOrgEinheitenAnzeigen.
/// </summary>
[ApiController]
[Route("middleware/V1/departments")]
public sealed class DepartmentController(IApiEnvironment apiEnvironment
                                       , IAbteilungenManager dataManager
                                       , IBenutzergruppeBerechtigungenManager berechtigungsManager)
    : ValueCollectionControllerBase<IAbteilungenManager, Abteilung, LabeledValueDto>(apiEnvironment
                                                                                   , dataManager
                                                                                   , berechtigungsManager
                                                                                   , [BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.PersonenAnzeigen
                                                                                   , BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen])
{
    /// <summary>
    /// Uses the same LabeledValueDto metadata as CostCenterController, so both routes serialize
    /// results identically.
    /// </summary>
    protected override JsonTypeInfo<LabeledValueDto> TypeInfoSingleResult => MiddlewareControllerBase.SerializerContext.LabeledValueDto;

    /// <summary>
    /// Collection form, used for CollectionOf&lt;LabeledValueDto&gt; responses.
    /// </summary>
    protected override JsonTypeInfo<CollectionOf<LabeledValueDto>> TypeInfoCollectionResult => MiddlewareControllerBase.SerializerContext.CollectionOfLabeledValueDto;
}
