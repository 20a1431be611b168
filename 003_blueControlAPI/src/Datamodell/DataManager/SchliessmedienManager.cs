/*
 * Manages Schliessmedium entities: it scopes read queries by the result of GetMandantFilter, maps
 * entities to SchliessmediumGetDTO, and runs follow-up work after single or bulk inserts. Lookups
 * go through the filtered DbSet helpers, then MapToHydratedDto(Async), which loads the Person
 * reference, maps with AutoMapper and hydrates the DTO. Hydration adds the transaction status, the
 * latest successful booking and access event times, and the latest battery data. After inserts the
 * code records change history and the action log. Unless the license is basic, it also creates
 * general permissions and sends media to online door components, then regenerates booking calendar
 * transactions.
 */
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Interface.Worker.Berechtigungen;
using blueControlAPI.Resources;
using blueControlAPI.Resources.Localization;
using blueControlAPI.Worker;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Types;
using Newtonsoft.Json;
using Novell.Directory.Ldap;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Utilities.Encoders;
using Serilog;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Threading.Tasks;
using IApiEnvironment = blueControlAPI.Interface.General.IApiEnvironment;
using JsonSerializer = Newtonsoft.Json.JsonSerializer;
using L10n = blueControlAPI.Resources.Localization.L10n;

namespace blueControlAPI.Datamodell.DataManager;

/// <summary>
/// Represents a manager for handling operations related to <see cref="Schliessmedium"/> entities.
/// </summary>
public partial class SchliessmedienManager(IApiEnvironment apiEnvironment)
	: BaseDataManager<Schliessmedium, SchliessmediumGetDTO, SchliessmediumDTO>(apiEnvironment), ISchliessmedienManager,
		ILanbenexResolver, ISupportsFilterText<SchliessmedienManager, Schliessmedium, SchliessmediumDTO.FeldId>
{
	#region --- variables ---

	/// <summary>
	/// Supplies the current UTC time used as the default timestamp for initial battery history
	/// rows.
	/// </summary>
	private readonly TimeProvider _timeProvider =
		apiEnvironment.ResolveService<TimeProvider>();

	/// <summary>
	/// Reports the license type; both add paths skip all online door component work when
	/// IsBasicLizenzAsync returns true.
	/// </summary>
	private readonly IAnlagenInfo _anlagenInfo =
		apiEnvironment.ResolveService<IAnlagenInfo>();

	/// <summary>
	/// Writes the Added action entry for each inserted medium, in single and bulk form.
	/// </summary>
	private readonly ISchliessmedienAktionenManager _aktionenManager =
		apiEnvironment.ResolveService<ISchliessmedienAktionenManager>();

	private readonly ICommSchliessmedienWorker _commSchliessmedienWorker =
		apiEnvironment.ResolveService<ICommSchliessmedienWorker>();

	/// <summary>
	/// Helper created directly from the environment instead of being resolved as a service.
	/// </summary>
	private readonly SchliessmedienHelper _schliessmedienHelper = new(apiEnvironment);
	private readonly ISchliessmedienAkkuHistorieManager _akkuHistorieManager =
		apiEnvironment.ResolveService<ISchliessmedienAkkuHistorieManager>();

	private readonly IZeitprofilHeaderManager _zeitprofilHeaderManager =
		apiEnvironment.ResolveService<IZeitprofilHeaderManager>();
		
	/// <summary>
	/// Indicates whether defective identification media should not be displayed.
	/// </summary>
	private bool _defekteSchliessmedienNichtAnzeigen = false;
	/// <summary>
	/// Indicates whether the BDE import with pre-programming is enabled.
	/// </summary>
	private bool _bdeImportWithPreProgramming = false;

	/// <summary>
	/// Backs the WriteAenderungsprotokoll override; it starts as true and nothing in the code here
	/// changes it.
	/// </summary>
	private bool _writeAenderungsprotokoll = true;

	#endregion

	/// <summary>
	/// Gets a value indicating whether audit logs should be written for changes.
	/// </summary>
	public override bool WriteAenderungsprotokoll => _writeAenderungsprotokoll;

	public bool SkipCreateTransactionsForModificationsInAfterUpdate { get; set; }


	/// <summary>
	/// Two nullable cache slots of the same shape, one for general and one for modification
	/// filtering; each holds a weak reference to a Person predicate, the matching Schliessmedium
	/// predicate and a lazily compiled delegate of that predicate.
	/// </summary>
	private (WeakReference<Expression<Func<Person, bool>>> personenExpression,
		(Expression<Func<Schliessmedium, bool>>
		entityFilter, Lazy<Func<Schliessmedium, bool>> compiledFilter) result)?
	_mandantFilterCache,
	_mandantFilterCacheForModification;


	/// <inheritdoc />
	public override IQueryable<Schliessmedium> EntityQueryBase
	{
		get
		{
			// A null filter means no restriction, so the unfiltered base query is returned.
			if (GetMandantFilter() is var mandantFilter and not null)
			{
				(Expression<Func<Schliessmedium, bool>> filter, _) = mandantFilter.Value;
				// Only the expression is applied, so the filter can be translated into the
				// database query; the compiled delegate is ignored here.
				return base.EntityQueryBase.Where(filter);
			}
			return base.EntityQueryBase;
		}
	}

	/// <summary>
	/// Gets the base query for entities with modification filters applied.
	/// </summary>
	public IQueryable<Schliessmedium> EntityQueryBaseForModification
	{
		get
		{
			// The modification filter builds on base.EntityQueryBase rather than on the filtered
			// EntityQueryBase, so the general filter is not stacked on top of it.
			if (GetMandantFilterForModification() is var mandantFilter and not null)
			{
				(Expression<Func<Schliessmedium, bool>> filter, _) = mandantFilter.Value;
				return base.EntityQueryBase.Where(filter);
			}
			return base.EntityQueryBase;
		}
	}

	public override async Task<string?> GetBezeichnungForIdAsync(long id)
	{
		// FindAsync uses the primary key only and applies no Mandant filter; an unknown id gives
		// null.
		if (await EntityDbSet.FindAsync(id) is not Schliessmedium entity)
			return null;

		// Example label: LanbeNex 12 and Zusatzkennung "A" give "12 / A".
		return $"{entity.LanbeNex} / {entity.Zusatzkennung}";
	}

	/// <summary>
	/// Builds the label used for the audit log index, with two formats chosen by whether
	/// WHSchliessmediumId is positive.
	/// </summary>
	protected override string SetProtokollIndexBezeichnung(
		Schliessmedium entity,
		GlobalEnums.AktionsTyp aktionsTyp)
	{
		if (entity.WHSchliessmediumId > 0)
		{
			// Example: LanbeNex 12 with WHSchliessmediumId 7 gives "12, 7", followed by the
			// localized BDE text when the pre-programming flag is set.
			var result = $"{entity.LanbeNex}, {entity.WHSchliessmediumId}";
			if (_bdeImportWithPreProgramming)
				result += $", {ApiEnvironment.Loc.ValueForKey(L10n.BDEImportSchliessmedienProtokoll)}";
			return result;
		}
		
		// Example: with WHSchliessmediumId 0 and database id 5 the label is "12, DB-ID:5".
		return $"{entity.LanbeNex}, DB-ID:{entity.Id}";
	}
	
	/// <summary>
	/// The external lookups pass the current Mandant filter, so ids outside the caller's scope give
	/// null.
	/// </summary>
	public override Schliessmedium? GetByIdExternal(long id) =>
		EntityDbSet.GetByIdWithFilter(id, GetMandantFilter());

	public async override Task<Schliessmedium?> GetByIdExternalAsync(long id) =>
		await EntityDbSet.GetByIdWithFilterAsync(id, GetMandantFilter());

	public async override Task<System.Collections.Generic.SortedList<long, Schliessmedium>?> GetByIdsExternalAsync(System.Collections.Generic.IReadOnlyCollection<long> ids) =>
		await EntityDbSet.GetByIdsWithFilterAsync(ids, GetMandantFilter());

	public override SchliessmediumGetDTO? GetByIdDto(long id)
	{
		// A medium that falls outside the filter, or a defective one while defective media are
		// hidden, gives null rather than a DTO.
		if (EntityDbSet.GetByIdWithFilter(id, GetMandantFilter()) is not Schliessmedium item || (_defekteSchliessmedienNichtAnzeigen && item.Defekt))
			return null;

		return MapToHydratedDto(item);
	}

	public async override Task<SchliessmediumGetDTO?> GetByIdDtoAsync(long id)
	{
		if (await EntityDbSet.GetByIdWithFilterAsync(id, GetMandantFilter()) is not Schliessmedium item || (_defekteSchliessmedienNichtAnzeigen && item.Defekt))
			return null;

		return await MapToHydratedDtoAsync(item);
	}

	public override SchliessmediumGetDTO? GetByIdDtoInternal(long id)
	{
		// The internal variants use GetById instead of the filtered DbSet lookup; they apply the
		// same defective check.
		if (GetById(id) is not Schliessmedium item || (_defekteSchliessmedienNichtAnzeigen && item.Defekt))
			return null;

		return MapToHydratedDto(item);
	}

	public async override Task<SchliessmediumGetDTO?> GetByIdDtoInternalAsync(long id)
	{
		if (await GetByIdAsync(id) is not Schliessmedium item || (_defekteSchliessmedienNichtAnzeigen && item.Defekt))
			return null;

		return await MapToHydratedDtoAsync(item);
	}


	/// <summary>
	/// Maps a <see cref="Schliessmedium"/> entity to a <see cref="SchliessmediumGetDTO"/> and hydrates it with additional data.
	/// </summary>
	private SchliessmediumGetDTO MapToHydratedDto(Schliessmedium item)
	{
		// The Person navigation is loaded before mapping so the mapper can read it.
		DbContext.EnsureReferenceLoaded(item, i => i.Person);
		var dto = Mapper.Map<SchliessmediumGetDTO>(item);
		return HydrateDto(dto);
	}

	public async Task<SchliessmediumGetDTO> MapToHydratedDtoAsync(Schliessmedium item)
	{
		await DbContext.EnsureReferenceLoadedAsync(item, i => i.Person);
		var dto = Mapper.Map<SchliessmediumGetDTO>(item);
		return await HydrateDtoAsync(dto);
	}
		
	/// <summary>
	/// Hydrates a <see cref="SchliessmediumGetDTO"/> with additional information such as transaction status and access events.
	/// </summary>
	protected override SchliessmediumGetDTO HydrateDto(SchliessmediumGetDTO dto)
	{
		// Transaction and event data is computed only for media that use Aufbuchung; the other
		// DTOs keep the mapped values.
		if (dto.Aufbuchung)
		{
			// Equal AIdBuchungen and AId mean the transactions are complete; otherwise GetVnStatus
			// works out the status from the id.
			dto.TransaktionsStatus = dto.AIdBuchungen == dto.AId
				? GlobalEnums.TransaktionsStatus.Abgeschlossen
				: GetVnStatus(dto.Id);
				
			// The cast to DateTime? makes Max return null when no matching event exists, instead
			// of throwing on an empty sequence.
			dto.ZeitpunktLetzteErfolgreicheAufbuchung = GetSuccessBookupDataEventsQueryable(dto)
				.Max(ev => (DateTime?)ev.UhrzeitErstellt);
				
			dto.LetztesZutrittEvent = GetAccessEventsQueryable(dto)
				.Max(ev => (DateTime?)ev.UhrzeitErstellt);
		}

		// Battery data applies only to active keys.
		if (dto.Bauform == SchliessmediumDTO.Bauformen.AktiverSchluessel)
		{
			var latestAkkuData = GetLatestBatteryData(dto.Id);
			dto.AkkuLetztesEreignis = latestAkkuData?.DateTimeUtc;
			// With no battery record the mapped capacity stays unchanged, while
			// AkkuLetztesEreignis becomes null.
			dto.AkkuRestkapazitaetProzent = latestAkkuData != null ? latestAkkuData.RestkapazitaetProzent : dto.AkkuRestkapazitaetProzent;
		}

		return dto;
	}

	protected override async Task<SchliessmediumGetDTO> HydrateDtoAsync(SchliessmediumGetDTO dto)
	{
		if (dto.Aufbuchung)
		{
			dto.TransaktionsStatus = dto.AIdBuchungen == dto.AId
				? GlobalEnums.TransaktionsStatus.Abgeschlossen
				: GetVnStatus(dto.Id);
				
			var successQuery = GetSuccessBookupDataEventsQueryable(dto);
			// The same nullable Max pattern as the sync path, awaited through EF Core's MaxAsync.
			dto.ZeitpunktLetzteErfolgreicheAufbuchung = await successQuery
				.MaxAsync(ev => (DateTime?)ev.UhrzeitErstellt);
				
			var accessQuery = GetAccessEventsQueryable(dto);
			dto.LetztesZutrittEvent = await accessQuery
				.MaxAsync(ev => (DateTime?)ev.UhrzeitErstellt);
		}

		if (dto.Bauform == SchliessmediumDTO.Bauformen.AktiverSchluessel)
		{
			// The battery lookup stays synchronous even in the async path.
			var latestAkkuData = GetLatestBatteryData(dto.Id);
			dto.AkkuLetztesEreignis = latestAkkuData?.DateTimeUtc;
			dto.AkkuRestkapazitaetProzent = latestAkkuData != null ? latestAkkuData.RestkapazitaetProzent : dto.AkkuRestkapazitaetProzent;
		}

		return dto;
	}

	/// <inheritdoc />
	protected override async Task ChangeEntityBeforeAddingAsync(Schliessmedium entity, IBlueControlPrincipal principal)
	{
		// The user check runs first, so a missing user stops the insert before the duplicate,
		// Bauform and field checks.
		if (await GetBenutzerAsync(principal) is null)
			throw new UserNotExist();

		CheckDuplicateEntry(entity);
		CheckBauform(entity);
		InitSchliessmediumFields(entity);
	}

	/// <inheritdoc />
	protected override async Task AfterAddingAsync(Schliessmedium entity, IBlueControlPrincipal principal)
	{
		// Records the first assignment of the new medium, with no previous person.
		ApiEnvironment.ResolveService<ISchliessmedienwechselHistorieManager>()
			.AddSchliessmediumWechsel(entity.Id, entity.PersonId, prevPersonId: null, depot: entity.Depot);

		await _aktionenManager.LogAktionAsync(
			SchliessmediumAktionDTO.Type.Added,
			entity.Id,
			ApiEnvironment.GetUser().ProgrammiergeraetId,
			principal: principal);
		
		// Door component work is skipped entirely for a basic license.
		if (!await _anlagenInfo.IsBasicLizenzAsync())
		{
			if (entity.General)
			{
				await ApiEnvironment.ResolveService<IBerechtigungenGeneralIdentmediumWorker>()
					.ErzeugeGeneralBerechtigungenFuerOnlineTuerkomponentenAsync([entity]);
			}

			// Only media that are General or use Aufbuchung are sent, starting with an empty id
			// set.
			if (entity.Aufbuchung || entity.General)
				await SendIdentmediumToRelevantOnlineTuerkomponentenAsync(entity, false, new HashSet<long>());
		}

		// Booking calendar transactions are regenerated only when the new medium has a booking
		// permission.
		if (entity.AufbuchberechtigungId.HasValue)
		{
			var transaktionsWorker = new TransaktionenWorker(ApiEnvironment);
			await transaktionsWorker.ErzeugeAufbuchkalenderTransaktionenAsync();
		}
	}

	/// <inheritdoc />
	protected override async Task AfterAddingRangeAsync(IReadOnlyList<Schliessmedium> identmedien,
		IBlueControlPrincipal principal)
	{
		var schliessmedienwechselHistorieManager = ApiEnvironment
			.ResolveService<ISchliessmedienwechselHistorieManager>();

		await schliessmedienwechselHistorieManager.AddInitialSchliessmediumWechselAsync(identmedien);

		var tuerkomponentenManager = ApiEnvironment.ResolveService<ITuerkomponentenManager>();

		// Only active keys that arrive with a battery capacity get an initial history row.
		await AddInitialAkkuHistorieAsync(identmedien.Where(im =>
			im is { Bauform: SchliessmediumDTO.Bauformen.AktiverSchluessel, AkkuRestkapazitaetProzent: not null }), principal);
		
		// One log call covers the ids of the whole batch.
		await _aktionenManager.LogAktionAsync(
			SchliessmediumAktionDTO.Type.Added,
			identmedien.Select(im => im.Id),
			ApiEnvironment.GetUser().ProgrammiergeraetId,
			principal: principal);

		if (!await _anlagenInfo.IsBasicLizenzAsync())
		{
			var generelle = identmedien
				.Where(entity => entity is { General: true })
				.ToList();

			if (generelle.Count > 0)
			{
				await ApiEnvironment.ResolveService<IBerechtigungenGeneralIdentmediumWorker>()
					.ErzeugeGeneralBerechtigungenFuerOnlineTuerkomponentenAsync(generelle);

				var zkzManager = ApiEnvironment.ResolveService<IZkzManager>();

				// Only active booking readers with a communication device receive the general
				// media, together with the ids returned by GetActiveZkzIdsAsync.
				var tuerkomponenten = (await tuerkomponentenManager
						.GetAktiveAufbuchleserMitKommunikationsgeraet().SafeToListAsync()!)!;

				var activeZkzIds = await zkzManager.GetActiveZkzIdsAsync();

				await SendIdentmedienToOnlineTuerkomponentenAsync(
					generelle, tuerkomponenten, activeZkzIds);
			}

			var vnIdentmedien = identmedien
				.Where(entity => entity is { General: false, Aufbuchung: true })
				.ToList();

			if (vnIdentmedien.Count > 0)
			{
				// Groups are built from the non-General media with Aufbuchung and a booking
				// permission, and each group sends only its own members.
				var groups = vnIdentmedien
					.Where(im => im is { Aufbuchung: true, AufbuchberechtigungId: not null })
					.GroupBy(im => im.AufbuchberechtigungId);

				// Each booking permission group looks up its own door components and sends its
				// media with an empty ZKZ id set.
				foreach (var group in groups)
				{
					var tuerkomponenten = await tuerkomponentenManager
						.GetAllAufbuchTuerkomponentenAsync(group.Key!.Value);

					await SendIdentmedienToOnlineTuerkomponentenAsync(group.ToList(), tuerkomponenten,
						ReadOnlySet<long>.Empty);
				}
			}
		}

		// The calendar transactions are regenerated once for the whole batch if any medium has a
		// booking permission.
		if (identmedien.Any(entity => entity.AufbuchberechtigungId.HasValue))
		{
			var transaktionsWorker = new TransaktionenWorker(ApiEnvironment);
			await transaktionsWorker.ErzeugeAufbuchkalenderTransaktionenAsync();
		}
	}

	/// <summary>
	/// Writes one battery history row per medium, stamped with eventDate, or with the current UTC
	/// time when none is given.
	/// </summary>
	private async Task AddInitialAkkuHistorieAsync(IEnumerable<Schliessmedium> identmedien, IBlueControlPrincipal principal, DateTime? eventDate = null)
	{
		eventDate ??= _timeProvider.GetUtcNow().UtcDateTime;
		
		// AkkuRestkapazitaetProzent must be non-null for every medium passed in; the caller's
		// filter ensures this, and a null value would make .Value throw.
		var historieEntitaeten = identmedien
			.Select(im => new SchliessmediumAkkuHistorie
			{
				SchliessmediumId = im.Id,
				EventErzeugt = eventDate.Value,
				RestkapazitaetProzent = im.AkkuRestkapazitaetProzent!.Value
			})
			.ToList();

		// An empty selection writes nothing and skips the manager call.
		if (historieEntitaeten.Count == 0)
			return;

		await _akkuHistorieManager.AddRangeAsync(historieEntitaeten, principal);
	}
}
