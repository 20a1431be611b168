/*
 * Lists system history entries and stamps new ones with the running software version.
 * GetItemsAsync builds a query step by step, with an optional text filter on Kurzbeschreibung, an
 * optional Kennung filter, and sorting by the localized Kennung text, and then pages and maps the
 * result. Before an entry is added, the running software version and its timestamp are written
 * onto it.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Datamodell.DataManager;

/// <inheritdoc />
public class SysteminfoHistorieManager(IApiEnvironment apiEnvironment)
	: BaseDataManager<SysteminfoHistorie, SysteminfoHistorieDTO>(apiEnvironment), ISysteminfoHistorieManager
{
	public async Task<PagedResult<SysteminfoHistorieDTO>> GetItemsAsync(SysteminfoHistorieDTO.ListQueryParameters queryParameters)
	{
		IQueryable<SysteminfoHistorie> systeminfoHistorieQueryable = DbContext.SysteminfoHistorie;
		// An empty or null FilterText applies no text filter, and an empty Kennungen list applies
		// no Kennung filter.
		if (!string.IsNullOrEmpty(queryParameters.FilterText))
		{
			systeminfoHistorieQueryable = systeminfoHistorieQueryable.ContainsByField(c => c.Kurzbeschreibung, queryParameters.FilterText);
		}
		if (queryParameters.Kennungen.Count > 0)
		{
			systeminfoHistorieQueryable = systeminfoHistorieQueryable.Where(p => queryParameters.Kennungen.Contains(p.Kennung));
		}
		// Sorting is by the translated Kennung text from ApiEnvironment.Loc, so the order follows
		// the current language. Paging comes after filtering and sorting, so page counts refer to
		// the filtered set.
		systeminfoHistorieQueryable = systeminfoHistorieQueryable.SortItemsByLocalizedEnum(
			item => item.Kennung,
			kennung => SysteminfoHistorieDTO.KennungenUebersetzen(kennung, ApiEnvironment.Loc),
			queryParameters,
			nameof(SysteminfoHistorieDTO.Kennung));
		var result = await PagedResult<SysteminfoHistorieDTO>.GetPagedResultAsync(Mapper, systeminfoHistorieQueryable, queryParameters);
		return result;
	}

	/// <summary>
	/// The version fields always come from the running software, never from the caller's entity.
	/// The work is synchronous, so a completed task is returned.
	/// </summary>
	protected override Task ChangeEntityBeforeAddingAsync(SysteminfoHistorie entity, IBlueControlPrincipal principal)
	{
		entity.VersionSoftware = $"{SoftwareVersions.DisplayVersion}";
		entity.TimestampSoftware = SoftwareVersions.TimestampSoftware;
		return Task.CompletedTask;
	}
}
