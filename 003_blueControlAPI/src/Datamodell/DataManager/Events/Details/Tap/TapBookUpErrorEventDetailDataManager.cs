/*
 * Handles tap events that carry the error code. StoreEventDetailsAsync overrides the base handler
 * and writes one EventTapBookUpError row built from the error message, through the data manager
 * resolved at construction. GetDetailFilter gives a query predicate for these events when the
 * booking-error filter is chosen. GetEventDetails reads the stored row back and formats its status
 * fields as the detail text. The static map restricts this provider to a single event id and code
 * pair.
 */
using System.Linq.Expressions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DTO.Events.Details;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.DataManager.Events.Details;
using blueControlAPI.Interface.General;
using static blueControlAPI.WhComm.Events.TapEvents.Types;

namespace blueControlAPI.Datamodell.DataManager.Events.Details.Tap;

public class TapBookUpErrorEventDetailDataManager:
    BaseEventDetailDataStoreHandler<EventError>,
    IEventDetailDataProvider,
    IEventDetailAssignment
{
    public TapBookUpErrorEventDetailDataManager(IApiEnvironment apiEnvironment)
        : base(apiEnvironment)
    {
        // The manager is resolved once here, and every later store call goes through this same
        // instance.
        _manager = apiEnvironment.ResolveService<IEventTapBookUpErrorDataManager>();
    }

    /// <summary>
    /// Exposes the static map, so a lookup by event id and code selects this provider only for tap
    /// events with the error code.
    /// </summary>
    public override IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEventIdsAndCodes => ResponsibleForEvents;

    protected override async Task<bool> StoreEventDetailsAsync(Event @event,
        EventError eventDetails,
        ApiDbContext apiDbContext,
        long? tuerkomponenteId,
        EventIdentmediumInfo eventIdentmediumInfo)
    {
        // If the ident medium exists but has event logging disabled, no row is written and false
        // is returned instead of true.
        if (eventIdentmediumInfo.Case == EventIdentmediumInfo.IdentmediumCase.ExistingWithEventLoggingDisabled)
        {
            return false;
        }

        // The record gets both the foreign key and the navigation to the event, so it can be
        // linked to an event that has no id assigned yet. The status fields are copied unchanged
        // from the error message.
        EventTapBookUpError newRecord = new()
        {
            EventId = @event.Id,
            Event = @event,
            WhSchliessmediumId = eventDetails.IdMedium,
            Status = eventDetails.Status,
            SubStatus = eventDetails.SubStatus,
            StatusCode = eventDetails.StatusCode
        };
        // The current user principal from the environment is passed along with the new record.
        await _manager.AddAsync(newRecord, ApiEnvironment.GetUserPrincipal(), false);

        return true;
    }


    private readonly IEventTapBookUpErrorDataManager _manager;

    public Expression<Func<Event, bool>>? GetDetailFilter(IReadOnlySet<EventDetailFilter> filters)
    {
        // A predicate is returned only when the booking-error filter is in the set; any other set,
        // including an empty one, yields null.
        if (filters.Contains(EventDetailFilter.AufbuchungFehler))
        {
            return @event => @event.EventId == EventId.TapEvents
                          && @event.EventCode == (int)TapEventCode.EventError;
        }

        return null;
    }


    public EventDetailDTO GetEventDetails(long eventId, byte[] eventPayload, byte[] detailInfoPayload)
    {
        // Looks up the first stored error row for the event id. Neither payload argument is used
        // here.
        EventTapBookUpError? eventDetails = ApiEnvironment.DbContext.EventTapBookUpErrors
                                                    .FirstOrDefault(e => e.EventId == eventId);

        if (eventDetails == null)
        {
            // With no stored row, the result is an empty text of type Base rather than an error.
            return new EventDetailDTO(string.Empty, EventDetailDTO.EventDetailType.Base);
        }

        // For example, Status X, SubStatus Y and StatusCode 5 give the text "X - Y (StatusCode:
        // 5)".
        return new EventDetailDTO($"{eventDetails.Status} - {eventDetails.SubStatus}" +
                                  $" (StatusCode: {eventDetails.StatusCode})",
            EventDetailDTO.EventDetailType.Base);
    }

    public Task FillRelaisbezeichnungAsync(Event tkEvent)
        => Task.CompletedTask;


    private const EventId ResponsibleForEventId = EventId.TapEvents;
    /// <summary>
    /// The code is cast to int because Event.EventCode is compared as an int in the filter.
    /// </summary>
    private const int ResponsibleForEventCode = (int)TapEventCode.EventError;
    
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
