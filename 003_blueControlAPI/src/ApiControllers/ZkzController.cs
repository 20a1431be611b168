using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DTO.Expert;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Middleware;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using System.Net;
using System.Text.Json.Serialization.Metadata;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;

namespace blueControlAPI.ApiControllers;

/// <summary>
/// Provides API endpoints for managing ZKZ (Time Recording Terminal) entries.
/// </summary>
[ApiController]
[Route("api/zkz")]
[CheckSystemLizenz(LizenzDTO.Basislizenzen.Ultimate)]
public sealed class ZkzController : CRUDController<Zkz, ZkzDTO>
{
	/// <summary>
	/// Stored separately from the base DataManager so the ZKZ-specific sync, service mode, module
	/// and LanbeNex operations are reachable.
	/// </summary>
	private readonly IZkzManager _manager;

	/// <summary>
	/// Initializes a new instance of the <see cref="ZkzController"/> class.
	/// </summary>
	/// <param name="apiEnvironment">Provides access to core API services and configuration.</param>
	/// <param name="manager">Data manager responsible for ZKZ-specific operations.</param>
	public ZkzController(IApiEnvironment apiEnvironment, IZkzManager manager)
		: base(apiEnvironment, manager, BerechtigungsobjektId.GeraeteBearbeiten, BerechtigungsobjektId.GeraeteAnzeigen, BerechtigungsobjektId.GeraeteBearbeiten, BerechtigungsobjektId.GeraeteBearbeiten)
	{
		// Failing in the constructor stops a missing manager from turning into a null reference in
		// a later request.
		_manager = manager ?? throw new ArgumentNullException(nameof(manager));
	}

	/// <inheritdoc />
	protected override JsonTypeInfo<ZkzDTO> TypeInfoSingleResult => SerializerContext.ZkzDTO;

	/// <inheritdoc />
	protected override JsonTypeInfo<PagedResult<ZkzDTO>> TypeInfoPagedResult => SerializerContext.PagedResultZkzDTO;

	/// <inheritdoc />
	protected override JsonTypeInfo<List<ZkzDTO>> TypeInfoListResult => SerializerContext.ListZkzDTO;

	/// <summary>
	/// Manager-funktion überschreiben, da in dieser Methode wegen dem Anlegen eines weiteren Tabelleneintrages in ZkzHasBuchungsart ein Commit/Rollback stattfinden muss
	/// </summary>
	/// <param name="zkz"></param>
	/// <returns></returns>
	[HttpPost("add")]
	[CheckBerechtigung(BerechtigungsobjektId.GeraeteBearbeiten)]
	[ProducesResponseType<StandardErrorDto>((int)HttpStatusCode.BadRequest, "application/json")]
	public async Task<Helper.HttpResults.JsonCreatedResult<ZkzDTO>> AddAsync([FromQuery] ZkzAddDTO zkz)
	{
		// The DTO comes from the query string, not the body. The true flag is passed through to
		// the manager, which also creates the ZkzHasBuchungsart row and must commit or roll back
		// both writes together.
		ZkzDTO result = await _manager.AddAsync(zkz, ApiEnvironment.GetUserPrincipal(), true);
		// The Location header points at GetById using the id the manager assigned, so result.Id
		// must be set on return.
		return TypedResults.Created(Url.Action("GetById", new { result.Id }), result, TypeInfoSingleResult);
	}

	/// <summary>
	/// Checks if the object id has the permission to manage the second actor.
	/// </summary>
	/// <param name="id">Object id</param>
	/// <returns></returns>
	[HttpGet("has-second-actor-permissions")]
	public async Task<Results<Helper.HttpResults.JsonOkResult<bool>, ForbidHttpResult>> HasSecondActorPermissionAsync(long id)
	{
		// check berechtigung first
		if (CheckBenutzergruppenBerechtigung(BerechtigungsobjektId.GeraeteAnzeigen) == false)
			return TypedResults.Forbid();
		// Only the GeraeteAnzeigen right is checked here; the answer itself comes from the
		// manager.
		bool result = await _manager.HasSecondActorPermissionAsync(id);
		return TypedResults.Ok(result, SerializerContext.Boolean);
	}

	/// <summary>
	/// Synchronize a Zkz entity with the latest data from the database.
	/// </summary>
	/// <param name="id">The identifier of the entity to synchronize.</param>
	[HttpPost("sync-zkz-from-database")]
	[ProducesResponseType<StandardErrorDto>((int)HttpStatusCode.BadRequest, "application/json")]
	[ProducesResponseType<StandardErrorDto>((int)HttpStatusCode.NotFound, "application/json")]
	public async Task<Results<NoContent, ForbidHttpResult>> SynchronizeZkzFromDatabaseAsync(long id, bool force = false)
	{
		// check berechtigung first
		if (CheckBenutzergruppenBerechtigung(BerechtigungsobjektId.GeraeteBearbeiten) == false)
			return TypedResults.Forbid();
		// force skips all three guards below and goes straight to the sync.
		if (!force)
		{
			// The entity is loaded only to read its flags; a missing id becomes ObjectNotFound,
			// which the ProducesResponseType 404 entry declares.
			Zkz zkz = await DataManager.GetByIdAsync(id) ?? throw new ObjectNotFound($"{nameof(Zkz)} {id}");
			// Before the first full sync there is nothing to refresh, so the call silently
			// succeeds with 204 and does no work.
			if (!zkz.InitialsynchronisierungErfolgt)
			{
				return TypedResults.NoContent();
			}
			// Resolved per call instead of injected, so the transaction manager is only created
			// when this guard actually runs.
			ITransaktionenManager transaktionenManager = ApiEnvironment.ResolveService<ITransaktionenManager>();
			// A sync while transactions for this ZKZ are still open could clash with them, so such
			// requests are rejected instead of queued.
			bool hasUnfinishedTransactionsResult = await transaktionenManager.ExistsUnfinishedTransactionForZkzAsync(id);
			if (hasUnfinishedTransactionsResult)
			{
				// Raised as an exception, not returned, so the error middleware produces the
				// StandardErrorDto response.
				throw new ZkzHasUnfinishedTransactions();
			}
		}
		// Both flags are passed as true for every caller, forced or not.
		await _manager.SynchronizeZkzFromDatabaseAsync(id, ApiEnvironment.GetUserPrincipal(), true, true);
		return TypedResults.NoContent();
	}

	#region Datenbanksynchronisierung und Dienstbetrieb

	/// <summary>
	/// Synchronize a Zkz database entity from the corresponding application entity in the database.
	/// </summary>
	/// <response code="204">Successfully synchronized the entity.</response>
	/// <response code="400">A technical problem occurred while updating the data.</response>
	/// <response code="403">Missing authorization.</response>
	/// <response code="404">Zkz not found.</response>
	/// <param name="id">The identifier of the application entity providing the source data.</param>
	/// <returns>204 NoContent on success.</returns>
	[HttpPost("sync-database-from-zkz")]
	[ProducesResponseType<StandardErrorDto>((int)HttpStatusCode.BadRequest, "application/json")]
	[ProducesResponseType<StandardErrorDto>((int)HttpStatusCode.NotFound, "application/json")]
	public async Task<Results<NoContent, ForbidHttpResult>> SynchronizeDatabaseFromZkzAsync(long id)
	{
		// The rights check comes first so an unauthorised caller gets 403 before the manager is
		// called, even for an id that does not exist.
		if (CheckBenutzergruppenBerechtigung(BerechtigungsobjektId.GeraeteBearbeiten) == false)
			return TypedResults.Forbid();
		await _manager.SynchronizeDatabaseFromZkzAsync(id, ApiEnvironment.GetUserPrincipal(), true);
		return TypedResults.NoContent();
	}

	/// <summary>
	/// Activates the service mode for a given ZKZ.
	/// </summary>
	/// <param name="id">The identifier of the ZKZ.</param>
	/// <param name="body">The request body containing the active until date.</param>
	/// <returns>A <see cref="NoContent"/> result.</returns>
	[HttpPost("{id}/activate-service-mode")]
	[CheckBerechtigung(BerechtigungsobjektId.GeraeteBearbeiten)]
	[ProducesResponseType<StandardErrorDto>((int)HttpStatusCode.BadRequest, "application/json")]
	[ProducesResponseType<StandardErrorDto>((int)HttpStatusCode.NotFound, "application/json")]
	public async Task<NoContent> ActivateServiceModeAsync(long id, ZkzActivateServiceModeDto body)
	{
		// body.ActiveUntil is passed on unchecked; any range rule on the end time must live in the
		// manager.
		await _manager.ActivateServiceModeAsync(id, body.ActiveUntil, ApiEnvironment.GetUserPrincipal());

		return TypedResults.NoContent();
	}

	/// <summary>
	/// Deactivates the service mode for a given ZKZ.
	/// </summary>
	/// <param name="id">The identifier of the ZKZ.</param>
	/// <returns>A <see cref="NoContent"/> result.</returns>
	[HttpPost("{id}/deactivate-service-mode")]
	[CheckBerechtigung(BerechtigungsobjektId.GeraeteBearbeiten)]
	[ProducesResponseType<StandardErrorDto>((int)HttpStatusCode.BadRequest, "application/json")]
	[ProducesResponseType<StandardErrorDto>((int)HttpStatusCode.NotFound, "application/json")]
	public async Task<NoContent> DeactivateServiceModeAsync(long id)
	{
		// Unlike sync, no check for unfinished transactions is made here before the mode changes.
		await _manager.DeactivateServiceModeAsync(id, ApiEnvironment.GetUserPrincipal());

		return TypedResults.NoContent();
	}

	/// <summary>
	/// Replaces the main module of a ZKZ
	/// </summary>
	/// <param name="id">The identifier of the ZKZ.</param>
	/// <param name="newLanbeNex">The uid of the new main module.</param>
	/// <returns>A <see cref="NoContent"/> result.</returns>
	[HttpPost("{id}/replace-main-module")]
	[CheckBerechtigung(BerechtigungsobjektId.GeraeteBearbeiten)]
	[ProducesResponseType<StandardErrorDto>((int)HttpStatusCode.BadRequest, "application/json")]
	[ProducesResponseType<StandardErrorDto>((int)HttpStatusCode.NotFound, "application/json")]
	public async Task<NoContent> ReplaceMainModuleAsync(long id, uint newLanbeNex)
	{
		// newLanbeNex is a uint, so a negative value fails model binding before this line. Whether it
		// clashes with another ZKZ is not checked here; IsLanbeNexInUseAsync does that separately.
		await _manager.ReplaceMainModuleAsync(id, newLanbeNex, ApiEnvironment.GetUserPrincipal());

		return TypedResults.NoContent();
	}
	#endregion

	#region extended Options

	/// <summary>
	/// Get extended ZKZ options.
	/// </summary>
	/// <param name="id">Zkz id</param>
	/// <returns></returns>
	[HttpGet("{id}/extended-options")]
	[ProducesResponseType<StandardErrorDto>((int)HttpStatusCode.BadRequest, "application/json")]
	[CheckBerechtigung(BerechtigungsobjektId.GeraeteAnzeigen)]
	[CheckExpertenmodus]
	public async Task<Results<Helper.HttpResults.JsonOkResult<StateDto>, NotFound>> GetExtendedOptionsAsync(long id)
	{
		// The External lookup is used instead of DataManager.GetByIdAsync; a miss returns a plain
		// 404 with no error body.
		Zkz? zkzQuery = await _manager.GetByIdExternalAsync(id);
		if (zkzQuery is null)
		{
			return TypedResults.NotFound();
		}
		// The extended parameters are read through the worker, not from the entity, so they
		// reflect what the worker reports for this ZKZ.
		IExtendedParametersWorker extendedParametersWorker = ApiEnvironment.ResolveService<IExtendedParametersWorker>();
		ComponentStateDto result = await extendedParametersWorker.GetExtendedParametersAsync(zkzQuery);
		return TypedResults.Ok(new StateDto { ComponentState = result }, SerializerContext.StateDto);
	}

	/// <summary>
	/// Overwrite extended ZKZ options.
	/// </summary>
	/// <param name="id">Zkz id</param>
	/// <param name="updateDto"></param>
	/// <returns></returns>
	[HttpPut("{id}/extended-options")]
	[ProducesResponseType<StandardErrorDto>((int)HttpStatusCode.BadRequest, "application/json")]
	[ProducesResponseType<StandardErrorDto>((int)HttpStatusCode.NotFound, "application/json")]
	[CheckBerechtigung(BerechtigungsobjektId.GeraeteBearbeiten)]
	[CheckExpertenmodus]
	public async Task<Results<NoContent, NotFound>> SetExtendedOptionsAsync(long id, [FromBody] UpdateDto updateDto)
	{
		// Existence is checked before the payload, so an unknown id gives 404 even when the body
		// would be rejected.
		Zkz? zkzQuery = await _manager.GetByIdExternalAsync(id);
		if (zkzQuery is null)
		{
			return TypedResults.NotFound();
		}
		// Touch terminal parameters are not accepted on this endpoint; a null or empty list
		// passes, and any entry throws WrongMethodCall.
		if (updateDto.TouchTerminalParameters is { Count: > 0 })
		{
			throw new WrongMethodCall();
		}
		IExtendedParametersWorker extendedParametersWorker = ApiEnvironment.ResolveService<IExtendedParametersWorker>();
		await extendedParametersWorker.SetExtendedParametersAsync(zkzQuery, updateDto.ComponentParameters);
		return TypedResults.NoContent();
	}

	#endregion

	#region Methoden überschreiben

	/// <inheritdoc />
	[NonAction]
	public override Task<Results<Helper.HttpResults.JsonCreatedResult<ZkzDTO>, BadRequest, ForbidHttpResult>> Post(ZkzDTO entity)
	{
		// Hidden from routing and always returns 403, so the generic create can never bypass
		// AddAsync and its extra ZkzHasBuchungsart row.
		return Task.FromResult<Results<Helper.HttpResults.JsonCreatedResult<ZkzDTO>, BadRequest, ForbidHttpResult>>(TypedResults.Forbid());
	}

	#endregion

	#region eindeutigen Feldwert prüfen

	/// <summary>
	/// Prüft die Eindeutigkeit des Bezeichnung-Feldes
	/// </summary>
	/// <param name="query">Abfragewert</param>
	/// <param name="cancellationToken"></param>
	/// <returns>EntityId falls vorhanden - NULL wenn nicht</returns>
	[HttpPost("exists/Bezeichnung")]
	[CheckBerechtigung(BerechtigungsobjektId.GeraeteAnzeigen)]
	public async Task<Helper.HttpResults.JsonOkResult<UniqueCheckResultDTO<string>>> IsBezeichnungInUseAsync(UniqueCheckRequestDTO<string> query, CancellationToken cancellationToken)
	{
		// The filter is scoped by the manager's Mandant filter, so the same Bezeichnung under
		// another Mandant does not count as in use.
		OptionalResult<long?> id = await _manager.EntityDbSet.GetIdWithFilterAsync(e => e.Bezeichnung == query.QueriedValue, _manager.GetMandantFilter(), cancellationToken);
		return TypedResults.Ok(UniqueCheckResultDTO.FromOptional(query.QueriedValue, id), SerializerContext.UniqueCheckResultDTOString);
	}

	/// <summary>
	/// Checks the uniqueness of the LanbeNex property across all ZKZ records.
	/// </summary>
	/// <param name="query">The request payload containing the LanbeNex value to check.</param>
	/// <param name="cancellationToken">A cancellation token to observe while waiting for the task to complete.</param>
	[HttpPost("exists/LanbeNex")]
	[CheckBerechtigung(BerechtigungsobjektId.GeraeteAnzeigen)]
	public async Task<Helper.HttpResults.JsonOkResult<UniqueCheckResultDTO<uint>>> IsLanbeNexInUseAsync(UniqueCheckRequestDTO<uint> query, CancellationToken cancellationToken)
	{
		(LanbenexUniqueCheckResultDTO.Objekt _, OptionalResult<long?> id) = await _manager.CheckLanbenexIsInUseAsync(query.QueriedValue, cancellationToken);
		// The first tuple element is discarded, so the caller only learns whether an id was found,
		// not which kind of object holds the LanbeNex.
		return TypedResults.Ok(UniqueCheckResultDTO.FromOptional(query.QueriedValue, id), SerializerContext.UniqueCheckResultDTOUInt32);
	}

	#endregion
}
