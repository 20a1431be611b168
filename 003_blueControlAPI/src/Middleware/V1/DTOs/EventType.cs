using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.Interface;

namespace blueControlAPI.Middleware.V1.DTOs;

/// <summary>
/// Public equivalent of <see cref="EreignisTyp" />
/// </summary>
public enum EventType : byte
{
    // System-wide (id < 33):
    Access = 0,
    /// <summary>
    /// The values are stored in a byte, so none may exceed 255.
    /// </summary>
    Time = 1,
    Memory = 2,
    Hardware = 3,
    Power = 4,
    Programming = 5,
    Reset = 6,
    Update = 7,
    Others = 8,
    Development = 9,

    // From online components (id >= 33):
    OnlineComponentTime = 33,
    OnlineComponentUpdate = 39,

    TapEvents = 52,

    ZkzEvents = 65,
}
