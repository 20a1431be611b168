/*
 * Reads door-component permissions from several permission tables: single-locking entries per
 * actor or door component, existence checks over three tables, and a combined paged list over five
 * permission kinds. Several single-locking queries hide entries of kind BerechtigungGhs unless
 * their lock status marks them as locked. GetItemsAsync awaits five per-kind paged queries one
 * after another with the same parameters, then concatenates their pages and sums their totals.
 * Each per-kind query returns an empty page when a filter set cannot apply to its kind; otherwise
 * it chains filters, ordering and slicing.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.WhComm;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;


namespace blueControlAPI.Datamodell.DataManager
{
	public partial class BerechtigungenManager : BaseDataManager<Berechtigung, BerechtigungDTO>, IBerechtigungenManager
	{
		/// <summary>
		/// Lädt die DTOs der Einzelschliessungsberechtigungen für die übergebenen Aktoren-IDs
		/// in einer einzigen Abfrage.
		/// </summary>
		private async Task<List<EinzelschliessungDTO>> GetEinzelschliessungDtosByAktorIdsAsync(
			IReadOnlySet<long> aktorenIds,
			bool getAll = true)
		=> await EinzelschliessungDtoQueryBase
			.Where(ber => aktorenIds.Contains(ber.AktorId)
				&& (ber.Berechtigungsart != BerechtigungsArtEinzelschliessung.BerechtigungGhs ||
				ber.Sperrstatus == BerechtigungsSperrStatus.Gesperrt))
			.IfWhere(!getAll, () => ber => ber.Status != BerechtigungsStatus.Offen)
			.ToListAsync();

		/// <summary>
		/// An entry is returned if it is Offen or in a lock status other than NichtGesperrt and
		/// Gesperrt. With ausserVnBerechtigungen, only the Offen branch is narrowed to media with
		/// Aufbuchung false or General, because &amp;&amp; binds tighter than ||. For example, an
		/// Offen entry with Aufbuchung true, not General and NichtGesperrt is dropped when the flag
		/// is true but kept when it is false.
		/// </summary>
		public async Task<List<Einzelschliessung>> GetOpenBerechtigungenAsync(
			long tuerkomponenteId,
			bool ausserVnBerechtigungen = false)
		=> await EinzelschliessungQueryBase
			.Where(it => it.Aktor.TuerkomponenteId == tuerkomponenteId)
			.IfWhereElse(ausserVnBerechtigungen,
					() => it => (it.Schliessmedium.Aufbuchung == false
						|| it.Schliessmedium.General)
						&& it.Status == BerechtigungsStatus.Offen
						|| (it.Sperrstatus != BerechtigungsSperrStatus.NichtGesperrt
							&& it.Sperrstatus != BerechtigungsSperrStatus.Gesperrt),
					() => it => it.Status == BerechtigungsStatus.Offen
						|| (it.Sperrstatus != BerechtigungsSperrStatus.NichtGesperrt
							&& it.Sperrstatus != BerechtigungsSperrStatus.Gesperrt))
			.ToListAsync();

		public async Task<List<Einzelschliessung>> GetTuerkomponenteBerechtigungenAsync(Tuerkomponente tuerkomponente, int aktor = 1)
		{
			// The aktor parameter picks which actor of the component is meant. Without such an
			// actor there is nothing to query, so an empty list is returned.
			var actor = await ApiEnvironment.ResolveService<IAktorenManager>().GetByTuerkomponenteIdAsync(tuerkomponente.Id, aktor);
			if(actor == null)
				return new List<Einzelschliessung>();
			// Unlike the other single-locking queries, this one also keeps GHS entries that are
			// SperrungUnterwegs or SollGesperrtWerden. It is limited to the one resolved actor.
			return await EinzelschliessungQueryBase
				.Include(s => s.Schliessmedium)
				.Where(ber => (
					ber.Berechtigungsart != BerechtigungsArtEinzelschliessung.BerechtigungGhs
						|| ber.Sperrstatus == BerechtigungsSperrStatus.Gesperrt
						|| ber.Sperrstatus == BerechtigungsSperrStatus.SperrungUnterwegs
						|| ber.Sperrstatus == BerechtigungsSperrStatus.SollGesperrtWerden)
					&& ber.AktorId == actor.Id)
				.ToListAsync();
		}

		/// <summary>
		/// The || between awaited queries short-circuits. Group and building-block links are only
		/// queried when no matching single-locking entry exists.
		/// </summary>
		public async Task<bool> HasTuerkomponenteBerechtigungenAsync(long tuerkomponentenId)
		=> await EinzelschliessungQueryBase
				.Where(ber => (
					ber.Berechtigungsart != BerechtigungsArtEinzelschliessung.BerechtigungGhs
						|| ber.Sperrstatus == BerechtigungsSperrStatus.Gesperrt)
					&& ber.Aktor.TuerkomponenteId == tuerkomponentenId)
				.AnyAsync()

			|| await AktorZuBerechtigungsgruppeQueryBase
				.Where(ber => ber.Aktor.TuerkomponenteId == tuerkomponentenId)
				.AnyAsync()

			|| await AktorZuBerechtigungsgruppenbausteinQueryBase
					.Where(ber => ber.Aktor.TuerkomponenteId == tuerkomponentenId)
					.AnyAsync();

		/// <summary>
		/// Returns an unexecuted query with Schliessmedium included, so callers can add further
		/// filters or paging before it runs.
		/// </summary>
		public IQueryable<Einzelschliessung> GetTuerkomponentenEinzelschliessungen(
			long tuerkomponentenId)
		=> EinzelschliessungQueryBase
			.Include(s => s.Schliessmedium)
			.Where(ber => (
				ber.Berechtigungsart != BerechtigungsArtEinzelschliessung.BerechtigungGhs
					|| ber.Sperrstatus == BerechtigungsSperrStatus.Gesperrt)
					&& ber.Aktor.TuerkomponenteId == tuerkomponentenId);

		/// <summary>
		/// No GHS filter is applied here. The change date comparison is inclusive, so an entry
		/// changed exactly at changedSince is returned.
		/// </summary>
		public IQueryable<Einzelschliessung> GetTuerkomponentenEinzelschliessungen(
			IReadOnlyCollection<long> tuerkomponentenIds, DateTime changedSince)
		{
			// An empty id list yields a query that never matches but is still an IQueryable, so
			// callers can keep chaining on it.
			if (!tuerkomponentenIds.Any())
				return EinzelschliessungQueryBase.Where(ber => false);

			return EinzelschliessungQueryBase
				.Include(s => s.Schliessmedium)
				.Where(ber => tuerkomponentenIds.Contains(ber.Aktor.TuerkomponenteId)
							  && ber.BerechtigungChange >= changedSince);
		}

		/// <summary>
		/// Each kind is paged on its own with the same Page and PageSize. With PageSize 20 and five
		/// full kinds, one combined page holds 100 items, and the total is the sum of all five
		/// totals.
		/// </summary>
		public async Task<PagedResult<BerechtigungDTO>> GetItemsAsync(
		BerechtigungDTO.ListQueryParameters queryParameters)
		{
			var itemsAktorZuBerechtigungsgruppenbaustein =
				await GetAktorZuBerechtigungsgruppenbausteinItemsAsync(queryParameters);
			var itemsAktorZuBerechtigungsgruppe =
				await GetAktorZuBerechtigungsgruppeItemsAsync(queryParameters);
			var itemsBerechtigungsgruppenbausteinZuBerechtigungsgruppe =
				await GetBerechtigungsgruppenbausteinZuBerechtigungsgruppeItemsAsync(
					queryParameters);
			var itemsGruppenschliessung =
				await GetGruppenschliessungItemsAsync(queryParameters);
			var itemsEinzelschliessung =
				await GetEinzelschliessungItemsAsync(queryParameters);

			// The first sequence is cast to BerechtigungDTO so the derived DTO sequences can be
			// concatenated onto it. The order of the kinds in the result is fixed by this chain.
			var combined = itemsAktorZuBerechtigungsgruppenbaustein.Data.Cast<BerechtigungDTO>()
				.Concat(itemsAktorZuBerechtigungsgruppe.Data)
				.Concat(itemsBerechtigungsgruppenbausteinZuBerechtigungsgruppe.Data)
				.Concat(itemsGruppenschliessung.Data)
				.Concat(itemsEinzelschliessung.Data);

			return new PagedResult<BerechtigungDTO>(
				combined,
				queryParameters,
				itemsAktorZuBerechtigungsgruppenbaustein.Paging.TotalRecordCount
					+ itemsAktorZuBerechtigungsgruppe.Paging.TotalRecordCount
					+ itemsBerechtigungsgruppenbausteinZuBerechtigungsgruppe
						.Paging.TotalRecordCount
					+ itemsGruppenschliessung.Paging.TotalRecordCount
					+ itemsEinzelschliessung.Paging.TotalRecordCount);
		}

		public async Task<PagedResult<AktorZuBerechtigungsgruppenbausteinDTO>>
			GetAktorZuBerechtigungsgruppenbausteinItemsAsync(
				BerechtigungDTO.ListQueryParameters queryParameters)
		{
			// Identmedium and group filters cannot match this kind, so an empty page with total 0
			// is returned. It then adds nothing to the combined result.
			if (queryParameters.HasIdentmediumFilters() || queryParameters.HasBerechtigungsgruppenFilters())
				return new PagedResult<AktorZuBerechtigungsgruppenbausteinDTO>([], queryParameters, 0);

			// The selector picks the tuple element of the Mandanten filter that applies to this
			// kind; the group query uses Item3.Item1 instead.
			var queryBase = FilteredAktorZuBerechtigungsgruppenbausteinQueryBase
				.ApplyMandantenFilters(this, ApiEnvironment, queryParameters, mf => mf.Item2.Item1)
				.ApplyAktorFilters(queryParameters)
				.ApplyBerechtigungsgruppenbausteinFilters(queryParameters)
				.ApplyGeneralFilters(queryParameters)
				.ApplyOrder(queryParameters);

			// SliceAsync maps the ordered query through Mapper for the requested page.
			// FromSliceResult then turns the slice into a PagedResult.
			var sliceResult = await PagedResult<AktorZuBerechtigungsgruppenbausteinDTO>.SliceAsync(
				Mapper, queryBase, queryParameters.Page, queryParameters.PageSize);
			return sliceResult.FromSliceResult(
				queryParameters.Page, queryParameters.PageSize);
		}

		public async Task<PagedResult<AktorZuBerechtigungsgruppeDTO>>
			GetAktorZuBerechtigungsgruppeItemsAsync(
				BerechtigungDTO.ListQueryParameters queryParameters)
		{
			// Only Identmedium filters exclude this kind here. Group filters are applied below,
			// and building-block filters are applied only in their optional form.
			if (queryParameters.HasIdentmediumFilters())
				return new PagedResult<AktorZuBerechtigungsgruppeDTO>([], queryParameters, 0);

			var queryBase = FilteredAktorZuBerechtigungsgruppeQueryBase
				.ApplyMandantenFilters(this, ApiEnvironment, queryParameters, mf => mf.Item3.Item1)
				.ApplyAktorFilters(queryParameters)
				.ApplyOptionaleBerechtigungsgruppenbausteinFilters(queryParameters)
				.ApplyBerechtigungsgruppenFilters(queryParameters)
				.ApplyGeneralFilters(queryParameters)
				.ApplyOrder(queryParameters);

			var sliceResult = await PagedResult<AktorZuBerechtigungsgruppeDTO>.SliceAsync(
				Mapper, queryBase, queryParameters.Page, queryParameters.PageSize);
			return sliceResult.FromSliceResult(
				queryParameters.Page, queryParameters.PageSize);
		}
	}
}
