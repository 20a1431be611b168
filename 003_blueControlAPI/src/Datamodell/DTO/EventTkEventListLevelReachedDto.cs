/*
 * Carries which event lists reached their level for one event, as one bool per list category. Any
 * number of them may be set together, since nothing combines them into a single value.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using AutoMapper;

namespace blueControlAPI.Datamodell.DTO
{
    public class EventTkEventListLevelReachedDTO : BaseDataFieldsDTO
    {
        public long EventId { get; set; }
        public EventDTO Event = default!;

        public bool ListAccess { get; set; }
        public bool ListTime { get; set; }
        public bool ListMemory { get; set; }
        public bool ListHardware { get; set; }
        public bool ListPower { get; set; }
        public bool ListProgramming { get; set; }
        public bool ListReset { get; set; }
        public bool ListUpdate { get; set; }
        public bool ListOthers { get; set; }
        public bool ListDevelopment { get; set; }
    }
}
