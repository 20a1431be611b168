/*
 * Authorization group transfer shape; object initializers must set Name and Type, while TenantId
 * may stay null.
 */
using blueControlAPI.Datamodell.Interface;

namespace blueControlAPI.Middleware.V1.DTOs;

public class AuthorizationGroupDto : BaseDataFieldsDto
{
    public required string Name { get; set; }
    
    public long? TenantId { get; set; }
    
    public required AuthorizationGroupType Type { get; set; }
}
