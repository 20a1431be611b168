/*
 * Handles tap information events. On store, the status is kept as a small JSON record in the
 * event's DetailInfoPayload. If the info carries book-up or delete transaction data and the event
 * has a Schliessmedium, the event creation time is also stamped on the link between each
 * referenced global VN command and that medium, and the link is created when it is missing. On
 * read, the JSON is deserialized and its status is mapped to a localized text. An empty or
 * malformed payload falls back to the generic info book-up text. The filter predicate is returned
 * only for the booking-info filter.
 */
using System.Linq.Expressions;
using System.Text.Json;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DTO.Events.Details;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.DataManager.Events.Details;
using blueControlAPI.Interface.General;
using blueControlAPI.Resources.Localization;
using static blueControlAPI.WhComm.Events.TapEvents.Types;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager.Events.Details.Tap;

public class TapEventInfoEventDetailDataManager:
    BaseEventDetailDataStoreHandler<EventInformation>,
    IEventDetailDataProvider,
    IEventDetailAssignment
{
    public TapEventInfoEventDetailDataManager(IApiEnvironment apiEnvironment)
        : base(apiEnvironment)
    {  }

    public override IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEventIdsAndCodes => ResponsibleForEvents;

    protected override async Task<bool> StoreEventDetailsAsync(Event @event,
        EventInformation infoEvent,
        ApiDbContext dbContext,
        long? tuerkomponenteId,
        EventIdentmediumInfo eventIdentmediumInfo)
    {
        // store event into event info record
        InfoStatusRecord infoStatus = new ()
        {
            Status = infoEvent.Status
        };

        // Book-up data is checked first, so when both book-up and delete data are present, only
        // the book-up time is written.
        if (infoEvent.InfoVnTransactionBookupData is {} bookupData
            && @event.Schliessmedium != null)
        {
            // The lambda captures the event, so both transaction updates receive the same creation
            // timestamp.
            Action<VnBefehlGlobalIdentmedium> saveBookUpTimeAction = vnBefehlIdentmedium =>
            {
                vnBefehlIdentmedium.BookUpTime = @event.UhrzeitErstellt;
            };
            // Each of the two transaction ids is handled on its own. A zero id or an unknown
            // command makes that call return false, and the result is discarded.
            _ = await UpdateVnBefehlGlobalIdentmediumAsync(@event.Schliessmedium,
                bookupData.TransactionId1, saveBookUpTimeAction);
            _ = await UpdateVnBefehlGlobalIdentmediumAsync(@event.Schliessmedium,
                bookupData.TransactionId2, saveBookUpTimeAction);
        }
        else if (infoEvent.InfoVnTransactionDeleteData is {} deleteData
            && @event.Schliessmedium != null)
        {
            // Delete data stamps BookDownTime in the same way that book-up data stamps BookUpTime.
            Action<VnBefehlGlobalIdentmedium> saveBookDownTimeAction = vnBefehlIdentmedium =>
            {
                vnBefehlIdentmedium.BookDownTime = @event.UhrzeitErstellt;
            };
            _ = await UpdateVnBefehlGlobalIdentmediumAsync(@event.Schliessmedium,
                deleteData.TransactionId1, saveBookDownTimeAction);
            _ = await UpdateVnBefehlGlobalIdentmediumAsync(@event.Schliessmedium,
                deleteData.TransactionId2, saveBookDownTimeAction);
        }

        // The payload is written whether or not any link was updated. With default serializer
        // options, the enum is stored as its numeric value.
        @event.DetailInfoPayload = JsonSerializer.SerializeToUtf8Bytes(infoStatus);

        return true;
    }

    private async Task<bool> UpdateVnBefehlGlobalIdentmediumAsync(Schliessmedium identmedium,
        uint transactionId, Action<blueControlAPI.Datamodell.DbModell.VnBefehlGlobalIdentmedium> action)
    {
        // A transaction id of 0 means no transaction, so false is returned without querying the
        // database.
        if (transactionId == 0)
        {
            return false;
        }
        // Finds an existing link by the command's transaction id together with the medium id. This
        // goes through ApiEnvironment.DbContext, not through the context passed to the store
        // method.
        VnBefehlGlobalIdentmedium? vnBefehlIdentmedium = await ApiEnvironment.DbContext.VnBefehlGlobalIdentmedien
                                                                .FirstOrDefaultAsync(vbi =>
                                                                    vbi.VnBefehlGlobal.TransactionId == transactionId
                                                                    && vbi.Identmedium.Id == identmedium.Id);
        var existed = true;
        if (vnBefehlIdentmedium == null)
        {
            existed = false;
            // No link exists yet, so the global command with this transaction id is looked up
            // through its manager's entity set.
            var manager = ApiEnvironment.ResolveService<IVnBefehleGlobalManager>();
            var vbefehl = await manager.EntityDbSet.Where(vb => vb.TransactionId == transactionId)
                                                   .FirstOrDefaultAsync();
            if (vbefehl == null)
            {
                // Without a matching command, no link can be created, and nothing is changed.
                return false;
            }
            // The new link gets both the ids and the navigations for the command and the medium.
            vnBefehlIdentmedium = new VnBefehlGlobalIdentmedium()
            {
                VnBefehlGlobalId = vbefehl.Id, VnBefehlGlobal = vbefehl,
                IdentmediumId = identmedium.Id, Identmedium = identmedium
            };
        }
        // The action runs before Update or AddAsync, so the tracked entity already holds the new
        // time. SaveChanges is not called here, so the change stays pending in the context.
        action.Invoke(vnBefehlIdentmedium);
        // An existing row is marked as updated. A new row is added to the context instead.
        if (existed)
        {
            ApiEnvironment.DbContext.VnBefehlGlobalIdentmedien.Update(vnBefehlIdentmedium);
        }
        else
        {
            await ApiEnvironment.DbContext.VnBefehlGlobalIdentmedien.AddAsync(vnBefehlIdentmedium);
        }

        return true;
    }

    public Expression<Func<Event, bool>>? GetDetailFilter(IReadOnlySet<EventDetailFilter> filters)
    {
        if (filters.Contains(EventDetailFilter.AufbuchungInfo))
        {
            return @event => @event.EventId == EventId.TapEvents
                          && @event.EventCode == (int)TapEventCode.EventInformation;
        }
        return null;
    }

    public EventDetailDTO GetEventDetails(long eventId, byte[] eventPayload, byte[] detailInfoPayload)
    {
        // An event with an empty detail payload shows the generic info book-up text.
        if (detailInfoPayload.Length == 0)
        {
            return new EventDetailDTO(ApiEnvironment.Loc.ValueForKey(L10n.Events.InfoBookUp),
                EventDetailDTO.EventDetailType.Base);
        }

        string resourceKey;
        try
        {
            // A JSON null gives a null record. That null, like any status without an arm, reaches
            // the discard arm and throws ArgumentOutOfRangeException. The JsonException catch does
            // not handle that exception.
            InfoStatusRecord? infoStatusRecord = JsonSerializer.Deserialize<InfoStatusRecord>(detailInfoPayload);
            resourceKey = infoStatusRecord?.Status switch
            {
                EventInformation.Types.Status.InfoBookupDataNotNecessary => L10n.Events.InfoBookUpDataNotNecessary,
                EventInformation.Types.Status.InfoBookupIntervalNotNecessary => L10n.Events.InfoBookUpIntervalNotNecessary,
                EventInformation.Types.Status.InfoSilentAlarm => L10n.Events.InfoSilentAlarm,
                EventInformation.Types.Status.InfoBookUp => L10n.Events.InfoBookUp,
                EventInformation.Types.Status.InfoVnTransactionBookup => L10n.Events.InfoVnTransactionBookup,
                EventInformation.Types.Status.InfoVnTransactionDelete => L10n.Events.InfoVnTransactionDelete,
                EventInformation.Types.Status.InfoNewPinCode => L10n.Events.InfoNewPinCode,
                EventInformation.Types.Status.InfoPinCodeRetryCounterReset => L10n.Events.InfoPinCodeRetryCounterReset,
                EventInformation.Types.Status.InfoBeaBatteryStatus => L10n.Events.InfoBeaBatteryStatus,
                EventInformation.Types.Status.InfoBeaSetUtcTime => L10n.Events.InfoBeaSetUtcTime,
                _ => throw new ArgumentOutOfRangeException()
            };
        }
        catch (JsonException)
        {
            // Only malformed JSON lands here, and it falls back to the generic info book-up text.
            resourceKey = L10n.Events.InfoBookUp;
        }

        return new EventDetailDTO(ApiEnvironment.Loc.ValueForKey(resourceKey), EventDetailDTO.EventDetailType.Base);
    }

    public Task FillRelaisbezeichnungAsync(Event tkEvent)
        => Task.CompletedTask;


    /// <summary>
    /// This is the shape of the stored JSON. The serializer matches the property name by default,
    /// so renaming Status would leave existing payloads unreadable.
    /// </summary>
    public class InfoStatusRecord
    {
        public EventInformation.Types.Status Status { get; set; }
    }


    private const EventId ResponsibleForEventId = EventId.TapEvents;
    /// <summary>
    /// The event code is cast to int to match Event.EventCode in the filter predicate.
    /// </summary>
    private const int ResponsibleForEventCode = (int)TapEventCode.EventInformation;
    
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
