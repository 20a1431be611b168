/*
 * Links a medium to an authorization group, with an optional time profile and a validity.
 */
namespace blueControlAPI.Middleware.V1.DTOs;

public class TargetedAuthorizationGroupPermissionDto
{
    public long IdentificationMediumId { get; set; }
    public long AuthorizationGroupId { get; set; }

    public long? TimeProfileId { get; set; }
    public ValidityIntervalDto Validity { get; set; }
}
