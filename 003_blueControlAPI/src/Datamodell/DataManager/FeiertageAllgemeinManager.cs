/*
 * Manages general holidays for the country chosen in the system settings. Reads filter by that
 * country's LandId; the list read throws when no settings exist, while the paged read skips the
 * filter. Loaded DTOs are filled with their holiday dates for ten years, starting at the current
 * UTC year. Adding, changing or deleting a holiday triggers TransaktionenWorker through
 * AfterAddingAsync. New holidays without a country take it from the settings record with id 1.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Worker;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace blueControlAPI.Datamodell.DataManager
{
    public class FeiertageAllgemeinManager : BaseWertemengenManager<FeiertagAllgemein, FeiertagAllgemeinDTO>
        , IFeiertageAllgemeinManager
    {
        //-----------------------------------------------------------------------------------------------------------
        private readonly TimeProvider _timeProvider;

        //-----------------------------------------------------------------------------------------------------------
        public FeiertageAllgemeinManager(IApiEnvironment apiEnv)
            : base(apiEnv)
        {
            // Resolved once so that "now" comes from the injected clock and can be replaced.
            _timeProvider = apiEnv.ResolveService<TimeProvider>();
        }

        //-----------------------------------------------------------------------------------------------------------
        public override bool WriteAenderungsprotokoll => true;
        //-----------------------------------------------------------------------------------------------------------
        public override bool UsePreCacheCounter => true;

        #region Nach dem Laden DTO konvertieren

        /// <summary>
        /// Fills FeiertagListe with 10 years starting at the current UTC year, with the flag false;
        /// the hardware list passes true.
        /// </summary>
        protected override FeiertagAllgemeinDTO HydrateDto(FeiertagAllgemeinDTO itemDto)
        {
            itemDto.FeiertagListe = FeiertagHelper.GetFeiertagList(
                itemDto
                , _timeProvider.GetUtcNow().Year
                , 10
                , false);
            return itemDto;
        }
        #endregion

        #region Get

        private IQueryable<FeiertagAllgemeinDTO> GetItemQueryable()
        {
            // Uses the first settings row found, without any ordering.
            var systemeinstellungen = DbContext.Systemeinstellungen
                .FirstOrDefault();
            if (systemeinstellungen == null)
            {
                // No settings means no country, so the list read fails instead of returning every
                // country.
                throw new ObjectIsNull();
            }

            return EntityDtoQueryBase
                .Where(p => p.LandId == systemeinstellungen.LandId);
        }

        public override async Task<List<FeiertagAllgemeinDTO>> GetItemListAsync()
        {
            return await GetItemQueryable()
                .ToListAsync();
        }

        public async override Task<PagedResult<FeiertagAllgemeinDTO>> GetItemsAsync(
                int page, int pageSize, string sortBy, SortType sort, string filter)
        {
            // The null start is replaced by EntityQueryBase right away.
            IQueryable<FeiertagAllgemein> queryable = null;
            var systemeinstellungen = await DbContext.Systemeinstellungen
                .FirstOrDefaultAsync();
            queryable = EntityQueryBase;
            // Unlike GetItemQueryable, missing settings give an unfiltered list instead of an
            // exception.
            if (systemeinstellungen != null)
            {
                queryable = queryable.Where(e => e.LandId == systemeinstellungen.LandId);
            }

            if (!string.IsNullOrEmpty(filter))
            {
                // Applied before sorting and paging, so page counts reflect the filter.
                queryable = queryable.ContainsByField(SearchFieldTyp, filter);
            }
            // Empty, so the paging helper gets no extra includes.
            Expression<Func<FeiertagAllgemeinDTO, object>>[] includes = [];
            // Sorts only when a field name is given and the sort value is a defined enum member;
            // otherwise the helper's default order applies.
            if (!string.IsNullOrEmpty(sortBy) && sort.IsDefined())
            {
                queryable = queryable.OrderBy(sortBy, sort);
            }

            PagedResult<FeiertagAllgemeinDTO> items = await PagedResult<FeiertagAllgemeinDTO>
                .GetPagedResultAsync(Mapper, queryable, page, pageSize, sortBy, sort, includes);
            return items;
        }
        #endregion

        #region Add, Update, Delete
        protected override async Task ChangeEntityBeforeAddingAsync(
                FeiertagAllgemein entity
                , IBlueControlPrincipal principal)
        {
            // A LandId other than 0 means the caller set the country, which is kept; only 0 gets
            // the default.
            if (entity.LandId != 0)
            {
                return;
            }
            var systemManager = new SystemeinstellungenManager(ApiEnvironment);
            // Reads the settings record with id 1, which differs from the Get paths that take the
            // first row found.
            var systemeinstellungen = await systemManager.GetByIdAsync(1);
            if (systemeinstellungen == null)
            {
                return;
            }

            // Takes LandId.Value, so settings without a LandId throw here.
            entity.LandId = systemeinstellungen.LandId.Value;
            entity.Land = systemeinstellungen.Land;
        }

        protected override async Task AfterAddingAsync(
                FeiertagAllgemein entity
                , IBlueControlPrincipal principal)
        {
            var bezeichnung = entity.Bezeichnung;
            var worker = new TransaktionenWorker(ApiEnvironment);
            // Called with IdFilter.All for both filters, the holiday's Bezeichnung and false.
            await worker.ErzeugeFeiertagAllgemeinSondertagTransaktionenAsync(
                Helper.IdFilter.All
                , Helper.IdFilter.All
                , bezeichnung
                , false);
        }

        protected override async Task AfterUpdateAsync(
                FeiertagAllgemein entityToDb
                , FeiertagAllgemein oldEntityDb
                , IBlueControlPrincipal principal)
        {
            // Reruns the add follow-up only when a property outside the value-set fields changed;
            // an update without changes triggers nothing.
            if (!CompareHelper.PropertiesAreEqualWithoutWertemengeFields(entityToDb, oldEntityDb))
            {
                await AfterAddingAsync(entityToDb, principal);
            }
        }

        protected override async Task<bool> CheckEntityBeforeDeleteAsync(
                FeiertagAllgemein entity
                , IBlueControlPrincipal principal)
        {
            // Sends the change to the hardware as after adding, even though the holiday is being
            // deleted. The method then returns false to the base delete check.
            await AfterAddingAsync(entity, principal);
            return false;
        }
        #endregion

        #region Örtliche Feiertage

        public List<FeiertagAllgemeinDTO> GetFeiertagslisteForHardware(int numberOfYears)
        {
            // Loads the rows before the loop, because FeiertagListe is set on the DTOs and not in
            // the query; it throws when no settings exist.
            var result = GetItemQueryable().ToList();

            foreach (var feiertag in result)
            {
                // Each holiday gets numberOfYears years from the current UTC year, with the flag
                // true.
                feiertag.FeiertagListe = FeiertagHelper.GetFeiertagList(
                    feiertag
                    , _timeProvider.GetUtcNow().Year
                    , numberOfYears
                    , true);
            }

            return result;
        }
        #endregion

    }
}
