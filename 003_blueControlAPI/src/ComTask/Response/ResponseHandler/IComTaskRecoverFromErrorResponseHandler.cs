/*
 * When CanHandle accepts a request and its response, this handler builds a new ComTaskSyncRequest
 * from them, the component and its connection.
 */
using blueControlAPI.ComTask.Component;
using blueControlAPI.ComTask.Connection;
using blueControlAPI.ComTask.Request;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm;

namespace blueControlAPI.ComTask.Response.ResponseHandler;

public interface IComTaskRecoverFromErrorResponseHandler
{
    bool CanHandle(ComTaskSyncRequest request, ICommSyncResponse response);

    Task<ComTaskSyncRequest> BuildRecoverFromErrorRequestAsync(IApiEnvironment apiEnvironment, ComTaskSyncRequest request, ICommSyncResponse response, ComTaskComponent component, IComTaskConnection comTaskConnection);
}
