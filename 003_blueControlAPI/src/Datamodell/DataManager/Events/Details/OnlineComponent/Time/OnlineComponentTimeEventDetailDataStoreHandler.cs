/*
 * Converts incoming time-event protobuf payloads into EventOnlineComponentTime detail rows and
 * saves them. StoreEventPayloadAsync tests the payload's runtime type against three message types.
 * The matching static factory copies the event id, a fixed EventCode, and reason flags or
 * timestamps. The row is then added through a data manager that is resolved from the API
 * environment at call time. The provider in this document reads these same flags and times back
 * when building details.
 */
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.DataManager.Events.Details;
using blueControlAPI.Interface.General;
using Google.Protobuf;
using UtcTimeInvalid = blueControlAPI.WhComm.Events.Time.Types.UtcTimeInvalid;
using UtcTimeSet = blueControlAPI.WhComm.Events.Time.Types.UtcTimeSet;
using UtcTimeSetFailed = blueControlAPI.WhComm.Events.Time.Types.UtcTimeSetFailed;

namespace blueControlAPI.Datamodell.DataManager.Events.Details.OnlineComponent.Time
{
    public class OnlineComponentTimeEventDetailDataStoreHandler : IEventDetailDataStoreHandler, IEventDetailAssignment
    {
        #region fields

        /// <summary>
        /// Kept so that the data manager and the current user principal can be resolved at the
        /// moment a payload is stored.
        /// </summary>
        private readonly IApiEnvironment _apiEnvironment;

        #endregion

        #region properties

        /// <summary>
        /// Same event id and code set as the provider's map, so storing and displaying cover the
        /// same events.
        /// </summary>
        private static readonly IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEvents = new Dictionary<EventId, IReadOnlySet<int>>()
        {
            { (EventId)(byte)EventId.OnlineComponentTime, new HashSet<int>() { 1, 2, 3 } }
        };
        public IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEventIdsAndCodes => ResponsibleForEvents;

        #endregion

        #region ctor

        public OnlineComponentTimeEventDetailDataStoreHandler(IApiEnvironment apiEnvironment)
        {
            _apiEnvironment = apiEnvironment;
        }

        #endregion

        #region methods

        public async Task<bool> StoreEventPayloadAsync<TEventPayload>(Event @event, TEventPayload eventPayload, ApiDbContext dbContext, long? tuerkomponenteId, EventIdentmediumInfo eventIdentmediumInfo)
        {
            EventOnlineComponentTime? eventOnlineComponentTime = null;

            // Checked in this order; a payload of any other type creates no row, and the method
            // returns true whether or not a row was added.
            if (eventPayload is UtcTimeInvalid)
            {
                eventOnlineComponentTime = CreateUtcTimeInvalidEventDetail(eventPayload as UtcTimeInvalid, @event.Id);
            }
            else if (eventPayload is UtcTimeSet)
            {
                eventOnlineComponentTime = CreateUtcTimeSetEventDetail(eventPayload as UtcTimeSet, @event.Id);
            }
            else if (eventPayload is UtcTimeSetFailed)
            {
                eventOnlineComponentTime = CreateUtcTimeSetFailedEventDetail(eventPayload as UtcTimeSetFailed, @event.Id);
            }

            if (eventOnlineComponentTime != null)
            {
                // Resolved on each call rather than held in a field.
                var eventOnlineComponentTimeDataManager = _apiEnvironment.ResolveService<IEventOnlineComponentTimeDataManager>();
                // The row is added under the user principal taken from the environment at this
                // point.
                await eventOnlineComponentTimeDataManager.AddAsync(eventOnlineComponentTime, _apiEnvironment.GetUserPrincipal(), false);
            }

            return true;
        }
        private static EventOnlineComponentTime CreateUtcTimeInvalidEventDetail(UtcTimeInvalid? eventPayload, long eventId)
        {
            // Reason is compared against each known enum value, so at most one flag ends up true.
            // A reason matching none of them leaves all four flags false, which the provider then
            // shows as an empty reason text. ErrorSchreibenStellzeit is not set here.
            return new EventOnlineComponentTime()
            {
                EventId = eventId,
                EventCode = OnlineComponentTimeEventCode.UtcTimeInvalid,
                ErrorZugriffRtc = eventPayload.Reason == UtcTimeInvalid.Types.Reason.ErrorZugriffRtc,
                ErrorAktuelleZeitVorStellzeit = eventPayload.Reason == UtcTimeInvalid.Types.Reason.AktuelleZeitVorStellzeit,
                ErrorZugriffDaylightSavingTimeListe = eventPayload.Reason == UtcTimeInvalid.Types.Reason.ErrorZugriffDaylightSavingTimeListe,
                ErrorZugriffStellzeit = eventPayload.Reason == UtcTimeInvalid.Types.Reason.ErrorZugriffStellzeit,
            };
        }
        /// <summary>
        /// Erstellt ein EventOnlineComponentTime-Objekt basierend auf dem UtcTimeSet.
        /// </summary>
        private static EventOnlineComponentTime CreateUtcTimeSetEventDetail(UtcTimeSet eventPayload, long eventId)
        {
            // ToDateTime turns the protobuf Timestamps into DateTime values of kind Utc. Of the
            // three factories, only this one sets OldTimeUtc, and it sets no reason flags.
            return new EventOnlineComponentTime()
            {
                EventId = eventId,
                EventCode = OnlineComponentTimeEventCode.UtcTimeSet,
                NewTimeUtc = eventPayload.NewTimeUtc.ToDateTime(),
                OldTimeUtc = eventPayload.OldTimeUtc.ToDateTime()
            };
        }
        private static EventOnlineComponentTime CreateUtcTimeSetFailedEventDetail(UtcTimeSetFailed eventPayload, long eventId)
        {
            // Sets two flags from this message's own Reason enum and keeps NewTimeUtc, but no old
            // time. A reason outside the two compared values leaves both flags false.
            return new EventOnlineComponentTime()
            {
                EventId = eventId,
                EventCode = OnlineComponentTimeEventCode.UtcTimeSetFailed,
                ErrorZugriffRtc = eventPayload.Reason == UtcTimeSetFailed.Types.Reason.ErrorZugriffRtc,
                ErrorSchreibenStellzeit = eventPayload.Reason == UtcTimeSetFailed.Types.Reason.ErrorSchreibenStellzeit,
                NewTimeUtc = eventPayload.NewTimeUtc.ToDateTime()
            };
        }

        #endregion
    }
}
