/*
 * Serves the person endpoints on top of a generic CRUD base and replaces the base's get-by-id and
 * list actions with versions that also allow a guest-only view. Both read actions call
 * CheckViewRights first. They then query through EntityDtoQueryBase or the filtration provider,
 * run FinalizeDtoContents on every DTO they return, and serialize with the SerializerContext type
 * info. Mandatory-field checks follow the field-control entries stored for the person object.
 * Deletion is refused while identification media are still attached to the person.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Middleware.V1.DTOs;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using System.Text.Json.Serialization.Metadata;
using HttpResults = blueControlAPI.Helper.HttpResults;
using FeldId = blueControlAPI.Datamodell.DTO.PersonDTO.FeldId;
using BerechtigungsobjektId = blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId;

namespace blueControlAPI.Middleware.V1.Controllers;

[ApiController]
[Route("middleware/V1/persons")]
public sealed class PersonController
	: CrudControllerBase<
		IPersonManager,
		blueControlAPI.Datamodell.DbModell.Person, PersonWithDetailsDto, PersonDto
	>
{
	/// <summary>
	/// Builds the filtered person query for the list action from the free text and the keyed query
	/// filters; it is injected once per controller instance.
	/// </summary>
	private IFiltrationProvider<blueControlAPI.Datamodell.DbModell.Person> filtrationProvider;

	/// <summary>
	/// The four permission arrays go to the base in this order: add, view, edit, delete. The view
	/// array holds both the person-view right and the hotel check-in/check-out right.
	/// </summary>
	public PersonController(IApiEnvironment apiEnvironment, IPersonManager dataManager,
		IBenutzergruppeBerechtigungenManager berechtigungsManager, IFiltrationProvider<blueControlAPI.Datamodell.DbModell.Person> filtrationProvider)
		: base(apiEnvironment, dataManager, berechtigungsManager,
			[BerechtigungsobjektId.PersonenHinzufuegen],
			[BerechtigungsobjektId.PersonenAnzeigen, BerechtigungsobjektId.HotelverwaltungCheckInCheckOut],
			[BerechtigungsobjektId.PersonenBearbeiten],
			[BerechtigungsobjektId.PersonenLoeschen])
	{
		this.filtrationProvider = filtrationProvider;
	}

	protected override JsonTypeInfo<PersonWithDetailsDto> TypeInfoSingleResult =>
		SerializerContext.PersonWithDetailsDto;

	protected override JsonTypeInfo<CollectionOf<PersonWithDetailsDto>> TypeInfoCollectionResult =>
		SerializerContext.CollectionOfPersonWithDetailsDto;

	/// <summary>
	/// Marked NonAction and throws, so routing never reaches the base's get-by-id; GetByIdAsync
	/// answers GET by id instead.
	/// </summary>
	[NonAction]
	public override Task<
		Results<HttpResults.JsonOkResult<PersonWithDetailsDto>, ForbidHttpResult>
	> GetById(long id)
	{
		throw new NotSupportedException();
	}

	/// <summary>
	/// Route Order 10 ranks this template after the list route, which has Order 5, when the router
	/// orders candidates.
	/// </summary>
	[HttpGet("{id}", Order = 10)]
	public async Task<Results<
		HttpResults.JsonOkResult<PersonWithDetailsDto>, ForbidHttpResult, NotFound
	>> GetByIdAsync(long id)
	{
		// blabla is true when the caller has neither right. onlyGuests is true when the caller has
		// only the check-in/check-out right.
		var (blabla, onlyGuests) = await CheckViewRights();
		if (blabla)
		{
			return TypedResults.Forbid();
		}

		var item = await EntityDtoQueryBase.FirstOrDefaultAsync(e => e.Id == id);
		// Guest-only callers get Forbid both for a missing id and for a non-guest person, so for
		// them NotFound never occurs. For example, a guest-only caller gets Forbid for an employee
		// with id 42 and also for an id 99 that does not exist.
		if (onlyGuests)
		{
			if (item == null || item.PersonType != PersonType.Guest)
			{
				return TypedResults.Forbid();
			}
		}

		if (item == null)
		{
			return TypedResults.NotFound();
		}

		// This runs only after the access checks have passed and the item has been found.
		FinalizeDtoContents(item);

		return item.Ok(SerializerContext.PersonWithDetailsDto);
	}

	[NonAction]
	public override Task<
		Results<HttpResults.JsonOkResult<CollectionOf<PersonWithDetailsDto>>, ForbidHttpResult>
	> GetItems(int skip = 0, int take = -1, bool includeTotalCount = true)
	{
		throw new NotSupportedException();
	}

	/// <summary>
	/// Here take defaults to 50, while the hidden base overload used -1. The filter dictionary
	/// binds from query keys carrying the "filter" prefix, for example filter[key]=value.
	/// </summary>
	[HttpGet(Order = 5)]
	public async Task<Results<
		HttpResults.JsonOkResult<CollectionOf<PersonWithDetailsDto>>, ForbidHttpResult
	>> GetItems(
		string? filterText = null,
		[FromQuery][Bind(Prefix = "filter")] Dictionary<string, string>? filter = null,
		int skip = 0,
		int take = 50,
		bool includeTotalCount = true
	)
	{
		var (blabla, onlyGuests) = await CheckViewRights();
		if (blabla)
		{
			return TypedResults.Forbid();
		}

		// The guest predicate is added only when onlyGuests is true, and it is applied to the
		// query before paging. That way skip, take and the total count all refer to guests only.
		var data = filtrationProvider.GetFilteredItems<PersonWithDetailsDto>(filterText, filter)
			.IfWhere(onlyGuests, () => p => p.PersonType == PersonType.Guest);

		// Paging and the optional total count are applied to the query that has not yet run, so
		// only the requested page is loaded.
		var result = await CollectionOf<PersonWithDetailsDto>.FromQueryableAsync(data, skip, take, includeTotalCount);

		// Finalization touches only the items of the loaded page.
		foreach (var item in result.Data)
		{
			FinalizeDtoContents(item);
		}

		return result.Ok(SerializerContext.CollectionOfPersonWithDetailsDto);
	}

	/// <summary>
	/// Fetches the field-control entries for the person object and skips those not marked
	/// mandatory. For each mandatory entry it checks the matching DTO member: CheckValueSet for
	/// plain values, CheckIdSet for reference ids.
	/// </summary>
	protected override async Task CheckPflichtfelderSetAsync(PersonDto item)
	{
		var feldsteuerungManager = ApiEnvironment.ResolveService<IFeldsteuerungManager>();
		var felsteuerungen = await feldsteuerungManager.GetFelderToObjektIdAsync(
			FeldsteuerungDTO.FeldsteuerungObjektId.Person
		);

		foreach (var felsteuerung in felsteuerungen)
		{
			if (!felsteuerung.Pflicht)
			{
				continue;
			}

			switch ((FeldId)felsteuerung.FeldId)
			{
				// These fields take no input from the DTO, so they pass without a check even when
				// marked mandatory.
				case FeldId.Auswahl:
				case FeldId.Aenderungsdatum:
				case FeldId.Geloescht:
				case FeldId.Zuordnung:
				case FeldId.Id:
					break;
				case FeldId.Personalnummer:
					// The system settings are fetched only when the personnel number is mandatory.
					// The number is required only when auto-increment is off.
					var systemeinstellungenManager = ApiEnvironment.ResolveService<ISystemeinstellungenManager>();
					var systemeinstellungen = await systemeinstellungenManager.GetSystemeinstellungenAsync();
					if (!systemeinstellungen.PersonalnummerAutoIncrement)
					{
						CheckValueSet(item.PersonnelNumber, nameof(item.PersonnelNumber));
					}
					break;
				case FeldId.Anrede:
					CheckValueSet(item.Salutation, nameof(item.Salutation));
					break;
				case FeldId.Vorname:
					CheckValueSet(item.FirstName, nameof(item.FirstName));
					break;
				case FeldId.Nachname:
					CheckValueSet(item.LastName, nameof(item.LastName));
					break;
				case FeldId.Abteilung:
					CheckIdSet(item.DepartmentId, nameof(item.DepartmentId));
					break;
				case FeldId.Unternehmen:
					CheckIdSet(item.CompanyId, nameof(item.CompanyId));
					break;
				case FeldId.Kostenstelle:
					CheckIdSet(item.CostCenterId, nameof(item.CostCenterId));
					break;
				case FeldId.Region:
					CheckIdSet(item.RegionId, nameof(item.RegionId));
					break;
				case FeldId.Schliessgruppe:
					CheckIdSet(item.LockingGroupId, nameof(item.LockingGroupId));
					break;
				case FeldId.Standort:
					CheckIdSet(item.LocationId, nameof(item.LocationId));
					break;
				case FeldId.Verwaltungsstelle:
					CheckIdSet(item.AdministrativeOfficeId, nameof(item.AdministrativeOfficeId));
					break;
				case FeldId.Bemerkungen:
					CheckValueSet(item.Comments, nameof(item.Comments));
					break;
				case FeldId.Geburtsdatum:
					CheckValueSet(item.DateOfBirth, nameof(item.DateOfBirth));
					break;
				case FeldId.Eintrittsdatum:
					CheckValueSet(item.EntryDate, nameof(item.EntryDate));
					break;
				case FeldId.Austrittsdatum:
					CheckValueSet(item.ExitDate, nameof(item.ExitDate));
					break;
				case FeldId.TelefonArbeit:
					CheckValueSet(item.Phone, nameof(item.Phone));
					break;
				case FeldId.TelefonMobil:
					CheckValueSet(item.Mobile, nameof(item.Mobile));
					break;
				case FeldId.Email:
					CheckValueSet(item.Email, nameof(item.Email));
					break;
				case FeldId.AdresseStrasse:
					CheckValueSet(item.Street, nameof(item.Street));
					break;
				case FeldId.AdressePlz:
					CheckValueSet(item.Zip, nameof(item.Zip));
					break;
				case FeldId.AdresseOrt:
					CheckValueSet(item.City, nameof(item.City));
					break;
				case FeldId.Taetigkeit:
					CheckValueSet(item.Activity, nameof(item.Activity));
					break;
				case FeldId.Buero:
					CheckValueSet(item.Office, nameof(item.Office));
					break;
				case FeldId.Staatsangehoerigkeit:
					CheckValueSet(item.Nationality, nameof(item.Nationality));
					break;
				case FeldId.PersonReserveWm1Id:
					CheckIdSet(item.ValueCollection1Id, nameof(item.ValueCollection1Id));
					break;
				case FeldId.PersonReserveWm2Id:
					CheckIdSet(item.ValueCollection2Id, nameof(item.ValueCollection2Id));
					break;
				case FeldId.PersonReserveWm3Id:
					CheckIdSet(item.ValueCollection3Id, nameof(item.ValueCollection3Id));
					break;
				case FeldId.PersonReserveWm4Id:
					CheckIdSet(item.ValueCollection4Id, nameof(item.ValueCollection4Id));
					break;
				case FeldId.PersonReserveWm5Id:
					CheckIdSet(item.ValueCollection5Id, nameof(item.ValueCollection5Id));
					break;
				case FeldId.PersonReserveStr1:
					CheckValueSet(item.CustomString1, nameof(item.CustomString1));
					break;
				case FeldId.PersonReserveStr2:
					CheckValueSet(item.CustomString2, nameof(item.CustomString2));
					break;
				case FeldId.PersonReserveStr3:
					CheckValueSet(item.CustomString3, nameof(item.CustomString3));
					break;
				case FeldId.PersonReserveStr4:
					CheckValueSet(item.CustomString4, nameof(item.CustomString4));
					break;
				case FeldId.PersonReserveStr5:
					CheckValueSet(item.CustomString5, nameof(item.CustomString5));
					break;
				case FeldId.PersonReserveDate1:
					CheckValueSet(item.CustomDate1, nameof(item.CustomDate1));
					break;
				case FeldId.PersonReserveDate2:
					CheckValueSet(item.CustomDate2, nameof(item.CustomDate2));
					break;
				case FeldId.PersonReserveDate3:
					CheckValueSet(item.CustomDate3, nameof(item.CustomDate3));
					break;
				case FeldId.PersonReserveDate4:
					CheckValueSet(item.CustomDate4, nameof(item.CustomDate4));
					break;
				case FeldId.PersonReserveDate5:
					CheckValueSet(item.CustomDate5, nameof(item.CustomDate5));
					break;
				// A stored field id with no case here throws ArgumentOutOfRangeException, so every
				// new FeldId member needs a case above.
				default:
					throw new ArgumentOutOfRangeException();
			}
		}
	}

	/// <summary>
	/// If the Identmedien navigation is already loaded, the in-memory count is used. Otherwise an
	/// Any query asks the database whether a related row exists, without loading the media. One or
	/// more media block the deletion with SchliessmediumZugeordnetDeleteNotPossible.
	/// </summary>
	protected override async Task CheckEntityBeforeDeleteAsync(blueControlAPI.Datamodell.DbModell.Person item)
	{
		var medienQuery = ApiEnvironment.DbContext.Entry(item).Collection(e => e.Identmedien);
		var hasMedien = medienQuery.IsLoaded ? item.Identmedien.Count > 0 : await medienQuery.Query().AnyAsync();
		if (hasMedien)
		{
			throw new SchliessmediumZugeordnetDeleteNotPossible();
		}
	}

	/// <summary>
	/// The person-view right gives (false, false). If it is missing, the check-in/check-out right
	/// gives (false, true); with neither right the result is (true, false). The second permission
	/// is queried only when the first one fails.
	/// </summary>
	private async Task<(bool blabla, bool onlyGuests)> CheckViewRights()
	{
		if (!await BerechtigungsManager.IsBenutzerBerechtigtAsync(BerechtigungsobjektId.PersonenAnzeigen))
		{
			if (!await BerechtigungsManager.IsBenutzerBerechtigtAsync(BerechtigungsobjektId.HotelverwaltungCheckInCheckOut))
			{
				return (true, false);
			}

			return (false, true);
		}

		return (false, false);
	}
}
