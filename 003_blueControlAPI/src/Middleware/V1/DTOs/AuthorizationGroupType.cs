using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Middleware.V1.DTOs;

/// <summary>
/// Public equivalent of <see cref="GruppenschliessungsTyp" />
/// </summary>
[Flags]
public enum AuthorizationGroupType
{
    /// <summary>
    /// Mixed is the union of both bits; test for it with HasFlag.
    /// </summary>
    Empty = 0,

    Offline = 1 << 0,

    Online = 1 << 1,

    Mixed = Offline | Online
}
