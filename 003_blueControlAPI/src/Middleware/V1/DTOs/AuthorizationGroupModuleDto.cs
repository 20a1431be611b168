/*
 * Same fields as AuthorizationGroupDto: required Name and Type, optional TenantId, plus the
 * inherited Id and ChangedAt.
 */
using blueControlAPI.Datamodell.Interface;

namespace blueControlAPI.Middleware.V1.DTOs;

public class AuthorizationGroupModuleDto : BaseDataFieldsDto
{
    public required string Name { get; set; }
    
    public long? TenantId { get; set; }
    
    public required AuthorizationGroupType Type { get; set; }
}
