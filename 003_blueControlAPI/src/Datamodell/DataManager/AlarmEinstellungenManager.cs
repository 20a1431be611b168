/*
 * Manages alarm settings on top of a generic base data manager. Batch updates run in one
 * transaction, and change-log entries are indexed by the alarm type name. The add and update hooks
 * all feed one helper, which creates or refreshes each setting's email forwarding record. Listing
 * joins every setting with its recipients before paging. Lookups translate between ids and alarm
 * type names.
 */
using blueControl.Interceptors;
using AutoMapper.QueryableExtensions;

using blueControlAPI;
using blueControlAPI.Datamodell;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;

using Microsoft.EntityFrameworkCore;

using Serilog;

using System.Data;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace blueControlAPI.Datamodell.DataManager;

public class AlarmEinstellungenManager(IApiEnvironment apiEnv) : BaseDataManager<AlarmEinstellung, AlarmEinstellungDTO>
    (apiEnv), IAlarmEinstellungenManager
{
	public async Task UpdateRangeAsync(List<AlarmEinstellungDTO> entityList)
	{
		// All updates share this transaction. Any failure rolls back the whole batch, is logged by
		// ExceptionHandler and is rethrown unchanged, so no partial batch is kept. An empty list
		// simply commits nothing.
		await using var transaction = await ApiEnvironment.DbContext.Database.BeginTransactionAsync();
		try
		{
			foreach (var entity in entityList)
			{
				// Each DTO is updated under its own Id with the current user's principal.
				await UpdateAsync(entity.Id, entity, true, ApiEnvironment.GetUserPrincipal(), false);
			}
			await transaction.CommitAsync();
		}
		catch (Exception ex)
		{
			await transaction.RollbackAsync();
			//Exceptions im Handler loggen
			ExceptionHandler.HandleException(ex);
			throw;
		}
	}

	public override bool WriteAenderungsprotokoll { get { return true; } }

	protected override string? SetProtokollIndexBezeichnung(AlarmEinstellung entity, AktionsTyp aktionsTyp)
	{
		// Enum.GetName returns null for a value with no defined name, so the index label falls
		// back to an empty string.
		return Enum.GetName(entity.Alarmtyp) ?? "";
	}

	protected override Task ChangeEntityBeforeUpdateAsync(AlarmEinstellung entityToDb, AlarmEinstellungDTO newEntityData, AlarmEinstellung oldEntityDb, bool specialFlag, IBlueControlPrincipal principal)
	{
		CheckAddUpdateAlarmEmail(entityToDb, newEntityData);

		return Task.CompletedTask;
	}

	protected override Task ChangeEntityBeforeUpdateAsync(AlarmEinstellung entityToDb, AlarmEinstellung newEntityData, AlarmEinstellung oldEntityDb, bool specialFlag, IBlueControlPrincipal principal)
	{
		// The entity is converted to a DTO so both update overloads can share the same forwarding
		// check.
		var newEntityDataDTO = Mapper.Map<AlarmEinstellungDTO>(newEntityData);

		CheckAddUpdateAlarmEmail(entityToDb, newEntityDataDTO);

		return Task.CompletedTask;
	}

	protected override Task ChangeEntityBeforeAddingAsync(AlarmEinstellung entity, IBlueControlPrincipal principal)
	{
		// A null DTO means a new setting with no forwarding id receives an all-days-off forwarding
		// record.
		CheckAddUpdateAlarmEmail(entity, null);

		return Task.CompletedTask;
	}

	protected override Task ChangeEntityBeforeAddingRangeAsync(IReadOnlyList<AlarmEinstellung> entityList, IBlueControlPrincipal principal)
	{
		foreach (var entity in entityList)
		{
			CheckAddUpdateAlarmEmail(entity, null);
		}

		return Task.CompletedTask;
	}

	public override async Task<PagedResult<AlarmEinstellungDTO>> GetItemsAsync(BaseDataListQueryParameters queryParameters)
	{
		// In the query below, recipients are listed by user name when a user is linked, otherwise
		// by stored email address. A SortBy for other fields gets the "Item." prefix because the
		// projected row wraps the DTO: "Alarmtyp" becomes "Item.Alarmtyp". An empty SortBy and
		// AlarmEmailEmpfaenger pass through unchanged.
		var alarmEinstellungBenutzerManager = ApiEnvironment.ResolveService<IAlarmEinstellungenBenutzerManager>();

		// Collect email recipients for each AlarmEinstellung
		var sliceResult = await EntityDtoQueryBase
			.GroupJoin(alarmEinstellungBenutzerManager.EntityQueryBase,
				item => item.Id,
				aeb => aeb.AlarmeinstellungId,
				(item, aebs) => new
				{
					Item = item, AlarmEmailEmpfaenger = aebs.Select(aeb => aeb.Benutzer != null ? aeb.Benutzer.BenutzerName : aeb.EmailAdresse).ToList()
				})
			.SortItemsByLocalizedProperty(item => item.Item.Alarmtyp.ToStringAlarmtypen(), ApiEnvironment.Loc, queryParameters, nameof(AlarmEinstellungDTO.Alarmtyp))
			.SliceAsync(queryParameters.Page, queryParameters.PageSize,
				string.IsNullOrEmpty(queryParameters.SortBy) || (string.Equals(nameof(AlarmEinstellungDTO.AlarmEmailEmpfaenger), queryParameters.SortBy, StringComparison.OrdinalIgnoreCase))
					? queryParameters.SortBy
					: $"Item.{queryParameters.SortBy}",
				queryParameters.Sort, queryParameters.SkipTotal);

        var alarmeinstellungenDto = sliceResult.list.Select(t =>
		{
			// Copies the joined recipient list onto the DTO. The Select is lazy, so this runs when
			// the page is enumerated.
			t.Item.AlarmEmailEmpfaenger = t.AlarmEmailEmpfaenger;
			return t.Item;
		});

		var result = new PagedResult<AlarmEinstellungDTO>(alarmeinstellungenDto, queryParameters, sliceResult.totalCount);
		
		return result;
	}

	public override async Task<string?> GetBezeichnungForIdAsync(long id)
	{
		var alarmEinstellung = await GetByIdAsync(id);
		// Returns null when no setting exists for the id.
		var alarmtyp = alarmEinstellung?.Alarmtyp == null ? null : alarmEinstellung.Alarmtyp.ToStringAlarmtypen();
		return alarmtyp;
	}

	public override async Task<long?> GetOrAddIdForBezeichnungAsync(string bezeichnung, IBlueControlPrincipal principal, bool withTransaction = true)
	{
		// Enum.TryParse matches a type name or a numeric string. An unknown value returns null
		// without querying.
		if (!Enum.TryParse<Alarmtypen>(bezeichnung, out var alarmtyp))
		{
			return null;
		}

		// Only looks up an existing setting and creates none. The result is null if no setting has
		// this type.
		var alarmEinstellungId = await EntityQueryBase
			.Where(e => e.Alarmtyp == alarmtyp)
			.Select(e => (long?)e.Id)
			.FirstOrDefaultAsync();

		return alarmEinstellungId;
	}

	#region Privat
	/// <summary>
	/// If a forwarding id exists, the DTO's values are copied into the existing record, or it is
	/// left alone when no DTO data is given. Without an id, a record is always attached, either
	/// from the DTO or as a default.
	/// </summary>
	private void CheckAddUpdateAlarmEmail(AlarmEinstellung alarmEinstellung, AlarmEinstellungDTO? newEntityDataDTO)
	{
		if (alarmEinstellung.AlarmEmailweiterleitungId.HasValue)
		{
			if (newEntityDataDTO?.AlarmEmailWeiterleitung != null)
			{
				ApiEnvironment.Mapper.Map(newEntityDataDTO.AlarmEmailWeiterleitung, alarmEinstellung.AlarmEmailWeiterleitung);
			}
		}
		else
		{
			//Muss ein neuer Datensatz angelegt werden?
			if (newEntityDataDTO?.AlarmEmailWeiterleitung != null)
			{
				alarmEinstellung.AlarmEmailWeiterleitung = Mapper.Map<AlarmEmailWeiterleitung>(newEntityDataDTO.AlarmEmailWeiterleitung);
			}
			else
			{
				// The default forwarding record has every weekday switched off.
				alarmEinstellung.AlarmEmailWeiterleitung = new AlarmEmailWeiterleitung { EmailMontag = false, EmailDienstag = false, EmailMittwoch = false, EmailDonnerstag = false, EmailFreitag = false, EmailSamstag = false, EmailSonntag = false };
			}
		}
	}
	#endregion
}
