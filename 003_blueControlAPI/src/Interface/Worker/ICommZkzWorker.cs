using blueControlAPI.WhComm.Zkz;

namespace blueControlAPI.Interface.Worker;

/// <summary>
/// port is a uint here, while ICommConnectionWorker uses int for ports.
/// </summary>
public interface ICommZkzWorker
{
    /// <summary>
    /// Fragt Typ und Seriennummer des ZKZ ab
    /// </summary>
    Task<IdentifyResponse> IdentifyAsync(string host, uint port);
}
