/*
 * Holds the authorization flags of one online access event, tied to the event by its Id, door
 * number and locking medium id. Each flag is a separate bool, so more than one can be true at
 * once.
 */
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

public class EventOnlineComponentAccessAuthorizedDTO : BaseDataFieldsDTO
{
    /// <summary>
    /// A public field, not a property: System.Text.Json skips fields unless field inclusion is
    /// switched on, while Newtonsoft.Json serializes public fields.
    /// </summary>
    public EventDTO Event;

    /// <summary>
    /// Holds the event's Id on its own, next to the Event object, so a link to the event exists
    /// even when the object is not loaded.
    /// </summary>
    public long EventId { get; set; }
    public int Tuernummer { get; set; }
    /// <summary>
    /// Not nullable, so a missing medium still reads as 0.
    /// </summary>
    public int WhSchliessmediumId { get; set; }

    /// <summary>
    /// Each flag defaults to false, so an unset flag cannot be told apart from a flag that was
    /// reported as false.
    /// </summary>
    public bool Authorized { get; set; }
    public bool EmaAuthorizedArmed { get; set; }
    public bool EmaAuthorizedDisarmed { get; set; }
    public bool AcknowledgementOnAccess { get; set; }
    public bool AuthorizedFunc8 { get; set; }
    public bool AuthorizedFunc9 { get; set; }
    public bool AuthorizedVipPermanentRelease { get; set; }
    public bool AuthorizedPinInputFireDepartment { get; set; }
    public bool AuthorizedSilentAlarmTriggeredByPincode { get; set; }
    public bool AuthorizedVipPermanentRelease2 { get; set; }
    public bool AuthorizedVip2 { get; set; }
    public bool AuthorizedWithDoorOpening { get; set; }
    public bool AuthorizedSecondAuthorization { get; set; }
    public bool AuthorizedAlarmSystem { get; set; }
    public bool AuthorizedAlarmSystemSwitchingRequested { get; set; }
    public bool AuthorizedPermanentReleaseOff { get; set; }
    public bool AuthorizedPermanentReleaseOn { get; set; }
    public bool AuthorizedPresenceAuthorisation { get; set; }
    public bool AuthorizedPresenceAuthorisationRequested { get; set; }
    public bool AuthorizedPermanentRelease { get; set; }
    public bool AuthorizedPermanentReleaseRequested { get; set; }
    public bool AuthorizedSoftAntiPassBack { get; set; }
}
