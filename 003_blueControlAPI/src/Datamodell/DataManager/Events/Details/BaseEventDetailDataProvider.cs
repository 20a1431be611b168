using System.Linq.Expressions;
using System.Collections.Generic;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DTO.Events.Details;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.DataManager.Events.Details;
using LinqKit;

namespace blueControlAPI.Datamodell.DataManager.Events.Details
{
    public abstract class BaseEventDetailDataProvider<TEventDetailEntity> : IEventDetailDataProvider, IEventDetailAssignment where TEventDetailEntity : class
    {
        protected readonly IApiEnvironment ApiEnvironment;

        public abstract IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEventIdsAndCodes { get; }

        protected BaseEventDetailDataProvider(IApiEnvironment apiEnvironment)
        {
            ApiEnvironment = apiEnvironment;
        }

        /// <summary>
        /// Constructs the localized detail text by joining all provided localization keys with a comma and a space.
        /// </summary>
        /// <param name="localizationPlaceholders">Collection of localization keys representing a detail statement piece particle</param>
        /// <returns>The combined localized text</returns>
        protected string BuildDetailTextFromLocalizationPlaceholders(IEnumerable<string> localizationPlaceholders)
        {
            // Each key is resolved through the localizer, so a key with no translation contributes
            // whatever the localizer returns for it, and the input order is kept.
            var parts = localizationPlaceholders
                .Select(ph => ApiEnvironment.Loc[ph].Value);

            // For example, two keys resolving to "Door open" and "Alarm" give "Door open, Alarm";
            // no keys give an empty string.
            return string.Join(", ", parts);
        }

        /// <summary>
        /// Returns no detail by default; subclasses override it only when they have something to
        /// show.
        /// </summary>
        protected virtual EventDetailDTO? GetEventDetails(TEventDetailEntity @event) => null;

        /// <summary>
        /// Reads the detail row stored for the event and builds its detail view; an event without
        /// a detail row gives null.
        /// </summary>
        public EventDetailDTO GetEventDetails(long eventId, byte[] eventPayload, byte[] detailInfoPayload)
        {
            var eventIdSelector = GetEventIdSelector();
            var detail = ApiEnvironment.DbContext.Set<TEventDetailEntity>().AsExpandable()
                .FirstOrDefault(e => eventIdSelector.Invoke(e) == eventId);
            return detail == null ? null : GetEventDetails(detail);
        }

        /// <summary>
        /// Matches the events whose detail row fulfils one of the filters this provider handles;
        /// null when none of the filters concerns it.
        /// </summary>
        public Expression<Func<Event, bool>> GetDetailFilter(IReadOnlySet<EventDetailFilter> filters)
        {
            var predicate = PredicateBuilder.New<TEventDetailEntity>(false);
            foreach (var filter in filters)
                ApplyDetailFilter(filter, predicate);

            if (!predicate.IsStarted)
                return null;

            var detailEventIds = ApiEnvironment.DbContext.Set<TEventDetailEntity>().Where(predicate).Select(GetEventIdSelector());
            return ev => detailEventIds.Contains(ev.Id);
        }

        /// <summary>
        /// An expression rather than a delegate, so LinqKit and Entity Framework can translate it
        /// into the query.
        /// </summary>
        protected abstract Expression<Func<TEventDetailEntity, long>> GetEventIdSelector();

        public abstract Task FillRelaisbezeichnungAsync(Event tkEvent);

        protected abstract IEnumerable<string> GetDetailInfoLocalizationPlaceholders(TEventDetailEntity @event);

        /// <summary>
        /// Subclasses add their conditions to the shared predicate, which then covers both the base
        /// conditions and their own.
        /// </summary>
        protected abstract void ApplyDetailFilter(EventDetailFilter filter, ExpressionStarter<TEventDetailEntity> predicate);
    }
}
