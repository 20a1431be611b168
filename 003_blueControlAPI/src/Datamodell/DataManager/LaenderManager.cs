/*
 * Lists Land entries as localized DTOs and resolves Bezeichnung values to Ids. Filtering has to
 * compare translated text, so a non-empty filter pulls every row into memory and applies the
 * filter there. Otherwise the query stays unexecuted until paging. Both localized sort steps
 * receive the same query parameters. Id lookup sends a translation function to a base helper.
 */
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Resources.Localization;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace blueControlAPI.Datamodell.DataManager
{
    public class LaenderManager : BaseWertemengenManager<Land, LandDTO>, ILaenderManager
    {
        public LaenderManager(IApiEnvironment apiEnvironment) : base(apiEnvironment) { }

        public override bool WriteAenderungsprotokoll => true;

        /// <summary>
        /// The result is built in three steps: an optional in-memory filter on the translated
        /// Bezeichnung, localized sorting for both Bezeichnung and Beschreibung, and then
        /// GetPagedResultAsync with the page, size and sort values.
        /// </summary>
        public override async Task<PagedResult<LandDTO>?> GetItemsAsync(int page, int pageSize, string? sortBy, SortType sort, string? filter)
        {
            // Neue Abfrage nach dem Muster BaseDataManager 
            var theQuery =
                EntityDtoQueryBase.AsNoTracking();
            var queryParameters = new BaseDataListQueryParameters
            {
                FilterText = filter,
                Page = page,
                PageSize = pageSize,
                SortBy = sortBy,
                Sort = sort
            };

            if (!string.IsNullOrEmpty(filter))
            {
                // The "@@" markers are removed before translation, so a stored value like "@@Name"
                // is looked up as "Name". A null Bezeichnung gives null and is matched as having
                // no text.
                Expression<Func<LandDTO, string?>> getTranslatedBezeichnung = e => e.Bezeichnung == null ? null : ApiEnvironment.Loc.ValueForPropertyName(e.Bezeichnung.Replace("@@", ""));

                // The localization call cannot become SQL, so all rows are loaded here. This
                // happens only when a filter is set.
                var list = await theQuery.ToListAsync();
                // The list is wrapped again as an async queryable so that the later async sorting
                // and paging calls also work on the in-memory data.
                var asyncList = list.AsAsyncQueryable();
                theQuery = asyncList.ContainsByField(getTranslatedBezeichnung, filter);
            }

            // Übersetzung des Bezeichnungsfeld
            theQuery = theQuery
                .SortItemsByLocalizedProperty(item => item.Bezeichnung?.Replace("@@", "") ?? "", ApiEnvironment.Loc, queryParameters, nameof(LandDTO.Bezeichnung));

            // Übersetzung des Beschreibungsfeld
            theQuery = theQuery
                .SortItemsByLocalizedProperty(item => item.Beschreibung?.Replace("@@", "") ?? "", ApiEnvironment.Loc, queryParameters, nameof(LandDTO.Beschreibung));

            var result = await theQuery.GetPagedResultAsync(queryParameters);

            return result;
        }

        /// <summary>
        /// The lambda only maps a value through ValueForPropertyName. The lookup, and the creation
        /// of a new entry when none matches, happen in the base helper.
        /// </summary>
        public override async Task<long?> GetOrAddIdForBezeichnungAsync(string bezeichnung, IBlueControlPrincipal principal, bool withTransaction = true)
        {
            // Für Synchronisierung die Bezeichnung so abbilden, dass sie immer einheitlich ist, egal in welcher Sprache die Daten hereinkommen.
            // Auf diese Bezeichnung auch prüfen.
            return await GetOrAddIdForOptionallyTranslatedBezeichnungAsync(
                (loc, b) => loc.ValueForPropertyName(b), // Übersetzungsfunktion 
                bezeichnung, 
                principal, 
                withTransaction);
        }
    }
}
