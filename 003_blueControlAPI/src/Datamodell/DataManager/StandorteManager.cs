/*
 * Manages Standort records on top of the generic value-set manager. It adds time-zone validation
 * on create and update, a default-location lookup, and a paged list that can be filtered by text
 * and by region ids. Creating a location implicitly from only a Bezeichnung is refused.
 */
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.EntityFrameworkCore;
namespace blueControlAPI.Datamodell.DataManager
{
    public class StandorteManager(IApiEnvironment apiEnvironment) : BaseWertemengenManager<Standort, StandortDTO>(apiEnvironment), IStandorteManager
    {
        public override bool WriteAenderungsprotokoll => true;
        public override bool UsePreCacheCounter => true;

        protected override Task CheckEntityBeforeAddingAsync(Standort entity)
        {
            ValidateTimeZoneIfSet(entity.AbwZeitZone);
            return Task.CompletedTask;
        }

        /// <summary>
        /// The update checks the incoming DTO's AbwZeitZone, not the stored value.
        /// </summary>
        protected override Task CheckEntityBeforeUpdateAsync(StandortDTO entity, Standort entityDb, bool specialFlag, IBlueControlPrincipal? principal)
        {
            ValidateTimeZoneIfSet(entity.AbwZeitZone);
            return Task.CompletedTask;
        }

        protected override Task<long?> AddIdForBezeichnungAsync(string bezeichnung, IBlueControlPrincipal? principal, bool withTransaction = true)
        {
            // Always throws CreateStandortFirst, so the add-by-name path cannot create locations.
            throw new CreateStandortFirst();
        }
        public StandortDTO GetDefaultStandort()
        {
            // The row with the lowest Id is the default; an empty table raises StandortNotFound.
            var standort = DbContext.Standorte
           .OrderBy(e => e.Id)
           .FirstOrDefault();
            if (standort is null)
            {
                throw new StandortNotFound();
            }
            return Mapper.Map<StandortDTO>(standort);
        }
        public PagedResult<StandortDTO> GetItems(int page, int pageSize, List<long> regionen, string? sortBy, SortType sort, string? filter)
        {
            var query = EntityQueryBase;
            if (!string.IsNullOrEmpty(filter))
            {
                query = query.ContainsByField(SearchFieldTyp, filter);
            }

            // The region restriction applies together with any text filter, before paging.
            query = query.IsOneOfIfSet(p => p.RegionId, regionen);

            return PagedResult<StandortDTO>.GetPagedResult<Standort>(Mapper, query, page, pageSize, sortBy, sort);

        }
        /// <summary>
        /// A null or empty zone is accepted. Any other value must be a valid id according to
        /// TimeZoneHelper, otherwise ObjectIsInvalid is thrown and the add or update is rejected.
        /// </summary>
        private static void ValidateTimeZoneIfSet(string? zeitzone)
        {
            if (string.IsNullOrEmpty(zeitzone))
                return;

            if (!TimeZoneHelper.IsValidTimeZoneId(zeitzone))
            {
                throw new ObjectIsInvalid("Unkown timezone");
            }
        }
    }
}
