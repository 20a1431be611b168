/*
 * Stores and reads back the details of transponder (VN) events that reach the API either directly
 * or bundled in tap events, for one event id and code pair. StoreEventPayloadAsync unwraps the
 * payload and hands it to StoreTransponderEventDataAsync. That method loads the door component,
 * updates its battery and closure figures, delegates access and event-list payloads to the Tk
 * store handlers, fills in the event, and adds history rows and alarms through the shared
 * ApiDbContext. The payload case is saved as JSON in DetailInfoPayload. GetEventDetails later
 * reads that JSON back to pick the matching Tk data provider.
 */
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DTO.Events.Details;
using blueControlAPI.Datamodell.DataManager.Events.Details.Tuerkomponente;
using blueControlAPI.Helper.DependencyInjection;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.DataManager.Events.Details;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm.Common;
using TelteTix = blueControlAPI.WhComm;
using System.Linq.Expressions;
using System.Text.Json;
using blueControlAPI.Helper;
using blueControlAPI.WhComm.Events;
using blueControlAPI.WhComm.Transponder;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;

namespace blueControlAPI.Datamodell.DataManager.Events.Details.Tap;

public class TapVnEventDetailDataManager(IApiEnvironment apiEnvironment)
    : IEventDetailDataProvider,
        IEventDetailAssignment,
        IEventDetailDataStoreHandler
{
    /// <summary>
    /// Keeps the environment so that services such as the alarm, event and component managers are
    /// resolved each time a payload is stored, not once in the constructor.
    /// </summary>
    private IApiEnvironment _apiEnvironment = apiEnvironment;
    /// <summary>
    /// The pair of EventId and code that this manager handles; it is exposed only through
    /// ResponsibleForEventIdsAndCodes.
    /// </summary>
    private const EventId ResponsibleForEventId = EventId.TapEvents;
    private const int ResponsibleForEventCode = 6;

    /// <summary>
    /// Gives the current UTC year, which is used to decide whether an event's creation time is
    /// invalid.
    /// </summary>
    private readonly TimeProvider _timeProvider = apiEnvironment.ResolveService<TimeProvider>();
    private readonly ILogger<TapVnEventDetailDataManager> _logger = apiEnvironment.ResolveService<ILogger<TapVnEventDetailDataManager>>();
    /// <summary>
    /// Every helper below is built with the same environment. The store handlers write the access
    /// and event-list payloads, and the providers later turn them back into details and filters.
    /// </summary>
    private readonly TkAccessFreeChoiceOfLockerEventDetailDataProvider _tkAccessFreeChoiceOfLockerDataProvider = new(apiEnvironment);
    private readonly TkAccessFreeChoiceOfLockerEventDetailDataStoreHandler _tkAccessFreeChoiceOfLockerDataStoreHandler = new(apiEnvironment);
    private readonly TkAccessStandardEventDetailDataProvider _tkAccessStandardDataProvider = new(apiEnvironment);
    private readonly TkAccessStandardEventDetailDataStoreHandler _tkAccessStandardDataStoreHandler = new(apiEnvironment);
    private readonly TkEventListLevelReachedEventDetailDataProvider _tkEventListLevelReachedDataProvider = new(apiEnvironment);
    private readonly TkEventListLevelReachedEventDetailDataStoreHandler _tkEventListLevelReachedDataStoreHandler = new(apiEnvironment);
    /// <summary>
    /// Static and read-only, so all instances report the same single event id with its single code.
    /// </summary>
    private static readonly IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEvents =
        new Dictionary<EventId, IReadOnlySet<int>>
        {
            { ResponsibleForEventId, new HashSet<int>() { ResponsibleForEventCode } }
        };
    public IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEventIdsAndCodes => ResponsibleForEvents;
    
    public async Task<bool> StoreEventPayloadAsync<TEventPayload>
    (
        Event @event,
        TEventPayload eventPayload,
        ApiDbContext dbContext,
        long? tuerkomponenteId,
        EventIdentmediumInfo eventIdentmediumInfo
    )
    {
        // A direct read delivers the VN event inside ReadVnEventsResponse.Types.Event, and a tap
        // delivers it inside TapEvents.Types.VnEvents. The transmission method records which of
        // the two paths was taken.
        var (mediumEvent, transmissionMethod) = eventPayload switch
        {
            ReadVnEventsResponse.Types.Event e => (e.VnEvent, EventTransmissionMethod.Direkt),
            WhComm.Events.TapEvents.Types.VnEvents e => (e.Event, EventTransmissionMethod.ViaTap),
            _ => (null, EventTransmissionMethod.Direkt)
        };

        // Any other payload type, or a null payload, leaves mediumEvent null. The method then logs
        // the actual type and returns false without touching the database.
        if (mediumEvent == null)
        {
            _logger.LogError("Event payload is not of expected type {expectedType} or {expectedType2}, but {actualType}",
                typeof(ReadVnEventsResponse.Types.Event).ToString(),
                typeof(WhComm.Events.TapEvents.Types.VnEvents).ToString(),
                eventPayload?.GetType().ToString() ?? "null");
            return false;
        }

        return await StoreTransponderEventDataAsync(dbContext, @event, mediumEvent, transmissionMethod, eventIdentmediumInfo);

    }

    /// <summary>
    /// Resolves the current component from a non-zero ComponentId, or else from the event's own
    /// TuerkomponenteId. It then mutates both the component and the event and adds history rows to
    /// dbContext. Returns false when no component is found.
    /// </summary>
    public async Task<bool> StoreTransponderEventDataAsync(ApiDbContext dbContext, Event @event, TransponderEvent mediumEvent, EventTransmissionMethod transmissionMethod, EventIdentmediumInfo eventIdentmediumInfo)
    {

        var alarmManager = _apiEnvironment.ResolveService<IAlarmeManager>();
        var eventManager = _apiEnvironment.ResolveService<IEventManager>();
        var tuerkomponentenManager = _apiEnvironment.ResolveService<ITuerkomponentenManager>();

        /*Auslesen tkkomponenteId bei VNEVENT  -   tkkomponenten Tabelle -> in Event die Id setzen*/
        /*tkkomponenteId -> in der tkkomponenten  BatteryCapacity + Anzahl.Schließung in Tabelle tkkomponentenbatteriehistorie setzen*/

        var tuerkomponente = mediumEvent.ComponentId > 0
            ? await tuerkomponentenManager.GetByKomponentenIdAsync(mediumEvent.ComponentId)
            : await tuerkomponentenManager.GetByIdAsync(@event.TuerkomponenteId.GetValueOrDefault());

        // Returns before any change is made, so the event keeps its original component and time
        // values.
        if (tuerkomponente == null)
        {
            _logger.LogError($"Türkomponente mit KomponentenId {mediumEvent.ComponentId} nicht gefunden");
            return false;
        }

        // This creation time is used for every record below: the action log, both history rows,
        // the alarms and the event itself.
        var eventErstellt = await eventManager.GetEventCreationDateAsync(mediumEvent, @event.UhrzeitErstellt);

        //Rückwärtskompatibilität, alte Methode (Verbaut bis 0.6.5.12)
        if (mediumEvent.TimeOrAnzSchlCase == TransponderEvent.TimeOrAnzSchlOneofCase.AnzahlSchliessungen)
        {
            // Firmware that sends a closure count in place of a time puts it on both the event and
            // the component.
            @event.AnzahlSchliessungen = mediumEvent.AnzahlSchliessungen;
            tuerkomponente.Anzahlschliessungen = mediumEvent.AnzahlSchliessungen;
        }

        // The reported capacity is kept as a local so the status switch below can override it
        // before it is stored.
        var batteriekapazitaet = (int)mediumEvent.Batteriekapazitaet;

        //Hat Tkkomp Batteriemanagement
        var saveBatteryData = tuerkomponente is
        {
            // Battery figures are stored only for a component that is not a passive cylinder and
            // has battery management.
            PassivZylinder: false,
            MitBatteriemanagement: true
        };

        // A new, fully charged battery forces the capacity to 100 whatever was reported. An
        // undetermined capacity logs a component action and clears the stored remaining capacity,
        // even on components without battery management. It also turns off saving, so no battery
        // history row is added. Other statuses keep the reported value.
        switch (mediumEvent.Status)
        {
            case BatteryStatusVn.FullChargedNewBattery:
                batteriekapazitaet = 100;
                break;
            case BatteryStatusVn.BatteryCapacityNotDetermined:
                var aktionsManager = _apiEnvironment.ResolveService<ITuerkomponentenAktionManager>();
                await aktionsManager.LogAktionAsync(TuerkomponentenAktionDTO.Type.BatteryCapacityCouldNotBeDetermined, tuerkomponente, eventErstellt);
                tuerkomponente.BatterieRestkapazitaet = null;
                saveBatteryData = false;
                break;
        }

        if (saveBatteryData)
        {
            tuerkomponente.BatterieRestkapazitaet = batteriekapazitaet;
        }

        // Only the two access payloads and the event-list payload set Berechtigt and
        // EventCategory. Other cases, such as ServiceEvent or None, leave those event fields as
        // they were.
        switch (mediumEvent.PayloadCase)
        {
            case TransponderEvent.PayloadOneofCase.AccessFreeChoiceOfLocker:
                await _tkAccessFreeChoiceOfLockerDataStoreHandler.StoreVnAccessFreeChoiceOfLockerPayloadAsync
                (
                    tuerkomponente,
                    @event,
                    mediumEvent,
                    mediumEvent.IdMedium,
                    eventIdentmediumInfo
                );
                // Access counts as authorised only when neither auto-lock nor auto-open fired and
                // the door is about to open or close. For example, a manual open gives true, while
                // an auto-open gives false even though the door opens.
                @event.Berechtigt = !mediumEvent.AccessFreeChoiceOfLocker.AutoLock && !mediumEvent.AccessFreeChoiceOfLocker.AutoOpen && (mediumEvent.AccessFreeChoiceOfLocker.DoorWillBeOpened || mediumEvent.AccessFreeChoiceOfLocker.DoorWillBeClosed);
                @event.EventCategory = EventCategory.FreeChoiceOfLocker;
                break;
            case TransponderEvent.PayloadOneofCase.AccessStandard:
                await _tkAccessStandardDataStoreHandler.StoreVnAccessStandardPayloadAsync
                (
                    tuerkomponente,
                    @event,
                    mediumEvent,
                    mediumEvent.IdMedium,
                    eventIdentmediumInfo
                );
                // Authorised if either actuator reports a release.
                @event.Berechtigt = mediumEvent.AccessStandard.Aktor1Status.Freigabe || mediumEvent.AccessStandard.Aktor2Status.Freigabe;
                @event.EventCategory = EventCategory.Access;
                break;
            case TransponderEvent.PayloadOneofCase.NumberOfAccessAttempts:
                // An access-attempts payload replaces the component's closure count with the
                // reported number of attempts.
                tuerkomponente.Anzahlschliessungen = mediumEvent.NumberOfAccessAttempts.AnzahlZutrittsversuche;
                break;
            case TransponderEvent.PayloadOneofCase.EventListLevelReached:
                await _tkEventListLevelReachedDataStoreHandler.StoreEventListLevelReachedPayloadAsync
                (
                    tuerkomponente,
                    @event,
                    mediumEvent,
                    mediumEvent.IdMedium
                );
                // A level-reached notice is a status message with no authorisation result, so
                // Berechtigt is cleared.
                @event.Berechtigt = null;
                @event.EventCategory = EventCategory.Status;
                break;
        }

        // Writes the component with its battery and closure changes before the event is linked to
        // it.
        await tuerkomponentenManager.UpdateAsync(tuerkomponente.Id, tuerkomponente, false, _apiEnvironment.GetUserPrincipal(), true);

        // Only the payload case is recorded. GetEventDetails relies on it to choose which provider
        // builds the details.
        var vnInfoRecord = new VnInfoRecord
        {
            TransponderEventType = mediumEvent.PayloadCase,
        };

        @event.TuerkomponenteId = tuerkomponente.Id;
        @event.Tuerkomponente = tuerkomponente;
        @event.TuerId = tuerkomponente.TuerId;
        @event.Tuer = tuerkomponente.Tuer;
        // Stored as UTF-8 JSON bytes, matching the JsonSerializer.Deserialize call in
        // GetEventDetails.
        @event.DetailInfoPayload = JsonSerializer.SerializeToUtf8Bytes(vnInfoRecord);

        @event.TransmissionMethod = transmissionMethod;
        @event.UhrzeitErstellt = eventErstellt;

        // The time is marked invalid when its year is later than the current UTC year. It is also
        // marked invalid for a standard access event whose time field is not a UTC time.
        @event.UhrzeitUngueltig = eventErstellt.Date.Year > _timeProvider.GetUtcNow().Year ||
                                  (mediumEvent.PayloadCase == TransponderEvent.PayloadOneofCase.AccessStandard &&
                                   mediumEvent.TimeOrAnzSchlCase != TransponderEvent.TimeOrAnzSchlOneofCase.TimeUtc); // Startzeit wird nicht verwendet

        //Statistikhistorie erstellen
        var tbhEntry = saveBatteryData
            ? await dbContext.TuerkomponentenBatterieHistorie.AddAsync(new TuerkomponentenBatterieHistorie
            {
                TuerkomponenteId = tuerkomponente.Id,
                EventErzeugt = eventErstellt,
                Restkapazitaet = batteriekapazitaet,
                InnenwiderstandKritisch = mediumEvent.Batteriewarnung.InnenwiderstandOderBatteriespannung,
                LebensdauerUeberschritten = mediumEvent.Batteriewarnung.BatterielebensdauerUeberschritten,
                KapazitaetVerbraucht = mediumEvent.Batteriewarnung.BatteriekapazitaetVerbraucht,
                BatterietypId = tuerkomponente.BatterietypId
            })
            : null;

        // Closure history is written for the old closure-count format and for access-attempts
        // payloads. When both apply, the closure count from the event takes precedence.
        if (mediumEvent.TimeOrAnzSchlCase == TransponderEvent.TimeOrAnzSchlOneofCase.AnzahlSchliessungen ||
            mediumEvent.PayloadCase == TransponderEvent.PayloadOneofCase.NumberOfAccessAttempts)
        {
            //Alte Methode gesetztt bei < = 0.6.5.12
            var anzahlSchliessungen = mediumEvent.TimeOrAnzSchlCase == TransponderEvent.TimeOrAnzSchlOneofCase.AnzahlSchliessungen
                ? mediumEvent.AnzahlSchliessungen
                : mediumEvent.NumberOfAccessAttempts.AnzahlZutrittsversuche;

            @event.AnzahlSchliessungen = anzahlSchliessungen;

            // Counts closures since the last battery change, computed from the absolute count
            // reported by the component.
            var batterieAnzahlSchliessungen = await CalculateBatteryClosuresAsync(dbContext, 
                tuerkomponente.Id, anzahlSchliessungen,
                eventErstellt
            );

            tuerkomponente.Batterieanzahlschliessungen = batterieAnzahlSchliessungen;

            //Statistikhistorie erstellen
            await dbContext.TuerkomponentenSchliessungenHistorie.AddAsync(
                new TuerkomponentenSchliessungenHistorie
                {
                    TuerkomponenteId = tuerkomponente.Id,
                    EventErzeugt = eventErstellt,
                    EventTyp = TuerkomponentenSchliessungenHistorieDTO.EventTypen.VnEvents,
                    Anzahlschliessungen = anzahlSchliessungen,
                    Batterieanzahlschliessungen = batterieAnzahlSchliessungen,
                });
        }


        // Each warning flag raises its own alarm, so one event can produce up to three alarms.
        if (mediumEvent.Batteriewarnung.InnenwiderstandOderBatteriespannung)
        {
            await alarmManager.AlarmEventAsync(Alarmtypen.TuerkomponenteBatterieInnenwiderstandKritisch,
                tuerkomponente.Id, identmediumId: null, refId: null, "", eventErstellt);
        }

        if (mediumEvent.Batteriewarnung.BatterielebensdauerUeberschritten)
        {
            await alarmManager.AlarmEventAsync(Alarmtypen.TuerkomponenteBatterieLebensdauerUeberschritten, tuerkomponente.Id,
                identmediumId: null, refId: null, "", eventErstellt);
        }

        if (mediumEvent.Batteriewarnung.BatteriekapazitaetVerbraucht)
        {
            await alarmManager.AlarmEventAsync(Alarmtypen.TuerkomponenteBatterieKapazitaetVerbraucht, tuerkomponente.Id,
                identmediumId: null, refId: null, "", eventErstellt);
        }

        // Changes are saved here only when a battery history row was added. Otherwise this method
        // does not save the component, closure history or event changes itself.
        if (tbhEntry is not null && tbhEntry.State != EntityState.Unchanged)
        {
            await dbContext.SaveChangesAsync(_apiEnvironment.GetUser());
        }

        // Returns false only for an access event, standard or free locker choice, whose
        // identification medium exists with event logging disabled. Every other case returns true.
        return eventIdentmediumInfo.Case != EventIdentmediumInfo.IdentmediumCase.ExistingWithEventLoggingDisabled ||
               mediumEvent.PayloadCase is not (TransponderEvent.PayloadOneofCase.AccessStandard or TransponderEvent.PayloadOneofCase.AccessFreeChoiceOfLocker);
    }
    
    /// <summary>
    /// The shape serialised into Event.DetailInfoPayload; it carries only the transponder payload
    /// case.
    /// </summary>
    public class VnInfoRecord
    {
        public TransponderEvent.PayloadOneofCase TransponderEventType { get; set; }
    }

    /// <summary>
    /// Filtering is delegated entirely to the event-list-level provider, whatever the payload case
    /// of the events.
    /// </summary>
    public Expression<Func<Event, bool>> GetDetailFilter(IReadOnlySet<EventDetailFilter> filters)
    {
        return _tkEventListLevelReachedDataProvider.GetDetailFilter(filters);
    }

    /// <summary>
    /// Any exception, whether from deserialisation or from the default arm for an unlisted case, is
    /// caught. The caller then receives an empty Base detail instead of an error.
    /// </summary>
    public EventDetailDTO GetEventDetails(long eventId, byte[]? eventPayload, byte[]? detailInfoPayload)
    {

        try
        {
            var detailInfo = JsonSerializer.Deserialize<VnInfoRecord>(detailInfoPayload);
            // Access payloads are passed, with both byte arrays, to their Tk providers.
            // Level-reached events get that provider's info text, and the remaining known cases
            // get empty Base details.
            return detailInfo?.TransponderEventType switch
            {
                TransponderEvent.PayloadOneofCase.EventListLevelReached => new EventDetailDTO(_tkEventListLevelReachedDataProvider.GetDetailInfoText(eventId), EventDetailDTO.EventDetailType.Base),
                TransponderEvent.PayloadOneofCase.NumberOfAccessAttempts => new EventDetailDTO(string.Empty, EventDetailDTO.EventDetailType.Base),
                TransponderEvent.PayloadOneofCase.AccessFreeChoiceOfLocker => _tkAccessFreeChoiceOfLockerDataProvider.GetEventDetails(eventId, eventPayload, detailInfoPayload),
                TransponderEvent.PayloadOneofCase.AccessStandard => _tkAccessStandardDataProvider.GetEventDetails(eventId, eventPayload, detailInfoPayload),
                TransponderEvent.PayloadOneofCase.ServiceEvent => new EventDetailDTO(string.Empty, EventDetailDTO.EventDetailType.Base),
                TransponderEvent.PayloadOneofCase.None => new EventDetailDTO(string.Empty, EventDetailDTO.EventDetailType.Base),
                null => new EventDetailDTO(string.Empty, EventDetailDTO.EventDetailType.Base),
                _ => throw new ArgumentOutOfRangeException(nameof(detailInfo.TransponderEventType), $"Unknown payload case {detailInfo.TransponderEventType}")
            };
        }
        catch
        {
            return new EventDetailDTO(string.Empty, EventDetailDTO.EventDetailType.Base);
        }
    }

    /// <summary>
    /// These events carry no relay labels, so the task completes at once and the event is not
    /// changed.
    /// </summary>
    public Task FillRelaisbezeichnungAsync(Event tkEvent)
    {
        return Task.CompletedTask;
    }

    /// <summary>
    /// Subtracts from the reported closures the count recorded at the most recent battery change
    /// strictly before this event. For example, 1500 reported with a battery change at 1200 gives
    /// 300. With no earlier battery change the default of 0 is subtracted, giving the full count.
    /// </summary>
    private static async Task<uint> CalculateBatteryClosuresAsync(ApiDbContext dbContext, long doorComponentId, uint reportedClosures, DateTime eventCreated)
    {
        var lastReset = await dbContext.TuerkomponentenSchliessungenHistorie
            .Where(x => x.TuerkomponenteId == doorComponentId)
            .Where(x => x.EventErzeugt < eventCreated)
            .Where(x => x.EventTyp == TuerkomponentenSchliessungenHistorieDTO.EventTypen.BatteryChangeEvent)
            .OrderByDescending(x => x.EventErzeugt)
            .Select(x => x.Anzahlschliessungen)
            .FirstOrDefaultAsync();

        return reportedClosures - lastReset;
    }
}
