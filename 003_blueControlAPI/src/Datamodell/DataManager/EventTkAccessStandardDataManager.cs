/*
 * Data access for standard access events recorded by door components. It reads one event DTO by
 * its parent event id, and it finds duplicate bookings of the same door, medium and kind of event.
 * Duplicates are found either by exact creation time or, when the clock time was invalid, by
 * closing count. The Exists and Get methods share one private query builder, so both apply the
 * same rules for a duplicate. Static helpers recognise the reserved identmedium ids that the
 * constants define.
 */
using AutoMapper.QueryableExtensions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace blueControlAPI.Datamodell.DataManager
{
    //-----------------------------------------------------------------------------------------------------------
    public class EventTkAccessStandardDataManager
            : BaseDataManager<EventTkAccessStandard, EventTkAccessStandardDTO>
            , IEventTkAccessStandardDataManager
    {
        /// <summary>
        /// Reserved identmedium id checked by IsAnonymeProtokollierungEvent; the same value is
        /// declared in EventTkAccessFreeChoiceOfLockerDataManager.
        /// </summary>
        public const int AnonymeProtokollierungIdentmediumId = 0xFFFFFF;
        public const int AutoDauerfreigabeIdentmediumId = 0xFFFFFE;
        /// <summary>
        /// Only counts as a match together with AutoDauerfreigabeIdentmediumId in
        /// IsAutoDauerfreigabeUmschaltungEvent.
        /// </summary>
        public const uint AutoDauerfreigabeAnzahlSchliessungen = 0xFFFFFFFF;

        public EventTkAccessStandardDataManager(IApiEnvironment apiEnvironment) : base(apiEnvironment)
        { }
        
        //-----------------------------------------------------------------------------------------------------------
        public async Task<EventTkAccessStandardDTO> GetByEventIdDtoAsync(long eventId)
        {
            // Async projected lookup; yields null when no row has this EventId, and takes no
            // ordering when several do.
            var itemDto = await EntityDtoQueryBase.FirstOrDefaultAsync(it => it.EventId == eventId);
            return itemDto;
        }

        /// <summary>
        /// Returns null when neither a time nor a closing count is given, so callers must check for
        /// null before querying.
        /// </summary>
        private IQueryable<EventTkAccessStandard> TkAccessStandardEventDuplicateQueryable(
              bool tapEvent
            , long tuerkomponenteId
            , long identmediumId
            , DateTime? eventTimeUtc
            , uint? anzahlSchliessungen)
        {
            // Tap events use EventId.TapEvents with code 6; other accesses use EventId.Access with
            // code 1.
            var eventId = tapEvent ? EventId.TapEvents : EventId.Access;
            int eventCode = tapEvent ? 6 : 1;
            IQueryable<EventTkAccessStandard> queryable;
            // The time branch wins: if both time and count are given, the count is ignored, and
            // only events whose time is valid are compared.
            if (eventTimeUtc.HasValue)
            {
                queryable = DbContext.EventTkAccessStandards
                    .Where(e => e.Event.UhrzeitUngueltig == false && e.Event.UhrzeitErstellt == eventTimeUtc.Value);
            }
            else if (anzahlSchliessungen.HasValue)
            {
                // Without a time, only events with an invalid time are compared by closing count,
                // so valid-time rows never match here.
                queryable = DbContext.EventTkAccessStandards
                    .Where(e => e.Event.UhrzeitUngueltig == true && e.AnzahlSchliessungen == anzahlSchliessungen.Value);
            }
            else
                return null;

            // Both branches narrow further to the Access category and the same door component and
            // medium.
            return queryable
                .Where(e => e.Event.EventCategory == EventCategory.Access
                    && e.Event.EventId == eventId
                    && e.Event.EventCode == eventCode
                    && e.Event.TuerkomponenteId == tuerkomponenteId
                    && e.Event.SchliessmediumId == identmediumId);
        }

        public async Task<bool> ExistsTkAccessStandardEventDuplicateAsync(
              bool tapEvent
            , long tuerkomponenteId
            , long identmediumId
            , DateTime? eventTimeUtc
            , uint? anzahlSchliessungen)
        {
            var queryable = TkAccessStandardEventDuplicateQueryable(tapEvent, tuerkomponenteId, identmediumId, eventTimeUtc, anzahlSchliessungen);
            // The short-circuit skips AnyAsync when the builder returned null, so an event with no
            // time and no count is never a duplicate.
            bool result = queryable is not null && await queryable.AnyAsync();
            return result;
        }

        public async Task<EventTkAccessStandard> GetTkAccessStandardEventDuplicateAsync(
              bool tapEvent
            , long tuerkomponenteId
            , long identmediumId
            , DateTime? eventTimeUtc
            , uint? anzahlSchliessungen)
        {
            // The null-conditional Include keeps null through, and it loads the Event navigation
            // so callers can read its fields.
            var queryable = TkAccessStandardEventDuplicateQueryable(tapEvent, tuerkomponenteId, identmediumId, eventTimeUtc, anzahlSchliessungen)
                ?.Include(e => e.Event);

            var result = queryable is not null ? await queryable.FirstOrDefaultAsync() : null;
            return result;
        }

        //-----------------------------------------------------------------------------------------------------------

        /// <summary>
        /// Ist diese Buchung eine anonyme Protokollierung?
        /// </summary>
        /// <param name="identmediumId"></param>
        /// <returns></returns>
        public static bool IsAnonymeProtokollierungEvent(int identmediumId)
        {
            return identmediumId == AnonymeProtokollierungIdentmediumId;
        }
        /// <summary>
        /// Ist diese Buchung eine Puffereinträge-Protokollierung für eine
        /// Umschaltung auf automatische Öffnung / Verriegelung?
        /// </summary>
        /// <param name="identmediumId"></param>
        /// <param name="anzahlSchliessungen"></param>
        /// <returns></returns>
        public static bool IsAutoDauerfreigabeUmschaltungEvent(int identmediumId, uint? anzahlSchliessungen)
        {
            // A null count becomes 0 and never equals 0xFFFFFFFF, so id 0xFFFFFE with a null count
            // returns false.
            return identmediumId == AutoDauerfreigabeIdentmediumId
                && (anzahlSchliessungen ?? 0) == AutoDauerfreigabeAnzahlSchliessungen;
        }
        //-----------------------------------------------------------------------------------------------------------
    }
}
