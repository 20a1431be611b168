/*
 * Declares downloading and importing a firmware update, chosen by known bundle or by file name or
 * URL.
 */
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.Worker;

public interface IFirmwareupdateDownloadWorker
{
    Task<IReadOnlyList<FirmwareupdateKurzDTO>> DownloadAndImportUpdateFileAsync(KnownFirmwareupdateBundle updateBundle);

    Task<IReadOnlyList<FirmwareupdateKurzDTO>> DownloadAndImportUpdateFileAsync(string updateFilenameOrUrl);
}
