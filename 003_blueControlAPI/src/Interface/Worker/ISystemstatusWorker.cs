using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.Worker;

public interface ISystemstatusWorker
{
    /// <summary>
    /// Holt ohne Verbindungen.
    /// </summary>
    Task<SystemstatusBasicDTO> GetBasicSystemstatusAsync();

    /// <summary>
    /// Holt mit Verbindungen.
    /// </summary>
    Task<SystemstatusBasicWithConnectionDTO> GetBasicSystemstatusWithConnectionsAsync(CancellationToken cancellationToken);
}
