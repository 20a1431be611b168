
/*
 * Describes the firmware-update state of offline door components as an enum value plus a download
 * URL. Both parameters have defaults: NotNecessary and an empty string. The static factories
 * create one record per state. Only two factories take a URL; the others leave it empty.
 */
namespace blueControlAPI.Datamodell.DTO;

public record CheckIdentmedienConvertToVnPreconditionsDTO(
    CheckIdentmedienConvertToVnPreconditionsDTO.OfflineTuerkomponentenFirmwareupdate Firmwareupdate = CheckIdentmedienConvertToVnPreconditionsDTO.OfflineTuerkomponentenFirmwareupdate.NotNecessary, string FirmwareupdateDownloadUrl = "")
{
    /// <summary>
    /// No explicit values are given, so NotNecessary is 0 and thus the default of the enum type.
    /// </summary>
    public enum OfflineTuerkomponentenFirmwareupdate
    {
        NotNecessary,
        AvailableForInstallation,
        AvailableForDownload,
        UnavailableAndDownloadNotPossible,
        UserUnauthorized
    }

    /// <summary>
    /// Uses both parameter defaults, so the result is NotNecessary with an empty URL.
    /// </summary>
    public static CheckIdentmedienConvertToVnPreconditionsDTO FirmwareupdateNotNecessary() => new();
    /// <summary>
    /// Passes an empty URL explicitly.
    /// </summary>
    public static CheckIdentmedienConvertToVnPreconditionsDTO FirmwareupdateAvailableForInstallation() => new(
        OfflineTuerkomponentenFirmwareupdate.AvailableForInstallation, "");
    public static CheckIdentmedienConvertToVnPreconditionsDTO FirmwareupdateAvailableForDownload(string downloadUrl) => new(
        OfflineTuerkomponentenFirmwareupdate.AvailableForDownload, downloadUrl);
    public static CheckIdentmedienConvertToVnPreconditionsDTO FirmwareupdateUnavailableAndDownloadNotPossible(string downloadUrl) => new(
        OfflineTuerkomponentenFirmwareupdate.UnavailableAndDownloadNotPossible, downloadUrl);
    /// <summary>
    /// Leaves the URL at its empty-string default.
    /// </summary>
    public static CheckIdentmedienConvertToVnPreconditionsDTO UserUnauthorized() => new(
        OfflineTuerkomponentenFirmwareupdate.UserUnauthorized);
}
