/*
 * Stores firmware-update events from any read-events response, TAP or ZKZ, as rows in the general
 * event table. It optionally loads the door component and resolves the event manager. It also
 * gathers the detail-store handlers responsible for OnlineComponentUpdate. Each event is then
 * stored with a numeric code derived from its payload, followed by its details and a webhook
 * trigger.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.ComTask.Response.EventHandler;

public class StoreFirmwareupdateEventsInEventTableHandler : IComTaskEventHandler
{
    /// <summary>
    /// Supplies the query time for stored events, so tests can fix the clock.
    /// </summary>
    TimeProvider _timeProvider;
    public StoreFirmwareupdateEventsInEventTableHandler(TimeProvider timeProvider)
    {
        _timeProvider = timeProvider;
    }

    public async Task HandleEvent(ICommReadEventsResponse responseEvent, long? tuerkomponenteId, long? zkzId, IApiEnvironment apiEnvironment)
    {
        // Get all firmware update events
        var events = responseEvent.EventList.Where(e => e.Update is not null).ToList();
        // Leaves early so that no services are resolved and no database lookup happens when the
        // response has no update events.
        if (events.Count == 0)
            return;

        // Get the Tueerkomponente
        Tuerkomponente? tuerkomponente = null;
        // Without a door component ID the events are still stored, with null door component and
        // door IDs, for example for ZKZ-only responses.
        if (tuerkomponenteId.HasValue)
        {
            var tuerkomponentenManager = apiEnvironment.ResolveService<ITuerkomponentenManager>();

            // An ID that is given but not found throws ObjectNotFound, aborting all events in the
            // response rather than storing them without a component.
            tuerkomponente = tuerkomponentenManager.GetByIdWithAktorlist(tuerkomponenteId.Value) ?? throw new ObjectNotFound($"{nameof(Tuerkomponente)} {tuerkomponenteId}");
        }

        // Store all update events in the event table
        var eventManager = apiEnvironment.ResolveService<IEventManager>();
        
        // Filtered once by event ID for the whole response; the event-code filter is applied per
        // event in StoreEventAsync.
        var detailDataStoreHandlers = apiEnvironment.ResolveServices<Interface.DataManager.Events.Details.IEventDetailDataStoreHandler>()
            .Where(it => it.IsResponsibleFor(EventId.OnlineComponentUpdate))
            .ToList();
        
        foreach (var eventData in events)
        {
            await StoreEventAsync(tuerkomponente, zkzId, eventData, eventManager, detailDataStoreHandlers, apiEnvironment);
        }
    }

    /// <summary>
    /// The order is: store the event, then its payload details, then webhooks. An exception in a
    /// detail handler therefore skips the webhooks for that event and leaves the later events
    /// unprocessed.
    /// </summary>
    private async Task StoreEventAsync(Tuerkomponente? tuerkomponente, long? zkzId, ICommEvent eventData,
        IEventManager eventManager, IEnumerable<Interface.DataManager.Events.Details.IEventDetailDataStoreHandler> detailDataStoreHandlers,
        IApiEnvironment apiEnvironment)
    {
        // Determine the event code
        var eventCode = eventData.Update?.PayloadCase switch
        {
            WhComm.Events.Update.PayloadOneofCase.Authorized => 0,
            WhComm.Events.Update.PayloadOneofCase.UploadComplete => 1,
            WhComm.Events.Update.PayloadOneofCase.Verified => 2,
            WhComm.Events.Update.PayloadOneofCase.InstallationStarted => 3,
            WhComm.Events.Update.PayloadOneofCase.InstallationFinished => 4,
            WhComm.Events.Update.PayloadOneofCase.Aborted => 5,
            WhComm.Events.Update.PayloadOneofCase.ErrorLoadUpdateContinuationData => 6,
            _ => throw new ArgumentOutOfRangeException($"Invalid payload case {eventData.Update?.PayloadCase}.")
        };

        // Create the event
        var newEvent = new Event
        {
            EventGruppenId = 0,
            EventPayload = eventData.EventRawData.ToByteArray(),
            Berechtigt = null,
            SensorErgebnis = SensorResult.Unkown,
            TuerkomponenteId = tuerkomponente?.Id,
            ZkzId = zkzId,
            UhrzeitUngueltig = false,
            UhrzeitAbgefragt = _timeProvider.GetUtcNow().UtcDateTime,
            UhrzeitErstellt = eventData.TimeUtc.ToDateTime(),
            TuerId = tuerkomponente?.TuerId,
            EventId = EventId.OnlineComponentUpdate,
            EventCategory = EventCategory.Status,
            EventCode = eventCode
        };
        
        // Store the event
        await eventManager.AddAsync(newEvent, apiEnvironment.GetUserPrincipal());
        // Detail handlers run only after AddAsync, so they receive the event that has already been
        // added.
        if (eventData.Update.Payload is not null)
        {
            // Store the event details
            var relevantDetailStoreHandlers = detailDataStoreHandlers
                .Where(it => it.IsResponsibleFor(newEvent.EventId, newEvent.EventCode));
            foreach (var detailDataStoreHandler in relevantDetailStoreHandlers)
            {
                await detailDataStoreHandler.StoreEventPayloadAsync(newEvent, eventData.Update.Payload, apiEnvironment.DbContext, tuerkomponente?.Id, EventIdentmediumInfo.None);
            }
        }
        
        // Trigger the webhooks
        await eventManager.TriggerWebhooksAsync(newEvent);
    }
}
