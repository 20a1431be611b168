/*
 * Handles the ComponentInfo reply to an Identify request for a Zkz. It checks the reply's shape
 * and hardware type, then copies the service-mode end time and, if none is stored, the MAC address
 * onto the stored Zkz and saves it. A reply of the wrong shape or hardware type is logged and
 * changes nothing. A missing Zkz throws ObjectNotFound, and a failed save is logged and rethrown.
 * Every path that returns yields the default result.
 */
using blueControlAPI.ComTask.Component;
using blueControlAPI.ComTask.Request;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.WhComm;
using blueControlAPI.WhComm.Common;
using blueControlAPI.WhComm.Zkz;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.ComTask.Response.ResponseHandler;

public partial class ZkzStoreInfoResponseHandler : IZkzComTaskResponseHandler
{
    private const string HandlerName = nameof(ZkzStoreInfoResponseHandler);

    public SyncRequest.CommandOneofCase SyncRequestType => SyncRequest.CommandOneofCase.Identify;

    public IEnumerable<SyncResponse.ResultOneofCase> SyncResponseTypes =>
    [
        SyncResponse.ResultOneofCase.ComponentInfo
    ];

    public async Task<ComTaskResponseHandlerResult> HandleResponseAsync(
        IApiEnvironment apiEnvironment, ComTaskSyncRequest request,
        ICommSyncResponse response, ComTaskComponent component, IReadOnlyCollection<long> transaktionIds)
    {
        var logger = apiEnvironment.ResolveService<ILogger<ZkzStoreInfoResponseHandler>>();

        // The property pattern checks the concrete type and binds a non-null ComponentInfo in one
        // step; another result case, another response type or a null ComponentInfo all fall into
        // the log-and-return branch.
        if (response is not SyncResponse { ComponentInfo: { } componentInfo })
        {
            ComTaskResponseHandlerLog.LogInvalidResponseForHandler(logger, HandlerName, request, response);
            return ComTaskResponseHandlerResult.Default;
        }

        var zkzManager = apiEnvironment.ResolveService<IZkzManager>();
        // The lookup runs before the hardware check, so a missing Zkz throws ObjectNotFound even
        // when the reply has the wrong hardware type.
        var zkz = await zkzManager.GetByIdAsync(component.Id) ??
                  throw new ObjectNotFound($"{ApiRoutes.zkz} {component.Id}");
        if (componentInfo.Version.HwType != HardwareType.Zkz)
        {
            LogInvalidHardwareType(logger, HandlerName, componentInfo.Version.HwType, HardwareType.Zkz, request,
                response);
            return ComTaskResponseHandlerResult.Default;
        }

        var serviceModeActiveUntil = componentInfo.ServiceModeActiveUntil?.ToDateTime();
        // The lifted comparison is false for null, so a missing timestamp clears the field; a
        // timestamp equal to or earlier than MinBlueEvoDate is cleared too, and only later values
        // are kept.
        zkz.ServiceModeActiveUntil = serviceModeActiveUntil > ApiConst.MinBlueEvoDate
            ? serviceModeActiveUntil
            : null;

        // An address already stored is never overwritten. Each byte becomes two uppercase hex
        // digits joined by colons, so bytes 0x0A, 0x1B, 0xFF give "0A:1B:FF".
        if (string.IsNullOrEmpty(zkz.MacAdresse) && componentInfo.MacAddress != null)
            zkz.MacAdresse = string.Join(":", componentInfo.MacAddress.Select(b => b.ToString("X2"))
                .ToArray());

        try
        {
            // Both changes are saved together under the request's user principal.
            await zkzManager.UpdateAsync(zkz.Id, zkz, false, apiEnvironment.GetUserPrincipal());
        }
        catch (Exception ex)
        {
            LogFailedToUpdateZkz(logger, ex, zkz.Id);
            // The bare throw keeps the original stack trace after logging, so the caller still
            // sees the save failure.
            throw;
        }

        return ComTaskResponseHandlerResult.Default;
    }

    [LoggerMessage(
        Message = ApiRoutes.zkz + " {zkzId} failed to update parameter",
        Level = LogLevel.Error)]
    private static partial void LogFailedToUpdateZkz(ILogger logger, Exception ex, long zkzId);

    /// <summary>
    /// Both the request and the response go into the log so a mismatched device reply can be
    /// traced.
    /// </summary>
    [LoggerMessage(
        Message =
            "Invalid hardware type {hardwareType} in response for {responseHandlerName}, expected {expectedHardwareType}. Request: {request}. Response: {response}",
        Level = LogLevel.Error)]
    private static partial void LogInvalidHardwareType(ILogger logger, string responseHandlerName,
        HardwareType hardwareType, HardwareType expectedHardwareType, ComTaskSyncRequest request,
        ICommSyncResponse response);
}
