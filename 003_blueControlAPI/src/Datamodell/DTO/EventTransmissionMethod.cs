/*
 * Two ways an event is transmitted: Direkt (0) or ViaTap (1).
 */
namespace blueControlAPI.Datamodell.DTO;

public enum EventTransmissionMethod
{
    Direkt,

    ViaTap,
}
