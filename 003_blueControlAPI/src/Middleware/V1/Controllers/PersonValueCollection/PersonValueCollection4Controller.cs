/*
 * Serves the values of person value collection 4 at
 * middleware/V1/persons/valueCollections/4/values by binding ValueCollectionControllerBase to
 * IPersonReserveWm4Manager, PersonReserveWm4 and LabeledValueDto. The constructor passes the
 * environment, data manager, permission manager and two permission object ids to the base. The two
 * overrides provide JSON metadata for a single item and a paged collection.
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
/// Gets all items of person value collection 4, except soft deleted items.
/// </summary>
[ApiController]
[Route("middleware/V1/persons/valueCollections/4/values")]
public sealed class PersonValueCollection4Controller
    : ValueCollectionControllerBase<
        IPersonReserveWm4Manager, PersonReserveWm4, LabeledValueDto>
{
    /// <summary>
    /// <inheritdoc cref="PersonValueCollection4Controller"/>
    /// </summary>
    public PersonValueCollection4Controller(
        IApiEnvironment apiEnvironment,
        IPersonReserveWm4Manager dataManager,
        IBenutzergruppeBerechtigungenManager benutzergruppeBerechtigungenManager)
   : base(apiEnvironment, dataManager, benutzergruppeBerechtigungenManager,
          [BerechtigungsobjektId.PersonenAnzeigen,
           BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen])
    {
    }

    /// <summary>
    /// Metadata for one LabeledValueDto, matching the base's third type argument.
    /// </summary>
    protected override JsonTypeInfo<LabeledValueDto> TypeInfoSingleResult
    {
        get
        {
            return SerializerContext.LabeledValueDto;
        }
    }

    /// <summary>
    /// Metadata for the CollectionOf wrapper used for pages of the DTO.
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
