/*
 * Builds one page of door-component DTOs for a list request. It narrows the entity query by tenant
 * and by the request's optional filters, then projects it to DTOs with AutoMapper. It sorts the
 * projected query, either with a special key for a few columns or by property name. The steps run
 * in a fixed order: filter entities, project, sort, slice the page, hydrate only that page's DTOs,
 * and wrap them in a paged result.
 */
using AutoMapper.QueryableExtensions;
using blueControl.Interceptors;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Middleware;
using System.Linq.Expressions;

namespace blueControlAPI.Datamodell.DataManager
{
    public partial class TuerkomponentenManager : BaseDataManager<Tuerkomponente, TuerkomponenteDTO>, ITuerkomponentenManager
    {
        /// <summary>
        /// Runs as one deferred query until the slice at the end, except for the door-type lookup
        /// when sorting by TuerartId.
        /// </summary>
        public async Task<PagedResult<TuerkomponenteDTO>> GetFilteredPagedTuerkomponentenListAsync(TuerkomponenteDTO.ListQueryParameters queryParameters)
        {
            long? mandantId = queryParameters.Mandant;
            // An unknown tenant id gives null here; such a request matches no component.
            var mandant = mandantId.HasValue ? await DbContext.Mandanten.FindAsync(mandantId.Value) : null;
            Expression<Func<Tuerkomponente, bool>>? mandantenPredicate = mandant == null ? null : GetMandantFilter(mandant).Item1;
            // True when a tenant id was sent but not found. Because the tenant predicate is null
            // in that case, this flag is what keeps such a request from returning every tenant's
            // components.
            var mandantUnbekannt = mandantId.HasValue && mandant == null;

            // The clauses are chained with AND on the entity query. The Bauform clause drops
            // components whose Bauform is null. For AnyRecommendedRepair, true keeps components
            // whose RecommendedRepairs is not Ok, and false keeps only those equal to Ok.
            var vuQuery = EntityQueryBase
                .IfNotNullThenWhere(mandantenPredicate, mandantenFilterExpression => mandantenFilterExpression)
                .Where(tk => !mandantUnbekannt)
                .IfNotEmptyThenWhere(queryParameters.FilterText, filterText => BuildFilterPredicateByText(filterText, true))


                .IsOneOfIfSet(tk => tk.TuerId,
                    queryParameters.Tueren)

                .IsOneOfIfSet(tk => tk.MandantId,
                    queryParameters.Mandanten)

                .IfNotEmptyThenWhere(queryParameters.Bauformen,
                    bauformen => p =>
                        p.Bauform != null && bauformen.Contains(p.Bauform.Value))
                .IsOneOfIfSet(p => p.Depot, queryParameters.Depot, false)
                .IsOneOfIfSet(p => p.Defekt, queryParameters.Defekt, true, true)
                .IsOneOfIfSet(tk => tk.KommunikationsgeraetId, queryParameters.Kommunikationsgeraete)
                .IsOneOfIfSet(tk => tk.ZkzId, queryParameters.ZkzIds)
                .IsOneOfIfSet(tk => tk.DfgKalenderId, queryParameters.DfgKalender)
                .IfHasValueThenWhere(queryParameters.AnyRecommendedRepair,
                    anyRecommendedRepair => (anyRecommendedRepair)
                        ? tk => tk.RecommendedRepairs != TuerkomponenteDTO.RecommendedRepair.Ok
                        : tk => tk.RecommendedRepairs == TuerkomponenteDTO.RecommendedRepair.Ok
                )
                .IfNotEmptyThenWhere(queryParameters.RecommendedRepairs,
                    recommendedRepairs => tk => recommendedRepairs.Contains(tk.RecommendedRepairs))
                .IfHasValueThenWhere(queryParameters.ZutrittAktiv,
                    zutrittAktiv => tk => tk.ZutrittAktiv == zutrittAktiv)
                .IfHasValueThenWhere(queryParameters.OnlineKomponente,
                    onlineKomponente => tk => tk.OnlineKomponente == onlineKomponente
                );

            // Everything after this point, including sorting, works on the DTO projection, so sort
            // keys must be DTO members.
            var x = vuQuery.ProjectTo<TuerkomponenteDTO>(ApiEnvironment.Mapper.ConfigurationProvider, []);

            // Without a sort column or with an undefined Sort value, no ordering is added and rows
            // keep the database's order.
            if (!string.IsNullOrEmpty(queryParameters.SortBy)
                && queryParameters.Sort.IsDefined())
                {
                // for sorting of these properties, the fallback values of them needs to be considered
                if (queryParameters.SortBy.Equals(nameof(TuerkomponenteDTO.BatterieRestkapazitaet), StringComparison.OrdinalIgnoreCase))
                {
                    // Builds the sort key. An active cylinder with battery management uses the
                    // newest history Restkapazitaet, or the DTO's own value when it has no
                    // history. A passive cylinder gets -2, and anything else, including a null
                    // PassivZylinder, gets -1. In ascending order, passive cylinders therefore
                    // come before components with no battery.
                    var x1 = x.Select(tk => new
                    {
                        Tuerkomponente = tk,
                        BatterieRestkapazitaet =
                            (tk.PassivZylinder == false && tk.MitBatteriemanagement == true) /* only zylinder with battery management can have a Restkapaziät */
                            ? DbContext.TuerkomponentenBatterieHistorie
                                .Where(tkbh => tkbh.TuerkomponenteId == tk.Id)
                                .OrderByDescending(e => e.EventErzeugt)
                                .Select(tkbh => (int?)tkbh.Restkapazitaet)
                                .FirstOrDefault()
                                ?? tk.BatterieRestkapazitaet
                            : tk.PassivZylinder == true
                                ? -2
                                : -1 /* no battery */

                    });
                    var y = x1.OrderBy(t => t.BatterieRestkapazitaet, queryParameters.Sort);
                    // Unwraps the DTO so x stays a query of DTOs and slicing still runs in the
                    // database.
                    x = y.Select(t => t.Tuerkomponente);
                }
                else if (queryParameters.SortBy.Equals(nameof(TuerkomponenteDTO.BatterieLetztesEreignis), StringComparison.OrdinalIgnoreCase))
                {
                    // Only active cylinders with battery management get the time of their newest
                    // history row; all others sort with null.
                    var x1 = x.Select(tk => new
                    {
                        Tuerkomponente = tk,
                        EventErzeugt =
                            (tk.PassivZylinder == false && tk.MitBatteriemanagement == true) /* only zylinder with battery management can have a Restkapaziät */
                            ? DbContext.TuerkomponentenBatterieHistorie
                                .Where(tkbh => tkbh.TuerkomponenteId == tk.Id)
                                .OrderByDescending(e => e.EventErzeugt)
                                .Select(tkbh => (DateTime?)tkbh.EventErzeugt)
                                .FirstOrDefault()
                            : null
                    });
                    var y = x1.OrderBy(t => t.EventErzeugt, queryParameters.Sort);
                    // Unwraps back to the DTO query, as in the capacity branch.
                    x = y.Select(t => t.Tuerkomponente);
                }
                else if (queryParameters.SortBy.Equals(nameof(TuerkomponenteDTO.Bauform), StringComparison.OrdinalIgnoreCase))
                {
                    // sort by the localized enum value
                    x = x.SortItemsByLocalizedEnum(
                        item => item.Bauform ?? TuerkomponenteDTO.Bauformen.Undefiniert,
                        bauform => TuerkomponenteDTO.BauformUebersetzen(bauform, ApiEnvironment.Loc),
                        queryParameters,
                        nameof(TuerkomponenteDTO.Bauform));
                }
                else if (queryParameters.SortBy.Equals(nameof(TuerDTO.TuerartId), StringComparison.OrdinalIgnoreCase))
                {
                    // Resolved here because it is needed only for this sort column.
                    var tuerartenManager = ApiEnvironment.ResolveService<ITuerartenManager>();
                    // Loaded before ordering so the query can sort by designation instead of by
                    // raw id; string.Empty is passed with the mappings.
                    var tuerartIdToBezeichnungMappings = await tuerartenManager.GetTuerartIdToBezeichnungMappingsAsync();
                    x = x.OrderByMappedProperty(tuerartIdToBezeichnungMappings, string.Empty, item => item.Tuer.TuerartId, queryParameters.Sort);
                }
                else
                {
                    // Any other column name goes to the generic name-based ordering.
                    x = x.OrderBy(queryParameters.SortBy, queryParameters.Sort);
                }
                }

            // Slicing runs after sorting, so the order holds across pages; SkipTotal is passed
            // through to the slice.
            var pagedResultWithOriginalDtos = await x.SliceAsync(queryParameters.Page, queryParameters.PageSize, queryParameters.SkipTotal);

            // Only the DTOs of the current page are hydrated, so the extra loading grows with the
            // page size rather than with the total hit count.
            await this.HydrateDtosAsync(pagedResultWithOriginalDtos.list, queryParameters.WithActorList);

            // Page and PageSize are passed again to build the PagedResult returned to the caller.
            var pagedResult = pagedResultWithOriginalDtos.FromSliceResult(queryParameters.Page, queryParameters.PageSize);

            return pagedResult;
        }
    }
}
