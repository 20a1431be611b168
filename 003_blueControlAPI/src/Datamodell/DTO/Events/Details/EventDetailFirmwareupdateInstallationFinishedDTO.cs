/*
 * Describes a finished firmware installation on an online component, holding both the newly
 * installed version and the version it replaced. The base firmware-update record receives the new
 * version together with the fixed InstallationFinished event code and detail type, while this
 * record adds the old version fields. Callers pass either each field directly or two
 * VersionTriplet values that the second constructor flattens. SetAdditionalText later fills a
 * localized template from the two stored version strings.
 */
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Resources.Localization;
using Microsoft.Extensions.Localization;

namespace blueControlAPI.Datamodell.DTO.Events.Details
{
    public record EventDetailFirmwareupdateInstallationFinishedDTO : EventDetailFirmwareupdateDTO
    {
        /// <summary>
        /// Primary constructor whose parameter order matches Deconstruct; the event code and detail
        /// type are set here rather than taken as arguments.
        /// </summary>
        public EventDetailFirmwareupdateInstallationFinishedDTO
        (
            string Text,
            string FirmwareVersion,
            int? FirmwareVersionMajor,
            int? FirmwareVersionMinor,
            int? FirmwareVersionPatch,
            string OldFirmwareVersion,
            int? OldFirmwareVersionMajor,
            int? OldFirmwareVersionMinor,
            int? OldFirmwareVersionPatch
        ) :
            base(
                Text,
                OnlineComponentFirmwareupdateEventCode.InstallationFinished,
                FirmwareVersion,
                FirmwareVersionMajor,
                FirmwareVersionMinor,
                FirmwareVersionPatch,
                EventDetailType.FirmwareupdateInstallationFinished
            )
        {
            this.OldFirmwareVersion = OldFirmwareVersion;
            this.OldFirmwareVersionMajor = OldFirmwareVersionMajor;
            this.OldFirmwareVersionMinor = OldFirmwareVersionMinor;
            this.OldFirmwareVersionPatch = OldFirmwareVersionPatch;
        }

        public string OldFirmwareVersion { get; init; }
        public int? OldFirmwareVersionMajor { get; init; }
        public int? OldFirmwareVersionMinor { get; init; }
        public int? OldFirmwareVersionPatch { get; init; }

        /// <summary>
        /// A null triplet becomes a null version string and null Major, Minor and Patch through the
        /// null-conditional operators, so a missing old version still builds a record.
        /// </summary>
        public EventDetailFirmwareupdateInstallationFinishedDTO
        (
            string text,
            VersionTriplet? firmwareVersion,
            VersionTriplet? oldFirmwareVersion
        )
            : this
            (
                text,
                firmwareVersion?.ToString(),
                firmwareVersion?.Major,
                firmwareVersion?.Minor,
                firmwareVersion?.Patch,
                oldFirmwareVersion?.ToString(),
                oldFirmwareVersion?.Major,
                oldFirmwareVersion?.Minor,
                oldFirmwareVersion?.Patch
            )
        {
        }

        public override void SetAdditionalText
        (
            IStringLocalizer<L10n> localizer,
            IDateTimeHelper dateTimeHelper
        )
        {
            // With OldFirmwareVersion "1.2.0" and FirmwareVersion "1.3.0", the
            // {{OldFirmwareVersion}} and {{NewFirmwareVersion}} placeholders become those texts; a
            // null version removes its placeholder, since Replace treats a null new value as
            // empty.
            var key = L10n.EventDetailInfo.OnlineComponentFirmwareupdate_InstallationFinished_AdditionalText;
            AdditionalText = localizer[key].Value
                .Replace("{{OldFirmwareVersion}}", OldFirmwareVersion)
                .Replace("{{NewFirmwareVersion}}", FirmwareVersion);
        }

        /// <summary>
        /// Returns the nine constructor values in constructor order; the event code and detail type
        /// are left out because they are constant for this record.
        /// </summary>
        public void Deconstruct
        (
            out string Text,
            out string FirmwareVersion,
            out int? FirmwareVersionMajor,
            out int? FirmwareVersionMinor,
            out int? FirmwareVersionPatch,
            out string OldFirmwareVersion,
            out int? OldFirmwareVersionMajor,
            out int? OldFirmwareVersionMinor,
            out int? OldFirmwareVersionPatch
        )
        {
            Text = this.Text;
            FirmwareVersion = this.FirmwareVersion;
            FirmwareVersionMajor = this.FirmwareVersionMajor;
            FirmwareVersionMinor = this.FirmwareVersionMinor;
            FirmwareVersionPatch = this.FirmwareVersionPatch;
            OldFirmwareVersion = this.OldFirmwareVersion;
            OldFirmwareVersionMajor = this.OldFirmwareVersionMajor;
            OldFirmwareVersionMinor = this.OldFirmwareVersionMinor;
            OldFirmwareVersionPatch = this.OldFirmwareVersionPatch;
        }
    }
}
