/*
 * Saves ZKZ and tap monitoring state reports as EventOnlineComponentMonitoring rows and raises
 * door alarms from ZKZ reports. StoreEventDetailsAsync always runs the alarm check first, then
 * skips storage when the identification medium has event logging disabled, otherwise copies the
 * report's door number and all state flags into a new row and adds it through the monitoring data
 * manager. Both services are resolved once in the constructor and reused for every event.
 */
using System.Collections.Generic;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.WhComm.Events;

namespace blueControlAPI.Datamodell.DataManager.Events.Details.OnlineComponent.Monitoring
{
    /// <summary>
    /// Stores ZKZ and tap state reports as monitoring rows and raises door alarms for ZKZ reports.
    /// </summary>
    public class OnlineComponentMonitoringEventDetailDataStoreHandler
        : BaseEventDetailDataStoreHandler<blueControlAPI.WhComm.Events.IAccessMonitoring>
    {
        /// <summary>
        /// Only the state code of each event family is handled; other codes of ZkzEvents or
        /// TapEvents are left to other handlers.
        /// </summary>
        private static readonly IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEvents =
            new Dictionary<EventId, IReadOnlySet<int>>
            {
                [EventId.ZkzEvents] = new HashSet<int> { (int)ZkzEventCode.Monitoring },
                [EventId.TapEvents] = new HashSet<int> { (int)TapEventCode.Monitoring }
            };

        /// <summary>
        /// Used only by HandleZkzAlarmsAsync to raise door alarms.
        /// </summary>
        private readonly IAlarmeManager _alarmeManager;
        /// <summary>
        /// Persists the monitoring rows built in StoreEventDetailsAsync.
        /// </summary>
        private readonly IEventOnlineComponentMonitoringDataManager _manager;

        public OnlineComponentMonitoringEventDetailDataStoreHandler
            (IApiEnvironment apiEnvironment) : base(apiEnvironment)
        {
            _alarmeManager = ApiEnvironment.ResolveService<IAlarmeManager>();
            _manager = ApiEnvironment.ResolveService<IEventOnlineComponentMonitoringDataManager>();
        }

        public override IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEventIdsAndCodes => ResponsibleForEvents;

        /// <summary>
        /// Returns false when the event is not stored because logging is disabled for the medium,
        /// and true after the row has been added.
        /// </summary>
        protected override async Task<bool> StoreEventDetailsAsync(Event @event, IAccessMonitoring eventDetails, ApiDbContext apiDbContext,
            long? tuerkomponenteId, EventIdentmediumInfo eventIdentmediumInfo)
        {
            // Alarms are raised before the logging check, so a door alarm still fires even when
            // the event itself is not stored.
            await HandleZkzAlarmsAsync(@event, eventDetails, tuerkomponenteId);

            // Only this medium case suppresses storage; every other case proceeds to write the
            // row.
            if (eventIdentmediumInfo.Case == EventIdentmediumInfo.IdentmediumCase.ExistingWithEventLoggingDisabled)
                return false;

            // Flags are copied one to one from the report; a medium id of zero or less is stored
            // as null, so an IdentmediumWhId of 0 leaves WhSchliessmediumId empty, and DoorNumber
            // is cast to int for Tuernummer.
            var newEventAccessMonitoring = new EventOnlineComponentMonitoring
            {
                Event = @event,
                EventId = @event.Id,
                WhSchliessmediumId = eventIdentmediumInfo.IdentmediumWhId > 0 ? (int?)eventIdentmediumInfo.IdentmediumWhId : null,
                Tuernummer = (int)eventDetails.DoorNumber,
                ControlUnitErrorDeleted = eventDetails.ControlUnitErrorDeleted,
                ControlUnitErrorSet = eventDetails.ControlUnitErrorSet,
                Door2PowerOff = eventDetails.Door2PowerOff,
                Door2PowerOn = eventDetails.Door2PowerOn,
                DoorAlarmAcknowledged = eventDetails.DoorAlarmAcknowledged,
                DoorAlarmRelayOff = eventDetails.DoorAlarmRelayOff,
                DoorAlarmRelayOn = eventDetails.DoorAlarmRelayOn,
                DoorAlarmTriggered = eventDetails.DoorAlarmTriggered,
                DoorClosedUbwContact = eventDetails.DoorClosedUbwContact,
                DoorFunction1RelayOff = eventDetails.DoorFunction1RelayOff,
                DoorFunction1RelayOn = eventDetails.DoorFunction1RelayOn,
                DoorFunction2RelayOff = eventDetails.DoorFunction2RelayOff,
                DoorFunction2RelayOn = eventDetails.DoorFunction2RelayOn,
                DoorFunction3RelayOff = eventDetails.DoorFunction3RelayOff,
                DoorFunction3RelayOn = eventDetails.DoorFunction3RelayOn,
                DoorFunction4RelayOff = eventDetails.DoorFunction4RelayOff,
                DoorFunction4RelayOn = eventDetails.DoorFunction4RelayOn,
                DoorHandlePressedSignal = eventDetails.DoorHandlePressedSignal,
                DoorHandleReleasedSignal = eventDetails.DoorHandleReleasedSignal,
                DoorLockedBoltContact = eventDetails.DoorLockedBoltContact,
                DoorOpenedUbwContact = eventDetails.DoorOpenedUbwContact,
                DoorPowerOff = eventDetails.DoorPowerOff,
                DoorPowerOn = eventDetails.DoorPowerOn,
                DoorRelayConstantlyOff = eventDetails.DoorRelayConstantlyOff,
                DoorRelayConstantlyOn = eventDetails.DoorRelayConstantlyOn,
                DoorTooLongOpenAlarmSet = eventDetails.DoorTooLongOpenAlarmSet,
                DoorUnlockedBoltContact = eventDetails.DoorUnlockedBoltContact,
                EmaAlarmOff = eventDetails.EmaAlarmOff,
                EmaAlarmOn = eventDetails.EmaAlarmOn,
                EmaBlockLockOff = eventDetails.EmaBlockLockOff,
                EmaBlockLockOn = eventDetails.EmaBlockLockOn,
                Notification = eventDetails.Notification,
                PinTerminalErrorSet = eventDetails.PinTerminalErrorSet,
                PinTerminalErrorDeleted = eventDetails.PinTerminalErrorDeleted
            };

            // The row references the event both through the navigation property and its Id, and is
            // added under the current user principal.
            await _manager.AddAsync(newEventAccessMonitoring, ApiEnvironment.GetUserPrincipal(), false);

            return true;
        }

        /// <summary>
        /// Tap events never raise alarms here, and a ZKZ event without a door component id is
        /// skipped because the alarm needs that id.
        /// </summary>
        private async Task HandleZkzAlarmsAsync(Event @event, IAccessMonitoring eventDetails, long? tuerkomponenteId)
        {
            if (@event.EventId != EventId.ZkzEvents || !tuerkomponenteId.HasValue)
                return;

            // The two flags are checked independently, so a report with both set raises two alarms
            // in sequence.
            if (eventDetails.DoorAlarmTriggered)
            {
                // Identmedium and reference ids are left empty and the event's creation time is
                // passed as the alarm time.
                await _alarmeManager.AlarmEventAsync(Alarmtypen.AlarmTuerAufbruch, tuerkomponenteId,
                                                     identmediumId: null,
                                                     refId: null,
                                                     "", @event.UhrzeitErstellt);
            }

            // Raised even when DoorAlarmTriggered already produced an alarm for the same report.
            if (eventDetails.DoorTooLongOpenAlarmSet)
            {
                await _alarmeManager.AlarmEventAsync(Alarmtypen.AlarmTuerZuLangeOffen, tuerkomponenteId,
                                                     identmediumId: null,
                                                     refId: null,
                                                     "", @event.UhrzeitErstellt);
            }
        }
    }
}
