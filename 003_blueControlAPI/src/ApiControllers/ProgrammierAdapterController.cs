/*
 * Exposes programmier adapters over HTTP by reusing the generic CRUD controller and blocking
 * create and update. Read-type operations come from the base class, serialized through the JSON
 * type metadata supplied here. Two extra endpoints delegate to the adapter manager: one identifies
 * an adapter from the calling user, the other checks whether a LanbeNex value is already in use.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;


namespace blueControlAPI.ApiControllers;
[ApiController]
[Route("api/programmierAdapter")]
public sealed class ProgrammierAdapterController : CRUDController<ProgrammierAdapter, ProgrammierAdapterDTO>
{
    private readonly IProgrammierAdapterManager _manager;

    /// <summary>
    /// The base receives the manager plus four permission settings in a fixed order, mixing
    /// ApiConst.KeinerDarf with the GeraeteAnzeigen and GeraeteBearbeiten objects.
    /// </summary>
    public ProgrammierAdapterController(IApiEnvironment apiEnv, IProgrammierAdapterManager manager) :
        base(apiEnv, manager, ApiConst.KeinerDarf, BerechtigungsobjektId.GeraeteAnzeigen, ApiConst.KeinerDarf, BerechtigungsobjektId.GeraeteBearbeiten)
    {
        _manager = manager;
    }

    /// <summary>
    /// The base class serializes results with these System.Text.Json metadata objects rather than
    /// reflection, so each override must match its result shape.
    /// </summary>
    protected override JsonTypeInfo<ProgrammierAdapterDTO> TypeInfoSingleResult => SerializerContext.ProgrammierAdapterDTO;
    protected override JsonTypeInfo<PagedResult<ProgrammierAdapterDTO>> TypeInfoPagedResult => SerializerContext.PagedResultProgrammierAdapterDTO;
    protected override JsonTypeInfo<List<ProgrammierAdapterDTO>> TypeInfoListResult => SerializerContext.ListProgrammierAdapterDTO;



    /// <summary>
    /// NonAction keeps this override out of routing, so it gets no endpoint; a direct call still
    /// yields Forbid.
    /// </summary>
    [NonAction]
    public override Task<Results<JsonCreatedResult<ProgrammierAdapterDTO>, BadRequest, ForbidHttpResult>> Post(ProgrammierAdapterDTO item)
    {
        return Task.FromResult<Results<JsonCreatedResult<ProgrammierAdapterDTO>, BadRequest, ForbidHttpResult>>(TypedResults.Forbid());
    }

    [NonAction]
    public override Task<Results<NoContent, ForbidHttpResult, NotFound>> Put(long id, ProgrammierAdapterDTO entity)
    {
        return Task.FromResult<Results<NoContent, ForbidHttpResult, NotFound>>(TypedResults.Forbid());
    }

    /// <summary>
    /// A direct call fails with an exception instead of returning a result.
    /// </summary>
    [NonAction]
    public override Task<NoContent> PutBulk(IEnumerable<ProgrammierAdapterDTO> dtoList)
    {
        throw new WrongMethodCall();
    }

    [HttpGet("identify")]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, "application/json")]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status404NotFound, "application/json")]
    [CheckBerechtigung(BerechtigungsobjektId.GeraeteAnzeigen)]
    public async Task<JsonOkResult<ProgrammierAdapterDTO>> IdentifyAsync()
    {
        // The manager resolves the adapter from the current user principal; the entity is then
        // mapped to its DTO.
        ProgrammierAdapter res = await _manager.IdentifyAsync(ApiEnvironment.GetUserPrincipal());

        return TypedResults.Ok(ApiEnvironment.Mapper.Map<ProgrammierAdapterDTO>(res), TypeInfoSingleResult);
    }

    [HttpPost("exists/LanbeNex")]
    [CheckBerechtigung(BerechtigungsobjektId.GeraeteAnzeigen)]
    public async Task<JsonOkResult<UniqueCheckResultDTO<uint>>> IsLanbeNexInUseAsync([FromBody] UniqueCheckRequestDTO<uint> query, CancellationToken cancellationToken)
    {
        (LanbenexUniqueCheckResultDTO.Objekt foundObjekts, OptionalResult<long?> availableObjektKey)
        = await _manager.CheckLanbenexIsInUseAsync(query.QueriedValue, cancellationToken);

        // The response is built from the queried value and the optional available key, serialized
        // with the uint-specific metadata.
        return TypedResults.Ok(UniqueCheckResultDTO.FromOptional(query.QueriedValue, availableObjektKey), SerializerContext.UniqueCheckResultDTOUInt32);
    }
}
