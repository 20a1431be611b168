using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.Helper.Authentication;
using System.Collections.Immutable;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// Links time profiles to door components; each link also drives the DFG calendar count, capped at
/// 30 per component.
/// </summary>
public interface ITuerkomponentenZeitprofileManager
{
    /// <summary>
    /// Creates a <see cref="TuerkomponentenZeitprofil"/> if needed for the door component and the time profile
    /// 
    /// Note:
    /// 
    /// For each <see cref="TuerkomponentenZeitprofil"/> an entry in the table DfgTuerkomponenteZeitpro will be created too,
    /// so that we can provide the information on the DFG components how many of a door component's time profiles are currently used
    /// as DFG calendars. This is required to decide whether the next door component time profile can be set as DFG calendar.
    /// The maximum is 30.
    /// </summary>
    /// <param name="tuerkomponenteId"></param>
    /// <param name="zeitprofilId"></param>
    /// <param name="principal"></param>
    /// <returns></returns>
    Task<bool> AddVerbindungIfNeededAsync(long tuerkomponenteId, long zeitprofilId, IBlueControlPrincipal principal);

    /// <summary>
    /// Removes the entry in TuerkomponenteZeitprofil if possible</br>
    /// Note: A time profile can only be removed if none of the door locations are associated with it.
    /// </summary>
    /// <param name="tuerkomponenteId"></param>
    /// <param name="zeitprofilId"></param>
    /// <param name="principal"></param>
    /// <returns>true if the item was removed in table TuerkomponenteZeitprofil, otherwise false</returns>
    Task<bool> DeleteVerbindungIfPossibleAsync(long tuerkomponenteId, long zeitprofilId, IBlueControlPrincipal principal);

    /// <summary>
    /// Remove all entries of the table TuerkomponenteZeitprofil for the given door component.
    /// </summary>
    /// <param name="tuerkomponenteId"></param>
    /// <returns>The number of affected rows</returns>
    Task<int> DeleteByTuerkomponenteIdAsync(long tuerkomponenteId);

    /// <summary>
    /// Returns an IQueryable of the items of the table TuerkomponenteZeitprofil for the given door component
    /// </summary>
    /// <param name="tuerkomponenteId"></param>
    /// <returns></returns>
    IQueryable<TuerkomponentenZeitprofil> GetByTuerkomponenteId(long tuerkomponenteId);

    /// <summary>
    /// Batch form of the single-id lookup, to avoid one query per component.
    /// </summary>
    IQueryable<TuerkomponentenZeitprofil> GetByTuerkomponentenIds(ICollection<long> tuerkomponentenIds);

    /// <summary>
    /// Get all time profiles ordered by the time profile number for the given door component with a dictionary containing the time profile number as key and
    /// a dictionary containing the daily period number and the time ranges as value.
    /// </summary>
    /// <param name="tuerkomponenteId"></param>
    /// <returns></returns>
    ImmutableSortedDictionary<int, ZeitprofilHeaderDTO> GetByTuerkomponenteIdWithTageslisten(long tuerkomponenteId);

    /// <summary>
    /// Result is keyed by door component id; each value is sorted by time profile number like the
    /// single-id variant.
    /// </summary>
    Task<Dictionary<long, ImmutableSortedDictionary<int, ZeitprofilHeaderDTO>>>
        GetByTuerkomponentenIdsWithTageslistenAsync(ICollection<long> tuerkomponentenIds);

    /// <summary>
    /// Reverse lookup: every component that carries the given global time profile.
    /// </summary>
    IQueryable<long> GetTuerkomponentenIdsByZeitprofilId(long zeitprofilId);

    /// <summary>
    /// Liefert die Menge aller IDs der Tuerkomponenten, die das (herkömmliche) Zeitprofil besitzen.
    /// Alle Tuerkomponenten sind DFG-Kalender besitzende Tuerkomponenten.
    /// </summary>
    /// <param name="zeitprofilId"></param>
    /// <returns></returns>
    Task<IReadOnlySet<long>> GetTuerkomponentenIdsByDfgZeitprofilIdAsync(long zeitprofilId);
    
    /// <summary>
    /// Liefert die beiden Mengen aller IDs von
    /// 1) der Tuerkomponenten und
    /// 2) der Zutrittskontrollzentralen,
    /// die das (herkömmliche) Zeitprofil besitzen.
    /// Letztere besitzen (als Komplement zu den Tuerkomponenten) den DFG-Kalender.
    /// </summary>
    /// <param name="zeitprofilId"></param>
    /// <returns></returns>
    Task<(IReadOnlySet<long> TuerkomponentenIds, IReadOnlySet<long> ZkzIds)> GetTuerkomponentenAndZkzIdsByZeitprofilIdAsync(long zeitprofilId);

    /// <summary>
    /// Gets the unique ID-number of a time profile—per door component context.
    /// This is different from the ID of the time profile itself, which is global.
    /// </summary>
    Task<int> GetZeitprofilNrForTuerkomponenteAsync(long zeitprofilId, long tuerkomponenteId);
    /// <summary>
    /// Nullable unlike the door component variant, because a ZKZ need not carry the profile.
    /// </summary>
    Task<int?> GetZeitprofilNrForZkzAsync(long zeitprofilId, long zkzId);

    /// <summary>
    /// Stellt sicher dass alle Zeitprofile einer Aufbuchberechtigung (über die Tuerkomponenten der Berechtigung)
    /// auch an den Türkomponeten des Standortes vorhanden sind.
    /// </summary>
    /// <param name="entity">Aufbuchberechtigung mit Standort</param>
    /// <param name="principal">Der anfragende User (für TuerkomponentenZeitprofil.hinzugefuegtVon)</param>
    /// <returns>Gibt an ob ein Datenbankzugriff durchgeführt wurde (true) oder nicht (false)</returns>
    Task<bool> EnsureBookupLocationTimeProfilesAsync(AufbuchberechtigungOrt entity, IBlueControlPrincipal principal);

    /// <summary>
    /// Entfernt Zeitprofile die an der Türkomponente nicht mehr genutzt werden.
    /// </summary>
    /// <param name="doorComponentId">ID der Türkomponente</param>
    /// <param name="principal">Der anfragende User (für Historie)</param>
    /// <returns>Gibt an ob Änderungen vorgenommen wurden (true) oder nicht (false)</returns>
    Task<bool> RemoveUnusedTimeProfilesForDoorComponentAsync(long doorComponentId, IBlueControlPrincipal principal);
}
