using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Middleware.V1.DTOs;

/// <summary>
/// Public equivalent of <see cref="TransponderTyp" />
/// </summary>
public enum TransponderType : byte
{
    /// <summary>
    /// Byte-backed; Unknown is 255, apart from the values 0 to 5.
    /// </summary>
    Ev28K = 0,
    Ev216K = 1,
    Ev232K = 2,
    Ev38K = 3,
    Ev316K = 4,
    Ev332K = 5,
    Unknown = 255
}
