/*
 * Serves the detail data of access-authorized events that come from the Tap and Zkz event sources,
 * stored as EventOnlineComponentAccessAuthorized rows. FillRelaisbezeichnungAsync reads an event's
 * detail row, picks actor 1 or 2 of the event's door component from it, and copies that actor's
 * name onto the event. GetDetailInfoLocalizationPlaceholders turns the true flags of a detail row
 * into localization keys. ApplyDetailFilter adds one flag test per requested filter onto a shared
 * LinqKit predicate. Flag names and their order match one-to-one between the two methods.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using LinqKit;
using System.Linq.Expressions;
using blueControlAPI.Resources.Localization;
using blueControlAPI.Interface.General;
using blueControlAPI.Datamodell.DatabaseContext;
using Microsoft.EntityFrameworkCore;
using System.Text.Json;
using System.Text.Json.Serialization;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.DataManager;

namespace blueControlAPI.Datamodell.DataManager.Events.Details.OnlineComponent.AccessAuthorized;

public class OnlineComponentAccessAuthorizedEventDetailDataProvider(
    IApiEnvironment apiEnvironment)
    : BaseEventDetailDataProvider<EventOnlineComponentAccessAuthorized>(apiEnvironment)
{
    /// <summary>
    /// Maps each event source to the event codes this provider handles: the AccessAuthorized code
    /// under TapEvents and under ZkzEvents. It is static, so every instance shares one map, and
    /// each HashSet gives a fast membership test for a code.
    /// </summary>
    private static readonly IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEvents = new Dictionary<EventId, IReadOnlySet<int>>
    {
        { EventId.TapEvents, new HashSet<int> { (int)TapEventCode.AccessAuthorized } },
        { EventId.ZkzEvents, new HashSet<int> { (int)ZkzEventCode.AccessAuthorized } }
    };

    /// <summary>
    /// Resolved once per instance from the environment passed to the constructor.
    /// FillRelaisbezeichnungAsync uses it to load the detail row of an event.
    /// </summary>
    private readonly IEventOnlineComponentAccessAuthorizedDataManager _manager =
        apiEnvironment.ResolveService<IEventOnlineComponentAccessAuthorizedDataManager>();

    /// <summary>
    /// Returns the same static map on every call, so callers see identical sets across instances.
    /// </summary>
    public override IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEventIdsAndCodes => ResponsibleForEvents;

    /// <summary>
    /// Only acts on door components with more than one actor; in every other case Relaisbezeichnung
    /// keeps the value it already had. The detail row supplies the actor choice because the Event
    /// itself does not carry the door number.
    /// </summary>
    public override async Task FillRelaisbezeichnungAsync(Event @event)
    {
        // Some of the events of the ApiService are not created by analysation of a eventlog item
        // and does not have a relation to a 'Türkomponente'.
        // On the other hand, some tab cards does not have a relation to an actor.
        // In these cases the Bezeichnung cannot filled generic.
        if (@event.Tuerkomponente?.AnzahlAktoren is not > 1)
        {
            // The pattern `is not > 1` also matches a null Tuerkomponente and a null
            // AnzahlAktoren, so counts of 0 and 1 and missing data all leave here.
            return;
        }

        // If no detail row exists for the event, the result is treated as null: neither property
        // pattern below matches and actor 1 is chosen.
        var eventAccessAuthorized = await _manager.GetByEventIdDtoAsync(@event.Id);

        // Either condition selects actor 2. A row with Tuernummer 2 and no second authorization
        // gives 2, and a row with Tuernummer 1 and AuthorizedSecondAuthorization true also gives
        // 2. A row with Tuernummer 1 and no second authorization gives 1, and so does a missing
        // row.
        var actorNumber =
            eventAccessAuthorized is { AuthorizedSecondAuthorization: true } or { Tuernummer: 2 }
            ? 2
            : 1;

        // Resolved on each call rather than at construction, unlike _manager.
        var aktorenManager = ApiEnvironment.ResolveService<IAktorenManager>();
        // Tuerkomponente is known to be non-null here because the guard above returned for null.
        var aktor = await aktorenManager.GetByTuerkomponenteIdAsync(@event.Tuerkomponente.Id, actorNumber);

        // If no actor is found, or the actor has no name, the label is set to an empty string.
        // Unlike the early return, this overwrites any earlier value.
        @event.Relaisbezeichnung = aktor?.Bezeichnung ?? string.Empty;
    }

    /// <summary>
    /// Tells the base class how a detail row links to its event.
    /// </summary>
    protected override Expression<Func<EventOnlineComponentAccessAuthorized, long>> GetEventIdSelector()
    {
        // This is returned as an expression tree rather than a compiled delegate, so a LINQ
        // provider can translate it into a query.
        return eventDetail => eventDetail.EventId;
    }

    /// <summary>
    /// A lazy iterator that yields one localization key for each true flag, in the fixed order of
    /// the checks. A row with no flags set yields an empty sequence. For example, Authorized
    /// together with AuthorizedWithDoorOpening yields two keys, with Authorized's key first.
    /// </summary>
    protected override IEnumerable<string> GetDetailInfoLocalizationPlaceholders(
        EventOnlineComponentAccessAuthorized @event)
    {
        if (@event.Authorized)
        {
            yield return L10n.EventDetailInfo.TapAccessAuthorized_Authorized;
        }

        if (@event.EmaAuthorizedArmed)
        {
            yield return L10n.EventDetailInfo.TapAccessAuthorized_EmaAuthorizedArmed;
        }

        if (@event.EmaAuthorizedDisarmed)
        {
            yield return L10n.EventDetailInfo.TapAccessAuthorized_EmaAuthorizedDisarmed;
        }

        if (@event.AcknowledgementOnAccess)
        {
            yield return L10n.EventDetailInfo.TapAccessAuthorized_AcknowledgementOnAccess;
        }

        if (@event.AuthorizedFunc8)
        {
            yield return L10n.EventDetailInfo.TapAccessAuthorized_AuthorizedFunc8;
        }

        if (@event.AuthorizedFunc9)
        {
            yield return L10n.EventDetailInfo.TapAccessAuthorized_AuthorizedFunc9;
        }

        if (@event.AuthorizedVipPermanentRelease)
        {
            yield return L10n.EventDetailInfo.TapAccessAuthorized_AuthorizedVipPermanentRelease;
        }

        if (@event.AuthorizedPinInputFireDepartment)
        {
            yield return L10n.EventDetailInfo.TapAccessAuthorized_AuthorizedPinInputFireDepartment;
        }

        if (@event.AuthorizedSilentAlarmTriggeredByPincode)
        {
            yield return L10n.EventDetailInfo.TapAccessAuthorized_AuthorizedSilentAlarmTriggeredByPincode;
        }

        if (@event.AuthorizedVipPermanentRelease2)
        {
            yield return L10n.EventDetailInfo.TapAccessAuthorized_AuthorizedVipPermanentRelease2;
        }

        if (@event.AuthorizedVip2)
        {
            yield return L10n.EventDetailInfo.TapAccessAuthorized_AuthorizedVip2;
        }

        if (@event.AuthorizedWithDoorOpening)
        {
            yield return L10n.EventDetailInfo.TapAccessAuthorized_AuthorizedWithDoorOpening;
        }

        if (@event.AuthorizedSecondAuthorization)
        {
            yield return L10n.EventDetailInfo.TapAccessAuthorized_AuthorizedSecondAuthorization;
        }

        if (@event.AuthorizedAlarmSystem)
        {
            yield return L10n.EventDetailInfo.TapAccessAuthorized_AuthorizedAlarmSystem;
        }

        if (@event.AuthorizedAlarmSystemSwitchingRequested)
        {
            yield return L10n.EventDetailInfo.TapAccessAuthorized_AuthorizedAlarmSystemSwitchingRequested;
        }

        if (@event.AuthorizedPermanentReleaseOff)
        {
            yield return L10n.EventDetailInfo.TapAccessAuthorized_AuthorizedPermanentReleaseOff;
        }

        if (@event.AuthorizedPermanentReleaseOn)
        {
            yield return L10n.EventDetailInfo.TapAccessAuthorized_AuthorizedPermanentReleaseOn;
        }

        if (@event.AuthorizedPresenceAuthorisation)
        {
            yield return L10n.EventDetailInfo.TapAccessAuthorized_AuthorizedPresenceAuthorisation;
        }

        if (@event.AuthorizedPresenceAuthorisationRequested)
        {
            yield return L10n.EventDetailInfo.TapAccessAuthorized_AuthorizedPresenceAuthorisationRequested;
        }

        if (@event.AuthorizedPermanentRelease)
        {
            yield return L10n.EventDetailInfo.TapAccessAuthorized_AuthorizedPermanentRelease;
        }

        if (@event.AuthorizedPermanentReleaseRequested)
        {
            yield return L10n.EventDetailInfo.TapAccessAuthorized_AuthorizedPermanentReleaseRequested;
        }

        if (@event.AuthorizedSoftAntiPassBack)
        {
            // Only this key uses the OnlineComponentAccessAuthorized_ prefix; all the others use
            // TapAccessAuthorized_.
            yield return L10n.EventDetailInfo.OnlineComponentAccessAuthorized_AuthorizedSoftAntiPassBack;
        }
    }

    /// <summary>
    /// Each call adds at most one alternative with Or. Calling it for several filters therefore
    /// widens the match to rows that have any of the selected flags, and a filter value with no
    /// case leaves the predicate unchanged. The code relies on ExpressionStarter.Or updating the
    /// starter itself, since the returned expression is discarded.
    /// </summary>
    protected override void ApplyDetailFilter(
        EventDetailFilter filter,
        ExpressionStarter<EventOnlineComponentAccessAuthorized> predicate)
    {
        switch (filter)
        {
            case EventDetailFilter.TapAccessAuthorizedAuthorized:
                predicate.Or(p => p.Authorized == true);
                break;

            case EventDetailFilter.TapAccessAuthorizedEmaAuthorizedArmed:
                predicate.Or(p => p.EmaAuthorizedArmed == true);
                break;

            case EventDetailFilter.TapAccessAuthorizedEmaAuthorizedDisarmed:
                predicate.Or(p => p.EmaAuthorizedDisarmed == true);
                break;

            case EventDetailFilter.TapAccessAuthorizedAcknowledgementOnAccess:
                predicate.Or(p => p.AcknowledgementOnAccess == true);
                break;

            case EventDetailFilter.TapAccessAuthorizedAuthorizedFunc8:
                predicate.Or(p => p.AuthorizedFunc8 == true);
                break;

            case EventDetailFilter.TapAccessAuthorizedAuthorizedFunc9:
                predicate.Or(p => p.AuthorizedFunc9 == true);
                break;

            case EventDetailFilter.TapAccessAuthorizedAuthorizedVipPermanentRelease:
                predicate.Or(p => p.AuthorizedVipPermanentRelease == true);
                break;

            case EventDetailFilter.TapAccessAuthorizedAuthorizedPinInputFireDepartment:
                predicate.Or(p => p.AuthorizedPinInputFireDepartment == true);
                break;

            case EventDetailFilter.TapAccessAuthorizedAuthorizedSilentAlarmTriggeredByPincode:
                predicate.Or(p => p.AuthorizedSilentAlarmTriggeredByPincode == true);
                break;

            case EventDetailFilter.TapAccessAuthorizedAuthorizedVipPermanentRelease2:
                predicate.Or(p => p.AuthorizedVipPermanentRelease2 == true);
                break;

            case EventDetailFilter.TapAccessAuthorizedAuthorizedVip2:
                predicate.Or(p => p.AuthorizedVip2 == true);
                break;

            case EventDetailFilter.TapAccessAuthorizedAuthorizedWithDoorOpening:
                predicate.Or(p => p.AuthorizedWithDoorOpening == true);
                break;

            case EventDetailFilter.TapAccessAuthorizedAuthorizedSecondAuthorization:
                predicate.Or(p => p.AuthorizedSecondAuthorization == true);
                break;

            case EventDetailFilter.TapAccessAuthorizedAuthorizedAlarmSystem:
                predicate.Or(p => p.AuthorizedAlarmSystem == true);
                break;

            case EventDetailFilter.TapAccessAuthorizedAuthorizedAlarmSystemSwitchingRequested:
                predicate.Or(p => p.AuthorizedAlarmSystemSwitchingRequested == true);
                break;

            case EventDetailFilter.TapAccessAuthorizedAuthorizedPermanentReleaseOff:
                predicate.Or(p => p.AuthorizedPermanentReleaseOff == true);
                break;

            case EventDetailFilter.TapAccessAuthorizedAuthorizedPermanentReleaseOn:
                predicate.Or(p => p.AuthorizedPermanentReleaseOn == true);
                break;

            case EventDetailFilter.TapAccessAuthorizedAuthorizedPresenceAuthorisation:
                predicate.Or(p => p.AuthorizedPresenceAuthorisation == true);
                break;

            case EventDetailFilter.TapAccessAuthorizedAuthorizedPresenceAuthorisationRequested:
                predicate.Or(p => p.AuthorizedPresenceAuthorisationRequested == true);
                break;

            case EventDetailFilter.TapAccessAuthorizedAuthorizedPermanentRelease:
                predicate.Or(p => p.AuthorizedPermanentRelease == true);
                break;

            case EventDetailFilter.TapAccessAuthorizedAuthorizedPermanentReleaseRequested:
                predicate.Or(p => p.AuthorizedPermanentReleaseRequested == true);
                break;

            // The enum member carries an OnlineComponentTap prefix, but it still maps to the
            // AuthorizedSoftAntiPassBack flag.
            case EventDetailFilter.OnlineComponentTapAccessAuthorizedAuthorizedSoftAntiPassBack:
                predicate.Or(p => p.AuthorizedSoftAntiPassBack == true);
                break;
        }
    }
}
