/*
 * Exposes the Anlagenverwaltung licence records over HTTP under api/avlizenzen, and every action
 * is gated by CheckBerechtigung for the LizenzenZusatzmodule permission object. Each action passes
 * its input to the injected IAvLizenzenManager and wraps the result in a typed response. These
 * responses are JSON through the SerializerContext entries, 404 for an unknown id, 201 with a
 * location after a post, and 204 after a delete.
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

[ApiController]
[Route("api/avlizenzen")]
public sealed class AvLizenzenController : FrontendControllerBase
{
	private readonly IAvLizenzenManager _manager;

	public AvLizenzenController(IApiEnvironment apiEnv, IAvLizenzenManager manager)
		: base(apiEnv)
	{
		_manager = manager;
	}

	[HttpGet("{id}")]
	[CheckBerechtigung(new BenutzergruppeBerechtigungDTO.BerechtigungsobjektId[] { BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.LizenzenZusatzmodule })]
	public Results<JsonOkResult<AvLizenzDTO>, NotFound<string>> GetById(long id)
	{
		AvLizenzDTO avLizenzDTO = _manager.GetByIdDto(id);
		// GetByIdDto returns null rather than throwing for an unknown id, so the 404 is produced
		// here.
		if (avLizenzDTO == null)
		{
			return TypedResults.NotFound("Record couldn't be found.");
		}
		return avLizenzDTO.Ok(SerializerContext.AvLizenzDTO);
	}

	[HttpGet(Order = 1)]
	[CheckBerechtigung(new BenutzergruppeBerechtigungDTO.BerechtigungsobjektId[] { BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.LizenzenZusatzmodule })]
	public JsonOkResult<PagedResult<AvLizenzDTO>> GetItems([FromQuery(Name = "modulnummern")] List<LizenzDTO.Modulnummern>? modulnummern, string? sortBy, string? sort = null, int page = 0, int pageSize = 0)
	{
		// A missing sortBy becomes an empty string. Page and pageSize default to 0 and are passed
		// on unchanged, so the paging helper decides what they mean.
		PagedResult<AvLizenzDTO> pagedResult = _manager.GetItems(page, pageSize, modulnummern, sortBy ?? "", sort.ToSortType());
		return pagedResult.Ok(SerializerContext.PagedResultAvLizenzDTO);
	}

	[HttpPost(Order = 1)]
	[CheckBerechtigung(new BenutzergruppeBerechtigungDTO.BerechtigungsobjektId[] { BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.LizenzenZusatzmodule })]
	[ProducesResponseType<StandardErrorDto>(400, "application/json")]
	public JsonCreatedResult<AvLizenzDTO> Post([FromBody] AvLizenzDTO entity)
	{
		AvLizenzDTO avLizenzDTO = _manager.Add(entity, ApiEnvironment.GetUserPrincipal());
		// The location points at GetById with the id of the record the manager re-read after
		// saving.
		return Url.Action("GetById", new { id = avLizenzDTO.Id }).Created(avLizenzDTO, SerializerContext.AvLizenzDTO);
	}

	[HttpDelete("{id}")]
	[CheckBerechtigung(new BenutzergruppeBerechtigungDTO.BerechtigungsobjektId[] { BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.LizenzenZusatzmodule })]
	[ProducesResponseType<StandardErrorDto>(400, "application/json")]
	[ProducesResponseType<StandardErrorDto>(404, "application/json")]
	public NoContent Delete(long id)
	{
		// If the manager throws for an unknown id, the exception leaves the action and no 204 is
		// returned.
		_manager.Delete(id);
		return TypedResults.NoContent();
	}
}
