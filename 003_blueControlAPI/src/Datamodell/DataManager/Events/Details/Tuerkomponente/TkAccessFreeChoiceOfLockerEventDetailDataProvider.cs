/*
 * Builds the detail data for "access with free choice of locker" events, the Access id with code
 * 4, by overriding hooks of BaseEventDetailDataProvider. FillRelaisbezeichnungAsync copies a relay
 * name from the actuator manager onto the event. GetDetailInfoLocalizationPlaceholders turns the
 * flags of one detail row into an ordered list of localized texts. ApplyDetailFilter turns one
 * selected filter into an OR-clause on a LinqKit predicate. Most filter cases repeat the condition
 * under which the matching placeholder is added, so a maintainer changing one side should check
 * the other.
 */
using blueControlAPI.Interface.General;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DTO.Events.Details;
using System.Linq.Expressions;
using LinqKit;
using blueControlAPI.Interface.DataManager;

namespace blueControlAPI.Datamodell.DataManager.Events.Details.Tuerkomponente;

/// <summary>
/// The constructor only forwards apiEnvironment to the base class, which exposes it as
/// ApiEnvironment for service lookup in FillRelaisbezeichnungAsync.
/// </summary>
public class TkAccessFreeChoiceOfLockerEventDetailDataProvider(IApiEnvironment apiEnvironment) : BaseEventDetailDataProvider<EventTkAccessFreeChoiceOfLocker>(apiEnvironment)
{
    private const EventId ResponsibleForEventId = EventId.Access;
    /// <summary>
    /// Together with ResponsibleForEventId, this names the single (event id, code) pair this
    /// provider claims.
    /// </summary>
    private const int ResponsibleForEventCode = 4;

    /// <summary>
    /// Built once per type: one entry whose set holds one code, so the provider answers for
    /// Access/4 only; further codes for the same id would be added to this set.
    /// </summary>
    private static readonly IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEvents
        = new Dictionary<EventId, IReadOnlySet<int>>
        {
            [ResponsibleForEventId] = new HashSet<int>
            {
                ResponsibleForEventCode,
            },
        };

    /// <summary>
    /// Returns the same static map on every call rather than building a new one.
    /// </summary>
    public override IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEventIdsAndCodes => ResponsibleForEvents;

    public override async Task FillRelaisbezeichnungAsync(Event @event)
    {
        // The pattern `is not > 0` is true when Tuerkomponente is null, AnzahlAktoren is null, or
        // the count is zero or negative; in all these cases Relaisbezeichnung is left as it was.
        // For example, a count of 0 returns here, and a count of 2 goes on. Past this check
        // Tuerkomponente is known to be non-null.
        if (@event.Tuerkomponente?.AnzahlAktoren is not > 0) return;

        // The manager is resolved on each call rather than held in a field.
        var aktorenManager = ApiEnvironment.ResolveService<IAktorenManager>();

        // If no actuator is found or it has no Bezeichnung, an empty string is stored, so the
        // property ends up non-null once a component with actuators is present.
        @event.Relaisbezeichnung = (await aktorenManager.GetByTuerkomponenteIdAsync(@event.Tuerkomponente.Id))?.Bezeichnung ?? "";
    }

    /// <summary>
    /// Gives the base class an expression tree that maps a detail row to the id of the event it
    /// belongs to.
    /// </summary>
    protected override Expression<Func<EventTkAccessFreeChoiceOfLocker, long>> GetEventIdSelector()
    {
        return e => e.EventId;
    }

    /// <summary>
    /// Texts are returned in the order they are added: UTC validity, medium validity, block flags,
    /// the locking verdict, bolt position, door flags, auto flags, power adapter, mode, then the
    /// occupation limits. The row is dereferenced right away with `!`, so callers must pass a
    /// non-null row.
    /// </summary>
    protected override IEnumerable<string> GetDetailInfoLocalizationPlaceholders(EventTkAccessFreeChoiceOfLocker? access)
    {
        List<string> placeholders = [];

        if (!access!.UtcValid)
        {
            placeholders.Add(Resources.Localization.L10n.EventDetailInfo.UTC_Zeit_ungueltig);
        }

        // Medium validity is only reported for a non-anonymous access with a known identification
        // medium that was not triggered by AutoLock or AutoOpen.
        if (access is { AnonymeProtokollierung: false } && access.IdentmediumId.HasValue && !access.AutoLock && !access.AutoOpen)
        {
            placeholders.Add(access.AccessMediumValid
                ? Resources.Localization.L10n.EventDetailInfo.Schliessmedium_zeitlich_gueltig
                : Resources.Localization.L10n.EventDetailInfo.Schliessmedium_zeitlich_ungueltig);
        }

        // Unlike the validity check above, the block flags are reported even when AutoLock or
        // AutoOpen is set.
        if (access is { AnonymeProtokollierung: false } && access.IdentmediumId.HasValue && access.LockBitDoorComponent)
        {
            placeholders.Add(Resources.Localization.L10n.EventDetailInfo.Schliessmedium_gesperrt_Sperrliste);
        }

        if (access is { AnonymeProtokollierung: false } && access.IdentmediumId.HasValue && access.LockBitAccessMedium)
        {
            placeholders.Add(Resources.Localization.L10n.EventDetailInfo.Schliessmedium_gesperrt_Header);
        }
        
        // For a personal, manual access, a set door flag adds both freie_Schrankwahl and, through
        // the else-if, berechtigte_Schliessung. With both door flags clear,
        // unberechtigte_Schliessung is added only if there is a reason for denial. Example:
        // DoorWillBeClosed true gives both texts. Both flags false with MaxOccupationsReached true
        // gives only unberechtigte_Schliessung. Both false with no reason adds nothing.
        if (access is { AnonymeProtokollierung: false } && access.IdentmediumId.HasValue && !access.AutoLock && !access.AutoOpen)
        {
            // if a free locker choice was performed
            if (access.DoorWillBeClosed || access.DoorWillBeOpened)
            {
                placeholders.Add(Resources.Localization.L10n.EventDetailInfo.freie_Schrankwahl);
            }

            // "Unberechtigte Schließung" event
            if (access is { DoorWillBeOpened: false, DoorWillBeClosed: false } &&
                (!access.AccessMediumValid ||
                access.LockBitAccessMedium || access.LockBitDoorComponent ||
                access.MaxOccupationsReached || access.MaxGroupOccupationsReached))
            {
                placeholders.Add(Resources.Localization.L10n.EventDetailInfo.unberechtigte_Schliessung);
            }

            // "Berechtigte Schließung" event
            else if (access.DoorWillBeOpened || access.DoorWillBeClosed)
            {
                placeholders.Add(Resources.Localization.L10n.EventDetailInfo.berechtigte_Schliessung);
            }
        }

        // There is no default branch, so a BoltPosition value not listed here adds no text.
        switch (access.BoltPosition)
        {
            case EventTkAccessFreeChoiceOfLockerDTO.BoltPositions.Open:
                placeholders.Add(Resources.Localization.L10n.EventDetailInfo.FreeChoiceOfLocker_BoltPositionOpen);
                break;
            case EventTkAccessFreeChoiceOfLockerDTO.BoltPositions.Closed:
                placeholders.Add(Resources.Localization.L10n.EventDetailInfo.FreeChoiceOfLocker_BoltPositionClosed);
                break;
            case EventTkAccessFreeChoiceOfLockerDTO.BoltPositions.Unknown:
                placeholders.Add(Resources.Localization.L10n.EventDetailInfo.FreeChoiceOfLocker_BoltPositionUnknown);
                break;
        }

        // The door and auto flags below are reported for every row, anonymous or not, so a manual
        // access that opens the door shows both freie_Schrankwahl and this text.
        if (access.DoorWillBeOpened)
        {
            placeholders.Add(Resources.Localization.L10n.EventDetailInfo.FreeChoiceOfLocker_DoorWillBeOpened);
        }

        if (access.DoorWillBeClosed)
        {
            placeholders.Add(Resources.Localization.L10n.EventDetailInfo.FreeChoiceOfLocker_DoorWillBeClosed);
        }

        if (access.AutoOpen)
        {
            placeholders.Add(Resources.Localization.L10n.EventDetailInfo.FreeChoiceOfLocker_AutoOpen);
        }

        if (access.AutoLock)
        {
            placeholders.Add(Resources.Localization.L10n.EventDetailInfo.FreeChoiceOfLocker_AutoLock);
        }

        if (access.PowerAdapter)
        {
            placeholders.Add(Resources.Localization.L10n.EventDetailInfo.Poweradapter);
        }

        // As with the bolt position, a Mode value outside the listed cases adds no text.
        switch (access.Mode)
        {
            case EventTkAccessFreeChoiceOfLockerDTO.Modes.Disabled:
                placeholders.Add(Resources.Localization.L10n.EventDetailInfo.FreeChoiceOfLocker_ModeDisabled);
                break;
            case EventTkAccessFreeChoiceOfLockerDTO.Modes.Standard:
                placeholders.Add(Resources.Localization.L10n.EventDetailInfo.FreeChoiceOfLocker_ModeStandard);
                break;
            case EventTkAccessFreeChoiceOfLockerDTO.Modes.AutoLockFixedTime:
                placeholders.Add(Resources.Localization.L10n.EventDetailInfo.FreeChoiceOfLocker_ModeAutoLockFixedTime);
                break;
            case EventTkAccessFreeChoiceOfLockerDTO.Modes.AutoLockRelativeTime:
                placeholders.Add(Resources.Localization.L10n.EventDetailInfo.FreeChoiceOfLocker_ModeAutoLockRelativeTime);
                break;
            case EventTkAccessFreeChoiceOfLockerDTO.Modes.AutoOpenFixedTime:
                placeholders.Add(Resources.Localization.L10n.EventDetailInfo.FreeChoiceOfLocker_ModeAutoOpenFixedTime);
                break;
            case EventTkAccessFreeChoiceOfLockerDTO.Modes.AutoOpenRelativeTime:
                placeholders.Add(Resources.Localization.L10n.EventDetailInfo.FreeChoiceOfLocker_ModeAutoOpenRelativeTime);
                break;
            case EventTkAccessFreeChoiceOfLockerDTO.Modes.Undefined:
                placeholders.Add(Resources.Localization.L10n.EventDetailInfo.FreeChoiceOfLocker_ModeUndefined);
                break;
        }

        // The occupation limits are listed on their own, whether or not they also led to
        // unberechtigte_Schliessung above.
        if (access.MaxOccupationsReached)
        {
            placeholders.Add(Resources.Localization.L10n.EventDetailInfo.FreeChoiceOfLocker_MaxOccupationsReached);
        }
        
        if (access.MaxGroupOccupationsReached)
        {
            placeholders.Add(Resources.Localization.L10n.EventDetailInfo.FreeChoiceOfLocker_MaxGroupOccupationsReached);
        }

        return placeholders;
    }

    /// <summary>
    /// Each call adds one clause with ExpressionStarter.Or, which updates the starter in place, so
    /// the returned expression need not be kept. Calling this for several filters yields rows that
    /// match any of them. A filter value with no case leaves the predicate unchanged. The lambdas
    /// are expression trees, so they must stay translatable by the query provider.
    /// </summary>
    protected override void ApplyDetailFilter(EventDetailFilter filter,
        ExpressionStarter<EventTkAccessFreeChoiceOfLocker> predicate)
    {
        switch (filter)
        {
            case EventDetailFilter.UtcZeitUngueltig:
                predicate.Or(p => !p.UtcValid);
                break;

            case EventDetailFilter.SchliessmediumZeitlichGueltig:
                // `IdentmediumId != null` is the query form of the HasValue test used for the
                // placeholders.
                predicate.Or(p => !p.AnonymeProtokollierung && p.IdentmediumId != null && p.AccessMediumValid);
                break;

            case EventDetailFilter.SchliessmediumZeitlichUngueltig:
                predicate.Or(p => !p.AnonymeProtokollierung && p.IdentmediumId != null && !p.AccessMediumValid);
                break;

            case EventDetailFilter.SchliessmediumGesperrtHeader:
                predicate.Or(p => !p.AnonymeProtokollierung && p.IdentmediumId != null && p.LockBitAccessMedium);
                break;
                
            case EventDetailFilter.SchliessmediumGesperrtSperrliste:
                predicate.Or(p => !p.AnonymeProtokollierung && p.IdentmediumId != null && p.LockBitDoorComponent);
                break;

            // Both filter values share one clause, which matches the condition under which
            // freie_Schrankwahl and berechtigte_Schliessung are added together.
            case EventDetailFilter.FreieSchrankwahl:
            case EventDetailFilter.BerechtigteSchliessungAktor1:
                predicate.Or(p =>
                    !p.AnonymeProtokollierung && p.IdentmediumId != null &&
                    !p.AutoLock && !p.AutoOpen &&
                    (p.DoorWillBeOpened || p.DoorWillBeClosed));
                break;

            case EventDetailFilter.UnberechtigteSchliessungAktor1:
                // This repeats the unberechtigte_Schliessung condition, including the explicit
                // requirement that both door flags are clear.
                predicate.Or(p =>
                    !p.AnonymeProtokollierung && p.IdentmediumId != null &&
                    !p.AutoLock && !p.AutoOpen &&
                    !p.DoorWillBeOpened && !p.DoorWillBeClosed &&
                    (!p.AccessMediumValid || p.LockBitAccessMedium ||
                     p.LockBitDoorComponent ||
                     p.MaxOccupationsReached || p.MaxGroupOccupationsReached));
                break;
            
            case EventDetailFilter.FreeChoiceOfLockerBoltPositionOpen:
                // The bolt-position and mode filters compare the enum value directly, as the
                // placeholder switches do.
                predicate.Or(p => p.BoltPosition == EventTkAccessFreeChoiceOfLockerDTO.BoltPositions.Open);
                break;
            
            case EventDetailFilter.FreeChoiceOfLockerBoltPositionClosed:
                predicate.Or(p => p.BoltPosition == EventTkAccessFreeChoiceOfLockerDTO.BoltPositions.Closed);
                break;
            
            case EventDetailFilter.FreeChoiceOfLockerBoltPositionUnknown:
                predicate.Or(p => p.BoltPosition == EventTkAccessFreeChoiceOfLockerDTO.BoltPositions.Unknown);
                break;

            case EventDetailFilter.FreeChoiceOfLockerDoorWillBeOpened:
                // The door, auto and power-adapter filters test the bare flag, without the
                // anonymity or medium conditions, matching how those placeholders are added.
                predicate.Or(p => p.DoorWillBeOpened);
                break;

            case EventDetailFilter.FreeChoiceOfLockerDoorWillBeClosed:
                predicate.Or(p => p.DoorWillBeClosed);
                break;

            case EventDetailFilter.FreeChoiceOfLockerAutoOpen:
                predicate.Or(p => p.AutoOpen);
                break;

            case EventDetailFilter.FreeChoiceOfLockerAutoLock:
                predicate.Or(p => p.AutoLock);
                break;

            case EventDetailFilter.Poweradapter:
                predicate.Or(p => p.PowerAdapter == true);
                break;

            case EventDetailFilter.FreeChoiceOfLockerModeDisabled:
                predicate.Or(p => p.Mode == EventTkAccessFreeChoiceOfLockerDTO.Modes.Disabled);
                break;

            case EventDetailFilter.FreeChoiceOfLockerModeStandard:
                predicate.Or(p => p.Mode == EventTkAccessFreeChoiceOfLockerDTO.Modes.Standard);
                break;

            case EventDetailFilter.FreeChoiceOfLockerModeAutoLockFixedTime:
                predicate.Or(p => p.Mode == EventTkAccessFreeChoiceOfLockerDTO.Modes.AutoLockFixedTime);
                break;

            case EventDetailFilter.FreeChoiceOfLockerModeAutoLockRelativeTime:
                predicate.Or(p => p.Mode == EventTkAccessFreeChoiceOfLockerDTO.Modes.AutoLockRelativeTime);
                break;

            case EventDetailFilter.FreeChoiceOfLockerModeAutoOpenFixedTime:
                predicate.Or(p => p.Mode == EventTkAccessFreeChoiceOfLockerDTO.Modes.AutoOpenFixedTime);
                break;
            
            case EventDetailFilter.FreeChoiceOfLockerModeAutoOpenRelativeTime:
                predicate.Or(p => p.Mode == EventTkAccessFreeChoiceOfLockerDTO.Modes.AutoOpenRelativeTime);
                break;
            case EventDetailFilter.FreeChoiceOfLockerModeUndefined:
                predicate.Or(p => p.Mode == EventTkAccessFreeChoiceOfLockerDTO.Modes.Undefined);
                break;
            
            case EventDetailFilter.FreeChoiceOfLockerMaxOccupationsReached:
                // Like their placeholders, the occupation-limit filters match regardless of
                // anonymity, medium or door flags.
                predicate.Or(p => p.MaxOccupationsReached);
                break;
            
            case EventDetailFilter.FreeChoiceOfLockerMaxGroupOccupationsReached:
                predicate.Or(p => p.MaxGroupOccupationsReached);
                break;
        }
    }
}
