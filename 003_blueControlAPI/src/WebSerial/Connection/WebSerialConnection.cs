/*
 * Holds one web-serial session: its identifiers, WebSocket, device identity and two byte-array
 * channels for received and transmitted data. ReadConnectedComponentInfosAsync clears the three
 * component infos. If the transmit channel still accepts writes, it has an ICommConnectionWorker
 * probe the paths for this ConnectionId and stores whatever that worker returns.
 */
using System.Net.WebSockets;
using System.Threading.Channels;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Worker;
using blueControlAPI.WebSerial.StreamTask;

namespace blueControlAPI.WebSerial.Connection;

public class WebSerialConnection
{
    public required string ConnectionId { get; init; }
    public required long AnlageId { get; init; }
    public required long UserId { get; init; }
    public string? UserSessionId { get; init; }
    public WebSocket? WebSocket { get; set; }
    public required SerialPortDeviceInfo SerialPortDeviceInfo { get; init; }
    public IWhCommWebSerialStreamConnection? WhCommWebSerialStreamConnection { get; set; }
    public required Channel<byte[]> ReceivedDataChannel { get; init; }
    public required Channel<byte[]> TransmitDataChannel { get; init; }
    public CommInfoDTO? ConnectedBxpRfFrontendInfo { get; private set; }
    public CommInfoDTO? ConnectedBxpLinuxInfo { get; private set; }
    public CommInfoDTO? ConnectedProgrammieradapterInfo { get; private set; }

    public async Task ReadConnectedComponentInfosAsync(IApiEnvironment apiEnvironment, CancellationToken cancellationToken)
    {
        ConnectedBxpRfFrontendInfo = null;
        ConnectedBxpLinuxInfo = null;
        ConnectedProgrammieradapterInfo = null;

        // If the transmit channel has been completed, WaitToWriteAsync returns false and every
        // info stays null. Cancellation raises an exception instead.
        if (!await TransmitDataChannel.Writer.WaitToWriteAsync(cancellationToken))
            return;

        var commConnectionWorker = apiEnvironment.ResolveService<ICommConnectionWorker>();

        // The adapter case is checked first. For a Bea device neither branch runs, so all three
        // infos remain null.
        if (SerialPortDeviceInfo.IsProgrammieradapter())
        {
            ConnectedProgrammieradapterInfo = await commConnectionWorker.CheckProgrammieradapterConnectionPathAsync(ConnectionId);
        }
        else if (SerialPortDeviceInfo.IsProgrammiergeraet())
        {
            (ConnectedBxpRfFrontendInfo, ConnectedBxpLinuxInfo, ConnectedProgrammieradapterInfo) =
                await commConnectionWorker.CheckProgrammabilityConnectionPathsAsync(ConnectionId);
        }
    }
}
