/*
 * Handles door-component access events registered under EventId.Access with code 1, working from
 * EventTkAccessStandard detail rows and ApiEnvironment. GetDetailInfoLocalizationPlaceholders
 * turns one row's flags into an ordered list of localization texts by running the four
 * DetailTextInfoByte helpers in sequence. ApplyDetailFilter turns each requested detail filter
 * into an OR clause on a shared predicate, matching the same flags. FillRelaisbezeichnungAsync
 * loads the row and the component's actor list to set the parent event's relay label. Several
 * texts and filters are suppressed or gated when AutoDfgUmschaltung is set.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Resources.Localization;
using LinqKit;

namespace blueControlAPI.Datamodell.DataManager.Events.Details.Tuerkomponente;

/// <summary>
/// The primary-constructor parameter is handed straight to the base provider, which exposes it as
/// ApiEnvironment for database and service access.
/// </summary>
public class TkAccessStandardEventDetailDataProvider(IApiEnvironment apiEnvironment)
    : BaseEventDetailDataProvider<EventTkAccessStandard>(apiEnvironment)
{
    /// <summary>
    /// These two constants form the single entry of the lookup below.
    /// </summary>
    private const EventId ResponsibleForEventId = EventId.Access;
    private const int ResponsibleForEventCode = 1;

    /// <summary>
    /// Static and shared by every instance; it holds exactly one pair, mapping EventId.Access to
    /// the code set {1}.
    /// </summary>
    private static readonly IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEvents =
        new Dictionary<EventId, IReadOnlySet<int>>
        {
            { ResponsibleForEventId, new HashSet<int> { ResponsibleForEventCode } }
        };

    public override IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEventIdsAndCodes => ResponsibleForEvents;

    /// <summary>
    /// Leaves Relaisbezeichnung untouched unless a detail row exists and the component has more
    /// than one actor.
    /// </summary>
    public override async Task FillRelaisbezeichnungAsync(Event @event)
    {
        // The property pattern also fails when Tuerkomponente is null, so a missing component and
        // a one-actor component (AnzahlAktoren 1) both return here.
        if (@event.Tuerkomponente is not { AnzahlAktoren: > 1 })
        {
            return;
        }
        IAktorenManager aktorenManager = ApiEnvironment.ResolveService<IAktorenManager>();
        // Synchronous lookup of the detail row for this event; yields null when none is stored.
        EventTkAccessStandard tkAccessEvent = ApiEnvironment.DbContext.EventTkAccessStandards
            .FirstOrDefault(tke => tke.EventId == @event.Id);
        // The actor list is fetched before the null check, so it is loaded even when no detail row
        // is found; the indexing below relies on index 0 holding Aktor 1 and index 1 holding Aktor
        // 2.
        List<AktorDTO> aktorBezeichnungen = await aktorenManager.GetDtoByTuerkomponenteIdAsync(@event.Tuerkomponente.Id);
        if (tkAccessEvent != null)
        {
            // Aktor 1 wins: with both Aktor1Freigegeben and Aktor2Freigegeben true, the label is
            // that of aktorBezeichnungen[0]; with neither set, or a null Bezeichnung, the label
            // becomes an empty string.
            @event.Relaisbezeichnung = (tkAccessEvent.Aktor1Freigegeben
                ? aktorBezeichnungen[0].Bezeichnung
                : tkAccessEvent.Aktor2Freigegeben
                    ? aktorBezeichnungen[1].Bezeichnung
                    : string.Empty) ?? string.Empty;
        }
    }

    /// <summary>
    /// Given as an expression tree rather than a delegate, so the base class can use it inside a
    /// query to join the detail row to its Event by EventId.
    /// </summary>
    protected override Expression<System.Func<EventTkAccessStandard, long>> GetEventIdSelector() => e => e.EventId;

    /// <summary>
    /// The order of the returned placeholders follows the call order: side and time texts, then
    /// alarm and lock-state texts, then error and actor texts, then authorization texts.
    /// </summary>
    protected override IEnumerable<string> GetDetailInfoLocalizationPlaceholders(EventTkAccessStandard accessEvent)
    {
        List<string> locPlaceholder = new();

        DetailTextInfoByte0(accessEvent, locPlaceholder);
        DetailTextInfoByte1(accessEvent, locPlaceholder);
        // Bytes 2 and 3 need the component's AnzahlAktoren to choose per-actor or generic wording,
        // so without a loaded Tuerkomponente only the first two groups are produced;
        // accessEvent.Event itself is expected to be set.
        if (accessEvent.Event.Tuerkomponente is not null)
        {
            DetailTextInfoByte2(accessEvent, accessEvent.Event.Tuerkomponente, locPlaceholder);
            DetailTextInfoByte3(accessEvent, accessEvent.Event.Tuerkomponente, locPlaceholder);
        }

        return locPlaceholder;
    }

    /// <summary>
    /// Each recognised filter ORs one more clause onto the caller's predicate, so calling this for
    /// several filters widens the match; a filter not listed leaves the predicate unchanged.
    /// </summary>
    protected override void ApplyDetailFilter(EventDetailFilter filter, ExpressionStarter<EventTkAccessStandard> predicate)
    {
        switch (filter)
        {
            case EventDetailFilter.BerechtigteSchliessungAktor2:
                // As in DetailTextInfoByte3, which returns early when AutoDfgUmschaltung is true,
                // Aktor 2 authorization matches only rows without automatic switching.
                predicate.Or(p => p.Aktor2Freigegeben == true && p.AutoDfgUmschaltung == false);
                break;
            case EventDetailFilter.PinFalsch:
                predicate.Or(p => p.PinFalschEingegeben == true);
                break;
            case EventDetailFilter.FehlerSchliessungAbgewiesen:
                predicate.Or(p => p.ImpliziteSperrung == true);
                break;
            case EventDetailFilter.FehlerFreigabeVorBerechtigung:
                predicate.Or(p => p.FehlerBeiTransAusfuehrung == true);
                break;
            case EventDetailFilter.UnberechtigteSchliessungAktor1:
                predicate.Or(p => p.Aktor1ExpliziteSperrung == true && p.AutoDfgUmschaltung == false);
                break;
            case EventDetailFilter.FehlerSchliessungAbgewiesenAktor1:
                predicate.Or(p => p.Aktor1ImpliziteSperrung == true && p.AutoDfgUmschaltung == false);
                break;
            case EventDetailFilter.BerechtigteSchliessungAktor1:
                predicate.Or(p => p.Aktor1Freigegeben == true && p.AutoDfgUmschaltung == false);
                break;
            case EventDetailFilter.UnberechtigteSchliessungAktor2:
                predicate.Or(p => p.Aktor2ExpliziteSperrung == true && p.AutoDfgUmschaltung == false);
                break;
            case EventDetailFilter.FehlerSchliessungAbgewiesenAktor2:
                predicate.Or(p => p.Aktor2ImpliziteSperrung == true && p.AutoDfgUmschaltung == false);
                break;
            case EventDetailFilter.EmaAlarm:
                predicate.Or(p => p.EMAmeldetAlarm == true);
                break;
            case EventDetailFilter.EmaScharf:
                predicate.Or(p => p.EMAaktiviert == true);
                break;
            case EventDetailFilter.EmaUnscharf:
                predicate.Or(p => p.EMADeaktiviert == true);
                break;
            case EventDetailFilter.EmaBlockschloss:
                predicate.Or(p => p.EMAaktivUndKeinZutritt == true);
                break;
            case EventDetailFilter.Poweradapter:
                predicate.Or(p => p.PoweradapterSchliessung == true);
                break;
            case EventDetailFilter.AufbuchungUnvollstaendig:
                // Inverted flag: a row matches when the booking was not completed, mirroring the
                // text added in DetailTextInfoByte1.
                predicate.Or(p => p.AufbuchVorgangAbgeschlossen == false);
                break;
            case EventDetailFilter.SchliessmediumGesperrtSperrliste:
                predicate.Or(p => p.SperrflagTKGesetzt == true && p.AutoDfgUmschaltung == false);
                break;
            case EventDetailFilter.SchliessmediumGesperrtHeader:
                predicate.Or(p => p.SperrflagSMGesetzt == true && p.AutoDfgUmschaltung == false);
                break;
            case EventDetailFilter.Aseite:
                // SeiteDerBetaetigung false means side A and true means side B, the same mapping
                // DetailTextInfoByte0 uses.
                predicate.Or(p => p.SeiteDerBetaetigung == false);
                break;
            case EventDetailFilter.Bseite:
                predicate.Or(p => p.SeiteDerBetaetigung == true);
                break;
            case EventDetailFilter.UtcZeitUngueltig:
                predicate.Or(p => p.IsUTCZeitGueltig == false);
                break;
            case EventDetailFilter.LokaleZeitUngueltig:
                predicate.Or(p => p.IsLokaleZeitGueltig == false);
                break;
            case EventDetailFilter.SchliessmediumZeitlichGueltig:
                // The time-validity filters carry the AutoDfgUmschaltung condition because
                // DetailTextInfoByte0 shows those texts only when it is false.
                predicate.Or(p => p.IsSchliessmediumZeitGueltig == true && p.AutoDfgUmschaltung == false);
                break;
            case EventDetailFilter.SchliessmediumZeitlichUngueltig:
                predicate.Or(p => p.IsSchliessmediumZeitGueltig == false && p.AutoDfgUmschaltung == false);
                break;
            case EventDetailFilter.Hotel:
                predicate.Or(p => p.SchliessungMitVersionssteuerung == true);
                break;
            case EventDetailFilter.FreieSchrankwahl:
                predicate.Or(p => p.SchliessungMitFreierSchrankWahl == true);
                break;
            case EventDetailFilter.DauerfreigabeAktiviert:
                predicate.Or(p => p.DFGAktiviert == true);
                break;
            case EventDetailFilter.DauerfreigabeDeaktiviert:
                predicate.Or(p => p.DFGDeaktiviert == true);
                break;
        }
    }

    /// <summary>
    /// Always adds the side text first, so the list is never empty once this runs; e.g. a side-B
    /// row with invalid UTC time and nothing else set, AutoDfgUmschaltung false and
    /// IsSchliessmediumZeitGueltig true yields B_Seite, UTC_Zeit_ungueltig,
    /// Schliessmedium_zeitlich_gueltig.
    /// </summary>
    private static void DetailTextInfoByte0(EventTkAccessStandard access, List<string> locPlaceholder)
    {
        locPlaceholder.Add(access.SeiteDerBetaetigung
            ? L10n.EventDetailInfo.B_Seite
            : L10n.EventDetailInfo.A_Seite);
        if (access.IsUTCZeitGueltig == false)
        {
            locPlaceholder.Add(L10n.EventDetailInfo.UTC_Zeit_ungueltig);
        }
        if (access.IsLokaleZeitGueltig == false)
        {
            locPlaceholder.Add(L10n.EventDetailInfo.lokale_Zeit_ungueltig);
        }
        // Exactly one of the two medium-time texts is added, and only when automatic switching is
        // off.
        if (access.AutoDfgUmschaltung == false)
        {
            locPlaceholder.Add(access.IsSchliessmediumZeitGueltig
                ? L10n.EventDetailInfo.Schliessmedium_zeitlich_gueltig
                : L10n.EventDetailInfo.Schliessmedium_zeitlich_ungueltig);
        }
        if (access.SchliessungMitVersionssteuerung == true)
        {
            locPlaceholder.Add(L10n.EventDetailInfo.Hotel);
        }
        if (access.SchliessungMitFreierSchrankWahl == true)
        {
            locPlaceholder.Add(L10n.EventDetailInfo.freie_Schrankwahl);
        }
        if (access.DFGAktiviert == true)
        {
            locPlaceholder.Add(L10n.EventDetailInfo.Dauerfreigabe_aktiviert);
        }
        if (access.DFGDeaktiviert == true)
        {
            locPlaceholder.Add(L10n.EventDetailInfo.Dauerfreigabe_deaktiviert);
        }
    }

    /// <summary>
    /// Each flag adds its own text independently, so several alarm and lock texts can appear
    /// together.
    /// </summary>
    private static void DetailTextInfoByte1(EventTkAccessStandard access, List<string> locPlaceholder)
    {
        if (access.EMAmeldetAlarm == true)
        {
            locPlaceholder.Add(L10n.EventDetailInfo.EMA_Alarm);
        }
        if (access.EMAaktiviert == true)
        {
            locPlaceholder.Add(L10n.EventDetailInfo.EMA_scharf);
        }
        if (access.EMADeaktiviert == true)
        {
            locPlaceholder.Add(L10n.EventDetailInfo.EMA_unscharf);
        }
        if (access.EMAaktivUndKeinZutritt == true)
        {
            locPlaceholder.Add(L10n.EventDetailInfo.EMA_Blockschloss);
        }
        if (access.PoweradapterSchliessung == true)
        {
            locPlaceholder.Add(L10n.EventDetailInfo.Poweradapter);
        }
        // Added when the booking process is not finished, the opposite sense of the other checks
        // here.
        if (access.AufbuchVorgangAbgeschlossen == false)
        {
            locPlaceholder.Add(L10n.EventDetailInfo.Aufbuchung_unvollstaendig);
        }
        if (access.SperrflagTKGesetzt == true)
        {
            locPlaceholder.Add(L10n.EventDetailInfo.Schliessmedium_gesperrt_Sperrliste);
        }
        // The header lock text is tied to AutoDfgUmschaltung being false, while the Sperrliste
        // text above is added whatever that flag is.
        if (access.AutoDfgUmschaltung == false && access.SperrflagSMGesetzt == true)
        {
            locPlaceholder.Add(L10n.EventDetailInfo.Schliessmedium_gesperrt_Header);
        }
        
    }
    
    /// <summary>
    /// The three general error texts are added regardless of automatic switching; the actor texts
    /// after the early return are not.
    /// </summary>
    private static void DetailTextInfoByte2(EventTkAccessStandard access, DbModell.Tuerkomponente tkEventTuerkomponente, List<string> locPlaceholder)
    {
        if (access.PinFalschEingegeben == true)
        {
            locPlaceholder.Add(L10n.EventDetailInfo.PIN_falsch);
        }
        if (access.ImpliziteSperrung == true)
        {
            locPlaceholder.Add(L10n.EventDetailInfo.Fehler_Schliessung_abgewiesen);
        }
        if (access.FehlerBeiTransAusfuehrung == true)
        {
            locPlaceholder.Add(L10n.EventDetailInfo.Fehler_Freigabe_vor_Berechtigung);
        }
        if (access.AutoDfgUmschaltung == true)
        {
            return;
        }
        // Only a count of exactly 2 selects per-actor wording; any other count, including 1 or 3,
        // uses the generic texts from the Aktor 1 flags and ignores Aktor 2's lock flags.
        if (tkEventTuerkomponente.AnzahlAktoren == 2)
        {
            if (access.Aktor1ExpliziteSperrung == true)
            {
                locPlaceholder.Add(L10n.EventDetailInfo.unberechtigte_Schliessung_Aktor_1);
            }
            if (access.Aktor1ImpliziteSperrung == true)
            {
                locPlaceholder.Add(L10n.EventDetailInfo.Fehler_Schliessung_abgewiesen_Aktor_1);
            }
            if (access.Aktor1Freigegeben == true)
            {
                locPlaceholder.Add(L10n.EventDetailInfo.berechtigte_Schliessung_Aktor_1);
            }
            if (access.Aktor2ExpliziteSperrung == true)
            {
                locPlaceholder.Add(L10n.EventDetailInfo.unberechtigte_Schliessung_Aktor_2);
            }
            if (access.Aktor2ImpliziteSperrung == true)
            {
                locPlaceholder.Add(L10n.EventDetailInfo.Fehler_Schliessung_abgewiesen_Aktor_2);
            }
        }
        else
        {
            // In this branch Fehler_Schliessung_abgewiesen can appear twice, once from
            // ImpliziteSperrung above and once from Aktor1ImpliziteSperrung here.
            if (access.Aktor1ExpliziteSperrung == true)
            {
                locPlaceholder.Add(L10n.EventDetailInfo.unberechtigte_Schliessung);
            }
            if (access.Aktor1ImpliziteSperrung == true)
            {
                locPlaceholder.Add(L10n.EventDetailInfo.Fehler_Schliessung_abgewiesen);
            }
            if (access.Aktor1Freigegeben == true)
            {
                locPlaceholder.Add(L10n.EventDetailInfo.berechtigte_Schliessung);
            }
        }
        
    }
    /// <summary>
    /// The Aktor 2 authorization text is added here, before the actor-count check, so it appears
    /// for any count when the flag is set.
    /// </summary>
    private static void DetailTextInfoByte3(EventTkAccessStandard access, DbModell.Tuerkomponente tkEventTuerkomponente, List<string> locPlaceholder)
    {
        if (access.AutoDfgUmschaltung == true)
        {
            return;
        }
        if (access.Aktor2Freigegeben == true)
        {
            locPlaceholder.Add(L10n.EventDetailInfo.berechtigte_Schliessung_Aktor_2);
        }
        if (tkEventTuerkomponente.AnzahlAktoren == 2)
        {
            // Each true/false pair is tested separately, so each pair adds at most one text, and a
            // value matching neither comparison adds nothing.
            if (access.AtLeastOneAuthValidInTimeAktor1 == true)
            {
                locPlaceholder.Add(L10n.EventDetailInfo.Zeitlich_Gueltige_Berechtigung_Aktor_1);
            }
            if (access.AtLeastOneAuthValidInTimeAktor1 == false)
            {
                locPlaceholder.Add(L10n.EventDetailInfo.Keine_Zeitlich_Gueltige_Berechtigung_Aktor_1);
            }
            if (access.AtLeastOneAuthViaTimeProfileAktor1 == true)
            {
                locPlaceholder.Add(L10n.EventDetailInfo.Zeitlich_Gueltige_Zeitprofil_Berechtigung_Aktor_1);
            }
            if (access.AtLeastOneAuthViaTimeProfileAktor1 == false)
            {
                locPlaceholder.Add(L10n.EventDetailInfo.Keine_Zeitlich_Gueltige_Zeitprofil_Berechtigung_Aktor_1);
            }
            if (access.AtLeastOneAuthValidInTimeAktor2 == true)
            {
                locPlaceholder.Add(L10n.EventDetailInfo.Zeitlich_Gueltige_Berechtigung_Aktor_2);
            }
            if (access.AtLeastOneAuthValidInTimeAktor2 == false)
            {
                locPlaceholder.Add(L10n.EventDetailInfo.Keine_Zeitlich_Gueltige_Berechtigung_Aktor_2);
            }
            if (access.AtLeastOneAuthViaTimeProfileAktor2 == true)
            {
                locPlaceholder.Add(L10n.EventDetailInfo.Zeitlich_Gueltige_Zeitprofil_Berechtigung_Aktor_2);
            }
            if (access.AtLeastOneAuthViaTimeProfileAktor2 == false)
            {
                locPlaceholder.Add(L10n.EventDetailInfo.Keine_Zeitlich_Gueltige_Zeitprofil_Berechtigung_Aktor_2);
            }
        }
        else
        {
            // For components without exactly two actors, the Aktor 1 flags drive the generic
            // validity and time-profile texts.
            if (access.AtLeastOneAuthValidInTimeAktor1 == true)
            {
                locPlaceholder.Add(L10n.EventDetailInfo.Zeitlich_Gueltige_Berechtigung);
            }
            if (access.AtLeastOneAuthValidInTimeAktor1 == false)
            {
                locPlaceholder.Add(L10n.EventDetailInfo.Keine_Zeitlich_Gueltige_Berechtigung);
            }
            if (access.AtLeastOneAuthViaTimeProfileAktor1 == true)
            {
                locPlaceholder.Add(L10n.EventDetailInfo.Zeitlich_Gueltige_Zeitprofil_Berechtigung);
            }
            if (access.AtLeastOneAuthViaTimeProfileAktor1 == false)
            {
                locPlaceholder.Add(L10n.EventDetailInfo.Keine_Zeitlich_Gueltige_Zeitprofil_Berechtigung);
            }
        }
    }
}
