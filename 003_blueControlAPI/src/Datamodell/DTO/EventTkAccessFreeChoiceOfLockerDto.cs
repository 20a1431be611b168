/*
 * Carries an access event with free choice of locker: the medium, a count, the bolt position, the
 * operating mode, a group, and validity and lock flags. Its Event link is typed as the DbModell
 * Event entity, not EventDTO.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using AutoMapper;

namespace blueControlAPI.Datamodell.DTO
{
    public class EventTkAccessFreeChoiceOfLockerDTO : BaseDataFieldsDTO
    {
        public long EventId { get; set; }
        public Event Event = default!;

        public int? IdentmediumId { get; set; }
        public bool AnonymeProtokollierung { get; set; }
        public uint? AnzahlSchliessungen { get; set; }
        /// <summary>
        /// Byte-backed and numbered 0 to 3 in declared order, so Closed is 2.
        /// </summary>
        public enum BoltPositions : byte { Unknown, Open, Closed, Reserved }
        public BoltPositions BoltPosition { get; set; }
        public bool DoorWillBeOpened { get; set; }
        public bool DoorWillBeClosed { get; set; }
        public bool AutoOpen { get; set; }
        public bool AutoLock { get; set; }
        public bool PowerAdapter { get; set; }
        /// <summary>
        /// Disabled to AutoLockFixedTime take 0 to 5, and Undefined is pinned to 15. Casting a byte
        /// of 6 to 14 still gives a Modes value, but it matches no member.
        /// </summary>
        public enum Modes : byte { Disabled, Standard, AutoOpenRelativeTime, AutoOpenFixedTime, AutoLockRelativeTime, AutoLockFixedTime, Undefined = 15 }
        public Modes Mode { get; set; }
        public bool MaxOccupationsReached { get; set; }
        public bool GroupSupport { get; set; }
        public bool MaxGroupOccupationsReached { get; set; }
        public bool UtcValid { get; set; }
        public byte? Group { get; set; }
        public bool AccessMediumValid { get; set; }
        public bool LockBitDoorComponent { get; set; }
        public bool LockBitAccessMedium { get; set; }
    }
}
