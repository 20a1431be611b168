/*
 * Records battery history for an ident medium, skipping repeats, and builds mandant filters on
 * Schliessmedium for reading and for modification. Each filter is derived from the person
 * manager's filter for the same mandant. When that mandant is the current user's, the result is
 * kept in one of two single-entry caches, one per filter kind. The file also checks LanbeNex
 * conflicts under the read filter, allocates WHSchliessmediumId values by counting down from a
 * shared counter, presets fields of new media, and decides whether changed fields require
 * programming via Bxp.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
namespace blueControlAPI.Datamodell.DataManager;
public partial class SchliessmedienManager : BaseDataManager<
    Schliessmedium,
    SchliessmediumGetDTO,
    SchliessmediumDTO
>,
ISchliessmedienManager,
ISupportsFilterText<SchliessmedienManager, Schliessmedium, SchliessmediumDTO.FeldId>
{
    public async Task AddAkkuHistorieAsync(long identmediumId, AktivschluesselAkkuzustand akkuzustand, IBlueControlPrincipal principal)
    {
        // Falls back to the current UTC time from _timeProvider when the reported state carries no
        // timestamp.
        var eventDate = akkuzustand.DateTimeUtc ?? _timeProvider.GetUtcNow().UtcDateTime;
        var lastEvent = await GetLatestBatteryDataAsync(identmediumId);

        // Skips the write only when the latest entry has a timestamp, all three values match, and
        // the new event is at most one hour later. Example: latest entry 80% at 10:00, new 80% at
        // 10:45 is skipped, but at 11:01 it is stored. An event older than the latest gives a
        // negative difference, so it is skipped too when the values match.
        if (lastEvent is { DateTimeUtc: { } lastEventDate }
            && lastEvent.RestkapazitaetProzent == akkuzustand.RestkapazitaetProzent
            && lastEvent.LadungNiedrig == akkuzustand.LadungNiedrig
            && lastEvent.Ladezyklen == akkuzustand.Ladezyklen
            && eventDate.Subtract(lastEventDate) <= TimeSpan.FromHours(1))
        {
            return;
        }

        await _akkuHistorieManager.AddAsync(new SchliessmediumAkkuHistorie
        {
            SchliessmediumId = identmediumId,
            EventErzeugt = eventDate,
            RestkapazitaetProzent = akkuzustand.RestkapazitaetProzent,
            Ladezyklen = akkuzustand.Ladezyklen,
            LadungNiedrig = akkuzustand.LadungNiedrig
        }, principal);
    }

    /// <summary>
    /// Does not check mandant relations!
    /// </summary>
    public Task<bool> ExistsAnyNonDefectAktivIdentmediumAsync()
    {
        // Only active keys whose Defekt is explicitly false count.
        return this.EntityQueryBase.AnyAsync(im => im.Bauform == SchliessmediumDTO.Bauformen.AktiverSchluessel && im.Defekt == false);
    }

    public (Expression<Func<Schliessmedium, bool>> filter, Lazy<Func<Schliessmedium, bool>?> filterFunc)? GetMandantFilter()
    {
        // Get mandant for current user.
        var mandant = ApiEnvironment.GetMandant();
        // With no mandant for the current user, null is returned instead of a filter.
        if (mandant is null)
        {
            return null;
        }

        var personenManager = ApiEnvironment.ResolveService<IPersonManager>();
        var personenFilter = personenManager.GetMandantFilter(mandant);
        return BuildMandantFilterWithCache(personenFilter, mandant.Id);
    }

    public (Expression<Func<Schliessmedium, bool>> filter, Lazy<Func<Schliessmedium, bool>?> filterFunc) GetMandantFilter(Mandant mandant)
    {

        var personenManager = ApiEnvironment.ResolveService<IPersonManager>();

        var user = ApiEnvironment.GetMandant();
        // Only the current user's own mandant goes through the cache, so building a filter for
        // another mandant never replaces the cached entry.
        if (user is not null && user.Id == mandant.Id)
        {
            var personenFilter = personenManager.GetMandantFilter(mandant);
            return BuildMandantFilterWithCache(personenFilter, mandant.Id);
        }
        else
        {
            var personenFilter = personenManager.GetMandantFilter(mandant);
            return BuildMandantFilter(personenFilter, mandant.Id);
        }
    }

    private (Expression<Func<Schliessmedium, bool>> expressionTree, Lazy<Func<Schliessmedium, bool>?> compiled) BuildMandantFilterWithCache(
        (Expression<Func<Person, bool>> expressionTree, Lazy<Func<Person, bool>?> compiled) personenFilter,
        long mandantId)
    {
        // Cache is keyed by personenFilter.expressionTree so it automatically invalidates
        // when it is not null and the expression tree hasn't changed
        if (_mandantFilterCache is { } cache
            && cache.personenExpression.TryGetTarget(out Expression<Func<Person, bool>>? cachedPersonExpression)
            && cachedPersonExpression == personenFilter.expressionTree)
        {
            return cache.result;
        }

        var result = BuildMandantFilter(personenFilter, mandantId);

        // The weak reference keeps the cache from holding the person expression alive on its own;
        // the built result itself is held strongly.
        _mandantFilterCache = (new WeakReference<Expression<Func<Person, bool>>>(personenFilter.expressionTree), result);
        return result;
    }



    public (Expression<Func<Schliessmedium, bool>> filter, Lazy<Func<Schliessmedium, bool>?> filterFunc)? GetMandantFilterForModification()
    {
        // Get mandant for current user.
        var mandant = ApiEnvironment.GetMandant();
        if (mandant is null)
        {
            return null;
        }

        var personenManager = ApiEnvironment.ResolveService<IPersonManager>();
        var personenFilter = personenManager.GetMandantFilterForModification(mandant);
        return BuildMandantFilterWithCacheForModification(personenFilter, mandant.Id);
    }

    public (Expression<Func<Schliessmedium, bool>> filter, Lazy<Func<Schliessmedium, bool>?> filterFunc) GetMandantFilterForModification(Mandant mandant)
    {

        var personenManager = ApiEnvironment.ResolveService<IPersonManager>();

        var user = ApiEnvironment.GetMandant();
        if (user is not null && user.Id == mandant.Id)
        {
            var personenFilter = personenManager.GetMandantFilterForModification(mandant);
            // The modification path uses its own cache field, so read and modification filters
            // never overwrite each other's entry.
            return BuildMandantFilterWithCacheForModification(personenFilter, mandant.Id);
        }
        else
        {
            var personenFilter = personenManager.GetMandantFilterForModification(mandant);
            // A mandant other than the current user's is built fresh on every call, as in the read
            // variant.
            return BuildMandantFilter(personenFilter, mandant.Id);
        }
    }

    private (Expression<Func<Schliessmedium, bool>> expressionTree, Lazy<Func<Schliessmedium, bool>?> compiled) BuildMandantFilterWithCacheForModification(
       (Expression<Func<Person, bool>> expressionTree, Lazy<Func<Person, bool>?> compiled) personenFilter,
       long mandantId)
    {
        // Cache is keyed by personenFilter.expressionTree so it automatically invalidates
        // when it is not null and the expression tree hasn't changed
        if (_mandantFilterCacheForModification is { } cache
            && cache.personenExpression.TryGetTarget(out Expression<Func<Person, bool>>? cachedPersonExpression)
            && cachedPersonExpression == personenFilter.expressionTree)
        {
            return cache.result;
        }

        var result = BuildMandantFilter(personenFilter, mandantId);

        _mandantFilterCacheForModification = (new WeakReference<Expression<Func<Person, bool>>>(personenFilter.expressionTree), result);
        return result;
    }


    public async Task<(LanbenexUniqueCheckResultDTO.Objekt objekt, OptionalResult<long?> objektID)> CheckLanbenexIsInUseAsync(uint lanbenex, CancellationToken cancellationToken)
    {
        // The LanbeNex lookup is limited by the current user's mandant filter. The result carries
        // both the conflicting ID and the filter state.
        var idConflictingWithMandant = await EntityDbSet.GetIdWithFilterAsync(
            predicate: e => e.LanbeNex == lanbenex,
            filter: GetMandantFilter(),
            cancellationToken: cancellationToken
        );
        // The object kind tells the caller which entity type the returned ID belongs to.
        return (
            LanbenexUniqueCheckResultDTO.Objekt.Schliessmedium,
            idConflictingWithMandant
        );
    }


    public async Task<int> ClaimNextFremdidentmediumWhSchliessmediumIdAsync(IBlueControlPrincipal principal, bool withTransaction)
    {
        var counter = await ApiEnvironment
            .ResolveService<ISystemdatenManager>()
            .IncrementFremdidentmedienIdCounterAsync(principal, withTransaction);

        // IDs count down from 100019: counter 1 gives 100019, counter 2 gives 100018.
        var whSchliessmediumId = 100019 - counter + 1;

        var exists = await EntityQueryBase.AnyAsync(im => im.WHSchliessmediumId == whSchliessmediumId);
        if (!exists)
        {
            return whSchliessmediumId;
        }

        // If the first ID is taken, one more counter value is claimed and checked. A second
        // collision throws, and every counter value claimed stays consumed even when its ID is
        // rejected.
        var counter2 = await ApiEnvironment.ResolveService<ISystemdatenManager>().IncrementFremdidentmedienIdCounterAsync(principal, withTransaction);

        whSchliessmediumId = 100019 - counter2 + 1;

        var exists2 = await EntityQueryBase.AnyAsync(im => im.WHSchliessmediumId == whSchliessmediumId);
        if (exists2)
        {
            throw new SchliessmediumAlreadyExists($"Duplicate WHSchliessmediumId: {whSchliessmediumId}");
        }
        return whSchliessmediumId;
    }

    private void InitSchliessmediumFields(Schliessmedium schliessmedium)
    {
        // Remarks are always reset, while an existing Sondernummer is kept and only a null one
        // becomes 0.
        schliessmedium.Bemerkungen = "";
        schliessmedium.Sondernummer ??= 0;
        // Depot is derived purely from having no person. Only depot media get the current user's
        // mandant; for all others the mandant is cleared.
        schliessmedium.Depot = schliessmedium.PersonId is null;
        schliessmedium.Mandant = schliessmedium.Depot ? ApiEnvironment.GetMandant() : null;
    }
    /// <summary>
    /// Determines if any relevant fields have been changed, that require the identmediendaten to be programmed via Bxp.
    /// </summary>
    private static bool IdentmediumNeedsToBeProgrammedViaBxp(SchliessmediumDTO? entity, Schliessmedium entityDb)
    {
        // In depot without person, and previously not in depot or newly defective - no need to program.
        if (entity is not null 
            && entity.Depot 
            && entity.PersonId is null 
            && (entityDb.Depot == false || (entity.Defekt == true && entityDb.Defekt == false)))
        {
            return false;
        }

        // Because && binds tighter than ||, a null entity returns false straight away. Otherwise
        // the result is false only when every listed field matches, with GueltigVon and GueltigBis
        // compared through EqualsUpToSeconds. Any difference returns true.
        if (entity is null || entity.Dfgberechtigt == entityDb.Dfgberechtigt
        && entity.Emaberechtigt == entityDb.Emaberechtigt
        && entity.Freieschrankwahl == entityDb.Freieschrankwahl
        && entity.Freigabezeit == entityDb.Freigabezeit
        && entity.General == entityDb.General
        && entity.GueltigVon.EqualsUpToSeconds(entityDb.GueltigVon)
        && entity.GueltigBis.EqualsUpToSeconds(entityDb.GueltigBis)
        && entity.Zeitprofilreferenz1Id == entityDb.Zeitprofilreferenz1Id
        && entity.Zeitprofilreferenz2Id == entityDb.Zeitprofilreferenz2Id
        && entity.Zeitprofilreferenz3Id == entityDb.Zeitprofilreferenz3Id)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
}
