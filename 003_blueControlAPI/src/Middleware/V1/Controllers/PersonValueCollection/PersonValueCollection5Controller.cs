/*
 * Serves the values of person value collection 5 at
 * middleware/V1/persons/valueCollections/5/values using ValueCollectionControllerBase with
 * IPersonReserveWm5Manager, PersonReserveWm5 and LabeledValueDto. The constructor hands its
 * dependencies and two permission object ids, for viewing persons and org unit settings, to the
 * base. The overrides give the JSON metadata for one item and for a page.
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
/// Gets all items of person value collection 5, except soft deleted items.
/// </summary>
[ApiController]
[Route("middleware/V1/persons/valueCollections/5/values")]
public sealed class PersonValueCollection5Controller
    : ValueCollectionControllerBase<
        IPersonReserveWm5Manager, PersonReserveWm5, LabeledValueDto>
{
    /// <summary>
    /// <inheritdoc cref="PersonValueCollection5Controller"/>
    /// </summary>
    public PersonValueCollection5Controller(
        IApiEnvironment apiEnvironment,
        IPersonReserveWm5Manager dataManager,
        IBenutzergruppeBerechtigungenManager benutzergruppeBerechtigungenManager)
   : base(apiEnvironment, dataManager, benutzergruppeBerechtigungenManager,
          [BerechtigungsobjektId.PersonenAnzeigen,
           BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen])
    {
    }

    /// <summary>
    /// Metadata for a single LabeledValueDto, the DTO type bound in the base.
    /// </summary>
    protected override JsonTypeInfo<LabeledValueDto> TypeInfoSingleResult
    {
        get
        {
            return SerializerContext.LabeledValueDto;
        }
    }

    /// <summary>
    /// Metadata for a CollectionOf page of LabeledValueDto.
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
