/*
 * Reads, lists, creates, deletes and exports doors, always seen through a tenant filter. The read
 * filter comes from the tenant's door filter groups and is combined with its Standorte. The
 * modification filter uses the Standorte only. Each filter is built as an expression tree with a
 * lazily compiled delegate and kept in its own single-slot cache per manager instance. The text
 * filter and the list filters are chained onto EntityQueryBase, and paging then adds assignment
 * data loaded in a single query. A door is deleted in one transaction that first moves or depots
 * its components.
 */
using System.Linq.Expressions;
using AutoMapper.QueryableExtensions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Resources.Localization;
using LinqKit;
using Microsoft.EntityFrameworkCore;
using IMandantenFilterGroup = blueControlAPI.Datamodell.Interface.IFilterGroup<blueControlAPI.Datamodell.DTO.TuerDTO.MandantenFilterFeldId>;

namespace blueControlAPI.Datamodell.DataManager;

/// <summary>
/// Doors (tblTueren). Reads are limited to the doors the tenant's door filter (Mandant.TuerenFilter
/// and its Standorte) lets through; changes only by the tenant's Standorte.
/// </summary>
public class TuerenManager : BaseDataManager<Tuer, TuerDTO>, ITuerenManager, ISupportsFilterText<TuerenManager, Tuer, TuerDTO.FeldId>
{
    /// <summary>
    /// Supplies the reference time for list paging when the caller passes none.
    /// </summary>
    private readonly TimeProvider _timeProvider;

    /// <summary>
    /// Cache slot for the read filter: the Mandant it was built for, held weakly, plus the
    /// expression and its lazily compiled delegate.
    /// </summary>
    private (WeakReference<Mandant> mandant, (Expression<Func<Tuer, bool>> expression, Lazy<Func<Tuer, bool>> compiledLambda) filter)? _mandantFilterCache;
    /// <summary>
    /// Separate slot for the Standort-only modification filter, so the two filters never overwrite
    /// each other.
    /// </summary>
    private (WeakReference<Mandant> mandant, (Expression<Func<Tuer, bool>> expression, Lazy<Func<Tuer, bool>> compiledLambda) filter)? _mandantFilterCacheForModification;

    public TuerenManager(IApiEnvironment apiEnvironment) : base(apiEnvironment)
    {
        _timeProvider = apiEnvironment.ResolveService<TimeProvider>();
    }

    /// <summary>
    /// With no Mandant in the request context the base query comes back unrestricted. Otherwise the
    /// cached read filter is applied, and the list and display queries in this class build on this.
    /// </summary>
    public override IQueryable<Tuer> EntityQueryBase
    {
        get
        {
            var mandantFilter = GetMandantFilter();
            return mandantFilter.HasValue ? base.EntityQueryBase.Where(mandantFilter.Value.filter) : base.EntityQueryBase;
        }
    }

    /// <summary>
    /// Same pattern as EntityQueryBase, but restricted only by the tenant's Standorte, through the
    /// second cache slot.
    /// </summary>
    public IQueryable<Tuer> EntityQueryBaseForModification
    {
        get
        {
            var mandantFilter = GetMandantFilterForModification();
            return mandantFilter.HasValue ? base.EntityQueryBase.Where(mandantFilter.Value.filter) : base.EntityQueryBase;
        }
    }

    #region Liste

    public async Task<PagedResult<TuerDTO>> GetItemsAsync(TuerDTO.ListQueryParameters queryParameters, DateTime? utcDateTime = null)
    {
        // Read once per call. Only the reserve fields marked for the list are searched by the text
        // filter.
        var reserveFelder = GetReserveFelderForTextFilter(ApiEnvironment);

        // An empty list or text applies no restriction.
        var tueren = EntityQueryBase
            .IfNotEmptyThenWhere(queryParameters.FilterText, filterText => BuildFilterPredicateByText(filterText, true, reserveFelder))
            .IfNotEmptyThenWhere(queryParameters.Tuerarten, static ids => t => t.TuerartId != null && ids.Contains(t.TuerartId.Value))
            .IfNotEmptyThenWhere(queryParameters.Tuergruppen, static ids => t => t.TuergruppeId != null && ids.Contains(t.TuergruppeId.Value))
            .IfNotEmptyThenWhere(queryParameters.Standorte, static ids => t => ids.Contains(t.StandortId))
            .IfNotEmptyThenWhere(queryParameters.TuerReserveWm1, static ids => t => t.TuerReserveWm1Id != null && ids.Contains(t.TuerReserveWm1Id.Value))
            .IfNotEmptyThenWhere(queryParameters.TuerReserveWm2, static ids => t => t.TuerReserveWm2Id != null && ids.Contains(t.TuerReserveWm2Id.Value))
            .IfNotEmptyThenWhere(queryParameters.TuerReserveWm3, static ids => t => t.TuerReserveWm3Id != null && ids.Contains(t.TuerReserveWm3Id.Value))
            .IfNotEmptyThenWhere(queryParameters.TuerReserveWm4, static ids => t => t.TuerReserveWm4Id != null && ids.Contains(t.TuerReserveWm4Id.Value))
            .IfNotEmptyThenWhere(queryParameters.TuerReserveWm5, static ids => t => t.TuerReserveWm5Id != null && ids.Contains(t.TuerReserveWm5Id.Value))
            .IfNotEmptyThenWhere(queryParameters.TuerReserveStr1, static values => t => t.TuerReserveStr1 != null && values.Contains(t.TuerReserveStr1))
            .IfNotEmptyThenWhere(queryParameters.TuerReserveStr2, static values => t => t.TuerReserveStr2 != null && values.Contains(t.TuerReserveStr2))
            .IfNotEmptyThenWhere(queryParameters.TuerReserveStr3, static values => t => t.TuerReserveStr3 != null && values.Contains(t.TuerReserveStr3))
            .IfNotEmptyThenWhere(queryParameters.TuerReserveStr4, static values => t => t.TuerReserveStr4 != null && values.Contains(t.TuerReserveStr4))
            .IfNotEmptyThenWhere(queryParameters.TuerReserveStr5, static values => t => t.TuerReserveStr5 != null && values.Contains(t.TuerReserveStr5));

        // Either bound of the number range may be left open; doors without a number never match a
        // bound.
        if (queryParameters.TuernummerVon is { } tuernummerVon)
            tueren = tueren.Where(t => t.Tuernummer != null && t.Tuernummer >= tuernummerVon);
        // Both bounds are inclusive. For example, Von 10 and Bis 20 keep doors 10 to 20, while Von
        // 10 alone keeps 10 and above.
        if (queryParameters.TuernummerBis is { } tuernummerBis)
            tueren = tueren.Where(t => t.Tuernummer != null && t.Tuernummer <= tuernummerBis);

        // Only true narrows the list. False applies no filter; it does not ask for doors without
        // components.
        if (queryParameters.OnlyWithAssignment)
            tueren = tueren.Where(t => t.Tuerkomponenten!.Any());

        // In use: the door holds a component that is neither in the depot nor defective.
        if (queryParameters.InUse is { } inUse)
            tueren = tueren.Where(t => t.Tuerkomponenten!.Any(tk => !tk.Depot && tk.Defekt != true) == inUse);

        // Offline true: the door holds an offline component; false: it holds an online one.
        if (queryParameters.Offline is { } offline)
            tueren = tueren.Where(t => t.Tuerkomponenten!.Any(tk => tk.OnlineKomponente != offline));

        // True keeps doors with at least one component flagged DisableGueltigBis. False keeps the
        // others, including doors with no components at all.
        if (queryParameters.ZuordnungDisableGueltigBis is { } disableGueltigBis)
            tueren = tueren.Where(t => t.Tuerkomponenten!.Any(tk => tk.DisableGueltigBis) == disableGueltigBis);

        // Same rule as above, applied to the Hotelkomponente flag.
        if (queryParameters.MitHotelTuerkomponente is { } mitHotelTuerkomponente)
            tueren = tueren.Where(t => t.Tuerkomponenten!.Any(tk => tk.Hotelkomponente) == mitHotelTuerkomponente);

        // The caller's time is used if given, otherwise the current UTC time from the
        // TimeProvider.
        return await ToPagedDtosAsync(tueren, queryParameters.Page, queryParameters.PageSize, queryParameters.SortBy, queryParameters.Sort,
            utcDateTime ?? _timeProvider.GetUtcNow().UtcDateTime);
    }

    /// <summary>
    /// Pages the doors and fills the assignment fields of each door of the page from its components
    /// that are not in the depot at <paramref name="utcDateTime"/>.
    /// </summary>
    public async Task<PagedResult<TuerDTO>> ToPagedDtosAsync(IQueryable<Tuer> tueren, int page, int pageSize, string sortBy, SortType sort, DateTime utcDateTime)
    {
        // The doors are mapped to DTOs while paging, so entity tracking is switched off. Sorting
        // and paging are left to GetPagedResultAsync.
        var pagedResult = await PagedResult<TuerDTO>.GetPagedResultAsync(Mapper, tueren.AsNoTracking(), page, pageSize, sortBy, sort);

        // Only the ids of this page are collected, so the query below loads components for at most
        // one page of doors. Null entries are skipped.
        var tuerIds = pagedResult.Data.Where(t => t != null).Select(t => t.Id).ToHashSet();
        // A single query covers every door of the page, rather than one query per door. Components
        // in the depot are excluded here.
        var komponenten = await DbContext.Tuerkomponenten
            .Where(tk => tk.TuerId != null && tuerIds.Contains(tk.TuerId.Value) && !tk.Depot)
            .Select(tk => new { TuerId = tk.TuerId!.Value, tk.Bauform, tk.DisableGueltigBis })
            .ToListAsync();
        // Looking up a door that has no components gives an empty sequence, not an error.
        var komponentenByTuer = komponenten.ToLookup(tk => tk.TuerId);

        foreach (var tuer in pagedResult.Data)
        {
            if (tuer == null)
                continue;

            // For example, components with Bauform 3 and 1 give Zuordnung true and
            // ZuordnungBauformen "1,3". No components give false and an empty string.
            var tuerKomponenten = komponentenByTuer[tuer.Id].ToList();
            tuer.Zuordnung = tuerKomponenten.Count > 0;
            // The Bauform enum is written as its number, joined by commas without spaces.
            tuer.ZuordnungBauformen = string.Join(',', tuerKomponenten.Select(tk => (int)(tk.Bauform ?? TuerkomponenteDTO.Bauformen.Undefiniert)).OrderBy(b => b));
            // True as soon as any non-depot component of the door is flagged.
            tuer.ZuordnungDisableGueltigBis = tuerKomponenten.Any(tk => tk.DisableGueltigBis);
        }

        return pagedResult;
    }

    public async Task<List<TuerDisplayDataDTO>> GetDisplayDataAsync(HashSet<long> ids)
    {
        // Ids that are unknown or outside the tenant's read filter are simply missing, so the list
        // can be shorter than ids.
        return await EntityQueryBase.Where(t => ids.Contains(t.Id))
            .Select(t => new TuerDisplayDataDTO(t.Id, t.Tuernummer, t.Tuername, t.Kurzbezeichnung))
            .ToListAsync();
    }

    /// <summary>
    /// Gibt eine Tür anhand der Türnummer zurück, auf Wunsch mit ihren Türkomponenten.
    /// </summary>
    public TuerDTO GetByTuernummerDto(int tuernummer, bool withTuerkomponentenList = false)
    {
        // Returns null when no door with this number exists. The component list is filled in only
        // on request.
        var tuer = EntityDtoQueryBase.FirstOrDefault(t => t.Tuernummer == tuernummer);
        if (tuer == null || !withTuerkomponentenList)
            return tuer;

        // The components are read straight from the DbContext by door id and projected to the
        // short DTO.
        tuer.TuerkomponentenList = DbContext.Tuerkomponenten
            .Where(tk => tk.TuerId == tuer.Id)
            .ProjectTo<TuerDTO.TuerTuerkomponenteKurzDTO>(Mapper.ConfigurationProvider)
            .ToList();
        return tuer;
    }

    #endregion Liste

    #region Anlegen und Löschen

    protected override Task CheckEntityBeforeAddingAsync(Tuer entity)
    {
        // With a tenant filter active, a new door must lie in one of the tenant's Standorte.
        var filter = GetMandantFilterForModification();
        // No Mandant means no check. Otherwise the compiled Standort filter is run in memory
        // against the unsaved entity, and it is compiled on first use.
        if (filter != null && !filter.Value.filterFunc.Value(entity))
            throw new ObjectIsInvalid();
        return Task.CompletedTask;
    }

    protected override async Task ChangeEntityBeforeAddingAsync(Tuer entity, IBlueControlPrincipal principal)
    {
        // The base step runs first, and only then is a missing number filled in.
        await base.ChangeEntityBeforeAddingAsync(entity, principal);
        await AutoInkrementTuernummerIfNeededAsync(entity);
    }

    /// <summary>
    /// A new door without a number gets the highest number plus one when the system setting
    /// TuernummerAutoIncrement is on.
    /// </summary>
    protected virtual async Task AutoInkrementTuernummerIfNeededAsync(Tuer entity)
    {
        // A number the caller set explicitly is kept as it is.
        if (entity.Tuernummer != null)
            return;

        var systemeinstellungen = await ApiEnvironment.ResolveService<ISystemeinstellungenManager>().GetSystemeinstellungenAsync();
        // If the settings are missing or the flag is false, the door stays without a number.
        if (systemeinstellungen is not { TuernummerAutoIncrement: true })
            return;

        // The maximum is taken over the whole EntityDbSet, not over the tenant-filtered query. For
        // example, a highest number of 41 gives 42; if no door has a number, null becomes 0 and
        // the result is 1.
        entity.Tuernummer = (await EntityDbSet.MaxAsync(t => t.Tuernummer) ?? 0) + 1;
    }

    public async Task DeleteAsync(Tuer entity, TuerDTO.DoorComponentHandlingOnDelete tuerkomponentenHandling, long newTuerId, IBlueControlPrincipal principal)
    {
        // A null entity fails before any transaction is opened.
        if (entity is null)
            throw new ObjectIsNull();

        // Handling the components and deleting the door share one transaction, so the components
        // are never moved for a door that is then left undeleted.
        var transaction = await DbContext.Database.BeginTransactionAsync();
        try
        {
            // Components are handled first. The default handling case throws for a door that still
            // holds components, so the deletion below never runs.
            await HandleTuerkomponentenForDeleteAsync(entity.Id, tuerkomponentenHandling, newTuerId, principal);

            await DeleteAsync(entity, principal, AktionsTyp.Geloescht, false);

            await transaction.CommitAsync();
        }
        catch (Exception ex)
        {
            // The rollback also undoes any component moves already made. The error is passed to
            // the exception handler and then rethrown with its original stack.
            await transaction.RollbackAsync();
            ExceptionHandler.HandleException(ex);
            throw;
        }
        finally
        {
            // Runs after a commit as well as after a failure.
            await transaction.DisposeAsync();
        }
    }

    private async Task HandleTuerkomponentenForDeleteAsync(long tuerId, TuerDTO.DoorComponentHandlingOnDelete tuerkomponentenHandling, long newTuerId, IBlueControlPrincipal principal)
    {
        // Only each component's Id and Defekt flag are loaded; the rest of the work is delegated
        // to the component manager.
        var tuerkomponentenIds = await DbContext.Tuerkomponenten.Where(tk => tk.TuerId == tuerId).Select(tk => new { tk.Id, tk.Defekt }).ToListAsync();
        // A door with no components accepts every handling mode, including ThrowIfAssigned,
        // without any error.
        if (tuerkomponentenIds.Count == 0)
            return;

        // Checked before any component changes, so moving components onto the door being deleted
        // fails early.
        if (tuerkomponentenHandling == TuerDTO.DoorComponentHandlingOnDelete.AssignToOtherDoor && newTuerId == tuerId)
            throw new TuerDeleteTuerkomponenteNotSameTuer();

        // Neutralizing is allowed only when the door has at most one component.
        if (tuerkomponentenIds.Count > 1 && tuerkomponentenHandling == TuerDTO.DoorComponentHandlingOnDelete.MoveToDepotAndNeutralize)
            throw new TuerDeleteTuerkomponenteNeutralNotPossible();

        var tuerkomponentenManager = ApiEnvironment.ResolveService<ITuerkomponentenManager>();
        // Null when there is no Mandant in the request context; it is passed to the depot call as
        // it is.
        var mandantId = ApiEnvironment.GetMandant()?.Id;
        // Components are changed one at a time. A failure partway through throws, and the caller's
        // rollback undoes the earlier changes.
        foreach (var tuerkomponente in tuerkomponentenIds)
        {
            switch (tuerkomponentenHandling)
            {
                case TuerDTO.DoorComponentHandlingOnDelete.AssignToOtherDoor:
                    await tuerkomponentenManager.TuerkomponenteTuerZuordnungAsync(tuerkomponente.Id, newTuerId, principal);
                    break;

                case TuerDTO.DoorComponentHandlingOnDelete.MoveToDepot:
                    // The false second argument means the component goes to the depot without
                    // being neutralized.
                    await tuerkomponentenManager.TuerkomponenteToDepotAsync(tuerkomponente.Id, false, principal, mandantId, false);
                    break;

                case TuerDTO.DoorComponentHandlingOnDelete.MoveToDepotAndNeutralize:
                    // A defective component cannot be neutralized; it goes to the depot as it is.
                    await tuerkomponentenManager.TuerkomponenteToDepotAsync(tuerkomponente.Id, tuerkomponente.Defekt != true, principal, mandantId, false);
                    break;

                default:
                    // ThrowIfAssigned: a door that still holds components is not deleted.
                    throw new ForeignKeyViolation();
            }
        }
    }

    #endregion Anlegen und Löschen

    #region Export

    public async Task<EntityProperties<TuerDTO>> GetEntityPropertiesAsync()
    {
        // Each registration pairs a field id, a caption, a getter and an optional setter. A null
        // setter makes the column read-only.
        var entityProperties = new EntityProperties<TuerDTO, TuerDTO.FeldId>(ApiEnvironment);

        // A selection column that always reads as null and cannot be written.
        entityProperties.AddEntityProperty(TuerDTO.FeldId.Auswahl, L10n.Auswahl, _ => (string)null, null);
        entityProperties.AddEntityProperty(TuerDTO.FeldId.Tuernummer, L10n.Tuernummer, e => e.Tuernummer, (e, v) => e.Tuernummer = v);
        entityProperties.AddEntityProperty(TuerDTO.FeldId.Tuername, L10n.Tuername, e => e.Tuername, (e, v) => e.Tuername = v);
        entityProperties.AddEntityProperty(TuerDTO.FeldId.Kurzbezeichnung, L10n.Kurzbezeichnung, e => e.Kurzbezeichnung, (e, v) => e.Kurzbezeichnung = v);
        // Foreign properties name the manager interface used to resolve the referenced id.
        entityProperties.AddForeignEntityProperty<ITuergruppenManager>(TuerDTO.FeldId.Tuergruppe, L10n.Tuergruppe, e => e.TuergruppeId, (e, v) => e.TuergruppeId = v);
        entityProperties.AddForeignEntityProperty<ITuerartenManager>(TuerDTO.FeldId.Tuerart, L10n.Tuerart, e => e.TuerartId, (e, v) => e.TuerartId = v);
        // StandortId cannot be null, so an empty incoming value keeps the door's current Standort.
        entityProperties.AddForeignEntityProperty<IStandorteManager>(TuerDTO.FeldId.Standort, L10n.Standort, e => e.StandortId, (e, v) => e.StandortId = v ?? e.StandortId);
        entityProperties.AddEntityProperty(TuerDTO.FeldId.Bemerkungen, L10n.Bemerkungen, e => e.Bemerkungen, (e, v) => e.Bemerkungen = v);
        // Captions of the reserve fields come from tblTuerReserveBezeichnungen by position, ordered
        // by Id: indexes 0 to 4 are the Wm1 to Wm5 lookups, 5 to 9 the Str1 to Str5 texts.
        var reserveBezeichnungen = await ApiEnvironment.ResolveService<ITuerReserveBezeichnungenManager>()
            .EntityQueryBase.OrderBy(e => e.Id)
            .Select(e => e.Bezeichnung)
            .ToListAsync();

        // A reserve field whose caption row has a null Bezeichnung gets an empty caption.
        entityProperties.AddForeignEntityProperty<ITuerReserveWm1Manager>(TuerDTO.FeldId.TuerReserveWm1Id, reserveBezeichnungen[0] ?? "", e => e.TuerReserveWm1Id, (e, v) => e.TuerReserveWm1Id = v);
        entityProperties.AddForeignEntityProperty<ITuerReserveWm2Manager>(TuerDTO.FeldId.TuerReserveWm2Id, reserveBezeichnungen[1] ?? "", e => e.TuerReserveWm2Id, (e, v) => e.TuerReserveWm2Id = v);
        entityProperties.AddForeignEntityProperty<ITuerReserveWm3Manager>(TuerDTO.FeldId.TuerReserveWm3Id, reserveBezeichnungen[2] ?? "", e => e.TuerReserveWm3Id, (e, v) => e.TuerReserveWm3Id = v);
        entityProperties.AddForeignEntityProperty<ITuerReserveWm4Manager>(TuerDTO.FeldId.TuerReserveWm4Id, reserveBezeichnungen[3] ?? "", e => e.TuerReserveWm4Id, (e, v) => e.TuerReserveWm4Id = v);
        entityProperties.AddForeignEntityProperty<ITuerReserveWm5Manager>(TuerDTO.FeldId.TuerReserveWm5Id, reserveBezeichnungen[4] ?? "", e => e.TuerReserveWm5Id, (e, v) => e.TuerReserveWm5Id = v);
        entityProperties.AddEntityProperty(TuerDTO.FeldId.TuerReserveStr1, reserveBezeichnungen[5] ?? "", e => e.TuerReserveStr1, (e, v) => e.TuerReserveStr1 = v);
        entityProperties.AddEntityProperty(TuerDTO.FeldId.TuerReserveStr2, reserveBezeichnungen[6] ?? "", e => e.TuerReserveStr2, (e, v) => e.TuerReserveStr2 = v);
        entityProperties.AddEntityProperty(TuerDTO.FeldId.TuerReserveStr3, reserveBezeichnungen[7] ?? "", e => e.TuerReserveStr3, (e, v) => e.TuerReserveStr3 = v);
        entityProperties.AddEntityProperty(TuerDTO.FeldId.TuerReserveStr4, reserveBezeichnungen[8] ?? "", e => e.TuerReserveStr4, (e, v) => e.TuerReserveStr4 = v);
        entityProperties.AddEntityProperty(TuerDTO.FeldId.TuerReserveStr5, reserveBezeichnungen[9] ?? "", e => e.TuerReserveStr5, (e, v) => e.TuerReserveStr5 = v);

        // The following fields are read-only: they have no setter.
        entityProperties.AddEntityProperty(TuerDTO.FeldId.Aenderungsdatum, L10n.Aenderungsdatum, e => e.Geaendert, null, GlobalEnums.PropertyTyp.DateTime);
        entityProperties.AddEntityProperty(TuerDTO.FeldId.Zuordnung, L10n.Zuordnung, e => e.Zuordnung, null, GlobalEnums.PropertyTyp.None);
        // Read-only, and typed explicitly as long.
        entityProperties.AddEntityProperty<long>(TuerDTO.FeldId.Id, L10n.ID, e => e.Id, null);

        return entityProperties;
    }

    #endregion Export

    #region Textfilter

    /// <summary>
    /// Die Reservefelder (Str1-5, Wm1-5), die in der Liste angezeigt werden.
    /// </summary>
    public static IReadOnlySet<TuerDTO.FeldId> GetReserveFelderForTextFilter(IApiEnvironment apiEnvironment)
    {
        // The ten reserve field ids are cast to long so they can be compared with
        // Feldsteuerung.FeldId.
        IReadOnlyCollection<long> feldIds =
        [
            (long)TuerDTO.FeldId.TuerReserveWm1Id, (long)TuerDTO.FeldId.TuerReserveWm2Id, (long)TuerDTO.FeldId.TuerReserveWm3Id,
            (long)TuerDTO.FeldId.TuerReserveWm4Id, (long)TuerDTO.FeldId.TuerReserveWm5Id,
            (long)TuerDTO.FeldId.TuerReserveStr1, (long)TuerDTO.FeldId.TuerReserveStr2, (long)TuerDTO.FeldId.TuerReserveStr3,
            (long)TuerDTO.FeldId.TuerReserveStr4, (long)TuerDTO.FeldId.TuerReserveStr5,
        ];
        // Runs a synchronous database query on every call. For example, if only Str2 and Wm1 have
        // Liste set for the door object, only those two are returned.
        return apiEnvironment.DbContext.Feldsteuerung.Where(e =>
                e.ObjektId == Tuer.GetFeldsteuerungObjektId() && feldIds.Contains(e.FeldId) && e.Liste)
            .Select(e => (TuerDTO.FeldId)e.FeldId).ToHashSet();
    }

    /// <summary>
    /// The instance overload loads the reserve field set again on each call.
    /// </summary>
    public Expression<Func<Tuer, bool>> BuildFilterPredicateByText(IApiEnvironment apiEnvironment, string filterText, bool defaultExpression)
        => BuildFilterPredicateByText(filterText, defaultExpression, GetReserveFelderForTextFilter(apiEnvironment));

    /// <summary>
    /// Every token of the text (split at commas and spaces) must occur in the name, the short name
    /// or a shown reserve field; a single token may also match the door number.
    /// </summary>
    public static Expression<Func<Tuer, bool>> BuildFilterPredicateByText(string? filterText, bool defaultExpression, IReadOnlySet<TuerDTO.FeldId> reserveFelder)
    {
        // Empty or whitespace text gives a constant predicate: true matches every door and false
        // matches none.
        if (string.IsNullOrWhiteSpace(filterText))
            return PredicateBuilder.New<Tuer>(defaultExpression);

        // For example, "Lager, 12 " becomes the tokens "lager" and "12". Empty pieces from
        // consecutive separators are dropped.
        var elements = filterText.ToLower().Trim().Split([',', ' '], StringSplitOptions.RemoveEmptyEntries);

        // In a LinqKit starter the default expression only stands while nothing has been combined
        // into it, so the first And replaces it.
        var predicate = PredicateBuilder.New<Tuer>(defaultExpression);
        foreach (var element in elements)
        {
            // Each foreach iteration captures its own element, so every token's predicate keeps
            // its own value.
            Expression<Func<Tuer, bool>> innerPredicate
                = t => t.Tuername.ToLower().Contains(element) ||
                       t.Kurzbezeichnung != null && t.Kurzbezeichnung.ToLower().Contains(element);

            innerPredicate = innerPredicate.IfOr(reserveFelder.Contains(TuerDTO.FeldId.TuerReserveStr1),
                t => t.TuerReserveStr1 != null && t.TuerReserveStr1.ToLower().Contains(element));
            innerPredicate = innerPredicate.IfOr(reserveFelder.Contains(TuerDTO.FeldId.TuerReserveStr2),
                t => t.TuerReserveStr2 != null && t.TuerReserveStr2.ToLower().Contains(element));
            innerPredicate = innerPredicate.IfOr(reserveFelder.Contains(TuerDTO.FeldId.TuerReserveStr3),
                t => t.TuerReserveStr3 != null && t.TuerReserveStr3.ToLower().Contains(element));
            innerPredicate = innerPredicate.IfOr(reserveFelder.Contains(TuerDTO.FeldId.TuerReserveStr4),
                t => t.TuerReserveStr4 != null && t.TuerReserveStr4.ToLower().Contains(element));
            innerPredicate = innerPredicate.IfOr(reserveFelder.Contains(TuerDTO.FeldId.TuerReserveStr5),
                t => t.TuerReserveStr5 != null && t.TuerReserveStr5.ToLower().Contains(element));

            // Lookup reserve fields are matched by the Bezeichnung of the referenced entry, not by
            // its id. A null navigation never matches.
            innerPredicate = innerPredicate.IfOr(reserveFelder.Contains(TuerDTO.FeldId.TuerReserveWm1Id),
                t => t.TuerReserveWm1 != null && t.TuerReserveWm1.Bezeichnung != null && t.TuerReserveWm1.Bezeichnung.ToLower().Contains(element));
            innerPredicate = innerPredicate.IfOr(reserveFelder.Contains(TuerDTO.FeldId.TuerReserveWm2Id),
                t => t.TuerReserveWm2 != null && t.TuerReserveWm2.Bezeichnung != null && t.TuerReserveWm2.Bezeichnung.ToLower().Contains(element));
            innerPredicate = innerPredicate.IfOr(reserveFelder.Contains(TuerDTO.FeldId.TuerReserveWm3Id),
                t => t.TuerReserveWm3 != null && t.TuerReserveWm3.Bezeichnung != null && t.TuerReserveWm3.Bezeichnung.ToLower().Contains(element));
            innerPredicate = innerPredicate.IfOr(reserveFelder.Contains(TuerDTO.FeldId.TuerReserveWm4Id),
                t => t.TuerReserveWm4 != null && t.TuerReserveWm4.Bezeichnung != null && t.TuerReserveWm4.Bezeichnung.ToLower().Contains(element));
            innerPredicate = innerPredicate.IfOr(reserveFelder.Contains(TuerDTO.FeldId.TuerReserveWm5Id),
                t => t.TuerReserveWm5 != null && t.TuerReserveWm5.Bezeichnung != null && t.TuerReserveWm5.Bezeichnung.ToLower().Contains(element));

            // Tokens are combined with AND, so a door must match every token in some field.
            predicate.And(innerPredicate);
        }

        // The door-number alternative is added with OR outside the token chain. For example, "12"
        // matches a door whose name contains "12" or whose Tuernummer is 12, while "lager 12"
        // never checks the number.
        if (elements is { Length: 1 } && int.TryParse(elements[0], out var tuernummer))
            predicate.Or(t => t.Tuernummer == tuernummer);

        return predicate;
    }

    #endregion Textfilter

    #region Mandanten

    /// <summary>
    /// The list passed in is changed in place. The query starts from EntityDbSet, so only the given
    /// tenant's filter applies, not the request's.
    /// </summary>
    public async Task<IQueryable<Tuer>> GetQueryableByFilterAsync(long mandantenId, List<FilterGroupDTO<TuerDTO.MandantenFilterFeldId>> filter)
    {
        await AdjustFilterForMandantAsync(mandantenId, filter);
        return EntityDbSet.Where(BuildPredicate(filter));
    }

    public async Task AdjustFilterForMandantAsync(long mandantenId, List<FilterGroupDTO<TuerDTO.MandantenFilterFeldId>> filterGroups)
    {
        // An unknown tenant id raises ObjectIsNull. The Standorte are loaded explicitly because
        // the adjustment needs their ids.
        var mandant = await ApiEnvironment.ResolveService<IMandantenManager>().GetByIdAsync(mandantenId) ?? throw new ObjectIsNull();
        await DbContext.EnsureCollectionLoadedAsync(mandant, m => m.Standorte);

        AdjustFilterForMandantCore(filterGroups, mandant.Standorte.Select(s => s.StandortId).ToList());
    }

    public void EnsurePredefinedFiltersPresent(List<FilterGroupDTO<TuerDTO.MandantenFilterFeldId>> filterGroups, List<long> standortIds)
    {
        // The same adjustment, for callers that already hold the Standort ids; no tenant is loaded
        // here.
        AdjustFilterForMandantCore(filterGroups, standortIds);
    }

    /// <summary>
    /// The first filter group always starts with the tenant's Standorte as its predefined
    /// predicate; the other groups carry no predefined predicates.
    /// </summary>
    private static void AdjustFilterForMandantCore(List<FilterGroupDTO<TuerDTO.MandantenFilterFeldId>> filterGroups, List<long> standortIds)
    {
        // An empty list gets one empty group, so there is always a group to carry the Standort
        // predicate. That group alone then keeps the doors at the tenant's Standorte.
        if (filterGroups.Count < 1)
            filterGroups.Add(new FilterGroupDTO<TuerDTO.MandantenFilterFeldId>([]));

        var mainFilterGroup = filterGroups[0];
        mainFilterGroup.Filter.EnsurePredefinedFilterAt(0, new FilterPredicateDTO<TuerDTO.MandantenFilterFeldId>(TuerDTO.MandantenFilterFeldId.Standort, standortIds, true));
        mainFilterGroup.Filter.RemovePredefinedFilters(1);

        // The remaining groups start at index 1.
        for (var i = 1; i < filterGroups.Count; ++i)
            filterGroups[i].Filter.RemovePredefinedFilters(0);
    }

    public (Expression<Func<Tuer, bool>> filter, Lazy<Func<Tuer, bool>> filterFunc)? GetMandantFilter()
    {
        var mandant = ApiEnvironment.GetMandant();
        // Null tells callers to apply no tenant restriction at all.
        if (mandant is null)
            return null;

        return BuildMandantFilterWithCache(mandant, ref _mandantFilterCache, BuildMandantFilter);
    }

    public (Expression<Func<Tuer, bool>> filter, Lazy<Func<Tuer, bool>> filterFunc) GetMandantFilter(Mandant mandant)
    {
        // Only the request's own Mandant goes through the single-slot cache.
        var mandantContextMandant = ApiEnvironment.GetMandant();
        if (mandantContextMandant != null && mandantContextMandant.Id == mandant.Id)
            return BuildMandantFilterWithCache(mandant, ref _mandantFilterCache, BuildMandantFilter);

        // Another tenant's filter is built fresh on every call and never evicts the cached one.
        return BuildMandantFilter(mandant);
    }

    public (Expression<Func<Tuer, bool>> filter, Lazy<Func<Tuer, bool>> filterFunc)? GetMandantFilterForModification()
    {
        var mandant = ApiEnvironment.GetMandant();
        if (mandant is null)
            return null;

        // Same flow as the read filter, but it uses the modification slot and builder.
        return BuildMandantFilterWithCache(mandant, ref _mandantFilterCacheForModification, BuildMandantFilterForModification);
    }

    public (Expression<Func<Tuer, bool>> filter, Lazy<Func<Tuer, bool>> filterFunc) GetMandantFilterForModification(Mandant mandant)
    {
        var mandantContextMandant = ApiEnvironment.GetMandant();
        if (mandantContextMandant != null && mandantContextMandant.Id == mandant.Id)
            return BuildMandantFilterWithCache(mandant, ref _mandantFilterCacheForModification, BuildMandantFilterForModification);

        // Other tenants again bypass the cache.
        return BuildMandantFilterForModification(mandant);
    }

    /// <summary>
    /// The slot is passed by ref, so this single helper fills whichever of the two fields it is
    /// given.
    /// </summary>
    private static (Expression<Func<Tuer, bool>>, Lazy<Func<Tuer, bool>>) BuildMandantFilterWithCache(Mandant mandant,
        ref (WeakReference<Mandant> mandant, (Expression<Func<Tuer, bool>> expression, Lazy<Func<Tuer, bool>> compiledLambda) filter)? cache,
        Func<Mandant, (Expression<Func<Tuer, bool>>, Lazy<Func<Tuer, bool>>)> build)
    {
        // A hit needs the very same Mandant instance; the weak reference never keeps it alive.
        if (cache.HasValue && cache.Value.mandant.TryGetTarget(out var cachedMandant) && ReferenceEquals(cachedMandant, mandant))
            return cache.Value.filter;

        // On a miss the slot is replaced. Alternating between two Mandant instances therefore
        // rebuilds the filter each time, even when their Ids are equal.
        var filter = build(mandant);
        cache = (new WeakReference<Mandant>(mandant), filter);
        return filter;
    }

    private (Expression<Func<Tuer, bool>>, Lazy<Func<Tuer, bool>>) BuildMandantFilter(Mandant mandant)
    {
        // The stored filter groups are mapped to DTO groups and get the Standort predicate before
        // the predicate is built.
        var filterGroups = Mapper.Map<List<FilterGroupDTO<TuerDTO.MandantenFilterFeldId>>>(mandant.TuerenFilter);
        AdjustFilterForMandantCore(filterGroups, mandant.Standorte.Select(s => s.StandortId).ToList());
        var queryFilter = BuildPredicate(filterGroups);
        // The expression serves the database queries. The delegate is compiled only when an
        // in-memory check first needs it.
        return (queryFilter, new Lazy<Func<Tuer, bool>>(queryFilter.Compile));
    }

    private (Expression<Func<Tuer, bool>>, Lazy<Func<Tuer, bool>>) BuildMandantFilterForModification(Mandant mandant)
    {
        // Changes are limited by the tenant's Standorte only, not by its door filter groups.
        var filterGroups = new List<FilterGroupDTO<TuerDTO.MandantenFilterFeldId>>(1);
        // The empty list gets one group here, holding only the Standort predicate.
        AdjustFilterForMandantCore(filterGroups, mandant.Standorte.Select(s => s.StandortId).ToList());
        var queryFilter = BuildPredicate(filterGroups);
        return (queryFilter, new Lazy<Func<Tuer, bool>>(queryFilter.Compile));
    }

    /// <summary>
    /// Groups are combined with OR, the predicates inside a group with AND.
    /// </summary>
    private static Expression<Func<Tuer, bool>> BuildPredicate(IReadOnlyList<IMandantenFilterGroup> filterGroups)
    {
        // For example, groups [Standort in {1,2} and Tuerart in {5}] and [Id in {9}] give
        // (Standort 1 or 2 and Tuerart 5) or Id 9.
        var mainPredicate = PredicateBuilder.New<Tuer>(true);
        foreach (var filterGroup in filterGroups)
        {
            var subPredicate = PredicateBuilder.New<Tuer>(false);
            foreach (var filter in filterGroup.Filter)
            {
                // An unsupported field throws while the predicate is being built, before any query
                // runs.
                Expression<Func<Tuer, bool>> predicate = filter.Feld switch
                {
                    TuerDTO.MandantenFilterFeldId.Tuergruppe => t => t.TuergruppeId != null && filter.Values.Contains(t.TuergruppeId.Value),
                    TuerDTO.MandantenFilterFeldId.Tuerart => t => t.TuerartId != null && filter.Values.Contains(t.TuerartId.Value),
                    TuerDTO.MandantenFilterFeldId.Standort => t => filter.Values.Contains(t.StandortId),
                    TuerDTO.MandantenFilterFeldId.Id => t => filter.Values.Contains(t.Id),
                    TuerDTO.MandantenFilterFeldId.TuerReserveWm1Id => t => t.TuerReserveWm1Id != null && filter.Values.Contains(t.TuerReserveWm1Id.Value),
                    TuerDTO.MandantenFilterFeldId.TuerReserveWm2Id => t => t.TuerReserveWm2Id != null && filter.Values.Contains(t.TuerReserveWm2Id.Value),
                    TuerDTO.MandantenFilterFeldId.TuerReserveWm3Id => t => t.TuerReserveWm3Id != null && filter.Values.Contains(t.TuerReserveWm3Id.Value),
                    TuerDTO.MandantenFilterFeldId.TuerReserveWm4Id => t => t.TuerReserveWm4Id != null && filter.Values.Contains(t.TuerReserveWm4Id.Value),
                    TuerDTO.MandantenFilterFeldId.TuerReserveWm5Id => t => t.TuerReserveWm5Id != null && filter.Values.Contains(t.TuerReserveWm5Id.Value),
                    _ => throw new ArgumentOutOfRangeException(),
                };
                // And returns the combined expression, and that result is assigned back, so each
                // field narrows the group further.
                subPredicate = subPredicate.And(predicate);
            }
            mainPredicate = mainPredicate.Or(subPredicate);
        }
        return mainPredicate;
    }

    #endregion Mandanten
}
