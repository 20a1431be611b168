/*
 * Carries a time event of an online component: an event code, the old and new times, and
 * independent error flags.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using AutoMapper;

namespace blueControlAPI.Datamodell.DTO
{
    public class EventOnlineComponentTimeDTO : BaseDataFieldsDTO
    {
        public long EventId { get; set; }
        public EventDTO Event = default!;

        public OnlineComponentTimeEventCode EventCode { get; set; }
        /// <summary>
        /// Both times are nullable, so either can be absent. The class neither requires them
        /// together nor checks their order.
        /// </summary>
        public DateTime? NewTimeUtc { get; set; }
        public DateTime? OldTimeUtc { get; set; }
        public bool ErrorZugriffRtc { get; set; }
        public bool ErrorAktuelleZeitVorStellzeit { get; set; }
        public bool ErrorZugriffDaylightSavingTimeListe { get; set; }
        public bool ErrorZugriffStellzeit { get; set; }
        public bool ErrorSchreibenStellzeit { get; set; }
    }
}
