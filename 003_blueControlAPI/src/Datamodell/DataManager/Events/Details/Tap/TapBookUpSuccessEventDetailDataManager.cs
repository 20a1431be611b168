/*
 * Maps tap events with the book-up data success code to a fixed localized text. No detail row is
 * stored or read. Responsibility is limited to one event id and code pair, and a filter predicate
 * is given only when the booking-data filter is chosen.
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

public class TapBookUpSuccessEventDetailDataManager:
    IEventDetailDataProvider,
    IEventDetailAssignment
{
    /// <summary>
    /// Exposes the static map, so this provider is chosen only for tap events with the data success
    /// code.
    /// </summary>
    public IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEventIdsAndCodes => ResponsibleForEvents;

    public TapBookUpSuccessEventDetailDataManager(IApiEnvironment apiEnvironment)
    {
        _apiEnvironment = apiEnvironment;
    }


    private readonly IApiEnvironment _apiEnvironment;

    public Expression<Func<Event, bool>>? GetDetailFilter(IReadOnlySet<EventDetailFilter> filters)
    {
        // A predicate is returned only when the booking-data filter is selected; otherwise the
        // result is null.
        if (filters.Contains(EventDetailFilter.AufbuchungDaten))
        {
            return @event => @event.EventId == EventId.TapEvents
                          && @event.EventCode == (int)TapEventCode.SuccessBookUpData;
        }

        return null;
    }

    public EventDetailDTO GetEventDetails(long eventId, byte[] eventPayload, byte[] detailInfoPayload)
    {
        // Every argument is ignored, so every matching event shows the same localized text.
        return new EventDetailDTO(_apiEnvironment.Loc.ValueForKey(L10n.Events.SuccessBookupData),
            EventDetailDTO.EventDetailType.Base);
    }

    public Task FillRelaisbezeichnungAsync(Event tkEvent)
        => Task.CompletedTask;


    private const EventId ResponsibleForEventId = EventId.TapEvents;
    /// <summary>
    /// This constant must match the code used in GetDetailFilter, so that lookup and filtering
    /// cover the same events.
    /// </summary>
    private const int ResponsibleForEventCode = (int)TapEventCode.SuccessBookUpData;
    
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
