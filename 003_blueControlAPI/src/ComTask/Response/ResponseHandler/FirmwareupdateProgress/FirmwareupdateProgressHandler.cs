/*
 * Tracks firmware update progress for each request id across a series of sync responses and
 * classifies each response into a result case. The two concurrent maps hold the last seen step and
 * any announced firmware version per request. Both entries for a request are dropped on an error
 * or a Done step. The result's PreviousStep is the step cached before the current response.
 */
using System.Collections.Concurrent;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.WhComm;
using blueControlAPI.WhComm.Common;

namespace blueControlAPI.ComTask.Response.ResponseHandler.FirmwareupdateProgress;

public class FirmwareupdateProgressHandler
{
    /// <summary>
    /// Last step seen per request id; a missing entry means no progress has been handled yet for
    /// that id.
    /// </summary>
    private readonly ConcurrentDictionary<ulong, FirmwareUpdateProgress.Types.Step> _currentStep = new();
    /// <summary>
    /// Firmware version per request, set only from an UpdateFileVersion step that carries a
    /// version.
    /// </summary>
    private readonly ConcurrentDictionary<ulong, string> _newVersion = new();

    public FirmwareupdateProgressHandlerResult Handle(ICommSyncRequest request, ICommSyncResponse response)
    {
        // Read before any update, so it reflects the state prior to this response.
        var currentStep = GetStep(request.RequestId);

        if (response.Error is not null)
        {
            _currentStep.TryRemove(request.RequestId, out _);
            // The result carries whatever version was cached for this request, or null if none
            // was.
            _newVersion.TryRemove(request.RequestId, out var error);
            return new FirmwareupdateProgressHandlerResult(
                FirmwareupdateProgressHandlerResult.ResultCase.Error,
                error, null, currentStep);
        }

        var progress = response.FirmwareUpdateProgress;
        if (progress is null)
            return new FirmwareupdateProgressHandlerResult(
                FirmwareupdateProgressHandlerResult.ResultCase.UnknownResponseType,
                null, null, currentStep);

        if (progress.Step == FirmwareUpdateProgress.Types.Step.Done)
        {
            // Done clears the cached state, so a later response with the same id is classified as
            // a new start.
            _currentStep.TryRemove(request.RequestId, out _);
            _newVersion.TryRemove(request.RequestId, out var version);
            return new FirmwareupdateProgressHandlerResult(
                FirmwareupdateProgressHandlerResult.ResultCase.UpdateFinished,
                version, progress.Step, currentStep);
        }

        HandleProgressChange(request, progress);
        // For example, the first progress response for an id finds no cached step and yields
        // UpdateStarted, while the next yields UpdateInExecution with the earlier step as
        // PreviousStep.
        var resultCase = currentStep.HasValue
            ? FirmwareupdateProgressHandlerResult.ResultCase.UpdateInExecution
            : FirmwareupdateProgressHandlerResult.ResultCase.UpdateStarted;
        _newVersion.TryGetValue(request.RequestId, out var newVer);
        return new FirmwareupdateProgressHandlerResult(
            resultCase, newVer, progress.Step, currentStep);
    }

    private FirmwareUpdateProgress.Types.Step? GetStep(ulong requestId)
    {
        return _currentStep.TryGetValue(requestId, out var currentStep) ? currentStep : null;
    }

    private void HandleProgressChange(ICommSyncRequest request, FirmwareUpdateProgress progress)
    {
        var hasCachedStep = _currentStep.TryGetValue(request.RequestId, out var previousStep);
        // The cache is written only when the step is new or has changed.
        if (!hasCachedStep || progress.Step != previousStep)
            _currentStep.AddOrReplace(request.RequestId, progress.Step, out _);

        // Matches only when Version and Version_ are non-null, so a version-less message keeps any
        // earlier version.
        if (progress is
            {
                Step: FirmwareUpdateProgress.Types.Step.UpdateFileVersion,
                Version: { Version_: { } v }
            })
        {
            _newVersion.AddOrReplace(request.RequestId, v, out _);
        }
    }
}

public record FirmwareupdateProgressHandlerResult(
    FirmwareupdateProgressHandlerResult.ResultCase Case,
    string? FirmwareVersion,
    FirmwareUpdateProgress.Types.Step? CurrentStep,
    FirmwareUpdateProgress.Types.Step? PreviousStep)
{
    public enum ResultCase
    {
        UpdateStarted,
        UpdateInExecution,
        UpdateFinished,
        Error,
        UnknownResponseType
    }
}
