/*
 * Byte-backed results 0 to 3, with Unkown at byte.MaxValue (255) outside that range.
 */
namespace blueControlAPI.Datamodell.DTO;

public enum SensorResult : byte
{
    TransponderInternalRf = 0,
    TransponderExternalRf = 1,
    Rtc = 2,
    Seriell = 3,
    Unkown = byte.MaxValue,
}
