/*
 * Processes the controller's responses to a command that updates the firmware of a component
 * attached to a door component, either an OnlineLeser or a PinTastatur. HandleResponseAsync first
 * checks that the request is a Zkz request carrying an UpdateAttachedComponentFirmwareCommand and
 * that the response is a SyncResponse. It then passes both to the shared ProgressHandler and logs
 * any change of update step. Depending on the result case, it writes system protocol entries or
 * door component actions, or on completion stores the reported firmware version and refreshes the
 * update availability. It returns ContinueReading while the update is still running and Default
 * once it has ended or the input cannot be handled.
 */
using blueControlAPI.ComTask.Component;
using blueControlAPI.ComTask.Request;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm;
using blueControlAPI.WhComm.Common;
using blueControlAPI.WhComm.Zkz;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.ComTask.Response.ResponseHandler.FirmwareupdateProgress;

public partial class ZkzAttachedComponentFirmwareupdateProgressResponseHandler: BaseFirmwareupdateProgressResponseHandler, IZkzComTaskResponseHandler
{
    /// <summary>
    /// Besides the static ComTaskResponseHandlerLog helper, the source-generated LoggerMessage
    /// partial methods below write through this field.
    /// </summary>
    private ILogger<ZkzAttachedComponentFirmwareupdateProgressResponseHandler> logger;

    public ZkzAttachedComponentFirmwareupdateProgressResponseHandler(ILogger<ZkzAttachedComponentFirmwareupdateProgressResponseHandler> logger)
    {
        this.logger = logger;
    }

    #region Properties

    /// <summary>
    /// This request command case, together with SyncResponseTypes, describes the request and
    /// response pairs this handler accepts.
    /// </summary>
    public SyncRequest.CommandOneofCase SyncRequestType => SyncRequest.CommandOneofCase.UpdateAttachedComponentFirmwareCommand;

    /// <summary>
    /// Error is listed next to FirmwareUpdateProgress so that a failed update is also accepted as a
    /// response to the update command.
    /// </summary>
    public IEnumerable<SyncResponse.ResultOneofCase> SyncResponseTypes =>
    [
        SyncResponse.ResultOneofCase.FirmwareUpdateProgress,
        SyncResponse.ResultOneofCase.Error,
    ];

    #endregion

    #region Interface implementations

    /// <summary>
    /// ContinueReading is returned for UpdateStarted, UpdateInExecution and unrecognised result
    /// cases, so further progress responses are expected. Default is returned for UpdateFinished,
    /// Error, UnknownResponseType and invalid input.
    /// </summary>
    public async Task<ComTaskResponseHandlerResult> HandleResponseAsync(IApiEnvironment apiEnvironment,
        ComTaskSyncRequest request,
        ICommSyncResponse response,
        ComTaskComponent component,
        IReadOnlyCollection<long> transaktionIds)
    {
        // The pattern both checks the command and binds it to updateAttachedComponentCommand. If
        // the case is wrong, the command is missing or the response has another type, the handler
        // only logs and returns Default without touching any data.
        if (request.Case != ComTaskCase.Zkz ||
            request.ZkzSyncRequest?.UpdateAttachedComponentFirmwareCommand is not { } updateAttachedComponentCommand ||
            response is not SyncResponse syncResponse)
        {
            ComTaskResponseHandlerLog.LogInvalidRequestOrResponseForHandler(logger, nameof(ZkzAttachedComponentFirmwareupdateProgressResponseHandler), ComTaskCase.Zkz, request, response);
            return ComTaskResponseHandlerResult.Default;
        }

        // The whole Zkz request is handed to the progress handler together with the raw response,
        // while the LANBENEX of the target component is used for every lookup and log entry below.
        var command = request.ZkzSyncRequest;
        var updateTargetLanbeNex = updateAttachedComponentCommand.AttachedComponentLanbenex;

        // The result's Case picks the branch below, CurrentStep and PreviousStep drive the
        // progress log, and FirmwareVersion is read only when the update has finished.
        var handlerResult = ProgressHandler.Handle(command, response);
        // Step changes are logged before the switch, so they are recorded whatever branch follows.
        LogAnyProgress(handlerResult, updateAttachedComponentCommand);

        switch (handlerResult.Case)
        {
            // For OnlineLeser the start is written to the system protocol by LANBENEX. For
            // PinTastatur an action is recorded on the door component whose TouchTerminal has that
            // LANBENEX. Any other component type records nothing, but reading still continues.
            case FirmwareupdateProgressHandlerResult.ResultCase.UpdateStarted:
                if (updateAttachedComponentCommand.AttachedComponentType == UpdateAttachedComponentFirmwareCommand.Types.AttachedComponentType.OnlineLeser)
                {
                    await WriteTuerkomponenteSystemprotokollAsync(apiEnvironment, blueControlAPI.Helper.GlobalEnums.SystemEreignis.TuerkomponenteFirmwareUpdateStart, updateTargetLanbeNex);
                }
                else if (updateAttachedComponentCommand.AttachedComponentType == UpdateAttachedComponentFirmwareCommand.Types.AttachedComponentType.PinTastatur)
                {
                    var tuerkomponentenManager = apiEnvironment.ResolveService<ITuerkomponentenManager>();
                    // FirstOrDefaultAsync tolerates a missing door component here: no action is
                    // written and no exception is raised.
                    var tuerkomponente = await tuerkomponentenManager.EntityDbSet
                        .FirstOrDefaultAsync(tk => tk.TouchTerminal.LanbeNex == updateTargetLanbeNex);
                    if (tuerkomponente != null)
                    {
                        await WriteTuerkomponenteAktionAsync(apiEnvironment, TuerkomponentenAktionDTO.Type.TouchTerminalFirmwareUpdateInstallationStarted, tuerkomponente.Id);
                    }
                }
                return ComTaskResponseHandlerResult.ContinueReading;

            case FirmwareupdateProgressHandlerResult.ResultCase.UpdateInExecution:
                return ComTaskResponseHandlerResult.ContinueReading;

            // Unlike the start and error branches, which ignore other component types, this branch
            // throws NotSupportedException for any type other than PinTastatur and OnlineLeser.
            case FirmwareupdateProgressHandlerResult.ResultCase.UpdateFinished:
                if (updateAttachedComponentCommand.AttachedComponentType == UpdateAttachedComponentFirmwareCommand.Types.AttachedComponentType.PinTastatur)
                {
                    await HandleTouchTerminalFirmwareupdateFinishedAsync(apiEnvironment, updateTargetLanbeNex, handlerResult.FirmwareVersion);
                }
                else if (updateAttachedComponentCommand.AttachedComponentType == UpdateAttachedComponentFirmwareCommand.Types.AttachedComponentType.OnlineLeser)
                {
                    await HandleOnlinereaderFirmwareupdateFinishedAsync(apiEnvironment, updateTargetLanbeNex, handlerResult.FirmwareVersion);
                }
                else
                {
                    throw new NotSupportedException($"Update finished - handling attached component type {updateAttachedComponentCommand.AttachedComponentType} not supported");
                }
                return ComTaskResponseHandlerResult.Default;

            // The error from the SyncResponse is always logged. The per-type entries then mirror
            // the start branch, using an error event or an aborted action.
            case FirmwareupdateProgressHandlerResult.ResultCase.Error:
                LogFirmwareupdateError(updateTargetLanbeNex, syncResponse.Error);
                if (updateAttachedComponentCommand.AttachedComponentType == UpdateAttachedComponentFirmwareCommand.Types.AttachedComponentType.OnlineLeser)
                {
                    await WriteTuerkomponenteSystemprotokollAsync(apiEnvironment, blueControlAPI.Helper.GlobalEnums.SystemEreignis.TuerkomponenteFirmwareUpdateError, updateTargetLanbeNex);
                }
                else if (updateAttachedComponentCommand.AttachedComponentType == UpdateAttachedComponentFirmwareCommand.Types.AttachedComponentType.PinTastatur)
                {
                    var tuerkomponentenManager = apiEnvironment.ResolveService<ITuerkomponentenManager>();
                    var tuerkomponente = await tuerkomponentenManager.EntityDbSet
                        .FirstOrDefaultAsync(tk => tk.TouchTerminal.LanbeNex == updateTargetLanbeNex);
                    if (tuerkomponente != null)
                    {
                        await WriteTuerkomponenteAktionAsync(apiEnvironment, TuerkomponentenAktionDTO.Type.TouchTerminalFirmwareUpdateAborted, tuerkomponente.Id);
                    }
                }
                return ComTaskResponseHandlerResult.Default;

            // The response's own result case name is logged, because the progress handler could
            // not classify it, and reading stops.
            case FirmwareupdateProgressHandlerResult.ResultCase.UnknownResponseType:
                LogUnknownResponseType(updateTargetLanbeNex, response.ResultCaseName);
                return ComTaskResponseHandlerResult.Default;

            // Any other result case is logged as an error, but reading continues so that later
            // responses can still be processed.
            default:
                LogResultCaseNotImplemented(updateTargetLanbeNex, handlerResult.Case);
                return ComTaskResponseHandlerResult.ContinueReading;
        }
    }

    /// <summary>
    /// A log entry is written only when a current step exists and differs from the previous step.
    /// For example, two responses reporting the same step produce one entry, and a null handler
    /// result is ignored.
    /// </summary>
    private void LogAnyProgress(FirmwareupdateProgressHandlerResult handlerResult, UpdateAttachedComponentFirmwareCommand updateCommand)
    {
        if (handlerResult is not null)
        {
            if (handlerResult.CurrentStep is { } currentStep && currentStep != handlerResult.PreviousStep)
            {
                var lanbeNex = updateCommand.AttachedComponentLanbenex;
                LogFirmwareupdateProgress(lanbeNex, currentStep);
            }
        }
    }



    /// <summary>
    /// The end entry is written first and unconditionally. With a blank version nothing else
    /// happens; otherwise the version string is stored, the update availability is refreshed, and
    /// the door component is saved.
    /// </summary>
    private async Task HandleOnlinereaderFirmwareupdateFinishedAsync(IApiEnvironment apiEnvironment, uint tuerkomponenteLanbeNex, string firmwareVersion)
    {
        await WriteTuerkomponenteSystemprotokollAsync(apiEnvironment, blueControlAPI.Helper.GlobalEnums.SystemEreignis.TuerkomponenteFirmwareUpdateEnd, tuerkomponenteLanbeNex);
        if (!string.IsNullOrWhiteSpace(firmwareVersion))
        {
            var tuerkomponentenManager = apiEnvironment.ResolveService<ITuerkomponentenManager>();

            // With a reported version, a door component that cannot be found by LANBENEX aborts with
            // ObjectNotFound after the end entry has already been written.
            Tuerkomponente tuerkomponente = await tuerkomponentenManager.GetByLanbeNexAsync(tuerkomponenteLanbeNex) ?? throw new ObjectNotFound($"{nameof(Tuerkomponente)} {nameof(Tuerkomponente.LanbeNex)} {tuerkomponenteLanbeNex}");

            var firmwareupdatesManager = apiEnvironment.ResolveService<IFirmwareupdatesManager>();

            // The version is assigned before the availability refresh, so that call sees the
            // entity with the newly reported version.
            tuerkomponente.Firmwareversion = firmwareVersion;

            await firmwareupdatesManager.UpdateTuerkomponenteFirmwareupdateAvailableAsync(tuerkomponente);

            try
            {
                // A failed save is logged with the door component id and then rethrown, so the
                // caller still sees the exception.
                await tuerkomponentenManager.UpdateAsync(tuerkomponente.Id, tuerkomponente, false, apiEnvironment.GetUserPrincipal(), true);
            }
            catch (Exception ex)
            {
                LogFailedToUpdateTuerkomponente(logger, ex, tuerkomponente.Id);
                throw;
            }
        }
    }

    /// <summary>
    /// Nothing at all happens, not even the finished action, unless the version is non-blank and
    /// VersionTriplet.TryParse succeeds. Its Major, Minor and Patch parts are then copied into the
    /// TouchTerminal's three version fields.
    /// </summary>
    private async Task HandleTouchTerminalFirmwareupdateFinishedAsync(IApiEnvironment apiEnvironment, uint touchTerminalLanbeNex, string firmwareVersion)
    {
        if (!string.IsNullOrWhiteSpace(firmwareVersion)
            && VersionTriplet.TryParse(firmwareVersion.AsSpan(), out var firmwareVersionTriplet))
        {
            var tuerkomponentenManager = apiEnvironment.ResolveService<ITuerkomponentenManager>();
            // SingleAsync throws if no door component, or more than one, has a TouchTerminal with
            // this LANBENEX, unlike the FirstOrDefaultAsync lookups in the start and error
            // branches.
            var tuerkomponente = await tuerkomponentenManager.EntityDbSet.SingleAsync(tk => tk.TouchTerminal.LanbeNex == touchTerminalLanbeNex);

            await WriteTuerkomponenteAktionAsync(apiEnvironment, TuerkomponentenAktionDTO.Type.TouchTerminalFirmwareUpdateInstallationFinished, tuerkomponente.Id);

            // The TouchTerminal navigation is made sure to be loaded before its version fields are
            // written and passed to the availability refresh.
            await apiEnvironment.DbContext.EnsureReferenceLoadedAsync(tuerkomponente, tk => tk.TouchTerminal);

            var firmwareupdatesManager = apiEnvironment.ResolveService<IFirmwareupdatesManager>();

            tuerkomponente.TouchTerminal.FirmwareversionMajor = firmwareVersionTriplet.Major;
            tuerkomponente.TouchTerminal.FirmwareversionMinor = firmwareVersionTriplet.Minor;
            tuerkomponente.TouchTerminal.FirmwareversionPatch = firmwareVersionTriplet.Patch;

            await firmwareupdatesManager.UpdateTouchTerminalFirmwareupdateAvailableAsync(tuerkomponente.TouchTerminal);

            try
            {
                await tuerkomponentenManager.UpdateAsync(tuerkomponente.Id, tuerkomponente, false, apiEnvironment.GetUserPrincipal(), true);
            }
            catch (Exception ex)
            {
                LogFailedToUpdateTuerkomponente(logger, ex, tuerkomponente.Id);
                throw;
            }
        }
    }
    #endregion

    #region Logging

    /// <summary>
    /// The LoggerMessage source generator implements these partial methods using the class's logger
    /// field, and the message placeholders are filled from the method parameters in order.
    /// </summary>
    [LoggerMessage(Level = LogLevel.Error, Message = "Error while updating firmware for attached component with LANBENEX {LANBENEX}: {Error}")]
    private partial void LogFirmwareupdateError(uint lanbeNex, ErrorResponse error);

    [LoggerMessage(Level = LogLevel.Information, Message = "Firmware update progress for attached component with LANBENEX {LANBENEX}: Step {Step}")]
    private partial void LogFirmwareupdateProgress(uint lanbeNex, FirmwareUpdateProgress.Types.Step step);

    [LoggerMessage(Level = LogLevel.Error, Message = "Unhandled result case {resultCase} in firmware update progress for attached component with LANBENEX {LANBENEX}.")]
    private partial void LogResultCaseNotImplemented(uint lanbeNex, FirmwareupdateProgressHandlerResult.ResultCase resultCase);

    [LoggerMessage(Level = LogLevel.Warning, Message = "Received unknown response type {responseType} in firmware update progress for attached component with LANBENEX {LANBENEX}.")]
    private partial void LogUnknownResponseType(uint lanbeNex, string responseType);

    #endregion
}
