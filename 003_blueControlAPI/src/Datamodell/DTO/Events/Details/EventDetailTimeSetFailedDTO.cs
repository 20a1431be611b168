using blueControlAPI.Interface.Helper;
using blueControlAPI.Resources.Localization;

namespace blueControlAPI.Datamodell.DTO.Events.Details
{
    /// <summary>
    /// Informationsdaten für Details zum OnlineComponentTimeEventCode.UtcTimeSetFailed Event.
    /// </summary>
    /// <param name="Text">Der ursprüngliche Text (zb von einem alter Event) den die EventDetailDTO dann mitbekommt.</param>
    /// <param name="TimeUtc">Zeit das das Event entstanden ist.</param>
    /// <param name="Reason">Grund warum das Event entstanden ist.</param>
    public record EventDetailTimeSetFailedDTO(string Text, DateTime? TimeUtc, string Reason) : EventDetailTimeDTO(Text, OnlineComponentTimeEventCode.UtcTimeSetFailed, EventDetailType.TimeSetFailed)
    {
        /// <inheritdoc/>
        public override void SetAdditionalText(
            global::Microsoft.Extensions.Localization.IStringLocalizer<L10n> localizer,
            IDateTimeHelper dateTimeHelper)
        {
            // The localized template carries the literal placeholders {{Reason}} and {{Time}};
            // both are replaced by plain string substitution, so a translation that renames or
            // drops a placeholder leaves it in the text or omits the value.
            var text = L10n.EventDetailInfo.OnlineComponentTime_UtcTimeSetFailed_AdditionalText;
            // Replace throws if Reason is null, and a placeholder missing from the template is
            // silently ignored.
            AdditionalText = localizer[text].Value
               .Replace("{{Reason}}", Reason)
               .Replace("{{Time}}", FormatDateTimeForAdditionalText(TimeUtc, dateTimeHelper));
        }
    }
}
