using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Middleware.V1.DTOs;

/// <summary>
/// Public equivalent of <see cref="TuerkomponentenTyp" />
/// </summary>
public enum DoorComponentDesign
{
    /// <summary>
    /// No component defined.
    /// </summary>
    Undefined = 0,

    /// <summary>
    /// Value 8 is skipped; the numbers mirror the internal type.
    /// </summary>
    Cylinder = 1,

    DoubleKnobCylinder = 2,

    Padlock = 3,

    FurnitureLock = 4,

    Fitting = 5,

    OfflineReader = 6,

    OnlineReader = 7,

    VirtualNetworkHub = 9,
    
    Zkz = 10,
    
    ZkzIoModul = 11,
    
    TouchTerminal = 12
}
