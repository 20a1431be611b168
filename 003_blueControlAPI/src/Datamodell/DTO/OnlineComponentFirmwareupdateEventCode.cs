/*
 * Firmware update event codes running from Authorized (0) to ErrorLoadUpdateContinuationData (6).
 */
namespace blueControlAPI.Datamodell.DTO;

public enum OnlineComponentFirmwareupdateEventCode
{
    Authorized,
    UploadComplete,
    Verified,
    InstallationStarted,
    InstallationFinished,
    Aborted,
    ErrorLoadUpdateContinuationData,
}
