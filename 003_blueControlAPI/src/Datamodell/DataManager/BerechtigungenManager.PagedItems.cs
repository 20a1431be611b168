/*
 * Builds three paged lists of permission entries, one for each entry kind, from the same list
 * query parameters. Each method starts from a prefiltered base query for its kind, then narrows it
 * by mandant, by the filters that apply to that kind, and by the general filters. It orders the
 * result, and finally maps and slices one page through Mapper.
 */
using blueControlAPI.Helper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using System;
using System.Threading.Tasks;

namespace blueControlAPI.Datamodell.DataManager
{
    public partial class BerechtigungenManager : BaseDataManager<DbModell.Berechtigung, DTO.BerechtigungDTO>, IBerechtigungenManager
    {
        public async Task<PagedResult<BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO>> GetBerechtigungsgruppenbausteinZuBerechtigungsgruppeItemsAsync(
            BerechtigungDTO.ListQueryParameters queryParameters)
        {
            // Aktor and Identmedium filters cannot match this entry kind, so any such filter gives
            // an empty page with total 0 and skips the database query.
            if (BerechtigungenManagerQueryHelpers.HasAktorFilters(queryParameters) ||
                BerechtigungenManagerQueryHelpers.HasIdentmediumFilters(queryParameters))
            {
                return new PagedResult<BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO>(
                    Array.Empty<BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO>(), queryParameters, 0);
            }
            var query = FilteredBerechtigungsgruppenbausteinZuBerechtigungsgruppeQueryBase;
            // The selector picks which element of the mandant filter tuple belongs to this entry
            // kind, here Item4.Item1; the other two methods use Item5 and Item6.
            query = BerechtigungenManagerQueryHelpers.ApplyMandantenFilters(query, this, ApiEnvironment, queryParameters, mf => mf.Item4.Item1);
            query = BerechtigungenManagerQueryHelpers.ApplyBerechtigungsgruppenbausteinFilters(query, queryParameters);
            query = BerechtigungenManagerQueryHelpers.ApplyBerechtigungsgruppenFilters(query, queryParameters);
            query = BerechtigungenManagerQueryHelpers.ApplyGeneralFilters(query, queryParameters);
            // Ordering comes after all filters and right before slicing, so each page is cut from
            // the same ordered sequence.
            query = BerechtigungenManagerQueryHelpers.ApplyOrder(query, queryParameters);
            // The page number and page size are passed both to SliceAsync and again to
            // FromSliceResult, so the returned result carries the requested paging values.
            return PagedResult.FromSliceResult(await PagedResult<BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO>.SliceAsync(
                Mapper,
                query, queryParameters.Page, queryParameters.PageSize), queryParameters.Page, queryParameters.PageSize);
        }

        public async Task<PagedResult<GruppenschliessungDTO>> GetGruppenschliessungItemsAsync(
            BerechtigungDTO.ListQueryParameters queryParameters)
        {
            // Here Aktor and Berechtigungsgruppenbaustein filters rule out every entry, while
            // Identmedium filters are applied below, unlike the previous method.
            if (BerechtigungenManagerQueryHelpers.HasAktorFilters(queryParameters) ||
                BerechtigungenManagerQueryHelpers.HasBerechtigungsgruppenbausteinFilters(queryParameters))
            {
                return new PagedResult<GruppenschliessungDTO>(
                    Array.Empty<GruppenschliessungDTO>(), queryParameters, 0);
            }
            var query = FilteredGruppenschliessungQueryBase;
            // Uses the Item5 entry of the mandant filter tuple.
            query = BerechtigungenManagerQueryHelpers.ApplyMandantenFilters(query, this, ApiEnvironment, queryParameters, mf => mf.Item5.Item1);
            query = BerechtigungenManagerQueryHelpers.ApplyIdentmediumFilters(query, queryParameters);
            query = BerechtigungenManagerQueryHelpers.ApplyBerechtigungsgruppenFilters(query, queryParameters);
            query = BerechtigungenManagerQueryHelpers.ApplyGeneralFilters(query, queryParameters);
            query = BerechtigungenManagerQueryHelpers.ApplyOrder(query, queryParameters);
            return PagedResult.FromSliceResult(await PagedResult<GruppenschliessungDTO>.SliceAsync(
                Mapper,
                query, queryParameters.Page, queryParameters.PageSize), queryParameters.Page, queryParameters.PageSize);
        }

        /// <summary>
        /// No filter combination short-circuits here; every filter group is applied to the query.
        /// </summary>
        public async Task<PagedResult<EinzelschliessungDTO>> GetEinzelschliessungItemsAsync(
            BerechtigungDTO.ListQueryParameters queryParameters)
        {
            var query = FilteredEinzelschliessungQueryBase;
            // Uses the Item6 entry of the mandant filter tuple.
            query = BerechtigungenManagerQueryHelpers.ApplyMandantenFilters(query, this, ApiEnvironment, queryParameters, mf => mf.Item6.Item1);
            query = BerechtigungenManagerQueryHelpers.ApplyAktorFilters(query, queryParameters);
            query = BerechtigungenManagerQueryHelpers.ApplyIdentmediumFilters(query, queryParameters);
            // This method uses the Optionale variants for the Berechtigungsgruppenbaustein and
            // Berechtigungsgruppen filters, where the other two methods use the plain filter
            // helpers.
            query = BerechtigungenManagerQueryHelpers.ApplyOptionaleBerechtigungsgruppenbausteinFilters(query, queryParameters);
            query = BerechtigungenManagerQueryHelpers.ApplyOptionaleBerechtigungsgruppenFilters(query, queryParameters);
            query = BerechtigungenManagerQueryHelpers.ApplyGeneralFilters(query, queryParameters);
            query = BerechtigungenManagerQueryHelpers.ApplyOrder(query, queryParameters);
            // Paging follows the same SliceAsync and FromSliceResult pattern as the two methods
            // above.
            return PagedResult.FromSliceResult(await PagedResult<EinzelschliessungDTO>.SliceAsync(
                Mapper,
                query, queryParameters.Page, queryParameters.PageSize), queryParameters.Page, queryParameters.PageSize);
        }
    }
}
