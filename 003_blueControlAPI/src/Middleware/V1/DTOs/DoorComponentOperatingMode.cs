using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Middleware.V1.DTOs;

/// <summary>
/// Public equivalent of <see cref="TuerkomponentenBetriebsart" />
/// </summary>
public enum DoorComponentOperatingMode
{
    /// <summary>
    /// Implicit numbering, so the order of members sets their values.
    /// </summary>
    Standard,

    PresenceAuthorization,

    IntrusionAlarmSystemAuthorization
}
