/*
 * Records and queries the handover history of Schliessmedium entities: each entry says who held a
 * medium, or that it was in the depot, from its creation until ZuordnungBis, which stays null
 * while the entry is open. The constructor pulls the clock, DbContext, mapper and person manager
 * from the environment. The write paths save through the context with a Benutzer or the
 * environment user, and MarkSchliessmediumWechsel closes open entries before adding the new one.
 * The read paths page the list, find the newest entry and find the holder at a given time.
 * Anonymization clears the stored person references.
 */
#nullable enable
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using Microsoft.EntityFrameworkCore;
using AutoMapper;

namespace blueControlAPI.Datamodell.DataManager;

public class SchliessmedienwechselHistorieManager : ISchliessmedienwechselHistorieManager
{
    private IApiEnvironment _apiEnvironment;
    private readonly TimeProvider _timeProvider;
    private readonly ApiDbContext _dbContext;
    private readonly IMapper _mapper;
    private readonly IPersonManager _personManager;

    public SchliessmedienwechselHistorieManager(IApiEnvironment apiEnvironment)
    {
        _apiEnvironment = apiEnvironment;
        _timeProvider = _apiEnvironment.ResolveService<TimeProvider>();
        _dbContext = _apiEnvironment.DbContext;
        _mapper = _apiEnvironment.Mapper;
        _personManager = _apiEnvironment.ResolveService<IPersonManager>();
    }

    /// <summary>
    /// Shorthand for the history table; every query and write below goes through it.
    /// </summary>
    private DbSet<SchliessmediumwechselHistorie> EntityDbSet => _dbContext.SchliessmedienwechselHistorie;

    /// <summary>
    /// Gets the Schliessmedienwechsel history, optionally filtered by Schliessmedium
    /// </summary>
    /// <returns>Paged list of history entries</returns>
    public PagedResult<SchliessmediumwechselHistorieDTO> GetItems(int page, int pageSize, string sortBy, SortType sort, long schliessmediumId)
    {
        // The medium filter is tied to the condition schliessmediumId > 0, so 0 or a negative id
        // is meant to page over the whole history.
        var query = EntityDbSet.IfWhere(schliessmediumId > 0, () => p => p.SchliessmediumId == schliessmediumId);

        return PagedResult<SchliessmediumwechselHistorieDTO>.GetPagedResult(_mapper, query, page, pageSize, sortBy, sort);
    }

    /// <summary>
    /// Returns an entry together with a flag that says whether it is the newest for the medium,
    /// judged by the highest Id. Without id the newest entry is taken and the flag is always true;
    /// the entry is null when the medium has none.
    /// </summary>
    public async Task<(SchliessmediumwechselHistorie item, bool neustesItem)> GetForIdentmediumAsync(long identmediumId, long? id = null)
    {
        if (id == null)
        {
            var latest = await EntityDbSet
                .Where(imwh => imwh.SchliessmediumId == identmediumId)
                .OrderByDescending(imwh => imwh.Id)
                .FirstOrDefaultAsync();
            return (latest!, true);
        }
        var item = await EntityDbSet.FindAsync(id.Value);
        // Example: the medium has entries 5 and 9. For id 5 entry 9 exists, so the flag is false;
        // for id 9 it is true.
        var neustesItem = !await EntityDbSet
            .AnyAsync(imwh => imwh.SchliessmediumId == identmediumId
                        && imwh.Id > id.Value);
        return (item!, neustesItem);
    }

    /// <summary>
    /// Builds one opening entry per medium and saves them all with a single SaveChanges at the end.
    /// A throw partway through therefore persists none of them.
    /// </summary>
    public async Task AddInitialSchliessmediumWechselAsync(IReadOnlyCollection<Schliessmedium> identmedien)
    {
        var newHistorieItems = new List<SchliessmediumwechselHistorie>(identmedien.Count);

        foreach (var identmedium in identmedien)
        {
            var newHistorieItem = new SchliessmediumwechselHistorie()
            {
                SchliessmediumId = identmedium.Id,
                ZuordnungBis = null,
                PrevPersonId = null
            };

            // Depot takes precedence: a medium in the depot gets no person even if it still
            // references one.
            if (identmedium.Depot)
            {
                newHistorieItem.Depot = true;
                newHistorieItem.PersonId = null;
                newHistorieItem.Vorname = null;
                newHistorieItem.Nachname = null;
            }
            else if (identmedium.PersonId != null || identmedium.Person != null)
            {
                // A medium may carry only PersonId, so the navigation is loaded first. If it is
                // still null afterwards, ObjectNotFound stops the whole batch.
                await _dbContext.EnsureReferenceLoadedAsync(identmedium, im => im.Person);
                var person = identmedium.Person ?? throw new ObjectNotFound();
                newHistorieItem.Depot = false;
                newHistorieItem.PersonId = person.Id;
                newHistorieItem.Vorname = person.Vorname;
                newHistorieItem.Nachname = person.Nachname;
            }
            else
            {
                newHistorieItem.Depot = false;
                newHistorieItem.PersonId = null;
                newHistorieItem.Vorname = null;
                newHistorieItem.Nachname = null;
            }

            newHistorieItems.Add(newHistorieItem);
        }

        await EntityDbSet.AddRangeAsync(newHistorieItems);
        await _dbContext.SaveChangesAsync(_apiEnvironment.GetUser());
    }

    /// <summary>
    /// Appends an entry but leaves earlier open entries open, unlike MarkSchliessmediumWechsel. It
    /// saves at once under the environment's user.
    /// </summary>
    public void AddSchliessmediumWechsel(long schliessmediumId, long? personId, long? prevPersonId, bool depot)
    {
        var newItem = new SchliessmediumwechselHistorie()
        {
            SchliessmediumId = schliessmediumId,
            ZuordnungBis = null,
            PrevPersonId = prevPersonId
        };

        if (depot)
        {
            newItem.Depot = true;
            newItem.PersonId = null;
            newItem.Vorname = null;
            newItem.Nachname = null;
        }
        else if (personId != null)
        {
            // The name is copied into the entry, so the history keeps it even if the person record
            // changes later.
            var person = _personManager.GetById(personId.Value) ?? throw new ObjectNotFound();
            newItem.Depot = false;
            newItem.PersonId = person.Id;
            newItem.Vorname = person.Vorname;
            newItem.Nachname = person.Nachname;
        }
        else
        {
            newItem.Depot = false;
            newItem.PersonId = null;
            newItem.Vorname = null;
            newItem.Nachname = null;
        }

        EntityDbSet.Add(newItem);
        _dbContext.SaveChanges(_apiEnvironment.GetUser());
    }

    public void MarkSchliessmediumWechsel(long schliessmediumId, long? personId, long? prevPersonId, bool depot, IBlueControlPrincipal principal)
    {
        // Resolved before anything is written, so a missing or unknown person fails with no change
        // made.
        var newPerson = depot ? null : _personManager.GetById(personId ?? throw new ObjectNotFound()) ?? throw new ObjectNotFound();

        // Every entry that is still open for the medium is closed, not only the newest one. Each
        // closed entry reads the clock on its own.
        var prevHistories = EntityDbSet.Where(e => e.SchliessmediumId == schliessmediumId && e.ZuordnungBis == null).ToList();
        if (prevHistories.Count > 0)
        {
            foreach (var prevHistory in prevHistories)
            {
                prevHistory.ZuordnungBis = _timeProvider.GetUtcNow().UtcDateTime;
            }
            EntityDbSet.UpdateRange(prevHistories);
            // The closing is committed in its own SaveChanges, before the new entry is added and
            // saved.
            _dbContext.SaveChanges(GetBenutzer(principal));
        }

        var newItem = new SchliessmediumwechselHistorie()
        {
            SchliessmediumId = schliessmediumId,
            ZuordnungBis = null,
            PrevPersonId = prevPersonId
        };

        if (depot)
        {
            newItem.Depot = true;
            newItem.PersonId = null;
            newItem.Vorname = null;
            newItem.Nachname = null;
        }
        else
        {
            // Any non-depot handover must name an existing person. A null personId or an unknown
            // id throws ObjectNotFound before any old entry is closed.
            var person = newPerson!;
            newItem.Depot = false;
            newItem.PersonId = person.Id;
            newItem.Vorname = person.Vorname;
            newItem.Nachname = person.Nachname;
        }

        EntityDbSet.Add(newItem);
        _dbContext.SaveChanges(GetBenutzer(principal));
    }

    /// <summary>
    /// Matches the person in either role. Both checks run on each entry, so an entry that names the
    /// person as holder and as previous holder gets both treatments.
    /// </summary>
    public void AnonymizeSchliessmedienwechselHistorie(long personId)
    {
        var items = EntityDbSet.Where(e => e.PersonId == personId || e.PrevPersonId == personId).ToList();
        foreach (var item in items)
        {
            if (item.PersonId == personId)
            {
                item.PersonId = null;
                // The names become the fixed text "XXX", so the entry still shows that someone
                // held the medium.
                item.Vorname = "XXX";
                item.Nachname = "XXX";
            }
            if (item.PrevPersonId == personId)
            {
                item.PrevPersonId = null;
            }
        }
        EntityDbSet.UpdateRange(items);
        _dbContext.SaveChanges();
    }

    /// <summary>
    /// Finds an entry whose span Erstellt..ZuordnungBis contains time, with both ends inclusive and
    /// an open end counting as lasting until now. Example: Erstellt 10:00 and ZuordnungBis 12:00
    /// match a time of 12:00. It returns null for a depot, unassigned or anonymized entry.
    /// </summary>
    public async Task<Person?> FindKeyOwnerAtTimeAsync(long identmediumId, DateTime time)
    {
        var item = await _dbContext.SchliessmedienwechselHistorie
            .Include(sh => sh.Person)
            .FirstOrDefaultAsync(sh => sh.SchliessmediumId == identmediumId
                        && (sh.ZuordnungBis == null || sh.ZuordnungBis >= time)
                        && sh.Erstellt <= time);

        if (item?.PersonId is not { } personId)
            return null;

        // Falls back to the person manager if the included Person did not come back with the
        // entry.
        return item.Person ?? await _apiEnvironment.ResolveService<IPersonManager>().GetByIdAsync(personId);
    }

    /// <summary>
    /// Looks up the Benutzer by the principal's UserId; the result is passed to SaveChanges for
    /// both writes in MarkSchliessmediumWechsel.
    /// </summary>
    protected Benutzer GetBenutzer(IBlueControlPrincipal principal)
    {
        return _dbContext.Benutzer.Find(principal.UserId)!;
    }
}
