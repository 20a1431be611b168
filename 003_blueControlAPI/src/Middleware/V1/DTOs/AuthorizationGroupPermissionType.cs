/*
 * Values are explicit and skip 1, so the three numbered time profiles map to 2 through 4 and the
 * variable time profile maps to 5.
 */
using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Middleware.V1.DTOs;

/// <summary>
/// Public equivalent of <see cref="GruppenberechtigungStatus" />
/// </summary>
public enum AuthorizationGroupPermissionType
{
    NoPermission = 0,
    
    AssignedUsingTimeProfile1 = 2,
    
    AssignedUsingTimeProfile2 = 3,
    
    AssignedUsingTimeProfile3 = 4,
    
    AssignedUsingVariableTimeProfile = 5
}
