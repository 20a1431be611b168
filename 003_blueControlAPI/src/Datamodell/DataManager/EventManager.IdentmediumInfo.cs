/*
 * Works out which identification medium and person an incoming lock event belongs to, stores
 * events whose components cannot be matched, and hands finished events to webhooks. The
 * access-event overloads first call GetEventIdentmediumInfoAsync(uint?, DateTime) to look up the
 * medium at event time, then replace that result with an Auto or AnonymeProtokollierung info when
 * the access data manager predicates match. EnrichEventByEventIdentmediumInfo copies the resolved
 * medium and person onto the Event entity. TriggerWebhooksAsync loads the active webhooks once
 * into _aktiveWebhooks and queues a background task for each webhook whose filter the event
 * passes.
 */
using System.Text.Json;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DTO.Webhook;
using blueControlAPI.HostedServices.BackgroundTaskQueue.Tasks;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.WhComm;
using blueControlAPI.WhComm.Bxp;
using blueControlAPI.WhComm.Events;
using Google.Protobuf.WellKnownTypes;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager
{
    public partial class EventManager : BaseDataManager<Event, EventDTO>, IEventManager
    {
        /// <summary>
        /// Stores a record for an event whose identmedium or door component could not be matched;
        /// any of the unknown ids may be null, and knownTuerkomponenteId links the door component
        /// when it is known.
        /// </summary>
        private async Task StoreUnknownComponentEventAsync(long eventId, uint? unknownIdentmediumWhId, uint? unknownTuerkomponenteComponentId, uint? unknownTuerkomponenteDoorNumber, long? knownTuerkomponenteId, string payloadCase, object detailPayload)
        {
            // Wrapping the detail with its payload case name means the stored JSON tells which
            // event variant the detail object came from.
            var envelope = new { PayloadCase = payloadCase, Detail = detailPayload };
            var unknownComponent = new EventUnknownComponent
            {
                EventId = eventId,
                DetailPayload = JsonSerializer.Serialize(envelope, JsonSerializerOptions),
                UnknownIdentmediumWhId = unknownIdentmediumWhId,
                UnknownTuerkomponenteComponentId = unknownTuerkomponenteComponentId,
                UnknownTuerkomponenteDoorNumber = unknownTuerkomponenteDoorNumber,
                TuerkomponenteId = knownTuerkomponenteId
            };

            // The data manager is resolved from the service container at call time rather than
            // held in a field.
            var unknownComponentDataManager = ApiEnvironment.ResolveService<IEventUnknownComponentDataManager>();
            await unknownComponentDataManager.AddAsync(unknownComponent, ApiEnvironment.GetUserPrincipal(), false);
        }

        /// <summary>
        /// Gets the identmedium.
        /// </summary>
        /// <param name="accessEvent">The TkAccessStandardEvent.</param>
        /// <param name="eventCreated">The event created.</param>
        /// <returns>The identmedium.</returns>
        private async Task<EventIdentmediumInfo> GetEventIdentmediumInfoAsync(TkAccessEvent.Types.AccessStandardEvent accessEvent, DateTime eventCreated)
        {
            // The database lookup runs first, even when one of the checks below replaces its
            // result.
            var eventIdentmediumInfo = await GetEventIdentmediumInfoAsync((uint)accessEvent.AccessMediumId, eventCreated);
            /*In SEA-448 wurde das Alt-System gefixt (SEA-211) und um die anonyme Protokollierung und den auto. Dauerfreigabe-umschalten-Sonderfall erweitert.
             * Dadurch kann der identmedium Instanz trotzdem als geloggter nutzer zurückgegeben werde,
             * wodurch die Auto. Dauerfreigabe-umschalten- Events fehlerhaft werden bei neuen Berechtigungsgruppen, weshalb diese explizit überschrieben werden*/
            if (EventTkAccessStandardDataManager.IsAutoDauerfreigabeUmschaltungEvent(accessEvent.AccessMediumId, accessEvent.NumberOfAccessAttempts))
            {
                // Auto is checked before anonymous logging, so an event that matches both is
                // reported as Auto.
                return EventIdentmediumInfo.Auto((uint)accessEvent.AccessMediumId);
            }

            return EventTkAccessStandardDataManager.IsAnonymeProtokollierungEvent(accessEvent.AccessMediumId)
                ? EventIdentmediumInfo.AnonymeProtokollierung((uint)accessEvent.AccessMediumId)
                : eventIdentmediumInfo;
        }

        private async Task<EventIdentmediumInfo> GetEventIdentmediumInfoAsync(TkAccessEvent.Types.AccessFreeChoiceOfLockerEvent accessEvent, DateTime eventCreated)
        {
            var eventIdentmediumInfo = await GetEventIdentmediumInfoAsync((uint)accessEvent.AccessMediumId, eventCreated);
            // Same order as the standard variant: the AutoLock/AutoOpen switch wins over anonymous
            // logging, and otherwise the looked-up info is kept.
            return EventTkAccessFreeChoiceOfLockerDataManager.IsAutoUmschaltungEvent(accessEvent.AccessInfo.AutoLock, accessEvent.AccessInfo.AutoOpen) ? EventIdentmediumInfo.Auto((uint)accessEvent.AccessMediumId) :
                EventTkAccessFreeChoiceOfLockerDataManager.IsAnonymeProtokollierungEvent(accessEvent.AccessMediumId) ? EventIdentmediumInfo.AnonymeProtokollierung((uint)accessEvent.AccessMediumId) :
                eventIdentmediumInfo;
        }

        /// <summary>
        /// Only AccessStandard and AccessFreeChoiceOfLocker payloads can override the lookup; for
        /// any other payload case the looked-up info is returned unchanged.
        /// </summary>
        public async Task<EventIdentmediumInfo> GetEventIdentmediumInfoAsync(TransponderEvent transponderEvent, DateTime eventCreated)
        {
            var eventIdentmediumInfo = await GetEventIdentmediumInfoAsync(transponderEvent.IdMedium, eventCreated);
            if (transponderEvent is { PayloadCase: TransponderEvent.PayloadOneofCase.AccessStandard})
            {
                /*In SEA-448 wurde das Alt-System gefixt (SEA-211) und um die anonyme Protokollierung und den auto. Dauerfreigabe-umschalten-Sonderfall erweitert.
                Dadurch kann der identmedium Instanz trotzdem als geloggter nutzer zurückgegeben werde,
                wodurch die Auto. Dauerfreigabe-umschalten- Events fehlerhaft werden bei neuen Berechtigungsgruppen, weshalb diese explizit überschrieben werden*/
                if (EventTkAccessStandardDataManager.IsAutoDauerfreigabeUmschaltungEvent((int)transponderEvent.IdMedium, transponderEvent.AnzahlSchliessungen))
                {
                    return EventIdentmediumInfo.Auto(transponderEvent.IdMedium);
                }

                // The predicates take an int, so the unsigned medium id is cast here as in the
                // check above.
                if (EventTkAccessStandardDataManager.IsAnonymeProtokollierungEvent((int)transponderEvent.IdMedium))
                {
                    return EventIdentmediumInfo.AnonymeProtokollierung(transponderEvent.IdMedium);
                }
            }
            else if (transponderEvent is { PayloadCase: TransponderEvent.PayloadOneofCase.AccessFreeChoiceOfLocker} && EventTkAccessFreeChoiceOfLockerDataManager.IsAutoUmschaltungEvent(transponderEvent.AccessFreeChoiceOfLocker.AutoLock, transponderEvent.AccessFreeChoiceOfLocker.AutoOpen))
            {
                return EventIdentmediumInfo.Auto(transponderEvent.IdMedium);
            }
            else if (transponderEvent is { PayloadCase: TransponderEvent.PayloadOneofCase.AccessFreeChoiceOfLocker } &&
                     EventTkAccessFreeChoiceOfLockerDataManager.IsAnonymeProtokollierungEvent((int)transponderEvent.IdMedium))
            {
                return EventIdentmediumInfo.AnonymeProtokollierung(transponderEvent.IdMedium);
            }

            // Reached for other payload cases, or when no override predicate matched.
            return
                eventIdentmediumInfo;
        }

        /// <summary>
        /// Null and 0 both mean the event carries no medium and return None without touching the
        /// database; for example an id of 0 gives None, and an id with no matching medium gives
        /// Unknown carrying that id.
        /// </summary>
        public async Task<EventIdentmediumInfo> GetEventIdentmediumInfoAsync(uint? identmediumWhId, DateTime eventCreated)
        {
            if (identmediumWhId is null or 0)
            {
                return EventIdentmediumInfo.None;
            }

            var identmedium = await GetIdentmediumByWhSchliessmediumIdAsync((int)identmediumWhId);
            if (identmedium is null)
            {
                return EventIdentmediumInfo.Unknown(identmediumWhId.Value);
            }

            // The owner recorded in the history at eventCreated takes precedence, so the event is
            // attributed to whoever held the medium at that time rather than its current holder.
            var person = await _identmedienHistoryManager.FindKeyOwnerAtTimeAsync(identmedium.Id, eventCreated);
            if (person is null)
            {
                // The Person navigation may not be loaded yet, so it is loaded explicitly before
                // being read; it can still be null if the medium has no person.
                await DbContext.EnsureReferenceLoadedAsync(identmedium, im => im.Person);
                person = identmedium.Person;
            }

            return EventIdentmediumInfo.CreateInstance(identmediumWhId, identmedium, person);
        }

        /// <summary>
        /// Only the ExistingWithEventLoggingEnabled case carries medium and person onto the event;
        /// every other case clears all four fields, so values set earlier on the entity do not
        /// survive.
        /// </summary>
        public void EnrichEventByEventIdentmediumInfo(Event dbEvent, EventIdentmediumInfo eventIdentmediumInfo)
        {
            if (eventIdentmediumInfo.Case == EventIdentmediumInfo.IdentmediumCase.ExistingWithEventLoggingEnabled)
            {
                // Both the foreign key and the navigation property are set so the two stay
                // consistent on the tracked entity.
                dbEvent.SchliessmediumId = eventIdentmediumInfo.IdentmediumId;
                dbEvent.Schliessmedium = eventIdentmediumInfo.Identmedium;
                dbEvent.PersonId = eventIdentmediumInfo.PersonId;
                dbEvent.Person = eventIdentmediumInfo.Person;
            }
            else
            {
                dbEvent.SchliessmediumId = null;
                dbEvent.Schliessmedium = null;
                dbEvent.PersonId = null;
                dbEvent.Person = null;
            }
        }

        public async Task TriggerWebhooksAsync(Event @event)
        {
            // The list is fetched on the first call and reused by later calls on this instance, so
            // changes to the active webhooks after that are not reflected here.
            var webhooks = _aktiveWebhooks ?? (_aktiveWebhooks = await _webhookManager.GetActiveWebhooksAsync());
            foreach (var webhook in webhooks)
            {
                // An empty or null criterion places no restriction; an event must satisfy every
                // non-empty criterion to reach the queue.
                var queryParameters = webhook.EventFilter;
                if (queryParameters.EventCategory is { Count: > 0 } && !queryParameters.EventCategory.Contains(@event.EventCategory))
                {
                    continue;
                }

                if (queryParameters.Berechtigt is not null && @event.Berechtigt != queryParameters.Berechtigt)
                {
                    continue;
                }

                // A missing door component becomes -1, so such an event fails any non-empty
                // TuerkomponenteId filter unless that list contains -1; the same holds for
                // SchliessmediumId below.
                if (queryParameters.TuerkomponenteId is { Count: > 0 } && !queryParameters.TuerkomponenteId.Contains(@event.TuerkomponenteId ?? -1))
                {
                    continue;
                }

                if (queryParameters.SchliessmediumId is { Count: > 0 } && !queryParameters.SchliessmediumId.Contains(@event.SchliessmediumId ?? -1))
                {
                    continue;
                }

                if (queryParameters.DetailInfoFilter is { Count: > 0 })
                {
                    // The detail filter is an expression evaluated in the database against this
                    // event's row alone; if GetDetailFilter returns null, the criterion is
                    // skipped.
                    var filter = GetDetailFilter(queryParameters.DetailInfoFilter);
                    if (filter != null && !await EntityQueryBase.Where(e => e.Id == @event.Id).AnyAsync(filter))
                    {
                        continue;
                    }
                }

                // Delivery is deferred to the background queue, which receives the value of
                // ApiEnvironment.GetAnlage(), the webhook and only the event id, not the entity.
                BackgroundTaskQueue.Enqueue(new WebhookBackgroundTask(ApiEnvironment.GetAnlage(), webhook, @event.Id));
            }
        }
    }
}
