/*
 * Firmware-update detail for an aborted update. It fixes the event code to Aborted and the detail
 * type to FirmwareupdateAborted, adds a reason, and builds AdditionalText by filling the firmware
 * version and the reason into a localized template.
 */
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Resources.Localization;
using Microsoft.Extensions.Localization;

namespace blueControlAPI.Datamodell.DTO.Events.Details;

public record EventDetailFirmwareupdateAbortedDTO : EventDetailFirmwareupdateDTO
{
    public EventDetailFirmwareupdateAbortedDTO(string Text, string? FirmwareVersion, int? FirmwareVersionMajor, int? FirmwareVersionMinor, int? FirmwareVersionPatch, string Reason)
        : base(Text, OnlineComponentFirmwareupdateEventCode.Aborted, FirmwareVersion, FirmwareVersionMajor, FirmwareVersionMinor, FirmwareVersionPatch, EventDetailDTO.EventDetailType.FirmwareupdateAborted)
    {
        this.Reason = Reason;
    }

    /// <summary>
    /// A null triplet gives null for the version string and for all three number parts.
    /// </summary>
    public EventDetailFirmwareupdateAbortedDTO(string text, VersionTriplet? firmwareVersion, string reason)
        : this(text, firmwareVersion?.ToString(), firmwareVersion?.Major, firmwareVersion?.Minor, firmwareVersion?.Patch, reason)
    {
    }
    public string Reason { get; init; }

    public override void SetAdditionalText(IStringLocalizer<L10n> localizer, IDateTimeHelper dateTimeHelper)
    {
        string entry = L10n.EventDetailInfo.OnlineComponentFirmwareupdate_Aborted_AdditionalText;
        // String.Replace with a null new value removes the placeholder, so a null FirmwareVersion
        // leaves nothing in its place. For example, the template "{{FirmwareVersion}}: {{Reason}}"
        // with "1.2.3" and "timeout" gives "1.2.3: timeout".
        AdditionalText = localizer[entry].Value
            .Replace("{{FirmwareVersion}}", FirmwareVersion)
            .Replace("{{Reason}}", Reason);
    }

    /// <summary>
    /// Outputs the six values in the order of the first constructor. EventCode and Type are left
    /// out because they are fixed for this record.
    /// </summary>
    public void Deconstruct(out string Text, out string? FirmwareVersion, out int? FirmwareVersionMajor, out int? FirmwareVersionMinor, out int? FirmwareVersionPatch, out string Reason)
    {
        Text = this.Text;
        FirmwareVersion = this.FirmwareVersion;
        FirmwareVersionMajor = this.FirmwareVersionMajor;
        FirmwareVersionMinor = this.FirmwareVersionMinor;
        FirmwareVersionPatch = this.FirmwareVersionPatch;
        Reason = this.Reason;
    }
}
