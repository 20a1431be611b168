using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm;
using blueControlAPI.WhComm.Events;

namespace blueControlAPI.ComTask.Response.EventHandler
{
    internal partial class EventHandlerFactory
    {
        ISchliessmedienManager identificationMediumManger;
        ILogger<EventHandlerFactory> logger;

        /// <summary>
        /// Both dependencies are shared by every handler this factory creates.
        /// </summary>
        public EventHandlerFactory(ISchliessmedienManager identificationMediumManger, ILogger<EventHandlerFactory> logger)
        {
            this.identificationMediumManger = identificationMediumManger;
            this.logger = logger;
        }

        /// <summary>
        /// Handler for read-events responses from door locking components. The long id is the
        /// component that transmitted the events.
        /// </summary>
        public interface ITapEventHandler : IEventHandler
        {
            Task HandleResponseAsync(WhComm.Tap.ReadEventsResponse eventsResponse, long tuerkomponenteId, IApiEnvironment apiEnvironment);
        }

        /// <summary>
        /// Handler for read-events responses from door controllers. The long id is the controller,
        /// and doors are found by number under it.
        /// </summary>
        public interface IZkzEventHandler : IEventHandler
        {
            Task HandleResponseAsync(WhComm.Zkz.ReadEventsResponse eventsResponse, long zkzId, IApiEnvironment apiEnvironment);
        }

        /// <summary>
        /// Lets a dispatcher ask a handler whether it wants a response before calling the typed
        /// HandleResponseAsync.
        /// </summary>
        public interface IEventHandler
        {
            bool HasAuthority(ICommReadEventsResponse eventsResponse);
        }

        /// <summary>
        /// Creates an event handler for event informations that match the given predicate, extracts the ICommEventInformation
        /// and invokes the given post processing action.
        /// </summary>
        /// <param name="predicate">predicate that has to return true so that action with this event is invoked</param>
        /// <param name="action">(system time of event transmission/time the event was produced, event transmission door component id, event, apiEnvironment) => {}</param>
        public ITapEventHandler CreateTapEventInformationHandler(Func<TapEvents.Types.EventInformation, bool> predicate, Func<DateTime, TapEvents.Types.EventInformation, Tuerkomponente, Schliessmedium, IApiEnvironment, Task> action)
        {
            // The payload case is checked first so the predicate only ever sees an
            // EventInformation that is actually set. In protobuf, an unset oneof field reads as
            // null.
            return CreateTapEventHandler(tapEvent => tapEvent.PayloadCase == TapEvents.PayloadOneofCase.EventInformation && predicate(tapEvent.EventInformation), te => te.EventInformation, action);
        }

        /// <summary>
        /// Creates an event handler for event informations that match the given predicate, extracts the ICommEventInformation
        /// and invokes the given post processing action.
        /// </summary>
        /// <param name="predicate">predicate that has to return true so that action with this event is invoked</param>
        /// <param name="action">(time event was produced at dc, event, event transmission door component id, event, apiEnvironment) => {}</param>
        public IZkzEventHandler CreateZkzEventInformationHandler(Func<ZkzEvents.Types.EventInformation, bool> predicate, Func<DateTime, ZkzEvents.Types.EventInformation, Tuerkomponente, Schliessmedium, IApiEnvironment, Task> action)
        {
            // Same guard as for tap events: the predicate is only called when the EventInformation
            // case is set.
            return CreateZkzEventHandler(zkzEvent => zkzEvent.PayloadCase == ZkzEvents.PayloadOneofCase.EventInformation && predicate(zkzEvent.EventInformation), ze => ze.EventInformation, action);
        }


        /// <summary>
        /// Creates an event handler for event errors that match the given predicate, extracts the ICommEventError
        /// and invokes the given post processing action.
        /// </summary>
        /// <param name="predicate">predicate that has to return true so that action with this event is invoked</param>
        /// <param name="action">(system time of event transmission/time the event was produced, event transmission door component id, event, apiEnvironment) => {}</param>
        public ITapEventHandler CreateEventErrorHandler(Func<TapEvents.Types.EventError, bool> predicate, Func<DateTime, TapEvents.Types.EventError, Tuerkomponente, Schliessmedium, IApiEnvironment, Task> action)
        {
            // The predicate runs only when the payload is an EventError.
            return CreateTapEventHandler(tapEvent => tapEvent.PayloadCase == TapEvents.PayloadOneofCase.EventError && predicate(tapEvent.EventError), te => te.EventError, action);
        }

        /// <summary>
        /// Creates an event handler for zkz events access blocked that match the given predicate, extracts the ICommaccesblocked
        /// and invokes the given post processing action.
        /// </summary>
        /// <param name="predicate">predicate that has to return true so that action with this event is invoked</param>
        /// <param name="action">(system time of event transmission/time the event was produced, event transmission door number, event, apiEnvironment) => {}</param>
        public IZkzEventHandler CreateAccessBlockedHandler(Func<ZkzEvents.Types.AccessBlocked, bool> predicate, Func<DateTime, ZkzEvents.Types.AccessBlocked, Tuerkomponente, Schliessmedium, IApiEnvironment, Task> action)
        {
            // The predicate runs only when the payload is AccessBlocked.
            return CreateZkzEventHandler(zkzEvent => zkzEvent.PayloadCase == ZkzEvents.PayloadOneofCase.AccessBlocked && predicate(zkzEvent.AccessBlocked), ze => ze.AccessBlocked, action);
        }

        /// <summary>
        /// Runs every tap event that passes the predicate through selector, door component lookup
        /// and HandleEvent. T is the concrete event part the selector extracts.
        /// </summary>
        private class GenericTapEventHandler<T> : ITapEventHandler where T : ICommTapEvent
        {
            public GenericTapEventHandler(TapEventPredicate hasAuthorityForEvent, TapEventSelector selector, TapEventHandlerDelegate handleEvent)
            {
                this.HasAuthorityForEvent = hasAuthorityForEvent;
                this.Selector = selector;
                this.HandleEvent = handleEvent;
            }

            TapEventPredicate HasAuthorityForEvent { get; }
            TapEventSelector Selector { get; }
            TapEventHandlerDelegate HandleEvent { get; }

            public delegate Task TapEventHandlerDelegate(DateTime timeProduced, Tuerkomponente eventTransmissionDoorComponentId, T tapEvent, IApiEnvironment apiEnvironment);
            public delegate bool TapEventPredicate(TapEvents tapEvent);
            public delegate T TapEventSelector(TapEvents sourceEventContainer);

            public async Task HandleResponseAsync(WhComm.Tap.ReadEventsResponse eventsResponse, long tuerkomponenteId, IApiEnvironment apiEnvironment)
            {
                // Events are handled one after another, each awaited, in the order of EventList.
                // The actions for one response therefore never run concurrently.
                foreach (WhComm.Tap.ReadEventsResponse.Types.Event wh_event in eventsResponse.EventList)
                {
                    if (wh_event.EventCase == WhComm.Tap.ReadEventsResponse.Types.Event.EventOneofCase.TapEvents && HasAuthorityForEvent(wh_event.TapEvents))
                    {
                        T eventData = Selector(wh_event.TapEvents);
                        // The selector may yield null. Such events are skipped without a lookup or
                        // a log entry.
                        if (eventData is not null)
                        {
                            // Services are resolved from the environment for each event, not held
                            // by the handler. This lets one handler instance serve different
                            // environments.
                            var doorComponentManager = apiEnvironment.ResolveService<ITuerkomponentenManager>();
                            // Any exception here ends the whole loop. Events earlier in the list
                            // have already run their actions, and later ones are never handled.
                            var eventTransmissionDoorComponent = await doorComponentManager.GetByIdAsync(tuerkomponenteId) ?? throw new InvalidOperationException($"Could not find door component from event transmission source with ID {tuerkomponenteId}");

                            //due to wand warrior components reading multiple door components the eventTransmissionDoorComponentId and the door component the magic tapping took place on may not be identical
                            //anyway since zkz events are submitted by one component only we just need to do this for tap events
                            if (eventData is not null && eventData.TuerkomponenteComponentId is uint eventSpecificDcComponentId)
                            {
                                // An event that carries its own component id replaces the door
                                // component looked up from tuerkomponenteId. The transmitting
                                // component must still exist, though, because the lookup above
                                // throws before this override is reached.
                                eventTransmissionDoorComponent = await doorComponentManager.GetByKomponentenIdAsync(eventSpecificDcComponentId) ?? throw new InvalidOperationException($"Could not find door component with ID {eventSpecificDcComponentId}");
                            };

                            // The time passed on is the event's own UTC timestamp, converted to a
                            // DateTime with Kind Utc.
                            await HandleEvent(wh_event.TimeUtc.ToDateTimeUtc(), eventTransmissionDoorComponent, eventData, apiEnvironment);
                        }
                    }
                }
            }

            public bool HasAuthority(ICommReadEventsResponse eventsResponse)
            {
                // A response of the other device family is never claimed.
                if (eventsResponse is not WhComm.Tap.ReadEventsResponse response)
                {
                    return false;
                }

                if (response.EventList is null)
                {
                    return false;
                }

                // Only entries whose oneof case is TapEvents are considered. The result is true as
                // soon as one of them passes the predicate, so a response with a single matching
                // event is claimed as a whole.
                return response.EventList.Where(e => e.EventCase == WhComm.Tap.ReadEventsResponse.Types.Event.EventOneofCase.TapEvents).Select(e => e.TapEvents).Any(te => HasAuthorityForEvent(te));
            }
        }

        /// <summary>
        /// Maps the device-side medium uid to the stored medium. It returns null when the uid is
        /// absent or no medium matches.
        /// </summary>
        private async Task<Schliessmedium> ResolveIdentificationMediumAsync(uint? lanbenex)
        {
            if (lanbenex is null)
            {
                // A missing LANBENEX gives no medium. The wrapper then logs it as unknown instead of
                // calling the action.
                return null;
            }

            // The cast is unchecked, so a LANBENEX above 2147483647 wraps to a negative id. For
            // example, 4294967295 becomes -1.
            var whMedium = await identificationMediumManger.GetByWhSchliessmediumIdAsync((int)lanbenex);
            return whMedium;
        }

        /// <summary>
        /// Counterpart of the tap handler for zkz events. Here the door component comes from the
        /// zkz id plus the event's door number.
        /// </summary>
        private class GenericZkzEventHandler<T> : IZkzEventHandler where T : ICommZkzEvent
        {
            public GenericZkzEventHandler(ZkzEventPredicate hasAuthorityForEvent, ZkzEventSelector selector, ZkzEventHandlerDelegate handleEvent)
            {
                this.HasAuthorityForEvent = hasAuthorityForEvent;
                this.Selector = selector;
                this.HandleEvent = handleEvent;
            }

            ZkzEventPredicate HasAuthorityForEvent { get; }
            ZkzEventSelector Selector { get; }
            ZkzEventHandlerDelegate HandleEvent { get; }

            public delegate Task ZkzEventHandlerDelegate(DateTime timeProduced, Tuerkomponente eventTransmissionDoorComponentId, T zkzEvent, IApiEnvironment apiEnvironment);
            public delegate bool ZkzEventPredicate(ZkzEvents zkzEvent);
            public delegate T ZkzEventSelector(ZkzEvents sourceEventContainer);

            public async Task HandleResponseAsync(WhComm.Zkz.ReadEventsResponse eventsResponse, long zkzId, IApiEnvironment apiEnvironment)
            {
                foreach (WhComm.Zkz.ReadEventsResponse.Types.Event wh_event in eventsResponse.EventList)
                {
                    if (wh_event.EventCase == WhComm.Zkz.ReadEventsResponse.Types.Event.EventOneofCase.ZkzEvents && HasAuthorityForEvent(wh_event.ZkzEvents))
                    {
                        T eventData = Selector(wh_event.ZkzEvents);
                        // A null selection is skipped silently, as in the tap handler.
                        if (eventData is not null)
                        {
                            var zkzManger = apiEnvironment.ResolveService<IZkzManager>();
                            var dcManager = apiEnvironment.ResolveService<ITuerkomponentenManager>();
                            
                            //if we get an event for door number 3 for example it simply is due to a configuration error/missing door components
                            if (eventData is not null && eventData.DoorNumber is uint doorNumber)
                            {
                                // Zkz events are mapped to a door by the pair of zkz id and door
                                // number, not by a component id in the event.
                                var eventTransmissionDoorComponent = await dcManager.GetTuerkomponenteViaZkzDoorNumberAsync(zkzId, doorNumber) ?? throw new InvalidOperationException($"Could not find door component from doornumber {doorNumber} for zkz {zkzId}");
                                await HandleEvent(wh_event.TimeUtc.ToDateTimeUtc(), eventTransmissionDoorComponent, eventData, apiEnvironment);
                            }
                            else
                            {
                                // A zkz event without a door number stops processing of all
                                // remaining events in this response. A door number with no
                                // matching door component fails in the same way above.
                                throw new InvalidOperationException($"No door number found in event data");
                            }
                        }
                    }
                }
            }

            public bool HasAuthority(ICommReadEventsResponse eventsResponse)
            {
                // A response of the other device family is never claimed.
                if (eventsResponse is not WhComm.Zkz.ReadEventsResponse response)
                {
                    return false;
                }

                if(response.EventList is null)
                {
                    return false;
                }

                // Only entries whose oneof case is ZkzEvents count. One matching event is enough
                // to claim the response.
                return response.EventList.Where(e => e.EventCase == WhComm.Zkz.ReadEventsResponse.Types.Event.EventOneofCase.ZkzEvents).Select(e => e.ZkzEvents).Any(te => HasAuthorityForEvent(te));
            }
        }

        /// <summary>
        /// Creates an event handler for tap event informations that match the given predicate, extracts the ICommEventInformation
        /// and invokes the given post processing action. This one has a vastly different parameter for the action method.
        /// </summary>
        /// <param name="predicate">predicate that has to return true so that action with this event is invoked</param>
        /// <param name="selector">Selector to select the tap event informations from the tap event</param>
        /// <param name="action">(system time of event transmission/time the event was produced, event transmission door component id, event, apiEnvironment) => {}</param>
        private ITapEventHandler CreateTapEventHandler<T>(Func<TapEvents, bool> predicate, Func<TapEvents, T> selector, Func<DateTime, T, Tuerkomponente, Schliessmedium, IApiEnvironment, Task> action) where T : ICommTapEvent
        {
            // Wraps the caller's action so that it only runs once the identification medium has
            // been resolved. The predicate and selector are passed through unchanged.
            return new GenericTapEventHandler<T>(
                tapEvent => predicate(tapEvent),
                te => selector(te),
                //we need the wrapper here to resolve the identification medium object
                (async (DateTime time, Tuerkomponente eventTransmissionDoorComponent, T tapEvent, IApiEnvironment apiEnvironment) =>
                {
                    var identificationMedium = await ResolveIdentificationMediumAsync(tapEvent.IdentmediumLanbeNex);
                    if (identificationMedium is not null)
                    {
                        // The action receives the event before the door component. This is the
                        // reverse of the HandleEvent delegate, which takes the component first.
                        await action(time, tapEvent, eventTransmissionDoorComponent, identificationMedium, apiEnvironment);
                    }
                    else
                    {
                        // An unknown medium is only logged and never throws, so the loop goes on
                        // with the next event.
                        LogEvent_UnknownIdentificationMedium(tapEvent.IdentmediumLanbeNex);
                    }
                })
            );
        }

        /// <summary>
        /// Creates an event handler for zkz event informations that match the given predicate, extracts the ICommEventInformation
        /// and invokes the given post processing action. This one has a different parameter for the action method.
        /// </summary>
        /// <param name="predicate">predicate that has to return true so that action with this event is invoked</param>
        /// <param name="selector">Selector to select the zkz event informations from the zkz event</param>
        /// <param name="action">(system time of event transmission/time the event was produced, event transmission door component id, event, apiEnvironment) => {}</param>
        private IZkzEventHandler CreateZkzEventHandler<T>(Func<ZkzEvents, bool> predicate, Func<ZkzEvents, T> selector, Func<DateTime, T, Tuerkomponente, Schliessmedium, IApiEnvironment, Task> action) where T : ICommZkzEvent
        {
            // Same wrapping as for tap events: the action runs only with a resolved medium.
            return new GenericZkzEventHandler<T>(
                zkzEvent => predicate(zkzEvent),
                te => selector(te),
                //we need the wrapper here to resolve the identification medium object
                (async (DateTime time, Tuerkomponente eventTransmissionDoorComponent, T zkzEvent, IApiEnvironment apiEnvironment) =>
                {
                    var identificationMedium = await ResolveIdentificationMediumAsync(zkzEvent.IdentmediumLanbeNex);
                    if (identificationMedium is not null)
                    {
                        await action(time, zkzEvent, eventTransmissionDoorComponent, identificationMedium, apiEnvironment);
                    }
                    else
                    {
                        LogEvent_UnknownIdentificationMedium(zkzEvent.IdentmediumLanbeNex);
                    }
                })
            );
        }

        /// <summary>
        /// The logging source generator implements this method. That is why the class is partial,
        /// and the placeholder name must match the parameter lanbenex.
        /// </summary>
        [LoggerMessage(
            Level = LogLevel.Error,
            Message = "Received event payload referencing an unknown ident medium with LANBENEX '{lanbenex}'.")]
        private partial void LogEvent_UnknownIdentificationMedium(uint? lanbenex);
    }
}
