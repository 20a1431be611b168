/*
 * Describes one recorded event: its category, type, code, group, global counter, timestamp and
 * closure count, with optional links to a door component, door, medium and person, and an optional
 * text detail.
 */
using System;
using Newtonsoft.Json;

namespace blueControlAPI.Middleware.V1.DTOs
{
    public class EventDto : BaseDataFieldsDto
    {
        public EventCategory EventCategory { get; set; }
        public EventType EventType { get; set; }
        public int EventCode { get; set; }
        public int EventGroupId { get; set; }
        public int EventGlobalCounter { get; set; }
        public bool? Authorized { get; set; }
        public DateTime Timestamp { get; set; }
        public uint? NumberOfClosures { get; set; }
        public bool ClockInvalid { get; set; }

        public long? DoorComponentId { get; set; }
        public long? DoorId { get; set; }
        public long? IdentmediumId { get; set; }
        public long? PersonId { get; set; }
        public long? ZkzId { get; set; }

        /// <summary>
        /// Both Newtonsoft.Json and System.Text.Json leave these raw payload bytes out of
        /// serialized output. They start as an empty array rather than null.
        /// </summary>
        [JsonIgnore]
        [System.Text.Json.Serialization.JsonIgnore]
        public byte[] EventPayload { get; set; } = Array.Empty<byte>();

        [JsonIgnore]
        [System.Text.Json.Serialization.JsonIgnore]
        public byte[] DetailInfoPayload { get; set; } = Array.Empty<byte>();

        public EventDetail? Detail { get; set; }

        public record EventDetail(
            string Text,
            string AdditionalText
        );
    }
}
