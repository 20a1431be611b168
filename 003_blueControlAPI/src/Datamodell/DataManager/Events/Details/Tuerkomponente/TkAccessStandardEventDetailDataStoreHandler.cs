/*
 * Persists the standard access detail of a door component event as an EventTkAccessStandard row
 * and raises a clock alarm when the component reports an invalid local or UTC time. Two entry
 * paths build the same row: the base-class override reads an AccessStandardEvent, and
 * StoreVnAccessStandardPayloadAsync reads the AccessStandard payload of a TransponderEvent. Both
 * paths run the same steps in the same order: alarm check, medium classification, Event mutation,
 * actuation-side inversion, early exit for media with event logging disabled, then the detail
 * insert. Mutations to the Event happen before the early exit, so they stay even when no detail
 * row is written.
 */
using System.Collections.Frozen;
using System.Diagnostics.CodeAnalysis;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using static blueControlAPI.WhComm.Bxp.TkAccessEvent.Types;
using Microsoft.EntityFrameworkCore;
using AccessStandardTkEvent = blueControlAPI.WhComm.Events.TransponderEvent.Types.AccessStandard;

namespace blueControlAPI.Datamodell.DataManager.Events.Details.Tuerkomponente;

/// <summary>
/// Speichert das Detail <see cref="AccessStandardEvent"/> in <see cref="EventTkAccessStandard"/>.
/// </summary>
/// <param name="apiEnvironment">Das API-Environment.</param>
public class TkAccessStandardEventDetailDataStoreHandler(IApiEnvironment apiEnvironment) : BaseEventDetailDataStoreHandler<AccessStandardEvent>(apiEnvironment)
{
    /// <summary>
    /// Routes only EventId.Access with code 1 to this handler. The const fields declared below can
    /// be used here because constants are compile-time values and do not depend on static
    /// initialization order.
    /// </summary>
    private static readonly IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEvents = new Dictionary<EventId, IReadOnlySet<int>>()
    {
        {ResponsibleForEventId, new HashSet<int> { ResponsibleForEventCode }}
    };

    /// <summary>
    /// Component types whose reported actuation side is flipped before storing. Be61 is handled
    /// separately because it is flipped only when installed on side "B".
    /// </summary>
    private static readonly FrozenSet<BatterietypDTO.ComponentType> BetaetigungsSeiteInvertierenFuerKomponente = new HashSet<BatterietypDTO.ComponentType>
        {
            BatterietypDTO.ComponentType.Be01,
            BatterietypDTO.ComponentType.Be11,
            BatterietypDTO.ComponentType.Be21,
            BatterietypDTO.ComponentType.Be2115,
        }.ToFrozenSet();

    private const EventId ResponsibleForEventId = EventId.Access;

    private const int ResponsibleForEventCode = 1;

    /// <summary>
    /// Stellt die eindeutigen Identifikationsschlüssel für jedes Event bereit, für das der Handler zuständig ist, zusammen mit dem entsprechenden Ereigniscodemsgtype.
    /// </summary>
    public override IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEventIdsAndCodes => ResponsibleForEvents;

    /// <summary>
    /// Services are resolved once per handler instance from the API environment and shared by both
    /// store paths.
    /// </summary>
    private readonly TimeProvider _timeProvider = apiEnvironment.ResolveService<TimeProvider>();

    private readonly IAlarmeManager _alarmManager = apiEnvironment.ResolveService<IAlarmeManager>();

    private readonly IEventTkAccessStandardDataManager _manager = apiEnvironment.ResolveService<IEventTkAccessStandardDataManager>();

    /// <summary>
    /// Speichert den Komponentenstatus in der Datenbank.<br/>
    /// Sofern die empfangene Uhrzeit nicht valide ist, wird eine Uhr-Alarms ausgelöst.
    /// </summary>
    /// <param name="event">Das Event zu dem das Detail gespeichert werden soll.</param>
    /// <param name="accessEvent">Die empfangenen <see cref="AccessStandardEvent"/> Details.</param>
    /// <param name="apiDbContext">Der Datenbankcontext für das Lesen und Auslösen von Datenbankoperationen.</param>
    /// <param name="tuerkomponenteId">Die Tür- bzw. Wandterminalkomponenten-Id.</param>
    /// <returns>True wird zurückgegeben wenn das Event reamt verarbeitet werden darf (kein Identmedium oder Identmedium gefunden und Eventlog nicht deaktiviert)</returns>
    protected override async Task<bool> StoreEventDetailsAsync(Event @event, AccessStandardEvent accessEvent, ApiDbContext apiDbContext, long? tuerkomponenteId, EventIdentmediumInfo eventIdentmediumInfo)
    {
        // Returns true when the detail row was added, and false when the identification medium
        // exists but has event logging disabled.
        var accessInfo = accessEvent.AccessInfo;

        // The alarm is keyed to the loaded Tuerkomponente navigation's Id, not the
        // tuerkomponenteId parameter. If the navigation is not loaded, no clock alarm is raised.
        if (@event.Tuerkomponente is not null)
        {
            await GenerateAlarmForAccessEventIfNeededAsync(accessInfo.TimeLocalValid, accessInfo.TimeUtcValid, @event.Tuerkomponente.Id);
        }

        // Both classifications come from the received medium id. The auto-reset check also uses
        // the attempt count, and either result later suppresses the medium id in the stored row.
        var anonymeProtokollierung = EventTkAccessStandardDataManager.IsAnonymeProtokollierungEvent(accessEvent.AccessMediumId);
        var autoDauerfreigabeReset = EventTkAccessStandardDataManager.IsAutoDauerfreigabeUmschaltungEvent(accessEvent.AccessMediumId, accessEvent.NumberOfAccessAttempts);

        // A non-positive attempt count or an auto-reset event stores null. For example, 0 attempts
        // gives null, 5 attempts gives 5, and 5 attempts flagged as auto-reset gives null.
        @event.AnzahlSchliessungen = accessEvent.NumberOfAccessAttempts is <= 0 || autoDauerfreigabeReset ? null : accessEvent.NumberOfAccessAttempts;

        if (autoDauerfreigabeReset)
        {
            @event.Berechtigt = null;
            @event.SchliessmediumId = null; // im Event ist bei AutoDauerfreigabe-Umschaltung keine Information vom Kommissionierwert
        }

        // && binds tighter than ||, so inversion applies to any type in the set, or to Be61 only
        // on side "B". A missing component or a null type means no inversion.
        var invertiereSeiteBetaetigung = @event.Tuerkomponente?.KomponentenTyp is { } komponentenTyp && (BetaetigungsSeiteInvertierenFuerKomponente.Contains(komponentenTyp) || komponentenTyp == BatterietypDTO.ComponentType.Be61 && @event.Tuerkomponente.InstallationSide == "B");

        // This exit comes after the alarm and the Event mutations above, so those remain in effect
        // while no detail row is stored.
        if (eventIdentmediumInfo.Case is EventIdentmediumInfo.IdentmediumCase.ExistingWithEventLoggingDisabled) return false;

        // The new row links to the Event both by navigation and by EventId. Every flag is copied
        // unchanged except the medium id, the attempt count, the booking flag (negated from "not
        // completed") and the actuation side.
        var dbEvent = new EventTkAccessStandard
        {
            Event = @event,
            EventId = @event.Id,
            SchliessmediumId = anonymeProtokollierung || autoDauerfreigabeReset ? null : accessEvent.AccessMediumId,
            Aktor1ExpliziteSperrung = accessInfo.Actor1Status.ExpliziteSperrung,
            Aktor1Freigegeben = accessInfo.Actor1Status.Freigabe,
            Aktor1ImpliziteSperrung = accessInfo.Actor1Status.ImpliziteSperrung,
            Aktor2ExpliziteSperrung = accessInfo.Actor2Status.ExpliziteSperrung,
            Aktor2Freigegeben = accessInfo.Actor2Status.Freigabe,
            Aktor2ImpliziteSperrung = accessInfo.Actor2Status.ImpliziteSperrung,
            AnonymeProtokollierung = anonymeProtokollierung,
            AnzahlSchliessungen = @event.AnzahlSchliessungen,
            AufbuchVorgangAbgeschlossen = !accessInfo.AufbuchvorgangNotCompleted,
            AutoDfgUmschaltung = autoDauerfreigabeReset,
            DFGAktiviert = accessInfo.DfgActivated,
            DFGDeaktiviert = accessInfo.DfgDeactivated,
            EMADeaktiviert = accessInfo.EmaDisarmed,
            EMAaktivUndKeinZutritt = accessInfo.EmaIsArmed,
            EMAaktiviert = accessInfo.EmaArmed,
            EMAmeldetAlarm = accessInfo.EmaAlarm,
            FehlerBeiTransAusfuehrung = accessInfo.ErrorTransVorBerechtigung,
            ImpliziteSperrung = accessInfo.ImpliziteSperrung,
            IsLokaleZeitGueltig = accessInfo.TimeLocalValid,
            IsSchliessmediumZeitGueltig = accessInfo.ZeitlichGueltig,
            IsUTCZeitGueltig = accessInfo.TimeUtcValid,
            PinFalschEingegeben = accessInfo.PinIncorrect,
            PoweradapterSchliessung = accessInfo.Poweradapter,
            SchliessungMitFreierSchrankWahl = accessInfo.FreieSchrankwahlOpened,
            SchliessungMitVersionssteuerung = accessInfo.Hotelschliessung,
            SeiteDerBetaetigung = accessInfo.SeiteBetaetigung == 1 ^ invertiereSeiteBetaetigung,
            SperrflagSMGesetzt = accessInfo.SperrflagSchliessmedium,
            SperrflagTKGesetzt = accessInfo.SperrflagDoor,
            TempUTCZeitVerwendet = accessInfo.TimeUtcTemporary,

            AtLeastOneAuthValidInTimeAktor1 = accessInfo.AtLeastOneAuthorizationValidInTimeActuator1,
            AtLeastOneAuthValidInTimeAktor2 = accessInfo.AtLeastOneAuthorizationValidInTimeActuator2,
            AtLeastOneAuthViaTimeProfileAktor1 = accessInfo.AtLeastOneAuthorizationViaTimeProfileActuator1,
            AtLeastOneAuthViaTimeProfileAktor2 = accessInfo.AtLeastOneAuthorizationViaTimeProfileActuator2,
        };

        // Adds the row through the data manager with the current user principal. Unlike the
        // transponder path, this does not check whether the Event is tracked.
        await _manager.AddAsync(dbEvent, ApiEnvironment.GetUserPrincipal());
        return true;
    }

    /// <summary>
    /// Speichert den Komponentenstatus in der Datenbank.<br/>
    /// Sofern die empfangene Zeit nicht valide ist, wird eine Uhr-Alarms ausgelöst.
    /// </summary>
    /// <param name="tuerkomponente">Die Tür- bzw. Wandterminalkomponente am/für die das Event aufgetreten ist.</param>
    /// <param name="event">Das Event zu dem das Detail gespeichert werden soll.</param>
    /// <param name="transponderEvent">Die empfangenen <see cref="AccessStandardTkEvent"/> Details.</param>
    /// <param name="mediumId">Die Medium-Id des Schliessmediums das diesen Access-Event erzeugt hat.</param>
    public async Task<bool> StoreVnAccessStandardPayloadAsync(DbModell.Tuerkomponente tuerkomponente, Event @event, WhComm.Events.TransponderEvent transponderEvent, uint mediumId, EventIdentmediumInfo eventIdentmediumInfo)
    {
        // A payload of any other kind is rejected before any alarm or mutation, so the caller can
        // try another handler.
        if (transponderEvent.PayloadCase != WhComm.Events.TransponderEvent.PayloadOneofCase.AccessStandard)
        {
            return false;
        }

        var accessEvent = transponderEvent.AccessStandard;

        // tuerkomponente is dereferenced directly here, so callers must pass a non-null component.
        await GenerateAlarmForAccessEventIfNeededAsync(accessEvent.TimeLocalValid, accessEvent.TimeUtcValid, tuerkomponente.Id);

        // The unsigned medium id is cast to int so it can use the same classification helpers as
        // the other path.
        var anonymeProtokollierung = EventTkAccessStandardDataManager.IsAnonymeProtokollierungEvent((int)mediumId);
        var autoDauerfreigabeReset = EventTkAccessStandardDataManager.IsAutoDauerfreigabeUmschaltungEvent((int)mediumId, transponderEvent.AnzahlSchliessungen);

        // The count is kept only when the TimeOrAnzSchl oneof actually carries a count and the
        // event is not an auto-reset. For example, a payload carrying a time gives null, and a
        // count of 3 gives 3. Unlike the other path, a count of 0 is kept.
        var anzahlSchliessungen = transponderEvent.TimeOrAnzSchlCase != WhComm.Events.TransponderEvent.TimeOrAnzSchlOneofCase.AnzahlSchliessungen || autoDauerfreigabeReset ? (uint?)null : transponderEvent.AnzahlSchliessungen;
        // A null count leaves any existing value on the Event unchanged rather than clearing it.
        if (anzahlSchliessungen is not null)
        {
            @event.AnzahlSchliessungen = anzahlSchliessungen;
        }

        var invertiereSeiteBetaetigung = tuerkomponente.KomponentenTyp is { } komponentenTyp && (BetaetigungsSeiteInvertierenFuerKomponente.Contains(komponentenTyp) || komponentenTyp == BatterietypDTO.ComponentType.Be61 && tuerkomponente.InstallationSide == "B");

        if (autoDauerfreigabeReset)
        {
            // Because a null count never overwrites the Event above, this is the step that clears
            // a previously set count on auto-reset events.
            @event.AnzahlSchliessungen = null;
            @event.Berechtigt = null;
            @event.SchliessmediumId = null; // im Event ist bei AutoDauerfreigabe-Umschaltung keine Information vom Kommissionierwert
        }

        // The same early exit as the other path, again after the Event has already been mutated.
        if (eventIdentmediumInfo.Case is EventIdentmediumInfo.IdentmediumCase.ExistingWithEventLoggingDisabled)
        {
            return false;
        }

        // Field mapping matches the other path, with the medium id taken from the mediumId
        // parameter instead of the payload.
        var dbEvent = new EventTkAccessStandard
        {
            Event = @event,
            EventId = @event.Id,
            SchliessmediumId = anonymeProtokollierung || autoDauerfreigabeReset ? null : (int)mediumId,
            Aktor1ExpliziteSperrung = accessEvent.Aktor1Status.ExpliziteSperrung,
            Aktor1Freigegeben = accessEvent.Aktor1Status.Freigabe,
            Aktor1ImpliziteSperrung = accessEvent.Aktor1Status.ImpliziteSperrung,
            Aktor2ExpliziteSperrung = accessEvent.Aktor2Status.ExpliziteSperrung,
            Aktor2Freigegeben = accessEvent.Aktor2Status.Freigabe,
            Aktor2ImpliziteSperrung = accessEvent.Aktor2Status.ImpliziteSperrung,
            AnonymeProtokollierung = anonymeProtokollierung,
            AnzahlSchliessungen = autoDauerfreigabeReset ? null : anzahlSchliessungen,
            AufbuchVorgangAbgeschlossen = !accessEvent.AufbuchvorgangNotCompleted,
            AutoDfgUmschaltung = autoDauerfreigabeReset,
            DFGAktiviert = accessEvent.DfgActivated,
            DFGDeaktiviert = accessEvent.DfgDeactivated,
            EMADeaktiviert = accessEvent.EmaDisarmed,
            EMAaktivUndKeinZutritt = accessEvent.EmaIsArmed,
            EMAaktiviert = accessEvent.EmaArmed,
            EMAmeldetAlarm = accessEvent.EmaAlarm,
            FehlerBeiTransAusfuehrung = accessEvent.ErrorTransVorBerechtigung,
            ImpliziteSperrung = accessEvent.ImpliziteSperrung,
            IsLokaleZeitGueltig = accessEvent.TimeLocalValid,
            IsSchliessmediumZeitGueltig = accessEvent.ZeitlichGueltig,
            IsUTCZeitGueltig = accessEvent.TimeUtcValid,
            PinFalschEingegeben = accessEvent.PinIncorrect,
            PoweradapterSchliessung = accessEvent.Poweradapter,
            SchliessungMitFreierSchrankWahl = accessEvent.FreieSchrankwahlOpened,
            SchliessungMitVersionssteuerung = accessEvent.Hotelschliessung,
            SeiteDerBetaetigung = accessEvent.SeiteBetaetigung == 1 ^ invertiereSeiteBetaetigung,
            SperrflagSMGesetzt = accessEvent.SperrflagSchliessmedium,
            SperrflagTKGesetzt = accessEvent.SperrflagDoor,
            TempUTCZeitVerwendet = accessEvent.TimeUtcTemporary,

            AtLeastOneAuthValidInTimeAktor1 = accessEvent.AtLeastOneAuthorizationValidInTimeActuator1,
            AtLeastOneAuthValidInTimeAktor2 = accessEvent.AtLeastOneAuthorizationValidInTimeActuator2,
            AtLeastOneAuthViaTimeProfileAktor1 = accessEvent.AtLeastOneAuthorizationViaTimeProfileActuator1,
            AtLeastOneAuthViaTimeProfileAktor2 = accessEvent.AtLeastOneAuthorizationViaTimeProfileActuator2,
        };

        // The row is added only when the environment's DbContext tracks the Event. Otherwise
        // nothing is stored, yet the method still returns true.
        if (ApiEnvironment.DbContext.Entry(@event).State is not EntityState.Detached)
        {
            await _manager.AddAsync(dbEvent, ApiEnvironment.GetUserPrincipal());
        }

        return true;
    }

    /// <summary>
    /// Löst bei unvollständiger Uhrzeit einen Uhr-Alarm aus.
    /// </summary>
    /// <param name="timeLocalValid">Gibt an, ob die lokale Zeit gültig ist.</param>
    /// <param name="timeUtcValid">Gibt an, ob die UTC-Zeit gültig ist.</param>
    /// <param name="tuerkomponenteId">Die Id der Komponente, die den Event ausgelöst hat.</param>
    private async Task GenerateAlarmForAccessEventIfNeededAsync(bool timeLocalValid, bool timeUtcValid, long tuerkomponenteId)
    {
        // Either invalid flag is enough. For example, valid local time with invalid UTC time still
        // raises the alarm.
        if (timeLocalValid is false || timeUtcValid is false)
        {
            // The alarm is timestamped with the current UTC time from the injected TimeProvider,
            // not with the event's own time.
            await _alarmManager.AlarmEventAsync(Alarmtypen.TuerkomponenteUhrUngueltig, tuerkomponenteId, null, null, string.Empty, _timeProvider.GetUtcNow().UtcDateTime);
        }
    }
}
