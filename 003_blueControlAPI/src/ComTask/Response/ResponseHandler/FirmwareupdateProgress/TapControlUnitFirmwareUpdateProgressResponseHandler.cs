/*
 * Processes tap sync responses to firmware update commands aimed at the Steuereinheit attached to
 * a door component (Tuerkomponente). CanHandle filters on request command, response type and
 * attached component type. HandleResponseAsync passes the request and response to the inherited
 * ProgressHandler, logs step changes, and maps the resulting case to system-log and action
 * entries. It returns ContinueReading while more progress is expected and Default otherwise. When
 * the update finishes, the reported firmware version is stored on the Tuerkomponente and its
 * update-available state is refreshed before the entity is saved.
 */
using blueControlAPI.ComTask.Component;
using blueControlAPI.ComTask.Request;
using blueControlAPI.ComTask.Response.ResponseHandler.FirmwareupdateProgress;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm;
using blueControlAPI.WhComm.Common;
using blueControlAPI.WhComm.Tap;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace blueControlAPI.ComTask.Response.ResponseHandler.FirmwareupdateProgress;

public partial class TapControlUnitFirmwareUpdateProgressResponseHandler : BaseFirmwareupdateProgressResponseHandler, ITapComTaskResponseHandler
{
    /// <summary>
    /// Used by the generated partial log methods below, which take no logger argument, and passed
    /// explicitly to the shared log helpers.
    /// </summary>
    private readonly ILogger<TapControlUnitFirmwareUpdateProgressResponseHandler> Logger;

    public TapControlUnitFirmwareUpdateProgressResponseHandler(
        ILogger<TapControlUnitFirmwareUpdateProgressResponseHandler> logger)
    {
        Logger = logger;
    }

    /// <summary>
    /// Command this handler is registered for; CanHandle checks it again on the actual request.
    /// </summary>
    public SyncRequest.CommandOneofCase SyncRequestType => SyncRequest.CommandOneofCase.UpdateAttachedComponentFirmwareCommand;

    /// <summary>
    /// Error responses are accepted as well as events, so a failed update still reaches
    /// HandleResponseAsync and is recorded as aborted. A new array is built on each access.
    /// </summary>
    public IEnumerable<SyncResponse.ResultOneofCase> SyncResponseTypes => new[]
    {
        SyncResponse.ResultOneofCase.Event,
        SyncResponse.ResultOneofCase.Error
    };

    public bool CanHandle(ComTaskSyncRequest request, ICommSyncResponse response)
    {
        // The shared type check runs first, so the payload checks below only run for matching
        // command and response types.
        if (!ITapComTaskResponseHandler.CanHandle(SyncRequestType, SyncResponseTypes, request, response))
        {
            return false;
        }

        // Only commands whose attached component type is Steuereinheit pass; other attached
        // component types are rejected even though the command case matches.
        return request.TapSyncRequest is { CommandCase: SyncRequest.CommandOneofCase.UpdateAttachedComponentFirmwareCommand } tapSyncRequest
            && tapSyncRequest.UpdateAttachedComponentFirmwareCommand is { AttachedComponentType: UpdateAttachedComponentFirmwareCommand.Types.AttachedComponentType.Steuereinheit } updateAttachedComponentFirmwareCommand;
    }

    public async Task<ComTaskResponseHandlerResult> HandleResponseAsync(IApiEnvironment apiEnvironment, ComTaskSyncRequest request, 
        ICommSyncResponse response, ComTaskComponent component, IReadOnlyCollection<long> transaktionIds)
    {
        // Guards the casts used below; on a mismatch the handler logs and returns Default without
        // consulting ProgressHandler.
        if (request.Case is not ComTaskCase.Tap
            || request.TapSyncRequest is not SyncRequest tapSyncRequest
            || response is not SyncResponse syncResponse)
        {
            ComTaskResponseHandlerLog.LogInvalidRequestOrResponseForHandler(Logger, nameof(TapControlUnitFirmwareUpdateProgressResponseHandler), ComTaskCase.Tap, request, response);
            return ComTaskResponseHandlerResult.Default;
        }

        long tuerkomponenteId = component.Id;

        // The result carries the case, the current and previous step, and the firmware version
        // reported on completion.
        FirmwareupdateProgressHandlerResult progressResult = ProgressHandler.Handle(tapSyncRequest, response);

        // Logs only on a step change: repeated events reporting the same step yield one log line,
        // and a first step after a null previous step is logged.
        if (progressResult.CurrentStep is not null && progressResult.CurrentStep != progressResult.PreviousStep)
        {
            LogFirmwareupdateProgress(tuerkomponenteId, progressResult.CurrentStep.Value);
        }

        switch (progressResult.Case)
        {
            // Start is recorded in both the system log and the component actions, and reading
            // continues for further progress.
            case FirmwareupdateProgressHandlerResult.ResultCase.UpdateStarted:
                await WriteTuerkomponenteSystemprotokollAsync(apiEnvironment, SystemEreignis.TuerkomponenteSteuereinheitFirmwareUpdateStart, tuerkomponenteId);
                await WriteTuerkomponenteAktionAsync(apiEnvironment, TuerkomponentenAktionDTO.Type.ControlUnitFirmwareUpdateInstallationStarted, tuerkomponenteId);
                return ComTaskResponseHandlerResult.ContinueReading;

            case FirmwareupdateProgressHandlerResult.ResultCase.UpdateInExecution:
                return ComTaskResponseHandlerResult.ContinueReading;

            // Ends reading after recording completion and persisting the version.
            case FirmwareupdateProgressHandlerResult.ResultCase.UpdateFinished:
                await HandleFirmwareupdateFinishedAsync(apiEnvironment, tuerkomponenteId, progressResult.FirmwareVersion);
                return ComTaskResponseHandlerResult.Default;

            // The error details come from the raw response, not from the progress result.
            case FirmwareupdateProgressHandlerResult.ResultCase.Error:
                LogFirmwareupdateError(tuerkomponenteId, syncResponse.Error);
                await WriteTuerkomponenteSystemprotokollAsync(apiEnvironment, SystemEreignis.TuerkomponenteSteuereinheitFirmwareUpdateError, tuerkomponenteId);
                await WriteTuerkomponenteAktionAsync(apiEnvironment, TuerkomponentenAktionDTO.Type.ControlUnitFirmwareUpdateAborted, tuerkomponenteId);
                return ComTaskResponseHandlerResult.Default;

            case FirmwareupdateProgressHandlerResult.ResultCase.UnknownResponseType:
                LogUnknownResponseType(tuerkomponenteId, syncResponse.ResultCaseName);
                return ComTaskResponseHandlerResult.Default;

            // An unrecognised case is logged as an error but reading continues instead of ending
            // the update.
            default:
                LogResultCaseNotImplemented(tuerkomponenteId, progressResult.Case);
                return ComTaskResponseHandlerResult.ContinueReading;
        }
    }

    /// <summary>
    /// Writes the completion entries first, so they exist even if the version update below throws.
    /// </summary>
    private async Task HandleFirmwareupdateFinishedAsync(IApiEnvironment apiEnvironment, long tuerkomponenteId, string firmwareVersion)
    {
        await WriteTuerkomponenteSystemprotokollAsync(apiEnvironment, SystemEreignis.TuerkomponenteSteuereinheitFirmwareUpdateEnd, tuerkomponenteId);
        await WriteTuerkomponenteAktionAsync(apiEnvironment, TuerkomponentenAktionDTO.Type.ControlUnitFirmwareUpdateInstallationFinished, tuerkomponenteId);

        // A null, empty or blank version skips the entity update entirely.
        if (!string.IsNullOrWhiteSpace(firmwareVersion))
        {
            var tuerkomponentenManager = apiEnvironment.ResolveService<ITuerkomponentenManager>();
            // A missing component raises ObjectNotFound after the completion entries have already
            // been written.
            Tuerkomponente tuerkomponente = await tuerkomponentenManager.GetByIdAsync(tuerkomponenteId) ?? throw new Autogenerated.CustomException.ObjectNotFound($"{nameof(Tuerkomponente)} {tuerkomponenteId}");

            var firmwareupdatesManager = apiEnvironment.ResolveService<IFirmwareupdatesManager>();
            // The version is set before the update-available check so that check sees the new
            // version.
            tuerkomponente.FirmwareversionSteuereinheit = firmwareVersion;
            await firmwareupdatesManager.UpdateTuerkomponenteFirmwareupdateAvailableAsync(tuerkomponente);

            try
            {
                // Persists the changed version and availability state together after both are set
                // on the same instance.
                await tuerkomponentenManager.UpdateAsync(tuerkomponente.Id, tuerkomponente, false, apiEnvironment.GetUserPrincipal(), true);
            }
            catch (Exception e)
            {
                // The failure is logged with the component id and rethrown, so the caller still
                // sees the exception.
                LogFailedToUpdateTuerkomponente(Logger, e, tuerkomponenteId);
                throw;
            }
        }
    }

    /// <summary>
    /// The ErrorResponse is formatted into the message by the logging generator.
    /// </summary>
    [LoggerMessage(
        Message = "Error while updating attached control unit firmware for Tuerkomponente with id {TuerkomponenteId}: {Error}",
        Level = LogLevel.Error)]
    private partial void LogFirmwareupdateError(long tuerkomponenteId, ErrorResponse error);

    [LoggerMessage(
        Message = "Firmware update progress for attached control unit of Tuerkomponente with id {TuerkomponenteId}: Step {Step}",
        Level = LogLevel.Information)]
    private partial void LogFirmwareupdateProgress(long tuerkomponenteId, FirmwareUpdateProgress.Types.Step step);

    /// <summary>
    /// Logged at error level because the switch has no branch for this case.
    /// </summary>
    [LoggerMessage(
        Message = "Unhandled result case {resultCase} in firmware update progress for attached control unit of Tuerkomponente with id {TuerkomponenteId}.",
        Level = LogLevel.Error)]
    private partial void LogResultCaseNotImplemented(long tuerkomponenteId, FirmwareupdateProgressHandlerResult.ResultCase resultCase);

    [LoggerMessage(
        Message = "Received unknown response type {responseType} in firmware update progress for attached control unit of Tuerkomponente with id {TuerkomponenteId}.",
        Level = LogLevel.Warning)]
    private partial void LogUnknownResponseType(long tuerkomponenteId, string responseType);
}
