/*
 * Byte-backed event ids, where the first ten run 0 to 9 and the rest take fixed values 33, 39, 52
 * and 65.
 */
namespace blueControlAPI.Datamodell.DTO;

public enum EventId : byte
{
    Access,
    Time,
    Memory,
    Hardware,
    Power,
    Programming,
    Reset,
    Update,
    Others,
    Development,
    OnlineComponentTime = 33,
    OnlineComponentUpdate = 39,
    TapEvents = 52,
    ZkzEvents = 65,
}
