/*
 * Handles a device's reply to an attach-pin-terminal command sent over either the TAP or the ZKZ
 * channel. It accepts only a matching request whose reply carries an identify payload. It then
 * resolves the Tuerkomponente that the request targets and writes the reported bootloader,
 * hardware and firmware versions onto that component's TouchTerminal, but only when the LanbeNex
 * values agree. Firmware-update availability is re-evaluated after the versions are set and before
 * the Tuerkomponente is saved. Every path that finishes returns the default result, and a failed
 * save is logged and rethrown.
 */
using blueControlAPI.ComTask.Component;
using blueControlAPI.ComTask.Request;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.WhComm;
using blueControlAPI.WhComm.PinTerminal;
using blueControlAPI.WhComm.Tap;
using Zkz = blueControlAPI.WhComm.Zkz;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.ComTask.Response.ResponseHandler;

/// <summary>
/// Persists the TouchTerminal information from a TouchTerminal attach response onto the owning Tuerkomponente.
/// </summary>
public partial class StoreTouchTerminalAttachResponseHandler(ILogger<StoreTouchTerminalAttachResponseHandler> logger) : IComTaskResponseHandler
{
    #region Public Methods and Operators

    public bool CanHandle(ComTaskSyncRequest? request, ICommSyncResponse response)
    {
        // A null request makes request?.Case null, which falls to the discard arm, so it yields
        // false just like any case other than Tap or Zkz.
        var validRequest = request?.Case switch
        {
            ComTaskCase.Tap => request.TapSyncRequest?.CommandCase == SyncRequest.CommandOneofCase.AttachPinTerminal,
            ComTaskCase.Zkz => request.ZkzSyncRequest?.CommandCase == Zkz.SyncRequest.CommandOneofCase.AttachPinTerminal,
            _ => false
        };

        // Both checks must pass, so a matching attach request whose reply lacks a Pinterminal
        // payload is not claimed by this handler.
        return validRequest && GetPinTerminalIdentifyResponse(response) is not null;
    }

    /// <summary>
    /// Tries the TAP response type first and then the ZKZ one, and returns null when the response
    /// is neither type or carries no Pinterminal.
    /// </summary>
    private static IdentifyResponse? GetPinTerminalIdentifyResponse(ICommSyncResponse response)
        => (response as SyncResponse)?.Pinterminal ?? (response as Zkz.SyncResponse)?.Pinterminal;

    private async Task<Tuerkomponente?> GetTuerkomponenteFromRequestAsync(
        ITuerkomponentenManager tuerkomponentenManager,
        ComTaskComponent component,
        ComTaskSyncRequest? request)
    {
        // For ZKZ, the door number is contained in the sync request.
        if (request?.Case == ComTaskCase.Zkz && request.ZkzSyncRequest?.CommandCase == Zkz.SyncRequest.CommandOneofCase.AttachPinTerminal)
        {
            // The component id and the door number from the request together select the
            // Tuerkomponente, so one ZKZ component can resolve to different Tuerkomponenten.
            return await tuerkomponentenManager.GetTuerkomponenteViaZkzDoorNumberAsync(component.Id, request.ZkzSyncRequest.AttachPinTerminal.DoorNumber);
        }
        
        // For TAP sync requests we already know the Tuerkomponente via unique tuerkomponenteId.
        if (request?.Case == ComTaskCase.Tap && request.TapSyncRequest?.CommandCase == SyncRequest.CommandOneofCase.AttachPinTerminal)
        {
            return await tuerkomponentenManager.GetByIdAsync(component.Id);
        }

        // Reached for a null request or a non-attach command, and the caller then logs and returns
        // the default result.
        return null;
    }

    public async Task<ComTaskResponseHandlerResult> HandleResponseAsync(
        IApiEnvironment apiEnvironment,
        ComTaskSyncRequest? request,
        ICommSyncResponse response,
        ComTaskComponent component,
        IReadOnlyCollection<long> transaktionIds)
    {
        // Checked again here so that calling this method without a prior CanHandle still ends with
        // a log entry rather than using a missing payload.
        var attachTouchTerminalResponse = GetPinTerminalIdentifyResponse(response);

        if (attachTouchTerminalResponse is null)
        {
            ComTaskResponseHandlerLog.LogInvalidResponseForHandler(logger, nameof(StoreTouchTerminalAttachResponseHandler), request, response);
            return ComTaskResponseHandlerResult.Default;
        }
        var tuerkomponentenManager = apiEnvironment.ResolveService<ITuerkomponentenManager>();

        var tuerkomponente = await GetTuerkomponenteFromRequestAsync(tuerkomponentenManager, component, request);

        if (tuerkomponente is null)
        {
            LogTuerkomponenteNotFoundForRequest(request, response);
            return ComTaskResponseHandlerResult.Default;
        }

        // Load the TouchTerminal the Tuerkomponente currently relates to.
        await apiEnvironment.DbContext.EnsureReferenceLoadedAsync(tuerkomponente, tk => tk.TouchTerminal);
        // A null value after the reference load means no TouchTerminal is attached to this
        // Tuerkomponente.
        var dbTouchTerminal = tuerkomponente.TouchTerminal;

        if (dbTouchTerminal is null)
        {
            LogTuerkomponenteWithoutAttachedTouchTerminal(tuerkomponente.Id, request, response);
            return ComTaskResponseHandlerResult.Default;
        }

        // When the LanbeNex differs, the reply is not applied to the stored TouchTerminal and none
        // of its fields are changed.
        if (attachTouchTerminalResponse.Lanbenex != dbTouchTerminal.LanbeNex)
        {
            LogLanbenexMismatch(attachTouchTerminalResponse.Lanbenex, dbTouchTerminal.LanbeNex, dbTouchTerminal.Id, tuerkomponente.Id, request, response);
            return ComTaskResponseHandlerResult.Default;
        }

        // Persist the bootloader info.
        dbTouchTerminal.Bootloaderversion = attachTouchTerminalResponse.Version.BlVersion;

        // The hardware version is a semantic triplet (<system>.<typ>.<iteration>).
        if (VersionTriplet.TryParse(attachTouchTerminalResponse.Version.HwVersion, out var hardwareVersion))
        {
            // Hardware fields are only overwritten on a successful parse, so an unparsable string
            // keeps the previously stored values, and the bootloader version is still stored.
            dbTouchTerminal.HardwareversionSystemId = hardwareVersion.Major;
            dbTouchTerminal.HardwareversionTypId = hardwareVersion.Minor;
            dbTouchTerminal.HardwareversionIteration = hardwareVersion.Patch;
        }
        else
        {
            // Logging does not stop processing, so the firmware version is still parsed
            // independently and the Tuerkomponente is still saved.
            LogInvalidHardwareversionInfo(attachTouchTerminalResponse.Version.HwVersion, tuerkomponente.Id, request, response);
        }

        // The firmware version is a semantic triplet (<major>.<minor>.<iteration>).
        if (VersionTriplet.TryParse(attachTouchTerminalResponse.Version.FwVersion, out var firmwareVersion))
        {
            // As with hardware, these three fields keep their old values when the firmware string
            // cannot be parsed.
            dbTouchTerminal.FirmwareversionMajor = firmwareVersion.Major;
            dbTouchTerminal.FirmwareversionMinor = firmwareVersion.Minor;
            dbTouchTerminal.FirmwareversionPatch = firmwareVersion.Patch;
        }
        else
        {
            LogInvalidFirmwareversionInfo(attachTouchTerminalResponse.Version.FwVersion, tuerkomponente.Id, request, response);
        }

        // Re-evaluate if a firmware update is available for the attached TouchTerminal.
        var firmwareUpdatesManager = apiEnvironment.ResolveService<IFirmwareupdatesManager>();
        // Called after the firmware fields are assigned, so it sees the version just reported
        // rather than the one previously stored.
        await firmwareUpdatesManager.UpdateTouchTerminalFirmwareupdateAvailableAsync(dbTouchTerminal);

        // Persist the Tuerkomponente (which also stores the updated TouchTerminal via change tracking).
        try
        {
            // The TouchTerminal changes are written by this call through the loaded entity, and
            // the user principal comes from the current API environment.
            await tuerkomponentenManager.UpdateAsync(tuerkomponente.Id,
                tuerkomponente,
                false,
                apiEnvironment.GetUserPrincipal());
        }
        catch (Exception e)
        {
            LogFailedToUpdateTuerkomponente(e, tuerkomponente.Id);
            // Rethrowing with a bare throw keeps the original stack trace and lets the caller see
            // the failure after it has been logged.
            throw;
        }

        return ComTaskResponseHandlerResult.Default;
    }

    #endregion

    #region LogMessages

    /// <summary>
    /// The LoggerMessage attribute lets the logging source generator supply the bodies of these
    /// partial methods, and the Exception parameter becomes the logged exception.
    /// </summary>
    [LoggerMessage(Level = LogLevel.Error, Message = "Failed to update Tuerkomponente with id {TuerkomponenteId} in database.")]
    private partial void LogFailedToUpdateTuerkomponente(Exception ex, long tuerkomponenteId);

    /// <summary>
    /// Logged at Error level, yet the handler continues after it, so a bad version string only
    /// loses that one triplet.
    /// </summary>
    [LoggerMessage(Level = LogLevel.Error, Message = "Got response with invalid firmware version {firmwareversion} info for {request} for Tuerkomponente {TuerkomponenteId}. Response: {response}")]
    private partial void LogInvalidFirmwareversionInfo(string firmwareversion, long tuerkomponenteId, ComTaskSyncRequest? request, ICommSyncResponse response);

    [LoggerMessage(Level = LogLevel.Error, Message = "Got response with invalid hardware version {hardwareVersion} info for {request} for Tuerkomponente {TuerkomponenteId}. Response: {response}")]
    private partial void LogInvalidHardwareversionInfo(string hardwareversion, long tuerkomponenteId, ComTaskSyncRequest? request, ICommSyncResponse response);

    /// <summary>
    /// This is the only Warning-level message here, for a Tuerkomponente that had no TouchTerminal
    /// when the reply was processed.
    /// </summary>
    [LoggerMessage(Level = LogLevel.Warning, Message = "Got response for {request}, but Tuerkomponente {TuerkomponenteId} does not have a TouchTerminal attached (anymore). Response: {response}")]
    private partial void LogTuerkomponenteWithoutAttachedTouchTerminal(long tuerkomponenteId, ComTaskSyncRequest? request, ICommSyncResponse response);

    /// <summary>
    /// The first value comes from the reply and the second from the stored TouchTerminal, which
    /// matches the order of the arguments passed at the call site.
    /// </summary>
    [LoggerMessage(Level = LogLevel.Error, Message = "LANBENEX mismatch for TouchTerminal {touchTerminalId} of Tuerkomponente {TuerkomponenteId}. Got {lanbenex}, expected {expectedLanbenex}. Request: {request}. Response: {response}")]
    private partial void LogLanbenexMismatch(
        uint lanbenex,
        uint expectedLanbenex,
        long touchTerminalId,
        long tuerkomponenteId,
        ComTaskSyncRequest? request,
        ICommSyncResponse response);

    /// <summary>
    /// The response parameter is nullable here, although the only call passes the non-null response
    /// it received.
    /// </summary>
    [LoggerMessage(Level = LogLevel.Error, Message = "Could not find Tuerkomponente for {request}. Response: {response}")]
    private partial void LogTuerkomponenteNotFoundForRequest(ComTaskSyncRequest? request, ICommSyncResponse? response);

    #endregion
}
