using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Middleware.V1.DTOs;

/// <summary>
/// Public equivalent of <see cref="FreieSchrankbelegungsmodus" />
/// </summary>
public enum FreeCabinetSelectionMode
{
    /// <summary>
    /// Implicit numbering starting at 0, so the order of members sets their values.
    /// </summary>
    Disabled,
    Standard,
    AutoOpenRelativeTime,
    AutoOpenFixedTime,
    AutoLockRelativeTime,
    AutoLockFixedTime
}
