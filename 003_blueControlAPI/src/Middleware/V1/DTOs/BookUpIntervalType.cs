using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Middleware.V1.DTOs;

/// <summary>
/// Public equivalent of <see cref="BuchungsintervallTyp" />
/// </summary>
public enum BookUpIntervalType
{
    /// <summary>
    /// Implicit numbering starting at 0, so the order of members must stay fixed.
    /// </summary>
    None,

    Hours,

    Days,

    Weekdays
}
