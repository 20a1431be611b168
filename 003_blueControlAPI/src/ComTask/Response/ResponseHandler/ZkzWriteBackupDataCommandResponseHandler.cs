/*
 * Handles the reply to a WriteBackupData request for a Zkz. An error in the reply is logged with
 * its info case and message and ends handling. A reply that is not an Ok SyncResponse is logged as
 * invalid. On Ok, the Zkz is synchronised from the database. Each path that returns yields the
 * default result.
 */
using blueControlAPI.ComTask.Component;
using blueControlAPI.ComTask.Request;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.WhComm;
using blueControlAPI.WhComm.Zkz;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.ComTask.Response.ResponseHandler;

public partial class ZkzWriteBackupDataCommandResponseHandler : IZkzComTaskResponseHandler
{
    private const string HandlerName = nameof(ZkzWriteBackupDataCommandResponseHandler);

    public SyncRequest.CommandOneofCase SyncRequestType => SyncRequest.CommandOneofCase.WriteBackupData;

    /// <summary>
    /// Error is routed here too, so a failed write is logged with its info case below.
    /// </summary>
    public IEnumerable<SyncResponse.ResultOneofCase> SyncResponseTypes =>
    [
        SyncResponse.ResultOneofCase.Ok,
        SyncResponse.ResultOneofCase.Error
    ];

    public async Task<ComTaskResponseHandlerResult> HandleResponseAsync(
        IApiEnvironment apiEnvironment, ComTaskSyncRequest request,
        ICommSyncResponse response, ComTaskComponent component, IReadOnlyCollection<long> transaktionIds)
    {
        var logger = apiEnvironment.ResolveService<ILogger<ZkzWriteBackupDataCommandResponseHandler>>();

        var requestedZkzId = component.Id;
        // Error is read through the ICommSyncResponse interface before any type check, so an error
        // from any response implementation is reported as a failed write, not as an invalid
        // response.
        if (response.Error != null)
        {
            // InfoCase is turned into its case name to fill the errorType placeholder.
            LogFailedToWriteZkzBackupData(logger, requestedZkzId, $"{response.Error.InfoCase}",
                response.Error.Message);
            return ComTaskResponseHandlerResult.Default;
        }

        if (response is not SyncResponse { ResultCase: SyncResponse.ResultOneofCase.Ok })
        {
            ComTaskResponseHandlerLog.LogInvalidResponseForHandler(logger, HandlerName, request, response);
            return ComTaskResponseHandlerResult.Default;
        }

        var zkzManager = apiEnvironment.ResolveService<IZkzManager>();
        // The database synchronisation runs only after a confirmed Ok and uses the id of the
        // component the request was sent to; exceptions from it are not caught here.
        await zkzManager.SynchronizeZkzFromDatabaseAsync(requestedZkzId, apiEnvironment.GetUserPrincipal(),
            false);

        return ComTaskResponseHandlerResult.Default;
    }

    /// <summary>
    /// ApiRoutes.zkz must be a constant to appear in the attribute, so the message template is
    /// joined at compile time.
    /// </summary>
    [LoggerMessage(
        Message = ApiRoutes.zkz +
                  " {zkzId} failed to write backup data. Error: {errorType} {errorMessage}",
        Level = LogLevel.Error)]
    private static partial void LogFailedToWriteZkzBackupData(ILogger logger, long zkzId, string errorType,
        string errorMessage);
}
