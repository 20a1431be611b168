/*
 * Builds the detail view of online-component "access blocked" events. It routes both the TAP and
 * the ZKZ AccessBlocked codes to one provider. It fills the relay label for door components with
 * more than one actor. It turns each set blocked-reason flag on a detail row into a localization
 * placeholder, and adds an OR condition to a filter predicate for each selected detail filter. The
 * base class gets the detail type through its generic argument, and reads the parent event id
 * through the selector this class supplies.
 */
using System.Linq.Expressions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.DataManager.Events.Details;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Resources.Localization;
using LinqKit;

namespace blueControlAPI.Datamodell.DataManager.Events.Details.OnlineComponent.AccessBlocked;

/// <summary>
/// The primary-constructor parameter is passed straight to the base class, and the class reads it
/// back through ApiEnvironment instead of keeping its own copy.
/// </summary>
public class OnlineComponentAccessBlockedEventDetailDataProvider(IApiEnvironment apiEnvironment) : BaseEventDetailDataProvider<EventOnlineComponentAccessBlocked>(apiEnvironment)
{
    /// <summary>
    /// The map is static and built once, so every instance exposes the same sets. Each key is an
    /// event family, and each value holds the codes this provider answers for within that family.
    /// </summary>
    private static readonly IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEvents = new Dictionary<EventId, IReadOnlySet<int>>
    {
        { EventId.TapEvents, new HashSet<int>
        {
            (int)TapEventCode.AccessBlocked
        } },
        { EventId.ZkzEvents, new HashSet<int>
        {
            (int)ZkzEventCode.AccessBlocked
        } }
    };
    /// <summary>
    /// Returns the shared static map rather than building a new one, so callers must not rely on
    /// getting a fresh instance.
    /// </summary>
    public override IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEventIdsAndCodes => ResponsibleForEvents;

    /// <summary>
    /// Overwrites Relaisbezeichnung only when the component has several actors. In every other case
    /// the property is left exactly as the caller passed it in, not cleared.
    /// </summary>
    public override async Task FillRelaisbezeichnungAsync(Event @event)
    {
        // The negated relational pattern returns early when Tuerkomponente is null, when
        // AnzahlAktoren is null, or when the count is 1 or less. For example, a count of 1 returns
        // here, and a count of 2 goes on to the lookup.
        if (@event.Tuerkomponente?.AnzahlAktoren is not > 1) return;

        var aktorenManager = ApiEnvironment.ResolveService<IAktorenManager>();
        // Tuerkomponente cannot be null here, because the pattern above only lets non-null
        // components with a count above 1 through. The lookup is always made with the fixed second
        // argument 1.
        var aktor = await aktorenManager.GetByTuerkomponenteIdAsync(@event.Tuerkomponente.Id, 1);
        // When no actor is found, the label becomes an empty string rather than null.
        @event.Relaisbezeichnung = aktor?.Bezeichnung ?? string.Empty;
    }

    /// <summary>
    /// Hands the base class an expression that reads the parent event id from a detail row. Being
    /// an expression tree rather than a delegate, it can be translated into a query.
    /// </summary>
    protected override Expression<Func<EventOnlineComponentAccessBlocked, long>> GetEventIdSelector() => eventDetail => eventDetail.EventId;

    /// <summary>
    /// This is a lazy iterator, so nothing is evaluated until the caller enumerates it. It yields
    /// one placeholder per true flag, in the fixed order below. For example, a row with only
    /// LockedMissingAuthorization and LockedInvalidTime set yields two entries, in that order. A
    /// row with no flags set yields an empty sequence. The keys come from the TapAccessBlocked set,
    /// the OnlineComponentAccessBlocked set, or general keys.
    /// </summary>
    protected override IEnumerable<string> GetDetailInfoLocalizationPlaceholders(EventOnlineComponentAccessBlocked @event)
    {
        if (@event.LockedMissingAuthorization)
        {
            yield return L10n.EventDetailInfo.TapAccessBlocked_LockedMissingAuthorization;
        }

        if (@event.LockedHardAntiPassBack)
        {
            yield return L10n.EventDetailInfo.OnlineComponentAccessBlocked_LockedHardAntiPassBack;
        }

        if (@event.LockedPermanentClosure)
        {
            yield return L10n.EventDetailInfo.TapAccessBlocked_LockedPermanentClosure;
        }

        if (@event.LockedInvalidPinCode3Times)
        {
            yield return L10n.EventDetailInfo.TapAccessBlocked_LockedInvalidPinCode3Times;
        }

        if (@event.LockedWrongSystemNumber)
        {
            yield return L10n.EventDetailInfo.TapAccessBlocked_LockedWrongSystemNumber;
        }

        if (@event.LockedWrongVersionOnIdMedium)
        {
            yield return L10n.EventDetailInfo.TapAccessBlocked_LockedWrongVersionOnIdMedium;
        }

        if (@event.LockedTimedAntiPassBack)
        {
            yield return L10n.EventDetailInfo.OnlineComponentAccessBlocked_LockedTimedAntiPassBack;
        }

        if (@event.LockedNoMasterRecordExists)
        {
            yield return L10n.EventDetailInfo.TapAccessBlocked_LockedNoMasterRecordExists;
        }

        if (@event.LockedInvalidTimeProfile)
        {
            yield return L10n.EventDetailInfo.TapAccessBlocked_LockedInvalidTimeProfile;
        }

        if (@event.LockedInvalidTimeProfileActor1)
        {
            yield return L10n.EventDetailInfo.OnlineComponentAccessBlocked_LockedInvalidTimeProfileActor1;
        }

        if (@event.LockedInvalidTimeProfileActor2)
        {
            yield return L10n.EventDetailInfo.OnlineComponentAccessBlocked_LockedInvalidTimeProfileActor2;
        }

        if (@event.LockedInvalidPinCode1Time)
        {
            yield return L10n.EventDetailInfo.TapAccessBlocked_LockedInvalidPinCode1Time;
        }

        if (@event.LockedInvalidValidFrom)
        {
            yield return L10n.EventDetailInfo.TapAccessBlocked_LockedInvalidValidFrom;
        }

        if (@event.LockedInvalidValidTo)
        {
            yield return L10n.EventDetailInfo.TapAccessBlocked_LockedInvalidValidTo;
        }

        // These two flags use general keys, EMA_Alarm here and Schliessmedium_gesperrt_Header
        // below, instead of AccessBlocked-specific texts.
        if (@event.LockedAlarmSystemActivated)
        {
            yield return L10n.EventDetailInfo.EMA_Alarm;
        }

        if (@event.LockedValidFromActor1)
        {
            yield return L10n.EventDetailInfo.OnlineComponentAccessBlocked_LockedValidFromActor1;
        }

        if (@event.LockedValidFromActor2)
        {
            yield return L10n.EventDetailInfo.OnlineComponentAccessBlocked_LockedValidFromActor2;
        }

        if (@event.LockedValidFromTransponder)
        {
            yield return L10n.EventDetailInfo.TapAccessBlocked_LockedValidFromTransponder;
        }

        if (@event.LockedValidToActor1)
        {
            yield return L10n.EventDetailInfo.OnlineComponentAccessBlocked_LockedValidToActor1;
        }

        if (@event.LockedValidToActor2)
        {
            yield return L10n.EventDetailInfo.OnlineComponentAccessBlocked_LockedValidToActor2;
        }

        if (@event.LockedValidToTransponder)
        {
            yield return L10n.EventDetailInfo.TapAccessBlocked_LockedValidToTransponder;
        }

        if (@event.LockedFlagTransponder)
        {
            yield return L10n.EventDetailInfo.Schliessmedium_gesperrt_Header;
        }

        if (@event.LockedInvalidTime)
        {
            yield return L10n.EventDetailInfo.TapAccessBlocked_LockedInvalidTime;
        }

        if (@event.LockedUndefValue)
        {
            yield return L10n.EventDetailInfo.TapAccessBlocked_LockedUndefValue;
        }
    }

    /// <summary>
    /// Called once for each selected filter. ExpressionStarter.Or updates the starter in place,
    /// which is why its return value can be ignored. Because every case ORs a condition, selecting
    /// more filters widens the match rather than narrowing it. Any filter value without a case
    /// leaves the predicate unchanged.
    /// </summary>
    protected override void ApplyDetailFilter(EventDetailFilter filter, ExpressionStarter<EventOnlineComponentAccessBlocked> predicate)
    {
        switch (filter)
        {
            case EventDetailFilter.TapAccessBlockedLockedMissingAuthorization:
                predicate.Or(p => p.LockedMissingAuthorization == true);
                break;
            case EventDetailFilter.OnlineComponentAccessBlockedLockedHardAntiPassBack:
                predicate.Or(p => p.LockedHardAntiPassBack == true);
                break;
            case EventDetailFilter.TapAccessBlockedLockedPermanentClosure:
                predicate.Or(p => p.LockedPermanentClosure == true);
                break;
            case EventDetailFilter.TapAccessBlockedLockedWrongSystemNumber:
                predicate.Or(p => p.LockedWrongSystemNumber == true);
                break;
            case EventDetailFilter.TapAccessBlockedLockedWrongVersionOnIdMedium:
                predicate.Or(p => p.LockedWrongVersionOnIdMedium == true);
                break;
            case EventDetailFilter.OnlineComponentAccessBlockedLockedTimedAntiPassBack:
                predicate.Or(p => p.LockedTimedAntiPassBack == true);
                break;
            case EventDetailFilter.TapAccessBlockedLockedNoMasterRecordExists:
                predicate.Or(p => p.LockedNoMasterRecordExists == true);
                break;
            case EventDetailFilter.TapAccessBlockedLockedInvalidPinCode1Time:
                predicate.Or(p => p.LockedInvalidPinCode1Time == true);
                break;
            case EventDetailFilter.TapAccessBlockedLockedInvalidPinCode3Times:
                predicate.Or(p => p.LockedInvalidPinCode3Times == true);
                break;
            case EventDetailFilter.TapAccessBlockedLockedInvalidTimeProfile:
                predicate.Or(p => p.LockedInvalidTimeProfile == true);
                break;
            case EventDetailFilter.OnlineComponentAccessBlockedLockedInvalidTimeProfileActor1:
                predicate.Or(p => p.LockedInvalidTimeProfileActor1 == true);
                break;
            case EventDetailFilter.OnlineComponentAccessBlockedLockedInvalidTimeProfileActor2:
                predicate.Or(p => p.LockedInvalidTimeProfileActor2 == true);
                break;
            case EventDetailFilter.TapAccessBlockedLockedInvalidTime:
                predicate.Or(p => p.LockedInvalidTime == true);
                break;
            case EventDetailFilter.TapAccessBlockedLockedInvalidValidFrom:
                predicate.Or(p => p.LockedInvalidValidFrom == true);
                break;
            case EventDetailFilter.TapAccessBlockedLockedInvalidValidTo:
                predicate.Or(p => p.LockedInvalidValidTo == true);
                break;
            case EventDetailFilter.OnlineComponentAccessBlockedLockedValidFromActor1:
                predicate.Or(p => p.LockedValidFromActor1 == true);
                break;
            case EventDetailFilter.OnlineComponentAccessBlockedLockedValidFromActor2:
                predicate.Or(p => p.LockedValidFromActor2 == true);
                break;
            case EventDetailFilter.TapAccessBlockedLockedValidFromTransponder:
                predicate.Or(p => p.LockedValidFromTransponder == true);
                break;
            case EventDetailFilter.OnlineComponentAccessBlockedLockedValidToActor1:
                predicate.Or(p => p.LockedValidToActor1 == true);
                break;
            case EventDetailFilter.OnlineComponentAccessBlockedLockedValidToActor2:
                predicate.Or(p => p.LockedValidToActor2 == true);
                break;
            case EventDetailFilter.TapAccessBlockedLockedValidToTransponder:
                predicate.Or(p => p.LockedValidToTransponder == true);
                break;
            case EventDetailFilter.TapAccessBlockedLockedUndefValue:
                predicate.Or(p => p.LockedUndefValue == true);
                break;
        }
    }
}
