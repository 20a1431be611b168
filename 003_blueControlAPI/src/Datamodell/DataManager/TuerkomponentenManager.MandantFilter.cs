/*
 * Scopes door components (Tuerkomponente) to a Mandant and gathers the data for programming them.
 * A component's Mandant filter is built from the door filter that ITuerenManager supplies:
 * components with a door are judged by that filter, and components without one by their MandantId.
 * For the current API Mandant the built filter is cached per instance, with separate caches for
 * reading and for modification, and each cache is keyed by the identity of the door expression.
 * The remaining methods are firmware checks, a hotel flag toggle, lookups, repair transactions,
 * and the init parameters sent to a component, including DFG calendars padded to exactly 30.
 */
#nullable enable

using System.Linq.Expressions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Worker;
using blueControlAPI.WhComm.Common;
using blueControlAPI.WhComm.Door;
using LinqKit;
using Microsoft.EntityFrameworkCore;
using static blueControlAPI.Datamodell.DTO.TuerkomponenteDTO;
using static blueControlAPI.Interface.Worker.ICommTuerkomponentenWorker;

namespace blueControlAPI.Datamodell.DataManager;

public partial class TuerkomponentenManager
	: BaseDataManager<Tuerkomponente, TuerkomponenteDTO>, ITuerkomponentenManager
{
	/// <summary>
	/// Finds the lowest firmware among the matching components and compares only that one with
	/// firmware. For example, with 2.1.0 and 1.9.5 stored and firmware 2.0.0, the minimum 1.9.5 is
	/// lower, so the result is true.
	/// </summary>
	public async Task<bool> ExistsWithFirmwareOlderThanAsync(VersionTriplet firmware, Bauformen? bauform, bool includeDepot, bool includeDefekt)
	{
		var query = EntityQueryBase;
		if (!includeDepot)
			query = query.Where(tk => !tk.Depot);
		if (!includeDefekt)
			query = query.Where(tk => tk.Defekt != true);
		if (bauform != null)
			query = query.Where(tk => tk.Bauform == bauform);

		// Components with any missing version part are skipped. If none remain,
		// FirstOrDefaultAsync yields null and the method returns false.
		var minimumObservedVersion = await query
			.Where(tk => tk.FirmwareversionMajor != null && tk.FirmwareversionMinor != null && tk.FirmwareversionPatch != null)
			.Select(tk => new { Major = tk.FirmwareversionMajor!.Value, Minor = tk.FirmwareversionMinor!.Value, Patch = tk.FirmwareversionPatch!.Value })
			.OrderBy(f => f.Major)
			.ThenBy(f => f.Minor)
			.ThenBy(f => f.Patch)
			.FirstOrDefaultAsync();

		return minimumObservedVersion != null && new VersionTriplet(minimumObservedVersion.Major, minimumObservedVersion.Minor, minimumObservedVersion.Patch) < firmware;
	}

	/// <summary>
	/// Offline components in operation (not in the depot) and not defective whose recorded firmware
	/// is below <paramref name="minimumFirmwareVersion"/>; a component without a recorded firmware
	/// version does not match.
	/// </summary>
	public Expression<Func<Tuerkomponente, bool>> BuildNotDefectOfflineTuerkomponenteWithFirmwareBelowPredicate(VersionTriplet minimumFirmwareVersion)
	{
		int major = minimumFirmwareVersion.Major, minor = minimumFirmwareVersion.Minor, patch = minimumFirmwareVersion.Patch;
		// Compares major, then minor, then patch. For a minimum of 2.3.1, components at 2.2.9 and
		// 2.3.0 match, but 2.3.1 and 3.0.0 do not.
		return tk => !tk.Depot && tk.Defekt != true && !tk.OnlineKomponente
			&& tk.FirmwareversionMajor != null && tk.FirmwareversionMinor != null && tk.FirmwareversionPatch != null
			&& (tk.FirmwareversionMajor < major
				|| tk.FirmwareversionMajor == major && (tk.FirmwareversionMinor < minor
					|| tk.FirmwareversionMinor == minor && tk.FirmwareversionPatch < patch));
	}

	/// <summary>
	/// Switches hotel version control (the Hotelkomponente flag) on or off for the given components;
	/// only components whose flag differs are changed, ids outside the tenant or unknown are ignored.
	/// </summary>
	public async Task SetHotelVersionControlAsync(IReadOnlySet<long> tuerkomponentenIds, bool enabled, IBlueControlPrincipal principal)
	{
		// Loads only the components whose flag actually changes, so components already in the
		// requested state are left alone.
		var tuerkomponenten = await EntityQueryBase.Where(tk => tuerkomponentenIds.Contains(tk.Id) && tk.Hotelkomponente != enabled).ToListAsync();
		foreach (var tuerkomponente in tuerkomponenten)
			tuerkomponente.Hotelkomponente = enabled;

		// The changes are saved under the user taken from principal. This runs even when no
		// component was loaded.
		await DbContext.SaveChangesAsync(await GetBenutzerAsync(principal));
	}


	/// <summary>
	/// Returns null when there is no current Mandant. Otherwise the current Mandant's door filter
	/// goes through the read cache.
	/// </summary>
	public (Expression<Func<Tuerkomponente, bool>> filter, Lazy<Func<Tuerkomponente, bool>> filterFunc)? GetMandantFilter()
	{
		var mandant = ApiEnvironment.GetMandant();
		if (mandant == null)
			return null;
		var tuerenManager = ApiEnvironment.ResolveService<ITuerenManager>();
		return BuildMandantFilterWithCache(tuerenManager.GetMandantFilter(mandant), mandant.Id);
	}

	/// <summary>
	/// Only the current API Mandant's filter uses the single-entry cache. A filter for any other
	/// Mandant is built fresh, so it never replaces the cached entry.
	/// </summary>
	public (Expression<Func<Tuerkomponente, bool>> filter, Lazy<Func<Tuerkomponente, bool>> filterFunc) GetMandantFilter(Mandant mandant)
	{
		var tuerenManager = ApiEnvironment.ResolveService<ITuerenManager>();
		var apiMandant = ApiEnvironment.GetMandant();
		if (apiMandant != null && apiMandant.Id == mandant.Id)
			return BuildMandantFilterWithCache(tuerenManager.GetMandantFilter(mandant), mandant.Id);
		return BuildMandantFilter(tuerenManager.GetMandantFilter(mandant), mandant.Id);
	}

	private (Expression<Func<Tuerkomponente, bool>> Expression, Lazy<Func<Tuerkomponente, bool>> CompiledFunc) BuildMandantFilterWithCache(
		(Expression<Func<Tuer, bool>>, Lazy<Func<Tuer, bool>>) tuerenFilter, long mandantId)
	{
		// A hit needs the cached door expression to still be alive and to be the very same
		// instance. mandantId is not part of the key. When ITuerenManager hands out a new
		// expression, the filter is rebuilt and the cache is overwritten.
		if (_mandantFilterCache != null &&
			_mandantFilterCache.Value.Item1.TryGetTarget(out var cachedTuerenExpression) &&
			ReferenceEquals(cachedTuerenExpression, tuerenFilter.Item1))
			return _mandantFilterCache.Value.Item2;
		var filter = BuildMandantFilter(tuerenFilter, mandantId);
		// The weak reference keeps the cache from holding the door expression alive by itself.
		_mandantFilterCache = (new WeakReference<Expression<Func<Tuer, bool>>>(tuerenFilter.Item1), filter);
		return filter;
	}


	/// <summary>
	/// A component mounted in a door belongs to the tenant whose door filter passes that door; a
	/// component without a door (e.g. in the depot) belongs to the tenant it is assigned to.
	/// </summary>
	private static (Expression<Func<Tuerkomponente, bool>> Expression, Lazy<Func<Tuerkomponente, bool>> CompiledFunc) BuildMandantFilter(
		(Expression<Func<Tuer, bool>>, Lazy<Func<Tuer, bool>>) tuerenFilter, long mandantId)
	{
		var tuerFilter = tuerenFilter.Item1;
		// Invoke, together with Expand on the next line, inlines the door filter into this
		// expression, so the whole filter stays one expression tree for the query provider.
		Expression<Func<Tuerkomponente, bool>> filter = tk => tk.Tuer != null ? tuerFilter.Invoke(tk.Tuer) : tk.MandantId == mandantId;
		filter = filter.Expand();
		// The compiled delegate is only produced the first time the Lazy's Value is read.
		return (filter, new Lazy<Func<Tuerkomponente, bool>>(filter.Compile));
	}

	/// <summary>
	/// Works the same way as GetMandantFilter, but uses the door filter for modification and its
	/// own cache, so the read and modification filters never displace each other.
	/// </summary>
	public (Expression<Func<Tuerkomponente, bool>> filter, Lazy<Func<Tuerkomponente, bool>> filterFunc)? GetMandantFilterForModification()
	{
		var mandant = ApiEnvironment.GetMandant();
		if (mandant == null)
			return null;
		var tuerenManager = ApiEnvironment.ResolveService<ITuerenManager>();
		return BuildMandantFilterWithCacheForModification(tuerenManager.GetMandantFilterForModification(mandant), mandant.Id);
	}

	public (Expression<Func<Tuerkomponente, bool>> filter, Lazy<Func<Tuerkomponente, bool>> filterFunc) GetMandantFilterForModification(Mandant mandant)
	{
		var tuerenManager = ApiEnvironment.ResolveService<ITuerenManager>();
		var apiMandant = ApiEnvironment.GetMandant();
		if (apiMandant != null && apiMandant.Id == mandant.Id)
			return BuildMandantFilterWithCacheForModification(tuerenManager.GetMandantFilterForModification(mandant), mandant.Id);
		return BuildMandantFilter(tuerenManager.GetMandantFilterForModification(mandant), mandant.Id);
	}

	private (Expression<Func<Tuerkomponente, bool>> Expression, Lazy<Func<Tuerkomponente, bool>> CompiledFunc) BuildMandantFilterWithCacheForModification(
		(Expression<Func<Tuer, bool>>, Lazy<Func<Tuer, bool>>) tuerenFilter, long mandantId)
	{
		if (_mandantFilterCacheForModification != null &&
			_mandantFilterCacheForModification.Value.Item1.TryGetTarget(out var cachedTuerenExpression) &&
			ReferenceEquals(cachedTuerenExpression, tuerenFilter.Item1))
			return _mandantFilterCacheForModification.Value.Item2;
		var filter = BuildMandantFilter(tuerenFilter, mandantId);
		_mandantFilterCacheForModification = (new WeakReference<Expression<Func<Tuer, bool>>>(tuerenFilter.Item1), filter);
		return filter;
	}


	/// <summary>
	/// Matches a component by its ZKZ and module address. The result is null when no component
	/// matches.
	/// </summary>
	public async Task<Tuerkomponente> GetTuerkomponenteViaZkzDoorNumberAsync(long zkzId, uint doorNumber) =>
		await EntityQueryBase.Where(tk => tk.ZkzId == zkzId && tk.ZkzModulAdresse == doorNumber).FirstOrDefaultAsync();


	/// <summary>
	/// Picks the actor with the lowest Aktornummer. The cast to long? makes "no actor" come out as
	/// null instead of 0.
	/// </summary>
	public async Task<long?> GetFirstAktorIdByTuerkomponenteIdAsync(long tuerkomponenteId) => await DbContext.Aktoren.Where(a => a.TuerkomponenteId == tuerkomponenteId).OrderBy(a => a.Aktornummer).Select(a => (long?)a.Id).FirstOrDefaultAsync();
	/// <summary>
	/// Same as above, but reaches the actors through the component linked to the touch terminal.
	/// </summary>
	public async Task<long?> GetFirstAktorIdByTouchTerminalIdAsync(long touchTerminalId) => await DbContext.Aktoren.Where(a => a.Tuerkomponente != null && a.Tuerkomponente.TouchTerminalId == touchTerminalId).OrderBy(a => a.Aktornummer).Select(a => (long?)a.Id).FirstOrDefaultAsync();


	/// <summary>
	/// A LanbeNex counts as in use when the component itself or its touch terminal carries it. The
	/// search is limited by the current Mandant filter, and by no filter when there is no current
	/// Mandant.
	/// </summary>
	public async Task<(LanbenexUniqueCheckResultDTO.Objekt objekt, OptionalResult<long?> objektID)> CheckLanbenexIsInUseAsync(uint lanbenex, CancellationToken cancellationToken) =>
			(LanbenexUniqueCheckResultDTO.Objekt.Tuerkomponente,
				await EntityDbSet.GetIdWithFilterAsync(e => e.LanbeNex == lanbenex || e.TouchTerminal != null &&  e.TouchTerminal.LanbeNex == lanbenex, GetMandantFilter(), cancellationToken));


	/// <summary>
	/// Online components cannot be programmed this way and throw; offline components pass.
	/// </summary>
	public static void AssertTuerkomponenteProgrammierenIsSupported(Tuerkomponente tuerkomponente)
	{
		if (tuerkomponente.OnlineKomponente)
			throw new TuerkomponenteProgrammingViaBxpNotSupported();
	}

	public async Task<ComponentInitParameters> GetWhCommComponentInitParametersAsync(Tuerkomponente tuerkomponente)
	{
		var systemeinstellungen = await ApiEnvironment.ResolveService<ISystemeinstellungenManager>().GetSystemeinstellungenDtoAsync();

		var componentInitParameters = new ComponentInitParameters
		{
			DayChangings = GetDayChangingsAndSetLetzteFeiertagZeit(tuerkomponente, 10, 312),
			DstIntervals = GetDstIntervals(tuerkomponente),
			MaxAnzahlIdentmediumSchrankbelegungen = systemeinstellungen.MaxAnzahlIdentmediumSchrankbelegungen,
			PermissionsActuator1 = await GetPermissionActuatorAsync(tuerkomponente, 1),
			TimeProfiles = GetTimeProfiles(tuerkomponente),
			TimeZoneOffset = GetUtcMinOffset(tuerkomponente),
			DfgCalendars = await GetDfgCalendarsAsync(tuerkomponente.Id),
			HotelVersion = tuerkomponente.Hotelversion,
		};
		// The is > 1 pattern is false for null, so the second actuator's permissions are only
		// added when more than one actuator is recorded.
		if (tuerkomponente.AnzahlAktoren is > 1)
			componentInitParameters.PermissionsActuator2 = await GetPermissionActuatorAsync(tuerkomponente, 2);
		return componentInitParameters;
	}

	public async Task<List<DfgCalendar>> GetDfgCalendarsAsync(long tuerkomponenteId)
	{
		var dfgCalendarEinträge = await GetRelevantDfgCalendarEntriesAsync(tuerkomponenteId);

		// Entries beyond the first 30, in the order GetRelevantDfgCalendarEntriesAsync returns
		// them, are dropped. Each entry spans from the very start of its first day to the very end
		// of its last day.
		var dfgCalendars = dfgCalendarEinträge.Take(30) // Je Tür kommen ab hier max. 30 Kalendereinträge an
			.Select(s => new DfgCalendar
			{
				StartTime = s.Beginn.ToDateTime(TimeOnly.MinValue).ToCheckedTimestamp(),
				EndTime = s.Ende.ToDateTime(TimeOnly.MaxValue).ToCheckedTimestamp(),
			}).ToList();
		// Nicht jede Authorisierte-Physikalische-Komponente hat 30 DFG-Kalenders zu verschicken.
		// Wir müssen dennoch 30 schicken, da sonst keine korrekte Programmierung gemacht wird.
		// Daher füllen wir die auf 30
		var dummyDfgCalendars = 30 - dfgCalendars.Count;
		// Padding example: 12 real entries give 18 filler entries, for 30 in total.
		// Enumerable.Repeat adds the same DfgCalendar instance each time, so all filler items are
		// one shared object.
		if (dummyDfgCalendars > 0)
			dfgCalendars.AddRange(Enumerable.Repeat(new DfgCalendar
			{
				StartTime = ApiConst.MinBlueEvoDate.ToCheckedTimestamp(),
				EndTime = ApiConst.MinBlueEvoDate.ToCheckedTimestamp()
			}, dummyDfgCalendars));
		return dfgCalendars;
	}

	public async Task CreateRepairTransactionsAsync()
	{
		// Selects components that are not marked defective but whose recommended repair is not Ok.
		// A null Defekt counts as not defective.
		var tuerkomponenten = await EntityQueryBase.Where(tk => tk.Defekt != true && tk.RecommendedRepairs != RecommendedRepair.Ok).ToListAsync();
		await GetOrCreateRepairTransactionsAsync(tuerkomponenten);
	}
}
