using blueControlAPI.WhComm.Connection;
using Google.Protobuf;

namespace blueControlAPI.Interface.Worker;

/// <summary>
/// Firmware updates through either a Bxp or a Progadapt connection. Progress is reported through an
/// awaited callback.
/// </summary>
public interface ICommProgrammieradapterWorker : ICommBaseWorker
{
    /// <summary>
    /// lanbeNex identifies the target device and updateFile holds the whole image in memory.
    /// </summary>
    Task UpdateFirmwareAsync(BxpConnection bxpConnection, uint lanbeNex, ByteString updateFile,
                             Func<WhComm.Common.FirmwareUpdateProgress, Task> onUpdateProgress);

    Task UpdateFirmwareAsync(ProgadaptConnection progadaptConnection, uint lanbeNex, ByteString updateFile,
                             Func<WhComm.Common.FirmwareUpdateProgress, Task> onUpdateProgress);
}
