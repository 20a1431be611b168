/*
 * Holds the blocking reasons of one online access event, each as a separate bool, together with
 * the event's Id, door number and locking medium id. Several reasons can be true at the same time.
 */
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

public class EventOnlineComponentAccessBlockedDTO : BaseDataFieldsDTO
{
    /// <summary>
    /// A public field, not a property: System.Text.Json skips it unless field inclusion is switched
    /// on.
    /// </summary>
    public EventDTO Event;

    public long EventId { get; set; }
    public int Tuernummer { get; set; }
    public int WhSchliessmediumId { get; set; }

    /// <summary>
    /// Every reason defaults to false, so an unset reason is indistinguishable from "not blocked
    /// for this reason".
    /// </summary>
    public bool LockedMissingAuthorization { get; set; }
    public bool LockedHardAntiPassBack { get; set; }
    public bool LockedPermanentClosure { get; set; }
    public bool LockedInvalidPinCode3Times { get; set; }
    public bool LockedWrongSystemNumber { get; set; }
    public bool LockedWrongVersionOnIdMedium { get; set; }
    public bool LockedTimedAntiPassBack { get; set; }
    public bool LockedNoMasterRecordExists { get; set; }
    public bool LockedInvalidTimeProfile { get; set; }
    /// <summary>
    /// The plain, Actor1 and Actor2 variants are independent flags, so one check can be true while
    /// the others stay false.
    /// </summary>
    public bool LockedInvalidTimeProfileActor1 { get; set; }
    public bool LockedInvalidTimeProfileActor2 { get; set; }
    public bool LockedInvalidPinCode1Time { get; set; }
    public bool LockedInvalidValidFrom { get; set; }
    public bool LockedValidFromActor1 { get; set; }
    public bool LockedValidFromActor2 { get; set; }
    public bool LockedInvalidValidTo { get; set; }
    public bool LockedValidToActor1 { get; set; }
    public bool LockedValidToActor2 { get; set; }
    public bool LockedAlarmSystemActivated { get; set; }
    public bool LockedValidFromTransponder { get; set; }
    public bool LockedValidToTransponder { get; set; }
    public bool LockedFlagTransponder { get; set; }
    public bool LockedInvalidTime { get; set; }
    public bool LockedUndefValue { get; set; }
}
