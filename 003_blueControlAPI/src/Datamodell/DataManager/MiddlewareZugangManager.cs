using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using AutoMapper;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager;

public partial class MiddlewareZugangManager : BaseDataManager<MiddlewareZugang, MiddlewareZugangDTO>, IMiddlewareZugangManager,
    IMandantFilteredDataManager<MiddlewareZugang>
{
    #region Constructor
    private readonly TimeProvider _timeProvider;
    private readonly IPasswordHasher<MiddlewareZugang> _passwordHasher;

    /// <summary>
    /// Cache of the last current-tenant filter. The weak reference lets a disposed tenant object be
    /// collected; a hit requires the very same instance, not just an equal id.
    /// </summary>
    private (WeakReference<Mandant> mandant, (Expression<Func<MiddlewareZugang, bool>> query, Lazy<Func<MiddlewareZugang, bool>> compiledQuery) filter)? _mandantFilterCache;

    public MiddlewareZugangManager(IApiEnvironment apiEnv, TimeProvider timeProvider, IPasswordHasher<MiddlewareZugang> passwordHasher)
        : base(apiEnv)
    {
        _timeProvider = timeProvider;
        _passwordHasher = passwordHasher;
    }
    #endregion
    #region Public
    #region Interface Implementation
    /// <summary>
    ///     Gets the bezeichnung by the entities id.
    /// </summary>
    /// <param name="id">The id.</param>
    /// <returns>the bezeichnung for the entity.</returns>
    public override async Task<string?> GetBezeichnungForIdAsync(long id)
    {
        var entity = await GetByIdAsync(id);
        return entity?.Name;
    }

    /// <summary>
    /// Synchrones Abrufen einer einzelnen Entität anhand der ID.
    /// Für Aufrufe von den API Endpunkten (IAccessControlApiHelper) und
    /// anderen externen Aufrufen (anderer Mandant, anderer Benutzer etc.).
    /// </summary>
    /// <param name="id">Die ID der Entität.</param>
    /// <returns>Die gefundene Entität.</returns>
    public override MiddlewareZugang? GetByIdExternal(long id)
    {
        return EntityDbSet.GetByIdWithFilter(id, GetMandantFilter());
    }

    /// <summary>
    /// Asynchrones Abrufen einer einzelnen Entität anhand der ID.
    /// Für Aufrufe von den API Endpunkten (IAccessControlApiHelper) und
    /// anderen externen Aufrufen (anderer Mandant, anderer Benutzer etc.).
    /// </summary>
    /// <param name="id">Die ID der Entität.</param>
    /// <returns>Die gefundene Entität.</returns>
    public override async Task<MiddlewareZugang?> GetByIdExternalAsync(long id)
    {
        var result = await EntityDbSet.GetByIdWithFilterAsync(id, GetMandantFilter());
        return result;
    }

    /// <summary>
    /// Asynchrones Abrufen mehrerer Entitäten anhand der IDs.
    /// Für Aufrufe von den API Endpunkten (IAccessControlApiHelper) und
    /// anderen externen Aufrufen (anderer Mandant, anderer Benutzer etc.).
    /// </summary>
    /// <param name="ids">Die IDs der Entitäten.</param>
    /// <returns>Die gefundenen Entitäten.</returns>
    public override async Task<SortedList<long, MiddlewareZugang>> GetByIdsExternalAsync(
        IReadOnlyCollection<long> ids)
    {
        var entities = await EntityDbSet.GetByIdsWithFilterAsync(ids, GetMandantFilter());
        return entities;
    }

    /// <summary>
    /// Fügt eine neue Entität in die Datenbank ein (<inheritdoc />).
    /// </summary>
    /// <param name="entity">The entity.</param>
    /// <param name="principal">The principal.</param>
    /// <param name="withTransaction">true, wenn zur Sicherheit eine Transaction geöffnet werden soll, ansonsten false.</param>
    /// <returns> A <see cref="string" />.</returns>
    /// <remarks>
    /// Beim Einfügen eines <see cref="MiddlewareZugang" /> werden die <see cref="Benutzer" />Daten auf Korrektheit überprüft.<br />
    /// Außerdem wird ein zufälliger sicherer Token generiert und dieser in der Datenbank gehasht gespeichert.<br />
    /// Der Token im Klartext wird zurückgegeben.
    /// </remarks>
    /// <seealso cref="IBaseDataManager{TEntity}.AddAsync(TEntity,IBlueControlPrincipal,System.Boolean)" />
    public async Task<string> AddAsync(MiddlewareZugang entity, IBlueControlPrincipal? principal, bool withTransaction = true)
    {
        // The plain token exists only in memory: the hash is stored and the plain value is
        // returned once to the caller, so it cannot be recovered later.
        var token = GenerateToken();
        entity.Token = _passwordHasher.HashPassword(entity, token);
        await base.AddAsync(entity, principal, withTransaction);
        
        // Enhancing needs the id assigned by the insert, so it must run after base.AddAsync.
        return EnhanceToken(entity.Id, token);
    }

    /// <summary>
    /// Überprüfung der Entität vor dem Einfügen in die Datenbank (vor <see cref="AddAsync(MiddlewareZugang,IBlueControlPrincipal,bool)" />).
    /// </summary>
    /// <param name="entity">Die neue Entität, die eingefügt werden soll.</param>
    /// <returns>A <see cref="Task" /> representing the asynchronous operation.</returns>
    protected override async Task CheckEntityBeforeAddingAsync(MiddlewareZugang entity)
    {
        // Lets callers pass only the navigation property; an explicit non-zero BenutzerId wins
        // over Benutzer.Id.
        if (entity.Benutzer is not null && entity.BenutzerId == 0)
        {
            entity.BenutzerId = entity.Benutzer.Id;
        }

        // Looked up through the filtered external getter, so a user of another tenant counts as
        // not found.
        var testBenutzer = await ApiEnvironment.ResolveService<IBenutzerManager>()
            .GetByIdExternalAsync(entity.BenutzerId);
        if (testBenutzer is null)
        {
            throw new ObjectNotFound();
        }

        // A locked user only blocks entries that would actually be usable: active and either
        // without expiry or expiring in the future. Inactive or expired entries may still
        // reference a locked user.
        if (entity.Aktiv && (entity.Ablaufdatum is null || entity.Ablaufdatum > _timeProvider.GetUtcNow().UtcDateTime) &&
            testBenutzer.Gesperrt)
        {
            throw new UserIsLocked();
        }
    }

    /// <summary>
    /// Überprüfung der Entität vor dem Aktualisieren in der Datenbank (vor <see cref="IBaseDataManager{TEntity}.UpdateAsync(TEntity,IBlueControlPrincipal?)" />).
    /// </summary>
    /// <param name="entity">Die Entität wie sie in der Datenbank gespeichert ist, bzw nach der changeMethode aussehen soll.</param>
    /// <param name="entityDb">Die Entität wie sie aktuell in der <see cref="ApiDbContext" /> vorliegt.</param>
    /// <param name="specialFlag">Gibt an ob der Vergleich oder Abgleich gegen ein Spezialkriterium gemacht werden soll.</param>
    /// <param name="principal">Bei einer Manipulation werden Aktionen der API in der Datenbank protokolliert.
    /// Wenn die geänderte Id in der Zukunft liegen soll, muss der Zeitstempel und der anfordernde Benutzer mitgegeben werden.</param>
    /// <returns>A <see cref="Task" /> representing the asynchronous operation.</returns>
    /// <remarks>Ändert bei einem MiddlewareZugang den Benutzer falls etwas geändert wurde.</remarks>
    protected override async Task CheckEntityBeforeUpdateAsync(MiddlewareZugangDTO entity, MiddlewareZugang entityDb, bool specialFlag,
        IBlueControlPrincipal? principal)
    {
        // Without the special flag the user link is not checked here.
        if (!specialFlag)
        {
            return;
        }

        var testBenutzer = await ApiEnvironment.ResolveService<IBenutzerManager>()
            .GetByIdExternalAsync(entity.BenutzerId);
        if (testBenutzer is null)
        {
            throw new ObjectNotFound();
        }
        
        if (entity.Aktiv && (entity.Ablaufdatum is null || entity.Ablaufdatum > _timeProvider.GetUtcNow().UtcDateTime) &&
            testBenutzer.Gesperrt)
        {
            throw new UserIsLocked();
        }
    }

    /// <summary>
    /// Überprüfung der Entität vor dem Aktualisieren in der Datenbank (vor <see cref="Update" />).
    /// </summary>
    /// <param name="entity">Die Entität wie sie in der Datenbank gespeichert ist, bzw nach der changeMethode aussehen soll.</param>
    /// <param name="entityDb">Die Entität wie sie aktuell in der <see cref="ApiDbContext" /> vorliegt.</param>
    /// <param name="specialFlag">Gibt an ob der Vergleich oder Abgleich gegen ein Spezialkriterium gemacht werden soll.</param>
    /// <param name="principal">Bei einer Manipulation werden Aktionen der API in der Datenbank protokolliert.
    /// Wenn die geänderte Id in der Zukunft liegen soll, muss der Zeitstempel und der anfordernde Benutzer mitgegeben werden.</param>
    /// <returns>A <see cref="Task" /> representing the asynchronous operation.</returns>
    /// <remarks>Ändert bei einem MiddlewareZugang den Benutzer falls etwas geändert wurde.</remarks>
    protected override async Task CheckEntityBeforeUpdateAsync(MiddlewareZugang entity, MiddlewareZugang entityDb, bool specialFlag,
        IBlueControlPrincipal? principal)
    {
        if (!specialFlag)
        {
            return;
        }
        
        if (entity.Benutzer is not null && entity.BenutzerId == 0)
        {
            entity.BenutzerId = entity.Benutzer.Id;
        }

        var testBenutzer = await ApiEnvironment.ResolveService<IBenutzerManager>()
            .GetByIdExternalAsync(entity.BenutzerId);
        if (testBenutzer is null)
        {
            throw new ObjectNotFound();
        }
        
        if (entity.Aktiv && (entity.Ablaufdatum is null || entity.Ablaufdatum > _timeProvider.GetUtcNow().UtcDateTime) &&
            testBenutzer.Gesperrt)
        {
            throw new UserIsLocked();
        }
    }

    /// <summary>
    /// Änderungen vor dem Update in der Datenbank (vor <see cref="Update" />).
    /// </summary>
    /// <param name="entityToDB">Die Entität wie sie in der Datenbank gespeichert wird.</param>
    /// <param name="newEntityData">Die neue Entität aus dem Request.</param>
    /// <param name="oldEntityDB">Die alte Entität wie sie bisher in der Datenbank lag.</param>
    /// <param name="specialFlag">Gibt an ob der PUT-Request mit dem Flag "special" aufgerufen wurde.</param>
    /// <param name="principal">Bei einer Manipulation werden Aktionen der API in der Datenbank protokolliert.
    /// Wenn die geänderte Id in der Zukunft liegen soll, muss der Zeitstempel und der anfordernde Benutzer mitgegeben werden.</param>
    /// <returns>A <see cref="Task" /> representing the asynchronous operation.</returns>
    protected override Task ChangeEntityBeforeUpdateAsync(MiddlewareZugang entityToDB, MiddlewareZugangDTO newEntityData,
        MiddlewareZugang oldEntityDB, bool specialFlag, IBlueControlPrincipal? principal)
    {
        // Vom eingehenden DTO kommt hier nur Müll an
        if (specialFlag)
        {
            // The special update must never change the token hash or the active state; both are
            // taken from the stored entity whatever the request sent.
            entityToDB.Token = oldEntityDB.Token;
            entityToDB.Aktiv = oldEntityDB.Aktiv;
        }
        
        return Task.CompletedTask;
    }

    /// <summary>
    /// Änderungen vor dem Update in der Datenbank (vor <see cref="IBaseDataManager{TEntity}.Update(TEntity,IBlueControlPrincipal?)" />).
    /// </summary>
    /// <param name="entityToDB">Die Entität wie sie in der Datenbank gespeichert wird.</param>
    /// <param name="newEntityData">Die neue Entität aus dem Request.</param>
    /// <param name="oldEntityDB">Die alte Entität wie sie bisher in der Datenbank lag.</param>
    /// <param name="specialFlag">Gibt an ob der PUT-Request mit dem Flag "special" aufgerufen wurde.</param>
    /// <param name="principal">Bei einer Manipulation werden Aktionen der API in der Datenbank protokolliert.
    /// Wenn die geänderte Id in der Zukunft liegen soll, muss der Zeitstempel und der anfordernde Benutzer mitgegeben werden.</param>
    /// <returns>A <see cref="Task" /> representing the asynchronous operation.</returns>
    protected override Task ChangeEntityBeforeUpdateAsync(MiddlewareZugang entityToDB, MiddlewareZugang newEntityData,
        MiddlewareZugang oldEntityDB, bool specialFlag, IBlueControlPrincipal? principal)
    {
        // Vom eingehenden DTO kommt hier nur Müll an
        if (specialFlag)
        {
            // Same rule as the DTO overload: token hash and active state always come from the
            // stored entity on a special update.
            entityToDB.Token = oldEntityDB.Token;
            entityToDB.Aktiv = oldEntityDB.Aktiv;
        }

        return Task.CompletedTask;
    }
    #endregion
    #region spezial Functions

    /// <summary>
    /// Ändert den Token eines Middleware Zugangs und liefert sowohl die neuen als auch die
    /// geänderten Daten des Datensatzes zurück.
    /// </summary>
    /// <param name="id">Die id des Datensatzes.</param>
    /// <returns>A <see cref="Task" /> representing the asynchronous operation.</returns>
    public async Task<MiddlewareZugangWithTokenDTO> ChangeTokenAsync(long id)
    {
        // Uses the tenant-filtered lookup, so an id of another tenant fails like a missing one.
        var middlewareZugang = await GetByIdExternalAsync(id) ?? throw new ObjectIsNull();

        // Prüfen, ob der Benutzer, der diesen Token erhält auch zugelassen ist
        await DbContext.EnsureReferenceLoadedAsync(middlewareZugang, mz => mz.Benutzer);
        // Issuing a new token to a locked user is refused regardless of the entry's active state
        // or expiry.
        if (middlewareZugang.Benutzer.Gesperrt)
        {
            throw new UserIsLocked();
        }

        var token = GenerateToken();
        middlewareZugang.Token = _passwordHasher.HashPassword(middlewareZugang, token);
        // The plain token is only returned after the new hash has been saved.
        await UpdateAsync(id, middlewareZugang, false, ApiEnvironment.GetUserPrincipal(), true);
        
        var result = Mapper.Map<MiddlewareZugangWithTokenDTO>(middlewareZugang);
        result.Token = EnhanceToken(id, token);

        return result;
    }

    private static string GenerateToken()
    {
        return LicenceHelper.GenerateRandomString(64);
    }

    /// <summary>
    /// Result has the form "&lt;sqid&gt;.&lt;token&gt;", where the sqid encodes installation id and
    /// entry id; TryParseToken reads this format back.
    /// </summary>
    private string EnhanceToken(long middlewareZugangId, string token)
    {
        var par1 = ApiEnvironment.GetAnlage().Id;
        var par2 = middlewareZugangId;
        return SqidHelper.Encode(new[] { par1, par2 }) + "." + token;
    }

    /// <summary>
    /// Try to parse the given enhanced token into 3 preliminary parameter.
    /// Not sure these parameters will ever exist in the database,
    /// until the MiddlewareZugang has been loaded and and the authentication request succeeds.
    /// </summary>
    /// <param name="enhancedToken">The enhanced token containing some useful meta data.</param>
    /// <param name="parameters">The extracted parameters.</param>
    /// <returns>True, if the given token could be parsed without errors, otherwise false.</returns>
    public static bool TryParseToken(ReadOnlySpan<char> enhancedToken,
        [NotNullWhen(true)] out (long anlageId, long middlewareZugangId, string token)? parameters)
    {
        // Find the separator and validate token format (must contain exactly one dot)
        var separatorIndex = enhancedToken.IsEmpty ? -1 : enhancedToken[..^1].IndexOf('.');
        // Excluding the last character means a trailing dot counts as no separator, so the token
        // part is never empty. A second dot after the separator is rejected. An empty sqid part
        // before the dot is not rejected here.
        if (separatorIndex < 0 || enhancedToken[(separatorIndex + 1)..].IndexOf('.') >= 0)
        {
            parameters = null;
            return false;
        }

        // Split token into encoded part and actual token part
        var encodedPart = enhancedToken[..separatorIndex];
        // The two ids are only preliminary; a successful decode does not prove the entry exists.
        var decoded = SqidHelper.Decode<long>(encodedPart);

        // Extract parameters (validates decoded array has exactly 2 elements)
        if (decoded is not [var anlageId, var middlewareZugangId])
        {
            parameters = null;
            return false;
        }

        // Create result tuple with token string
        var actualToken = enhancedToken[(separatorIndex + 1)..].ToString();
        parameters = (anlageId, middlewareZugangId, actualToken);
        return true;
    }
    #endregion
    #region other Getter
    public (Expression<Func<MiddlewareZugang, bool>> filter, Lazy<Func<MiddlewareZugang, bool>> filterFunc)? GetMandantFilter()
    {
        // Without a current tenant no filter applies and queries run unrestricted.
        var mandant = ApiEnvironment.GetMandant();
        if (mandant == null)
            return null;

        return BuildMandantFilterWithCache(mandant);
    }

    /// <summary>
    /// Returns the mandant filter expression for an external mandant.
    /// Used for cross-mandant access (e.g., external services/diagnostics).
    /// If the provided mandant is the same as the current mandant, the cached filter of the current mandant is returned.
    /// </summary>
    /// <param name="mandant">The external mandant to filter by.</param>
    /// <returns>A tuple containing the expression tree and compiled function.</returns>
    public (Expression<Func<MiddlewareZugang, bool>> filter, Lazy<Func<MiddlewareZugang, bool>> filterFunc) GetMandantFilter(Mandant mandant)
    {
        var currentMandant = ApiEnvironment.GetMandant();
        // Only the current tenant's filter goes into the single-slot cache, so foreign lookups
        // never evict it.
        if (currentMandant != null && currentMandant.Id == mandant.Id)
        {
            return BuildMandantFilterWithCache(currentMandant);
        }

        return BuildMandantFilter(mandant);
    }

    private (Expression<Func<MiddlewareZugang, bool>> query, Lazy<Func<MiddlewareZugang, bool>> compiledQuery) BuildMandantFilterWithCache(Mandant mandant)
    {
        if (_mandantFilterCache is { } cache && cache.mandant.TryGetTarget(out var cached) && ReferenceEquals(cached, mandant))
            return cache.filter;

        var filter = BuildMandantFilter(mandant);
        _mandantFilterCache = (new WeakReference<Mandant>(mandant), filter);

        return filter;
    }

    private static (Expression<Func<MiddlewareZugang, bool>> query, Lazy<Func<MiddlewareZugang, bool>> compiledQuery) BuildMandantFilter(Mandant mandant)
    {
        // Tenant membership is derived through the linked user's user group. The closure captures
        // the Mandant object, so its Id is read when the query runs.
        Expression<Func<MiddlewareZugang, bool>> filter = mz => mz.Benutzer.Benutzergruppe.MandantId == mandant.Id;

        // Compiling is deferred until the in-memory delegate is first needed; EF queries use only
        // the expression.
        return (filter, new Lazy<Func<MiddlewareZugang, bool>>(filter.Compile));
    }

    #endregion
    #endregion
    #region Private

    /// <inheritdoc />
    public override bool WriteAenderungsprotokoll => true;

    /// <inheritdoc />
    public override IQueryable<MiddlewareZugang> EntityQueryBase
    {
        get
        {
            var filter = GetMandantFilter();
            // Every base query is limited to the current tenant when one is set.
            return filter == null ? base.EntityQueryBase : base.EntityQueryBase.Where(filter.Value.filter);
        }
    }

    protected override string SetProtokollIndexBezeichnung(MiddlewareZugang entity, GlobalEnums.AktionsTyp aktionsTyp)
    {
        return $"{entity.Name}, {entity.Id}";
    }
    #endregion
}
