/*
 * Timestamp precision from coarsest, Days (0), to finest, Seconds (3).
 */
namespace blueControlAPI.Datamodell.DTO.Expert;

public enum TimestampValuePrecision
{
    Days,

    Hours,

    Minutes,

    Seconds,
}
