/*
 * Records that an online component's UTC time was set, keeping both the new and the previous time,
 * either of which may be null.
 */
using blueControlAPI.Interface.Helper;
using blueControlAPI.Resources.Localization;
using Microsoft.Extensions.Localization;

namespace blueControlAPI.Datamodell.DTO.Events.Details
{
    public record EventDetailTimeSetDTO : EventDetailTimeDTO
    {
        /// <summary>
        /// Passes the UtcTimeSet event code and replaces the base's default Time detail type with
        /// TimeSet.
        /// </summary>
        public EventDetailTimeSetDTO(string Text, DateTime? TimeUtc, DateTime? OldTimeUtc) :
            base(
                Text,
                OnlineComponentTimeEventCode.UtcTimeSet,
                EventDetailType.TimeSet
            )
        {
            this.TimeUtc = TimeUtc;
            this.OldTimeUtc = OldTimeUtc;
        }

        public DateTime? TimeUtc { get; init; }
        public DateTime? OldTimeUtc { get; init; }

        public override void SetAdditionalText
        (
            IStringLocalizer<L10n> localizer,
            IDateTimeHelper dateTimeHelper
        )
        {
            var key = L10n.EventDetailInfo.OnlineComponentTime_UtcTimeSet_AdditionalText;
            // Both times go through the inherited formatter, which returns an empty string for
            // null, so a missing old time leaves {{OldTime}} blank; other values appear in
            // dateTimeHelper's frontend format.
            AdditionalText = localizer[key].Value
                .Replace("{{OldTime}}", FormatDateTimeForAdditionalText(OldTimeUtc, dateTimeHelper))
                .Replace("{{NewTime}}", FormatDateTimeForAdditionalText(TimeUtc, dateTimeHelper));
        }

        public void Deconstruct(out string Text, out DateTime? TimeUtc, out DateTime? OldTimeUtc)
        {
            Text = this.Text;
            TimeUtc = this.TimeUtc;
            OldTimeUtc = this.OldTimeUtc;
        }
    }
}
