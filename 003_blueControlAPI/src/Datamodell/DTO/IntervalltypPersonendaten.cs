/*
 * Explicit values fix Tage at 0 through Sofort at 3, so stored numbers keep their meaning if
 * members are reordered.
 */
namespace blueControlAPI.Datamodell.DTO;

public enum IntervalltypPersonendaten
{
    Tage = 0,

    Monate = 1,

    Jahre = 2,

    Sofort = 3,
}
