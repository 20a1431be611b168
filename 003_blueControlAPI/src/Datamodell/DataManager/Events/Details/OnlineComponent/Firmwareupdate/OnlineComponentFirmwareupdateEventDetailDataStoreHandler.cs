/*
 * Stores the firmware-update detail of an online-component update event. StoreEventPayloadAsync
 * matches the payload's runtime type against seven message types, one per code declared in the
 * responsibility map. A matching static factory maps the payload to an
 * EventOnlineComponentFirmwareupdate keyed to the parent event's Id. The row is added through the
 * resolved data manager inside the caller's transaction. All stages share one entity type and one
 * set of version columns, so EventCode decides what those columns mean.
 */
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.DataManager.Events.Details;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using static blueControlAPI.WhComm.Events.Update.Types;

namespace blueControlAPI.Datamodell.DataManager.Events.Details.OnlineComponent.Firmwareupdate;

/// <summary>
/// Implements the store interface directly. It has no base class and keeps the constructor's
/// environment as a captured parameter.
/// </summary>
public class OnlineComponentFirmwareupdateEventDetailDataStoreHandler(IApiEnvironment apiEnvironment) : IEventDetailDataStoreHandler
{
    /// <summary>
    /// The only key is the OnlineComponentUpdate event, and its set lists seven codes.
    /// </summary>
    private static readonly IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEvents = new Dictionary<EventId, IReadOnlySet<int>>
    {
        { EventId.OnlineComponentUpdate, new HashSet<int>
        {
            (int)OnlineComponentFirmwareupdateEventCode.Authorized,
            (int)OnlineComponentFirmwareupdateEventCode.UploadComplete,
            (int)OnlineComponentFirmwareupdateEventCode.Verified,
            (int)OnlineComponentFirmwareupdateEventCode.InstallationStarted,
            (int)OnlineComponentFirmwareupdateEventCode.InstallationFinished,
            (int)OnlineComponentFirmwareupdateEventCode.Aborted,
            (int)OnlineComponentFirmwareupdateEventCode.ErrorLoadUpdateContinuationData
        } }
    };

    public IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEventIdsAndCodes => ResponsibleForEvents;

    public async Task<bool> StoreEventPayloadAsync<TEventPayload>(Event @event, TEventPayload eventPayload, ApiDbContext dbContext, long? tuerkomponenteId, EventIdentmediumInfo eventIdentmediumInfo)
    {
        // The switch dispatches on the payload's runtime type, not on TEventPayload. Any other
        // type falls to the discard arm and yields null.
        var eventDetail = eventPayload switch
        {
            Authorized ePAuthorized => CreateAuthorizedEventDetail(ePAuthorized, @event.Id),
            UploadComplete ePUploadComplete => CreateUploadCompleteEventDetail(ePUploadComplete, @event.Id),
            Verified ePVerified => CreateVerifiedEventDetail(ePVerified, @event.Id),
            InstallationStarted ePInstallationStarted => CreateInstallationStartedEventDetail(ePInstallationStarted, @event.Id),
            InstallationFinished ePInstallationFinished => CreateInstallationFinishedEventDetail(ePInstallationFinished, @event.Id),
            Aborted ePAborted => CreateAbortedEventDetail(ePAborted, @event.Id),
            ErrorLoadUpdateContinuationData ePErrorLoadUpdateContinuationData => CreateErrorLoadUpdateContinuationDataEventDetail(ePErrorLoadUpdateContinuationData, @event.Id),
            _ => null
        };

        // A null detail means the payload type was not recognised, and in that case nothing is
        // stored.
        if (eventDetail != null)
        {
            // The data manager is resolved from the environment each time a payload is stored,
            // rather than held in a field.
            var eventOnlineComponentFirmwareupdateDataManager = apiEnvironment.ResolveService<IEventOnlineComponentFirmwareupdateDataManager>();
            // withTransaction is false, so no own transaction is opened and the row commits
            // together with the parent event in the caller's transaction.
            await eventOnlineComponentFirmwareupdateDataManager.AddAsync(eventDetail, apiEnvironment.GetUserPrincipal(), withTransaction: false);
        }

        // Returns true even when no row was added, so the result does not show whether the payload
        // type was recognised.
        return true;
    }

    /// <summary>
    /// Stores the firmware version that is current at authorization. UploadComplete writes the new
    /// version into the same three columns, so only EventCode tells them apart.
    /// </summary>
    private static EventOnlineComponentFirmwareupdate CreateAuthorizedEventDetail(Authorized eventPayload, long eventId)
    {
        return new EventOnlineComponentFirmwareupdate()
        {
            EventId = eventId,
            EventCode = OnlineComponentFirmwareupdateEventCode.Authorized,
            SignatureFirstBytes = eventPayload.SignatureFirst8Bytes.ToByteArray(),
            FirmwareVersionMajor = eventPayload.CurrentFirmwareVersionMajor,
            FirmwareVersionMinor = eventPayload.CurrentFirmwareVersionMinor,
            FirmwareVersionPatch = eventPayload.CurrentFirmwareVersionPatch
        };
    }

    /// <summary>
    /// Records the newly uploaded version together with the same signature prefix field as
    /// Authorized.
    /// </summary>
    private static EventOnlineComponentFirmwareupdate CreateUploadCompleteEventDetail(UploadComplete eventPayload, long eventId)
    {
        return new EventOnlineComponentFirmwareupdate()
        {
            EventId = eventId,
            EventCode = OnlineComponentFirmwareupdateEventCode.UploadComplete,
            SignatureFirstBytes = eventPayload.SignatureFirst8Bytes.ToByteArray(),
            FirmwareVersionMajor = eventPayload.NewFirmwareVersionMajor,
            FirmwareVersionMinor = eventPayload.NewFirmwareVersionMinor,
            FirmwareVersionPatch = eventPayload.NewFirmwareVersionPatch
        };
    }

    /// <summary>
    /// This is the only stage that sets VerificationSuccessful. It stores the version that was
    /// verified.
    /// </summary>
    private static EventOnlineComponentFirmwareupdate CreateVerifiedEventDetail(Verified eventPayload, long eventId)
    {
        return new EventOnlineComponentFirmwareupdate()
        {
            EventId = eventId,
            EventCode = OnlineComponentFirmwareupdateEventCode.Verified,
            SignatureFirstBytes = eventPayload.SignatureFirst8Bytes.ToByteArray(),
            FirmwareVersionMajor = eventPayload.VerifiedFirmwareVersionMajor,
            FirmwareVersionMinor = eventPayload.VerifiedFirmwareVersionMinor,
            FirmwareVersionPatch = eventPayload.VerifiedFirmwareVersionPatch,
            VerificationSuccessful = eventPayload.VerificationSuccessful
        };
    }

    /// <summary>
    /// Stores the version about to be installed and the payload's HasBootload flag in
    /// InstallationStartedHasBootload.
    /// </summary>
    private static EventOnlineComponentFirmwareupdate CreateInstallationStartedEventDetail(InstallationStarted eventPayload, long eventId)
    {
        return new EventOnlineComponentFirmwareupdate()
        {
            EventId = eventId,
            EventCode = OnlineComponentFirmwareupdateEventCode.InstallationStarted,
            SignatureFirstBytes = eventPayload.SignatureFirst8Bytes.ToByteArray(),
            FirmwareVersionMajor = eventPayload.ToBeInstalledFirmwareVersionMajor,
            FirmwareVersionMinor = eventPayload.ToBeInstalledFirmwareVersionMinor,
            FirmwareVersionPatch = eventPayload.ToBeInstalledFirmwareVersionPatch,
            InstallationStartedHasBootload = eventPayload.HasBootload
        };
    }

    /// <summary>
    /// This is the only stage that stores no signature and keeps both the new and the old version.
    /// Its git hash bytes are decoded into a UTF-8 string, whereas the signature bytes in the other
    /// stages are stored as a byte array.
    /// </summary>
    private static EventOnlineComponentFirmwareupdate CreateInstallationFinishedEventDetail(InstallationFinished eventPayload, long eventId)
    {
        return new EventOnlineComponentFirmwareupdate()
        {
            EventId = eventId,
            EventCode = OnlineComponentFirmwareupdateEventCode.InstallationFinished,
            FirmwareVersionMajor = eventPayload.NewFirmwareVersionMajor,
            FirmwareVersionMinor = eventPayload.NewFirmwareVersionMinor,
            FirmwareVersionPatch = eventPayload.NewFirmwareVersionPatch,
            FirmwareGitHash = eventPayload.NewGitHashFirst4Bytes.ToStringUtf8(),
            FirmwareGitClean = eventPayload.NewGitCleanFlag,
            OldFirmwareVersionMajor = eventPayload.OldFirmwareVersionMajor,
            OldFirmwareVersionMinor = eventPayload.OldFirmwareVersionMinor,
            OldFirmwareVersionPatch = eventPayload.OldFirmwareVersionPatch,
            OldFirmwareGitHash = eventPayload.OldGitHashFirst4Bytes.ToStringUtf8(),
            OldFirmwareGitClean = eventPayload.OldGitCleanFlag
        };
    }

    /// <summary>
    /// The single Reason value is split into four boolean columns. For example,
    /// UpdateCanceledErrorInWriteBytes sets only AbortedErrorInWriteBytes. Any reason outside these
    /// four leaves all of them false.
    /// </summary>
    private static EventOnlineComponentFirmwareupdate CreateAbortedEventDetail(Aborted eventPayload, long eventId)
    {
        return new EventOnlineComponentFirmwareupdate()
        {
            EventId = eventId,
            EventCode = OnlineComponentFirmwareupdateEventCode.Aborted,
            SignatureFirstBytes = eventPayload.SignatureFirst8Bytes.ToByteArray(),
            AbortedOuterCommand = eventPayload.Reason == Aborted.Types.Reason.UpdateCanceledOuterCommand,
            AbortedErrorInVerifyAndPrepare = eventPayload.Reason == Aborted.Types.Reason.UpdateCanceledErrorInVerifyAndPrepare,
            AbortedErrorInWriteBytes = eventPayload.Reason == Aborted.Types.Reason.UpdateCanceledErrorInWriteBytes,
            AbortedErrorInInitState = eventPayload.Reason == Aborted.Types.Reason.UpdateCanceledErrorInInitState
        };
    }

    /// <summary>
    /// Stores only the status from the payload. The signature and version columns keep their
    /// defaults.
    /// </summary>
    private static EventOnlineComponentFirmwareupdate CreateErrorLoadUpdateContinuationDataEventDetail(ErrorLoadUpdateContinuationData eventPayload, long eventId)
    {
        return new EventOnlineComponentFirmwareupdate()
        {
            EventId = eventId,
            EventCode = OnlineComponentFirmwareupdateEventCode.ErrorLoadUpdateContinuationData,
            ErrorLoadUpdateContinuationDataStatus = eventPayload.Status
        };
    }
}
