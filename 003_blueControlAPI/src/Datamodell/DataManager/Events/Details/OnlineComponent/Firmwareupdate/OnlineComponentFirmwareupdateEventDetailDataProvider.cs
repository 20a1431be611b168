/*
 * Turns stored online component firmware update events into detail DTOs, localized detail texts
 * and query filters for the event views. The provider is registered for the seven update event
 * codes listed in ResponsibleForEvents. GetEventDetails first builds the detail text from
 * GetDetailInfoLocalizationPlaceholders, then picks a DTO shape by event code, adds the firmware
 * version where all three version parts are stored, and finishes each DTO with SetAdditionalText.
 * ApplyDetailFilter adds one OR condition on the event code per requested filter, so several
 * filters select the union of their codes.
 */
using System.Linq.Expressions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DTO.Events.Details;
using blueControlAPI.Helper;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Resources.Localization;
using LinqKit;

namespace blueControlAPI.Datamodell.DataManager.Events.Details.OnlineComponent.Firmwareupdate
{
    public class OnlineComponentFirmwareupdateEventDetailDataProvider
        : BaseEventDetailDataProvider<EventOnlineComponentFirmwareupdate>
    {
        /// <summary>
        /// All seven codes sit under the single OnlineComponentUpdate event id; each has its own
        /// branch in GetEventDetails, GetDetailInfoLocalizationPlaceholders and ApplyDetailFilter.
        /// </summary>
        private static readonly IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEvents =
            new Dictionary<EventId, IReadOnlySet<int>>
            {
                [EventId.OnlineComponentUpdate] = new HashSet<int>
                {
                    (int)OnlineComponentFirmwareupdateEventCode.Authorized,
                    (int)OnlineComponentFirmwareupdateEventCode.UploadComplete,
                    (int)OnlineComponentFirmwareupdateEventCode.Verified,
                    (int)OnlineComponentFirmwareupdateEventCode.InstallationStarted,
                    (int)OnlineComponentFirmwareupdateEventCode.InstallationFinished,
                    (int)OnlineComponentFirmwareupdateEventCode.Aborted,
                    (int)OnlineComponentFirmwareupdateEventCode.ErrorLoadUpdateContinuationData
                }
            };

        /// <summary>
        /// Resolved once in the constructor and handed to SetAdditionalText for every DTO this
        /// provider builds.
        /// </summary>
        private IDateTimeHelper _dateTimeHelper;

        public OnlineComponentFirmwareupdateEventDetailDataProvider(IApiEnvironment apiEnvironment)
            : base(apiEnvironment)
        {
            _dateTimeHelper = ApiEnvironment.ResolveService<IDateTimeHelper>();
        }

        public override IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEventIdsAndCodes => ResponsibleForEvents;

        /// <summary>
        /// Completes at once without touching the event, so no relay name is set for firmware
        /// update events.
        /// </summary>
        public override Task FillRelaisbezeichnungAsync(Event @event)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Because it is an expression tree rather than a delegate, a LINQ provider can translate
        /// the selected EventId column into a query.
        /// </summary>
        protected override Expression<Func<EventOnlineComponentFirmwareupdate, long>> GetEventIdSelector()
        {
            return e => e.EventId;
        }

        protected override EventDetailDTO GetEventDetails(EventOnlineComponentFirmwareupdate @event)
        {
            // The text comes from the same placeholders the overridden
            // GetDetailInfoLocalizationPlaceholders yields, so an unmatched code produces text
            // from an empty placeholder list.
            var detailText = BuildDetailTextFromLocalizationPlaceholders(GetDetailInfoLocalizationPlaceholders(@event));

            // A version is built only when major, minor and patch are all present; for example
            // major 2, minor 1 and patch null gives a null version rather than 2.1.0.
            VersionTriplet? version = @event.FirmwareVersionMajor is not null &&
                                      @event.FirmwareVersionMinor is not null &&
                                      @event.FirmwareVersionPatch is not null
                                          ? new VersionTriplet(@event.FirmwareVersionMajor.Value,
                                                               @event.FirmwareVersionMinor.Value,
                                                               @event.FirmwareVersionPatch.Value)
                                          : null;

            // Verified, InstallationFinished, Aborted and ErrorLoadUpdateContinuationData get
            // their own DTO types with extra data; Authorized, UploadComplete and
            // InstallationStarted share the general firmware update DTO; any other code falls back
            // to a plain base DTO without version. A missing VerificationSuccessful counts as
            // false, a missing continuation data status becomes the status type's default, and the
            // old version for InstallationFinished follows the same all-three-parts rule as the
            // new one.
            var eventDetailDto = @event.EventCode switch
            {
                OnlineComponentFirmwareupdateEventCode.Verified => new EventDetailFirmwareupdateVerifiedDTO(detailText, version,
                                                                                                            @event.VerificationSuccessful.GetValueOrDefault()),
                OnlineComponentFirmwareupdateEventCode.InstallationFinished => new EventDetailFirmwareupdateInstallationFinishedDTO(detailText, version,
                                                                                                                                    @event.OldFirmwareVersionMajor is not null &&
                                                                                                                                    @event.OldFirmwareVersionMinor is not null &&
                                                                                                                                    @event.OldFirmwareVersionPatch is not null
                                                                                                                                        ? new VersionTriplet(@event.OldFirmwareVersionMajor.Value,
                                                                                                                                                             @event.OldFirmwareVersionMinor.Value,
                                                                                                                                                             @event.OldFirmwareVersionPatch.Value)
                                                                                                                                        : null),
                OnlineComponentFirmwareupdateEventCode.Aborted => new EventDetailFirmwareupdateAbortedDTO(detailText, version, GetAbortReasonText(@event)),
                OnlineComponentFirmwareupdateEventCode.ErrorLoadUpdateContinuationData =>
                    new EventDetailFirmwareupdateErrorLoadUpdateContinuationDataDTO(detailText, version,
                                                                                    @event.ErrorLoadUpdateContinuationDataStatus.GetValueOrDefault()),
                OnlineComponentFirmwareupdateEventCode.Authorized or
                    OnlineComponentFirmwareupdateEventCode.UploadComplete or
                    OnlineComponentFirmwareupdateEventCode.InstallationStarted => new EventDetailFirmwareupdateDTO(detailText,
                                                                                                                   @event.EventCode,
                                                                                                                   version,
                                                                                                                   EventDetailDTO.EventDetailType
                                                                                                                       .Firmwareupdate),
                _ => new EventDetailDTO(detailText, EventDetailDTO.EventDetailType.Base)
            };

            // Runs on every branch, including the base fallback, before the DTO is returned.
            eventDetailDto.SetAdditionalText(ApiEnvironment.Loc, _dateTimeHelper);

            return eventDetailDto;
        }

        /// <summary>
        /// Each known code maps to exactly one localization key; unknown codes give an empty
        /// sequence instead of throwing.
        /// </summary>
        protected override IEnumerable<string> GetDetailInfoLocalizationPlaceholders(EventOnlineComponentFirmwareupdate @event)
        {
            return @event.EventCode switch
            {
                OnlineComponentFirmwareupdateEventCode.Authorized
                    => [$"{L10n.EventDetailInfo.TapFirmwareupdate_Authorized}"],
                OnlineComponentFirmwareupdateEventCode.UploadComplete
                    => [$"{L10n.EventDetailInfo.TapFirmwareupdate_UploadComplete}"],
                OnlineComponentFirmwareupdateEventCode.Verified
                    => [$"{L10n.EventDetailInfo.TapFirmwareupdate_Verified}"],
                OnlineComponentFirmwareupdateEventCode.InstallationStarted
                    => [$"{L10n.EventDetailInfo.TapFirmwareupdate_InstallationStarted}"],
                OnlineComponentFirmwareupdateEventCode.InstallationFinished
                    => [$"{L10n.EventDetailInfo.TapFirmwareupdate_InstallationFinished}"],
                OnlineComponentFirmwareupdateEventCode.Aborted
                    => [$"{L10n.EventDetailInfo.TapFirmwareupdate_Aborted}"],
                OnlineComponentFirmwareupdateEventCode.ErrorLoadUpdateContinuationData
                    => [$"{L10n.EventDetailInfo.TapFirmwareupdate_ErrorLoadUpdateContinuationData}"],
                _ => Array.Empty<string>()
            };
        }

        /// <summary>
        /// Filters for other event types match no case and leave the predicate unchanged.
        /// </summary>
        protected override void ApplyDetailFilter(EventDetailFilter filter,
                                                  ExpressionStarter<EventOnlineComponentFirmwareupdate> predicate)
        {
            switch (filter)
            {
                case EventDetailFilter.TapFirmwareupdateAborted:
                    // The result of Or is discarded because the LinqKit ExpressionStarter stores
                    // the combined condition itself; each matching filter widens the set of
                    // selected rows.
                    predicate.Or(p => p.EventCode == OnlineComponentFirmwareupdateEventCode.Aborted);
                    break;
                case EventDetailFilter.TapFirmwareupdateAuthorized:
                    predicate.Or(p => p.EventCode == OnlineComponentFirmwareupdateEventCode.Authorized);
                    break;
                case EventDetailFilter.TapFirmwareupdateErrorLoadUpdateContinuationData:
                    predicate.Or(p => p.EventCode == OnlineComponentFirmwareupdateEventCode.ErrorLoadUpdateContinuationData);
                    break;
                case EventDetailFilter.TapFirmwareupdateInstallationFinished:
                    predicate.Or(p => p.EventCode == OnlineComponentFirmwareupdateEventCode.InstallationFinished);
                    break;
                case EventDetailFilter.TapFirmwareupdateInstallationStarted:
                    predicate.Or(p => p.EventCode == OnlineComponentFirmwareupdateEventCode.InstallationStarted);
                    break;
                case EventDetailFilter.TapFirmwareupdateUploadComplete:
                    predicate.Or(p => p.EventCode == OnlineComponentFirmwareupdateEventCode.UploadComplete);
                    break;
                case EventDetailFilter.TapFirmwareupdateVerified:
                    predicate.Or(p => p.EventCode == OnlineComponentFirmwareupdateEventCode.Verified);
                    break;
            }
        }

        /// <summary>
        /// The abort flags are checked in a fixed order and the first true one wins; if both
        /// ErrorInWriteBytes and OuterCommand are set, only the write bytes text is returned. A
        /// null flag counts as false.
        /// </summary>
        private string GetAbortReasonText(EventOnlineComponentFirmwareupdate @event)
        {
            if (@event.AbortedErrorInInitState.GetValueOrDefault())
                return BuildDetailTextFromLocalizationPlaceholders([
                    $"{L10n.EventDetailInfo.OnlineComponentFirmwareupdate_Aborted_ErrorInInitState}"
                ]);

            if (@event.AbortedErrorInVerifyAndPrepare.GetValueOrDefault())
                return BuildDetailTextFromLocalizationPlaceholders([
                    $"{L10n.EventDetailInfo.OnlineComponentFirmwareupdate_Aborted_ErrorInVerifyAndPrepare}"
                ]);

            if (@event.AbortedErrorInWriteBytes.GetValueOrDefault())
                return BuildDetailTextFromLocalizationPlaceholders([
                    $"{L10n.EventDetailInfo.OnlineComponentFirmwareupdate_Aborted_ErrorInWriteBytes}"
                ]);

            if (@event.AbortedOuterCommand.GetValueOrDefault())
                return BuildDetailTextFromLocalizationPlaceholders([
                    $"{L10n.EventDetailInfo.OnlineComponentFirmwareupdate_Aborted_OuterCommand}"
                ]);

            // No abort reason flag set, so the aborted DTO gets an empty reason text.
            return string.Empty;
        }
    }
}
