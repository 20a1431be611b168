/*
 * Tap event codes start at 2 and skip 10, so the values 0, 1 and 10 match no member.
 */
namespace blueControlAPI.Datamodell.DTO;

public enum TapEventCode
{
    EventSystem = 2,

    EventError = 3,

    SuccessBookUpInterval = 4,

    SuccessBookUpData = 5,

    VnEvents = 6,

    RVnTransactLocal = 7,

    RVnTransactGlobalViral = 8,

    EventInformation = 9,

    AccessAuthorized = 11,

    AccessBlocked = 12,

    Monitoring = 13,

    System = 14,
}
