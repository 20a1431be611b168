/*
 * Manages Sondertag records limited to the LandId of the Systemeinstellungen row and keeps the
 * derived transactions in step with them. Adding, changing or deleting a day runs the
 * TransaktionenWorker, either for all regions or for the affected regions. DTOs get a computed
 * FeiertagListe based on the current UTC year, which comes from the injected TimeProvider. The
 * hardware list reuses the same country-limited query and adds region and online filters.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Worker;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager
{

    public class SondertageManager : BaseWertemengenManager<Sondertag, SondertagDTO>, ISondertageManager
	{
		private readonly TimeProvider _timeProvider;

		public SondertageManager(IApiEnvironment apiEnv):base(apiEnv)
		{
			_timeProvider = apiEnv.ResolveService<TimeProvider>();
		}

		public override bool WriteAenderungsprotokoll => true;
		public override bool UsePreCacheCounter => true;
		private IQueryable<SondertagDTO> GetItemQueryable()
		{
			// Throws ObjectIsNull when no settings row exists, whereas GetItemsAsync then simply
			// leaves out the country filter.
			var systemeinstellungen = DbContext.Systemeinstellungen.FirstOrDefault() ?? throw new ObjectIsNull();
			return EntityDtoQueryBase.Where(p => p.LandId == systemeinstellungen.LandId);
		}

		public override async Task<List<SondertagDTO>> GetItemListAsync()
		{

			return await GetItemQueryable().ToListAsync();
		}
		protected override SondertagDTO HydrateDto(SondertagDTO itemDto)
		{

			// Passes the current UTC year and 10 as the count; GetSondertagslisteForHardware
			// passes its own count and an extra true flag instead.
			itemDto.FeiertagListe = FeiertagHelper.GetFeiertagList(itemDto, _timeProvider.GetUtcNow().Year, 10);
			return itemDto;

		}
		public override async Task<PagedResult<SondertagDTO>> GetItemsAsync(int page, int pageSize, string? sortBy, SortType sort, string? filter)
		{
			var systemeinstellungen = await DbContext.Systemeinstellungen.FirstOrDefaultAsync();
			var query = EntityQueryBase;
			// Without a settings row, the paged list is not narrowed by country at all.
			if (!(systemeinstellungen is null))
			{
				query = query.Where(e => e.LandId == systemeinstellungen.LandId);
			}
			if (!string.IsNullOrEmpty(filter))
			{
				query = query.ContainsByField(SearchFieldTyp, filter);
			}
			return await PagedResult<SondertagDTO>.GetPagedResultAsync<Sondertag>(Mapper, query, page, pageSize, sortBy, sort);
		}

		protected override async Task ChangeEntityBeforeAddingAsync(Sondertag entity, IBlueControlPrincipal? principal)
		{
			// A LandId of 0 counts as unset and is filled from the settings row with id 1,
			// together with its Land. If that row is missing, the entity keeps 0.
			if (entity.LandId == 0)
			{
				var systemeinstellungenManager = new SystemeinstellungenManager(ApiEnvironment);
				var systemeinstellungen = await systemeinstellungenManager.GetByIdAsync(1);
				if (systemeinstellungen is null)
				{
					return;
				}
				entity.LandId = systemeinstellungen.LandId!.Value;
				entity.Land = systemeinstellungen.Land;
			}
		}

		protected override async Task AfterAddingAsync(Sondertag entity, IBlueControlPrincipal? principal)
		{
			// A day that applies to all regions, or has no region, triggers transactions for all
			// ids, passing its Bezeichnung. Otherwise only the entity's own region is
			// recalculated.
			if (entity.AlleRegionen == true || entity.RegionId == null)
			{

				var bezeichnung = entity.Bezeichnung;
				var transWorker = new TransaktionenWorker(ApiEnvironment);
				await transWorker.ErzeugeSondertageTransaktionenAsync(IdFilter.All, IdFilter.All, bezeichnung, false);
			}
			else
			{
				var transWorker = new TransaktionenWorker(ApiEnvironment);
				await transWorker.ErzeugeFeiertagRegionenTransaktionenAsync(entity.RegionId!.Value, null, false);

			}

		}
		protected override async Task AfterUpdateAsync(Sondertag entityToDb, Sondertag oldEntityDb, IBlueControlPrincipal? principal)
		{
			// Nothing is recalculated when the two versions differ only in fields that this
			// comparison ignores.
			if (CompareHelper.PropertiesAreEqualWithoutWertemengeFields(entityToDb, oldEntityDb))
			{
				return;
			}

			// These cases go to AfterAddingAsync with the new state, which then picks global or
			// single-region recalculation from that new state.
			if (entityToDb.AlleRegionen == true || oldEntityDb.AlleRegionen == true || entityToDb.RegionId == null)
			{
				await AfterAddingAsync(entityToDb, principal);
				return;
			}
			var transWorker = new TransaktionenWorker(ApiEnvironment);
			// A region change also recalculates the previous region so it loses the moved day.
			// A previous version without a region applied everywhere, so everything is recalculated.
			if (oldEntityDb.RegionId == null)
			{
				await AfterAddingAsync(oldEntityDb, principal);
			}
			else if (entityToDb.RegionId != oldEntityDb.RegionId)
			{
				await transWorker.ErzeugeFeiertagRegionenTransaktionenAsync(oldEntityDb.RegionId!.Value, null, false);
			}
			// RegionId is non-null here because the null case returned above. The new region is
			// always recalculated last; for example, moving a day from region 3 to region 5
			// recalculates 3 and then 5.
			await transWorker.ErzeugeFeiertagRegionenTransaktionenAsync(entityToDb.RegionId!.Value, null, false);

		}

		protected override async Task<bool> CheckEntityBeforeDeleteAsync(Sondertag entity, IBlueControlPrincipal? principal)
		{
			// The recalculation uses the entity as it stands before deletion; the base class
			// decides what the false result means for the delete.
			await AfterAddingAsync(entity, principal);
			return false;
		}
		public List<SondertagDTO> GetSondertagslisteForHardware(int numberOfYears,long regionId, bool online = false)
		{
	
			// Uses the country-limited query, so it throws when no settings row exists. It keeps
			// days for all regions or for the given region, and unless online is true it drops
			// days with NurOnline set to true, keeping null and false.
			var feiertagliste = GetItemQueryable()
								.Where(s => s.AlleRegionen == true || s.RegionId == regionId)
								.IfWhere(!online, () => s => s.NurOnline != true)
								.ToList();
			foreach (var f in feiertagliste)
			{
				// Each day's occurrences are computed from the current UTC year and numberOfYears.
				f.FeiertagListe = FeiertagHelper.GetFeiertagList(f, _timeProvider.GetUtcNow().Year, numberOfYears, true);
			}
			return feiertagliste;
		}
	}
}
