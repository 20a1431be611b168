/*
 * Stores the payload of an access-blocked event from the Tap or Zkz source as an
 * EventOnlineComponentAccessBlocked row. The handler answers only for the AccessBlocked code of
 * each source. StoreEventDetailsAsync skips the event when its access medium has event logging
 * disabled. Otherwise it copies the medium id, door number and every Locked flag into a new
 * entity, adds it through the resolved data manager under the current user principal, and returns
 * true.
 */
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Resources.Localization;
using blueControlAPI.WhComm.Events;
using Google.Protobuf;
using Microsoft.Extensions.Localization;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace blueControlAPI.Datamodell.DataManager.Events.Details.OnlineComponent.AccessBlocked;

/// <summary>
/// Closed over IAccessBlocked, the interface through which the incoming blocked-access payload is
/// read.
/// </summary>
public class OnlineComponentAccessBlockedEventDetailDataStoreHandler(IApiEnvironment apiEnvironment) : BaseEventDetailDataStoreHandler<IAccessBlocked>(apiEnvironment)
{
    /// <summary>
    /// Handles the AccessBlocked code under TapEvents and ZkzEvents. The map is static and shared
    /// by all instances.
    /// </summary>
    private static readonly IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEvents = new Dictionary<EventId, IReadOnlySet<int>>
    {
        { EventId.TapEvents, new HashSet<int> { (int)TapEventCode.AccessBlocked } },
        { EventId.ZkzEvents, new HashSet<int> { (int)ZkzEventCode.AccessBlocked } }
    };

    /// <summary>
    /// Resolved once per instance from the constructor's environment and reused for each stored
    /// event.
    /// </summary>
    private readonly IEventOnlineComponentAccessBlockedDataManager _manager = apiEnvironment.ResolveService<IEventOnlineComponentAccessBlockedDataManager>();

    /// <summary>
    /// Exposes the static map, so every call returns the same sets.
    /// </summary>
    public override IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEventIdsAndCodes => ResponsibleForEvents;

    /// <summary>
    /// Returns whether a detail row was added: false when event logging is disabled for the access
    /// medium, true after the add completes.
    /// </summary>
    protected override async Task<bool> StoreEventDetailsAsync(
        Event @event,
        IAccessBlocked eventDetails,
        ApiDbContext apiDbContext,
        long? tuerkomponenteId,
        EventIdentmediumInfo eventIdentmediumInfo)
    {
        // Only the ExistingWithEventLoggingDisabled case prevents storing. Any other identmedium
        // case goes on to write the row.
        if (eventIdentmediumInfo.Case == EventIdentmediumInfo.IdentmediumCase.ExistingWithEventLoggingDisabled)
        {
            return false;
        }

        // Sets both the Event navigation and EventId so the row is linked to its event. The medium
        // id and door number are converted to int, and each Locked flag is copied unchanged from
        // the payload.
        var eventOnlineComponentAccessBlocked = new EventOnlineComponentAccessBlocked()
        {
            Event = @event,
            EventId = @event.Id,
            WhSchliessmediumId = (int)eventDetails.AccessMediumUid,
            Tuernummer = (int)eventDetails.DoorNumber,
            LockedAlarmSystemActivated = eventDetails.LockedAlarmSystemActivated,
            LockedHardAntiPassBack = eventDetails.LockedHardAntiPassBack,
            LockedFlagTransponder = eventDetails.LockedFlagTransponder, 
            LockedInvalidPinCode1Time = eventDetails.LockedInvalidPinCode1Time, 
            LockedInvalidPinCode3Times = eventDetails.LockedInvalidPinCode3Times, 
            LockedInvalidTime = eventDetails.LockedInvalidTime, 
            LockedInvalidTimeProfile = eventDetails.LockedInvalidTimeProfile, 
            LockedInvalidTimeProfileActor1 = eventDetails.LockedInvalidTimeProfileActor1, 
            LockedInvalidTimeProfileActor2 = eventDetails.LockedInvalidTimeProfileActor2, 
            LockedInvalidValidFrom = eventDetails.LockedInvalidValidFrom, 
            LockedInvalidValidTo = eventDetails.LockedInvalidValidTo, 
            LockedMissingAuthorization = eventDetails.LockedMissingAuthorization, 
            LockedNoMasterRecordExists = eventDetails.LockedNoMasterRecordExists, 
            LockedPermanentClosure = eventDetails.LockedPermanentClosure, 
            LockedTimedAntiPassBack = eventDetails.LockedTimedAntiPassBack, 
            LockedUndefValue = eventDetails.LockedUndefValue, 
            LockedValidFromActor1 = eventDetails.LockedValidFromActor1, 
            LockedValidFromActor2 = eventDetails.LockedValidFromActor2, 
            LockedValidFromTransponder = eventDetails.LockedValidFromTransponder, 
            LockedValidToActor1 = eventDetails.LockedValidToActor1, 
            LockedValidToActor2 = eventDetails.LockedValidToActor2, 
            LockedValidToTransponder = eventDetails.LockedValidToTransponder, 
            LockedWrongSystemNumber = eventDetails.LockedWrongSystemNumber, 
            LockedWrongVersionOnIdMedium = eventDetails.LockedWrongVersionOnIdMedium 
        };

        // Records the current user principal with the add.
        await _manager.AddAsync(eventOnlineComponentAccessBlocked, ApiEnvironment.GetUserPrincipal());
        // Reached only after AddAsync completes; an exception from the add propagates to the
        // caller instead of producing a false result.
        return true;
    }
}
