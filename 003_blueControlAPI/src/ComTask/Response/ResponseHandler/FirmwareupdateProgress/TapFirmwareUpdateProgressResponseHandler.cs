/*
 * Handles a tap device's responses to a firmware update command, turning each progress or error
 * response into protocol entries, log lines and a choice of whether to keep reading.
 * HandleResponseAsync checks the request and response kinds, passes both to the inherited
 * ProgressHandler, logs the step only when it changed, then switches on the result case. Start and
 * error each write a system protocol event. Finish writes an end event and, when a version string
 * came back, stores it on the door component and refreshes its update-available state before
 * saving.
 */
using blueControlAPI.ComTask.Component;
using blueControlAPI.ComTask.Request;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm;
using blueControlAPI.WhComm.Common;
using blueControlAPI.WhComm.Tap;
using Microsoft.Extensions.Logging;
using static blueControlAPI.WhComm.Common.FirmwareUpdateProgress.Types;

namespace blueControlAPI.ComTask.Response.ResponseHandler.FirmwareupdateProgress;

public partial class TapFirmwareUpdateProgressResponseHandler(ILogger<TapFirmwareUpdateProgressResponseHandler> logger)
  : BaseFirmwareupdateProgressResponseHandler, ITapComTaskResponseHandler
{
  /// <summary>
  /// The command kind whose responses are routed to this handler.
  /// </summary>
  public SyncRequest.CommandOneofCase SyncRequestType => SyncRequest.CommandOneofCase.UpdateFirmwareCommand;

  /// <summary>
  /// Both progress and error results are routed here, which is what lets the Error case in the
  /// switch below be reached.
  /// </summary>
  public IEnumerable<SyncResponse.ResultOneofCase> SyncResponseTypes
  {
    get
    {
      yield return SyncResponse.ResultOneofCase.FirmwareUpdateProgress;
      yield return SyncResponse.ResultOneofCase.Error;
    }
  }

  public async Task<ComTaskResponseHandlerResult> HandleResponseAsync(
    IApiEnvironment apiEnvironment, ComTaskSyncRequest request, ICommSyncResponse response,
    ComTaskComponent component, IReadOnlyCollection<long> transaktionIds)
  {
    // A request for another device kind, a missing tap request or a response of another type is
    // logged and ends the exchange with Default.
    if (request.Case != ComTaskCase.Tap || request.TapSyncRequest is null ||
        response is not SyncResponse castedResponse)
    {
      ComTaskResponseHandlerLog.LogInvalidRequestOrResponseForHandler(
        logger, nameof(TapFirmwareUpdateProgressResponseHandler), ComTaskCase.Tap, request, response);
      return ComTaskResponseHandlerResult.Default;
    }

    var sentRequest = request.TapSyncRequest;
    var currentTuerkomponenteId = component.Id;

    var handlerResult = ProgressHandler.Handle(sentRequest, response);
    // A step is logged only when it differs from the previous one, so repeated responses for the
    // same step add no log lines.
    if (handlerResult.CurrentStep != null && handlerResult.CurrentStep != handlerResult.PreviousStep)
      LogFirmwareupdateProgress(currentTuerkomponenteId, handlerResult.CurrentStep.Value);

    switch (handlerResult.Case)
    {
      case FirmwareupdateProgressHandlerResult.ResultCase.UpdateStarted:
        await WriteTuerkomponenteSystemprotokollAsync(apiEnvironment, SystemEreignis.TuerkomponenteFirmwareUpdateStart,
          currentTuerkomponenteId);
        // ContinueReading keeps the exchange open for further progress responses, while Default
        // ends it, as after finish, error or an unknown response.
        return ComTaskResponseHandlerResult.ContinueReading;
      case FirmwareupdateProgressHandlerResult.ResultCase.UpdateInExecution:
        return ComTaskResponseHandlerResult.ContinueReading;
      case FirmwareupdateProgressHandlerResult.ResultCase.UpdateFinished:
        await HandleFirmwareupdateFinishedAsync(apiEnvironment, currentTuerkomponenteId, handlerResult.FirmwareVersion);
        return ComTaskResponseHandlerResult.Default;
      case FirmwareupdateProgressHandlerResult.ResultCase.Error:
        LogFirmwareupdateError(currentTuerkomponenteId, castedResponse.Error);
        await WriteTuerkomponenteSystemprotokollAsync(apiEnvironment, SystemEreignis.TuerkomponenteFirmwareUpdateError,
          currentTuerkomponenteId);
        return ComTaskResponseHandlerResult.Default;
      case FirmwareupdateProgressHandlerResult.ResultCase.UnknownResponseType:
        LogUnknownResponseType(currentTuerkomponenteId, response.ResultCaseName);
        return ComTaskResponseHandlerResult.Default;
      default:
        LogResultCaseNotImplemented(currentTuerkomponenteId, handlerResult.Case);
        // A result case with no branch here is logged as an error but keeps reading instead of
        // ending the exchange.
        return ComTaskResponseHandlerResult.ContinueReading;
    }
  }

  private async Task HandleFirmwareupdateFinishedAsync(IApiEnvironment apiEnvironment, long tuerkomponenteId,
    string? firmwareVersion)
  {
    await WriteTuerkomponenteSystemprotokollAsync(apiEnvironment, SystemEreignis.TuerkomponenteFirmwareUpdateEnd,
      tuerkomponenteId);
    // A blank or missing version leaves the stored component untouched; the end event has already
    // been written.
    if (string.IsNullOrWhiteSpace(firmwareVersion)) return;

    var tuerkomponentenManager = apiEnvironment.ResolveService<ITuerkomponentenManager>();
    // An unknown component id throws ObjectNotFound before anything is changed.
    var tuerkomponente = await tuerkomponentenManager.GetByIdAsync(tuerkomponenteId) ?? throw new ObjectNotFound($"{nameof(Tuerkomponente)} {tuerkomponenteId}");
    var manager = apiEnvironment.ResolveService<IFirmwareupdatesManager>();
    tuerkomponente.Firmwareversion = firmwareVersion;
    // The component object passed here already carries the new version.
    await manager.UpdateTuerkomponenteFirmwareupdateAvailableAsync(tuerkomponente);

    try
    {
      await tuerkomponentenManager.UpdateAsync(tuerkomponente.Id, tuerkomponente, false,
      apiEnvironment.GetUserPrincipal(), true);
    }
    catch (Exception ex)
    {
      LogFailedToUpdateTuerkomponente(logger, ex, tuerkomponenteId);
      // Rethrowing after logging makes the whole response handling fail instead of returning a
      // result.
      throw;
    }
  }

  /// <summary>
  /// The bodies of these partial log methods are produced by the LoggerMessage source generator,
  /// which fills the placeholders from the parameters in order.
  /// </summary>
  [LoggerMessage(Level = LogLevel.Error,
    Message = "Error while updating firmware for Tuerkomponente with id {TuerkomponenteId}: {Error}")]
  private partial void LogFirmwareupdateError(long tuerkomponenteId, ErrorResponse error);

  [LoggerMessage(Level = LogLevel.Information,
    Message = "Firmware update progress for Tuerkomponente with id {TuerkomponenteId}: Step {Step}")]
  private partial void LogFirmwareupdateProgress(long tuerkomponenteId, Step step);

  [LoggerMessage(Level = LogLevel.Error,
    Message = "Unhandled result case {resultCase} in firmware update progress for Tuerkomponente with id {TuerkomponenteId}.")]
  private partial void LogResultCaseNotImplemented(long tuerkomponenteId,
    FirmwareupdateProgressHandlerResult.ResultCase resultCase);

  [LoggerMessage(Level = LogLevel.Warning,
    Message = "Received unknown response type {responseType} in firmware update progress for Tuerkomponente with id {TuerkomponenteId}.")]
  private partial void LogUnknownResponseType(long tuerkomponenteId, string responseType);
}
