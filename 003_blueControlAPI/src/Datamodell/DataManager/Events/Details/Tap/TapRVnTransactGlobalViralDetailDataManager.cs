/*
 * Records tap event code 8, the global viral transaction response, and renders it later as a
 * localized detail text. When an event is stored, the response goes to the global command manager,
 * and that call's return value becomes the record's Result. The record also holds the transaction
 * id, the component id and the execution time in UTC, and is saved as UTF-8 JSON in the event's
 * DetailInfoPayload. GetEventDetails turns that JSON back into the same record type, so the
 * record's shape is the contract between storing and reading. GetDetailFilter adds a predicate
 * selecting these events.
 */
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DTO.Events.Details;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.DataManager.Events.Details;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Resources.Localization;
using static blueControlAPI.WhComm.Events.TapEvents.Types;
using System.Linq.Expressions;
using System.Text.Json;

namespace blueControlAPI.Datamodell.DataManager.Events.Details.Tap
{
    public class TapRVnTransactGlobalViralDetailDataManager : BaseEventDetailDataStoreHandler<RVnTransactGlobalViral>, IEventDetailDataProvider, IEventDetailAssignment
    {
        /// <summary>
        /// The single event id and code pair this handler claims; the filter expression reuses the
        /// same code constant, so both stay in step.
        /// </summary>
        private const EventId ResponsibleForEventId = EventId.TapEvents;
        private const Int32 ResponsibleForEventCode = 8;
        private static readonly IReadOnlyDictionary<EventId, IReadOnlySet<Int32>> ResponsibleForEvents =
            new Dictionary<EventId, IReadOnlySet<Int32>>()
            {
                { ResponsibleForEventId, new HashSet<Int32>() { ResponsibleForEventCode } }
            };

        private IVnBefehleGlobalManager _vnBefehleManager;
        private IDateTimeHelper _dateTimeHelper;
        public TapRVnTransactGlobalViralDetailDataManager(IApiEnvironment apiEnvironment, IVnBefehleGlobalManager vnBefehleGlobalManager, IDateTimeHelper dateTimeHelper) : base(apiEnvironment)
        {
            _vnBefehleManager = vnBefehleGlobalManager;
            _dateTimeHelper = dateTimeHelper;
        }

        public override IReadOnlyDictionary<EventId, IReadOnlySet<Int32>> ResponsibleForEventIdsAndCodes => ResponsibleForEvents;

        protected override async Task<Boolean> StoreEventDetailsAsync(
            Event @event,
            RVnTransactGlobalViral vnResponse,
            ApiDbContext apiDbContext,
            Int64? tuerkomponenteId,
            EventIdentmediumInfo eventIdentmediumInfo
            )
        {
            // Awaited before the record is built because the manager's returned value is stored as
            // the record's Result.
            var vnBefehl = await _vnBefehleManager.StoreResponseAsync(vnResponse);

            var record = new RVnTransactGlobalViralRecord(
                TransactionId: vnResponse.Details.TransactionId,
                ComponentId: vnResponse.Details.ComponentId,
                ExecutionTime: WhCommHelper.ToDateTimeUtc(vnResponse.Details.ExecutionTime),
                Result: vnBefehl);

            // Replaces any payload already on the event; the method always reports success once
            // serialization has run.
            @event.DetailInfoPayload = JsonSerializer.SerializeToUtf8Bytes(record);

            return true;
        }

        public Expression<Func<Event, Boolean>>? GetDetailFilter(IReadOnlySet<EventDetailFilter> filters)
        {
            // Either the generic executed-command filter or the global-specific one enables this
            // handler; with neither, null means it adds no predicate.
            if (filters.Contains(EventDetailFilter.VnBefehlAusgefuehrt) ||
                filters.Contains(EventDetailFilter.VnBefehlAusgefuehrtGlobalViral))
            {
                return @event => @event.EventId == EventId.TapEvents && @event.EventCode == ResponsibleForEventCode;
            }
            return null;
        }

        public EventDetailDTO GetEventDetails(Int64 eventId, Byte[] eventPayload, Byte[] detailInfoPayload)
        {
            var record = JsonSerializer.Deserialize<RVnTransactGlobalViralRecord>(detailInfoPayload);
            // A payload holding the JSON literal null deserializes to null and yields an empty
            // base detail instead of a failed substitution.
            if (record == null)
            {
                return new(String.Empty, EventDetailDTO.EventDetailType.Base);
            }

            string detailMessage = ApiEnvironment.Loc.ValueForKey(L10n.EventDetailInfo.RVnTransactGlobalViral);

            // Each token must match a placeholder in the localized template; for example,
            // TransactionId 42 replaces "{{TransactionId}}" with "42".
            var replacements = new KeyValuePair<String, String>[]
            {
                new("{{TransactionId}}", record.TransactionId.ToString()),
                new("{{ComponentId}}", record.ComponentId.ToString()),
                new("{{ExecutionTime}}", _dateTimeHelper.ConvertDateTimeToFrontendFormat(record.ExecutionTime, GlobalEnums.PropertyTyp.DateTime)),
                new("{{Result}}", GlobalEnums.VnBefehlResultUebersetzen(record.Result, ApiEnvironment.Loc))
            };

            return new(detailMessage.ApplyMessageReplacements(replacements), EventDetailDTO.EventDetailType.Base);
        }

        public Task FillRelaisbezeichnungAsync(Event tkEvent)
        {
            // This event type has no relay name to fill, so the task completes at once.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Renaming or retyping a property changes the stored JSON, and payloads already written
        /// would no longer map onto the record.
        /// </summary>
        public record RVnTransactGlobalViralRecord(
            UInt32 TransactionId,
            UInt32 ComponentId,
            DateTime ExecutionTime,
            VnBefehlResult Result
        );
    }
}
