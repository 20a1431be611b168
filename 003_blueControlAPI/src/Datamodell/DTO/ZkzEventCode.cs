/*
 * Zkz event codes run from 1 to 5, and 0 has no member.
 */
namespace blueControlAPI.Datamodell.DTO;

public enum ZkzEventCode
{
    AccessAuthorized = 1,

    AccessBlocked = 2,

    Monitoring = 3,

    System = 4,

    EventInformation = 5,
}
