/*
 * Maps tap events with the book-up interval success code to a fixed localized text. Nothing is
 * stored per event. The detail text and the filter depend only on the event id and code, and on
 * the filter chosen.
 */
using System.Linq.Expressions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DTO.Events.Details;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager.Events.Details;
using blueControlAPI.Interface.General;
using blueControlAPI.Resources.Localization;
using static blueControlAPI.WhComm.Events.TapEvents.Types;

namespace blueControlAPI.Datamodell.DataManager.Events.Details.Tap;

public class TapBookUpIntervalEventDetailDataManager:
    IEventDetailDataProvider,
    IEventDetailAssignment
{
    /// <summary>
    /// Exposes the static map, so this provider is chosen only for tap events with the interval
    /// success code.
    /// </summary>
    public IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEventIdsAndCodes => ResponsibleForEvents;

    public TapBookUpIntervalEventDetailDataManager(IApiEnvironment apiEnvironment)
    {
        _apiEnvironment = apiEnvironment;
    }


    private readonly IApiEnvironment _apiEnvironment;

    public Expression<Func<Event, bool>>? GetDetailFilter(IReadOnlySet<EventDetailFilter> filters)
    {
        // A predicate is returned only when the interval filter is selected; otherwise the result
        // is null.
        if (filters.Contains(EventDetailFilter.AufbuchungInterval))
        {
            return @event => @event.EventId == EventId.TapEvents
                          && @event.EventCode == (int)TapEventCode.SuccessBookUpInterval;
        }

        return null;
    }

    public EventDetailDTO GetEventDetails(long eventId, byte[] eventPayload, byte[] detailInfoPayload)
    {
        // All arguments are ignored. Every event of this kind gets the same text, resolved through
        // the current localization at call time.
        return new EventDetailDTO(_apiEnvironment.Loc.ValueForKey(L10n.Events.SuccessBookupInterval),
            EventDetailDTO.EventDetailType.Base);
    }

    public Task FillRelaisbezeichnungAsync(Event tkEvent)
        => Task.CompletedTask;


    private const EventId ResponsibleForEventId = EventId.TapEvents;
    /// <summary>
    /// This constant and the filter predicate must name the same code, or lookup and filtering fall
    /// out of step.
    /// </summary>
    private const int ResponsibleForEventCode = (int)TapEventCode.SuccessBookUpInterval;
    
    /// <summary>
    /// Liefert IDs der Ereignisse, für die dieser Provider der zuständige Detaildatenprovider ist
    /// mit entsprechenden Ereignis Codes sofern vorhanden.
    /// </summary>
    private static readonly IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEvents =
        new Dictionary<EventId, IReadOnlySet<int>>
        {
            { ResponsibleForEventId, new HashSet<int>() { ResponsibleForEventCode } }
        };
}
