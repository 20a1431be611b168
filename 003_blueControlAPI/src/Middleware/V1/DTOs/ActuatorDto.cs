/*
 * Transfer shape for an actuator: a required number, with an optional label, configuration and
 * door component.
 */
using blueControlAPI.Datamodell.Interface;

namespace blueControlAPI.Middleware.V1.DTOs;

public class ActuatorDto : BaseDataFieldsDto
{
    public required long Number { get; set; }
    
    public string? Label { get; set; }

    public ActuatorConfiguration? Configuration { get; set; }

    public DoorComponentDto? DoorComponent { get; set; }
}
