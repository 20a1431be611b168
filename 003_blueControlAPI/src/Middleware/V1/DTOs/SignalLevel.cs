using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Middleware.V1.DTOs;

/// <summary>
/// Public equivalent of <see cref="Signalpegel" />
/// </summary>
public enum SignalLevel
{
    /// <summary>
    /// Low is 0 and High is 1.
    /// </summary>
    Low,
    High
}
