/*
 * Pairs an identification medium id with an authorization group id.
 */
namespace blueControlAPI.Middleware.V1.DTOs;

public class SelectedAuthorizationGroupPermissionDto
{
    public long IdentificationMediumId { get; set; }
    public long AuthorizationGroupId { get; set; }
}
