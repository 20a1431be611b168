using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Resources.Localization;
using Microsoft.Extensions.Localization;

namespace blueControlAPI.Datamodell.DTO.Events.Details
{
    /// <summary>
    /// Base for device clock events; subclasses fix EventCode and Type and build their own
    /// localized text.
    /// </summary>
    public abstract record EventDetailTimeDTO : EventDetailDTO
    {
        protected EventDetailTimeDTO
        (
            string Text,
            OnlineComponentTimeEventCode EventCode,
            EventDetailType Type = EventDetailType.Time
        ) :
            base(
                Text,
                Type
            )
        {
            this.EventCode = EventCode;
        }

        public OnlineComponentTimeEventCode EventCode { get; init; }

        /// <summary>
        /// Formatiert ein optionales DateTime für AdditionalText.
        /// Null-Werte werden als leerer String zurückgegeben.
        /// </summary>
        /// <param name="dateTime">Das zu formatierende DateTime (optional).</param>
        /// <param name="dateTimeHelper">Der DateTimeHelper für die Formatierung.</param>
        /// <returns>Der formatierte String oder leerer String bei Null-Werten.</returns>
        protected string FormatDateTimeForAdditionalText(DateTime? dateTime, IDateTimeHelper dateTimeHelper)
        {
            // Missing times become an empty string so a template placeholder is removed rather
            // than left as literal {{...}} text.
            if (!dateTime.HasValue)
            {
                return string.Empty;
            }
            return dateTimeHelper.ConvertDateTimeToFrontendFormat(dateTime.Value, PropertyTyp.DateTime);
        }

        /// <summary>
        /// Deconstructs the base fields including Type, which subclasses set but do not expose in
        /// their own Deconstruct.
        /// </summary>
        public void Deconstruct(out string Text, out OnlineComponentTimeEventCode EventCode, out EventDetailType Type)
        {
            Text = this.Text;
            EventCode = this.EventCode;
            Type = this.Type;
        }
    }
}
