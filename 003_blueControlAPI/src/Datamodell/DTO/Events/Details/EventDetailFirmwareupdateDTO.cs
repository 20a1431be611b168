/*
 * Common record for firmware-update event details. It stores an event code and the firmware
 * version, both as a string and as nullable major, minor and patch numbers. Derived records reuse
 * the full constructor and pass their own detail type. The VersionTriplet constructor splits a
 * triplet into these fields. SetAdditionalText puts the localized version label in front of the
 * version string.
 */
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Resources.Localization;
using Microsoft.Extensions.Localization;

namespace blueControlAPI.Datamodell.DTO.Events.Details;

public record EventDetailFirmwareupdateDTO : EventDetailDTO
{
    /// <summary>
    /// Type defaults to Firmwareupdate. Derived records pass a specific value, so Type is what
    /// tells them apart.
    /// </summary>
    public EventDetailFirmwareupdateDTO(string Text, OnlineComponentFirmwareupdateEventCode EventCode, string? FirmwareVersion, int? FirmwareVersionMajor, int? FirmwareVersionMinor, int? FirmwareVersionPatch, EventDetailDTO.EventDetailType Type = EventDetailDTO.EventDetailType.Firmwareupdate) : base(Text, Type)
    {
        this.EventCode = EventCode;
        this.FirmwareVersion = FirmwareVersion;
        this.FirmwareVersionMajor = FirmwareVersionMajor;
        this.FirmwareVersionMinor = FirmwareVersionMinor;
        this.FirmwareVersionPatch = FirmwareVersionPatch;
    }

    /// <summary>
    /// When firmwareVersion is null, each version field becomes null through the null-conditional
    /// calls.
    /// </summary>
    public EventDetailFirmwareupdateDTO(string text, OnlineComponentFirmwareupdateEventCode eventCode, VersionTriplet? firmwareVersion, EventDetailType type = EventDetailType.Firmwareupdate)
        : this(text, eventCode,
               firmwareVersion?.ToString(),
               firmwareVersion?.Major,
               firmwareVersion?.Minor,
               firmwareVersion?.Patch,
               type)
    {
    }

    public OnlineComponentFirmwareupdateEventCode EventCode { get; init; }

    public string? FirmwareVersion { get; init; }

    public int? FirmwareVersionMajor { get; init; }

    public int? FirmwareVersionMinor { get; init; }

    public int? FirmwareVersionPatch { get; init; }

    public override void SetAdditionalText(IStringLocalizer<L10n> localizer, IDateTimeHelper dateTimeHelper)
    {
        // Concatenation treats a null FirmwareVersion as empty, which leaves the label followed by
        // a single space.
        AdditionalText = localizer[L10n.Version].Value + " " + FirmwareVersion;
    }

    /// <summary>
    /// Includes EventCode and Type, so its seven outputs match the parameter order of the full
    /// constructor.
    /// </summary>
    public void Deconstruct(out string Text, out OnlineComponentFirmwareupdateEventCode EventCode, out string? FirmwareVersion, out int? FirmwareVersionMajor, out int? FirmwareVersionMinor, out int? FirmwareVersionPatch, out EventDetailType Type)
    {
        Text = this.Text;
        EventCode = this.EventCode;
        FirmwareVersion = this.FirmwareVersion;
        FirmwareVersionMajor = this.FirmwareVersionMajor;
        FirmwareVersionMinor = this.FirmwareVersionMinor;
        FirmwareVersionPatch = this.FirmwareVersionPatch;
        Type = this.Type;
    }
}
