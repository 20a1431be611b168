/*
 * Stores the detail record of a door component's free-choice-of-locker access event, reached by
 * two paths: the base-class override fed by a Bxp TkAccessEvent and a public method fed by a
 * TransponderEvent payload. Both paths raise a clock alarm when the event's UTC flag is false,
 * provided a door component is at hand. They then adjust the parent Event for auto-switching
 * events and stop with false when the medium has event logging disabled. Otherwise they build an
 * EventTkAccessFreeChoiceOfLocker and pass it to the resolved data manager. The two static helpers
 * map wire enums to DTO enums.
 */
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using static blueControlAPI.WhComm.Events.TransponderEvent.Types;

namespace blueControlAPI.Datamodell.DataManager.Events.Details.Tuerkomponente;

public class TkAccessFreeChoiceOfLockerEventDetailDataStoreHandler : BaseEventDetailDataStoreHandler<blueControlAPI.WhComm.Bxp.TkAccessEvent.Types.AccessFreeChoiceOfLockerEvent>
{
    private const EventId ResponsibleForEventId = EventId.Access;
    private const int ResponsibleForEventCode = 4;
    private readonly TimeProvider _timeProvider;
    private readonly IAlarmeManager _alarmManager;
    private readonly IEventTkAccessFreeChoiceOfLockerDataManager _manager;


    public TkAccessFreeChoiceOfLockerEventDetailDataStoreHandler(IApiEnvironment apiEnvironment) : base(apiEnvironment)
    {
        // The three services are resolved once here and kept for the handler's lifetime, so both
        // store paths share them.
        _timeProvider = ApiEnvironment.ResolveService<TimeProvider>();
        _alarmManager = ApiEnvironment.ResolveService<IAlarmeManager>();
        _manager = ApiEnvironment.ResolveService<IEventTkAccessFreeChoiceOfLockerDataManager>();
    }

    /// <summary>
    /// Holds a single entry, the Access id with the code set {4}, and is exposed through
    /// ResponsibleForEventIdsAndCodes.
    /// </summary>
    private static readonly IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEvents = new Dictionary<EventId, IReadOnlySet<int>>
    {
        { ResponsibleForEventId, new HashSet<int>() { ResponsibleForEventCode } }
    };

    public override IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEventIdsAndCodes => ResponsibleForEvents;

    protected override async Task<bool> StoreEventDetailsAsync(Event @event, blueControlAPI.WhComm.Bxp.TkAccessEvent.Types.AccessFreeChoiceOfLockerEvent accessEvent, ApiDbContext apiDbContext, long? tuerkomponenteId, EventIdentmediumInfo eventIdentmediumInfo)
    {
        AccessFreeChoiceOfLocker accessInfo = accessEvent.AccessInfo;
        // The alarm needs the navigation Tuerkomponente; when it is null, no alarm is raised here
        // even if UtcValid is false.
        if (@event.Tuerkomponente != null)
        {
            await GenerateAlarmForAccessEventIfNeededAsync(accessInfo, @event.Tuerkomponente.Id);
        }
        
        bool anonymeProtokollierung = EventTkAccessFreeChoiceOfLockerDataManager.IsAnonymeProtokollierungEvent(accessEvent.AccessMediumId);
        bool autoUmschaltung = EventTkAccessFreeChoiceOfLockerDataManager.IsAutoUmschaltungEvent(accessEvent.AccessInfo.AutoLock, accessEvent.AccessInfo.AutoOpen);
        
        // Overwrites the Event's count in every case: 3 attempts and no auto-switching gives 3,
        // while 0 attempts or an auto-switching event gives null.
        @event.AnzahlSchliessungen = accessEvent.NumberOfAccessAttempts > 0 && !autoUmschaltung ? accessEvent.NumberOfAccessAttempts : null;
        
        // These changes are made on the parent Event before the logging check, so they remain on
        // it even when the method returns false below.
        if (autoUmschaltung)
        {
            @event.Berechtigt = null;
            @event.SchliessmediumId = null;
        }
        
        // Only the logging-disabled case stops here; every other case falls through and the detail
        // row is created.
        switch (eventIdentmediumInfo.Case)
        {
            case EventIdentmediumInfo.IdentmediumCase.ExistingWithEventLoggingDisabled:
                return false;
        }
        
        // Group is set only when GroupSupport is true and Group is above zero, so GroupSupport
        // true with Group 5 gives 5, and Group 0 gives null. IdentmediumId is null for anonymous
        // or auto-switching events.
        var eventTkAccessFreeChoiceOfLocker = new EventTkAccessFreeChoiceOfLocker()
        {
            Event = @event,
            EventId = @event.Id,
            AccessMediumValid = accessInfo.AccessMediumValid,
            AnonymeProtokollierung = anonymeProtokollierung,
            AnzahlSchliessungen = @event.AnzahlSchliessungen,
            AutoLock = accessInfo.AutoLock,
            AutoOpen = accessInfo.AutoOpen,
            BoltPosition = FromTelteTixBoltPosition(accessInfo.BoltPosition),
            DoorWillBeClosed = accessInfo.DoorWillBeClosed,
            DoorWillBeOpened = accessInfo.DoorWillBeOpened,
            Group = accessInfo is { GroupSupport: true, Group: > 0 } ? (byte)accessInfo.Group : null,
            GroupSupport = accessInfo.GroupSupport,
            IdentmediumId = !anonymeProtokollierung && !autoUmschaltung ? accessEvent.AccessMediumId : null,
            LockBitAccessMedium = accessInfo.LockBitAccessMedium,
            LockBitDoorComponent = accessInfo.LockBitDoorComponent,
            MaxGroupOccupationsReached = accessInfo.MaxGroupOccupationsReached,
            MaxOccupationsReached = accessInfo.MaxOccupationsReached,
            Mode = FromTelteTixMode(accessInfo.Mode),
            PowerAdapter = accessInfo.PowerAdapter,
            UtcValid = accessInfo.UtcValid,
        };

        // The detail is added with the current user principal, and true tells the caller a detail
        // was stored.
        await _manager.AddAsync(eventTkAccessFreeChoiceOfLocker, ApiEnvironment.GetUserPrincipal());
        
        return true;
    }
    
    /// <summary>
    /// Transponder-side variant of the override above. It returns false at once when the payload
    /// holds a different case. tuerkomponente must not be null, because its Id is read for the
    /// alarm check.
    /// </summary>
    public async Task<bool> StoreVnAccessFreeChoiceOfLockerPayloadAsync(DbModell.Tuerkomponente tuerkomponente, Event @event, blueControlAPI.WhComm.Events.TransponderEvent transponderEvent, uint mediumId, EventIdentmediumInfo eventIdentmediumInfo)
    {
        if (transponderEvent.PayloadCase != blueControlAPI.WhComm.Events.TransponderEvent.PayloadOneofCase.AccessFreeChoiceOfLocker)
        {
            return false;
        }

        AccessFreeChoiceOfLocker accessInfo = transponderEvent.AccessFreeChoiceOfLocker;
        
        await GenerateAlarmForAccessEventIfNeededAsync(accessInfo, tuerkomponente.Id);
        
        // The unsigned medium id is cast to int for both the anonymity check and IdentmediumId.
        bool anonymeProtokollierung = EventTkAccessFreeChoiceOfLockerDataManager.IsAnonymeProtokollierungEvent((int)mediumId);
        bool autoUmschaltung = EventTkAccessFreeChoiceOfLockerDataManager.IsAutoUmschaltungEvent(accessInfo.AutoLock, accessInfo.AutoOpen); 
        
        // A count is taken only when the TimeOrAnzSchl oneof holds AnzahlSchliessungen and the
        // event is not auto-switching. Unlike the override, a count of zero is kept here.
        uint? anzahlSchliessungen = transponderEvent.TimeOrAnzSchlCase == blueControlAPI.WhComm.Events.TransponderEvent.TimeOrAnzSchlOneofCase.AnzahlSchliessungen && !autoUmschaltung ?
            transponderEvent.AnzahlSchliessungen : null;
        // When the payload brings no count, any count already on the Event stays unchanged.
        if (anzahlSchliessungen != null)
        {
            @event.AnzahlSchliessungen = anzahlSchliessungen;
        }
        if (autoUmschaltung)
        {
            
            // For auto-switching events, any count the Event already carried is cleared, along
            // with the authorisation and the medium.
            @event.AnzahlSchliessungen = null;
            @event.Berechtigt = null;
            @event.SchliessmediumId = null;
        }
        
        switch (eventIdentmediumInfo.Case)
        {
            case EventIdentmediumInfo.IdentmediumCase.ExistingWithEventLoggingDisabled:
                return false;
        }
        
        var eventTkAccessFreeChoiceOfLocker = new EventTkAccessFreeChoiceOfLocker()
        {
            Event = @event,
            EventId = @event.Id,
            AccessMediumValid = accessInfo.AccessMediumValid,
            AnonymeProtokollierung = anonymeProtokollierung,
            AnzahlSchliessungen = autoUmschaltung ? null : anzahlSchliessungen,
            AutoLock = accessInfo.AutoLock,
            AutoOpen = accessInfo.AutoOpen,
            BoltPosition = FromTelteTixBoltPosition(accessInfo.BoltPosition),
            DoorWillBeClosed = accessInfo.DoorWillBeClosed,
            DoorWillBeOpened = accessInfo.DoorWillBeOpened,
            Group = accessInfo is { GroupSupport: true, Group: > 0} ? (byte)accessInfo.Group : null,
            GroupSupport = accessInfo.GroupSupport,
            IdentmediumId = !anonymeProtokollierung && !autoUmschaltung ? (int)mediumId : null,
            LockBitAccessMedium = accessInfo.LockBitAccessMedium,
            LockBitDoorComponent = accessInfo.LockBitDoorComponent,
            MaxGroupOccupationsReached = accessInfo.MaxGroupOccupationsReached,
            MaxOccupationsReached = accessInfo.MaxOccupationsReached,
            Mode = FromTelteTixMode(accessInfo.Mode),
            PowerAdapter = accessInfo.PowerAdapter,
            UtcValid = accessInfo.UtcValid,
        };

        // The detail is only added when the parent Event is tracked by the environment's
        // DbContext. For a detached Event nothing is stored, yet the method still returns true.
        if (ApiEnvironment.DbContext.Entry(@event).State != Microsoft.EntityFrameworkCore.EntityState.Detached)
        {
            await _manager.AddAsync(eventTkAccessFreeChoiceOfLocker, ApiEnvironment.GetUserPrincipal());
        }
        
        return true;
    }

    /// <summary>
    /// Maps the four named bolt positions one to one. Any other numeric value throws
    /// ArgumentOutOfRangeException, so the calling store path fails before anything is added.
    /// </summary>
    internal static EventTkAccessFreeChoiceOfLockerDTO.BoltPositions FromTelteTixBoltPosition(AccessFreeChoiceOfLocker.Types.BoltPosition boltPosition)
    {
        switch (boltPosition)
        {
            case AccessFreeChoiceOfLocker.Types.BoltPosition.Unknown:
                return EventTkAccessFreeChoiceOfLockerDTO.BoltPositions.Unknown;
            case AccessFreeChoiceOfLocker.Types.BoltPosition.Open:
                return EventTkAccessFreeChoiceOfLockerDTO.BoltPositions.Open;
            case AccessFreeChoiceOfLocker.Types.BoltPosition.Closed:
                return EventTkAccessFreeChoiceOfLockerDTO.BoltPositions.Closed;
            case AccessFreeChoiceOfLocker.Types.BoltPosition.Reserved:
                return EventTkAccessFreeChoiceOfLockerDTO.BoltPositions.Reserved;
            default:
                throw new ArgumentOutOfRangeException(nameof(boltPosition), boltPosition, null);
        }
    }

    /// <summary>
    /// Deactivated becomes Disabled, and each relative mode becomes the matching RelativeTime
    /// member. An unnamed value throws ArgumentOutOfRangeException, like the bolt mapping.
    /// </summary>
    internal static EventTkAccessFreeChoiceOfLockerDTO.Modes FromTelteTixMode(AccessFreeChoiceOfLocker.Types.Mode mode)
    {
        switch (mode)
        {
            case AccessFreeChoiceOfLocker.Types.Mode.Deactivated:
                return EventTkAccessFreeChoiceOfLockerDTO.Modes.Disabled;
            case AccessFreeChoiceOfLocker.Types.Mode.Standard:
                return EventTkAccessFreeChoiceOfLockerDTO.Modes.Standard;
            case AccessFreeChoiceOfLocker.Types.Mode.AutoOpenRelative:
                return EventTkAccessFreeChoiceOfLockerDTO.Modes.AutoOpenRelativeTime;
            case AccessFreeChoiceOfLocker.Types.Mode.AutoOpenFixedTime:
                return EventTkAccessFreeChoiceOfLockerDTO.Modes.AutoOpenFixedTime;
            case AccessFreeChoiceOfLocker.Types.Mode.AutoLockRelative:
                return EventTkAccessFreeChoiceOfLockerDTO.Modes.AutoLockRelativeTime;
            case AccessFreeChoiceOfLocker.Types.Mode.AutoLockFixedTime:
                return EventTkAccessFreeChoiceOfLockerDTO.Modes.AutoLockFixedTime;
            case AccessFreeChoiceOfLocker.Types.Mode.Undefined:
                return EventTkAccessFreeChoiceOfLockerDTO.Modes.Undefined;
            default:
                throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
        }
    }
    
    /// <summary>
    /// Raises a TuerkomponenteUhrUngueltig alarm for the given door component when UtcValid is
    /// false, stamped with the current UTC time from the injected TimeProvider. It passes an empty
    /// text and two nulls, and does nothing when UtcValid is true.
    /// </summary>
    private async Task GenerateAlarmForAccessEventIfNeededAsync(blueControlAPI.WhComm.Events.TransponderEvent.Types.AccessFreeChoiceOfLocker accessEvent, long tuerkomponenteId)
    {
        if (!accessEvent.UtcValid)
        {
            await _alarmManager.AlarmEventAsync(Alarmtypen.TuerkomponenteUhrUngueltig, tuerkomponenteId, null, null,"", _timeProvider.GetUtcNow().UtcDateTime);
        }
    }
}
