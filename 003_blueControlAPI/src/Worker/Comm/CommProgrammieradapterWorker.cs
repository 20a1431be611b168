/*
 * Runs a firmware update on a programmer adapter through a server-streaming gRPC call and passes
 * each progress message to the caller's callback as it arrives. The BXP overload converts its
 * connection and delegates to the other overload, which builds the request. When a step reports a
 * new version, that version is stored on the web-serial connection manager under the given
 * lanbeNex.
 */
using blueControlAPI.Helper.Grpc;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Worker;
using blueControlAPI.WebSerial.Connection;
using blueControlAPI.WhComm.Connection;
using blueControlAPI.WhComm.Progadapt;
using static blueControlAPI.WhComm.Progadapt.Progadapt;
using Google.Protobuf;
using Common = blueControlAPI.WhComm.Common;
using Grpc.Core;

namespace blueControlAPI.Worker.Comm;

public sealed class CommProgrammieradapterWorker : CommBaseWorker, ICommProgrammieradapterWorker
{
    private readonly ProgadaptClient _commProgadaptClient;

    public CommProgrammieradapterWorker(IApiEnvironment apiEnvironment) : base(apiEnvironment)
    {
        _commProgadaptClient = apiEnvironment.ResolveService<ProgadaptClient>();
    }

    public async Task UpdateFirmwareAsync(BxpConnection bxpConnection, uint lanbeNex, ByteString updateFile, Func<Common.FirmwareUpdateProgress, Task> onUpdateProgress)
    {
        var progadaptConnection = MakeProgadaptConnection(bxpConnection);
        await UpdateFirmwareAsync(progadaptConnection, lanbeNex, updateFile, onUpdateProgress);
    }

    public async Task UpdateFirmwareAsync(
        ProgadaptConnection progadaptConnection, 
        uint lanbeNex, 
        ByteString updateFile,
        Func<Common.FirmwareUpdateProgress, Task> onUpdateProgress)
    {
        // SystemNumber comes from the anlage the environment returns at call time, not from a
        // parameter.
        var request = new UpdateFirmwareRequest()
        {
            ProgadaptConnection = progadaptConnection,
            Lanbenex = lanbeNex,
            UpdateFile = updateFile,
            SystemNumber = ApiEnvironment.GetAnlage().Anlagennummer,
        };

        var result = _commProgadaptClient.UpdateFirmware(request);

        // Each response must carry the Progress case. The callback is awaited before the next
        // message is read, so a slow callback holds up reading the stream.
        await foreach (var response in result.ResponseStream.ReadAllAsync())
        {
            var progress = response.AssertExpectedResultCase(p => p.Progress);
            await onUpdateProgress(progress);

            // The version is recorded on the serial connection manager when the NewVersion
            // step reports one; a later matching step overwrites it.
            if (progress is not null
                && progress.Step == Common.FirmwareUpdateProgress.Types.Step.NewVersion
                && progress.Version is not null)
            {
                var webSerialConnectionManager = ApiEnvironment.ResolveService<IWebSerialConnectionManager>();
                webSerialConnectionManager.SetProgrammieradapterFirmwareVersion(lanbeNex, progress.Version.Version_);
            }
        }

        // The status is read only after the stream has been drained, because gRPC makes it
        // available once the call has finished. Any non-OK code becomes a CommGeneralError that
        // does not keep the status detail.
        var status = result.GetStatus();
        if (status.StatusCode != Grpc.Core.StatusCode.OK)
        {
            throw new CommGeneralError("Firmware update failed");
        }
    }
}
