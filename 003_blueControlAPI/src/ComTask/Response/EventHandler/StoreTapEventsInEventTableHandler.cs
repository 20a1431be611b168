/*
 * Turns a controller's read-events response into stored door events, handling only its tap events
 * and ignoring everything else. HandleEvent resolves the door component and the detail-data
 * handlers once per response, then awaits StoreEventAsync for each tap event in order.
 * StoreEventAsync maps the event with MapTapEventAndReturnPayload, resolves the identification
 * medium and the component named in the payload, and sets two flags: one for the event row, one
 * for the detail data. Only after the row is added does it store unknown-component records and
 * details, then update the row and trigger webhooks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.DataManager.Events.Details;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.WhComm;
using blueControlAPI.WhComm.Events;
using blueControlAPI.WhComm.Tap;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.ComTask.Response.EventHandler;

public partial class StoreTapEventsInEventTableHandler(ILogger<StoreTapEventsInEventTableHandler> logger, TimeProvider timeProvider) : IComTaskEventHandler
{
    /// <summary>
    /// Returns without doing anything when the response is not a ReadEventsResponse or no door
    /// component id is given; zkzId is not used.
    /// </summary>
    public async Task HandleEvent(ICommReadEventsResponse responseEvent, long? tuerkomponenteId, long? zkzId, IApiEnvironment apiEnvironment)
    {
        if (responseEvent is not ReadEventsResponse readEventsResponse || tuerkomponenteId is null)
        {
            return;
        }

        // An empty result returns before any service is resolved, so a response without tap events
        // never looks up the component and never throws ObjectNotFound.
        var eventList = readEventsResponse.EventList.Where(t => t.EventCase == ReadEventsResponse.Types.Event.EventOneofCase.TapEvents).ToList();
        if (eventList.Count == 0)
        {
            return;
        }

        var tuerkomponenteManager = apiEnvironment.ResolveService<ITuerkomponentenManager>();
        // A missing component aborts the whole response, not just one event.
        var tuerkomponente = tuerkomponenteManager.GetByIdWithAktorlist(tuerkomponenteId.Value) ?? throw new ObjectNotFound($"{nameof(Tuerkomponente)} {tuerkomponenteId}");

        var eventManager = apiEnvironment.ResolveService<IEventManager>();
        // Handlers are pre-filtered here on the event id only; StoreEventAsync narrows them
        // further per event by event code.
        var detailDataStoreHandlers = apiEnvironment.ResolveServices<IEventDetailDataStoreHandler>().Where(it => it.IsResponsibleFor(EventId.TapEvents)).ToList();

        // Events are awaited one after another, so an exception from any event stops the rest of
        // the batch.
        foreach (var @event in eventList)
        {
            await StoreEventAsync(@event, tuerkomponente, eventManager, tuerkomponenteManager, detailDataStoreHandlers, apiEnvironment);
        }
    }

    /// <summary>
    /// addEventEntry controls the row insert, update and webhooks; storeEventDetails controls the
    /// detail handlers; each later check can only narrow or override these defaults.
    /// </summary>
    private async Task StoreEventAsync(ReadEventsResponse.Types.Event tapEvent, Tuerkomponente tuerkomponente, IEventManager eventManager, ITuerkomponentenManager tuerkomponentenManager, List<IEventDetailDataStoreHandler> detailDataStoreHandlers, IApiEnvironment apiEnvironment)
    {
        var addEventEntry = true;
        var storeEventDetails = true;

        var (dbEvent, detailPayload) = MapTapEventAndReturnPayload(tapEvent, tuerkomponente);
        // The mapper stored the raw bytes as payload; for this status they are cleared again
        // before the row is written.
        if (tapEvent.TapEvents?.EventInformation is { Status: TapEvents.Types.EventInformation.Types.Status.Information30s })
        {
            dbEvent.EventPayload = [];
        }

        // Only the row, update and webhooks are skipped here; detail handlers still run unless
        // storeEventDetails is cleared later.
        if (tapEvent.TapEvents.PayloadCase == TapEvents.PayloadOneofCase.VnEvents && tapEvent.TapEvents.VnEvents.Event.PayloadCase == TransponderEvent.PayloadOneofCase.TerminalStatus)
        {
            addEventEntry = false; // ignore those events
        }

        // Null when the mapper returned no payload, as for the None case.
        var identmediumWhId = detailPayload?.IdentmediumLanbeNex;
        // VnEvents are resolved from the transponder event itself; all other payloads go by the
        // WhId and the event creation time.
        var identmediumInfo = tapEvent.TapEvents.PayloadCase == TapEvents.PayloadOneofCase.VnEvents
            ? await eventManager.GetEventIdentmediumInfoAsync(tapEvent.TapEvents.VnEvents.Event, dbEvent.UhrzeitErstellt)
            : await eventManager.GetEventIdentmediumInfoAsync(identmediumWhId, dbEvent.UhrzeitErstellt);

        // Enrichment happens before AddAsync so the inserted row already carries the
        // identification medium data.
        eventManager.EnrichEventByEventIdentmediumInfo(dbEvent, identmediumInfo);

        if (identmediumInfo.Case == EventIdentmediumInfo.IdentmediumCase.ExistingWithEventLoggingDisabled)
        {
            addEventEntry = false; // ignore those events
        }

        var tuerkomponenteComponentId = detailPayload?.TuerkomponenteComponentId;
        // Without a component id in the payload the batch's component is used; with one, the
        // lookup may return null, which counts as an unknown component below.
        var eventTuerkomponente = !tuerkomponenteComponentId.HasValue ? tuerkomponente : await tuerkomponentenManager.GetByKomponentenIdAsync(tuerkomponenteComponentId.Value);
        // Logging only, nothing is dropped here: unknown medium and missing component log both
        // ids, unknown medium alone logs the WhId, and a known medium with a missing component
        // logs the component id.
        if (identmediumInfo.Case == EventIdentmediumInfo.IdentmediumCase.Unknown)
        {
            if (eventTuerkomponente == null)
            {
                LogReceivedTapEventForUnknownComponents(tapEvent.TapEvents.PayloadCase, identmediumWhId, tuerkomponenteComponentId);
            }
            else
            {
                LogReceivedTapEventForUnknownIdentmedium(tapEvent.TapEvents.PayloadCase, identmediumWhId);
            }
        }
        else if (eventTuerkomponente == null)
        {
            LogReceivedTapEventForUnknownDoorComponent(tapEvent.TapEvents.PayloadCase, tuerkomponenteComponentId);
        }

        // Only time requests and reset-button presses with a known component ask the event
        // manager; the AND means its answer can clear addEventEntry but never re-enable it, while
        // the detail flag is replaced outright.
        if (tapEvent.TapEvents.PayloadCase == TapEvents.PayloadOneofCase.VnEvents && tapEvent.TapEvents.VnEvents.Event is { PayloadCase: TransponderEvent.PayloadOneofCase.TimeRequest or TransponderEvent.PayloadOneofCase.ResetButtonPressed } transponderEventResult && eventTuerkomponente != null)
        {
            var (shouldAddEventEntry, shouldStoreEventDetails) = await eventManager.ShouldTransponderEventBeStoredAsync(apiEnvironment, dbEvent, transponderEventResult, eventTuerkomponente, identmediumInfo);
            addEventEntry &= shouldAddEventEntry;
            storeEventDetails = shouldStoreEventDetails;
        }

        if (addEventEntry)
        {
            // Adding first gives dbEvent the Id that the unknown-component record and the detail
            // handlers refer to.
            await eventManager.AddAsync(dbEvent, apiEnvironment.GetUserPrincipal());

            if (identmediumInfo.Case == EventIdentmediumInfo.IdentmediumCase.Unknown || eventTuerkomponente == null)
            {
                // Each unknown value is passed only when it is the unknown one: a known medium
                // with a missing component sends (null, componentId, null), an unknown medium with
                // a known component sends (WhId, null, componentId).
                await eventManager.StoreUnknownComponentEventAsync(tapEvent.TapEvents, dbEvent.Id, identmediumInfo.Case != EventIdentmediumInfo.IdentmediumCase.Unknown ? null : identmediumWhId, eventTuerkomponente == null ? tuerkomponenteComponentId : null,  eventTuerkomponente?.Id, detailPayload);
                // This overrides any earlier decision: details are stored afterwards only for
                // EventError payloads, otherwise they are left to the unknown-component record.
                storeEventDetails = tapEvent.TapEvents.PayloadCase == TapEvents.PayloadOneofCase.EventError; // cannot find event for unknown identmedium, therefor store details within handler
            }
        }

        if (detailPayload != null && storeEventDetails)
        {
            // A handler may match on the concrete event code, so several or none can run for one
            // event.
            foreach (var eventDetailMgr in detailDataStoreHandlers.Where(mgr => mgr.IsResponsibleFor(dbEvent.EventId, dbEvent.EventCode)))
            {
                await eventDetailMgr.StoreEventPayloadAsync(dbEvent, detailPayload, apiEnvironment.DbContext, eventTuerkomponente?.Id, identmediumInfo);
            }
        }

        // The second write persists dbEvent again after the detail handlers, which received it,
        // and webhooks fire only once that is done.
        if (addEventEntry)
        {
            await eventManager.UpdateAsync(dbEvent.Id, dbEvent, false, apiEnvironment.GetUserPrincipal());
            await eventManager.TriggerWebhooksAsync(dbEvent);
        }
    }

    /// <summary>
    /// Sets the fields shared by every tap event, then the switch picks event code, category and
    /// Berechtigt per payload case and returns that payload as the detail object.
    /// </summary>
    private (Event dbEvent, ICommTapEvent? detailPayload) MapTapEventAndReturnPayload(ReadEventsResponse.Types.Event @event, Tuerkomponente tuerkomponente)
    {
        var dbEvent = new Event
        {
            EventGruppenId = 0, // entfällt in den neuen BCs
            EventPayload = @event.EventRawData.ToByteArray(),
            SensorErgebnis = SensorResult.Unkown,
            TuerkomponenteId = tuerkomponente.Id,
            UhrzeitUngueltig = false,

            UhrzeitAbgefragt = timeProvider.GetUtcNow().UtcDateTime,
            UhrzeitErstellt = @event.TimeUtc.ToDateTime(),
            TuerId = tuerkomponente.TuerId,

            EventId = EventId.TapEvents
        };

        switch (@event.TapEvents.PayloadCase)
        {
            // No event code is set and no payload is returned, so no identification medium WhId,
            // component id or details follow from it.
            case TapEvents.PayloadOneofCase.None:
                dbEvent.EventCategory = EventCategory.BookUp;
                dbEvent.Berechtigt = true;
                return (dbEvent, null);
            case TapEvents.PayloadOneofCase.EventSystem:
                dbEvent.EventCode = (int)TapEventCode.EventSystem;
                dbEvent.EventCategory = EventCategory.Status;
                dbEvent.Berechtigt = null; // hide event
                return (dbEvent, @event.TapEvents.EventSystem);
            case TapEvents.PayloadOneofCase.EventError:
                dbEvent.EventCode = (int)TapEventCode.EventError;
                dbEvent.EventCategory = EventCategory.BookUp;
                dbEvent.Berechtigt = false;
                return (dbEvent, @event.TapEvents.EventError);
            case TapEvents.PayloadOneofCase.SuccessBookupInterval:
                dbEvent.EventCode = (int)TapEventCode.SuccessBookUpInterval;
                dbEvent.EventCategory = EventCategory.BookUp;
                dbEvent.Berechtigt = true;
                return (dbEvent, @event.TapEvents.SuccessBookupInterval);
            case TapEvents.PayloadOneofCase.SuccessBookupData:
                dbEvent.EventCode = (int)TapEventCode.SuccessBookUpData;
                dbEvent.EventCategory = EventCategory.BookUp;
                dbEvent.Berechtigt = true;
                return (dbEvent, @event.TapEvents.SuccessBookupData);
            case TapEvents.PayloadOneofCase.VnEvents:
                dbEvent.EventCode = (int)TapEventCode.VnEvents;
                // Reader state changes become hidden status events; reset-button presses are
                // Sensor events, all other transponder events BookUp.
                if (@event.TapEvents.VnEvents.Event.PayloadCase is TransponderEvent.PayloadOneofCase.ReaderStateChanged) // hide event
                {
                    dbEvent.EventCategory = EventCategory.Status;
                    dbEvent.Berechtigt = null;
                }
                else
                {
                    dbEvent.EventCategory = @event.TapEvents.VnEvents.Event.PayloadCase is TransponderEvent.PayloadOneofCase.ResetButtonPressed 
                        ? EventCategory.Sensor
                        : EventCategory.BookUp;
                    dbEvent.Berechtigt = true;
                }
                dbEvent.TransmissionMethod = EventTransmissionMethod.ViaTap;
                // The time is marked invalid whenever the transponder event carries its other
                // oneof case instead of TimeUtc.
                dbEvent.UhrzeitUngueltig = @event.TapEvents.VnEvents.Event.TimeOrAnzSchlCase != TransponderEvent.TimeOrAnzSchlOneofCase.TimeUtc;
                return (dbEvent, @event.TapEvents.VnEvents);
            case TapEvents.PayloadOneofCase.RVnTransactLocal:
                dbEvent.EventCode = (int)TapEventCode.RVnTransactLocal;
                dbEvent.EventCategory = EventCategory.BookUp;
                dbEvent.Berechtigt = true;
                return (dbEvent, @event.TapEvents.RVnTransactLocal);
            case TapEvents.PayloadOneofCase.RVnTransactGlobalViral:
                dbEvent.EventCode = (int)TapEventCode.RVnTransactGlobalViral;
                dbEvent.EventCategory = EventCategory.BookUp;
                dbEvent.Berechtigt = true;
                return (dbEvent, @event.TapEvents.RVnTransactGlobalViral);
            case TapEvents.PayloadOneofCase.EventInformation:
                dbEvent.EventCode = (int)TapEventCode.EventInformation;
                // Only the Warning32 status becomes a Status event; every other information status
                // is a BookUp.
                dbEvent.EventCategory = @event.TapEvents.EventInformation.Status == TapEvents.Types.EventInformation.Types.Status.Warning32 ? EventCategory.Status: EventCategory.BookUp;
                dbEvent.Berechtigt = true;
                return (dbEvent, @event.TapEvents.EventInformation);
            case TapEvents.PayloadOneofCase.AccessAuthorized:
                dbEvent.EventCode = (int)TapEventCode.AccessAuthorized;
                dbEvent.EventCategory = EventCategory.Access;
                dbEvent.Berechtigt = true;
                return (dbEvent, @event.TapEvents.AccessAuthorized);
            case TapEvents.PayloadOneofCase.AccessBlocked:
                dbEvent.EventCode = (int)TapEventCode.AccessBlocked;
                dbEvent.EventCategory = EventCategory.Access;
                dbEvent.Berechtigt = false;
                return (dbEvent, @event.TapEvents.AccessBlocked);
            case TapEvents.PayloadOneofCase.AccessMonitoring:
                dbEvent.EventCode = (int)TapEventCode.Monitoring;
                dbEvent.EventCategory = EventCategory.Status;
                dbEvent.Berechtigt = null; // hide event
                return (dbEvent, @event.TapEvents.AccessMonitoring);
            case TapEvents.PayloadOneofCase.AccessSystem:
                dbEvent.EventCode = (int)TapEventCode.System;
                dbEvent.EventCategory = EventCategory.Status;
                dbEvent.Berechtigt = null; // hide event
                return (dbEvent, @event.TapEvents.AccessSystem);
            default:
                // Any other payload case throws, which through HandleEvent stops the remaining
                // events of the response.
                throw new ArgumentOutOfRangeException(nameof(@event.TapEvents.PayloadCase), @event.TapEvents.PayloadCase, "Unknown payload case");
        }
    }

    /// <summary>
    /// These partial methods are source-generated by LoggerMessage at error level, which is why the
    /// class is declared partial.
    /// </summary>
    [LoggerMessage(Level = LogLevel.Error, Message = "Received TapEvent of type {PayloadCase} for unknown component(s). Identmedium WhId: {UnknownIdentmediumWhId} Tuerkomponente ComponentId: {UnknownComponentId}")]
    private partial void LogReceivedTapEventForUnknownComponents(TapEvents.PayloadOneofCase payloadCase, uint? unknownIdentmediumWhId, uint? unknownComponentId);

    [LoggerMessage(Level = LogLevel.Error, Message = "Received TapEvent of type {PayloadCase} for unknown component. Tuerkomponente ComponentId: {UnknownComponentId}")]
    private partial void LogReceivedTapEventForUnknownDoorComponent(TapEvents.PayloadOneofCase payloadCase, uint? unknownComponentId);

    [LoggerMessage(Level = LogLevel.Error, Message = "Received TapEvent of type {PayloadCase} for unknown component. Identmedium WhId: {UnknownIdentmediumWhId}")]
    private partial void LogReceivedTapEventForUnknownIdentmedium(TapEvents.PayloadOneofCase payloadCase, uint? unknownIdentmediumWhId);
}
