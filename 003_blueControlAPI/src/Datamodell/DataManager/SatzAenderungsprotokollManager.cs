/*
 * Reads and writes record-level change-log entries, limited to the current mandant through a
 * filter on the user who wrote each entry. The list query filters, sorts and pages the entries,
 * then loads the field-level changes for that page in one query and attaches them to each DTO.
 * Adding writes the record entry before its field entries so they can take its Id, and deleting
 * removes field entries before record entries. The mandant filter is kept both as an expression
 * for database queries and as a lazily compiled delegate, and is cached per Mandant instance.
 */
using System.Linq.Expressions;
using System.Text.Json;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using static blueControlAPI.Helper.Aenderungsprotokoll;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.EntityFrameworkCore;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.Datamodell.DataManager;

public partial class SatzAenderungsprotokollManager : BaseDataManager<SatzAenderungsprotokoll, SatzAenderungsprotokollDTO>, ISatzAenderungsprotokollManager
{
    #region Cache for vgl. Mandant-Entity für Mandantenfilter
    
    /// <summary>
    /// Holds only the most recently built filter. It is keyed by a weak reference, so the cache
    /// does not keep the Mandant alive, and a hit needs the very same Mandant object, not just the
    /// same Id.
    /// </summary>
    private (WeakReference<Mandant> mandant,
        (Expression<Func<SatzAenderungsprotokoll, bool>>, Lazy<Func<SatzAenderungsprotokoll, bool>> lambda) tuple )?
        _mandantFilterCache = null;

    #endregion

    public SatzAenderungsprotokollManager(IApiEnvironment apiEnv) : base(apiEnv)
    {
    }

    /// <summary>
    /// If GetMandantFilter returns null because no mandant is set, the base query is used without
    /// any mandant restriction.
    /// </summary>
    public override IQueryable<SatzAenderungsprotokoll> EntityQueryBase => GetMandantFilter() is { } mandantFilter
        ? base.EntityQueryBase.Where(mandantFilter.Item1)
        : base.EntityQueryBase;


    /// <summary>
    /// The by-id lookups use the same mandant filter, so an entry belonging to another mandant is
    /// not returned by id.
    /// </summary>
    public override SatzAenderungsprotokoll? GetByIdExternal(long id)
        => EntityDbSet.GetByIdWithFilter(id, GetMandantFilter());

    public override async Task<SatzAenderungsprotokoll?> GetByIdExternalAsync(long id)
        => await EntityDbSet.GetByIdWithFilterAsync(id, GetMandantFilter());
    
    public override async Task<SortedList<long, SatzAenderungsprotokoll?>> GetByIdsExternalAsync(IReadOnlyCollection<long> ids)
        => await EntityDbSet.GetByIdsWithFilterAsync(ids, GetMandantFilter());
    
    public async Task<PagedResult<SatzAenderungsprotokollDTO>> GetSatzAenderungenAsync(
        SatzAenderungsprotokollDTO.ListQueryParameters queryParameters)
    {
        // Each optional filter is applied only when its parameter has a value or is non-empty.
        // Both date bounds are widened by one second, so an entry stamped 10:00:00.5 still matches
        // an end of 10:00:00.
        var query = EntityQueryBase
            .IfHasValueThenWhere(queryParameters.DateTimeStart,
                (dateTimeStart) => (e => e.Geaendert >= dateTimeStart.AddSeconds(-1)))
            .IfHasValueThenWhere(queryParameters.DateTimeEnd,
                (dateTimeEnd) => (e => e.Geaendert <= dateTimeEnd.AddSeconds(1)))
            .IfNotEmptyThenWhere(queryParameters.Aktion,
                (aktion) => (e => aktion.Contains(e.AktionsTyp)))
            .IfNotEmptyThenWhere(queryParameters.Tabelle,
                (tabelle) => (e => e.TabellenId != null && tabelle.Contains(e.TabellenId.Value)))
            .IfNotEmptyThenWhere(queryParameters.Benutzer,
                (benutzer) => (e => e.ErstelltBenutzerId != null && benutzer.Contains(e.ErstelltBenutzerId.Value)))
            .IfNotEmptyThenWhere(queryParameters.Index, (index) =>
            {
                // The index text is matched as a substring with SQL LIKE, so "abc" becomes
                // "%abc%".
                var search = "%" + index + "%";
                return (e => e.IndexBezeichnung != null && EF.Functions.Like(e.IndexBezeichnung, search));
            });

        // Both calls take a translator for the column's value and the column's name. A null
        // TabellenId is mapped to 0 before it is translated.
        query = query
            .SortItemsByLocalizedEnum(item=>item.AktionsTyp, 
                aktionsTyp=>GlobalEnums.AktionsTypUebersetzen(aktionsTyp, ApiEnvironment.Loc), 
                queryParameters, nameof(SatzAenderungsprotokoll.AktionsTyp))
            .SortItemsByLocalizedEnum(item => item.TabellenId ?? 0,
                objektId => FeldsteuerungDTO.SatzAenderungTabelleUebersetzen(objektId, ApiEnvironment.Loc),
                queryParameters, nameof(SatzAenderungsprotokollDTO.TabellenId));
        
        var pagedResult = await PagedResult<SatzAenderungsprotokollDTO>.GetPagedResultAsync(
            Mapper,
            query, queryParameters.Page, queryParameters.PageSize, queryParameters.SortBy, queryParameters.Sort
        );
        
        //Feldänderungen aller Items der pagedResult laden
        var sapIds = pagedResult.Data.Select(sap => sap.Id).ToHashSet();

        // Loads the field changes for every entry on the page in one query, grouped by
        // SatzAenderungId. Looking up an id that has no field changes yields an empty sequence, so
        // such items get an empty list.
        var feldAenderungsProtokolle = await ApiEnvironment.ResolveService<IFeldAenderungsprotokollManager>().EntityDtoQueryBase
            .Where(fap => sapIds.Contains(fap.SatzAenderungId)).AsAsyncEnumerable()
            .ToLookupAsync(fap=> fap.SatzAenderungId);

        //Items mit passenden Feldänderungen befüllen
        foreach (var item in pagedResult.Data)
        {
            await HydrateDtoAsync(item);
            item.FeldAenderungen = feldAenderungsProtokolle[item.Id].AsReadOnlyList();
        }
        
        return pagedResult;
    }

    /// <summary>
    /// Returns without writing when satzEntity is null. The record entry is added first because
    /// each field entry copies its Id, and both adds pass false as the third argument.
    /// </summary>
    public async Task AddAsync(SatzAenderungsprotokoll satzEntity, List<FeldAenderungsprotokoll>? feldEntityList,
        IBlueControlPrincipal principal)
    {
        if (satzEntity is null)
            return;
        try
        {
            await AddAsync(satzEntity, principal, false);
            if (feldEntityList is not null)
            {
                foreach (var feldEntity in feldEntityList)
                {
                    // Sets both the foreign key and the navigation property, so each field entry
                    // is linked to its record entry in the context.
                    feldEntity.SatzAenderungId = satzEntity.Id;
                    feldEntity.SatzAenderungsprotokoll = satzEntity;
                }

                var feldManager = ApiEnvironment.ResolveService<IFeldAenderungsprotokollManager>();
                await feldManager.AddRangeAsync(feldEntityList, principal, false);
            }
        }
        catch (Exception ex)
        {
            // The exception is passed to the handler and then rethrown, so the caller still sees
            // the failure.
            ExceptionHandler.HandleException(ex);
            throw;
        }
    }

    /// <summary>
    /// Removes every "Person" entry for this index except those whose AktionsTyp is Geloescht,
    /// together with their field entries. It returns the number of record entries removed, or 0
    /// when none match.
    /// </summary>
    public async Task<int> DeletePersonProtokolByIndexAsync(long indexId)
    {
        try
        {
            // Suche nach allen Items mit der übergebenen index
            var satzItemsList = await EntityDbSet.Where(e=>e.TabellenBezeichnung == "Person" && e.IndexId == indexId && e.AktionsTyp != AktionsTyp.Geloescht).ToListAsync();
            var satzItemIds = satzItemsList.Select(sap => sap.Id).ToHashSet();
            
            // Suche nach allen Feldern mit den gefunden Datensätze IDs
            var feldAenderungsProtokol = ApiEnvironment.ResolveService<IFeldAenderungsprotokollManager>();
            var feldItems = await feldAenderungsProtokol.EntityDbSet
                .Where(fap => satzItemIds.Contains(fap.SatzAenderungId))
                .ToListAsync();
            
            // Entferne die Feldentitäten aus dem DbContext
            DbContext.FeldAenderungsprotokolle.RemoveRange(feldItems);
            // Field entries are removed and saved first because they reference the record entries
            // that are removed next.
            await DbContext.SaveChangesAsync();
            
            // Entferne die Satzentitäten aus dem DbContext
            DbContext.SatzAenderungsprotokolle.RemoveRange(satzItemsList);
            await DbContext.SaveChangesAsync();
            
            return satzItemsList.Count;
        }
        catch (Exception ex)
        {
            ExceptionHandler.HandleException(ex);
            throw;
        }
    }
    
    /// <summary>
    /// IndexBezeichnung is treated as JSON only when it starts with '{' after leading whitespace.
    /// On success the parsed value moves to IndexMediaBezeichnung and the plain text is cleared; on
    /// a parse error or a null result the DTO is returned unchanged.
    /// </summary>
    protected override SatzAenderungsprotokollDTO HydrateDto(SatzAenderungsprotokollDTO dto)
    {
        var bezeichnung = dto.IndexBezeichnung;
        if (bezeichnung is null || !bezeichnung.AsSpan().TrimStart().StartsWith('{'))
            return dto;

        try
        {
            var hydrated = JsonSerializer.Deserialize<IndexMediaBezeichnungDto>(bezeichnung,
                IndexMediaBezeichnungDtoSerializerContext.Default.IndexMediaBezeichnungDto);
            if (hydrated is not null)
            {
                dto.IndexMediaBezeichnung = hydrated;
                dto.IndexBezeichnung = null;
            }
        }
        catch
        {
            return dto;
        }

        return dto;
    }

    /// <summary>
    /// Returns null when the environment has no mandant, which callers treat as "no filter".
    /// </summary>
    public (Expression<Func<SatzAenderungsprotokoll, bool>>, Lazy<Func<SatzAenderungsprotokoll, bool>>)? GetMandantFilter()
    {
        var apiEnvMandant = ApiEnvironment.GetMandant();
        if (apiEnvMandant == null)
            return null;

        return BuildMandantFilterWithCache(apiEnvMandant);
    }

    public (Expression<Func<SatzAenderungsprotokoll, bool>>, Lazy<Func<SatzAenderungsprotokoll, bool>>) GetMandantFilter(
        Mandant mandant)
    {
        var apiEnvMandant = ApiEnvironment.GetMandant();
        
        // The cache is used only when the requested mandant has the same Id as the environment's
        // mandant. The environment's own instance is passed, so the cache stays keyed to that
        // object.
        if (apiEnvMandant != null && apiEnvMandant.Id == mandant.Id)
            return BuildMandantFilterWithCache(apiEnvMandant);

        return BuildMandantFilter(mandant);
    }

    private (Expression<Func<SatzAenderungsprotokoll, bool>>, Lazy<Func<SatzAenderungsprotokoll, bool>>) BuildMandantFilterWithCache(Mandant mandant)
    {
        
        if (_mandantFilterCache.HasValue)
        {
            var cached = _mandantFilterCache.Value;
            if (cached.mandant.TryGetTarget(out var target) && ReferenceEquals(target, mandant))
                return cached.tuple;
        }

        // Overwrites the single cache slot, so alternating between mandants rebuilds the filter
        // each time.
        var expr = BuildMandantFilter(mandant);
        _mandantFilterCache = (new (mandant), expr);
        return expr;
        
    }

    /// <summary>
    /// An entry belongs to the mandant of the user who wrote it: a user whose group is the mandant's. Entries written
    /// without a user belong to no mandant.
    /// </summary>
    private (Expression<Func<SatzAenderungsprotokoll, bool>>, Lazy<Func<SatzAenderungsprotokoll, bool>>) BuildMandantFilter(Mandant mandant)
    {
        // The DbSet and the mandant Id are captured in the expression, so a database query turns
        // the check into a subquery on Benutzer. Capturing the Id rather than the Mandant keeps
        // only the number in the expression.
        var benutzer = DbContext.Benutzer;
        var mandantId = mandant.Id;
        Expression<Func<SatzAenderungsprotokoll, bool>> filter = e => e.ErstelltBenutzerId != null
            && benutzer.Any(b => b.Id == e.ErstelltBenutzerId && b.Benutzergruppe != null && b.Benutzergruppe.MandantId == mandantId);
        // The delegate is compiled on first access to the Lazy's Value, not when the filter is
        // built.
        return (filter, new Lazy<Func<SatzAenderungsprotokoll, bool>>(filter.Compile));
    }
}
