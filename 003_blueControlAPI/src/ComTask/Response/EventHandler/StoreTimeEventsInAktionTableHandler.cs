/*
 * Filters a read-events response down to its time events and logs each one as an online action for
 * the given component. Responses of another type, and calls without a component id, are ignored.
 * The action manager is resolved from the environment only when at least one time event exists.
 * Each event's payload case picks the action type, which is logged with that event's UTC
 * timestamp.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.WhComm;
using blueControlAPI.WhComm.Events;
using blueControlAPI.WhComm.Tap;

namespace blueControlAPI.ComTask.Response.EventHandler
{
    /// <summary>
    /// Handles time events (<see cref="ReadEventsResponse"/> events with time payload) for tap response events
    /// and stores them into the Aktionstabelle (<see cref="TuerkomponentenAktion"/>).
    /// </summary>
    public class StoreTimeEventsInAktionTableHandler : IComTaskEventHandler
    {
        /// <inheritdoc />
        public async Task HandleEvent(ICommReadEventsResponse responseEvent, long? tuerkomponenteId, long? zkzId, IApiEnvironment apiEnvironment)
        {
            //Only handle tap responses
            if (responseEvent is not ReadEventsResponse eventResponse) return;

            //Only handle events with time payload, that are for a specific component
            if (!tuerkomponenteId.HasValue) return;

            // Pairs each time payload with its timestamp so the loop can read both without going
            // back to the event.
            var events = eventResponse.EventList
                .Where(e => e.EventCase == ReadEventsResponse.Types.Event.EventOneofCase.Time)
                .Select(e => (Time: e.Time, e.TimeUtc)).ToList();

            // Returning here avoids resolving the manager when nothing would be logged.
            if (events.Count == 0) return;

            var aktionManager = apiEnvironment.ResolveService<ITuerkomponentenAktionManager>();

            foreach (var (time, timeUtc) in events)
            {
                // Any payload case outside these four throws, which stops the remaining events
                // from being logged. The None case still logs an entry with type None.
                var aktion = time.PayloadCase switch
                {
                    Time.PayloadOneofCase.UtcTimeInvalid => TuerkomponentenAktionDTO.Type.TimeInvalid,
                    Time.PayloadOneofCase.UtcTimeSet => TuerkomponentenAktionDTO.Type.TimeSetVn,
                    Time.PayloadOneofCase.UtcTimeSetFailed => TuerkomponentenAktionDTO.Type.TimeSetFailed,
                    Time.PayloadOneofCase.None => TuerkomponentenAktionDTO.Type.None,
                    _ => throw new ArgumentOutOfRangeException()
                };
                // Each call is awaited before the next starts, so events are logged one at a time
                // in the order they appear in the response.
                await aktionManager.LogOnlineAktionAsync(aktion, tuerkomponenteId.Value, timeUtc.ToDateTime());
            }
        }
    }
}
