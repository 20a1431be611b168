/*
 * Outcome of a feature check, with Supported at 0 and two other values.
 */
namespace blueControlAPI.Datamodell.DTO;

public enum FeatureCheckResult
{
    Supported,

    WrongHardware,

    FirmwareTooOld,
}
