/*
 * Declares the data-access contract for Event records. It covers storing door and transponder
 * events received through WhComm, recording events from unknown components, removing person or Zkz
 * references, deleting scheduled data, paged listing and export, webhooks, and Anwesenheit
 * queries. The EventIdentmediumInfo returned by GetEventIdentmediumInfoAsync is the type taken by
 * both EnrichEventByEventIdentmediumInfo and ShouldTransponderEventBeStoredAsync, so one lookup
 * result can feed both.
 */
using blueControlAPI.Datamodell;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DTO.Webhook;
using blueControlAPI.Helper;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm.Events;

namespace blueControlAPI.Interface.DataManager;

public interface IEventManager : IBaseDataManager<Event, EventDTO>, IExportableBaseDataManager<Event, EventDTO, EventDTO>, IMandantFilteredDataManager<Event>
{
    public Task<PagedResult<EventDTO>> ListEventAsync(EventDTO.EventQueryParameters parameters);

    public Task<long> DeleteScheduledEventDataAsync();

    /// <summary>
    /// Returns an int count for the door events; lanbeNex identifies the source of the events.
    /// </summary>
    public Task<int> StoreDoorEventsAsync(WhComm.Bxp.TkAccessEvent doorEvents, uint lanbeNex);

    /// <summary>
    /// Takes the same TkAccessEvent and lanbeNex as StoreDoorEventsAsync but returns no count.
    /// </summary>
    public Task CreateEventsRequestedTuerkomponentenAktionAsync(WhComm.Bxp.TkAccessEvent doorEvents, uint lanbeNex);

    public Task DeletePersonFromEventsAsync(long personId);

    public Task DeleteZkzFromEventsAsync(long zkzId);

    /// <summary>
    /// Returns a bool rather than a count, unlike StoreDoorEventsAsync.
    /// </summary>
    public Task<bool> StoreTransponderVnEventAsync(WhComm.Transponder.ReadVnEventsResponse.Types.Event vnEvent);

    /// <summary>
    /// Returns two flags: whether the access to the door component is logged (the event is stored)
    /// and whether its event details are logged. Callers use these to decide what to store.
    /// </summary>
    public Task<(bool logTkAccess, bool logTkAccessEvent)> ShouldTransponderEventBeStoredAsync(IApiEnvironment apiEnvironment, Event dbEvent, TransponderEvent transponderEvent, Tuerkomponente eventTuerkomponente, EventIdentmediumInfo eventIdentmediumInfo);

    /// <summary>
    /// Two overloads. The TapEvents form identifies an unknown door component by component id and
    /// takes an ICommTapEvent payload; the ZkzEvents form uses a door number and an ICommZkzEvent
    /// payload. In both, unknown ids are nullable uint and a known door component is a nullable
    /// long id.
    /// </summary>
    public Task StoreUnknownComponentEventAsync(TapEvents @event, long eventId, uint? unknownIdentmediumWhId, uint? unknownTuerkomponenteComponentId, long? knownTuerkomponenteId, ICommTapEvent detailPayload);

    public Task StoreUnknownComponentEventAsync(ZkzEvents @event, long eventId, uint? unknownIdentmediumWhId, uint? unknownTuerkomponenteDoorNumber, long? knownTuerkomponenteId, ICommZkzEvent detailPayload);

    /// <summary>
    /// Both overloads take the event creation time and may return null. One reads from a
    /// TransponderEvent, the other from a nullable raw identmedium id.
    /// </summary>
    public Task<EventIdentmediumInfo?> GetEventIdentmediumInfoAsync(TransponderEvent transponderEvent, DateTime eventCreated);

    public Task<EventIdentmediumInfo?> GetEventIdentmediumInfoAsync(uint? identmediumWhId, DateTime eventCreated);

    public void EnrichEventByEventIdentmediumInfo(Event dbEvent, EventIdentmediumInfo eventIdentmediumInfo);

    public Task TriggerWebhooksAsync(Event @event);

    /// <summary>
    /// The nullable result allows a webhook and event id pair to yield no content.
    /// </summary>
    public Task<WebhookEventDto?> GetWebhookContentAsync(WebhookDTO webhook, long eventId);

    public Task<PagedResult<TuerkomponenteKurzDTO>> GetTuerkomponentenForAnwesenheitAsync(PagingQueryParameters queryParameters);

    public Task<PagedResult<AnwesenheitDTO>> GetAnwesenheitenAsync(AnwesenheitDTO.QueryParameters parameter);

    public Task<EntityProperties<AnwesenheitDTO>> GetAnwesenheitPropertiesAsync();

    /// <summary>
    /// anzahlSchliessungenFallbackDate is a required DateTime passed alongside the medium event.
    /// </summary>
    public Task<DateTime> GetEventCreationDateAsync(TransponderEvent mediumEvent, DateTime anzahlSchliessungenFallbackDate);
}
