/*
 * Handler picked through CanHandle that processes a response with its component and the given
 * transaktion ids, returning a ComTaskResponseHandlerResult.
 */
using blueControlAPI.ComTask.Component;
using blueControlAPI.ComTask.Request;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm;

namespace blueControlAPI.ComTask.Response.ResponseHandler;

public interface IComTaskResponseHandler
{
    bool CanHandle(ComTaskSyncRequest request, ICommSyncResponse response);

    Task<ComTaskResponseHandlerResult> HandleResponseAsync(IApiEnvironment apiEnvironment, ComTaskSyncRequest request, ICommSyncResponse response, ComTaskComponent component, IReadOnlyCollection<long> transaktionIds);
}
