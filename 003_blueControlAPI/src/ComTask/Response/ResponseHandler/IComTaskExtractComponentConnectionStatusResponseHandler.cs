/*
 * After CanHandle accepts a request and response pair, HandleResponseAsync maps long keys to a
 * connected flag and last update time.
 */
using blueControlAPI.ComTask.Request;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm;

namespace blueControlAPI.ComTask.Response.ResponseHandler;

public interface IComTaskExtractComponentConnectionStatusResponseHandler
{
    bool CanHandle(ComTaskSyncRequest request, ICommSyncResponse response);

    Task<Dictionary<long, (bool Connected, DateTime LastUpdate)>> HandleResponseAsync(IApiEnvironment apiEnvironment, ComTaskSyncRequest request, ICommSyncResponse response, long componentId);
}
