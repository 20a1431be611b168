/*
 * Carries a booking error for one medium id, with a status, a sub-status and a separate integer
 * StatusCode. The two enum types come from the WhComm event types.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using AutoMapper;

namespace blueControlAPI.Datamodell.DTO
{
    public class EventTapBookUpErrorDTO : BaseDataFieldsDTO
    {
        public long EventId { get; set; }
        public EventDTO Event = default!;

        public int WhSchliessmediumId { get; set; }
        public blueControlAPI.WhComm.Events.TapEvents.Types.EventError.Types.Status Status { get; set; }
        public blueControlAPI.WhComm.Events.TapEvents.Types.EventError.Types.SubStatus SubStatus { get; set; }
        public int StatusCode { get; set; }
    }
}
