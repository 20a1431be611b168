using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Middleware.V1.DTOs;

/// <summary>
/// Public equivalent of <see cref="EreignisKategorie" />
/// </summary>
public enum EventCategory
{
    /// <summary>
    /// Implicit numbering starting at 0; add new members only at the end.
    /// </summary>
    Undefined,

    Access,

    IntrusionAlarmSystem,

    PermanentRelease,

    BookUp,

    Status,

    FreeCabinetSelection,
}
