using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Middleware.V1.DTOs;

/// <summary>
/// Public equivalent of <see cref="ZeitprofilTyp" />
/// </summary>
public enum TimeProfileType
{
    /// <summary>
    /// Starts at 1, so ComponentSpecific is 2 and 0 is not a valid value.
    /// </summary>
    SystemGlobal = 1,
    
    ComponentSpecific
}
