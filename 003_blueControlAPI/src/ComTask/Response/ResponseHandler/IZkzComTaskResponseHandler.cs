using blueControlAPI.ComTask.Request;
using blueControlAPI.WhComm;
using SyncRequest = blueControlAPI.WhComm.Zkz.SyncRequest;
using SyncResponse = blueControlAPI.WhComm.Zkz.SyncResponse;

namespace blueControlAPI.ComTask.Response.ResponseHandler;

/// <summary>
/// Response handler for ZKZ responses to one kind of ZKZ request.
/// </summary>
public interface IZkzComTaskResponseHandler : IComTaskResponseHandler
{
    /// <summary>
    /// The command of the ZKZ request whose responses are handled.
    /// </summary>
    SyncRequest.CommandOneofCase SyncRequestType { get; }

    /// <summary>
    /// The results of the ZKZ response that are handled.
    /// </summary>
    IEnumerable<SyncResponse.ResultOneofCase> SyncResponseTypes { get; }

    /// <summary>
    /// Used unless the implementing class declares its own CanHandle.
    /// </summary>
    bool IComTaskResponseHandler.CanHandle(ComTaskSyncRequest request, ICommSyncResponse response) => CanHandle(SyncRequestType, SyncResponseTypes, request, response);

    /// <summary>
    /// True when the request is a ZKZ request with the given command and the response a ZKZ response with one of the given results.
    /// </summary>
    public static bool CanHandle(SyncRequest.CommandOneofCase syncRequestType, IEnumerable<SyncResponse.ResultOneofCase> syncResponseTypes, ComTaskSyncRequest request, ICommSyncResponse response) => (
        request.ZkzSyncRequest is { } zkzSyncRequest
        && zkzSyncRequest.CommandCase == syncRequestType
        && response is SyncResponse zkzSyncResponse
        && syncResponseTypes.Contains(zkzSyncResponse.ResultCase)
    );
}
