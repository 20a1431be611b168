/*
 * Data access for free-choice-of-locker access events. It mirrors the standard access manager, but
 * filters by the FreeChoiceOfLocker category and event code 4. A private builder forms the
 * duplicate query, matching either by exact time or, for invalid-time events, by closing count.
 * The Exists and Get methods both use that builder. Static helpers classify anonymous bookings and
 * automatic lock or open switches.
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
    public class EventTkAccessFreeChoiceOfLockerDataManager
            : BaseDataManager<EventTkAccessFreeChoiceOfLocker, EventTkAccessFreeChoiceOfLockerDTO>
            , IEventTkAccessFreeChoiceOfLockerDataManager
    {
        /// <summary>
        /// Same value as the anonymous id in EventTkAccessStandardDataManager; it is compared in
        /// IsAnonymeProtokollierungEvent.
        /// </summary>
        public const int AnonymeProtokollierungIdentmediumId = 0xFFFFFF;

        public EventTkAccessFreeChoiceOfLockerDataManager(IApiEnvironment apiEnvironment) : base(apiEnvironment)
        { }

        //-----------------------------------------------------------------------------------------------------------
        public async Task<EventTkAccessFreeChoiceOfLockerDTO> GetByEventIdDtoAsync(long eventId)
        {
            // Async DTO lookup by parent event id; returns null when nothing matches.
            var itemDto = await EntityDtoQueryBase.FirstOrDefaultAsync(it => it.EventId == eventId);
            return itemDto;
        }

        /// <summary>
        /// Yields null when both eventTimeUtc and anzahlSchliessungen are null; otherwise a query
        /// not yet executed.
        /// </summary>
        private IQueryable<EventTkAccessFreeChoiceOfLocker> TkAccessFreeChoiceOfLockerEventDuplicateQueryable(
            bool tapEvent
            , long tuerkomponenteId
            , long identmediumId
            , DateTime? eventTimeUtc
            , uint? anzahlSchliessungen)
        {
            // Tap events map to EventId.TapEvents with code 6, and plain locker accesses map to
            // EventId.Access with code 4.
            var eventId = tapEvent ? EventId.TapEvents : EventId.Access;
            int eventCode = tapEvent ? 6 : 4;
            IQueryable<EventTkAccessFreeChoiceOfLocker> queryable;
            // A given time takes priority and restricts the match to valid-time events; the count
            // is then ignored even if it was passed.
            if (eventTimeUtc.HasValue)
            {
                queryable = DbContext.EventTkAccessFreeChoiceOfLocker
                    .Where(e => e.Event.UhrzeitUngueltig == false && e.Event.UhrzeitErstellt == eventTimeUtc.Value);
            }
            else if (anzahlSchliessungen.HasValue)
            {
                // The count branch only looks at events whose time is marked invalid.
                queryable = DbContext.EventTkAccessFreeChoiceOfLocker
                    .Where(e => e.Event.UhrzeitUngueltig == true && e.AnzahlSchliessungen == anzahlSchliessungen.Value);
            }
            else
                return null;

            // Narrows either branch to the FreeChoiceOfLocker category, the same door component
            // and the same medium.
            return queryable
                .Where(e => e.Event.EventCategory == EventCategory.FreeChoiceOfLocker
                    && e.Event.EventId == eventId
                    && e.Event.EventCode == eventCode
                    && e.Event.TuerkomponenteId == tuerkomponenteId
                    && e.Event.SchliessmediumId == identmediumId);
        }

        public async Task<bool> ExistsTkAccessFreeChoiceOfLockerEventDuplicateAsync(
              bool tapEvent
            , long tuerkomponenteId
            , long identmediumId
            , DateTime? eventTimeUtc
            , uint? anzahlSchliessungen)
        {
            var queryable = TkAccessFreeChoiceOfLockerEventDuplicateQueryable(tapEvent, tuerkomponenteId, identmediumId, eventTimeUtc, anzahlSchliessungen);
            // A null query short-circuits to false without touching the database.
            bool result = queryable is not null && await queryable.AnyAsync();
            return result;
        }

        public async Task<EventTkAccessFreeChoiceOfLocker> GetTkAccessFreeChoiceOfLockerEventDuplicateAsync(
              bool tapEvent
            , long tuerkomponenteId
            , long identmediumId
            , DateTime? eventTimeUtc
            , uint? anzahlSchliessungen)
        {
            // Include runs only on a non-null query and attaches the Event entity to the result.
            var queryable = TkAccessFreeChoiceOfLockerEventDuplicateQueryable(tapEvent, tuerkomponenteId, identmediumId, eventTimeUtc, anzahlSchliessungen)
                ?.Include(e => e.Event);

            // Returns null both when no criteria were given and when no row matches.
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
        /// Ist diese Buchung eine Umschaltung auf automatische Verriegelung / Öffnung?
        /// </summary>
        /// <param name="autoLock"></param>
        /// <param name="autoOpen"></param>
        /// <returns></returns>
        public static bool IsAutoUmschaltungEvent(bool autoLock, bool autoOpen)
        {
            // True when either flag is set; for example autoLock false and autoOpen true gives
            // true.
            return autoLock || autoOpen;
        }
        //-----------------------------------------------------------------------------------------------------------
    }
}
