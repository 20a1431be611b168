using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Middleware.V1.DTOs;

/// <summary>
/// Public equivalent of <see cref="TransaktionsieStatus" />
/// </summary>
public enum PermissionStatus
{
    /// <summary>
    /// Values 5 to 7 are unused. Error is 8 and Done is 9.
    /// </summary>
    Open = 1,
    
    Approved = 2,
    
    InTransfer = 3,
    
    InBookUpReader = 4,
    
    Error = 8,
    
    Done = 9
}
