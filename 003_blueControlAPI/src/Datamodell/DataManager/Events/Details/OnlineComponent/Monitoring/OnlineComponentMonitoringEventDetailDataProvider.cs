/*
 * Provides the event-detail logic for online-component monitoring events, built on
 * BaseEventDetailDataProvider over EventOnlineComponentMonitoring records. It declares which event
 * id and code pairs it serves. It turns a record's boolean flags into localization placeholders,
 * and turns detail filters into OR-ed predicate terms over those same flags.
 * FillRelaisbezeichnungAsync takes a separate path: it reads the record through the injected data
 * manager, derives a door number from its flags, and stores the matching actuator's label on the
 * event. Services come from the API environment; the data manager is resolved once per instance
 * and the actuator manager on each call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

using LinqKit;

using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Resources.Localization;

namespace blueControlAPI.Datamodell.DataManager.Events.Details.OnlineComponent.Monitoring
{
    /// <summary>
    /// Flag-driven provider: every detail text and every filter here maps to a single boolean
    /// column of EventOnlineComponentMonitoring, so adding a flag means touching both the
    /// placeholder list and the filter switch.
    /// </summary>
    public class OnlineComponentMonitoringEventDetailDataProvider : BaseEventDetailDataProvider<EventOnlineComponentMonitoring>
    {
        /// <summary>
        /// Resolved once in the constructor and reused by every FillRelaisbezeichnungAsync call on
        /// this instance.
        /// </summary>
        private readonly IEventOnlineComponentMonitoringDataManager _manager;

        /// <summary>
        /// The environment is handed to the base class as well, which exposes it as ApiEnvironment
        /// for later service lookups.
        /// </summary>
        public OnlineComponentMonitoringEventDetailDataProvider(IApiEnvironment apiEnvironment) : base(apiEnvironment)
        {
            _manager = apiEnvironment.ResolveService<IEventOnlineComponentMonitoringDataManager>();
        }

        /// <summary>
        /// Event ids and codes this provider handles: code 13 of tap events
        /// and code 3 of ZKZ events. Each set lists the codes accepted for its id.
        /// </summary>
        private static readonly IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEvents =
            new Dictionary<EventId, IReadOnlySet<int>>
            {
                { EventId.TapEvents, new HashSet<int> { 13 } },
                { EventId.ZkzEvents, new HashSet<int> { 3} },
            };

        /// <summary>
        /// Exposes the shared static table, so all instances report the same ids and codes.
        /// </summary>
        public override IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEventIdsAndCodes => ResponsibleForEvents;

        /// <summary>
        /// Sets the event's relay label from the actuator that belongs to its door component and a
        /// door number derived from the monitoring flags; events whose component has at most one
        /// actuator are left untouched.
        /// </summary>
        public override async Task FillRelaisbezeichnungAsync(Event @event)
        {
            // The null-conditional makes a missing door component count as null, so both "no
            // component" and a component with zero or one actuator return early without any lookup
            // and keep Relaisbezeichnung as it was.
            if (@event.Tuerkomponente?.AnzahlAktoren is null or <= 1)
            {
                return;
            }

            // May return null when no monitoring record exists for this event; the door number
            // then stays at its default.
            var dto = _manager.GetByEventIdDto(@event.Id);

            // Default door number, kept when the record is null, when a function-1 relay flag is
            // set, or when no checked flag matches.
            int tuernummer = 1;

            // A set function-1 relay flag pins door 1 and skips every test below, even if other
            // door flags are also set. Inside the block the first matching branch wins; for
            // example DoorFunction3RelayOn together with Door2PowerOn gives 3, because the
            // function-3 test comes before the door-2 power test.
            if (dto is not null && !(dto.DoorFunction1RelayOff || dto.DoorFunction1RelayOn))
            {
                // Tuernummer is consulted only here, so a record with Tuernummer 2 but a set
                // function-1 relay flag still resolves to door 1.
                if (dto.DoorFunction2RelayOff || dto.DoorFunction2RelayOn || dto.Tuernummer == 2)
                {
                    tuernummer = 2;
                }
                else if (dto.DoorFunction3RelayOff || dto.DoorFunction3RelayOn)
                {
                    tuernummer = 3;
                }
                else if (dto.DoorFunction4RelayOff || dto.DoorFunction4RelayOn)
                {
                    tuernummer = 4;
                }
                else if (dto.DoorPowerOn || dto.DoorPowerOff)
                {
                    tuernummer = 1;
                }
                else if (dto.Door2PowerOn || dto.Door2PowerOff)
                {
                    tuernummer = 2;
                }
            }

            // Resolved per call through the base class's environment rather than stored in a field
            // like the data manager.
            var aktorenManager = ApiEnvironment.ResolveService<IAktorenManager>();
            // Tuerkomponente is known to be non-null here because the guard above returned
            // otherwise.
            var aktor = await aktorenManager.GetByTuerkomponenteIdAsync(@event.Tuerkomponente.Id, tuernummer);
            // Falls back to an empty string when no actuator matches, so after a lookup the label
            // is never null.
            @event.Relaisbezeichnung = aktor?.Bezeichnung ?? string.Empty;
        }

        /// <summary>
        /// Returned as an expression tree rather than a compiled delegate, so it can be composed
        /// into query expressions that link a detail row to its parent event.
        /// </summary>
        protected override Expression<Func<EventOnlineComponentMonitoring, long>> GetEventIdSelector()
        {
            return eventDetail => eventDetail.EventId;
        }

        /// <summary>
        /// Lazy iterator: nothing is evaluated until enumerated, and it yields one placeholder per
        /// set flag in this fixed order. The result is empty when no flag is set; for example a
        /// record with DoorPowerOff and DoorAlarmTriggered yields two entries, the power-off one
        /// first.
        /// </summary>
        protected override IEnumerable<string> GetDetailInfoLocalizationPlaceholders(EventOnlineComponentMonitoring @event)
        {
            if (@event.DoorOpenedUbwContact) yield return L10n.EventDetailInfo.TapAccessMonitoring_DoorOpenedUbwContact;
            if (@event.DoorPowerOff) yield return L10n.EventDetailInfo.TapAccessMonitoring_DoorPowerOff;
            // Door 2 power and the alarm-relay-on flag use OnlineComponentMonitoring_ keys, while
            // the remaining flags reuse the TapAccessMonitoring_ texts.
            if (@event.Door2PowerOff) yield return L10n.EventDetailInfo.OnlineComponentMonitoring_Door2PowerOff;
            if (@event.DoorUnlockedBoltContact) yield return L10n.EventDetailInfo.TapAccessMonitoring_DoorUnlockedBoltContact;
            if (@event.DoorAlarmRelayOff) yield return L10n.EventDetailInfo.TapAccessMonitoring_DoorAlarmRelayOff;
            if (@event.DoorAlarmRelayOn) yield return L10n.EventDetailInfo.OnlineComponentMonitoring_DoorAlarmRelayOn;
            if (@event.DoorClosedUbwContact) yield return L10n.EventDetailInfo.TapAccessMonitoring_DoorClosedUbwContact;
            if (@event.DoorAlarmTriggered) yield return L10n.EventDetailInfo.TapAccessMonitoring_DoorAlarmTriggered;
            if (@event.DoorAlarmAcknowledged) yield return L10n.EventDetailInfo.TapAccessMonitoring_DoorAlarmAcknowledged;
            if (@event.DoorPowerOn) yield return L10n.EventDetailInfo.TapAccessMonitoring_DoorPowerOn;
            if (@event.Door2PowerOn) yield return L10n.EventDetailInfo.OnlineComponentMonitoring_Door2PowerOn;
            if (@event.DoorLockedBoltContact) yield return L10n.EventDetailInfo.TapAccessMonitoring_DoorLockedBoltContact;
            if (@event.DoorTooLongOpenAlarmSet) yield return L10n.EventDetailInfo.TapAccessMonitoring_DoorTooLongOpenAlarmSet;
            if (@event.Notification) yield return L10n.EventDetailInfo.TapAccessMonitoring_Notification;
            if (@event.DoorRelayConstantlyOn) yield return L10n.EventDetailInfo.TapAccessMonitoring_DoorRelayConstantlyOn;
            if (@event.DoorRelayConstantlyOff) yield return L10n.EventDetailInfo.TapAccessMonitoring_DoorRelayConstantlyOff;
            if (@event.EmaBlockLockOn) yield return L10n.EventDetailInfo.TapAccessMonitoring_EmaBlockLockOn;
            if (@event.EmaBlockLockOff) yield return L10n.EventDetailInfo.TapAccessMonitoring_EmaBlockLockOff;
            if (@event.DoorHandlePressedSignal) yield return L10n.EventDetailInfo.TapAccessMonitoring_DoorHandlePressedSignal;
            if (@event.DoorHandleReleasedSignal) yield return L10n.EventDetailInfo.TapAccessMonitoring_DoorHandleReleasedSignal;
            if (@event.ControlUnitErrorSet) yield return L10n.EventDetailInfo.TapAccessMonitoring_ControlUnitErrorSet;
            if (@event.ControlUnitErrorDeleted) yield return L10n.EventDetailInfo.TapAccessMonitoring_ControlUnitErrorDeleted;
            if (@event.DoorFunction1RelayOn) yield return L10n.EventDetailInfo.TapAccessMonitoring_DoorFunction1RelayOn;
            if (@event.DoorFunction1RelayOff) yield return L10n.EventDetailInfo.TapAccessMonitoring_DoorFunction1RelayOff;
            if (@event.DoorFunction2RelayOn) yield return L10n.EventDetailInfo.TapAccessMonitoring_DoorFunction2RelayOn;
            if (@event.DoorFunction2RelayOff) yield return L10n.EventDetailInfo.TapAccessMonitoring_DoorFunction2RelayOff;
            if (@event.DoorFunction3RelayOn) yield return L10n.EventDetailInfo.TapAccessMonitoring_DoorFunction3RelayOn;
            if (@event.DoorFunction3RelayOff) yield return L10n.EventDetailInfo.TapAccessMonitoring_DoorFunction3RelayOff;
            if (@event.DoorFunction4RelayOn) yield return L10n.EventDetailInfo.TapAccessMonitoring_DoorFunction4RelayOn;
            if (@event.DoorFunction4RelayOff) yield return L10n.EventDetailInfo.TapAccessMonitoring_DoorFunction4RelayOff;
            // The EMA alarm pair and the PIN terminal pair below follow the same on/off and
            // set/deleted pattern as the flags above.
            if (@event.EmaAlarmOn) yield return L10n.EventDetailInfo.TapAccessMonitoring_EmaAlarmOn;
            if (@event.EmaAlarmOff) yield return L10n.EventDetailInfo.TapAccessMonitoring_EmaAlarmOff;
            if (@event.PinTerminalErrorSet) yield return L10n.EventDetailInfo.TapAccessMonitoring_PinTerminalErrorSet;
            if (@event.PinTerminalErrorDeleted) yield return L10n.EventDetailInfo.TapAccessMonitoring_PinTerminalErrorDeleted;
        }

        /// <summary>
        /// Widens the given predicate by one OR term for a recognised filter. Filters without a
        /// case fall through the switch and leave the predicate unchanged. The returned expression
        /// is discarded because LinqKit's ExpressionStarter.Or updates the starter itself and
        /// starts it on the first call, so calling this once per selected filter yields rows
        /// matching any of them.
        /// </summary>
        protected override void ApplyDetailFilter(EventDetailFilter filter, ExpressionStarter<EventOnlineComponentMonitoring> predicate)
        {
            switch (filter)
            {
                case EventDetailFilter.TapAccessMonitoringDoorOpenedUbwContact:
                    // The comparison is written as == true, like every case below, and each case
                    // tests exactly one column.
                    predicate.Or(p => p.DoorOpenedUbwContact == true);
                    break;
                case EventDetailFilter.TapAccessMonitoringDoorPowerOff:
                    predicate.Or(p => p.DoorPowerOff == true);
                    break;
                // Door 2 power and the alarm-relay-on filter carry OnlineComponentMonitoring
                // names, matching the placeholder keys used for the same flags.
                case EventDetailFilter.OnlineComponentMonitoringDoor2PowerOff:
                    predicate.Or(p => p.Door2PowerOff == true);
                    break;
                case EventDetailFilter.TapAccessMonitoringDoorUnlockedBoltContact:
                    predicate.Or(p => p.DoorUnlockedBoltContact == true);
                    break;
                case EventDetailFilter.TapAccessMonitoringDoorAlarmRelayOff:
                    predicate.Or(p => p.DoorAlarmRelayOff == true);
                    break;
                case EventDetailFilter.OnlineComponentMonitoringDoorAlarmRelayOn:
                    predicate.Or(p => p.DoorAlarmRelayOn == true);
                    break;
                case EventDetailFilter.TapAccessMonitoringDoorClosedUbwContact:
                    predicate.Or(p => p.DoorClosedUbwContact == true);
                    break;
                case EventDetailFilter.TapAccessMonitoringDoorAlarmTriggered:
                    predicate.Or(p => p.DoorAlarmTriggered == true);
                    break;
                case EventDetailFilter.TapAccessMonitoringDoorAlarmAcknowledged:
                    predicate.Or(p => p.DoorAlarmAcknowledged == true);
                    break;
                case EventDetailFilter.TapAccessMonitoringDoorPowerOn:
                    predicate.Or(p => p.DoorPowerOn == true);
                    break;
                case EventDetailFilter.OnlineComponentMonitoringDoor2PowerOn:
                    predicate.Or(p => p.Door2PowerOn == true);
                    break;
                case EventDetailFilter.TapAccessMonitoringDoorLockedBoltContact:
                    predicate.Or(p => p.DoorLockedBoltContact == true);
                    break;
                case EventDetailFilter.TapAccessMonitoringDoorTooLongOpenAlarmSet:
                    predicate.Or(p => p.DoorTooLongOpenAlarmSet == true);
                    break;
                case EventDetailFilter.TapAccessMonitoringNotification:
                    predicate.Or(p => p.Notification == true);
                    break;
                case EventDetailFilter.TapAccessMonitoringDoorRelayConstantlyOn:
                    predicate.Or(p => p.DoorRelayConstantlyOn == true);
                    break;
                case EventDetailFilter.TapAccessMonitoringDoorRelayConstantlyOff:
                    predicate.Or(p => p.DoorRelayConstantlyOff == true);
                    break;
                case EventDetailFilter.TapAccessMonitoringEmaBlockLockOn:
                    predicate.Or(p => p.EmaBlockLockOn == true);
                    break;
                case EventDetailFilter.TapAccessMonitoringEmaBlockLockOff:
                    predicate.Or(p => p.EmaBlockLockOff == true);
                    break;
                case EventDetailFilter.TapAccessMonitoringDoorHandlePressedSignal:
                    predicate.Or(p => p.DoorHandlePressedSignal == true);
                    break;
                case EventDetailFilter.TapAccessMonitoringDoorHandleReleasedSignal:
                    predicate.Or(p => p.DoorHandleReleasedSignal == true);
                    break;
                case EventDetailFilter.TapAccessMonitoringControlUnitErrorSet:
                    predicate.Or(p => p.ControlUnitErrorSet == true);
                    break;
                case EventDetailFilter.TapAccessMonitoringControlUnitErrorDeleted:
                    predicate.Or(p => p.ControlUnitErrorDeleted == true);
                    break;
                // The four door-function relays each get an on and an off case; the same flags
                // drive the door number chosen in FillRelaisbezeichnungAsync.
                case EventDetailFilter.TapAccessMonitoringDoorFunction1RelayOn:
                    predicate.Or(p => p.DoorFunction1RelayOn == true);
                    break;
                case EventDetailFilter.TapAccessMonitoringDoorFunction1RelayOff:
                    predicate.Or(p => p.DoorFunction1RelayOff == true);
                    break;
                case EventDetailFilter.TapAccessMonitoringDoorFunction2RelayOn:
                    predicate.Or(p => p.DoorFunction2RelayOn == true);
                    break;
                case EventDetailFilter.TapAccessMonitoringDoorFunction2RelayOff:
                    predicate.Or(p => p.DoorFunction2RelayOff == true);
                    break;
                case EventDetailFilter.TapAccessMonitoringDoorFunction3RelayOn:
                    predicate.Or(p => p.DoorFunction3RelayOn == true);
                    break;
                case EventDetailFilter.TapAccessMonitoringDoorFunction3RelayOff:
                    predicate.Or(p => p.DoorFunction3RelayOff == true);
                    break;
                case EventDetailFilter.TapAccessMonitoringDoorFunction4RelayOn:
                    predicate.Or(p => p.DoorFunction4RelayOn == true);
                    break;
                case EventDetailFilter.TapAccessMonitoringDoorFunction4RelayOff:
                    predicate.Or(p => p.DoorFunction4RelayOff == true);
                    break;
                case EventDetailFilter.TapAccessMonitoringEmaAlarmOn:
                    predicate.Or(p => p.EmaAlarmOn == true);
                    break;
                case EventDetailFilter.TapAccessMonitoringEmaAlarmOff:
                    predicate.Or(p => p.EmaAlarmOff == true);
                    break;
                case EventDetailFilter.TapAccessMonitoringPinTerminalErrorSet:
                    predicate.Or(p => p.PinTerminalErrorSet == true);
                    break;
                // The cases mirror, flag for flag and in the same order, the list in
                // GetDetailInfoLocalizationPlaceholders, so a filtered row always shows the text
                // for the flag it matched on.
                case EventDetailFilter.TapAccessMonitoringPinTerminalErrorDeleted:
                    predicate.Or(p => p.PinTerminalErrorDeleted == true);
                    break;
            }
        }
    }
}
