/*
 * Records that an online component reported an invalid UTC time, with a free-text reason that
 * SetAdditionalText inserts into a localized template.
 */
using blueControlAPI.Interface.Helper;
using blueControlAPI.Resources.Localization;
using Microsoft.Extensions.Localization;

namespace blueControlAPI.Datamodell.DTO.Events.Details
{
    public record EventDetailTimeInvalidDTO : EventDetailTimeDTO
    {
        /// <summary>
        /// Sets the UtcTimeInvalid event code and replaces the base's default Time detail type with
        /// TimeInvalid.
        /// </summary>
        public EventDetailTimeInvalidDTO(string Text, string Reason) :
            base(
                Text,
                OnlineComponentTimeEventCode.UtcTimeInvalid,
                EventDetailType.TimeInvalid
            )
        {
            this.Reason = Reason;
        }

        public string Reason { get; init; }

        public override void SetAdditionalText
        (
            IStringLocalizer<L10n> localizer,
            IDateTimeHelper dateTimeHelper
        )
        {
            var key = L10n.EventDetailInfo.OnlineComponentTime_UtcTimeInvalid_AdditionalText;
            AdditionalText = localizer[key].Value.Replace("{{Reason}}", Reason);
        }

        /// <summary>
        /// Deconstructs only the two values the constructor takes.
        /// </summary>
        public void Deconstruct(out string Text, out string Reason)
        {
            Text = this.Text;
            Reason = this.Reason;
        }
    }
}
