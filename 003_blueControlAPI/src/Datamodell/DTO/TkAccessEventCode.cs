/*
 * Access event codes numbered 1 to 4, which leaves 0 without a member.
 */
namespace blueControlAPI.Datamodell.DTO;

public enum TkAccessEventCode
{
    Standard = 1,

    RelayBox = 2,

    TwoTranspondersDetected = 3,

    FreeChoiceOfLockerAccess = 4,
}
