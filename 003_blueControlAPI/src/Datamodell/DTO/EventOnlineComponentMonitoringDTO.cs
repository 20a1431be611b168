/*
 * Holds the door and component monitoring flags of one online event, tied to the event by its Id,
 * door number and an optional locking medium id. Most states come as separate on/off or
 * set/deleted flags.
 */
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

public class EventOnlineComponentMonitoringDTO : BaseDataFieldsDTO
{
    /// <summary>
    /// A public field, not a property: System.Text.Json skips it unless field inclusion is switched
    /// on.
    /// </summary>
    public EventDTO Event;

    public long EventId { get; set; }
    public int Tuernummer { get; set; }
    /// <summary>
    /// Nullable here, unlike the access DTOs, so a monitoring event can have no locking medium.
    /// </summary>
    public int? WhSchliessmediumId { get; set; }
    /// <summary>
    /// Opposite states such as opened and closed are separate bools, so both can be false, and
    /// nothing in this class stops both from being true.
    /// </summary>
    public bool DoorOpenedUbwContact { get; set; }
    public bool Door2PowerOff { get; set; }
    public bool DoorPowerOff { get; set; }
    public bool DoorUnlockedBoltContact { get; set; }
    public bool DoorAlarmRelayOff { get; set; }
    public bool DoorAlarmRelayOn { get; set; }
    public bool DoorClosedUbwContact { get; set; }
    public bool DoorAlarmTriggered { get; set; }
    public bool DoorAlarmAcknowledged { get; set; }
    public bool Door2PowerOn { get; set; }
    public bool DoorPowerOn { get; set; }
    public bool DoorLockedBoltContact { get; set; }
    public bool DoorTooLongOpenAlarmSet { get; set; }
    /// <summary>
    /// Notification is a lone flag with no matching off counterpart.
    /// </summary>
    public bool Notification { get; set; }
    public bool DoorRelayConstantlyOn { get; set; }
    public bool DoorRelayConstantlyOff { get; set; }
    public bool EmaBlockLockOn { get; set; }
    public bool EmaBlockLockOff { get; set; }
    public bool DoorHandlePressedSignal { get; set; }
    public bool DoorHandleReleasedSignal { get; set; }
    public bool ControlUnitErrorSet { get; set; }
    public bool ControlUnitErrorDeleted { get; set; }
    /// <summary>
    /// The four function relays each get their own On and Off pair, eight flags in all.
    /// </summary>
    public bool DoorFunction1RelayOn { get; set; }
    public bool DoorFunction1RelayOff { get; set; }
    public bool DoorFunction2RelayOn { get; set; }
    public bool DoorFunction2RelayOff { get; set; }
    public bool DoorFunction3RelayOn { get; set; }
    public bool DoorFunction3RelayOff { get; set; }
    public bool DoorFunction4RelayOn { get; set; }
    public bool DoorFunction4RelayOff { get; set; }
    public bool EmaAlarmOn { get; set; }
    public bool EmaAlarmOff { get; set; }
    public bool PinTerminalErrorSet { get; set; }
    public bool PinTerminalErrorDeleted { get; set; }
}
