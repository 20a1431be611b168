/*
 * Decides whether a transponder event for a door component should be stored, and returns one flag
 * for the access log and one for the access event. If the identification medium has event logging
 * disabled, both flags are false. Both are also false if the event duplicates an access record
 * that is already stored. For access and free-choice-of-locker events, the event time is checked
 * against the component's event switch, which can clear only the access flag.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager
{

    public partial class EventManager : BaseDataManager<Event, EventDTO>, IEventManager
    {
        /// <summary>
        /// Determines whether the access to a door component ("Logzugriff auf Türkomponente") and its events ("Logereignisse der Türkomponente") must be logged.
        /// </summary>
        public async Task<(bool logTkAccess, bool logTkAccessEvent)> ShouldTransponderEventBeStoredAsync(IApiEnvironment apiEnvironment, blueControlAPI.Datamodell.DbModell.Event dbEvent, WhComm.Events.TransponderEvent transponderEvent, blueControlAPI.Datamodell.DbModell.Tuerkomponente eventTuerkomponente, EventIdentmediumInfo eventIdentmediumInfo)
        {
            /* *3.(1) Logzugriff auf Türkomponente (Transponder) (firmware TK-AF) - L */
            switch (eventIdentmediumInfo.Case)
            {
                // Only this medium case returns early; every other case goes on to the duplicate
                // and time checks.
                case EventIdentmediumInfo.IdentmediumCase.ExistingWithEventLoggingDisabled:
                    /* Don’t log Tk access. */
                    return (false, false);
            }

            // Both flags start as true, and later steps only clear them.
            var logTkAccess = true;
            var logTkAccessEvent = true;

            // The duplicate lookup needs a known locking medium. It uses the timestamp when the
            // device clock was valid, and otherwise the closing counter.
            if (transponderEvent.PayloadCase == WhComm.Events.TransponderEvent.PayloadOneofCase.AccessStateTransition
                && dbEvent.SchliessmediumId.HasValue)
            {
                if (await apiEnvironment.ResolveService<IEventTkAccessStandardDataManager>().ExistsTkAccessStandardEventDuplicateAsync(false, eventTuerkomponente.Id, dbEvent.SchliessmediumId.Value, dbEvent.UhrzeitUngueltig == false ? transponderEvent.TimeUtc.ToDateTime() : null, dbEvent.UhrzeitUngueltig ? transponderEvent.AnzahlSchliessungen : null))
                {
                    return (false, false);
                }
            }

            // This is the same duplicate check as above, but against free-choice-of-locker access
            // records.
            if (transponderEvent.PayloadCase == WhComm.Events.TransponderEvent.PayloadOneofCase.TransponderWithDistinctEventNos
                && dbEvent.SchliessmediumId.HasValue)
            {
                if (await apiEnvironment.ResolveService<IEventTkAccessFreeChoiceOfLockerDataManager>().ExistsTkAccessFreeChoiceOfLockerEventDuplicateAsync(false, eventTuerkomponente.Id, dbEvent.SchliessmediumId.Value, dbEvent.UhrzeitUngueltig == false ? transponderEvent.TimeUtc.ToDateTime() : null, dbEvent.UhrzeitUngueltig ? transponderEvent.AnzahlSchliessungen : null))
                {
                    return (false, false);
                }
            }

            // When events are switched off, events at or after the switch change are not logged.
            // When events are on, events before the change are not logged.
            if (dbEvent.EventCategory == EventCategory.Access
                || dbEvent.EventCategory == EventCategory.FreeChoiceOfLocker)
            {
                // With an invalid clock, the time is estimated from the newest history entry whose
                // closing count is below the event's count, plus one second per closing. For
                // example, a history count of 100 at 10:00:00 and an event count of 105 give
                // 10:00:05. If there is no usable count or no matching history, the event's
                // creation time is used.
                var eventTime = dbEvent.UhrzeitUngueltig == false
                    ? transponderEvent.TimeUtc.ToDateTime()
                    // complexly calculate accurate time
                    : transponderEvent is { AnzahlSchliessungen: var anzahlSchliessungen and > 0 and < int.MaxValue }
                      && await apiEnvironment.DbContext.TuerkomponentenSchliessungenHistorie
                          .Where(e => e.TuerkomponenteId == eventTuerkomponente.Id && e.Anzahlschliessungen < anzahlSchliessungen)
                          .GroupBy(e => 1, (k, g) => new
                          {
                              MaxAnzahlschliessungen = g.Max(e => e.Anzahlschliessungen),
                              MaxEventErzeugt = g.Max(e => e.EventErzeugt),
                          })
                          .FirstOrDefaultAsync() is { } lastClosings
                        ? lastClosings.MaxEventErzeugt.AssumeUtcKind().AddTicks((anzahlSchliessungen - lastClosings.MaxAnzahlschliessungen) * TimeSpan.TicksPerSecond)
                        : dbEvent.UhrzeitErstellt;

                /* EreignisseAus (ignoriere Ereignisse vorher) */
                if (eventTuerkomponente.EreignisseAus ? eventTime >= eventTuerkomponente.EreignisseAusChange : eventTime < eventTuerkomponente.EreignisseAusChange)
                    logTkAccess = false;
            }

            // Past the early returns, logTkAccessEvent is never cleared, so it always arrives here
            // as true.
            return (logTkAccess, logTkAccessEvent);
        }
    }
}
