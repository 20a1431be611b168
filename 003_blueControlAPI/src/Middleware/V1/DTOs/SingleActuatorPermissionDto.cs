/*
 * Describes one actuator permission for an identification medium, keeping the target permission,
 * time profile and validity next to their nullable previous values.
 */
namespace blueControlAPI.Middleware.V1.DTOs;

public sealed class SingleActuatorPermissionDto : PermissionDto
{
    public long IdentificationMediumId { get; set; }

    public long ActuatorId { get; set; }
    public long DoorComponentId { get; set; }

    public long? DoorId { get; set; }

    public long? AuthorizationGroupId { get; set; }

    public long? AuthorizationGroupModuleId { get; set; }

    public SingleActuatorPermissionType TargetPermission { get; set; }

    public SingleActuatorPermissionType? PreviousPermission { get; set; }

    public long? TargetTimeProfileId { get; set; }

    public long? PreviousTimeProfileId { get; set; }

    public BlockingStatus BlockStatus { get; set; }

    /// <summary>
    /// The required modifier forces object initializers to set TargetValidity, while
    /// PreviousValidity may stay null.
    /// </summary>
    public required ValidityIntervalDto TargetValidity { get; set; }

    public ValidityIntervalDto? PreviousValidity { get; set; }

    public long? ChangeCounter { get; set; }
}
