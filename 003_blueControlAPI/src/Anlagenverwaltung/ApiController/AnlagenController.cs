/*
 * Exposes installation endpoints under api/anlagen and passes every read and write to the injected
 * IAnlagenManager. Reads return JSON through SerializerContext type entries. POST returns 201 with
 * a Location URL built from GetById, and PUT and DELETE return 204 with no body. Write actions
 * carry permission attributes, and POST also carries the licence-module attribute. Add and update
 * pass the current user principal from ApiEnvironment to the manager.
 */
using blueControlAPI.Anlagenverwaltung.Datamodell.DTO;
using blueControlAPI.ApiControllers;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;

namespace blueControlAPI.Anlagenverwaltung.ApiController;

/// <summary>
/// Installation endpoints. Writes need a permission each, and creation also needs an active
/// Anlagenverwaltung licence.
/// </summary>
[ApiController]
[Route("api/anlagen")]
public sealed class AnlagenController : FrontendControllerBase
{
	private readonly IAnlagenManager _manager;

	public AnlagenController(IApiEnvironment apiEnv, IAnlagenManager manager)
		: base(apiEnv)
	{
		_manager = manager;
	}

	[HttpGet("{id}")]
	public async Task<Results<JsonOkResult<AnlageDTO>, NotFound>> GetById(long id)
	{
		AnlageDTO anlageDTO = await _manager.GetByIdDtoAsync(id);
		if (anlageDTO == null)
		{
			// A missing installation gives 404 with no body.
			return TypedResults.NotFound();
		}
		return anlageDTO.Ok(SerializerContext.AnlageDTO);
	}

	/// <summary>
	/// The list and single-item GETs carry no permission attribute, unlike the write endpoints.
	/// </summary>
	[HttpGet]
	public async Task<JsonOkResult<PagedResult<AnlageDTO>>> GetItemsAsync(string? filterText, string? sortBy, string? sort = null, int page = 0, int pageSize = 0)
	{
		// A missing sortBy is passed as an empty string. Page and pageSize default to 0 when
		// absent.
		PagedResult<AnlageDTO> pagedResult = await _manager.GetItemsAsync(page, pageSize, sortBy ?? "", sort.ToSortType(), filterText);
		return pagedResult.Ok(SerializerContext.PagedResultAnlageDTO);
	}

	[HttpPost]
	[ProducesResponseType<StandardErrorDto>(400, "application/json")]
	[CheckBerechtigung(new BenutzergruppeBerechtigungDTO.BerechtigungsobjektId[] { BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AnlagenverwaltungHinzufuegen })]
	[CheckLicenseModuleActive(LizenzDTO.Modulnummern.Anlagenverwaltung)]
	public async Task<JsonCreatedResult<AnlageDTO>> PostAsync([FromBody] AnlageDTO entity)
	{
		// A null body throws ObjectIsNull before the manager is called.
		if (entity == null)
		{
			throw new ObjectIsNull();
		}
		await _manager.AddAsync(entity, ApiEnvironment.GetUserPrincipal());
		// The Location header uses entity.Id, so AddAsync must write the new id back into this
		// same DTO.
		return Url.Action("GetById", new { id = entity.Id }).Created(entity, SerializerContext.AnlageDTO);
	}

	[HttpPut("{id}")]
	[ProducesResponseType<StandardErrorDto>(400, "application/json")]
	[ProducesResponseType<StandardErrorDto>(404, "application/json")]
	[CheckBerechtigung(new BenutzergruppeBerechtigungDTO.BerechtigungsobjektId[] { BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AnlagenverwaltungBearbeiten })]
	public async Task<NoContent> PutAsync(long id, [FromBody] AnlageDTO entity)
	{
		if (entity == null)
		{
			throw new ObjectIsNull();
		}
		// The route id and the body are passed separately, so any mismatch between them is left to
		// the manager.
		await _manager.UpdateAsync(id, entity, ApiEnvironment.GetUserPrincipal());
		return TypedResults.NoContent();
	}

	[HttpDelete("{id}")]
	[ProducesResponseType<StandardErrorDto>(400, "application/json")]
	[ProducesResponseType<StandardErrorDto>(404, "application/json")]
	[CheckBerechtigung(new BenutzergruppeBerechtigungDTO.BerechtigungsobjektId[] { BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AnlagenverwaltungLoeschen })]
	public NoContent Delete(long id)
	{
		// This returns 204 whenever the manager returns normally, so the declared 404 can only
		// come from an exception thrown by Delete.
		_manager.Delete(id);
		return TypedResults.NoContent();
	}
}
