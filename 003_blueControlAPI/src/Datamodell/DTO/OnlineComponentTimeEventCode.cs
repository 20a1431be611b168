/*
 * Time event codes start at 1, so UtcTimeSet is 2 and UtcTimeSetFailed is 3.
 */
namespace blueControlAPI.Datamodell.DTO;

public enum OnlineComponentTimeEventCode
{
    UtcTimeInvalid = 1,
    UtcTimeSet,
    UtcTimeSetFailed,
}
