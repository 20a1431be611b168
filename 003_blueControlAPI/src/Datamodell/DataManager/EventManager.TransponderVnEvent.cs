/*
 * Turns transponder VnEvents read from a device into Event entities, and holds the lookups used
 * around them. CreateEventFromTransponderVnEventAsync builds the base Event from the raw bytes and
 * time data. It then sets the category and authorization from the protobuf payload case, and
 * returns the payload object so a detail handler can process it. FindDetailDataManager and
 * FindDetailPersistDataManager pick that handler by the event's id and code. IsDuplicateEventAsync
 * and GetDetailFilter query stored events, and the generated log methods report unknown LANBENEX
 * values or components.
 */
using System.Linq.Expressions;
using System.Text.Json;
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.DataManager.Events.Details;
using blueControlAPI.WhComm;
using blueControlAPI.WhComm.Events;
using blueControlAPI.WhComm.Transponder;
using Google.Protobuf;
using LinqKit;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.Datamodell.DataManager
{
    public partial class EventManager : BaseDataManager<Event, EventDTO>, IEventManager, IExportableBaseDataManager<Event, EventDTO, EventDTO>
    {
        /// <summary>
        /// Serializer options that leave out properties whose value is null, so written JSON holds
        /// only set fields.
        /// </summary>
        private static readonly JsonSerializerOptions JsonSerializerOptions = new()
        {
            DefaultIgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull
        };

        /// <summary>
        /// Returns the new Event together with the typed payload message, or null when the payload
        /// is empty. A null tuerkomponente leaves TuerkomponenteId and TuerId null.
        /// </summary>
        private async Task<(Event @event, object? detailledVnEvent)> CreateEventFromTransponderVnEventAsync(
            ReadVnEventsResponse.Types.Event vnEvent, Tuerkomponente? tuerkomponente)
        {
            var transponderEvent = vnEvent.VnEvent;

            // The creation time comes from the transponder event, with the current UTC time passed
            // in alongside it.
            var eventCreationTime = await GetEventCreationDateAsync(transponderEvent, _timeProvider.GetUtcNow().UtcDateTime);

            // EventId TapEvents and EventCode 6 are fixed here, and the detail handler lookups
            // below match on exactly these two values. UhrzeitUngueltig is true whenever the time
            // oneof holds anything other than TimeUtc, including when it is unset.
            var @event = new Event
            {
                EventGruppenId = 0,
                EventCode = 6,
                EventPayload = vnEvent.RawData.ToByteArray(),
                SensorErgebnis = SensorResult.Unkown,

                TuerkomponenteId = tuerkomponente?.Id,

                UhrzeitUngueltig = transponderEvent.TimeOrAnzSchlCase != TransponderEvent.TimeOrAnzSchlOneofCase.TimeUtc,
                UhrzeitAbgefragt = _timeProvider.GetUtcNow().UtcDateTime,
                UhrzeitErstellt = eventCreationTime,

                TuerId = tuerkomponente?.TuerId,

                EventId = EventId.TapEvents,
                TransmissionMethod = EventTransmissionMethod.Direkt,
            };

            // The payload case sets the category and authorization. A reached list level is a
            // status event with Berechtigt left null, while every access variant and the empty
            // payload count as authorized access.
            switch (transponderEvent.PayloadCase)
            {
                case TransponderEvent.PayloadOneofCase.EventListLevelReached:
                    @event.EventCategory = EventCategory.Status;
                    @event.Berechtigt = null;
                    return (@event, transponderEvent.EventListLevelReached);

                case TransponderEvent.PayloadOneofCase.AccessFreeChoiceOfLocker:
                    @event.EventCategory = EventCategory.FreeChoiceOfLocker;
                    @event.Berechtigt = true;
                    return (@event, transponderEvent.AccessFreeChoiceOfLocker);

                case TransponderEvent.PayloadOneofCase.AccessStandard:
                    @event.EventCategory = EventCategory.Access;
                    @event.Berechtigt = true;
                    return (@event, transponderEvent.AccessStandard);

                case TransponderEvent.PayloadOneofCase.AccessRelaisBox:
                    @event.EventCategory = EventCategory.Access;
                    @event.Berechtigt = true;
                    return (@event, transponderEvent.AccessRelaisBox);

                case TransponderEvent.PayloadOneofCase.NumberOfAccessAttempts:
                    @event.EventCategory = EventCategory.Access;
                    @event.Berechtigt = true;
                    return (@event, transponderEvent.NumberOfAccessAttempts);

                case TransponderEvent.PayloadOneofCase.None:
                    // Old or unknown event structures
                    @event.EventCategory = EventCategory.Access;
                    @event.Berechtigt = true;
                    return (@event, null);

                // A payload case added to the protobuf schema but not mapped above ends up here
                // and throws.
                default:
                    throw new ArgumentOutOfRangeException(nameof(transponderEvent.PayloadCase), transponderEvent.PayloadCase, "Unknown payload case");
            }
        }
        
        /// <summary>
        /// FirstOrDefault means that when several providers accept the same id and code, the first
        /// one registered wins. The result is null when none accepts it.
        /// </summary>
        private IEventDetailDataProvider? FindDetailDataManager(Event @event)
        {
            var eventDetailService = 
                _detailDataManagers.FirstOrDefault(mgr =>
                    mgr.IsResponsibleFor(@event.EventId, @event.EventCode));

            return eventDetailService;
        }

        /// <summary>
        /// Same selection as FindDetailDataManager, but over the separate list of handlers that
        /// store detail data.
        /// </summary>
        private IEventDetailDataStoreHandler? FindDetailPersistDataManager(Event @event)
        {
            var eventDetailService =
                _detailPersistDataManagers.FirstOrDefault(mgr =>
                    mgr.IsResponsibleFor(@event.EventId, @event.EventCode));

            return eventDetailService;
        }

        /// <summary>
        /// An event counts as a duplicate only when both the global counter and the door component
        /// match. The same counter on another component is not a duplicate. AnyAsync runs as a
        /// single existence query in the database.
        /// </summary>
        private async Task<bool> IsDuplicateEventAsync(long tuerkomponenteId, int eventGlobalerCounter)
        {
            var duplicateCandidates = EntityDbSet
                .Where(ev => ev.EventGlobalerCounter == eventGlobalerCounter && ev.TuerkomponenteId == tuerkomponenteId);
            var isDuplicate = await duplicateCandidates.AnyAsync();

            return isDuplicate;
        }

        /// <summary>
        /// Each detail provider may return null when none of the requested detail filters concern
        /// it. Those nulls are dropped, and the remaining expressions are combined with the LinqKit
        /// Or, so an event matches if any provider's filter matches.
        /// </summary>
        private Expression<Func<Event, bool>> GetDetailFilter(IReadOnlyCollection<EventDetailFilter> detailInfoFilter)
        {
            var detailInfoFilterSet = detailInfoFilter.AsReadOnlySet();

            var eventDetailsMainDataFilter =
                _detailDataManagers
                   .Select(manager => manager.GetDetailFilter(detailInfoFilterSet))
                   .WhereNotNull()
                   .AggregateOrDefault((x, y) => x.Or(y))!;

            return eventDetailsMainDataFilter;
        }

        /// <summary>
        /// Ids of zero or below skip the lookup and give null without querying.
        /// </summary>
        private async Task<Schliessmedium?> GetIdentmediumByWhSchliessmediumIdAsync(int whSchliessmediumId)
        {
            var identmedium = 
                whSchliessmediumId <= 0
                    ? null // There's no content
                    : await _identmedienManager.GetByWhSchliessmediumIdAsync(whSchliessmediumId);
            return identmedium;
        }

        /// <summary>
        /// Return query, witch filter only bookings which are currently valid for records access
        /// </summary>
        internal static IQueryable<Gruppenschliessung> FilterForActiveAccess(
            IQueryable<Gruppenschliessung> queryable)
        {
            // Keeps bookings that grant some permission and are either unlocked or marked to be
            // unlocked. For example, a booking in state SollEntsperrtWerden already counts as
            // active, while one with KeineBerechtigung never does, whatever its lock state.
            var filteredQuery = queryable.Where(b =>
                 b.Berechtigungsart != GlobalEnums.BerechtigungsArtGruppenschliessung.KeineBerechtigung &&
                     (b.Sperrstatus == GlobalEnums.BerechtigungsSperrStatus.NichtGesperrt ||
                      b.Sperrstatus == GlobalEnums.BerechtigungsSperrStatus.SollEntsperrtWerden));

            return filteredQuery;
        }

        #region Logging

        /// <summary>
        /// Source-generated logging methods. A template placeholder such as {LANBENEX} binds to the
        /// parameter lanbenex by case-insensitive name.
        /// </summary>
        [LoggerMessage(LogLevel.Error, "Can't create events requested door component actions. Unknown LANBENEX {LANBENEX}")]
        partial void LogCantCreateEventsRequestedTuerkomponentenAktionen(uint lanbenex);

        [LoggerMessage(LogLevel.Error, "Can't store access events. Unknown LANBENEX {LANBENEX}")]
        partial void LogCantStoreAccessStandardEvents(uint lanbenex);

        [LoggerMessage(LogLevel.Error, "Can't store free choice of locker access events. Unknown LANBENEX {LANBENEX}")]
        partial void LogCantStoreAccessFreeChoiceOfLockerEvents(uint lanbenex);

        /// <summary>
        /// Both ids are nullable, so a caller can pass only the one that could not be resolved and
        /// leave the other null.
        /// </summary>
        [LoggerMessage(
            LogLevel.Error,
            "Received VnEvent of type {PayloadCase} from transponder for unknown component(s). Identmedium WhId: {UnknownIdentmediumWhId} Tuerkomponente ComponentId: {UnknownComponentId}")]
        partial void LogReceivedTransponderVnEventForUnknownComponents(
            TransponderEvent.PayloadOneofCase payloadCase,
            uint? unknownIdentmediumWhId,
            uint? unknownComponentId);

        [LoggerMessage(
            LogLevel.Error,
            "Received VnEvent of type {PayloadCase} from transponder for unknown component. Tuerkomponente ComponentId: {UnknownComponentId}")]
        partial void LogReceivedTransponderVnEventForUnknownDoorComponent(
            TransponderEvent.PayloadOneofCase payloadCase,
            uint? unknownComponentId);

        [LoggerMessage(
            LogLevel.Error,
            "Received VnEvent of type {PayloadCase} from transponder for unknown component. Identmedium WhId: {UnknownIdentmediumWhId}")]
        partial void LogReceivedTransponderVnEventForUnknownIdentmedium(
            TransponderEvent.PayloadOneofCase payloadCase,
            uint? unknownIdentmediumWhId);

        #endregion Logging
    }
}
