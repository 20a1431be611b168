using blueControlAPI.Datamodell.DTO;
using Google.Protobuf;
using System;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.Helper;

/// <summary>
/// Service for downloading update files for firmware update bundles.
/// </summary>
public interface IFirmwareupdateDownloadService
{
    /// <summary>
    /// Validates whether the provided update filename or URL is valid and uses a trusted host
    /// from the known firmware update bundles.
    /// </summary>
    /// <param name="updateFilenameOrUrl">The filename or URL to validate.</param>
    /// <returns>True if the URL is valid and uses a trusted host; otherwise false.</returns>
    bool IsValidUpdateFilenameOrUrl(string updateFilenameOrUrl);

    /// <summary>
    /// Checks whether the update file is available on the update server and returns the download URI.
    /// </summary>
    /// <param name="updateFilenameOrUrl">Filename of the update or full URL to the update file.</param>
    /// <returns>A tuple indicating whether the file is available and the download URI if known.</returns>
    Task<(bool isAvailable, Uri downloadUri)> IsUpdateFileAvailableForDownloadAsync(string updateFilenameOrUrl);

    /// <summary>
    /// Downloads the firmware update file to the local temporary folder and returns its bytes.
    /// </summary>
    /// <param name="updateFilenameOrUrl">Filename of the update or full URL to the update file.</param>
    /// <param name="onProgressChanged">
    /// Callback invoked when the download progress changes; receives BytesDownloaded and TotalSize.
    /// </param>
    /// <returns>Downloaded update file content as <see cref="ByteString"/>.</returns>
    Task<ByteString> DownloadUpdateFileAsync(string updateFilenameOrUrl, Func<(long BytesDownloaded, long TotalSize), Task> onProgressChanged);

    /// <summary>
    /// Determines the update filename for a given known firmware update bundle.
    /// </summary>
    /// <param name="bundle">The known firmware update bundle.</param>
    /// <returns>The update filename for the given bundle.</returns>
    string GetUpdateFilename(KnownFirmwareupdateBundle bundle);
}
