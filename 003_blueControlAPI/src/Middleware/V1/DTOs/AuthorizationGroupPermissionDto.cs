/*
 * Links an identification medium to an authorization group, pairing target permission, time
 * profile and validity with nullable previous values; object initializers must supply
 * TargetValidity.
 */
using blueControlAPI.Helper.Extensions;

namespace blueControlAPI.Middleware.V1.DTOs;

public sealed class AuthorizationGroupPermissionDto : PermissionDto
{
    public long IdentificationMediumId { get; set; }

    public long AuthorizationGroupId { get; set; }

    public AuthorizationGroupPermissionType TargetPermission { get; set; }

    public AuthorizationGroupPermissionType? PreviousPermission { get; set; }

    public long? TargetTimeProfileId { get; set; }

    public long? PreviousTimeProfileId { get; set; }

    public required ValidityIntervalDto TargetValidity { get; set; }

    public ValidityIntervalDto? PreviousValidity { get; set; }

    public long? ChangeCounter { get; set; }
}
