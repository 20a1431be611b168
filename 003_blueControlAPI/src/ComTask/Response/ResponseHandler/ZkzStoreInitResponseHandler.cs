/*
 * Marks a Zkz as initially synchronised when an Ok arrives for an InitAllStdList request. Other
 * replies are logged as invalid and ignored. A missing Zkz throws ObjectNotFound. A Zkz that is
 * already marked is left as is, with no save. A failed save is logged with the Zkz id and
 * rethrown.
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

public partial class ZkzStoreInitResponseHandler : IZkzComTaskResponseHandler
{
    private const string HandlerName = nameof(ZkzStoreInitResponseHandler);

    public SyncRequest.CommandOneofCase SyncRequestType => SyncRequest.CommandOneofCase.InitAllStdList;

    public IEnumerable<SyncResponse.ResultOneofCase> SyncResponseTypes =>
    [
        SyncResponse.ResultOneofCase.Ok
    ];

    public async Task<ComTaskResponseHandlerResult> HandleResponseAsync(
        IApiEnvironment apiEnvironment, ComTaskSyncRequest request,
        ICommSyncResponse response, ComTaskComponent component, IReadOnlyCollection<long> transaktionIds)
    {
        var logger = apiEnvironment.ResolveService<ILogger<ZkzStoreInitResponseHandler>>();

        // Only a SyncResponse whose result case is Ok passes; an Error or any other case is logged
        // through the shared helper and returns the default result.
        if (response is not SyncResponse { ResultCase: SyncResponse.ResultOneofCase.Ok })
        {
            ComTaskResponseHandlerLog.LogInvalidResponseForHandler(logger, HandlerName, request, response);
            return ComTaskResponseHandlerResult.Default;
        }

        var zkzManager = apiEnvironment.ResolveService<IZkzManager>();
        var zkz = await zkzManager.GetByIdAsync(component.Id) ??
                  throw new ObjectNotFound($"{ApiRoutes.zkz} {component.Id}");
        // This early return makes repeated Ok replies harmless: once the flag is true, no further
        // UpdateAsync is issued.
        if (zkz.InitialsynchronisierungErfolgt) return ComTaskResponseHandlerResult.Default;
        zkz.InitialsynchronisierungErfolgt = true;

        try
        {
            // The flag is saved under the request's user principal.
            await zkzManager.UpdateAsync(zkz.Id, zkz, false, apiEnvironment.GetUserPrincipal());
        }
        catch (Exception ex)
        {
            LogFailedToUpdateZkz(logger, ex, zkz.Id);
            // Rethrowing after logging lets the caller see that the flag was not persisted.
            throw;
        }

        return ComTaskResponseHandlerResult.Default;
    }

    [LoggerMessage(
        Message = ApiRoutes.zkz + " {zkzId} failed to update parameter",
        Level = LogLevel.Error)]
    private static partial void LogFailedToUpdateZkz(ILogger logger, Exception ex, long zkzId);
}
