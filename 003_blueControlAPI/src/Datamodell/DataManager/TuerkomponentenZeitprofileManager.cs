/*
 * Manages the link rows that tie a door component to a time profile, each link holding an offset
 * slot. Adding a link takes the first free offset in a range that depends on the component's kind.
 * All components of the same ZKZ share that occupancy, so a profile already linked inside the ZKZ
 * keeps its offset. Deleting a link is refused while the profile is still used by an
 * authorization, by a bookup calendar or as the DFG profile of a ZKZ online reader. Bulk methods
 * loop over these single-link operations, read methods return headers keyed by offset with their
 * day lists attached, and two methods turn an offset into a profile number by adding 2.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using Microsoft.EntityFrameworkCore;
using System.Collections.Immutable;

// ReSharper disable once CheckNamespace
namespace blueControlAPI.Datamodell.DataManager;

public class TuerkomponentenZeitprofileManager : ITuerkomponentenZeitprofileManager
{
    private readonly IMapper _mapper;
    private readonly ITuerkomponentenManager _tuerkomponentenManager;
    private readonly IZeitprofilHeaderManager _zeitprofileManager;
    /// <summary>
    /// Not readonly; the DbContext property reads the context from this environment on every
    /// access.
    /// </summary>
    private IApiEnvironment _apiEnvironment;

    /// <summary>
    /// Only the mapper and the two managers are taken at construction; the bookup managers are
    /// resolved inside the methods that need them.
    /// </summary>
    public TuerkomponentenZeitprofileManager(IApiEnvironment apiEnvironment)
    {
        _apiEnvironment = apiEnvironment;
        _mapper = _apiEnvironment.Mapper;
        _tuerkomponentenManager = _apiEnvironment.ResolveService<ITuerkomponentenManager>();
        _zeitprofileManager = _apiEnvironment.ResolveService<IZeitprofilHeaderManager>();
    }

    private ApiDbContext DbContext => _apiEnvironment.DbContext;

    /// <inheritdoc cref="ITuerkomponentenZeitprofileManager.AddVerbindungIfNeededAsync"/>
    public async Task<bool> AddVerbindungIfNeededAsync(long tuerkomponenteId, long zeitprofilId, IBlueControlPrincipal principal)
    {
        // The profile is checked before the component, so a global profile returns false even when
        // the component id does not exist.
        var zeitprofil = await _zeitprofileManager.GetByIdAsync(zeitprofilId) ?? throw new ObjectNotFound();
        if (zeitprofil.Zeitprofiltyp == ZeitprofilHeaderDTO.Zeitprofiltypen.Global) { return false; } // Global TPs are not encoded on door components

        // A missing component throws here, while the delete path returns false for the same case.
        var tuerkomponente = await _tuerkomponentenManager.GetByIdAsync(tuerkomponenteId) ?? throw new ObjectNotFound();

        // if Tuerkomponente has ZkzId: fetch other Tuerkomponente with same ZkzId
        var tuerkomponentenIds = tuerkomponente.ZkzId is { } zkzId ?
            _tuerkomponentenManager.GetTuerkomponentenForZkzQueryable(zkzId).Select(tk => tk.Id).ToImmutableHashSet()
            : ImmutableHashSet.Create(tuerkomponenteId);

        // Fetch existing entries
        var existingEntries = await GetByTuerkomponentenIds(tuerkomponentenIds).ToListAsync();

        // if Tuerkomponente + ZPH is active -> return false. Timeprofilenumber is unique per Tuerkomponente and should be updated manually if needed
        if (existingEntries.Any(tkzp => tkzp.TuerkomponenteId == tuerkomponenteId
            && tkzp.ZeitprofilId == zeitprofilId)) { return false; }

        // if Tuerkomponente + ZPH is known, update Timeprofilenumber
        var nextOffset = existingEntries.FirstOrDefault(tkzp => tkzp.ZeitprofilId == zeitprofilId)?.Offset ?? -1;

        // No offset can be reused, so a new slot is searched. The occupied set holds the offsets
        // of every component in the ZKZ, which keeps one offset from meaning two profiles within
        // that ZKZ.
        if (nextOffset == -1)
        {
            // Valid range of TPs based on whether it's an online component or not
            var rangeStart = tuerkomponente.OnlineKomponente ? 125 : 64;
            // Online components use 125..259 inside a ZKZ and 125..511 otherwise; all other
            // components use 64..118. Example: an offline component with 64 and 65 occupied gets
            // 66.
            var rangeEnd = tuerkomponente.OnlineKomponente ? tuerkomponente.ZkzId.HasValue ? 259 : 511 : 118;
            var occupied = existingEntries.Select(it => it.Offset).ToImmutableHashSet();
            for (var i = rangeStart; i <= rangeEnd; i++)
            {
                if (!occupied.Contains(i))
                {
                    nextOffset = i;
                    break;
                }
            }
        }

        // Reached only when no link in the set had this profile and every offset in the range is
        // taken.
        if (nextOffset == -1) { throw new MaxNumberOfTuerkomponentenZeitprofileReached(); }

        // When an offset was reused above, this new row carries the same offset as the existing
        // link of another component in the ZKZ.
        var entry = new TuerkomponentenZeitprofil() {
            TuerkomponenteId = tuerkomponenteId,
            ZeitprofilId = zeitprofilId,
            Offset = nextOffset
        };

        await DbContext.TuerkomponentenZeitprofile.AddAsync(entry);
        // The user entity found from the principal is handed to SaveChangesAsync; deleting by
        // component id later saves without one.
        await DbContext.SaveChangesAsync(await DbContext.Benutzer.FindAsync(principal.UserId));

        return true;
    }

    /// <inheritdoc cref="ITuerkomponentenZeitprofileManager.DeleteVerbindungIfPossibleAsync"/>
    public async Task<bool> DeleteVerbindungIfPossibleAsync(long tuerkomponenteId, long zeitprofilId, IBlueControlPrincipal principal)
    {
        var tuerkomponente = _tuerkomponentenManager.GetByIdWithAktorlist(tuerkomponenteId);
        var zeitprofil = await _zeitprofileManager.GetByIdAsync(zeitprofilId);

        // Unlike adding, missing ids produce false instead of an exception.
        if (tuerkomponente == null || zeitprofil == null) { return false; }
        if (zeitprofil.Zeitprofiltyp == ZeitprofilHeaderDTO.Zeitprofiltypen.Global) { return false; } // Cant delete global profiles. They are needed

        // The link row is looked up directly for this one component, not for its ZKZ siblings.
        var link = await DbContext.TuerkomponentenZeitprofile.FirstOrDefaultAsync(e => e.TuerkomponenteId == tuerkomponenteId && e.ZeitprofilId == zeitprofilId);

        if (link == null) { return false; }

        // Exclude time profiles that are used by the DFG or ZKZ because of individual DFG time profile of a ZKZ door component
        var isActiveDfgTimeProfileOfZkzDoorComponent = IsActiveDfgTimeProfileOfZkzDoorComponent(tuerkomponente, zeitprofilId);

        // The checks short-circuit: the DFG check needs no query, and each later query runs only
        // when the earlier checks were false.
        var isUsedByAuthorization = isActiveDfgTimeProfileOfZkzDoorComponent || await IsUsedByAuthorization(tuerkomponenteId, zeitprofilId);
        // Despite its name, this flag holds the OR of all three checks, so any one of them blocks
        // the removal.
        var isUsedByBookupCalendar = isUsedByAuthorization || await IsUsedByBookupCalendarAsync(tuerkomponente, zeitprofilId);

        if (isUsedByBookupCalendar) { return false; }

        DbContext.TuerkomponentenZeitprofile.Remove(link);
        await DbContext.SaveChangesAsync(await DbContext.Benutzer.FindAsync(principal.UserId));

        return true;

    }

    /// <summary>
    /// True when any single locking entry grants access under this profile through an actor that
    /// belongs to the component.
    /// </summary>
    private async Task<bool> IsUsedByAuthorization(long tuerkomponenteId, long zeitprofilId) => await DbContext.Einzelschliessungen.AnyAsync(e => e.ZeitprofilBerechtId == zeitprofilId && e.Aktor.TuerkomponenteId == tuerkomponenteId);

    private async Task<bool> IsUsedByBookupCalendarAsync(Tuerkomponente tuerkomponente, long zeitprofilId)
    {
        // Only components of the Aufbuchleser design can be bookup locations, so the other designs
        // need no query.
        if (tuerkomponente.Bauform != TuerkomponenteDTO.Bauformen.Aufbuchleser) { return false; }

        var aufbuchberechtigungenOrtManager = _apiEnvironment.ResolveService<IAufbuchberechtigungenOrtManager>();
        var bookupLocations = await aufbuchberechtigungenOrtManager.EntityDbSet.AsNoTracking()
            .Where(l => l.TuerkomponenteId == tuerkomponente.Id)
            .Select(l => l.AufbuchberechtigungId)
            .ToListAsync();

        // No bookup location for this component means no calendar can reference the profile, so
        // the second query is skipped.
        if (bookupLocations.Count is 0) { return false; }

        var aufbuchberechtigungenManager = _apiEnvironment.ResolveService<IAufbuchberechtigungenManager>();
        // True when any bookup permission at one of these locations has a time entry that uses the
        // profile.
        var isUsedInBookupCalendar = await aufbuchberechtigungenManager.EntityDbSet.AsNoTracking()
            .Where(c => bookupLocations.Contains(c.Id))
            .Include(c => c.AufbuchberechtigungZeitList)
            .AnyAsync(c => c.AufbuchberechtigungZeitList.Any(z => z.ZeitprofilId == zeitprofilId));
        return isUsedInBookupCalendar;
    }

    /// <summary>
    /// Requires an online component of the Onlineleser design that has both a ZKZ id and a ZKZ
    /// module address, and whose DFG profile id equals the given profile.
    /// </summary>
    private static bool IsActiveDfgTimeProfileOfZkzDoorComponent(Tuerkomponente? tuerkomponente, long zeitprofilId)
        => tuerkomponente is { OnlineKomponente: true, Bauform: TuerkomponenteDTO.Bauformen.Onlineleser }
           && tuerkomponente.ZkzId is not null
           && tuerkomponente.ZkzModulAdresse is not null
           && tuerkomponente.ZeitprofildauerfreigabeId is { } profilId
           && profilId == zeitprofilId;

    /// <inheritdoc cref="ITuerkomponentenZeitprofileManager.RemoveUnusedTimeProfilesForDoorComponentAsync"/>
    public async Task<bool> RemoveUnusedTimeProfilesForDoorComponentAsync(long doorComponentId, IBlueControlPrincipal principal)
    {
        // The profile ids are read into a set before the loop, so the deletions and saves inside
        // the loop cannot change what is being iterated.
        var profileIds = DbContext.TuerkomponentenZeitprofile.Where(t => t.TuerkomponenteId == doorComponentId).Select(t => t.ZeitprofilId).ToHashSet();
        var changed = false;
        foreach (var profileId in profileIds)
        {
            // Each removal is checked and saved on its own, so the profiles that are still in use
            // stay linked while the others go.
            var removed = await DeleteVerbindungIfPossibleAsync(doorComponentId, profileId, principal);
            if (removed) { changed = true; }
        }

        return changed;
    }

    /// <inheritdoc cref="ITuerkomponentenZeitprofileManager.EnsureBookupLocationTimeProfilesAsync"/>
    public async Task<bool> EnsureBookupLocationTimeProfilesAsync(AufbuchberechtigungOrt entity, IBlueControlPrincipal principal)
    {
        var aufbuchberechtigungenZeitManager = _apiEnvironment.ResolveService<IAufbuchberechtigungenZeitManager>();
        
        // Only specific profiles are collected; a global one would be rejected by the add call
        // anyway. The null-forgiving Value assumes every such row has a profile id.
        var assignedTimeProfiles = aufbuchberechtigungenZeitManager.EntityDbSet
            .Where(t => t.AufbuchberechtigungId == entity.AufbuchberechtigungId
            && t.Zeitprofil.Zeitprofiltyp == ZeitprofilHeaderDTO.Zeitprofiltypen.Spezifisch)
            .Select(t => t.ZeitprofilId!.Value)
            .ToHashSet();

        var changed = false;
        foreach (var tpId in assignedTimeProfiles)
        {
            // Already linked profiles return false, so running this again adds nothing; changed
            // reports whether at least one new link was stored.
            var added = await AddVerbindungIfNeededAsync(entity.TuerkomponenteId, tpId, principal);
            if (added) { changed = true; }
        }

        return changed;
    }

    /// <inheritdoc cref="ITuerkomponentenZeitprofileManager.DeleteByTuerkomponenteIdAsync"/>
    public async Task<int> DeleteByTuerkomponenteIdAsync(long tuerkomponenteId)
    {
        // When there are no rows, nothing is saved and 0 is returned; otherwise the return value
        // is the number of rows removed.
        var entries = await DbContext.TuerkomponentenZeitprofile.Where(e => e.TuerkomponenteId == tuerkomponenteId).ToListAsync();
        if (entries.Count > 0)
        {
            DbContext.TuerkomponentenZeitprofile.RemoveRange(entries);
            await DbContext.SaveChangesAsync();
        }
        return entries.Count;
    }

    /// <inheritdoc cref="ITuerkomponentenZeitprofileManager.GetByTuerkomponenteId"/>
    public IQueryable<TuerkomponentenZeitprofil> GetByTuerkomponenteId(long tuerkomponenteId)
        => GetByTuerkomponentenIds([tuerkomponenteId]);

    /// <inheritdoc cref="ITuerkomponentenZeitprofileManager.GetByTuerkomponentenIds"/>
    public IQueryable<TuerkomponentenZeitprofil> GetByTuerkomponentenIds(ICollection<long> tuerkomponentenIds)
        => DbContext.TuerkomponentenZeitprofile.IsOneOfIfSet(e => e.TuerkomponenteId, tuerkomponentenIds);

    /// <inheritdoc cref="ITuerkomponentenZeitprofileManager.GetByTuerkomponenteIdWithTageslisten"/>
    public ImmutableSortedDictionary<int, ZeitprofilHeaderDTO> GetByTuerkomponenteIdWithTageslisten(long tuerkomponenteId)
    {
        // Links are joined with their headers and materialized, then keyed by offset. Sorting by
        // that key lets callers work with the profiles in offset order.
        var res = DbContext.TuerkomponentenZeitprofile.Join(DbContext.ZeitprofilHeader, tkZp => tkZp.ZeitprofilId, zp => zp.Id,
            (tkZp, zp) => new { TuerkomponentenZeitprofil = tkZp, Zeitprofil = zp }).Where(it => it.TuerkomponentenZeitprofil.TuerkomponenteId == tuerkomponenteId)
            .ToList().ToImmutableSortedDictionary(it => it.TuerkomponentenZeitprofil.Offset, // Sort by Key so we can later work with the Indices
                it => _mapper.Map<ZeitprofilHeaderDTO>(it.Zeitprofil));

        // One day-list query runs per profile, ordered by day-list number. The dictionary is
        // immutable, but its DTO values are objects that can be filled in place.
        foreach (var item in res)
        {
            var tageslisten = DbContext.ZeitprofilTageslisten
                .Where(it => it.ZeitprofilHeaderId == item.Value.Id)
                .OrderBy(it => it.TageslistenNummer)
                .AsNoTracking()
                .ProjectTo<ZeitprofilTageslisteDTO>(_mapper.ConfigurationProvider)
                .ToList();

            item.Value.ZPTageslisten = tageslisten;
        }

        return res;
    }

    /// <inheritdoc cref="ITuerkomponentenZeitprofileManager.GetByTuerkomponentenIdsWithTageslistenAsync"/>
    public async Task<Dictionary<long, ImmutableSortedDictionary<int, ZeitprofilHeaderDTO>>> GetByTuerkomponentenIdsWithTageslistenAsync(ICollection<long> tuerkomponentenIds)
    {
        // The links are filtered to the given components, joined with their headers and grouped
        // per component. Components without any link do not appear as keys.
        var res = await DbContext.TuerkomponentenZeitprofile.Where(it => tuerkomponentenIds.Contains(it.TuerkomponenteId)).Join(DbContext.ZeitprofilHeader,
            tkZp => tkZp.ZeitprofilId, zp => zp.Id, (tkZp, zp) => new { TuerkomponentenZeitprofil = tkZp, Zeitprofil = zp })
            .GroupBy(it => it.TuerkomponentenZeitprofil.TuerkomponenteId)
            .ToDictionaryAsync(grouping => grouping.Key, grouping => grouping.ToImmutableSortedDictionary(it => it.TuerkomponentenZeitprofil.Offset, // Sort by Key so we can later work with the Indices
                it => _mapper.Map<ZeitprofilHeaderDTO>(it.Zeitprofil)));

        // This fills the day lists in the same way as the single-component method, with one query
        // for each component and profile pair.
        foreach (var doorComponentTimeProfiles in res)
        {
            foreach (var tuerkomponentenZeitprofil in doorComponentTimeProfiles.Value)
            {
                var tageslisten = DbContext.ZeitprofilTageslisten
                    .Where(it => it.ZeitprofilHeaderId == tuerkomponentenZeitprofil.Value.Id)
                    .OrderBy(it => it.TageslistenNummer)
                    .AsNoTracking()
                    .ProjectTo<ZeitprofilTageslisteDTO>(_mapper.ConfigurationProvider)
                    .ToList();

                tuerkomponentenZeitprofil.Value.ZPTageslisten = tageslisten;
            }
        }

        return res;
    }

    /// <summary>
    /// Returns a query that has not run yet, so callers can compose it further before it executes.
    /// </summary>
    public IQueryable<long> GetTuerkomponentenIdsByZeitprofilId(long zeitprofilId) => DbContext.TuerkomponentenZeitprofile
        .Where(e => e.ZeitprofilId == zeitprofilId).Select(e => e.TuerkomponenteId);

    /// <summary>
    /// Only components outside a ZKZ are returned here: those whose DFG profile is the given id.
    /// </summary>
    public async Task<IReadOnlySet<long>> GetTuerkomponentenIdsByDfgZeitprofilIdAsync(long zeitprofilId)
    => await DbContext.Tuerkomponenten
            .Where(tk => tk.ZkzId == null && tk.ZeitprofildauerfreigabeId == zeitprofilId)
            .Select(tk => tk.Id)
            .ToHashSetAsync();

    /// <inheritdoc cref="ITuerkomponentenZeitprofileManager.GetTuerkomponentenAndZkzIdsByZeitprofilIdAsync"/>
    public async Task<(IReadOnlySet<long> TuerkomponentenIds, IReadOnlySet<long> ZkzIds)> GetTuerkomponentenAndZkzIdsByZeitprofilIdAsync(long zeitprofilId)
    {
        // A linked component that belongs to a ZKZ adds only its ZKZ id, and every other linked
        // component adds its own id. The hash sets collapse duplicates, for example several
        // components of one ZKZ.
        var tuerkomponentenIds = new HashSet<long>();
        var zkzIds = new HashSet<long>();

        await foreach (var entry in DbContext.TuerkomponentenZeitprofile
            .Where(tkzp => tkzp.ZeitprofilId == zeitprofilId)
            .Join(DbContext.Tuerkomponenten, tkzp => tkzp.TuerkomponenteId, tk => tk.Id,
                (tkzp, tk) => new { tkzp.TuerkomponenteId, tk.ZkzId })
            .AsAsyncEnumerable())
        {
            if (entry.ZkzId is { } zkzId)
            {
                zkzIds.Add(zkzId);
            }
            else
            {
                tuerkomponentenIds.Add(entry.TuerkomponenteId);
            }
        }

        return (tuerkomponentenIds, zkzIds);
    }

    /// <inheritdoc cref="ITuerkomponentenZeitprofileManager.GetZeitprofilNrForTuerkomponenteAsync"/>
    public async Task<int> GetZeitprofilNrForTuerkomponenteAsync(long zeitprofilId, long tuerkomponenteId)
    {
        var tp = await DbContext.ZeitprofilHeader.FindAsync(zeitprofilId);
        if (tp is null)
        {
            // An unknown profile yields 0 here, while the ZKZ variant returns null.
            return 0;
        }
        if (tp.Zeitprofiltyp is ZeitprofilHeaderDTO.Zeitprofiltypen.Spezifisch)
        {
            // No Offset on DB ==> Error case, mimic an epi
            var dbInfoFound = await DbContext.TuerkomponentenZeitprofile
                .Where(it => it.TuerkomponenteId == tuerkomponenteId && it.ZeitprofilId == zeitprofilId)
                .Select(it => new { it.Offset })
                .FirstOrDefaultAsync();

            if (dbInfoFound is not null)
            {
                var epi = dbInfoFound.Offset;
                // The number is the stored offset plus 2; for example, offset 64 gives 66.
                return epi + 2;
            }

            // The door component does not support individual door component TPs ==> Error case, mimic an epi
            // If encoding is ewf, then we can use the zeitprofilnumber as epi is identical with ewf
            var isUnabledModel = await DbContext.Tuerkomponenten
                .AnyAsync(tk => tk.Id == tuerkomponenteId && tk.ZeitprofildauerfreigabeId == zeitprofilId);

            // There is no link row, but the component uses this profile as its DFG profile, so the
            // fixed value 65 is returned.
            if (isUnabledModel) return 65;
        }
        // Reached for global profiles, and for specific ones that have neither a link nor a DFG
        // match.
        return tp.Zeitprofilnummer; // Standard case. Global TP and ewf_flex
    }

    /// <inheritdoc cref="ITuerkomponentenZeitprofileManager.GetZeitprofilNrForZkzAsync"/>
    public async Task<int?> GetZeitprofilNrForZkzAsync(long zeitprofilId, long zkzId)
    {
        var tp = await DbContext.ZeitprofilHeader.FindAsync(zeitprofilId);
        if (tp is null)
        {
            return null;
        }
        if (tp.Zeitprofiltyp is ZeitprofilHeaderDTO.Zeitprofiltypen.Spezifisch)
        {
            // This stays a query and is sent to the database as a subquery inside the filter
            // below.
            var tuerkomponentenIds = _tuerkomponentenManager.GetTuerkomponentenForZkzQueryable(zkzId).Select(tk => tk.Id);
            // Any link of any component in the ZKZ is enough, because adding a link reuses one
            // offset per profile across the ZKZ.
            var dbInfoFound = await DbContext.TuerkomponentenZeitprofile
                .Where(it => tuerkomponentenIds.Contains(it.TuerkomponenteId) && it.ZeitprofilId == zeitprofilId)
                .Select(it => new { it.Offset })
                .FirstOrDefaultAsync();

            if (dbInfoFound is not null)
            {
                var epi = dbInfoFound.Offset;
                return epi + 2;
            }
        }

        // Also used when a specific profile has no link in the ZKZ; unlike the door component
        // variant, there is no value-65 fallback here.
        return tp.Zeitprofilnummer;
    }
}
