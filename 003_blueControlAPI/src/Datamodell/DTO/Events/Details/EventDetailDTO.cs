/*
 * Base record for event details. It holds a display text and a detail type, and it offers a
 * virtual hook that derived detail records override to fill AdditionalText from localized
 * templates.
 */
using blueControlAPI.Interface.Helper;
using blueControlAPI.Resources.Localization;
using Microsoft.Extensions.Localization;

namespace blueControlAPI.Datamodell.DTO.Events.Details;

public record EventDetailDTO(string Text, EventDetailDTO.EventDetailType Type = EventDetailDTO.EventDetailType.Base)
{
    private string? _additionalText;

    /// <summary>
    /// The types are grouped by tens. Firmwareupdate is 10, so the four members after it are 11 to
    /// 14. Time is 20, so its followers are 21 to 23.
    /// </summary>
    public enum EventDetailType
    {
        Base = 0,

        Firmwareupdate = 10,
        FirmwareupdateAborted,
        FirmwareupdateErrorLoadUpdateContinuationData,
        FirmwareupdateInstallationFinished,
        FirmwareupdateVerified,
        
        Time = 20,
        TimeInvalid,
        TimeSet,
        TimeSetFailed
    }

    public string? AdditionalText
    { 
        get { return _additionalText; } 
        set { _additionalText = value; }
    }

    /// <summary>
    /// This base version does nothing, so AdditionalText stays null unless it is set directly or by
    /// an override.
    /// </summary>
    public virtual void SetAdditionalText(IStringLocalizer<L10n> localizer, IDateTimeHelper dateTimeHelper) { }
}
