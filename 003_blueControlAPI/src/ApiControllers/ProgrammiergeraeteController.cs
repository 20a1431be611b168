using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Worker.ProgrammiergeraeteController;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using System.Text.Json.Serialization.Metadata;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;

namespace blueControlAPI.ApiControllers;

[ApiController]
[Route("api/programmiergeraete")]
public sealed class ProgrammiergeraeteController : CRUDController<Programmiergeraet, ProgrammiergeraetDTO>
{
    private readonly IProgrammiergeraeteManager _manager;
    private readonly IAnlagenManager _anlagenManager;
    private readonly INetzwerkKonfigurationManager _netzwerkKonfigurationManager;
    private readonly ICommProgrammiergeraeteWorker _commProgrammiergeraeteWorker;
    private readonly IAnlagenInfo _anlagenInfo;

    public ProgrammiergeraeteController(IApiEnvironment apiEnvironment, IProgrammiergeraeteManager manager, IAnlagenManager anlagenManager,
        INetzwerkKonfigurationManager netzwerkKonfigurationManager, ICommProgrammiergeraeteWorker commProgrammiergeraeteWorker, IAnlagenInfo anlagenInfo) :
        base(apiEnvironment, manager, BerechtigungsobjektId.GeraeteBearbeiten, BerechtigungsobjektId.GeraeteAnzeigen, BerechtigungsobjektId.GeraeteBearbeiten, BerechtigungsobjektId.GeraeteBearbeiten)
    {
        _manager = manager;
        _anlagenManager = anlagenManager;
        _netzwerkKonfigurationManager = netzwerkKonfigurationManager;
        _commProgrammiergeraeteWorker = commProgrammiergeraeteWorker;
        _anlagenInfo = anlagenInfo;
    }

    protected override JsonTypeInfo<ProgrammiergeraetDTO> TypeInfoSingleResult => SerializerContext.ProgrammiergeraetDTO;
    protected override JsonTypeInfo<PagedResult<ProgrammiergeraetDTO>> TypeInfoPagedResult => SerializerContext.PagedResultProgrammiergeraetDTO;
    protected override JsonTypeInfo<List<ProgrammiergeraetDTO>> TypeInfoListResult => SerializerContext.ListProgrammiergeraetDTO;

    /// <summary>
    /// Legt das an der Verbindung angeschlossene Programmiergerät an: es wird identifiziert und ausgelesen, dann
    /// gespeichert und dem angemeldeten Benutzer zugeordnet, wenn dieser noch keines hat
    /// </summary>
    [HttpPost("add")]
    [CheckBerechtigung(BerechtigungsobjektId.GeraeteBearbeiten)]
    public async Task<JsonCreatedResult<ProgrammiergeraetDTO>> AddProgrammiergeraetAsync([FromQuery] ProgrammiergeraetDTO.AddConnectionParams connectionParams)
    {
        var principal = ApiEnvironment.GetUserPrincipal();
        var connection = new ProgrammiergeraetConnectionDTO(connectionParams);
        var identifyResponse = await _commProgrammiergeraeteWorker.IdentifyBxpAsync(connection, principal.UserSessionId);

        // The device's own network configurations and active interface, which the add worker stores and assigns by.
        var bxpDto = await _commProgrammiergeraeteWorker.ReadBxpAsync(connection);
        bxpDto.Bezeichnung = connectionParams.Bezeichnung;
        bxpDto.Anlagenuebergreifend = connectionParams.Anlagenuebergreifend!.Value;

        // The add worker does not use the access to try first.
        var worker = new ProgrammierGeraeteControllerAddWorker(ApiEnvironment, _manager, _anlagenManager, identifyResponse);
        var result = await worker.ModifyProgrammiergeraetAsync(principal, bxpDto, ProgrammiergeraetKonfigZugriff.NoConfig);
        return TypedResults.Created(Url.Action(nameof(GetById), new { id = result.Id }), result, TypeInfoSingleResult);
    }

    /// <inheritdoc/>
    [NonAction]
    public override Task<Results<JsonCreatedResult<ProgrammiergeraetDTO>, BadRequest, ForbidHttpResult>> Post(ProgrammiergeraetDTO item)
    {
        // Devices are created only through AddProgrammiergeraetAsync, from the connected device.
        return Task.FromResult<Results<JsonCreatedResult<ProgrammiergeraetDTO>, BadRequest, ForbidHttpResult>>(TypedResults.Forbid());
    }

    /// <inheritdoc/>
    [HttpPut("{id}")]
    [CheckBerechtigung(BerechtigungsobjektId.GeraeteBearbeiten)]
    public override async Task<Results<NoContent, ForbidHttpResult, NotFound>> Put(long id, [FromBody] ProgrammiergeraetDTO entity)
    {
        entity.Id = id;
        // Changed settings are sent to the device, tried first over the access of the user who last signed in with it.
        var worker = new ProgrammierGeraeteControllerBearbeitenWorker(ApiEnvironment, _manager, _anlagenManager);
        await worker.ModifyProgrammiergeraetAsync(ApiEnvironment.GetUserPrincipal(), entity, await _manager.GetLikelyWorkingConnectionAsync(id));
        return TypedResults.NoContent();
    }

    /// <inheritdoc/>
    [HttpDelete("{id}", Order = 11)]
    [CheckBerechtigung(BerechtigungsobjektId.GeraeteBearbeiten)]
    public override async Task<Results<NoContent, ForbidHttpResult>> Delete(long id)
    {
        // The stored device, so that its shared copies in the other sites are found by its LanbeNex.
        var bxpDto = await _manager.GetByIdDtoAsync(id) ?? throw new ObjectIsNull();
        var worker = new ProgrammierGeraeteControllerDeleteWorker(ApiEnvironment, _manager, _anlagenManager);
        await worker.ModifyProgrammiergeraetAsync(ApiEnvironment.GetUserPrincipal(), bxpDto, ProgrammiergeraetKonfigZugriff.NoConfig);
        return TypedResults.NoContent();
    }

    /// <summary>
    /// Übernimmt die anlagenübergreifenden Programmiergeräte einer anderen Anlage in diese Anlage
    /// </summary>
    [HttpPost("importAnlagenuebergreifend")]
    [CheckBerechtigung(BerechtigungsobjektId.GeraeteBearbeiten)]
    public async Task<JsonOkResult<List<ProgrammiergeraetDTO>>> ImportAnlagenuebergreifendAsync()
    {
        var worker = new ProgrammiergeraeteControllerImportAnlagenuebergreifendWorker(ApiEnvironment, _manager, _netzwerkKonfigurationManager, _anlagenManager);
        var result = await worker.ImportAnlagenuebergreifendAsync(await _anlagenInfo.AnlagenverwaltungModulIsActiveAsync());
        return TypedResults.Ok(result, TypeInfoListResult);
    }
}
