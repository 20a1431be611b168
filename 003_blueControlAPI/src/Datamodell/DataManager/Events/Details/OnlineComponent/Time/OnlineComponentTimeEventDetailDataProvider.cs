/*
 * Turns stored EventOnlineComponentTime rows into detail DTOs for display and narrows event
 * queries by detail filter. GetEventDetails first builds the info text from the localization keys
 * that GetDetailInfoLocalizationPlaceholders yields for the row's EventCode. It then picks a DTO
 * subtype by the same code, attaching times and a reason text from GetErrorReasonText. Last, it
 * lets the DTO add its extra text using the localizer and the date-time helper resolved in the
 * constructor. ApplyDetailFilter ORs EventCode conditions onto a LinqKit predicate passed in by
 * the caller.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DTO.Events.Details;
using blueControlAPI.Interface.DataManager.Events.Details;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Resources.Localization;
using LinqKit;
using System.Linq.Expressions;

namespace blueControlAPI.Datamodell.DataManager.Events.Details.OnlineComponent.Time
{
    public class OnlineComponentTimeEventDetailDataProvider : BaseEventDetailDataProvider<EventOnlineComponentTime>
    {
        /// <summary>
        /// Resolved once in the constructor and used only when GetEventDetails lets the chosen DTO
        /// add its extra text.
        /// </summary>
        private readonly IDateTimeHelper _dateTimeHelper;

        public OnlineComponentTimeEventDetailDataProvider(IApiEnvironment apiEnvironment) : base(apiEnvironment)
        {
            _dateTimeHelper = apiEnvironment.ResolveService<IDateTimeHelper>();
        }

        /// <summary>
        /// Registers this provider for the OnlineComponentTime event id with a set of three event
        /// codes; the store handler in this document declares an identical map, so the two should
        /// be kept in step.
        /// </summary>
        private static readonly IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEvents = new Dictionary<EventId, IReadOnlySet<int>>()
        {
            { (EventId)(byte)EventId.OnlineComponentTime, new HashSet<int>() { 1, 2, 3 } }
        };
        public override IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEventIdsAndCodes => ResponsibleForEvents;

        public override Task FillRelaisbezeichnungAsync(Event @event)
        {
            // Es handelt sich nicht um einen Relaisereignis, daher muss die Relaisbezeichnung nicht ermittelt werden.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Hands the base class an expression that reads the EventId column of a detail row, so it
        /// can match detail rows to their event.
        /// </summary>
        protected override Expression<Func<EventOnlineComponentTime, long>> GetEventIdSelector()
        {
            return e => e.EventId;
        }

        protected override EventDetailDTO GetEventDetails(EventOnlineComponentTime @event)
        {
            var placeholders = GetDetailInfoLocalizationPlaceholders(@event);

            var eventInfoTexts = BuildDetailTextFromLocalizationPlaceholders(placeholders);

            // A code outside the three known ones falls back to a plain DTO of type Base with no
            // times and no reason. UtcTimeSet gets both the new and the old time, while
            // UtcTimeSetFailed gets only the new time plus the reason text.
            EventDetailDTO eventDetails = @event.EventCode switch
            {
                OnlineComponentTimeEventCode.UtcTimeInvalid => new EventDetailTimeInvalidDTO(eventInfoTexts, GetErrorReasonText(@event)),
                OnlineComponentTimeEventCode.UtcTimeSet => new EventDetailTimeSetDTO(eventInfoTexts, @event.NewTimeUtc, @event.OldTimeUtc),
                OnlineComponentTimeEventCode.UtcTimeSetFailed => new EventDetailTimeSetFailedDTO(eventInfoTexts, @event.NewTimeUtc, GetErrorReasonText(@event)),
                _ => new EventDetailDTO(eventInfoTexts, EventDetailDTO.EventDetailType.Base),
            };

            // Runs after the switch so that it applies to whichever subtype was chosen, including
            // the Base fallback.
            eventDetails.SetAdditionalText(ApiEnvironment.Loc, _dateTimeHelper);

            return eventDetails;
        }

        protected override IEnumerable<string> GetDetailInfoLocalizationPlaceholders(EventOnlineComponentTime @event)
        {
            // Yields at most one key per event, and codes other than the three handled ones give
            // an empty sequence.
            switch (@event.EventCode)
            {
                case OnlineComponentTimeEventCode.UtcTimeInvalid:
                    yield return L10n.EventDetailInfo.TapTime_UtcTimeInvalid;
                    break;
                case OnlineComponentTimeEventCode.UtcTimeSet:
                    yield return L10n.EventDetailInfo.TapTime_UtcTimeSet;
                    break;
                case OnlineComponentTimeEventCode.UtcTimeSetFailed:
                    yield return L10n.EventDetailInfo.TapTime_UtcTimeSetFailed;
                    break;

                default:
                    break;
            }
        }

        protected override void ApplyDetailFilter(EventDetailFilter filter, ExpressionStarter<EventOnlineComponentTime> predicate)
        {
            // Each recognised filter ORs one EventCode test onto predicate. The value returned by
            // Or is not kept because LinqKit's ExpressionStarter updates itself, and any other
            // filter leaves predicate untouched.
            switch (filter)
            {
                case EventDetailFilter.TapTimeUtcTimeInvalid: predicate.Or(p => p.EventCode == OnlineComponentTimeEventCode.UtcTimeInvalid); break;
                case EventDetailFilter.TapTimeUtcTimeSet: predicate.Or(p => p.EventCode == OnlineComponentTimeEventCode.UtcTimeSet); break;
                case EventDetailFilter.TapTimeUtcTimeSetFailed: predicate.Or(p => p.EventCode == OnlineComponentTimeEventCode.UtcTimeSetFailed); break;
                default: break;
            }
        }

        /// <summary>
        /// Returns the localized text of the first error flag that is set, checked in this fixed
        /// order. For example, a row with both ErrorZugriffRtc and ErrorSchreibenStellzeit true
        /// yields only the Rtc text. When no flag is set, the result is an empty string.
        /// </summary>
        private string GetErrorReasonText(EventOnlineComponentTime @event)
        {
            if (@event.ErrorZugriffRtc)
            {
                return BuildDetailTextFromLocalizationPlaceholders([L10n.EventDetailInfo.OnlineComponentTime_Error_ZugriffRtc]);
            }
            if (@event.ErrorAktuelleZeitVorStellzeit)
            {
                return BuildDetailTextFromLocalizationPlaceholders([L10n.EventDetailInfo.OnlineComponentTime_Error_AktuelleZeitVorStellzeit]);
            }
            if (@event.ErrorZugriffDaylightSavingTimeListe)
            {
                return BuildDetailTextFromLocalizationPlaceholders([L10n.EventDetailInfo.OnlineComponentTime_Error_ZugriffDaylightSavingTimeListe]);
            }
            if (@event.ErrorZugriffStellzeit)
            {
                return BuildDetailTextFromLocalizationPlaceholders([L10n.EventDetailInfo.OnlineComponentTime_Error_ZugriffStellzeit]);
            }
            if (@event.ErrorSchreibenStellzeit)
            {
                return BuildDetailTextFromLocalizationPlaceholders([L10n.EventDetailInfo.OnlineComponentTime_Error_SchreibenStellzeit]);
            }
            return string.Empty;
        }
    }
}
