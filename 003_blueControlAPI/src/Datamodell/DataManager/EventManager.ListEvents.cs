/*
 * Lists, purges and unlinks stored event records. ListEventAsync builds one EF Core query that
 * eager-loads door, person, locking medium, component and Zkz navigations and adds each filter
 * only when its parameter is set. It then either pages in the database, or loads every match and
 * pages in memory when the sort key or relay filter needs values that only exist after DTO
 * mapping. EventToDTOAsync does that mapping with a detail data manager found per event. The
 * delete methods run in batches of 1000 rows tagged with the current user, and the two
 * StoreUnknownComponentEventAsync overloads turn tap or Zkz payload cases into strings before
 * forwarding.
 */
using System.Linq.Expressions;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.DataManager.Events.Details;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Resources;
using blueControlAPI.Worker.UpdateSettersSinks;
using blueControlAPI.WhComm;
using blueControlAPI.WhComm.Events;
using Microsoft.AspNetCore.Components;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager;

public partial class EventManager : BaseDataManager<Event, EventDTO>, IEventManager
{
    public async Task<PagedResult<EventDTO>> ListEventAsync(EventDTO.EventQueryParameters parameters)
    {
        // Nullable foreign keys are coalesced to 0 inside the filters, so an event whose door has
        // no group matches a group filter only if 0 is in the list. The e.Tuer and e.Person null
        // checks drop events without that navigation whenever a door or person filter is active.
        // The person-reference filter is skipped whenever any person filter is set, and the
        // component-reference filter likewise when TuerkomponenteId is set.
        var filteredQuery = EntityQueryBase
            .Include(e => e.Tuer!)
            .ThenInclude(tuer => tuer.Standort)
            .Include(e => e.Tuer!)
            .ThenInclude(tuer => tuer.Tuergruppe)
            .Include(e => e.Person!)
            .ThenInclude(person => person.Abteilung)
            .Include(e => e.Person!)
            .ThenInclude(person => person.Standort)
            .Include(e => e.Schliessmedium)
            .Include(e => e.Tuerkomponente)
            .Include(e => e.Zkz)
            .IfNotEmptyThenWhere(parameters.EventCategory,
                static eventCategory =>
                     e => eventCategory.Contains(e.EventCategory)
            )
            .IfNotEmptyThenWhere(parameters.EventId,
                static eventId => e => eventId.Contains(e.EventId)
            )
            .IfHasValueThenWhere(parameters.Berechtigt,
                static berechtigt => e => e.Berechtigt == berechtigt
            )
            .IsOneOfIfSet(e => e.TuerId, parameters.TuerId)
            .IfNotEmptyThenWhere(parameters.TuergruppeId,
                static tuergruppeId => e =>
                    e.Tuer != null && tuergruppeId.Contains(e.Tuer.TuergruppeId ?? 0)

            )
            .IfNotEmptyThenWhere(parameters.TuerStandortId,
                static tuerStandortId => e =>
                    e.Tuer != null && tuerStandortId.Contains(e.Tuer.StandortId)

            )
            .IfNotEmptyThenWhere(parameters.PersonAbteilungId,
                static personAbteilungId => e =>
                    e.Person != null && personAbteilungId.Contains(e.Person.AbteilungId ?? 0)

            )
            .IfNotEmptyThenWhere(
                parameters.PersonStandortId,
                static personStandortId => e =>
                    e.Person != null && personStandortId.Contains(e.Person.StandortId ?? 0)

            )
            .IsOneOfIfSet(e => e.PersonId, parameters.PersonId)

            // Nur wenn NICHTS im Filter: sonst funktionieren Navigation Filter nicht!
            .IfWhere(parameters != null
                     && parameters.NurMitPersonenBezug
                     && (parameters.PersonAbteilungId?.Count ?? 0) == 0
                     && (parameters.PersonStandortId?.Count ?? 0) == 0
                     && (parameters.PersonId?.Count ?? 0) == 0
                ,
                static () => e => e.PersonId != null
            )
            .IsOneOfIfSet(e => e.TuerkomponenteId, parameters.TuerkomponenteId)
            .IfWhere(parameters != null
                     && parameters.NurMitTuerkomponentenBezug
                     && (parameters.TuerkomponenteId?.Count ?? 0) == 0,
                static () => e => e.TuerkomponenteId != null
            )
            .IsOneOfIfSet(e => e.SchliessmediumId, parameters.SchliessmediumId)
            .ChainSpecialLogic(
                parameters,
                static (events, a) =>
                {
                    // The door number range applies only when both bounds are given. A single
                    // bound, or null parameters, leaves the query unchanged.
                    if ((a?.TuernummerMax) == null || (a.TuernummerMin == null))
                    {
                        return events;
                    }

                    var max = a.TuernummerMax.GetValueOrDefault();
                    var min = a.TuernummerMin.GetValueOrDefault();

                    // Both bounds are inclusive. For example, min 10 and max 20 keeps doors 10
                    // through 20 and drops events without a door.
                    return events.Where(e => e.Tuer != null && e.Tuer.Tuernummer >= min && e.Tuer.Tuernummer <= max);
                })
            .Where(e => e.UhrzeitErstellt >= parameters.DateTimeStart &&
                        e.UhrzeitErstellt <= parameters.DateTimeEnd)
            .IsOneOfIfSet(e => e.ZkzId, parameters.ZkzId)
            .ChainSpecialLogic(GetDetailFilter(parameters.DetailInfoFilter),
                static (events, predicate) => predicate != null ? events.Where(predicate) : events
            )
            ;

        // Vor Sortierung nach Details diese Angabe in das DbContext-Objekt Event mapen
        if (string.Equals("Details", parameters.SortBy, StringComparison.OrdinalIgnoreCase))
        {
            // Besides naming the entity property, this rename sends sorting by details down the
            // in-memory path below, because DetailInfo is one of the keys that skip database
            // paging.
            parameters.SortBy = "DetailInfo";
        }

        // Nachträgliches Filtern erfolgt, nachdem die Datenbankabfrage über den umgebenden DatabaseContext ausgeführt wurde
        if (string.IsNullOrEmpty(parameters.Relaisbezeichnung)
            && !string.Equals("Relaisbezeichnung", parameters.SortBy, StringComparison.OrdinalIgnoreCase)
            && !string.Equals("BitPayload", parameters.SortBy, StringComparison.OrdinalIgnoreCase)
            && !string.Equals("DetailInfo", parameters.SortBy, StringComparison.OrdinalIgnoreCase)
        )
        {
            // Fast path: sorting, paging and the optional total count are all done by the
            // database, so only one page of rows is loaded and mapped.
            var sliceResult = await filteredQuery.SliceAsync(parameters.Page, parameters.PageSize, parameters.SortBy,
                parameters.Sort, parameters.SkipTotal);

            // Events are mapped one after another. Each mapping may await its detail manager, so a
            // page costs one mapping per row.
            var dtoList = await sliceResult.list
                .ToAsyncEnumerable()
                .Select(EventToDTOAsync)
                .ToListAsync();

            return new PagedResult<EventDTO>(dtoList, parameters, sliceResult.totalCount);
        }

        // Slow path: every row matching the filters is loaded with no paging, so memory and time
        // grow with the number of matches, not with the page size.
        var list = await filteredQuery.ToListAsync();

        // The relay filter must run after mapping, because EventToDTOAsync fills Relaisbezeichnung
        // through the detail manager. Contains here is an ordinal, case-sensitive match on the DTO
        // string.
        var dtoListFilledWithDetailInfo = await list.ToAsyncEnumerable()
            .Select(EventToDTOAsync)
            .IfWhere(!string.IsNullOrEmpty(parameters.Relaisbezeichnung)
                , e => e.Relaisbezeichnung.Contains(parameters.Relaisbezeichnung!)
            )
            .ToListAsync();

        // Sorting by SortBy and paging now happen in memory on the mapped DTOs, using the same
        // parameters as the fast path.
        var result =
            await dtoListFilledWithDetailInfo.AsAsyncQueryable().GetPagedResultAsync(parameters);

        return result;
    }

    /// <summary>
    /// The relay name is filled on the entity before Mapper.Map, so the mapped DTO carries it.
    /// Without a detail manager, Details stays null and no relay name is filled.
    /// </summary>
    private async ValueTask<EventDTO> EventToDTOAsync(Event @event, CancellationToken cancellationToken = default)
    {
        var detailDataManager = FindDetailDataManager(@event);
        if (detailDataManager != null)
        {
            await detailDataManager.FillRelaisbezeichnungAsync(@event);
        }

        var dto = Mapper.Map<EventDTO>(@event);
        // Renders the raw payload as a bit string with groups separated by spaces.
        dto.BitPayload = ByteArray.ToBitString(@event.EventPayload, " ");

        dto.Details = detailDataManager?.GetEventDetails(@event.Id, @event.EventPayload, @event.DetailInfoPayload);
        return dto;
    }

    /// <summary>
    /// Events are kept but unlinked from the person by setting PersonId to null, in batches of
    /// 1000.
    /// </summary>
    public async Task DeletePersonFromEventsAsync(long personId)
    {
        var query = EntityDbSet.Where(it => it.PersonId == personId);

        await DbContext.ExecuteUpdateBatchedAsync(query, 1000, ApiEnvironment.GetUser(),
            setPropertyCalls: static sink => sink.SetProperty(e => e.PersonId, default(long?)));
    }

    public async Task DeleteZkzFromEventsAsync(long zkzId)
    {
        // First, events whose only link is this Zkz (no component, no locking medium) are deleted.
        var query = EntityDbSet.Where(it =>
            it.ZkzId == zkzId
            && it.TuerkomponenteId == null
            && it.SchliessmediumId == null
        );

        await DbContext.ExecuteDeleteBatchedAsync(query, 1000, ApiEnvironment.GetUser());

        // Then the remaining events of this Zkz keep their other links and only lose ZkzId. If the
        // two steps were swapped, the delete would find no rows, because the update would already
        // have cleared ZkzId.
        query = EntityDbSet.Where(e => e.ZkzId == zkzId);
        await DbContext.ExecuteUpdateBatchedAsync(query, 1000, ApiEnvironment.GetUser(),
            setPropertyCalls: static sink => sink.SetProperty(e => e.ZkzId, default(long?)));
    }

    public async Task<long> DeleteScheduledEventDataAsync()
    {
        try
        {
            var systemeinstellungenManager = ApiEnvironment.ResolveService<ISystemeinstellungenManager>();

            var dateTimeHelper = ApiEnvironment.ResolveService<IDateTimeHelper>();
            var systemeinstellungenData = await systemeinstellungenManager.GetSystemeinstellungenAsync();

            // The cutoff comes from the configured interval type and value. Events whose Erstellt
            // is strictly earlier are removed, which is a different column from the
            // UhrzeitErstellt that the list filter uses.
            var deletionDateTime =
                dateTimeHelper.SubtractZeitIntervalltypDate(systemeinstellungenData.BewegungsdatenDeleteIntervalltyp,
                    systemeinstellungenData.BewegungsdatenDeleteValue);
            var query = EntityDbSet
                .Where(tkEvent => tkEvent.Erstellt < deletionDateTime);

            // Returns the number of deleted rows reported by the batched delete.
            var numberOfDeletedEvents = await DbContext.ExecuteDeleteBatchedAsync(query, 1000, ApiEnvironment.GetUser());

            return numberOfDeletedEvents;
        }
        catch (Exception ex)
        {
            // The exception is passed to ExceptionHandler and then rethrown unchanged, so callers
            // still see the failure.
            ExceptionHandler.HandleException(ex);
            throw;
        }
    }

    public async Task StoreUnknownComponentEventAsync(TapEvents @event, long eventId, uint? unknownIdentmediumWhId,
        uint? unknownTuerkomponenteComponentId, long? knownTuerkomponenteId, ICommTapEvent? detailPayload
    )
    {
        // Tap events identify an unknown component by its component id, so the door number
        // argument is null.
        await StoreUnknownComponentEventAsync(
            eventId,
            unknownIdentmediumWhId,
            unknownTuerkomponenteComponentId,
            null,
            knownTuerkomponenteId,
            blueControl.Interceptors.DataModelEnumExtensions.ToStringPayloadOneofCase2(@event.PayloadCase),
            detailPayload
        );
    }

    public async Task StoreUnknownComponentEventAsync(ZkzEvents @event, long eventId, uint? unknownIdentmediumWhId,
        uint? unknownTuerkomponenteDoorNumber, long? knownTuerkomponenteId, ICommZkzEvent? detailPayload)
    {
        // Zkz events identify an unknown component by door number instead, so the component id
        // argument is null.
        await StoreUnknownComponentEventAsync(
            eventId,
            unknownIdentmediumWhId,
            null,
            unknownTuerkomponenteDoorNumber,
            knownTuerkomponenteId,
            blueControl.Interceptors.DataModelEnumExtensions.ToStringPayloadOneofCase3(@event.PayloadCase),
            detailPayload
        );
    }
}
