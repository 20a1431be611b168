/*
 * Manages user groups scoped to the current Mandant: every entity read path applies a filter on
 * MandantId built from ApiEnvironment.GetMandant(), and that filter is cached for the current
 * Mandant instance. Adding a group validates the card-login and 4-eyes/6-eyes rules, then grants
 * the new group a Dashboard permission. Deleting a group rejects system groups and removes its
 * permissions first. Listings exclude system groups.
 */
namespace blueControlAPI.Datamodell.DataManager;

using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

public class BenutzergruppenManager : BaseWertemengenManager<Benutzergruppe, BenutzergruppeDTO>, IBenutzergruppenManager, IMandantFilteredDataManager<Benutzergruppe>
{
    /// <summary>
    /// Read once in the constructor from the system settings and used only by the add check, so
    /// later settings changes are not seen by this instance.
    /// </summary>
    private readonly string _mailHost;
    /// <summary>
    /// Single-entry cache holding a weak reference to the last Mandant and its filter expression
    /// plus lazily compiled delegate. A hit needs the very same Mandant instance, not just an equal
    /// Id, and the weak reference does not keep that Mandant alive.
    /// </summary>
    private (System.WeakReference<Mandant> Mandant, (Expression<Func<Benutzergruppe, bool>> Filter, Lazy<Func<Benutzergruppe, bool>> Compiled) Cache)? _mandantFilterCache;

    public BenutzergruppenManager(IApiEnvironment apiEnv) : base(apiEnv)
    {
        _mailHost = apiEnv.ResolveService<ISystemeinstellungenManager>().GetSystemeinstellungenDto().MailHost;
    }

    public override bool WriteAenderungsprotokoll => true;

    public override bool UsePreCacheCounter => true;

    public override IQueryable<Benutzergruppe> EntityQueryBase
    {
        get
        {
            // With no current Mandant, the unfiltered base query is returned.
            var mandantFilter = GetMandantFilter();
            return mandantFilter == null
                ? base.EntityQueryBase
                : base.EntityQueryBase.Where(mandantFilter.Value.filter);
        }
    }

    public override Benutzergruppe GetByIdExternal(long id)
    {
        // Passes the Mandant filter, or null when there is no current Mandant.
        return EntityDbSet.GetByIdWithFilter(id, GetMandantFilter());
    }

    public override async Task<Benutzergruppe> GetByIdExternalAsync(long id)
    {
        return await EntityDbSet.GetByIdWithFilterAsync(id, GetMandantFilter());
    }

    public override async Task<SortedList<long, Benutzergruppe>> GetByIdsExternalAsync(IReadOnlyCollection<long> ids)
    {
        return await EntityDbSet.GetByIdsWithFilterAsync(ids, GetMandantFilter());
    }

    public override BenutzergruppeDTO? GetByIdDto(long id)
    {
        return EntityDtoQueryBase.FirstOrDefault(bg => bg.Id == id);
    }

    public override async Task<BenutzergruppeDTO?> GetByIdDtoAsync(long id)
    {
        return await EntityDtoQueryBase.FirstOrDefaultAsync(bg => bg.Id == id);
    }

    public override BenutzergruppeDTO? GetByIdDtoInternal(long id)
    {
        return EntityDtoQueryBase.FirstOrDefault(bg => bg.Id == id);
    }

    public override async Task<BenutzergruppeDTO?> GetByIdDtoInternalAsync(long id)
    {
        return await EntityDtoQueryBase.FirstOrDefaultAsync(bg => bg.Id == id);
    }

    /// <summary>
    /// Alle Gruppen (ohne Systemgruppen) auflisten
    /// </summary>
    public override async Task<List<BenutzergruppeDTO>?> GetItemListAsync()
    {
        return await EntityDtoQueryBase.Where(p => p.Systemgruppe != true).ToListAsync();
    }

    public PagedResult<BenutzergruppeDTO> GetItems(int page, int pageSize, string sortBy, SortType sort, string? filter, int? programmiergeraeteNutzung, int? anmeldungMitKarte)
    {
        System.Linq.IQueryable<Benutzergruppe> query = EntityQueryBase;

        if (!string.IsNullOrEmpty(filter))
        {
            query = query.ContainsByField(SearchFieldTyp, filter);
        }

        // A value of 0 keeps groups where the flag is false or null, 1 keeps groups where it is
        // true, and null or any other value applies no filter. The same scheme applies to
        // anmeldungMitKarte below.
        if (programmiergeraeteNutzung is 0)
        {
            query = query.Where(p => p.ProgrammiergeraeteNutzung != true);
        }
        else if (programmiergeraeteNutzung == 1)
        {
            query = query.Where(p => p.ProgrammiergeraeteNutzung == true);
        }

        if (anmeldungMitKarte is 0)
        {
            query = query.Where(p => p.AnmeldungMitKarte != true);
        }
        else if (anmeldungMitKarte == 1)
        {
            query = query.Where(p => p.AnmeldungMitKarte == true);
        }

        // System groups are always removed after the optional filters. Sorting and paging happen
        // in GetPagedResult.
        query = query.Where(p => p.Systemgruppe != true);

        return PagedResult<BenutzergruppeDTO>.GetPagedResult(Mapper, query, page, pageSize, sortBy, sort);
    }

    protected override async Task<bool> CheckEntityBeforeDeleteAsync(Benutzergruppe entity, IBlueControlPrincipal principal)
    {
        // Reloads the group through this manager instead of trusting the passed entity's flags.
        var item = await GetByIdAsync(entity.Id);

        if (item != null)
        {
            //prüfen ob Systemuser
            if (item.Systemgruppe)
            {
                throw new Systemuser();
            }

            ////Berechtigungen löschen ist machen wir immer, damit wir auch immer zuordnen können 
            var bgbManager = new BenutzergruppeBerechtigungenManager(ApiEnvironment);
            await bgbManager.DeleteByBenutzergruppeAsync(item.Id, principal);
            // Detaching stops the context tracking this reloaded copy, because EF Core cannot
            // track two instances with the same key at once.
            DbContext.Entry(item).State = EntityState.Detached;
        }

        // Returns false in every case, including when no group with that Id is found.
        return false;
    }

    protected override async Task CheckEntityBeforeAddingAsync(Benutzergruppe entity)
    {
        await base.CheckEntityBeforeAddingAsync(entity);

        if (entity != null)
        {
            // Card login is only allowed together with programming-device use. For example,
            // AnmeldungMitKarte true with ProgrammiergeraeteNutzung false throws.
            if (entity.AnmeldungMitKarte && !entity.ProgrammiergeraeteNutzung)
            {
                throw new AnmeldungMitKarteRequiresProgrammiergeraeteNutzung();
            }
        }

        // Because && binds tighter than ||, there are three separate rejections: a 4-eyes group
        // without a mail host, a 6-eyes group without a 4-eyes group, and both set to the same Id.
        // For example, 4-eyes 5 with 6-eyes 5 throws, while 4-eyes 5 with 6-eyes 0 and a mail host
        // set passes.
        if (string.IsNullOrEmpty(_mailHost) && entity.Benutzergruppe4AugenId != 0L
            || entity.Benutzergruppe4AugenId == 0L && entity.Benutzergruppe6AugenId != 0L
            || entity.Benutzergruppe4AugenId != 0L && entity.Benutzergruppe6AugenId == entity.Benutzergruppe4AugenId)
        {
            throw new BenutzerGruppeUngueltig();
        }
    }

    protected override async Task AfterAddingAsync(Benutzergruppe entity, IBlueControlPrincipal principal)
    {
        // Runs after the group is added, so entity.Id refers to the new group.
        var benutzergruppeBerechtigungManager = new BenutzergruppeBerechtigungenManager(ApiEnvironment);
        var benutzergruppeBerechtigung = new BenutzergruppeBerechtigung
        {
            BenutzergruppeId = entity.Id,
            Berechtigungsobjekt = BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.Dashboard
        };
        await benutzergruppeBerechtigungManager.AddAsync(benutzergruppeBerechtigung, principal);
    }

    protected override async Task CheckEntityBeforeUpdateAsync(BenutzergruppeDTO entity, Benutzergruppe entityDb, bool specialFlag, IBlueControlPrincipal principal)
    {
        // Maps the DTO to an entity and forwards it to the overload that takes a Benutzergruppe.
        await CheckEntityBeforeUpdateAsync(Mapper.Map<Benutzergruppe>(entity), entityDb, specialFlag, principal);
    }

    public (Expression<Func<Benutzergruppe, bool>> filter, Lazy<Func<Benutzergruppe, bool>> filterFunc)? GetMandantFilter()
    {
        var mandant = ApiEnvironment.GetMandant();
        // A null result tells callers to skip Mandant filtering.
        if (mandant == null)
        {
            return null;
        }

        return BuildMandantFilterWithCache(mandant);
    }

    public (Expression<Func<Benutzergruppe, bool>> filter, Lazy<Func<Benutzergruppe, bool>> filterFunc) GetMandantFilter(Mandant mandant)
    {
        var aktuellerMandant = ApiEnvironment.GetMandant();
        // Matches by Id. Only the current Mandant uses the cache. Any other Mandant gets a fresh
        // filter that is not stored, so it cannot evict the cached one.
        if (aktuellerMandant != null && aktuellerMandant.Id == mandant.Id)
        {
            return BuildMandantFilterWithCache(aktuellerMandant);
        }

        return BuildMandantFilter(mandant);
    }

    private (Expression<Func<Benutzergruppe, bool>> Filter, Lazy<Func<Benutzergruppe, bool>> Compiled) BuildMandantFilterWithCache(Mandant mandant)
    {
        // A miss occurs if there is no cache yet, if the weakly referenced Mandant was collected,
        // or if a different instance is passed.
        if (_mandantFilterCache is { } cache
            && cache.Mandant.TryGetTarget(out var cachedMandant)
            && ReferenceEquals(cachedMandant, mandant))
        {
            return cache.Cache;
        }

        var mandantFilter = BuildMandantFilter(mandant);
        // Overwrites the single cache entry.
        _mandantFilterCache = (new System.WeakReference<Mandant>(mandant), mandantFilter);
        return mandantFilter;
    }

    private static (Expression<Func<Benutzergruppe, bool>> Filter, Lazy<Func<Benutzergruppe, bool>> Compiled) BuildMandantFilter(Mandant mandant)
    {
        // The lambda captures the mandant object, so mandant.Id is read whenever the filter is
        // evaluated. The Lazy compiles the expression only on the first access to Value.
        Expression<Func<Benutzergruppe, bool>> filter = bg => bg.MandantId == mandant.Id;
        return (filter, new Lazy<Func<Benutzergruppe, bool>>(filter.Compile));
    }
}
