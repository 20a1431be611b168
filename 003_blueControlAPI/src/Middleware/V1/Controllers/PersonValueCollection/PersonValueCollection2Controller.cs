/*
 * Serves the values of person value collection 2 at
 * middleware/V1/persons/valueCollections/2/values by closing ValueCollectionControllerBase over
 * IPersonReserveWm2Manager, PersonReserveWm2 and LabeledValueDto. The constructor forwards its
 * three dependencies and two permission object ids to the base. The two overrides hand over JSON
 * metadata for a single item and for a page of items.
 */
using blueControlAPI.Datamodell.DbModell;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Middleware.V1.DTOs;
using Microsoft.AspNetCore.Mvc;
using System.Text.Json.Serialization.Metadata;

namespace blueControlAPI.Middleware.V1.Controllers.PersonValueCollection;

/// <summary>
/// Gets all items of person value collection 2, except soft deleted items.
/// </summary>
[ApiController]
[Route("middleware/V1/persons/valueCollections/2/values")]
public sealed class PersonValueCollection2Controller
    : ValueCollectionControllerBase<
        IPersonReserveWm2Manager, PersonReserveWm2, LabeledValueDto>
{
    /// <summary>
    /// <inheritdoc cref="PersonValueCollection2Controller"/>
    /// </summary>
    public PersonValueCollection2Controller(
        IApiEnvironment apiEnvironment,
        IPersonReserveWm2Manager dataManager,
        IBenutzergruppeBerechtigungenManager benutzergruppeBerechtigungenManager)
   : base(apiEnvironment, dataManager, benutzergruppeBerechtigungenManager,
          [BerechtigungsobjektId.PersonenAnzeigen,
           BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen])
    {
    }

    /// <summary>
    /// Metadata for a single LabeledValueDto, matching the base's DTO type argument.
    /// </summary>
    protected override JsonTypeInfo<LabeledValueDto> TypeInfoSingleResult
    {
        get
        {
            return SerializerContext.LabeledValueDto;
        }
    }

    /// <summary>
    /// Metadata for a CollectionOf page of the same DTO.
    /// </summary>
    protected override JsonTypeInfo<CollectionOf<LabeledValueDto>>
        TypeInfoCollectionResult
    {
        get
        {
            return SerializerContext.CollectionOfLabeledValueDto;
        }
    }
}
