/*
 * Stores the payload of an access-authorized event from the Tap or Zkz source as an
 * EventOnlineComponentAccessAuthorized row. Its event id and code map is the same as the matching
 * detail provider's. StoreEventDetailsAsync skips the event when its access medium has event
 * logging disabled. Otherwise it copies the payload's medium id, door number and each flag into a
 * new entity, adds it through the resolved data manager under the current user principal, and
 * reports true.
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

namespace blueControlAPI.Datamodell.DataManager.Events.Details.OnlineComponent.AccessAuthorized;

/// <summary>
/// Closed over IAccessAuthorized, the interface through which the incoming event payload is read.
/// </summary>
public class OnlineComponentAccessAuthorizedEventDetailDataStoreHandler(IApiEnvironment apiEnvironment) : BaseEventDetailDataStoreHandler<IAccessAuthorized>(apiEnvironment)
{
    /// <summary>
    /// Handles the AccessAuthorized code from both event sources, the same pairs the detail
    /// provider declares.
    /// </summary>
    private static readonly IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEvents = new Dictionary<EventId, IReadOnlySet<int>>
    {
        { EventId.TapEvents, new HashSet<int> { (int)TapEventCode.AccessAuthorized } },
        { EventId.ZkzEvents, new HashSet<int> { (int)ZkzEventCode.AccessAuthorized } }
    };

    /// <summary>
    /// Resolved once per instance from the constructor's environment and used for every store call.
    /// </summary>
    private readonly IEventOnlineComponentAccessAuthorizedDataManager _manager = apiEnvironment.ResolveService<IEventOnlineComponentAccessAuthorizedDataManager>();

    public override IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEventIdsAndCodes => ResponsibleForEvents;

    /// <summary>
    /// Returns whether a detail row was added: false when event logging is disabled for the medium,
    /// true after a successful add.
    /// </summary>
    protected override async Task<bool> StoreEventDetailsAsync(
        Event @event,
        IAccessAuthorized eventDetails,
        ApiDbContext apiDbContext,
        long? tuerkomponenteId,
        EventIdentmediumInfo eventIdentmediumInfo)
    {
        // Only this identmedium case suppresses storing. All other cases fall through and create a
        // row.
        if (eventIdentmediumInfo.Case == EventIdentmediumInfo.IdentmediumCase.ExistingWithEventLoggingDisabled)
        {
            return false;
        }

        // Both Event and EventId are set, so the row carries the navigation and the key together.
        // Tuernummer is read later by the detail provider: a value of 2 selects actor 2 for the
        // relay label.
        var eventOnlineComponentAccessAuthorized = new EventOnlineComponentAccessAuthorized()
        {
            Event = @event,
            EventId = @event.Id,
            WhSchliessmediumId = (int)eventDetails.AccessMediumUid,
            Tuernummer = (int)eventDetails.DoorNumber,
            AcknowledgementOnAccess = eventDetails.AcknowledgementOnAccess,
            Authorized = eventDetails.Authorized,
            AuthorizedAlarmSystem = eventDetails.AuthorizedAlarmSystem,
            AuthorizedAlarmSystemSwitchingRequested = eventDetails.AuthorizedAlarmSystemSwitchingRequested,
            AuthorizedFunc8 = eventDetails.AuthorizedFunc8,
            AuthorizedFunc9 = eventDetails.AuthorizedFunc9,
            AuthorizedPermanentRelease = eventDetails.AuthorizedPermanentRelease,
            AuthorizedPermanentReleaseOff = eventDetails.AuthorizedPermanentReleaseOff,
            AuthorizedPermanentReleaseOn = eventDetails.AuthorizedPermanentReleaseOn,
            AuthorizedPermanentReleaseRequested = eventDetails.AuthorizedPermanentReleaseRequested,
            AuthorizedPinInputFireDepartment = eventDetails.AuthorizedPinInputFireDepartment,
            AuthorizedPresenceAuthorisation = eventDetails.AuthorizedPresenceAuthorisation,
            AuthorizedPresenceAuthorisationRequested = eventDetails.AuthorizedPresenceAuthorisationRequested,
            AuthorizedSecondAuthorization = eventDetails.AuthorizedSecondAuthorization,
            AuthorizedSilentAlarmTriggeredByPincode = eventDetails.AuthorizedSilentAlarmTriggeredByPincode,
            AuthorizedVip2 = eventDetails.AuthorizedVip2,
            AuthorizedVipPermanentRelease = eventDetails.AuthorizedVipPermanentRelease,
            AuthorizedVipPermanentRelease2 = eventDetails.AuthorizedVipPermanentRelease2,
            AuthorizedWithDoorOpening = eventDetails.AuthorizedWithDoorOpening,
            EmaAuthorizedArmed = eventDetails.EmaAuthorizedArmed,
            EmaAuthorizedDisarmed = eventDetails.EmaAuthorizedDisarmed,
            AuthorizedSoftAntiPassBack = eventDetails.AuthorizedSoftAntiPassBack
        };

        // AddAsync is awaited before true is returned, so an exception from it propagates to the
        // caller instead of producing false.
        await _manager.AddAsync(eventOnlineComponentAccessAuthorized, ApiEnvironment.GetUserPrincipal());
        return true;
    }
}
