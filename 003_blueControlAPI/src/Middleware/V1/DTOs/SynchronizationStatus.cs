using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Middleware.V1.DTOs;

/// <summary>
/// Public equivalent of <see cref="Synchronisationsstatus" />
/// </summary>
public enum SynchronizationStatus
{
    /// <summary>
    /// Implicit numbering starting at 0, so the order of members must stay fixed.
    /// </summary>
    AwaitingSynchronization,
    InTransmission,
    Transmitted,
    Synchronized,
    SynchronizationFailed
}
