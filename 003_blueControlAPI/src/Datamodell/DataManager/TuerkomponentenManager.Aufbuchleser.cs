/*
 * Builds the access-control and function configuration objects for a door component's TAP, runs EF
 * Core queries that pick door components by status, and checks whether a component's operating
 * mode may be changed. The TAP builders read only the entity passed in, plus CommonRequestFactory
 * for the parameters of permanent unlocking and the Ema settings. The list queries share one
 * helper that pairs each matching component with its lowest-numbered actuator. The same
 * booking-reader conditions appear as in-memory checks on entity and DTO and as an expression tree
 * for queries, so a change to one must be repeated in the others. CheckBetriebsartChangeable
 * relies on GetPotentialEmaAktor to find the second actuator whose permissions can block a change.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Worker.CommClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;
using Microsoft.Extensions.Options;
using blueControlAPI.WhComm.Tap;
using static blueControlAPI.Helper.GlobalEnums;
using blueControlAPI.Interface.DataManager;
using System.Linq.Expressions;
using System.Diagnostics.CodeAnalysis;

namespace blueControlAPI.Datamodell.DataManager;

/// <summary>
/// Klasse für CRUD-Operationen der Tuerkomponenten.
/// </summary>
public partial class TuerkomponentenManager
    : BaseDataManager<Tuerkomponente, TuerkomponenteDTO>,
        ITuerkomponentenManager,
        ISupportsFilterText<TuerkomponentenManager, Tuerkomponente, TuerkomponenteDTO.FeldId>,
        IMandantFilteredDataManager<Tuerkomponente>,
        ILanbenexResolver
{
    /// Returns Configuration for TAP
    public AppConfig GetTapConfig(Tuerkomponente tuerkomponente)
    {
        // EmaSupport needs both the Ema flag and the Ema operating mode; the flag alone leaves it
        // false.
        var result = new AppConfig
        {
            ConfigAccess = new AppConfig.Types.AccessControl
            {
                TapWithAccess = tuerkomponente.ZutrittAktiv,
                TapWithControlUnit = false,
            },

            EmaSupport = tuerkomponente is { EmaKomponente: true, Betriebsart: TuerkomponenteDTO.Betriebsarten.EmaBerechtigung },
            PresenceAuthorisation = tuerkomponente.Betriebsart == TuerkomponenteDTO.Betriebsarten.Praesenzberechtigung,
            PermanentUnlocking = CommonRequestFactory.Parameter.GetPermanentUnlocking(tuerkomponente),
        };

        // The operating mode decides the actuator count: presence and Ema modes use fixed counts,
        // and every other mode, including a null mode, takes it from the component's own figures.
        switch (tuerkomponente.Betriebsart)
        {
            case TuerkomponenteDTO.Betriebsarten.Praesenzberechtigung:
                result.NumberOfActuators = 2;
                break;
            case TuerkomponenteDTO.Betriebsarten.EmaBerechtigung:
                result.NumberOfActuators = 1;
                break;
            default:
            {
                // A null count counts as 0, so the smaller of used and available actuators wins.
                // For example, 3 used and 2 available gives 2; a null used count gives 0, and
                // NumberOfActuators is then not assigned at all.
                int anzahlAktoren = Math.Min(tuerkomponente.AnzahlVerwendeteAktoren.GetValueOrDefault(), tuerkomponente.AnzahlAktoren.GetValueOrDefault());
                if (anzahlAktoren > 0)
                {
                    result.NumberOfActuators = anzahlAktoren;
                }

                break;
            }
        }

        return result;
    }

    public async Task<AppFunctionConfig> GetTapParameterAsync(Tuerkomponente tuerkomponente)
    {
        // A null or negative limit falls back to 30 days, while 0 stays 0 and leads to a
        // MaxOfflineMinutes of 0. For example, 30 days become 30 * 24 * 60 = 43200 minutes.
        int maxOfflineTage = tuerkomponente.MaxOfflineTage ?? 30;
        if (maxOfflineTage < 0)
        {
            maxOfflineTage = 30;
        }

        // The unlock times are multiplied by 1000 for the millisecond fields, with null treated as
        // 0, so a Freigabezeit of 5 gives 5000. EmaConfig is only built when the Ema flag is true
        // and stays null otherwise. The permanent-unlocking config is awaited while the object is
        // being initialised.
        var result = new AppFunctionConfig
        {
            MaxOfflineMinutes = maxOfflineTage > 0 ? maxOfflineTage * 24 * 60 : 0,
            TimeZoneOffsetMinutes = GetUtcMinOffset(tuerkomponente),
            IgnoreValidUntil = tuerkomponente.DisableGueltigBis,
            UnlockTimeMsActor1 = (tuerkomponente.Freigabezeit ?? 0) * 1000,
            UnlockTimeMsActor2 = (tuerkomponente.Freigabezeit2 ?? 0) * 1000,
            UseKeyUnlockTime = tuerkomponente.UseKeyUnlockTime,
            PermanentUnlockingConfig = await CommonRequestFactory.PermanentUnlockingConfigAsync(ApiEnvironment, tuerkomponente),
            EventConfig = new AppFunctionConfig.Types.EventConfig
            {
                Update = true,
                Tap = true,
                Time = true,
            },
            EmaConfig = tuerkomponente.EmaKomponente.GetValueOrDefault()
                ? CommonRequestFactory.EmaConfig(tuerkomponente)
                : null
        };
        return result;
    }

    /// <summary>
    /// The predicate is translated by EF Core into SQL; each component comes with its actuator of
    /// the lowest Aktornummer, and a component without actuators is left out.
    /// </summary>
    private async Task<List<TuerkomponenteTransaktionZuordnungInfo>>
        GetTuerkomponentenTransaktionZuordnungInfosAsync(
            Expression<Func<Tuerkomponente, bool>> tuerkomponentePredicate) =>
        await DbContext.Tuerkomponenten
            .Where(tuerkomponentePredicate)
            .SelectMany(tk => DbContext.Aktoren.Where(a => a.TuerkomponenteId == tk.Id).OrderBy(a => a.Aktornummer).Take(1),
                (tk, a) => new TuerkomponenteTransaktionZuordnungInfo(tk.Id, a.Id, a.Aktornummer, tk.Aenderungsnummer, tk.ZkzId))
            .ToListAsync();

    /// <summary>
    /// Defekt != true also lets components with no Defekt value through, so only components marked
    /// defective are left out.
    /// </summary>
    public async Task<IReadOnlyCollection<TuerkomponenteTransaktionZuordnungInfo>>
        GetFreieSchrankwahlTuerkomponentenTransaktionZuordnungInfosAsync() =>
        await GetTuerkomponentenTransaktionZuordnungInfosAsync(tk => tk.Defekt != true
                                                                     && tk.Depot == false
                                                                     && tk.MitFreierSchrankwahl == true);

    /// <summary>
    /// The active free-locker-choice components (not defective, not in the depot), keyed and ordered
    /// by component id, with the name of their door; a component without a door gets an empty name.
    /// </summary>
    public async Task<IDictionary<uint, string>> GetFreieSchrankwahlOrderedComponentIdToNameMappingsAsync()
    {
        // Only the component id and the door name are loaded. A component without a door gets a
        // null name here, which is replaced further down.
        var mappings = await EntityQueryBase
            .Where(tk => tk.Defekt != true && tk.Depot == false && tk.MitFreierSchrankwahl == true)
            .Select(tk => new { tk.KomponentenId, Name = tk.Tuer != null ? tk.Tuer.Tuername : null })
            .ToListAsync();

        // ToDictionary throws if two matching components share a KomponentenId. The
        // SortedDictionary then yields the entries in ascending id order.
        return new SortedDictionary<uint, string>(mappings.ToDictionary(m => (uint)m.KomponentenId, m => m.Name ?? string.Empty));
    }

    /// <summary>
    /// The query expression repeats the conditions of IsAktiverAufbuchleserMitKommunikationsgeraet
    /// inline so EF Core can translate it. The null-forgiving access relies on the filter having
    /// already required a communication device id.
    /// </summary>
    public async Task<IReadOnlyCollection<TuerkomponenteTransaktionZuordnungInfo>>
        GetAktiveAufbuchleserWithTouchTerminalTransaktionZuordnungInfosAsync() =>
        await GetTuerkomponentenTransaktionZuordnungInfosAsync(tk => tk.Aktiv == true
                                                                     && tk.Defekt != true
                                                                     && tk.Depot == false
                                                                     && tk.KommunikationsgeraetId != null
                                                                     && tk.Bauform == TuerkomponenteDTO.Bauformen.Aufbuchleser
                                                                     && tk.OnlineKomponente
                                                                     && tk.TouchTerminal!.PinCodeActive == true
                                                                     && tk.TouchTerminalId != null);

    /// <summary>
    /// Uses the same conditions as the touch-terminal query above, with the two touch-terminal
    /// tests swapped. Here the id check comes before the PinCodeActive access.
    /// </summary>
    public async Task<IReadOnlyCollection<TuerkomponenteTransaktionZuordnungInfo>>
        GetAktiveAufbuchleserUndOnlineleserMitAktiverPinPruefungZuordnungInfosAsync() =>
        await GetTuerkomponentenTransaktionZuordnungInfosAsync(
            tk => tk.Aktiv == true
                  && tk.Defekt != true
                  && tk.Depot == false
                  && tk.KommunikationsgeraetId != null
                  && tk.Bauform == TuerkomponenteDTO.Bauformen.Aufbuchleser
                  && tk.OnlineKomponente
                  && tk.TouchTerminalId != null &&
                  tk.TouchTerminal!.PinCodeActive == true);

    /// <summary>
    /// Returns null when the component is missing, is not an Ema component, or has fewer than two
    /// actuators; a null actuator list counts as zero.
    /// </summary>
    public AktorDTO? GetPotentialEmaAktor(long tuerkomponenteId)
    {
        // Loads the component together with its actuator list, so that the count and ordering
        // below can work on that list.
        var tk = GetByIdWithAktorlist(tuerkomponenteId);
        if (tk is null || tk.EmaKomponente != true || (tk.AktorenList?.Count ?? 0) < 2)
        {
            return null;
        }

        // Der Ema-Aktor ist der zweite in der nach Id sortierten Aktorliste. (siehe CheckBetriebsartChangeable)
        var emaAktor = tk.AktorenList!.OrderBy(it => it.Id).ElementAt(1);
        return emaAktor;
    }

    /// <summary>
    /// Either returns true or throws; there is no path that returns false.
    /// </summary>
    public bool CheckBetriebsartChangeable(long id, TuerkomponenteDTO.Betriebsarten neueBetriebsart)
    {
        var tk = GetById(id);
        if (tk is null)
        {
            throw new ObjectNotFound();
        }

        // A component with no operating mode is treated as Standard, so changing it to Standard
        // needs no checks.
        if (tk.Betriebsart == neueBetriebsart || (tk.Betriebsart == null && neueBetriebsart == TuerkomponenteDTO.Betriebsarten.Standard))
        {
            // no change, nothing to check
            return true;
        }

        // Switching to Ema mode is only allowed for components flagged as Ema components.
        if (neueBetriebsart == TuerkomponenteDTO.Betriebsarten.EmaBerechtigung && tk.EmaKomponente != true)
        {
            throw new TuerkomponenteIsNoEmaKomponente();
        }

        // Switching to presence mode needs MitPraesenzberechtigung to be true; null counts as not
        // supported.
        if (neueBetriebsart == TuerkomponenteDTO.Betriebsarten.Praesenzberechtigung && tk.MitPraesenzberechtigung != true)
        {
            throw new TuerkomponenteDoesNotSupportPraesenzberechtigung();
        }

        // Alte oder neue Betriebsart Ema --> EmaKomponenten haben mindestens 2 Aktoren, deren zweiter der Ema-Aktor ist.
        if (neueBetriebsart == TuerkomponenteDTO.Betriebsarten.EmaBerechtigung || tk.Betriebsart == TuerkomponenteDTO.Betriebsarten.EmaBerechtigung)
        {
            // Both entering and leaving Ema mode check the second actuator, and a component with
            // fewer than two actuators cannot change mode in either direction.
            var emaAktor = GetPotentialEmaAktor(id);
            if (emaAktor is null)
            {
                throw new TuerkomponenteEmaAktorNotFound();
            }

            bool hasEmaAktorBerechtigungen = false;
            // The query runs when the loop starts enumerating. Schliessmedium is included so the
            // locked-medium check below can read it.
            var einzelschliessungen = DbContext.Einzelschliessungen.Include(s => s.Schliessmedium).Where(ber => ber.AktorId == emaAktor.Id);
            foreach (var ber in einzelschliessungen)
            {
                // Entries whose status is not a defined enum value are skipped completely.
                if (Enum.IsDefined(ber.Status)) // filter placeholder Berechtigungen
                {
                    var schliessmedium = ber.Schliessmedium;
                    // A booking for a medium that is locked does not block the change.
                    if (schliessmedium != null && schliessmedium.Aufbuchung && schliessmedium.Gesperrt) continue; // ignore aufbuchung for locked medium
                    // A completed permission that has been revoked does not block the change.
                    if (ber is { Status: BerechtigungsStatus.Abgeschlossen, Sperrstatus: BerechtigungsSperrStatus.Gesperrt }) continue; // ignore revoked berechtigungen
                    // On an online component that is moving into Ema mode, completed GHS
                    // permissions are ignored.
                    if (tk.OnlineKomponente && neueBetriebsart == TuerkomponenteDTO.Betriebsarten.EmaBerechtigung
                                            && ber is { Berechtigungsart: BerechtigungsArtEinzelschliessung.BerechtigungGhs,
                                                       Status  : BerechtigungsStatus.Abgeschlossen })
                        continue; // ignore (Ereignis) GHS-Komponenten GHS-Schliessserien
                    // Blocking-type kinds only count while a change is still pending and the
                    // previous kind was not one of the four listed. For example, a pending change
                    // to KeineBerechtigung whose old kind was Sabotage does not count, but one
                    // whose old kind is any other kind does. Every kind not listed in the cases
                    // always counts.
                    switch (ber.Berechtigungsart)
                    {
                        case BerechtigungsArtEinzelschliessung.Gesperrt:
                        case BerechtigungsArtEinzelschliessung.GesperrtGhs:
                        case BerechtigungsArtEinzelschliessung.NegativschliessungGhs:
                        case BerechtigungsArtEinzelschliessung.KeineBerechtigung:
                            var isBeantragteAenderung = !(ber.Status == BerechtigungsStatus.Abgeschlossen);
                            if (isBeantragteAenderung)
                            {
                                if (ber.BerechtigungsartAlt is not BerechtigungsArtEinzelschliessung.NegativschliessungGhs
                                    and not BerechtigungsArtEinzelschliessung.KeineBerechtigung
                                    and not BerechtigungsArtEinzelschliessung.Sabotage
                                    and not BerechtigungsArtEinzelschliessung.Ueberfall)
                                {
                                    hasEmaAktorBerechtigungen = true;
                                }
                            }

                            break;
                        default:
                            hasEmaAktorBerechtigungen = true;
                            break;
                    }

                    // Stops at the first permission that counts, because one is enough to refuse
                    // the change.
                    if (hasEmaAktorBerechtigungen)
                    {
                        break;
                    }
                }
            }

            // The exception stops the mode change whenever the Ema actuator still carries a
            // permission that counts.
            if (hasEmaAktorBerechtigungen)
            {
                var ex = new TuerkomponenteEmaAktorHasAssignedPermissions();
                throw ex;
            }
        }

        return true;
    }

    /// <summary>
    /// Returns an IQueryable, so callers can add more filters that are still translated into the
    /// same SQL.
    /// </summary>
    public IQueryable<Tuerkomponente> GetAktiveAufbuchleserMitKommunikationsgeraet()
    {
        return EntityQueryBase.Where(BuildFilterPredicateForAktiveAufbuchleserMitKommunikationsgeraet());
    }

    /// <summary>
    /// A missing id, or a component that fails the filter, throws instead of returning null.
    /// </summary>
    public async Task<Tuerkomponente?> GetActiveAufbuchleserAsync(long tuerkomponenteId)
    {
        var tuerkomponente = await GetAktiveAufbuchleserMitKommunikationsgeraet()
                                 .Where(t => t.Id == tuerkomponenteId)
                                 .FirstOrDefaultAsync()
                             ?? throw new TuerkomponenteIsNoAufbuchleser();

        return tuerkomponente;
    }

    /// <summary>
    /// Adds the Ema-flag condition on top of the active booking-reader filter.
    /// </summary>
    public IQueryable<Tuerkomponente> GetAktiveEmaAufbuchleserMitKommunikationsgeraet()
    {
        return GetAktiveAufbuchleserMitKommunikationsgeraet().Where(tk => tk.EmaKomponente == true);
    }

    /// <summary>
    /// Whether the Tuerkomponente is a generic Aufbuchleser
    /// </summary>
    /// <param name="tuerkomponente">Tuerkomponente</param>
    /// <returns></returns>
    public static bool IsAufbuchleser([NotNullWhen(true)] TuerkomponenteDTO? tuerkomponente)
    {
        // The property pattern is false for null, which is what allows the NotNullWhen(true)
        // annotation.
        if (tuerkomponente is { OnlineKomponente: true, Bauform: TuerkomponenteDTO.Bauformen.Aufbuchleser })
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Whether the Tuerkomponente is a generic Aufbuchleser
    /// </summary>
    /// <param name="tuerkomponente">Tuerkomponente.</param>
    /// <returns></returns>
    public static bool IsAufbuchleser([NotNullWhen(true)] Tuerkomponente? tuerkomponente)
    {
        if (tuerkomponente is { OnlineKomponente: true, Bauform: TuerkomponenteDTO.Bauformen.Aufbuchleser })
        {
            return true;
        }

        return false;
    }

    public static bool IsAktiverAufbuchleserMitKommunikationsgeraet([NotNullWhen(true)] Tuerkomponente? tuerkomponente)
    {
        // Must match BuildFilterPredicateForAktiveAufbuchleserMitKommunikationsgeraet condition
        // for condition, so that in-memory checks and queries select the same components.
        if (tuerkomponente is { Aktiv: true }
            && tuerkomponente.Defekt != true
            && tuerkomponente.Depot == false
            && tuerkomponente.KommunikationsgeraetId != null
            && tuerkomponente.Bauform == TuerkomponenteDTO.Bauformen.Aufbuchleser
            && tuerkomponente.OnlineKomponente)
        {
            return true;
        }

        return false;
    }

    public static bool IsAktiverAufbuchleserMitKommunikationsgeraet([NotNullWhen(true)] TuerkomponenteDTO? tuerkomponente)
    {
        if (tuerkomponente is { Aktiv: true }
            && tuerkomponente.Defekt != true
            && tuerkomponente.Depot == false
            && tuerkomponente.KommunikationsgeraetId != null
            && tuerkomponente.Bauform == TuerkomponenteDTO.Bauformen.Aufbuchleser
            && tuerkomponente.OnlineKomponente)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Requires both a ZKZ id and a ZKZ module address; an online reader that is missing either one
    /// does not qualify.
    /// </summary>
    public static bool IsAktiverOnlineleserWithZkzAssignment(Tuerkomponente? tuerkomponente)
    {
        if (tuerkomponente is { Aktiv: true }
            && tuerkomponente.Defekt != true
            && tuerkomponente.Depot == false
            && tuerkomponente.Bauform == TuerkomponenteDTO.Bauformen.Onlineleser
            && tuerkomponente.OnlineKomponente
            && tuerkomponente.ZkzId.HasValue
            && tuerkomponente.ZkzModulAdresse.HasValue)
        {
            return true;
        }

        return false;
    }

    public static Expression<Func<Tuerkomponente, bool>> BuildFilterPredicateForAktiveAufbuchleserMitKommunikationsgeraet()
    {
        // Written as an expression tree so EF Core can translate it into SQL; callers also reuse
        // it to build other queries.
        Expression<Func<Tuerkomponente, bool>> predicate =
            tk => tk.Aktiv == true
                  && tk.Defekt != true
                  && tk.Depot == false
                  && tk.KommunikationsgeraetId != null
                  && tk.Bauform == TuerkomponenteDTO.Bauformen.Aufbuchleser
                  && tk.OnlineKomponente;

        return predicate;
    }

    /// <summary>
    /// Only active booking readers with a communication device and without ZKZ assignment count
    /// whose firmware is below the minimum for time-based single locking on offline components; an
    /// unknown firmware counts as too old.
    /// </summary>
    public async Task<bool> ExistsAnyAufbuchleserWithoutSupportForZeitlicheEinzelschliessungAnOfflineTkAsync()
    {
        // The version parts are copied into local ints so the query gets them as plain parameters.
        // With a minimum of 2.3.1, a reader at 2.2.9 or 2.3.0 matches and one at 2.3.1 or 3.0.0
        // does not; && binds tighter than ||, which groups the comparison correctly.
        var minimum = MinimumAufbuchleserFirmwareversionForZeitlicheEinzelschliessungAnOfflineTk;
        int major = minimum.Major, minor = minimum.Minor, patch = minimum.Patch;
        return await EntityQueryBase
            .Where(BuildFilterPredicateForAktiveAufbuchleserMitKommunikationsgeraet())
            .AnyAsync(
                tk => tk.ZkzId == null
                      && (tk.FirmwareversionMajor == null || tk.FirmwareversionMinor == null || tk.FirmwareversionPatch == null
                          || tk.FirmwareversionMajor < major
                          || tk.FirmwareversionMajor == major && (tk.FirmwareversionMinor < minor
                              || tk.FirmwareversionMinor == minor && tk.FirmwareversionPatch < patch)));
    }
}
