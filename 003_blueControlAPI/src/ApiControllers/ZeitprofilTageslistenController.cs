/*
 * Exposes the ZeitprofilTagesliste entity over HTTP. The generic CRUD endpoints come from the base
 * controller, which gets the manager and four Zeitprofile permission ids. One extra read endpoint
 * returns the entries for a ZeitprofilHeader id, and it runs only after the caller passes the view
 * permission check. All results are serialized with the JsonTypeInfo metadata from
 * SerializerContext.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using System.Text.Json.Serialization.Metadata;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;

namespace blueControlAPI.ApiControllers;

/// <summary>
/// Controller for Entity ZeitprofilTagesliste
/// </summary>
[ApiController]
[Route("api/zeitprofiltageslisten")]
public sealed class ZeitprofilTageslistenController : CRUDController<ZeitprofilTagesliste, ZeitprofilTageslisteDTO>
{
	/// <summary>
	/// Held as the specific interface so that GetByZpHeaderIdAsync can be called; the base
	/// controller receives the same instance only through its generic type.
	/// </summary>
	private readonly IZeitprofilTageslistenManager _manager;

	/// <summary>
	/// Constructor
	/// </summary>
	/// <param name="apiEnv">System</param>
	/// <param name="manager">Data Manager</param>
	public ZeitprofilTageslistenController(IApiEnvironment apiEnv, IZeitprofilTageslistenManager manager)
		: base(apiEnv, manager, BerechtigungsobjektId.EinstellungenZeitprofileHinzufuegen, BerechtigungsobjektId.EinstellungenZeitprofileAnzeigen, BerechtigungsobjektId.EinstellungenZeitprofileBearbeiten, BerechtigungsobjektId.EinstellungenZeitprofileLoeschen)
	{
		// Assigned without a null check; the same object was already handed to the base
		// constructor.
		_manager = manager;
	}

	/// <inheritdoc />
	protected override JsonTypeInfo<ZeitprofilTageslisteDTO> TypeInfoSingleResult => SerializerContext.ZeitprofilTageslisteDTO;

	/// <inheritdoc />
	protected override JsonTypeInfo<Helper.PagedResult<ZeitprofilTageslisteDTO>> TypeInfoPagedResult => SerializerContext.PagedResultZeitprofilTageslisteDTO;

	/// <inheritdoc />
	protected override JsonTypeInfo<List<ZeitprofilTageslisteDTO>> TypeInfoListResult => SerializerContext.ListZeitprofilTageslisteDTO;

	/// <summary>
	/// Returns the objects by ZeitprofilHeader id.
	/// Error code 404 is returned if object is not found.
	/// </summary>
	/// <param name="id">ZeitprofilHeader id</param>
	/// <returns></returns>
	[HttpGet("getByHeaderId")]
	[ProducesResponseType<StandardErrorDto>((int)System.Net.HttpStatusCode.NotFound, "application/json")]
	public async Task<Results<Helper.HttpResults.JsonOkResult<List<ZeitprofilTageslisteDTO>>, ForbidHttpResult>> GetByZpHeaderIdAsync(long id)
	{
		// check berechtigung first
		if (CheckBenutzergruppenBerechtigung(BerechtigungsobjektIdAnzeigen) == false)
			return TypedResults.Forbid();
		// The manager does the lookup and filtering by header id; this line is reached only when
		// the view permission check passed.
		List<ZeitprofilTageslisteDTO> dtoResult = await _manager.GetByZpHeaderIdAsync(id);
		// This is the same list metadata that TypeInfoListResult exposes, so the list is
		// serialized the same way as the inherited list endpoints.
		return TypedResults.Ok(dtoResult, SerializerContext.ListZeitprofilTageslisteDTO);
	}
}
