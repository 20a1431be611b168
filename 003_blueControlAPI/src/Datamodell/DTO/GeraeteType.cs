/*
 * Device kinds, with Unbekannt at 0, the default value of the type.
 */
namespace blueControlAPI.Datamodell.DTO;

public enum GeraeteType
{
    Unbekannt,

    Bxp,

    ComServer,

    Zkz,
}
