/*
 * Serves time profile headers at middleware/V1/timeProfiles through ValueCollectionControllerBase,
 * bound to IZeitprofilHeaderManager, ZeitprofilHeader and TimeProfileDto. It adds GET
 * {parentId}/intervals, which reads ZeitprofilTagesliste rows through a second manager, keeps
 * those belonging to one header, projects them to TimeProfileIntervalsDto, orders them by Number
 * and returns one page. The FinalizeDtoContents override runs Label and Description through
 * OptionallyTranslate.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Middleware.V1.DTOs;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using System.Text.Json.Serialization.Metadata;

namespace blueControlAPI.Middleware.V1.Controllers;

/// <summary>
/// Exposes time profile values.
/// </summary>
[ApiController]
[Route("middleware/V1/timeProfiles")]
public sealed class TimeProfileController
    : ValueCollectionControllerBase<
        IZeitprofilHeaderManager, ZeitprofilHeader, TimeProfileDto>
{
    /// <summary>
    /// Only read by GetIntervalItems.
    /// </summary>
    private IZeitprofilTageslistenManager zeitprofilTageslistenManager;

    /// <summary>
    /// The base receives only the time profile view permission id; the day list manager is kept for
    /// the intervals endpoint.
    /// </summary>
    public TimeProfileController(IApiEnvironment apiEnvironment, IZeitprofilHeaderManager dataManager,
        IBenutzergruppeBerechtigungenManager berechtigungsManager, IZeitprofilTageslistenManager zeitprofilTageslistenManager)
        : base(apiEnvironment, dataManager, berechtigungsManager, [BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenZeitprofileAnzeigen])
    {
        this.zeitprofilTageslistenManager = zeitprofilTageslistenManager;
    }

    protected override JsonTypeInfo<TimeProfileDto> TypeInfoSingleResult
    {
        get
        {
            return SerializerContext.TimeProfileDto;
        }
    }

    protected override JsonTypeInfo<CollectionOf<TimeProfileDto>>
        TypeInfoCollectionResult
    {
        get
        {
            return SerializerContext.CollectionOfTimeProfileDto;
        }
    }


    /// <summary>
    /// Exposes definition intervals associated with a header item.
    /// </summary>
    [HttpGet("{parentId:long}/intervals")]
    public async Task<Results<
        JsonOkResult<CollectionOf<TimeProfileIntervalsDto>>, ForbidHttpResult>>
        GetIntervalItems(
        long parentId, int skip = default,
        int take = -1,
        bool includeTotalCount = true)
    {
        // With a null or empty permission list this check is skipped and the intervals are
        // returned without any permission test.
        if (BerechtigungsobjektIdsAnzeigen is not null
            && BerechtigungsobjektIdsAnzeigen.Count > 0)
        {
            // A single granted id is enough, and Any stops at the first one granted; if none is
            // granted, the request gets 403.
            if (!BerechtigungsobjektIdsAnzeigen.Any(
                BerechtigungsManager.IsBenutzerBerechtigt))
            {
                return TypedResults.Forbid();
            }
        }

        // The header filter runs on the entity before projection, and ordering by Number gives
        // skip and take a stable order. An unknown parentId yields an empty page, not a 404.
        IOrderedQueryable<TimeProfileIntervalsDto> dtoItemsQuery =
            zeitprofilTageslistenManager.EntityQueryBase
               .Where(e => e.ZeitprofilHeaderId == parentId)
               .SafeProjectTo<ZeitprofilTagesliste, TimeProfileIntervalsDto>(
                ApiEnvironment.Mapper)
               .OrderBy(e => e.Number)
               ;

        // skip, take and includeTotalCount are passed unchanged; FromQueryableAsync decides how
        // take = -1 is applied.
        CollectionOf<TimeProfileIntervalsDto> page =
            await CollectionOf<TimeProfileIntervalsDto>.FromQueryableAsync(
                dtoItemsQuery, skip, take, includeTotalCount);

        // The metadata is passed explicitly because this result type is not covered by the two
        // TypeInfo overrides.
        return TypedResults.Ok(page, SerializerContext
            .CollectionOfTimeProfileIntervalsDto);
    }


    /// <summary>
    /// Only these two text fields are translated; a new text field on TimeProfileDto needs its own
    /// line here.
    /// </summary>
    protected override void FinalizeDtoContents(TimeProfileDto dto)
    {
        dto.Label = OptionallyTranslate(dto.Label);
        dto.Description = OptionallyTranslate(dto.Description);
    }
}
