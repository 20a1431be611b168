using Microsoft.EntityFrameworkCore.Storage;
using Newtonsoft.Json;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Collections.Immutable;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.General;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using Microsoft.EntityFrameworkCore;
using AutoMapper.QueryableExtensions;

namespace blueControlAPI.Datamodell.DataManager;

public class BenutzergruppeBerechtigungenManager : BaseDataManager<BenutzergruppeBerechtigung, BenutzergruppeBerechtigungDTO>,
	IBenutzergruppeBerechtigungenManager, IMandantFilteredDataManager<BenutzergruppeBerechtigung>
{
	/// <summary>
	/// A single cached filter for the most recent Mandant. The WeakReference keeps the cache from
	/// holding the Mandant object alive.
	/// </summary>
	private (WeakReference<Mandant> mandant, (Expression<Func<BenutzergruppeBerechtigung, bool>> expression,
		Lazy<Func<BenutzergruppeBerechtigung, bool>> func))? _mandantFilterCache;

	public BenutzergruppeBerechtigungenManager(IApiEnvironment apiEnv) : base(apiEnv) { }

	public static ImmutableHashSet<BenutzergruppeBerechtigungDTO.BerechtigungsobjektId> AdminBerechtigungsobjektIds { get; } =
		[
			BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BenutzerBearbeiten
		];

	public override bool WriteAenderungsprotokoll => true;

	public override bool UsePreCacheCounter => true;

	public override IQueryable<BenutzergruppeBerechtigung> EntityQueryBase
	{
		get
		{
			// Without a Mandant the query is not restricted by tenant.
			var mandantFilter = GetMandantFilter();
			if (mandantFilter is { } filter)
			{
				return base.EntityQueryBase
					.Where(filter.filter);
			}
			return base.EntityQueryBase;
		}
	}

	public override BenutzergruppeBerechtigung GetByIdExternal(long id)
	{
		return EntityDbSet.GetByIdWithFilter(id, GetMandantFilter());
	}

	public override async Task<BenutzergruppeBerechtigung> GetByIdExternalAsync(long id)
	{
		return await EntityDbSet.GetByIdWithFilterAsync(id, GetMandantFilter());
	}

	public override async Task<SortedList<long, BenutzergruppeBerechtigung>> GetByIdsExternalAsync(IReadOnlyCollection<long> ids)
	{
		return await EntityDbSet.GetByIdsWithFilterAsync(ids, GetMandantFilter());
	}

	protected override string SetProtokollIndexBezeichnung(BenutzergruppeBerechtigung? entity,
		GlobalEnums.AktionsTyp aktionsTyp)
	{
		if (entity == null)
			return "";

		// A deleted or unknown group gives an empty label rather than an exception.
		var benutzergruppe = DbContext.Benutzergruppen.Find(entity.BenutzergruppeId);
		return benutzergruppe?.Bezeichnung ?? "";
	}

	/// <summary>
	/// Returns all Berechtigungen by the passed Benutzergruppen Id.
	/// </summary>
	/// <param name="benutzergruppeId"></param>
	/// <returns></returns>
	public async Task<List<BenutzergruppeBerechtigung>> GetBerechtigungenByBenutzergruppenIdAsync(long benutzergruppeId)
	{
		return await BerechtigungenByBenutzergruppenId(benutzergruppeId).ToListAsync();
	}

	/// <summary>
	/// Returns all Berechtigungen by the passed Benutzergruppen Id.
	/// </summary>
	/// <param name="benutzergruppeId"></param>
	/// <returns></returns>
	private IQueryable<BenutzergruppeBerechtigung> BerechtigungenByBenutzergruppenId(long benutzergruppeId)
	{
		return EntityDbSet.Where(p => p.BenutzergruppeId == benutzergruppeId);
	}

	/// <summary>
	/// Returns true if the logged in User has the passed permission.
	/// </summary>
	/// <param name="berechtigungsobjektId"></param>
	/// <returns></returns>
	public bool IsBenutzerBerechtigt(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId berechtigungsobjektId)
	{
		var benutzer = ApiEnvironment.GetUser();

		if (benutzer == null) return false;

		// System users pass every permission check without a database lookup.
		if (benutzer.Systembenutzer)
			return true;

		// Only the group's own permissions are queried. System users have already returned true
		// above, whatever their group holds.
		return BerechtigungenByBenutzergruppenId(benutzer.BenutzergruppeId) //Von dem Benutzer aktuell am Client eingeloggte Benutzergruppen-Berechtigungen abfragen.
			.Any(e => e.Berechtigungsobjekt == berechtigungsobjektId);
	}

	/// <summary>
	/// Überprüft ob der API-User die passede Berechtigung besitzt.
	/// </summary>
	/// <param name="berechtigungsobjektId"></param>
	/// <returns></returns>
	public async Task<bool> IsBenutzerBerechtigtAsync(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId berechtigungsobjektId)
	{
		var benutzer = ApiEnvironment.GetUser();

		if (benutzer == null) return false;

		if (benutzer.Systembenutzer)
			return true;
		return await EntityDbSet.Where(p => p.BenutzergruppeId == benutzer.BenutzergruppeId) //Von dem Benutzer aktuell am Client eingeloggte Benutzergruppen-Berechtigungen abfragen.
			.AnyAsync(e => e.Berechtigungsobjekt == berechtigungsobjektId);
	}

	/// <summary>
	/// Synchronous form of <see cref="HasAdminBerechtigungenAsync"/>, whose work completes without awaiting.
	/// </summary>
	public bool HasAdminBerechtigungen(long benutzergruppeId) => HasAdminBerechtigungenAsync(benutzergruppeId).GetAwaiter().GetResult();

	/// <summary>
	/// Returns true if the User group owns Admin Berechtigungsobjekt Ids.
	/// </summary>
	public async Task<bool> HasAdminBerechtigungenAsync(long benutzergruppeId)
	{
		// The permission list is loaded into memory and then compared against the admin ids.
		var berechtigungList =
			BerechtigungenByBenutzergruppenId(benutzergruppeId).Select(p => p.Berechtigungsobjekt).ToList();
		return AdminBerechtigungsobjektIds.Any(p => berechtigungList.Contains(p));
	}

	/// <summary>
	/// Returns the Berechtigungen of the Benutzergruppe the passed principal belongs to.
	/// </summary>
	/// <param name="principal"></param>
	/// <returns></returns>
	public async Task<List<BenutzergruppeBerechtigungDTO>> GetItemListAsync(IBlueControlPrincipal principal)
	{
		// The principal is resolved to its group through the Benutzer table. An unknown UserId
		// yields an empty list.
		return await Mapper.ProjectTo<BenutzergruppeBerechtigungDTO>(DbContext.BenutzergruppeBerechtigungen
				.Where(p => DbContext.Benutzer.Any(b => b.BenutzergruppeId == p.BenutzergruppeId && b.Id == principal.UserId)))
			.ToListAsync();
	}

	/// <summary>
	/// Retrieves and paginates the item list based benutzergruppen id's.
	/// </summary>
	/// <param name="page">Page Index</param>
	/// <param name="pageSize">Page size</param>
	/// <param name="sortBy">Sorting table field name</param>
	/// <param name="sort">Desc or Asc sorting</param>
	/// <param name="benutzergruppen">Filter th result by specified id's</param>
	/// <returns></returns>
	public async Task<PagedResult<BenutzergruppeBerechtigungDTO>> GetItemsAsync(int page, int pageSize, string? sortBy,
		SortType sort, List<long>? benutzergruppen)
	{
		var query = EntityQueryBase;
		// A null or empty group list means no group filter, and every permission visible under the
		// tenant filter is paged.
		if (benutzergruppen is { Count: > 0 })
		{
			query = query.Where(p => benutzergruppen.Contains(p.BenutzergruppeId));
		}

		return await PagedResult<BenutzergruppeBerechtigungDTO>.GetPagedResultAsync(Mapper,
			query, page, pageSize, sortBy, sort);
	}

	/// <summary>
	/// Retrieves all values of <see cref="BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung"/>.
	/// </summary>
	/// <returns>
	/// A list of all defined <see cref="BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung"/> values.
	/// </returns>
	public IReadOnlyList<BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung>
		GetBerechtigungsobjektIdsWithCard()
	{
		return Enum.GetValues<BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung>();
	}


	public async Task MassenAenderungAsync(long benutzergruppeId,
		List<BenutzergruppeBerechtigungDTO.BerechtigungsobjektId>? berechtigungsobjektList,
		IBlueControlPrincipal principal)
	{
		var benutzergruppenManager = ApiEnvironment.ResolveService<IBenutzergruppenManager>();
		var benutzergruppe = await benutzergruppenManager.GetByIdExternalAsync(benutzergruppeId);

		// A null list is treated like an unknown group. An empty list instead removes every
		// permission of the group, subject to the self-admin check.
		if (benutzergruppe == null || berechtigungsobjektList == null)
		{
			throw new ObjectNotFound();
		}

		var dbBerechtigungsobjektList = await EntityDbSet.Where(p => p.BenutzergruppeId == benutzergruppe.Id).ToListAsync();
		var currentUser = await GetBenutzerAsync(principal);

		// Alle Aktionen innerhalb einer Transaktion auführen, da bei einem Fehler der Datenstand ansonsten inkonsitent ist.
		await using var transaction = await DbContext.Database.BeginTransactionAsync();

		try
		{
			// Aus eine Liste von Einträgen die gelöscht werden sollen.
			var deleteList = new List<BenutzergruppeBerechtigung>();
			foreach (var dbBerechtigung in dbBerechtigungsobjektList)
			{
				if (!berechtigungsobjektList.Contains(dbBerechtigung.Berechtigungsobjekt))
				{
					// Removing the BenutzerBearbeiten right from the group the calling user belongs
					// to throws before anything is saved.
					// The transaction is then rolled back in the catch block.
					if (AdminBerechtigungsobjektIds.Contains(dbBerechtigung.Berechtigungsobjekt) &&
					    currentUser != null && currentUser.BenutzergruppeId == benutzergruppeId)
					{
						// Selbst die Rechte zur Benutzerverwaltung zu entziehen ist nicht gestattet.
						throw new BenutzergruppeSelfWithdrawAdminAuthNotAllowed();
					}

					deleteList.Add(dbBerechtigung);
				}
			}

			// Aus eine Liste von Einträgen die hinzugefügt werden sollen.
			var addList = new List<BenutzergruppeBerechtigung>();
			foreach (var item in berechtigungsobjektList)
			{
				// Nur hinzufügen wenn Eintrag nicht bereits vorhanden ist.
				if (!dbBerechtigungsobjektList.Exists(dbItem => dbItem.Berechtigungsobjekt == item))
				{
					// Values outside the enum are rejected only when they would be added. A
					// requested value that already exists in the database skips this check.
					if (!Enum.IsDefined(item))
					{
						throw new UnkownAuthorizationObject();
					}

					var entity = new BenutzergruppeBerechtigung
					{
						BenutzergruppeId = benutzergruppeId,
						Berechtigungsobjekt = item
					};
					addList.Add(entity);
				}
			}

			// The Programmiergeräte rule is checked only for permissions that are being added.
			// Existing rows that break it are left unchanged.
			if (addList.Count > 0)
			{
				// Berechtigungen, die eine Programmiergeräte-Nutzung voraussetzen, nur bei gesetzter Nutzung zulassen.
				if (!benutzergruppe.ProgrammiergeraeteNutzung)
				{
					// The cast keeps the numeric value, so Enum.IsDefined tests whether that
					// number also appears in the Programmiergeräte enum. This ties the two enums
					// together by their numbers.
					if (addList.Exists(berechtigung =>
					        Enum.IsDefined((BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung)berechtigung.Berechtigungsobjekt)))
					{
						throw new NoProgrammiergeraeteNutzungSetForGroup();
					}
				}

				await EntityDbSet.AddRangeAsync(addList);
				// Additions are saved before deletions, each with its own SaveChanges call, inside
				// the same transaction.
				await DbContext.SaveChangesAsync(await GetBenutzerAsync(principal));
			}

			if (deleteList.Count > 0)
			{
				EntityDbSet.RemoveRange(deleteList);
				await DbContext.SaveChangesAsync(await GetBenutzerAsync(principal));
			}

			// A call that matches the database exactly writes no audit record and leaves the cache
			// counters untouched.
			if (addList.Count > 0 || deleteList.Count > 0)
			{
				// Es sind Änderungen vorgenommen worden

				if (dbBerechtigungsobjektList.Count == 0)
				{
					// Die Änderungen sind damit als "Angelegt" einzustufen
					var item = addList[0];
					await Aenderungsprotokoll.For<BenutzergruppeBerechtigung>(ApiEnvironment)
						.WriteProtokollAsync(item, null, GlobalEnums.AktionsTyp.Angelegt,
							SetProtokollIndexBezeichnung(item, GlobalEnums.AktionsTyp.Angelegt),
							principal);
				}
				else
				{
					// Es sind Änderungen gegenüber der DB vorgenommen worden.
					var satzProtokoll = new SatzAenderungsprotokoll
					{
						AktionsTyp = GlobalEnums.AktionsTyp.Geaendert,
						TabellenId = FeldsteuerungDTO.FeldsteuerungObjektId.BenutzergruppeBerechtigung,
						TabellenBezeichnung = "BenutzergruppeBerechtigung",
						IndexId = benutzergruppe.Id,
						IndexBezeichnung = benutzergruppe.Bezeichnung,
					};

					// In eine Liste alle Änderungen hinzufügen.
					var auditLogList = new List<FeldAenderungsprotokoll>();
					foreach (var entity in addList)
					{
						var auditLog = new FeldAenderungsprotokoll
						{
							FeldBezeichnung = ((int)entity.Berechtigungsobjekt).ToString("D"),
							WertAlt = Boolean.FalseString,
							WertNeu = Boolean.TrueString
						};
						auditLogList.Add(auditLog);
					}

					foreach (var entity in deleteList)
					{
						var auditLog = new FeldAenderungsprotokoll
						{
							FeldBezeichnung = ((int)entity.Berechtigungsobjekt).ToString("D"),
							WertAlt = Boolean.TrueString,
							WertNeu = Boolean.FalseString
						};
						auditLogList.Add(auditLog);
					}

					// Liste soll nach dem Berechtigungsobjekt sortiert sein.
					var sortedAuditLogList = auditLogList.OrderBy(e => e.FeldBezeichnung ?? "").ToList();

					// Liste mittels des SatzAenderungsprotokollManager speichern.
					var manager = new SatzAenderungsprotokollManager(ApiEnvironment);
					await manager.AddAsync(satzProtokoll, sortedAuditLogList, principal);
				}

				var preCacheCounterManager = new PreCacheCounterManager(ApiEnvironment);
				preCacheCounterManager.InkrementPreCacheCounter<BenutzergruppeBerechtigung>(principal);
				InkrementAdditionalPreCacheCounter(principal);
			}

			await transaction.CommitAsync();
		}
		catch (Exception e)
		{
			await transaction.RollbackAsync();
			ExceptionHandler.HandleException(e);
			// The exception is rethrown after handling, so callers still see the failure.
			throw;
		}
	}

	/// <summary>
	/// Löscht alle Berechtigungsobjekte einer Benutzergruppe.
	/// </summary>
	/// <param name="benutzergruppeId"></param>
	/// <param name="principal"></param>
	public async Task DeleteByBenutzergruppeAsync(long benutzergruppeId, IBlueControlPrincipal principal)
	{
		var list = await EntityDbSet.Where(e => e.BenutzergruppeId == benutzergruppeId).ToListAsync();
		if (list.Count > 0)
		{
			EntityDbSet.RemoveRange(list);
			await DbContext.SaveChangesAsync(await GetBenutzerAsync(principal));
			// One "Geloescht" record is written for the whole group, using the first removed row
			// to resolve the group name.
			var item = list[0];
			await Aenderungsprotokoll.For<BenutzergruppeBerechtigung>(ApiEnvironment)
				.WriteProtokollAsync(item, null, GlobalEnums.AktionsTyp.Geloescht,
					SetProtokollIndexBezeichnung(item, GlobalEnums.AktionsTyp.Geloescht),
					principal);
			var preCacheCounterManager = new PreCacheCounterManager(ApiEnvironment);
			preCacheCounterManager.InkrementPreCacheCounter<BenutzergruppeBerechtigung>(principal);
		}
	}


	public override List<BenutzergruppeBerechtigungDTO> GetByIdAndChangeDate(List<long>? idList,
		List<DateTime?>? geaendertList)
	{
		// If either list is null the result is empty. Otherwise rows are matched on
		// BenutzergruppeId, so the ids are group ids, and geaendertList does not affect the
		// result.
		if (idList == null || geaendertList == null) return new(0);

		return EntityDtoQueryBase.Where(p => idList.Contains(p.BenutzergruppeId)).ToList();
	}

	/// <summary>
	/// Setzt für eine Liste von Ids jeweils einen DB-Eintrag in der Tabelle Datensatzsperre.
	/// </summary>
	/// <param name="idList">Liste von Ids, für die ein DB-Eintrag in der Tabelle Datensatzsperre angelegt werden soll.</param>
	/// <param name="principal"></param>
	public override async Task AddSperreAsync(List<long>? idList, IBlueControlPrincipal principal)
	{
		var sperrList = new List<Datensatzsperre>();
		var benutzer = await GetBenutzerAsync(principal);
		var benutzergruppenManager = ApiEnvironment.ResolveService<IBenutzergruppenManager>();
		// A missing user throws even when idList is null.
		if (benutzer == null)
			throw new UserNotExist();
		if (idList == null)
			return;

		foreach (var id in idList)
		{
			// The ids are group ids, and each must resolve through the group manager. One unknown
			// id aborts the call before any lock is written.
			var item = (await benutzergruppenManager.GetByIdExternalAsync(id)) ?? throw new ObjectNotFound();


			var sperr = new Datensatzsperre
			{
				Objekt = typeof(BenutzergruppeBerechtigung).Name,
				IndexId = id,
				BenutzerId = benutzer.Id
			};
			sperrList.Add(sperr);
		}

		//Datensatzsperre anlegen
		var manager = ApiEnvironment.ResolveService<IDatensatzsperrenManager>();
		await manager.AddRangeAsync(sperrList, principal);
	}

	protected override async Task CheckEntityBeforeAddingAsync(BenutzergruppeBerechtigung entity)
	{
		// Required User group information for validation.
		var benutzergruppenManager = ApiEnvironment.ResolveService<IBenutzergruppenManager>();
		// The group is looked up through the group manager, so a missing group throws
		// ObjectNotFound before the permission check.
		var benutzergruppe =
			await benutzergruppenManager.GetByIdExternalAsync(entity.BenutzergruppeId) ?? throw new ObjectNotFound();

		// Do not allow permission without set programmiergeräte nutzung
		if (!benutzergruppe.ProgrammiergeraeteNutzung &&
		    Enum.IsDefined((BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung)entity.Berechtigungsobjekt))
		{
			throw new NoProgrammiergeraeteNutzungSetForGroup();
		}
	}

	/// <summary>
	/// Gets the main Mandant filter expression and func for this data manager.
	/// </summary>
	/// <returns>A tuple with the filter expression and compiled func, or null if no Mandant filtering should be applied.</returns>
	public (Expression<Func<BenutzergruppeBerechtigung, bool>> filter, Lazy<Func<BenutzergruppeBerechtigung, bool>> filterFunc)? GetMandantFilter()
	{
		var mandant = ApiEnvironment.GetMandant();
		if (mandant == null) return null;

		return BuildMandantFilterWithCache(mandant);
	}

	/// <summary>
	/// Gets the main Mandant filter expression and func for this data manager using a specified Mandant.
	/// </summary>
	/// <returns>A tuple with the filter expression and compiled func for a specified Mandant entity.</returns>
	public (Expression<Func<BenutzergruppeBerechtigung, bool>> filter, Lazy<Func<BenutzergruppeBerechtigung, bool>> filterFunc) GetMandantFilter(Mandant mandant)
	{
		var currentMandant = ApiEnvironment.GetMandant();
		// Only the current request's Mandant goes through the cache, so a filter built for another
		// Mandant never replaces the cached one.
		if (currentMandant != null && currentMandant.Id == mandant.Id)
			return BuildMandantFilterWithCache(currentMandant);

		return BuildMandantFilter(mandant);
	}

	/// <summary>
	/// Builds or retrieves a cached Mandant filter for the specified Mandant.
	/// </summary>
	/// <param name="mandant">The Mandant entity.</param>
	/// <returns>A tuple with the filter expression and compiled func.</returns>
	private (Expression<Func<BenutzergruppeBerechtigung, bool>> expression, Lazy<Func<BenutzergruppeBerechtigung, bool>> func) BuildMandantFilterWithCache(Mandant mandant)
	{
		// The cache is reused only for the same Mandant instance. Another instance with the same
		// Id builds a new filter, and a Mandant that has been collected also forces a rebuild.
		if (_mandantFilterCache != null &&
		    _mandantFilterCache.Value.mandant.TryGetTarget(out var cachedMandant) &&
		    ReferenceEquals(cachedMandant, mandant))
		{
			// Item2 is the (expression, func) pair stored next to the WeakReference.
			return _mandantFilterCache.Value.Item2;
		}

		var result = BuildMandantFilter(mandant);
		// Only the last Mandant is cached. A call with a different Mandant replaces the entry.
		_mandantFilterCache = (new WeakReference<Mandant>(mandant), result);

		return result;
	}

	/// <summary>
	/// Builds the Mandant filter expression and compiled func for the specified Mandant.
	/// </summary>
	/// <param name="mandant">The Mandant entity.</param>
	/// <returns>A tuple with the filter expression and compiled func.</returns>
	private (Expression<Func<BenutzergruppeBerechtigung, bool>> expression, Lazy<Func<BenutzergruppeBerechtigung, bool>> func) BuildMandantFilter(Mandant mandant)
	{
		Expression<Func<BenutzergruppeBerechtigung, bool>> expression = bgb => bgb.Benutzergruppe.MandantId == mandant.Id;
		// Compiling is deferred until the func is first read. Callers that only use the expression
		// in a query never pay for it.
		return (expression, new Lazy<Func<BenutzergruppeBerechtigung, bool>>(expression
			.Compile));
	}
}
