/*
 * Records tap event code 7, the local transaction response, and renders it later as a localized
 * detail text. When an event is stored, the response goes to the local command manager. The object
 * that call returns supplies the component id. The response's oneof result case is mapped to a
 * VnBefehlResult, and the record is saved as UTF-8 JSON in DetailInfoPayload. GetEventDetails
 * turns the JSON back into the same record and fills the localized template, showing "???" when no
 * component id was stored. GetDetailFilter matches these events when the generic or the local
 * executed-command filter is requested.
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
using blueControlAPI.WhComm.Common;
using static blueControlAPI.WhComm.Events.TapEvents.Types;
using System.Linq.Expressions;
using System.Text.Json;

namespace blueControlAPI.Datamodell.DataManager.Events.Details.Tap
{
    public class TapRVnTransactLocalDetailDataManager : BaseEventDetailDataStoreHandler<RVnTransactLocal>, IEventDetailDataProvider, IEventDetailAssignment
    {
        private const EventId ResponsibleForEventId = EventId.TapEvents;
        /// <summary>
        /// Code 7 is used both in ResponsibleForEvents and in the filter expression, so changing it
        /// here moves both.
        /// </summary>
        private const Int32 ResponsibleForEventCode = 7;
        private static readonly IReadOnlyDictionary<EventId, IReadOnlySet<Int32>> ResponsibleForEvents =
            new Dictionary<EventId, IReadOnlySet<Int32>>()
            {
                { ResponsibleForEventId, new HashSet<Int32>() { ResponsibleForEventCode } }
            };
        private IVnBefehleLocalManager _vnBefehleManager;
        private IDateTimeHelper _dateTimeHelper;
        public TapRVnTransactLocalDetailDataManager(IApiEnvironment apiEnvironment, IVnBefehleLocalManager vnBefehleLocalManager, IDateTimeHelper dateTimeHelper) : base(apiEnvironment)
        {
            _vnBefehleManager = vnBefehleLocalManager;
            _dateTimeHelper = dateTimeHelper;
        }

        public override IReadOnlyDictionary<EventId, IReadOnlySet<Int32>> ResponsibleForEventIdsAndCodes => ResponsibleForEvents;

        protected override async Task<Boolean> StoreEventDetailsAsync(
            Event @event, 
            RVnTransactLocal vnResponse, 
            ApiDbContext apiDbContext, 
            Int64? tuerkomponenteId, 
            EventIdentmediumInfo eventIdentmediumInfo
            )
        {
            // The returned object may be null; only its KomponentenId is used, as the component id
            // of the record.
            var tuerkomponente = await _vnBefehleManager.StoreResponseAsync(vnResponse);

            // Maps the oneof result case to VnBefehlResult. SuccessResultData becomes Success,
            // ExecutionErrorCode becomes ExecutionError, and any other case, including an unset one,
            // becomes InternalError.
            var result = vnResponse.Details.ResultCase switch
            {
                LocalRVnTransaction.ResultOneofCase.SuccessResultData => VnBefehlResult.Success,
                LocalRVnTransaction.ResultOneofCase.ExecutionErrorCode => VnBefehlResult.ExecutionError,
                _ =>  VnBefehlResult.InternalError
            };

            // ComponentId comes from the manager's result rather than from the response; if that
            // result is null, the null-conditional leaves ComponentId null, and reading later
            // shows "???".
            var record = new RVnTransactLocalRecord(
                TransactionId: vnResponse.Details.TransactionId,
                ComponentId: (UInt32?)tuerkomponente?.KomponentenId,
                ExecutionTime: WhCommHelper.ToDateTimeUtc(vnResponse.Details.ExecutionTime),
                Result: result
                );

            // Replaces any payload already on the event; success is reported unconditionally after
            // serialization.
            @event.DetailInfoPayload = JsonSerializer.SerializeToUtf8Bytes(record);

            return true;
        }

        public Expression<Func<Event, Boolean>>? GetDetailFilter(IReadOnlySet<EventDetailFilter> filters)
        {
            // The generic executed-command filter or the local-specific one selects these events;
            // otherwise null adds no predicate.
            if (filters.Contains(EventDetailFilter.VnBefehlAusgefuehrt) ||
                filters.Contains(EventDetailFilter.VnBefehlAusgefuehrtLokal))
            {
                return @event => @event.EventId == EventId.TapEvents && @event.EventCode == ResponsibleForEventCode;
            }
            return null;
        }

        public EventDetailDTO GetEventDetails(Int64 eventId, Byte[] eventPayload, Byte[] detailInfoPayload)
        {
            var record = JsonSerializer.Deserialize<RVnTransactLocalRecord>(detailInfoPayload);
            // A payload holding the JSON literal null yields an empty base detail rather than a
            // substitution with missing values.
            if (record == null)
            {
                return new(String.Empty, EventDetailDTO.EventDetailType.Base);
            }
            string detailMessage = ApiEnvironment.Loc.ValueForKey(L10n.EventDetailInfo.RVnTransactLocal);

            // The placeholder tokens must match the localized template; a stored ComponentId of 15
            // yields "15", a null one yields "???".
            var replacements = new KeyValuePair<String, String>[]
            {
                new("{{TransactionId}}", record.TransactionId.ToString()),
                new("{{ComponentId}}", record.ComponentId?.ToString() ?? "???"),
                new("{{ExecutionTime}}", _dateTimeHelper.ConvertDateTimeToFrontendFormat(record.ExecutionTime, GlobalEnums.PropertyTyp.DateTime)),
                new ("{{Result}}", GlobalEnums.VnBefehlResultUebersetzen(record.Result, ApiEnvironment.Loc))
            };

            return new(detailMessage.ApplyMessageReplacements(replacements), EventDetailDTO.EventDetailType.Base);
        }

        public Task FillRelaisbezeichnungAsync(Event tkEvent)
        {
            // No relay name belongs to this event type, so nothing is filled and the task
            // completes immediately.
            return Task.CompletedTask;
        }

        /// <summary>
        /// ComponentId is nullable here because the component lookup during storing can return no
        /// object; changing property names or types breaks reading of payloads already stored.
        /// </summary>
        public record RVnTransactLocalRecord(
            UInt32 TransactionId,
            UInt32? ComponentId,
            DateTime ExecutionTime,
            VnBefehlResult Result
        );
    }
}
