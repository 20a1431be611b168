/*
 * Firmware-update detail for a failure to load update continuation data. It fixes the event code
 * and detail type to match, adds an integer status, and builds AdditionalText by filling the
 * firmware version and the status into a localized template.
 */
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Resources.Localization;
using Microsoft.Extensions.Localization;

namespace blueControlAPI.Datamodell.DTO.Events.Details;

public record EventDetailFirmwareupdateErrorLoadUpdateContinuationDataDTO : EventDetailFirmwareupdateDTO
{
    public EventDetailFirmwareupdateErrorLoadUpdateContinuationDataDTO(string Text, string? FirmwareVersion, int? FirmwareVersionMajor, int? FirmwareVersionMinor, int? FirmwareVersionPatch, int Status)
        : base(Text, OnlineComponentFirmwareupdateEventCode.ErrorLoadUpdateContinuationData, FirmwareVersion, FirmwareVersionMajor, FirmwareVersionMinor, FirmwareVersionPatch, EventDetailDTO.EventDetailType.FirmwareupdateErrorLoadUpdateContinuationData)
    {
        this.Status = Status;
    }

    /// <summary>
    /// Splits the triplet into its string and number parts; a null triplet yields null for all
    /// four.
    /// </summary>
    public EventDetailFirmwareupdateErrorLoadUpdateContinuationDataDTO(string text, VersionTriplet? firmwareVersion, int status)
        : this(text, firmwareVersion?.ToString(), firmwareVersion?.Major, firmwareVersion?.Minor, firmwareVersion?.Patch, status)
    {
    }

    public int Status { get; init; }

    public override void SetAdditionalText(IStringLocalizer<L10n> localizer, IDateTimeHelper dateTimeHelper)
    {
        string entry = L10n.EventDetailInfo.OnlineComponentFirmwareupdate_ErrorLoadUpdateContinuationData_AdditionalText;
        // Status is converted with ToString, so a status of 5 replaces "{{Status}}" with "5". A
        // null FirmwareVersion removes its placeholder rather than failing.
        AdditionalText = localizer[entry].Value
            .Replace("{{FirmwareVersion}}", FirmwareVersion)
            .Replace("{{Status}}", Status.ToString());
    }

    /// <summary>
    /// Returns the six values in the order of the first constructor, leaving out the fixed
    /// EventCode and Type.
    /// </summary>
    public void Deconstruct(out string Text, out string? FirmwareVersion, out int? FirmwareVersionMajor, out int? FirmwareVersionMinor, out int? FirmwareVersionPatch, out int Status)
    {
        Text = this.Text;
        FirmwareVersion = this.FirmwareVersion;
        FirmwareVersionMajor = this.FirmwareVersionMajor;
        FirmwareVersionMinor = this.FirmwareVersionMinor;
        FirmwareVersionPatch = this.FirmwareVersionPatch;
        Status = this.Status;
    }
}
