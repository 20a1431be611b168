/*
 * Maps tblEventsOnlineComponentMonitoring, a detail row that records door and control-unit state
 * changes for one Event, linked by event_id. Most states come as paired columns, such as on and
 * off, set and deleted, or opened and closed. Each member of a pair is its own bool, so the class
 * does not stop both from being true or both false. The medium number is nullable because a
 * monitoring row need not involve a locking medium. GetDataManager resolves the matching data
 * manager for generic code.
 */
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
#nullable disable

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblEventsOnlineComponentMonitoring")]
    public class EventOnlineComponentMonitoring : BaseDataFields, IHasDataManager<EventOnlineComponentMonitoring>
    {
        /// <summary>
        /// Refers to the parent tblEvents row; Event below is the navigation for it.
        /// </summary>
        [Column("event_id")]
        public long EventId { get; set; }

        public Event Event { get; set; }

        [Column("tuernummer")]
        public int Tuernummer { get; set; }

        /// <summary>
        /// int? here, unlike the access tables, so null marks a row with no medium number.
        /// </summary>
        [Column("wh_schliessmedium_id")]
        public int? WhSchliessmediumId { get; set; }

        /// <summary>
        /// Paired with DoorClosedUbwContact further down; the two are independent columns rather
        /// than one state value.
        /// </summary>
        [Column("door_opened_ubw_contact")]
        public bool DoorOpenedUbwContact { get; set; }

        [Column("door_power_off")]
        public bool DoorPowerOff { get; set; }

        /// <summary>
        /// Door2 flags are a second set next to the Door power flags in the same row, with their
        /// own on column further down.
        /// </summary>
        [Column("door2_power_off")]
        public bool Door2PowerOff { get; set; }

        /// <summary>
        /// Paired with DoorLockedBoltContact; the two are separate columns.
        /// </summary>
        [Column("door_unlocked_bolt_contact")]
        public bool DoorUnlockedBoltContact { get; set; }

        /// <summary>
        /// Off and on for the alarm relay are separate columns, so a reader must check both to
        /// learn the relay state.
        /// </summary>
        [Column("door_alarm_relay_off")]
        public bool DoorAlarmRelayOff { get; set; }

        [Column("door_alarm_relay_on")]
        public bool DoorAlarmRelayOn { get; set; }

        [Column("door_closed_ubw_contact")]
        public bool DoorClosedUbwContact { get; set; }

        [Column("door_alarm_triggered")]
        public bool DoorAlarmTriggered { get; set; }

        [Column("door_alarm_acknowledged")]
        public bool DoorAlarmAcknowledged { get; set; }

        [Column("door2_power_on")]
        public bool Door2PowerOn { get; set; }

        [Column("door_power_on")]
        public bool DoorPowerOn { get; set; }

        [Column("door_locked_bolt_contact")]
        public bool DoorLockedBoltContact { get; set; }

        [Column("door_too_long_open_alarm_set")]
        public bool DoorTooLongOpenAlarmSet { get; set; }

        [Column("notification")]
        public bool Notification { get; set; }

        [Column("door_relay_constantly_on")]
        public bool DoorRelayConstantlyOn { get; set; }

        [Column("door_relay_constantly_off")]
        public bool DoorRelayConstantlyOff { get; set; }

        [Column("ema_block_lock_on")]
        public bool EmaBlockLockOn { get; set; }

        [Column("ema_block_lock_off")]
        public bool EmaBlockLockOff { get; set; }

        [Column("door_handle_pressed_signal")]
        public bool DoorHandlePressedSignal { get; set; }

        [Column("door_handle_released_signal")]
        public bool DoorHandleReleasedSignal { get; set; }

        /// <summary>
        /// Set and deleted are separate flags; the PIN terminal error columns below follow the same
        /// pattern.
        /// </summary>
        [Column("control_unit_error_set")]
        public bool ControlUnitErrorSet { get; set; }

        [Column("control_unit_error_deleted")]
        public bool ControlUnitErrorDeleted { get; set; }

        /// <summary>
        /// Function relays 1 to 4 each have an on and an off column. Another relay would need a new
        /// property pair and column pair.
        /// </summary>
        [Column("door_function1_relay_on")]
        public bool DoorFunction1RelayOn { get; set; }

        [Column("door_function1_relay_off")]
        public bool DoorFunction1RelayOff { get; set; }

        [Column("door_function2_relay_on")]
        public bool DoorFunction2RelayOn { get; set; }

        [Column("door_function2_relay_off")]
        public bool DoorFunction2RelayOff { get; set; }

        [Column("door_function3_relay_on")]
        public bool DoorFunction3RelayOn { get; set; }

        [Column("door_function3_relay_off")]
        public bool DoorFunction3RelayOff { get; set; }

        [Column("door_function4_relay_on")]
        public bool DoorFunction4RelayOn { get; set; }

        [Column("door_function4_relay_off")]
        public bool DoorFunction4RelayOff { get; set; }

        /// <summary>
        /// Alarm on and off follow the same pair pattern as the EmaBlockLock columns above.
        /// </summary>
        [Column("ema_alarm_on")]
        public bool EmaAlarmOn { get; set; }

        [Column("ema_alarm_off")]
        public bool EmaAlarmOff { get; set; }

        [Column("pin_terminal_error_set")]
        public bool PinTerminalErrorSet { get; set; }

        [Column("pin_terminal_error_deleted")]
        public bool PinTerminalErrorDeleted { get; set; }

        /// <summary>
        /// Returns IEventOnlineComponentMonitoringDataManager as the base manager interface
        /// required by IHasDataManager.
        /// </summary>
        public static IBaseDataManager<EventOnlineComponentMonitoring> GetDataManager(IApiEnvironment apiEnvironment)
        {
            return apiEnvironment.ResolveService<IEventOnlineComponentMonitoringDataManager>();
        }
    }
}
