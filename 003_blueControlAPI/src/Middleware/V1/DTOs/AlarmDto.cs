using blueControlAPI.Datamodell.Interface;

namespace blueControlAPI.Middleware.V1.DTOs;

/// <summary>
/// Alarm as sent to clients; without an acknowledgement it has zero as its counter.
/// </summary>
public class AlarmDto : BaseDataFieldsDto
{
    public AlarmType AlarmType { get; set; }
    
    public bool NeedsAcknowledgement { get; set; } = false;
    
    public long? DoorComponentId { get; set; }
    
    public long? IdentificationMediumId { get; set; }

    /// <summary>
    /// The ID of the entity that triggered the alarm event
    /// </summary>
    /// <remarks>
    /// For the AuthorizationGroupPermissionOpenAtTimeProfile Alarms this maps to the ID of the <see cref="AuthorizationGroupPermissionDto"/>.
    /// </remarks>
    public long? ReferenceId { get; set; }

    public string? AdditionalInformation { get; set; }
    
    public DateTime AlarmAt { get; set; }
    
    public DateTime? AcknowledgedAt { get; set; }
    
    /// <summary>
    /// Starts at zero for a new alarm.
    /// </summary>
    public long AlarmCounter { get; set; } = 0;
}
