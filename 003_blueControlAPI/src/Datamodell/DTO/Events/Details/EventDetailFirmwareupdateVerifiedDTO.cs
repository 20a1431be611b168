/*
 * Describes the outcome of verifying firmware on an online component, adding a success flag to the
 * base firmware-update fields. The constructors fix the Verified event code and detail type, and
 * SetAdditionalText picks its localized template from that flag.
 */
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Resources.Localization;
using Microsoft.Extensions.Localization;

namespace blueControlAPI.Datamodell.DTO.Events.Details
{
    public record EventDetailFirmwareupdateVerifiedDTO : EventDetailFirmwareupdateDTO
    {
        public EventDetailFirmwareupdateVerifiedDTO
        (
            string Text,
            string FirmwareVersion,
            int? FirmwareVersionMajor,
            int? FirmwareVersionMinor,
            int? FirmwareVersionPatch,
            bool VerificationSuccessful
        ) :
            base(
                Text,
                OnlineComponentFirmwareupdateEventCode.Verified,
                FirmwareVersion,
                FirmwareVersionMajor,
                FirmwareVersionMinor,
                FirmwareVersionPatch,
                EventDetailType.FirmwareupdateVerified
            )
        {
            this.VerificationSuccessful = VerificationSuccessful;
        }

        public bool VerificationSuccessful { get; init; }

        /// <summary>
        /// Flattens a VersionTriplet; when it is null, the version string and all three parts
        /// become null.
        /// </summary>
        public EventDetailFirmwareupdateVerifiedDTO(string text, VersionTriplet? firmwareVersion, bool verificationSuccessful)
            : this(text, firmwareVersion?.ToString(), firmwareVersion?.Major, firmwareVersion?.Minor, firmwareVersion?.Patch, verificationSuccessful)
        {
        }

        public override void SetAdditionalText
        (
            IStringLocalizer<L10n> localizer,
            IDateTimeHelper dateTimeHelper
        )
        {
            // True selects the success text and false the error text; both get the same
            // {{FirmwareVersion}} substitution, and a null FirmwareVersion just removes the
            // placeholder.
            var key = VerificationSuccessful ? L10n.EventDetailInfo.OnlineComponentFirmwareupdate_Verification_Success : L10n.EventDetailInfo.OnlineComponentFirmwareupdate_Verification_Error;
            AdditionalText = localizer[key].Value
                .Replace("{{FirmwareVersion}}", FirmwareVersion);
        }

        /// <summary>
        /// Returns the six constructor values in constructor order, leaving out the fixed event
        /// code and detail type.
        /// </summary>
        public void Deconstruct
        (
            out string Text,
            out string FirmwareVersion,
            out int? FirmwareVersionMajor,
            out int? FirmwareVersionMinor,
            out int? FirmwareVersionPatch,
            out bool VerificationSuccessful
        )
        {
            Text = this.Text;
            FirmwareVersion = this.FirmwareVersion;
            FirmwareVersionMajor = this.FirmwareVersionMajor;
            FirmwareVersionMinor = this.FirmwareVersionMinor;
            FirmwareVersionPatch = this.FirmwareVersionPatch;
            VerificationSuccessful = this.VerificationSuccessful;
        }
    }
}
