/*
 * Serves the values of person value collection 3 at
 * middleware/V1/persons/valueCollections/3/values through ValueCollectionControllerBase, bound to
 * IPersonReserveWm3Manager, PersonReserveWm3 and LabeledValueDto. The constructor forwards its
 * dependencies and the two permission object ids for viewing persons and org unit settings to the
 * base. The overrides supply JSON metadata for one item and for a page.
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
/// Gets all items of person value collection 3, except soft deleted items.
/// </summary>
[ApiController]
[Route("middleware/V1/persons/valueCollections/3/values")]
public sealed class PersonValueCollection3Controller
    : ValueCollectionControllerBase<
        IPersonReserveWm3Manager, PersonReserveWm3, LabeledValueDto>
{
    /// <summary>
    /// <inheritdoc cref="PersonValueCollection3Controller"/>
    /// </summary>
    public PersonValueCollection3Controller(
        IApiEnvironment apiEnvironment,
        IPersonReserveWm3Manager dataManager,
        IBenutzergruppeBerechtigungenManager benutzergruppeBerechtigungenManager)
   : base(apiEnvironment, dataManager, benutzergruppeBerechtigungenManager,
          [BerechtigungsobjektId.PersonenAnzeigen,
           BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen])
    {
    }

    /// <summary>
    /// Returns metadata for one LabeledValueDto, the DTO type given to the base.
    /// </summary>
    protected override JsonTypeInfo<LabeledValueDto> TypeInfoSingleResult
    {
        get
        {
            return SerializerContext.LabeledValueDto;
        }
    }

    /// <summary>
    /// Returns metadata for a CollectionOf page of LabeledValueDto.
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
