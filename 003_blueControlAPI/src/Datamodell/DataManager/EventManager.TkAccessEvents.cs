/*
 * Stores access events reported by one door component, identified by its LanbeNex number, with one
 * method for standard access events and one for free-choice-of-locker events. Both follow the same
 * path: resolve the door component, open a transaction if needed, and then for each event fix an
 * implausible creation time, resolve the identmedium, and build an Event row. Open-door events
 * either update a duplicate already stored or are added, saved, given their payload details and
 * passed to webhooks. A per-call dictionary keyed by access medium id skips media whose event
 * logging is disabled, and the transaction is committed after the loop and always disposed.
 */
using System.Buffers.Binary;
using System.Text.Json;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.DataManager.Events.Details;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.WhComm.Bxp;
using Microsoft.AspNetCore.SignalR;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.EntityFrameworkCore.Storage.Json;
using Microsoft.VisualStudio.Threading;

namespace blueControlAPI.Datamodell.DataManager
{
    public partial class EventManager : BaseDataManager<Event, EventDTO>, IEventManager
    {
        /// <summary>
        /// store the given access events
        /// </summary>
        /// <param name="accessEvents">events to store</param>
        /// <param name="tuerkomponenteLanbeNex">Tuerkomponente LanbeNex</param>
        /// <returns>amount of stored events</returns>
        public async Task<int> StoreTkAccessStandardEventsAsync(
            IReadOnlyList<TkAccessEvent.Types.AccessStandardEvent> accessEvents,
            uint tuerkomponenteLanbeNex
        )
        {
            // An empty list returns 0 before any service is resolved or any transaction is opened.
            if (accessEvents.Count == 0)
                return 0;

            var tuerkomponentenManager = this.ApiEnvironment.ResolveService<ITuerkomponentenManager>();
            var tuerkomponente = await tuerkomponentenManager.GetByLanbeNexAsync(tuerkomponenteLanbeNex);

            // Without a known door component no event can be linked to a TuerkomponenteId, so the
            // whole batch is logged and dropped with a result of 0.
            if (tuerkomponente == null)
            {
                this.LogCantStoreAccessStandardEvents(tuerkomponenteLanbeNex);
                return 0;
            }

            // Maps AccessMediumId to whether logging is disabled for that medium; only true
            // entries let later events of the same medium skip the identmedium lookup, while false
            // entries are looked up again.
            var eventIdDict = new Dictionary<int, bool>(accessEvents.Count);
            var eventTkAccessStandardManager = this.ApiEnvironment.ResolveService<IEventTkAccessStandardDataManager>();

            // The returned transaction object may be null; commit and dispose below act only when
            // one was returned here.
            var db = await this.BeginTransactionIfNeededAsync(true);
            int storedCount = 0;
            try
            {
                foreach (var eventToStore in accessEvents)
                {
                    // A medium already found to have logging disabled is skipped here without
                    // another GetEventIdentmediumInfoAsync call.
                    if (eventIdDict.TryGetValue(eventToStore.AccessMediumId, out var disableEventLogging) && disableEventLogging)
                        continue;

                    DateTime creatingUtcTime = eventToStore.Header.UhrzeitEventErstellt.ToDateTime();
                    DateTime uhrzeitAbgefragt = eventToStore.Header.UhrzeitEventAbgeholt.ToDateTime();
                    // Only a creation year after the current UTC year counts as invalid: a year
                    // one past now is replaced, while any past year, however old, is kept.
                    var uhrzeitErstelltInvalid = creatingUtcTime.Year > _timeProvider.GetUtcNow().Year;
                    if (uhrzeitErstelltInvalid)
                    {
                        // if we can't trust the event-creating-time, we simply replace it with the access time
                        creatingUtcTime = uhrzeitAbgefragt;
                        Logger.LogWarning("Event creationdate too old, range from 1970. Set value to: {CreatingTime}", creatingUtcTime);
                    }

                    // The identmedium is resolved with the corrected creation time, so an event
                    // with an invalid time is matched at its fetch time.
                    var identmediumInfo = await GetEventIdentmediumInfoAsync(eventToStore, creatingUtcTime);
                    // The result is cached per medium before the skip, so every later event of
                    // this medium in the batch stops at the check above.
                    disableEventLogging = identmediumInfo.Case == EventIdentmediumInfo.IdentmediumCase.ExistingWithEventLoggingDisabled;
                    eventIdDict[eventToStore.AccessMediumId] = disableEventLogging;
                    if (disableEventLogging)
                        continue;

                    // For an Auto identmedium no attempt count is kept, so both the new row and
                    // any duplicate update carry null.
                    uint? numberOfAccessAttempts = identmediumInfo.Case != EventIdentmediumInfo.IdentmediumCase.Auto ?
                        eventToStore.NumberOfAccessAttempts :
                        null;
                    // Berechtigt is true when the door is to be opened or closed; the payload
                    // bytes are copied in raw for the detail managers.
                    var eventToAdd = new Event()
                    {
                        EventCode = eventToStore.Header.EventCode,
                        EventPayload = eventToStore.EventPayload.ToByteArray(),
                        EventId = (EventId)eventToStore.Header.EventType,
                        EventGlobalerCounter = eventToStore.Header.GlobalEventCounter,
                        EventGruppenId = eventToStore.Header.EventGroup,
                        SensorErgebnis = (SensorResult)eventToStore.Header.SensorResult,
                        Berechtigt = eventToStore.AccessInfo.DoorWillBeOpened || eventToStore.AccessInfo.DoorWillBeClosed,
                        UhrzeitErstellt = creatingUtcTime,
                        UhrzeitAbgefragt = uhrzeitAbgefragt,
                        TuerkomponenteId = tuerkomponente.Id,
                        TuerId = tuerkomponente.TuerId,
                        UhrzeitUngueltig = uhrzeitErstelltInvalid,
                        EventCategory = EventCategory.Access,
                        AnzahlSchliessungen = numberOfAccessAttempts,
                    };
                    // Identmedium data is applied before the open-door check, so the duplicate
                    // lookup below and the stored row see the same identmedium fields.
                    EnrichEventByEventIdentmediumInfo(eventToAdd, identmediumInfo);

                    if (eventToAdd is { EventId: EventId.Access, EventCode: (int)TkAccessEventCode.Standard })
                    {
                        // Open-door events need a known identmedium to be matched. Events without
                        // a medium id and unknown media are logged and dropped instead of being stored.
                        switch (identmediumInfo.Case)
                        {
                            // None and Unknown both leave no IdentmediumId, which the duplicate
                            // lookup below dereferences with Value.
                            case EventIdentmediumInfo.IdentmediumCase.None:
                            case EventIdentmediumInfo.IdentmediumCase.Unknown:
                                Logger.LogError(
                                    "Can't store access event for unknown identmedium with WhSchliessmediumId {accessMediumId}." + Environment.NewLine +
                                    "Event:{accessEvent}",
                                    eventToStore.AccessMediumId,
                                    JsonSerializer.Serialize(eventToStore)
                                );
                                continue;
                        }

                        // With a valid creation time a duplicate is matched by that time; with an
                        // invalid one the time is unusable, so the attempt count is passed instead
                        // and the time is null.
                        var existingEvent = await eventTkAccessStandardManager.GetTkAccessStandardEventDuplicateAsync(
                            true,
                            tuerkomponente.Id,
                            identmediumInfo.IdentmediumId!.Value,
                            eventToAdd.UhrzeitUngueltig ? null : creatingUtcTime,
                            eventToAdd.UhrzeitUngueltig ? numberOfAccessAttempts : null
                        );

                        // A found duplicate is never stored again; at most its missing attempt
                        // count is filled in.
                        if (existingEvent != null)
                        {
                            // Filling in is skipped when there is no new count or when either the
                            // detail record or its Event already has one, so an existing count is
                            // never overwritten.
                            if (numberOfAccessAttempts == null || existingEvent.AnzahlSchliessungen != null || existingEvent.Event.AnzahlSchliessungen != null)
                                continue;

                            // Both the detail record and its linked Event get the count, so they
                            // stay equal after the update.
                            existingEvent.AnzahlSchliessungen = numberOfAccessAttempts;
                            existingEvent.Event.AnzahlSchliessungen = numberOfAccessAttempts;

                            await eventTkAccessStandardManager.UpdateAsync(existingEvent.Id,
                                existingEvent,
                                false, ApiEnvironment.GetUserPrincipal()
                            );
                            continue;
                        }
                    }

                    DbContext.Add(eventToAdd);
                    // Saving per event, not once after the loop, writes this row before its
                    // payload details are stored and its webhooks are triggered.
                    await DbContext.SaveChangesAsync();

                    // Events for which no detail manager is found are stored without detail rows.
                    var storeDetailsManager = FindDetailPersistDataManager(eventToAdd);
                    if (storeDetailsManager != null)
                        await storeDetailsManager.StoreEventPayloadAsync(eventToAdd, eventToStore, DbContext, tuerkomponente.Id, identmediumInfo);

                    // Webhooks fire per event inside the loop, before the transaction is
                    // committed.
                    await TriggerWebhooksAsync(eventToAdd);
                }

                // The commit covers every row added or updated in the loop; an exception thrown
                // earlier skips it.
                if (db != null)
                    await db.CommitAsync();

                storedCount = accessEvents.Count;
            }
            finally
            {
                // Disposal runs on success and on exception alike; with EF Core, disposing an
                // uncommitted transaction rolls it back.
                if (db != null)
                    await db.DisposeAsync();
            }

            return storedCount;
        }

        /// <summary>
        /// store the given access events
        /// </summary>
        /// <param name="accessEvents">events to store</param>
        /// <param name="tuerkomponenteLanbeNex">Tuerkomponente LanbeNex</param>
        /// <returns>amount of stored events</returns>
        public async Task<int> StoreTkAccessFreeChoiceOfLockerEventsAsync(
            IReadOnlyList<TkAccessEvent.Types.AccessFreeChoiceOfLockerEvent> accessEvents,
            uint tuerkomponenteLanbeNex
        )
        {
            // As in the standard variant, an empty list returns 0 without touching the database.
            if (accessEvents.Count == 0)
                return 0;

            var tuerkomponentenManager = this.ApiEnvironment.ResolveService<ITuerkomponentenManager>();
            var tuerkomponente = await tuerkomponentenManager.GetByLanbeNexAsync(tuerkomponenteLanbeNex);

            // An unknown LanbeNex drops the batch with its own log entry and a result of 0.
            if (tuerkomponente == null)
            {
                this.LogCantStoreAccessFreeChoiceOfLockerEvents(tuerkomponenteLanbeNex);
                return 0;
            }

            // Same per-medium cache of disabled logging as the standard variant, local to this
            // call.
            var eventIdDict = new Dictionary<int, bool>(accessEvents.Count);
            var eventTkAccessFreeChoiceOfLockerManager = this.ApiEnvironment.ResolveService<IEventTkAccessFreeChoiceOfLockerDataManager>();

            // Commit and dispose below apply only if a transaction object is returned here.
            var db = await this.BeginTransactionIfNeededAsync(true);
            int storedCount = 0;
            try
            {
                foreach (var eventToStore in accessEvents)
                {
                    if (eventIdDict.TryGetValue(eventToStore.AccessMediumId, out var disableEventLogging) && disableEventLogging)
                        continue;

                    DateTime creatingUtcTime = eventToStore.Header.UhrzeitEventErstellt.ToDateTime();
                    DateTime uhrzeitAbgefragt = eventToStore.Header.UhrzeitEventAbgeholt.ToDateTime();
                    // The rule for an implausible year is the same as in the standard variant, but
                    // the replacement here is not logged.
                    var uhrzeitErstelltInvalid = creatingUtcTime.Year > _timeProvider.GetUtcNow().Year;
                    if (uhrzeitErstelltInvalid)
                    {
                        // if we can't trust the event-creating-time, we simply replace it with the access time
                        creatingUtcTime = uhrzeitAbgefragt;
                    }

                    // Resolution uses the corrected time, so invalid-time events are matched at
                    // their fetch time.
                    var identmediumInfo = await GetEventIdentmediumInfoAsync(eventToStore, creatingUtcTime);
                    disableEventLogging = identmediumInfo.Case == EventIdentmediumInfo.IdentmediumCase.ExistingWithEventLoggingDisabled;
                    eventIdDict[eventToStore.AccessMediumId] = disableEventLogging;
                    if (disableEventLogging)
                        continue;

                    // The Auto flag is kept in a variable because the duplicate handling below
                    // also tests it.
                    var isAutoIdentmedium = identmediumInfo.Case == EventIdentmediumInfo.IdentmediumCase.Auto;
                    uint? numberOfAccessAttempts = !isAutoIdentmedium ?
                        eventToStore.NumberOfAccessAttempts :
                        null;
                    // The row differs from the standard variant only in
                    // EventCategory.FreeChoiceOfLocker.
                    var eventToAdd = new Event()
                    {
                        EventPayload = eventToStore.EventPayload.ToByteArray(),
                        EventCode = eventToStore.Header.EventCode,
                        EventId = (EventId)eventToStore.Header.EventType,
                        EventGlobalerCounter = eventToStore.Header.GlobalEventCounter,
                        EventGruppenId = eventToStore.Header.EventGroup,
                        SensorErgebnis = (SensorResult)eventToStore.Header.SensorResult,
                        Berechtigt = eventToStore.AccessInfo.DoorWillBeOpened || eventToStore.AccessInfo.DoorWillBeClosed,
                        UhrzeitErstellt = creatingUtcTime,
                        UhrzeitAbgefragt = uhrzeitAbgefragt,
                        TuerkomponenteId = tuerkomponente.Id,
                        TuerId = tuerkomponente.TuerId,
                        UhrzeitUngueltig = uhrzeitErstelltInvalid,
                        EventCategory = EventCategory.FreeChoiceOfLocker,
                        AnzahlSchliessungen = numberOfAccessAttempts,
                    };
                    // Identmedium fields are set before the open-door check and the duplicate
                    // lookup.
                    EnrichEventByEventIdentmediumInfo(eventToAdd, identmediumInfo);

                    // Code 4 is compared literally here, where the standard variant uses
                    // TkAccessEventCode.Standard.
                    if (eventToAdd is { EventId: EventId.Access, EventCode: 4 })
                    {
                        // Events whose medium is None or Unknown have no IdentmediumId and are
                        // logged with their serialized content, then skipped.
                        switch (identmediumInfo.Case)
                        {
                            case EventIdentmediumInfo.IdentmediumCase.None:
                            case EventIdentmediumInfo.IdentmediumCase.Unknown:
                                Logger.LogError(
                                    "Can't store free choice of locker access event for unknown identmedium with WhSchliessmediumId {accessMediumId}." + Environment.NewLine +
                                    "Event:{accessEvent}",
                                    eventToStore.AccessMediumId,
                                    JsonSerializer.Serialize(eventToStore)
                                );
                                continue;
                        }

                        // Same matching rule as the standard variant: creation time when valid,
                        // otherwise the attempt count.
                        var existingEvent = await eventTkAccessFreeChoiceOfLockerManager.GetTkAccessFreeChoiceOfLockerEventDuplicateAsync(
                            true,
                            tuerkomponente.Id,
                            identmediumInfo.IdentmediumId!.Value,
                            eventToAdd.UhrzeitUngueltig ? null : creatingUtcTime,
                            eventToAdd.UhrzeitUngueltig ? numberOfAccessAttempts : null
                        );

                        if (existingEvent != null)
                        {
                            // An Auto medium has no count to add, and a duplicate is left alone
                            // only when both its detail record and its Event have a count; if just
                            // one has it, both are set to the new value.
                            if (isAutoIdentmedium || (existingEvent.AnzahlSchliessungen != null && existingEvent.Event.AnzahlSchliessungen != null))
                                continue;

                            existingEvent.AnzahlSchliessungen = numberOfAccessAttempts;
                            existingEvent.Event.AnzahlSchliessungen = numberOfAccessAttempts;

                            // The update is written with the current user principal and replaces
                            // the duplicate instead of adding a new row.
                            await eventTkAccessFreeChoiceOfLockerManager.UpdateAsync(existingEvent.Id,
                                existingEvent,
                                false, ApiEnvironment.GetUserPrincipal()
                            );
                            continue;
                        }
                    }

                    DbContext.Add(eventToAdd);
                    // This save passes ApiEnvironment.GetUser(), unlike the standard variant's
                    // parameterless call.
                    await DbContext.SaveChangesAsync(ApiEnvironment.GetUser());

                    // The detail manager receives the saved row, the raw event, the context and
                    // the identmedium info.
                    var storeDetailsManager = FindDetailPersistDataManager(eventToAdd);
                    if (storeDetailsManager != null)
                        await storeDetailsManager.StoreEventPayloadAsync(eventToAdd, eventToStore, DbContext, tuerkomponente.Id, identmediumInfo);

                    // Webhooks run per stored event, before the commit below.
                    await TriggerWebhooksAsync(eventToAdd);
                }

                // Only a transaction opened by this call is committed here.
                if (db != null)
                    await db.CommitAsync();

                storedCount = accessEvents.Count;
            }
            finally
            {
                // Runs even after an exception, so an uncommitted transaction is disposed and
                // rolled back.
                if (db != null)
                    await db.DisposeAsync();
            }

            return storedCount;
        }
    }
}
