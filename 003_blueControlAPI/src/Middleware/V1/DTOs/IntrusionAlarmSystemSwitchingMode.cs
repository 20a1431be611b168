using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Middleware.V1.DTOs;

/// <summary>
/// Public equivalent of <see cref="EmaSchaltModus" /> 
/// </summary>
public enum IntrusionAlarmSystemSwitchingMode
{
    /// <summary>
    /// Static is 0 and Pulse is 1.
    /// </summary>
    Static,
    Pulse
}
