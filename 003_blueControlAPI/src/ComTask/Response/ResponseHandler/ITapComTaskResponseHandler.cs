using blueControlAPI.ComTask.Request;
using blueControlAPI.WhComm;
using SyncRequest = blueControlAPI.WhComm.Tap.SyncRequest;
using SyncResponse = blueControlAPI.WhComm.Tap.SyncResponse;

namespace blueControlAPI.ComTask.Response.ResponseHandler;

/// <summary>
/// Response handler for TAP responses to one kind of TAP request.
/// </summary>
public interface ITapComTaskResponseHandler : IComTaskResponseHandler
{
    /// <summary>
    /// The command of the TAP request whose responses are handled.
    /// </summary>
    SyncRequest.CommandOneofCase SyncRequestType { get; }

    /// <summary>
    /// The results of the TAP response that are handled.
    /// </summary>
    IEnumerable<SyncResponse.ResultOneofCase> SyncResponseTypes { get; }

    /// <summary>
    /// Used unless the implementing class declares its own CanHandle.
    /// </summary>
    bool IComTaskResponseHandler.CanHandle(ComTaskSyncRequest request, ICommSyncResponse response) => CanHandle(SyncRequestType, SyncResponseTypes, request, response);

    /// <summary>
    /// True when the request is a TAP request with the given command and the response a TAP response with one of the given results.
    /// </summary>
    public static bool CanHandle(SyncRequest.CommandOneofCase syncRequestType, IEnumerable<SyncResponse.ResultOneofCase> syncResponseTypes, ComTaskSyncRequest request, ICommSyncResponse response) => (
        request.TapSyncRequest is { } tapSyncRequest
        && tapSyncRequest.CommandCase == syncRequestType
        && response is SyncResponse tapSyncResponse
        && syncResponseTypes.Contains(tapSyncResponse.ResultCase)
    );
}
