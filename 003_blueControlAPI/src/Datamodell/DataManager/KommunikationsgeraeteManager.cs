/*
 * Manages communication devices (COM servers) and keeps reads limited to the current Mandant. The
 * overridden query base and the id lookups all take their filter from GetMandantFilter, which
 * keeps a single-entry cache of the last built filter. Adds and updates run in their own
 * transaction when one is begun. Before an add or update, host and port are checked against
 * existing network configurations. Before a delete, links from defective door components are
 * cleared.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using System.Linq.Expressions;

namespace blueControlAPI.Datamodell.DataManager
{
	/// <summary>
	/// Klasse zur Verwaltung der Kommunikationsgeräte
	/// </summary>
	/// <seealso cref="BaseDataManager{blueControlAPI.Datamodell.DbModell.Kommunikationsgeraet, blueControlAPI.Datamodell.DTO.KommunikationsgeraetDTO}" />
	public partial class KommunikationsgeraeteManager :
		BaseDataManager<Kommunikationsgeraet, KommunikationsgeraetDTO>,
		IKommunikationsgeraeteManager
	{
		private readonly INetzwerkKonfigurationManager _netzwerkKonfigurationManager;

		/// <summary>
		/// Single-entry cache holding the last Mandant and the filter built for it, both as an
		/// expression and as a lazily compiled delegate. The weak reference lets the Mandant be
		/// collected even while it is cached; a collected target simply counts as a miss.
		/// </summary>
		private (WeakReference<Mandant> MandantRef, (Expression<Func<Kommunikationsgeraet, bool>> Expr, Lazy<Func<Kommunikationsgeraet, bool>> Compiled) Filter)? _mandantFilterCache;

		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="KommunikationsgeraeteManager" /> Klasse.
		/// </summary>
		/// <param name="apiEnvironment">The API environment.</param>
		public KommunikationsgeraeteManager(IApiEnvironment apiEnvironment) : base(apiEnvironment)
		{
			_netzwerkKonfigurationManager = apiEnvironment.ResolveService<INetzwerkKonfigurationManager>();
		}

		/// <summary>
		/// Gibt zurück, ob die Manipulationen der Entitäten protokolliert werden sollen
		/// </summary>
		public override bool WriteAenderungsprotokoll => true;

		/// <summary>
		/// Gibt zurück, ob das Vorabrufen der Stammdatenanzahl von der Datenbank genutzt werden soll
		/// </summary>
		public override bool UsePreCacheCounter => true;

		/// <summary>
		/// When a current Mandant exists, every query built on this base is filtered by it; without
		/// one the base query is returned unfiltered.
		/// </summary>
		public override IQueryable<Kommunikationsgeraet> EntityQueryBase => (GetMandantFilter() is { } filter) ? base.EntityQueryBase.Where(filter.filter) : base.EntityQueryBase;
		/// <summary>
		/// Passes the same optional Mandant filter as EntityQueryBase, so an id outside the current
		/// Mandant is looked up under that filter instead of plainly by key.
		/// </summary>
		public override Kommunikationsgeraet? GetByIdExternal(long id)
		{
			return EntityDbSet.GetByIdWithFilter(id, GetMandantFilter());
		}

		public override async Task<Kommunikationsgeraet?> GetByIdExternalAsync(long id)
		{
			return await EntityDbSet.GetByIdWithFilterAsync(id, GetMandantFilter());
		}

		public override async Task<SortedList<long, Kommunikationsgeraet>> GetByIdsExternalAsync(IReadOnlyCollection<long> ids)
		{
			return await EntityDbSet.GetByIdsWithFilterAsync(ids, GetMandantFilter());
		}

		/// <summary>
		/// The change log indexes entries by the device's Bezeichnung, whatever the action type.
		/// </summary>
		protected override string SetProtokollIndexBezeichnung(Kommunikationsgeraet entity, AktionsTyp aktionsTyp)
		{
			return entity.Bezeichnung;
		}

		/// <summary>
		/// Fügt ein neues Kommunikationsgerät (COM-Server) hinzu
		/// </summary>
		/// <param name="connectionParams">Die Verbindungsparameter.</param>
		/// <returns>Die Parameter des neuen Kommunikationsgeräts als <see cref="KommunikationsgeraetDTO"/>.</returns>
		public async Task<KommunikationsgeraetDTO> AddKommunikationsgeraet(KommunikationsgeraetDTO.AddConnectionParams connectionParams)
		{
			// If no transaction is returned, this method neither commits, rolls back nor disposes
			// anything.
			var transaction = await BeginTransactionIfNeededAsync(withTransaction: true);
			try
			{
				var kommunikationsgeraet = new Kommunikationsgeraet
				{
					Bezeichnung = connectionParams.Bezeichnung,
					Bemerkungen = connectionParams.Bemerkungen,
					COMServerHerstellerCbNr = connectionParams.COMServerHerstellerCbNr,
					Passwort = connectionParams.Passwort,
					IpOrHost = connectionParams.Host,
					Port = connectionParams.Port
				};
				await AddAsync(kommunikationsgeraet, ApiEnvironment.GetUserPrincipal(), false);
				// Mapping happens inside the try block before the commit, so a mapping failure
				// also rolls back the insert.
				var kommunikationsgeraetDto = ApiEnvironment.Mapper.Map<KommunikationsgeraetDTO>(kommunikationsgeraet);
				if(transaction is not null) await transaction.CommitAsync();
				return kommunikationsgeraetDto;
			}
			catch
			{
				// Rolls back and then rethrows the original exception unchanged.
				if (transaction is not null) await transaction.RollbackAsync();
				throw;
			}
			finally
			{
				// Runs on both success and failure, so the transaction is released either way.
				if (transaction is not null) await transaction.DisposeAsync();
			}
		}

		/// <summary>
		/// Ändert ein bereits eingerichtetes Kommunikationsgerät
		/// </summary>
		/// <param name="entity">Das Kommunikationsgeräts als <see cref="KommunikationsgeraetDTO"/>.</param>
		public async Task UpdateKommunikationsgeraetAsync(KommunikationsgeraetDTO entity)
		{
			var transaction = await BeginTransactionIfNeededAsync(withTransaction: true);
			try
			{
				// The DTO's own Id selects the stored record to update.
				await UpdateAsync(entity.Id, entity, false, ApiEnvironment.GetUserPrincipal(), false);
				if (transaction is not null) await transaction.CommitAsync();
			}
			catch
			{
				if (transaction is not null) await transaction.RollbackAsync();
				throw;
			}
			finally
			{
				if (transaction is not null) await transaction.DisposeAsync();
			}
		}

		/// <summary>
		/// A new device is rejected if any non-BXP or BXP configuration already uses the same host
		/// and port. The non-BXP lookup gets no type or id, because the new device has no stored
		/// record yet.
		/// </summary>
		protected override async Task CheckEntityBeforeAddingAsync(Kommunikationsgeraet entity)
		{
			if (await _netzwerkKonfigurationManager.HasNonBxpKonfigForHostAndPort(entity.IpOrHost, entity.Port)
				|| await _netzwerkKonfigurationManager.HasBxpKonfigForHostAndPort(entity.IpOrHost, entity.Port))
			{
				throw new GeraetWithIpAlreadyExist();
			}
		}

		protected override async Task CheckEntityBeforeUpdateAsync(KommunikationsgeraetDTO entity, Kommunikationsgeraet entityDb, bool specialFlag, IBlueControlPrincipal principal)
		{
			// Unlike the add check, the non-BXP lookup also receives the ComServer type and the
			// stored record's id. The BXP lookup still receives only host and port.
			if (await _netzwerkKonfigurationManager.HasNonBxpKonfigForHostAndPort(entity.IpOrHost, entity.Port, GeraeteType.ComServer, entityDb.Id)
				|| await _netzwerkKonfigurationManager.HasBxpKonfigForHostAndPort(entity.IpOrHost, entity.Port))
			{
				throw new GeraetWithIpAlreadyExist();
			}
		}

		/// <summary>
		/// Same rule as the DTO overload for updates passed as an entity; both overloads must be
		/// changed together.
		/// </summary>
		protected override async Task CheckEntityBeforeUpdateAsync(Kommunikationsgeraet entity, Kommunikationsgeraet entityDb, bool specialFlag, IBlueControlPrincipal principal)
		{
			if (await _netzwerkKonfigurationManager.HasNonBxpKonfigForHostAndPort(entity.IpOrHost, entity.Port, GeraeteType.ComServer, entityDb.Id)
				|| await _netzwerkKonfigurationManager.HasBxpKonfigForHostAndPort(entity.IpOrHost, entity.Port))
			{
				throw new GeraetWithIpAlreadyExist();
			}
		}

		/// <summary>
		/// Only door components marked Defekt and linked to this device are unlinked. Non-defective
		/// linked components are left as they are. The query goes through the door component
		/// manager's own EntityQueryBase, so its filtering applies.
		/// </summary>
		protected override async Task BeforeDeleteAsync(Kommunikationsgeraet entity, IBlueControlPrincipal principal)
		{
			var tuerkomponentenManager = ApiEnvironment.ResolveService<ITuerkomponentenManager>();
			List<Tuerkomponente>? tuerkomponenten = await
				tuerkomponentenManager.EntityQueryBase.Where(tk => tk.KommunikationsgeraetId == entity.Id && tk.Defekt == true).ToListAsync();
			// The range update is skipped when no component matched.
			if (tuerkomponenten.Count > 0)
			{
				tuerkomponenten.ForEach(tk => tk.KommunikationsgeraetId = null);
				await tuerkomponentenManager.UpdateRangeAsync(tuerkomponenten, false, principal, false);
			}
		}
		/// <summary>
		/// Gibt eine Liste der Stammdaten (eingeschränkt auf die unter <see cref="BaseDataListQueryParameters.FilterText" />) enthaltene Teil-Bezeichnung) zurück.
		/// </summary>
		/// <param name="queryParameters">Die Abfrage-Parameter.</param>
		/// <returns>
		/// Liste der Stammdaten als paginiertes Ergebnis
		/// </returns>
		/// <seealso cref="BaseDataListQueryParameters" />
		public override async Task<PagedResult<KommunikationsgeraetDTO>> GetItemsAsync(BaseDataListQueryParameters queryParameters)
		{
			// Starts from the Mandant-filtered base, so paging and counts cover only the current
			// Mandant's devices.
			var geraeteQuery = EntityQueryBase;
			if (!string.IsNullOrEmpty(queryParameters.FilterText))
			{
				// The text filter is applied only for a non-empty FilterText; null or "" lists
				// everything.
				geraeteQuery = geraeteQuery.ContainsByField(SearchFieldTyp, queryParameters.FilterText);
			}
			// The manufacturer column is sorted by its translated name rather than its stored
			// number, using the current localizer.
			geraeteQuery = geraeteQuery.SortItemsByLocalizedEnum(item => item.COMServerHerstellerCbNr, cbNr => GeraeteManager.COMServerHerstellerUebersetzen(cbNr, ApiEnvironment.Loc), queryParameters, nameof(KommunikationsgeraetDTO.COMServerHerstellerCbNr));
			var pagedResult = await PagedResult<KommunikationsgeraetDTO>.GetPagedResultAsync(Mapper, geraeteQuery, queryParameters.Page, queryParameters.PageSize, queryParameters.SortBy, queryParameters.Sort);
			// HydrateDtoAsync is applied to the mapped page after paging, so it only touches the
			// returned items.
			var geraete = await pagedResult.ApplyAsync(HydrateDtoAsync);
			return geraete;
		}
		
		/// <summary>
		/// Gets the Bezeichnung of the specified id.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <returns>
		/// Bezeichnung
		/// </returns>
		public override async Task<string?> GetBezeichnungForIdAsync(long id)
		{
			// Returns null when no device has this id.
			Kommunikationsgeraet? item = await GetByIdAsync(id);
			return item?.Bezeichnung;
		}

		public override async Task<long?> GetOrAddIdForBezeichnungAsync(string bezeichnung, IBlueControlPrincipal principal, bool withTransaction = true)
		{
			// Despite the name, nothing is added. At most two matches are fetched, which is enough
			// to tell a unique match from an ambiguous one.
			List<long?> foundIds = await
				EntityQueryBase.Where(e => e.Bezeichnung == bezeichnung).Select(e => (long?)e.Id).Take(2)
					.ToListAsync();
			// Example: no match gives null, one match gives its id, and two devices with the same
			// Bezeichnung give null.
			return foundIds.Count == 1 ? foundIds[0] : null;
		}

		public (Expression<Func<Kommunikationsgeraet, bool>> filter, Lazy<Func<Kommunikationsgeraet, bool>> filterFunc)? GetMandantFilter()
		{
			var mandant = ApiEnvironment.GetMandant();
			// No current Mandant means no filter; callers then query unfiltered.
			if (mandant is null) return null;

			return BuildMandantFilterWithCache(mandant);
		}

		public (Expression<Func<Kommunikationsgeraet, bool>> filter, Lazy<Func<Kommunikationsgeraet, bool>> filterFunc) GetMandantFilter(Mandant mandant)
		{
			// The cache is used only when the requested Mandant has the same Id as the current
			// user's. That user's instance is passed on, so the reference check in the cache can
			// hit. Any other Mandant gets a freshly built filter on each call.
			var currentUserMandant = ApiEnvironment.GetMandant();
			if (currentUserMandant is not null && currentUserMandant.Id == mandant.Id)
			{
				return BuildMandantFilterWithCache(currentUserMandant);
			}
			return BuildMandantFilter(mandant);
		}

		private (Expression<Func<Kommunikationsgeraet, bool>> Expr, Lazy<Func<Kommunikationsgeraet, bool>> Compiled) BuildMandantFilterWithCache(Mandant mandant)
		{
			// A hit needs the cached target to be alive and to be the very same instance. A
			// different object with an equal Id rebuilds the filter and replaces the entry.
			if (_mandantFilterCache is ({ } cachedRef, var cached) && cachedRef.TryGetTarget(out var t) && ReferenceEquals(t, mandant))
			{
				return cached;
			}

			var filter = BuildMandantFilter(mandant);
			// Overwrites the single entry, so alternating between two Mandant instances rebuilds
			// on every switch.
			_mandantFilterCache = (new WeakReference<Mandant>(mandant), filter);
			return filter;
		}

		private string UebersetzeCOMServerHersteller(COMServerHersteller comServerHersteller)
		{
			// Delegates translation of the manufacturer to GeraeteManager with this environment's
			// localizer.
			return GeraeteManager.COMServerHerstellerUebersetzen(comServerHersteller, ApiEnvironment.Loc);
		}
	}
}
