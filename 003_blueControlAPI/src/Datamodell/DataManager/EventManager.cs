/*
 * Part of the event data manager: it describes the columns that stored events expose for display,
 * limits queries and id lookups to the current Mandant filter, and turns events reported by door
 * components and transponders into Event rows. A transponder event is built into an Event first,
 * then enriched with the component and identmedium that could be found. After that, a set of flags
 * decides whether the row, an unknown-component record and the payload details are written, and a
 * final update and webhook call follow. Door-component event batches also produce "events
 * requested" actions, one per cluster of retrieval times.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.DataManager.Events.Details;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Resources.Localization;
using blueControlAPI.WhComm.Bxp;
using blueControlAPI.WhComm.Events;
using blueControlAPI.WhComm.Transponder;
using Google.Protobuf.WellKnownTypes;
using blueControl.Interceptors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace blueControlAPI.Datamodell.DataManager
{
    using Timestamp = Google.Protobuf.WellKnownTypes.Timestamp; // LinqKit declares a global namespace Timestamp that would hide the type

    public partial class EventManager : BaseDataManager<Event, EventDTO>, IEventManager, IMandantFilteredDataManager<Event>
    {
        private readonly TimeProvider _timeProvider;
        /// <summary>
        /// All registered detail providers and store handlers are held as sequences;
        /// FindDetailPersistDataManager picks the handler for a given event from them.
        /// </summary>
        private readonly IEnumerable<IEventDetailDataProvider> _detailDataManagers;
        private readonly IEnumerable<IEventDetailDataStoreHandler> _detailPersistDataManagers;
        private readonly ISchliessmedienManager _identmedienManager;
        private readonly ISchliessmedienwechselHistorieManager _identmedienHistoryManager;
        private readonly ITuerkomponentenAktionManager _tuerkomponentenAktionManager;
        private readonly IWebhookManager _webhookManager;

        private List<WebhookDTO> _aktiveWebhooks;

        /// <summary>
        /// Pairs a Mandant with its filter as an expression and a lazily built delegate; the weak
        /// reference lets the cache hold the Mandant without keeping it alive.
        /// </summary>
        private (WeakReference<Mandant> MandantRef, (Expression<Func<Event, bool>>, Lazy<Func<Event, bool>>) Filter)? _mandantFilterCache;

        /// <summary>
        /// Every service is resolved eagerly here, so each of them must be registered before an
        /// EventManager is created.
        /// </summary>
        public EventManager(IApiEnvironment apiEnvironment) : base(apiEnvironment)
        {
            _timeProvider = ApiEnvironment.ResolveService<TimeProvider>();
            _detailDataManagers = ApiEnvironment.ResolveServices<IEventDetailDataProvider>();
            _detailPersistDataManagers = ApiEnvironment.ResolveServices<IEventDetailDataStoreHandler>();
            _identmedienManager = ApiEnvironment.ResolveService<ISchliessmedienManager>();
            _identmedienHistoryManager = ApiEnvironment.ResolveService<ISchliessmedienwechselHistorieManager>();
            _tuerkomponentenAktionManager = ApiEnvironment.ResolveService<ITuerkomponentenAktionManager>();
            _webhookManager = ApiEnvironment.ResolveService<IWebhookManager>();
        }

        /// <summary>
        /// Builds column metadata synchronously and wraps it in a completed task; each entry pairs
        /// a field id and a localization key with a value selector, and foreign entries name the
        /// manager that resolves the selected id.
        /// </summary>
        public Task<EntityProperties<EventDTO>> GetEntityPropertiesAsync()
        {
            EntityProperties<EventDTO, EventDTO.FeldId> entityProps = new(ApiEnvironment);

            entityProps.AddEntityProperty(EventDTO.FeldId.Aktion, L10n.Aktion, e => e.Berechtigt, null,
                PropertyTyp.BerechtigtOrZustand);
            entityProps.AddEntityProperty(EventDTO.FeldId.KategorieZkz, L10n.Kategorie, e =>
            {
                // Only three EventIds map to a ZKZ category text; for example, OnlineComponentTime
                // yields the localized Id33 text, and every other event id yields an empty string.
                var returnValue = e.EventId switch
                {
                    EventId.OnlineComponentUpdate => ApiEnvironment.Loc.ValueForKey(L10n.ZkzAktionEvent.Id39),
                    EventId.OnlineComponentTime => ApiEnvironment.Loc.ValueForKey(L10n.ZkzAktionEvent.Id33),
                    EventId.ZkzEvents => ApiEnvironment.Loc.ValueForKey(L10n.ZkzAktionEvent.Id65),
                    _ => ""
                };
                return returnValue;
            }, null);
            // The category is shown as the localized property name that matches the enum's string
            // form.
            entityProps.AddEntityProperty(EventDTO.FeldId.Kategorie, L10n.Kategorie, e => ApiEnvironment.Loc.ValueForPropertyName(typeof(L10n.EventCategory), e.EventCategory.ToStringEventCategory()), null);
            entityProps.AddEntityProperty(EventDTO.FeldId.DatumUndUhrzeit, L10n.DatumUndUhrzeit,
                e => e.UhrzeitErstellt, null, PropertyTyp.DateTime);
            entityProps.AddEntityProperty(EventDTO.FeldId.Nachname, L10n.Nachname, e => e.Person?.Nachname, null);
            entityProps.AddEntityProperty(EventDTO.FeldId.Vorname, L10n.Vorname, e => e.Person?.Vorname, null);
            entityProps.AddEntityProperty(EventDTO.FeldId.Personalnummer, L10n.Personalnummer,
                e => e.Person?.Personalnummer, null);
            entityProps.AddEntityProperty(EventDTO.FeldId.LanbeNexSchliessmedium, L10n.LanbeNexSchliessmedium,
                e => e.SchliessmediumLanbeNex ?? null, null);
            entityProps.AddForeignEntityProperty<IAbteilungenManager>(EventDTO.FeldId.Abteilung, L10n.Abteilung,
                e => e.Person?.AbteilungId, null);
            entityProps.AddForeignEntityProperty<IStandorteManager>(EventDTO.FeldId.StandortPerson, L10n.StandortPerson,
                e => e.Person?.StandortId, null);
            entityProps.AddEntityProperty(EventDTO.FeldId.Tuername, L10n.Tuername, e => e.Tuer?.Tuername, null);
            entityProps.AddEntityProperty(EventDTO.FeldId.Tuernummer, L10n.Tuernummer, e => e.Tuer?.Tuernummer, null);
            entityProps.AddEntityProperty(EventDTO.FeldId.LanbeNexTuerkomponente, L10n.LanbeNexTuerkomponente,
                e => e.TuerkomponenteLanbeNex ?? null, null);
            entityProps.AddEntityProperty(EventDTO.FeldId.Tuerkomponetenbezeichnung, L10n.Tuerkomponetenbezeichnung,
                e => e.TuerkomponenteProduktname, null);
            entityProps.AddForeignEntityProperty<ITuergruppenManager>(EventDTO.FeldId.Tuergruppe, L10n.Tuergruppe,
                e => e.Tuer?.TuergruppeId, null);
            entityProps.AddForeignEntityProperty<IStandorteManager>(EventDTO.FeldId.Standort, L10n.Standort, e => e.Tuer?.StandortId, null);
            entityProps.AddEntityProperty(EventDTO.FeldId.DetailInformation, L10n.DetailInformation, e => e.Details?.Text, null);
            entityProps.AddEntityProperty(EventDTO.FeldId.Zusatzinformation, L10n.Zusatzinformation, e => e.Details?.AdditionalText, null);
            entityProps.AddEntityProperty(EventDTO.FeldId.Expert, L10n.Expert, e => e.BitPayload, null);

            return Task.FromResult<EntityProperties<EventDTO>>(entityProps);
        }

        /// <summary>
        /// With no Mandant filter the unfiltered base query is returned; otherwise the expression
        /// half of the filter is passed to Where, so the condition becomes part of the query
        /// itself.
        /// </summary>
        public override IQueryable<Event> EntityQueryBase
        {
            get
            {
                var mandantFilter = GetMandantFilter();
                if (mandantFilter == null)
                    return base.EntityQueryBase;

                return base.EntityQueryBase.Where(mandantFilter.Value.filter);
            }
        }

        /// <summary>
        /// The id lookups hand the same Mandant filter, which may be null, to the filtered id
        /// helpers, keeping them in line with EntityQueryBase.
        /// </summary>
        public override Event GetByIdExternal(long id)
        {
            return EntityDbSet.GetByIdWithFilter(id, GetMandantFilter());
        }

        public override async Task<Event> GetByIdExternalAsync(long id)
        {
            return await EntityDbSet.GetByIdWithFilterAsync(id, GetMandantFilter());
        }

        public override async Task<SortedList<long, Event>> GetByIdsExternalAsync(IReadOnlyCollection<long> ids)
        {
            return await EntityDbSet.GetByIdsWithFilterAsync(ids, GetMandantFilter());
        }

        /// <summary>
        /// Returns the total count from both stores; standard events are awaited and stored before
        /// the free-choice locker events.
        /// </summary>
        public async Task<int> StoreDoorEventsAsync(TkAccessEvent doorEvents, uint lanbeNex)
        {
            return await StoreTkAccessStandardEventsAsync(doorEvents.AccessStandardEventList, lanbeNex) +
                   await StoreTkAccessFreeChoiceOfLockerEventsAsync(doorEvents.AccessFreeChoiceOfLockerEventList, lanbeNex);
        }

        /// <summary>
        /// When no door component matches lanbeNex, only a log entry is written and no action is
        /// recorded.
        /// </summary>
        public async Task CreateEventsRequestedTuerkomponentenAktionAsync(TkAccessEvent doorEvents, uint lanbeNex)
        {
            var tkMgr = ApiEnvironment.ResolveService<ITuerkomponentenManager>();
            var tuerkomponente = await tkMgr.GetByLanbeNexAsync(lanbeNex);
            if (tuerkomponente == null)
            {
                LogCantCreateEventsRequestedTuerkomponentenAktionen(lanbeNex);
                return;
            }

            // A HashSet of protobuf Timestamps removes equal times, because protobuf messages
            // compare by value.
            HashSet<Timestamp> dateTimeFromDoorComponent = new();

            foreach (var accessStandardEvent in doorEvents.AccessStandardEventList)
            {
                // This also changes the caller's event headers, which keep the zeroed nanos after
                // the call returns.
                accessStandardEvent.Header.UhrzeitEventAbgeholt.Nanos = 0; // Nanosekunden liefert die Tk nicht repräsentativ für ein Event -> immer 0 annehmen
                dateTimeFromDoorComponent.Add(accessStandardEvent.Header.UhrzeitEventAbgeholt);
            }

            foreach (var freeChoiceOfLockerAccessEvent in doorEvents.AccessFreeChoiceOfLockerEventList)
            {
                freeChoiceOfLockerAccessEvent.Header.UhrzeitEventAbgeholt.Nanos = 0; // Nanosekunden liefert die Tk nicht repräsentativ für ein Event -> immer 0 annehmen
                dateTimeFromDoorComponent.Add(freeChoiceOfLockerAccessEvent.Header.UhrzeitEventAbgeholt);
            }

            // An empty batch records no action.
            if (dateTimeFromDoorComponent.Count > 0)
            {
                Timestamp? dtTmp = null;
                // Sorting ascending is what makes the gap check below meaningful, because each
                // time is compared with an earlier one.
                foreach (var dt in dateTimeFromDoorComponent.OrderBy(dt => dt)) // Uhrzeiten zum Verarbeiten aufsteigend sortieren
                {
                    // The gap is measured from the last logged time, not from the previous one.
                    // For example, 10:00:00, 10:00:20, 10:00:45 and 10:01:20 log 10:00:00, skip
                    // 10:00:20 (20 s), log 10:00:45 (45 s) and log 10:01:20 (35 s). A gap of
                    // exactly 30 seconds is not logged.
                    if (dtTmp == null || (dt - dtTmp).Seconds > 30) // zeitliche Ordenung. Sollte es mehr als eine Event Liste geben, so müssen diese auch indv. dokumentiert werden
                    {
                        await _tuerkomponentenAktionManager.LogAktionAsync(TuerkomponentenAktionDTO.Type.EventsRequested,
                            tuerkomponente, dt.ToDateTime());
                        dtTmp = dt;
                    }
                }
            }
        }

        /// <summary>
        /// The Event is built before any decision is made, because the identmedium lookup and the
        /// store checks all read it. addEventEntry and storeEventDetails are then narrowed step by
        /// step.
        /// </summary>
        public async Task<bool> StoreTransponderVnEventAsync(ReadVnEventsResponse.Types.Event vnEvent)
        {
            var addEventEntry = true;
            var storeEventDetails = true;

            var transponderEvent = vnEvent.VnEvent;
            var tuerkomponenteComponentId = transponderEvent.ComponentId;

            // weitere Informationen herausfinden, für Referenz sichern
            var eventTuerkomponente = await
                    ApiEnvironment.ResolveService<ITuerkomponentenManager>().GetByKomponentenIdAsync(
                        tuerkomponenteComponentId);

            (Event dbEvent, object? detailPayload) =
                await CreateEventFromTransponderVnEventAsync(vnEvent, eventTuerkomponente);

            switch (transponderEvent.PayloadCase)
            {
                // An already-accepted event never creates a row, but its details can still be
                // stored because storeEventDetails stays true.
                case TransponderEvent.PayloadOneofCase.VnAlreadyAcceptedEvent:
                    addEventEntry = false;
                    break;
            }

            var identmediumWhId = transponderEvent.IdMedium;

            // The identmedium is resolved for the event's creation time, not for the current time.
            var eventIdentmediumInfo = await GetEventIdentmediumInfoAsync(transponderEvent, dbEvent.UhrzeitErstellt); // Identmedium holen
            EnrichEventByEventIdentmediumInfo(dbEvent, eventIdentmediumInfo); // Event mit gefundenem Identmedium anreichern

            if (eventIdentmediumInfo.Case ==
                EventIdentmediumInfo.IdentmediumCase.ExistingWithEventLoggingDisabled)
                addEventEntry = false; // Ereignis nicht loggen, wenn so eingestellt
            // A separate log is written depending on whether the medium, the component or both are
            // unknown.
            if (eventIdentmediumInfo.Case == EventIdentmediumInfo.IdentmediumCase.Unknown)
            {
                if (eventTuerkomponente == null)
                    LogReceivedTransponderVnEventForUnknownComponents(vnEvent.VnEvent.PayloadCase, identmediumWhId,
                        tuerkomponenteComponentId);
                else
                    LogReceivedTransponderVnEventForUnknownIdentmedium(vnEvent.VnEvent.PayloadCase, identmediumWhId);
            }
            else if (eventTuerkomponente == null)
                LogReceivedTransponderVnEventForUnknownDoorComponent(vnEvent.VnEvent.PayloadCase,
                    tuerkomponenteComponentId);

            // This reads as (payload is DoorClosed or BoltComponentDetection) && component known;
            // the check can only turn addEventEntry off, but it replaces the details flag
            // outright.
            if (transponderEvent.PayloadCase is TransponderEvent.PayloadOneofCase.VnDoorClosedEvent
                    or TransponderEvent.PayloadOneofCase.VnBoltComponentDetectionEvent && eventTuerkomponente != null)
            {
                (bool shouldTransponderEventBeStored, bool shouldTransponderEventDetailsBeStored) = await ShouldTransponderEventBeStoredAsync(ApiEnvironment, dbEvent, transponderEvent, eventTuerkomponente, eventIdentmediumInfo);
                addEventEntry &= shouldTransponderEventBeStored;
                storeEventDetails = shouldTransponderEventDetailsBeStored;
            }

            if (addEventEntry)
            {
                // The row is added first because StoreUnknownComponentEventAsync below needs
                // dbEvent.Id.
                await AddAsync(dbEvent, ApiEnvironment.GetUserPrincipal(), true);
                if (eventIdentmediumInfo.Case == EventIdentmediumInfo.IdentmediumCase.Unknown ||
                    eventTuerkomponente == null)
                {
                    // Only the identifiers on the unknown side are passed. For example, a known
                    // component with an unknown medium gives the medium id, a null component id
                    // and the component's database Id.
                    await StoreUnknownComponentEventAsync(dbEvent.Id,
                        eventIdentmediumInfo.Case == EventIdentmediumInfo.IdentmediumCase.Unknown
                            ? identmediumWhId
                            : null,
                        eventTuerkomponente == null ? tuerkomponenteComponentId : null, null, eventTuerkomponente?.Id,
                        transponderEvent.PayloadCase.ToStringPayloadOneofCase(), detailPayload);
                    // For unknown media or components, the payload goes into the unknown-component
                    // record, so the regular detail store is skipped.
                    storeEventDetails = false;
                }
            }

            if (storeEventDetails)
            {
                // If no store handler fits the event, its details are silently not stored.
                var eventDetailManager = FindDetailPersistDataManager(dbEvent);
                if (eventDetailManager != null)
                    await eventDetailManager.StoreEventPayloadAsync(dbEvent, vnEvent,
                        DbContext, eventTuerkomponente?.Id, eventIdentmediumInfo);
            }

            // Webhooks and the second update run only for events that were actually added.
            if (addEventEntry)
            {
                // damit der LastChange Event Trigger wirkt!
                await UpdateAsync(dbEvent.Id, dbEvent, false, ApiEnvironment.GetUserPrincipal(), true);

                await TriggerWebhooksAsync(dbEvent);
            }

            // The result is true in every path, including when nothing was stored.
            return true;
        }
    }
}
