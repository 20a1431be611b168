using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Middleware.V1.DTOs;

/// <summary>
/// Public equivalent of <see cref="Sprache" />
/// </summary>
public enum Language
{
    /// <summary>
    /// Implicit numbering, so the order of members sets their values.
    /// </summary>
    German,
    English,
    French,
    Dutch,
    Polish,
    Spanish,
    Czech,
    Italian
}
