/*
 * Asks a remote update service to unpack a firmware update bundle and returns the files it
 * reports. The service client is resolved once in the constructor and reused for every call.
 */
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Worker.Comm;
using blueControlAPI.Worker.CommClient;
using blueControlAPI.WhComm.BlueUpdate;
using Google.Protobuf;

namespace blueControlAPI.Worker;

public sealed class CommBlueUpdateWorker : CommBaseWorker, ICommBlueUpdateWorker
{
    private readonly BlueUpdate.BlueUpdateClient _blueUpdateClient;

    public CommBlueUpdateWorker(IApiEnvironment apiEnvironment) : base(apiEnvironment)
    {
        _blueUpdateClient = apiEnvironment.ResolveService<BlueUpdate.BlueUpdateClient>();
    }

    public async Task<IReadOnlyList<BlueUpdateFile>> ReadUpdateBundleAsync(ByteString bundleData, CancellationToken cancellationToken = default)
    {
        var request = new UnpackFirmwareUpdateBundleRequest { Bundle = bundleData };
        var response = await _blueUpdateClient.UnpackFirmwareUpdateBundleAsync(request, cancellationToken: cancellationToken);
        // A reported error goes through ThrowIfError before Response is read, so the file list is
        // only returned after that check.
        response.Error.ThrowIfError();
        return response.Response.BlueUpdateFileList;
    }
}
