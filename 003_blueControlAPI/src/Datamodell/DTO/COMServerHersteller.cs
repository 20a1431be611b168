/*
 * Enum of COM server makers, with Unbekannt at 0, the default value.
 */
namespace blueControlAPI.Datamodell.DTO;

public enum COMServerHersteller
{
    Unbekannt,
    WundT,
    Moxa,
    Papouch,
}
