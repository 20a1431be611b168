/*
 * Records an event about an unknown component: raw unsigned ids and a door number, an optional
 * link to a door component, and an optional text payload.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using AutoMapper;

namespace blueControlAPI.Datamodell.DTO
{
    public class EventUnknownComponentDTO : BaseDataFieldsDTO
    {
        public long EventId { get; set; }
        public EventDTO Event = default!;

        public uint? UnknownIdentmediumWhId { get; set; }
        public uint? UnknownTuerkomponenteComponentId { get; set; }
        public uint? UnknownTuerkomponenteDoorNumber { get; set; }
        /// <summary>
        /// The key is nullable, but the Tuerkomponente field below is declared non-null with
        /// default!, so it reads null whenever no link is set.
        /// </summary>
        public long? TuerkomponenteId { get; set; }
        public TuerkomponenteDTO Tuerkomponente = default!;

        public string? DetailPayload { get; set; }
    }
}
