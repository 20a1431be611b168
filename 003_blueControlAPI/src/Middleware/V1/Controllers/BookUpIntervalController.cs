/*
 * Serves AufbuchIntervall records as BookUpIntervalDto under the middleware/V1/bookUpIntervals
 * route. It gives the generic ValueCollectionControllerBase the interval manager, one
 * BerechtigungsobjektId and the matching JSON metadata, and it passes the DTO's Label and
 * Description through OptionallyTranslate.
 */
using System.Linq.Expressions;
using System.Text.Json.Serialization.Metadata;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Middleware.V1.DTOs;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Middleware.V1.Controllers;

/// <summary>
/// The id list given to the base holds only EinstellungenVirtuellesNetzAnzeigen. The company, cost
/// center, country and department controllers all list PersonenAnzeigen as well.
/// </summary>
[ApiController]
[Route("middleware/V1/bookUpIntervals")]
public sealed class BookUpIntervalController(IApiEnvironment apiEnvironment
                                           , IAufbuchIntervalleManager dataManager
                                           , IBenutzergruppeBerechtigungenManager berechtigungsManager)
    : ValueCollectionControllerBase<IAufbuchIntervalleManager, AufbuchIntervall, BookUpIntervalDto>(apiEnvironment
                                                                                                   , dataManager
                                                                                                   , berechtigungsManager
                                                                                                   , [BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenVirtuellesNetzAnzeigen])
{
    /// <summary>
    /// Uses the shared context's BookUpIntervalDto metadata so that single results are serialized
    /// with the type that matches the generic argument.
    /// </summary>
    protected override JsonTypeInfo<BookUpIntervalDto> TypeInfoSingleResult => MiddlewareControllerBase.SerializerContext.BookUpIntervalDto;

    /// <summary>
    /// Collection counterpart of the metadata above, used for CollectionOf&lt;BookUpIntervalDto&gt;
    /// responses.
    /// </summary>
    protected override JsonTypeInfo<CollectionOf<BookUpIntervalDto>> TypeInfoCollectionResult => MiddlewareControllerBase.SerializerContext.CollectionOfBookUpIntervalDto;

    /// <summary>
    /// Overrides the base hook so that only Label and Description are rewritten; every other DTO
    /// field keeps its mapped value.
    /// </summary>
    protected override void FinalizeDtoContents(BookUpIntervalDto dto)
    {
        dto.Label = OptionallyTranslate(dto.Label);
        dto.Description = OptionallyTranslate(dto.Description);
    }
}
