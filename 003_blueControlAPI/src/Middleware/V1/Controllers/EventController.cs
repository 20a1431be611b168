/*
 * Serves read-only HTTP endpoints that list events or fetch one by id, limited to what the
 * caller's view permissions allow. GetQueryableForPermissions turns the permissions the user holds
 * into a filtered event query, or into null when none apply, and both endpoints answer null with
 * 403. GetItems projects the query to DTOs, applies optional query-string filters, orders the rows
 * and pages them, while GetById looks up a single id. Each returned DTO then passes through
 * FinalizeDtoContents, which fills in detail text from the providers resolved in the constructor.
 */
using System.Net.Mime;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.DataManager.Events.Details;
using blueControlAPI.Interface.General;
using blueControlAPI.Middleware.V1.DTOs;
using LinqKit;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using IEventDetailDataProvider = blueControlAPI.Interface.DataManager.Events.Details.IEventDetailDataProvider;
using EventCategory = blueControlAPI.Middleware.V1.DTOs.EventCategory;

namespace blueControlAPI.Middleware.V1.Controllers;



[ApiController]
[Route("middleware/V1/events")]
public sealed class EventController : MiddlewareControllerBase
{
    /// <summary>
    /// Resolved once per controller instance; their order matters because FinalizeDtoContents uses
    /// the first provider that claims an event.
    /// </summary>
    private readonly IReadOnlyList<IEventDetailDataProvider> _detailDataManagers;
    
    
    public EventController(IApiEnvironment apiEnvironment, IEventManager dataManager,
        IBenutzergruppeBerechtigungenManager berechtigungsManager) :
        base(apiEnvironment)
    {
        DataManager = dataManager;
        BerechtigungsManager = berechtigungsManager;
        _detailDataManagers = apiEnvironment.ResolveServices<IEventDetailDataProvider>().AsReadOnlyList();
    }

    private IEventManager DataManager { get; }
    private IBenutzergruppeBerechtigungenManager BerechtigungsManager { get; }
    
    /// <summary>
    /// Each of these six permissions maps to at least one branch in GetQueryableForPermissions, so
    /// holding any of them grants some view of events.
    /// </summary>
    private static readonly IReadOnlyCollection<BerechtigungsobjektId> BerechtigungsobjektIdsAnzeigen = new[]
    {
        BerechtigungsobjektId.TuerenBuchungenAnzeigen,
        BerechtigungsobjektId.PersonenBuchungenAnzeigen,
        BerechtigungsobjektId.SchliessmedienBuchungenAnzeigen,
        BerechtigungsobjektId.TuerkomponentenBuchungenAnzeigen,
        BerechtigungsobjektId.ProtokollePersonenBuchungenAnzeigen,
        BerechtigungsobjektId.ProtokolleTuerBuchungenAnzeigen
    };
    /// <summary>
    /// Returns null when no listed permission is held, the unfiltered base query when all six are
    /// held, and otherwise events matching any permitted area. For example, holding only
    /// PersonenBuchungenAnzeigen keeps just events whose Person appears in the person manager's
    /// base query.
    /// </summary>
    IQueryable<Event>? GetQueryableForPermissions()
    {
        //Eventabfrage muss nach den vergebenen Rechten des Benutzers eingeschränkt werden.
        //Je nachdem welches Recht er für die einzelnen Bereiche (Türen/Personen/Identmedien)
        //angezeigt werden.

        var activeRights = BerechtigungsobjektIdsAnzeigen
            .Where(BerechtigungsManager.IsBenutzerBerechtigt)
            .ToHashSet();
        
        if (activeRights.Count == 0)
        {
            return null; // No permissions to view events - 403 Forbidden
        }
        
        var queryable = DataManager.EntityQueryBase;

        // With every right held no predicate is built, so events with no door, person, medium or
        // component are returned here but would not pass the predicate below.
        if (activeRights.Count == BerechtigungsobjektIdsAnzeigen.Count)
        {
            return queryable;
        }

        // Starts as false so that each Or only widens the set; because every held right triggers a
        // branch, at least one Or always runs.
        var predicate = LinqKit.PredicateBuilder.New<Event>(false);

        if (activeRights.Contains(BerechtigungsobjektId.TuerenBuchungenAnzeigen)
            || activeRights.Contains(BerechtigungsobjektId.ProtokolleTuerBuchungenAnzeigen))
        {
            var tueren =  ApiEnvironment.ResolveService<ITuerenManager>().EntityQueryBase;
            // Restricts to doors present in the door manager's own base query, so that manager's
            // visibility rules carry over to events.
            predicate.Or(@event => @event.Tuer != null && tueren.Contains(@event.Tuer));
        }

        if (activeRights.Contains(BerechtigungsobjektId.PersonenBuchungenAnzeigen)
            || activeRights.Contains(BerechtigungsobjektId.ProtokollePersonenBuchungenAnzeigen))
        {
            var personen = ApiEnvironment.ResolveService<IPersonManager>().EntityQueryBase;
            predicate.Or(@event => @event.Person != null && personen.Contains(@event.Person));
        }
            
        if (activeRights.Contains(BerechtigungsobjektId.SchliessmedienBuchungenAnzeigen))
        {
            var identmedien = ApiEnvironment.ResolveService<ISchliessmedienManager>().EntityQueryBase;
            predicate.Or(@event => @event.Schliessmedium != null && identmedien.Contains(@event.Schliessmedium));
        }

        if (activeRights.Contains(BerechtigungsobjektId.TuerkomponentenBuchungenAnzeigen))
        {
            var tuerkomponenten = ApiEnvironment.ResolveService<ITuerkomponentenManager>().EntityQueryBase;
            predicate.Or(@event => @event.Tuerkomponente != null
                                   && tuerkomponenten.Contains(@event.Tuerkomponente));
        }
        // The LinqKit starter converts to an expression here, so the combined filter stays part of
        // the database query.
        return queryable.Where(predicate);
    }
    
    [HttpGet(Order = 10)]
    [DatenschutzActive]
    public async Task<Results<JsonOkResult<CollectionOf<EventDto>>, ForbidHttpResult>>
        GetItems([FromQuery] DateTime? fromTimestamp, [FromQuery] DateTime? untilTimestamp,
            [FromQuery] List<EventType> eventTypes, [FromQuery] List<EventCategory> eventCategories,
            [FromQuery] List<long> doorIds, [FromQuery] List<long> personIds, [FromQuery] List<long> identmediumIds,
            [FromQuery] List<long> doorComponentIds, [FromQuery] int skip = 0, [FromQuery] int take = -1,
            [FromQuery] bool includeTotalCount = true)
    {
        var query = GetQueryableForPermissions();
        if (query == null)
        {
            return TypedResults.Forbid();
        }
        
        // Projection happens first, so the filters below work on DTO properties; empty lists and
        // missing timestamps add no condition.
        var orderedQuery = query.SafeProjectTo<Event, EventDto>(ApiEnvironment.Mapper)
            .IfHasValueThenWhere(fromTimestamp, fromTimestamp => e => e.Timestamp >= fromTimestamp)
            .IfHasValueThenWhere(untilTimestamp, untilTimestamp => e => e.Timestamp <= untilTimestamp)
            .IfNotEmptyThenWhere(eventTypes, eventTypes => e => eventTypes.Contains(e.EventType))
            .IfNotEmptyThenWhere(eventCategories, eventCategories => e => eventCategories.Contains(e.EventCategory))
            .IsOneOfIfSet(e => e.DoorId, doorIds)
            .IsOneOfIfSet(e => e.PersonId, personIds)
            .IsOneOfIfSet(e => e.IdentmediumId, identmediumIds)
            .IsOneOfIfSet(e => e.DoorComponentId, doorComponentIds)
            .OrderBy(e => e.Timestamp).ThenBy(e => e.Id);
        var result = await CollectionOf<EventDto>.FromQueryableAsync(orderedQuery, skip, take, includeTotalCount);

        // Details are resolved only for the page actually returned, not for every matching event.
        foreach (var record in result.Data)
        {
            FinalizeDtoContents(record);
        }
        return TypedResults.Ok(result, MiddlewareControllerBase.SerializerContext.CollectionOfEventDto);
    }

    [HttpGet("{id}", Order = 10)]
    [DatenschutzActive]
    [ProducesResponseType<StandardErrorDto>(404, MediaTypeNames.Application.Json)]
    public async Task<Results<JsonOkResult<EventDto>, ForbidHttpResult>> GetById(long id)
    {
        // The null-conditional keeps null as the marker for missing permissions, so projection is
        // skipped when the user may not view events.
        var query = GetQueryableForPermissions()?.SafeProjectTo<Event, EventDto>(ApiEnvironment.Mapper);
        if (query == null)
        {
            return TypedResults.Forbid();
        }
        // An event that exists but is filtered out by permissions throws the same ObjectIsNull as
        // an id that does not exist.
        var dbDto = await query.FirstOrDefaultAsync(e => e.Id == id) ?? throw new ObjectIsNull();
        FinalizeDtoContents(dbDto);
        return TypedResults.Ok(dbDto, MiddlewareControllerBase.SerializerContext.EventDto);
    }

    /// <summary>
    /// Only the first provider that reports responsibility for the event's type and code is used;
    /// if it returns null, Detail stays unset and no later provider is tried.
    /// </summary>
    private void FinalizeDtoContents(EventDto dto)
    {
        foreach (var provider in _detailDataManagers)
        {
            if (provider.IsResponsibleFor((EventId)dto.EventType, dto.EventCode) == false) continue;
            var result = provider.GetEventDetails(dto.Id, dto.EventPayload, dto.DetailInfoPayload);
            if (result == null)
            {
                return;
            }
            
            dto.Detail = new EventDto.EventDetail(result.Text, result.AdditionalText);
            return;
        }
    }
}
