/*
 * Serves the values of person value collection 1 at the route
 * middleware/V1/persons/valueCollections/1/values by binding ValueCollectionControllerBase to
 * IPersonReserveWm1Manager, the PersonReserveWm1 entity and LabeledValueDto. The constructor
 * passes the environment, the data manager, the permission manager and two permission object ids
 * to the base. The two property overrides supply the JSON metadata for one item and for a page of
 * items.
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
/// Gets items of person value collection 1, except soft deleted items.
/// </summary>
[ApiController]
[Route("middleware/V1/persons/valueCollections/1/values")]
public sealed class PersonValueCollection1Controller
    : ValueCollectionControllerBase<
        IPersonReserveWm1Manager, PersonReserveWm1, LabeledValueDto>
{
    /// <summary>
    /// <inheritdoc cref="PersonValueCollection1Controller"/>
    /// </summary>
    public PersonValueCollection1Controller(
        IApiEnvironment apiEnvironment,
        IPersonReserveWm1Manager dataManager,
        IBenutzergruppeBerechtigungenManager benutzergruppeBerechtigungenManager)
   : base(apiEnvironment, dataManager, benutzergruppeBerechtigungenManager,
          [BerechtigungsobjektId.PersonenAnzeigen,
           BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen])
    {
    }

    /// <summary>
    /// Returns metadata for LabeledValueDto, the third type argument of the base, so the override
    /// type-checks.
    /// </summary>
    protected override JsonTypeInfo<LabeledValueDto> TypeInfoSingleResult
    {
        get
        {
            return SerializerContext.LabeledValueDto;
        }
    }

    /// <summary>
    /// Metadata for the paged CollectionOf wrapper around the same DTO type.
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
