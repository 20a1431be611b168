/*
 * Starts the stream task for a single web serial connection, given by its id.
 */
using blueControlAPI.Interface.General;

namespace blueControlAPI.WebSerial.StreamTask;

public interface IWhCommWebSerialStreamTasksService
{
    Task StartWebSerialStreamTaskAsync(IApiEnvironment apiEnvironment, string connectionId, CancellationToken cancellationToken);
}
